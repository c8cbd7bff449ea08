using UnityEngine;

/// <summary>
/// Button handler that opens the level-select scene.
/// </summary>
public class startgame : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void levelsel(){
		Application.LoadLevel (1);
	}
}
