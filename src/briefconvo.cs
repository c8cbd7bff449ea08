using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Level briefing after each intro: cutscenescript hands over the level's conversation and brief
/// number, and each OK press shows one line. The press after the last line closes the briefing and
/// gives the player the controls.
/// </summary>
public class briefconvo : MonoBehaviour {

	public GameObject textobj;
	public string[] Convo;
	public int BriefNo;
	int line;
	public GameObject Brieftextbar;

	public GameObject CrouchB, SprintB, JumpB, Healthbar,MiniMap,punchB,pause,power;
	public Image LeftAn;
	public Image LeftAnBg;
	// The dialogue OK button and text that brief 6 hands on to.
	public GameObject OkButton;
	public GameObject CutSceneText;

	public void Okpressing()
	{
		// Entry point for the button's click event.
		StartCoroutine (OkPress ());
	}

	public IEnumerator OkPress()
	{
		if (line == Convo.Length) {
			yield return new WaitForSeconds (0.0f);
			Brieftextbar.SetActive (false);
			this.gameObject.SetActive (false);
			if (BriefNo == 6) {
				// Level 6's intro leaves the player off; the boss scene (NextConvo scene 4) turns
				// the player and the controls on when it ends.
				NextConvo bossconvo = OkButton.GetComponent<NextConvo> ();
				CutSceneText.SetActive (true);
				OkButton.GetComponent<Image> ().enabled = true;
				OkButton.SetActive (true);
				bossconvo.Convo = bossconvo.conversation1;
				bossconvo.sceneNo = 4;
				bossconvo.StartCoroutine (bossconvo.OkPressted ());
			} else {
				MiniMap.GetComponent<Canvas> ().enabled = true;
				Healthbar.SetActive (true);
				JumpB.SetActive (true);
				CrouchB.SetActive (true);
				SprintB.SetActive (true);
				punchB.SetActive (true);
				pause.SetActive (true);
				power.SetActive (true);
				LeftAn.GetComponent<Image> ().enabled = true;
				LeftAnBg.GetComponent<Image> ().enabled = true;
			}
		} else {
			// The line at the current index is written before the counter advances, so the first
			// press shows Convo[0].
			StartCoroutine( textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [line],0.01f));
			line = line + 1;
		}
		// Every press, including the closing one, leaves the button non-interactable.
		this.gameObject.GetComponent<Button> ().interactable = false;
	}
}
