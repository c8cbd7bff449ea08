using UnityEngine;
using UnityEngine.UI;

public class nextconvo2 : MonoBehaviour {

	public GameObject textobj;
	public string[] Convo;
	/// <summary>
	/// Static, so the line position is shared across instances; Start sets it back to the first
	/// line when the scene loads again.
	/// </summary>
	static int line = 0;
	// Use this for initialization
	void Start () {
		line = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


public void OkPressed2(){
		print ("In cutscnene3");
		// After three lines nothing more is written, but the button is still disabled.
		if (line == 3) {
		} else {
			StartCoroutine (textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [line], 0.04f));
			line++;
		}
		gameObject.GetComponent<Button> ().interactable = false;
	}
}
