using UnityEngine;

/// <summary>
/// Menu component with empty Start and Update.
/// </summary>
public class mainM : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
