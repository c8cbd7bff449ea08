using UnityEngine;
using UnityEngine.UI;

public class nextconvo2 : MonoBehaviour {

	public GameObject textobj;
	public string[] Convo;
	/// <summary>
	/// Static, so the line position is shared across instances; Start sets it back to the first
	/// line when the scene loads again.
	/// </summary>
	static int tem = 0;
	// Use this for initialization
	void Start () {
		tem = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


public void OkPressed2(){
		print ("In cutscnene3");
		// After three lines nothing more is written, but the button is still disabled.
		if (tem == 3) {
		} else {
			StartCoroutine (textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [tem], 0.04f));
			tem++;
		}
		gameObject.GetComponent<Button> ().interactable = false;
	}
}
