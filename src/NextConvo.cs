/*
 * Steps through cut-scene dialogue one line per OK press, for several scenes chosen by sceneNo.
 * Another script sets Convo and sceneNo and calls OkPressted for the first line, and later presses
 * come through Okpressing. Each case writes Convo[counter] into textobj through WriteMyText and
 * then advances that scene's counter. When the counter reaches the scene's line count, that press
 * closes the dialogue instead. It then either restores HUD objects and activates the scene's
 * objects, or ends the level through LUnsuccesfulScript. Every call finishes by making this
 * object's Button non-interactable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class NextConvo : MonoBehaviour {

	public GameObject textobj;
	public string[] Convo;
	/// <summary>
	/// Line counters: level1Line serves scenes 1 and 11, and sceneNLine scene N. Scenes 5, 6 and 7
	/// share successLine.
	/// </summary>
	int level1Line;
	int scene2Line;
	int scene3Line;
	int scene4Line;
	int successLine;
	int tem5;
	public GameObject fadepain;
	public GameObject Brieftextbar;
	public GameObject BriefOkButton;
	public GameObject Levelsuccess;
	public GameObject scenetext;

	public GameObject CrouchB, SprintB, JumpB, Healthbar,MiniMap,punchB,pause,power;

	public GameObject level1talkbox,Level1talkingirl;
	public GameObject Lvl5briefcase,Lvl5fakepoint,Lvl5En1,Lvl5En2,lvl5Mayor;

	public string[] conversation1;
	public Image LeftAn;
	public Image LeftAnBg;
	public GameObject Level1Char;
	public GameObject Level1Car;
	public GameObject Mayor;
	public GameObject Lvl5box,Guard1,Guard2;
	public GameObject MainChar;
	public GameObject MainCharcam;
	public GameObject Lvl6E1,Lvl6E2,Lvl6E3,lvl6T1,lvl6T2;
	public GameObject lvl6cam;
	public GameObject sword;
	public GameObject MainChar1,Level1Enemy ;
	public GameObject Pickbutton;
	public int sceneNo;
	public void Okpressing()
	{
		
		// Okpressing is a parameterless entry point that starts the same coroutine, so it can be
		// wired to a button.
		StartCoroutine ( OkPressted ());
	}

	/// <summary>
	/// Waits one second before reporting success. Scenes 5 and 11 go through this delay; scenes 6
	/// and 7 call LeveLSuccesful directly.
	/// </summary>
	IEnumerator CallLevelSuccess()
	{

		yield return new WaitForSeconds (1.0f);
		Levelsuccess.GetComponent<LUnsuccesfulScript> ().LeveLSuccesful ();
		
	}
		

	public IEnumerator OkPressted()
	{

		// sceneNo picks both the counter and the ending. A value with no matching case only
		// disables the button at the end.
		switch (sceneNo) {
			
		case 1://level 1 talking scene
			{

				// Presses one to three show Convo[0..2] and the fourth closes the scene. level1Line
				// is reset here, which also restarts scene 11 from its first line.
				if (level1Line == 3) {
					yield return new WaitForSeconds (0.0f);
					scenetext.SetActive (false);
					// Deactivating this object stops coroutines started on it, but this block has
					// no later yield, so the remaining lines still run.
					this.gameObject.SetActive (false);
					this.gameObject.transform.FindChild ("Spinner").GetComponent<Image> ().enabled = false;
					Level1Enemy.SetActive (true);
					level1talkbox.SetActive (false);
					level1talkbox.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
					Level1talkingirl.GetComponent<Animator> ().SetBool ("InfTalk", false);

				
					MiniMap.GetComponent<Canvas> ().enabled = true;
					Healthbar.SetActive (true);
					JumpB.SetActive (true);
					CrouchB.SetActive (true);
					SprintB.SetActive (true);
					punchB.SetActive (true);
					pause.SetActive (true);
					LeftAn.GetComponent<Image> ().enabled = true;
					LeftAnBg.GetComponent<Image> ().enabled = true;
					Healthbar.SetActive (true);
					power.SetActive (true);
					level1Line = 0;
				} else {
				
					// Convo needs at least three entries for this scene, or the index goes out of
					// range before the closing press.
					StartCoroutine( textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [level1Line],0.01f));
				level1Line = level1Line + 1;


				}
				break;
			}
		case 11: //level 1 mission passed
				{
				// Scene 11 shows Convo[level1Line], normally Convo[0] after scene 1 reset the
				// counter, and closes on the next press.
				if (level1Line == 1) {		
					scenetext.SetActive (false);
					StartCoroutine (CallLevelSuccess ());
				} else {

					StartCoroutine( textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [level1Line],0.01f));
					level1Line = level1Line + 1;


				}
				break;
			}


	
		case 2://lvl 2 Boss
				{

				// Seven presses in all: the first six show Convo[0..5] and the seventh runs this
				// ending.
				if (scene2Line == 6) {
					yield return new WaitForSeconds (0.0f);
					scenetext.SetActive (false);
					this.gameObject.GetComponent<Image> ().enabled = false;
					this.gameObject.transform.FindChild ("Spinner").GetComponent<Image> ().enabled = false;
					this.gameObject.transform.FindChild ("Spinner").gameObject.SetActive (false);
					Mayor.SetActive (true);
					Guard1.SetActive (true);
					Guard2.SetActive (true);
					Lvl5box.SetActive (true);
					// The ending takes about 7 seconds: 3.5 s after the phone animation, then 3.5
					// s after the fade is spawned, before the HUD returns.
					MainChar.GetComponent<Animator>().SetBool("cutphone",true);
					yield return new WaitForSeconds (3.5f);
					MainChar.GetComponent<Animator>().SetBool("pickphone",false);
					Instantiate (fadepain);
					yield return new WaitForSeconds (3.5f);
					MiniMap.GetComponent<Canvas> ().enabled = true;
					Healthbar.SetActive (true);
					JumpB.SetActive (true);
					CrouchB.SetActive (true);
					SprintB.SetActive (true);
					punchB.SetActive (true);
					pause.SetActive (true);
					LeftAn.GetComponent<Image> ().enabled = true;
					LeftAnBg.GetComponent<Image> ().enabled = true;
					Healthbar.SetActive (true);
					sword.SetActive (true);
					// The object is deactivated only after the waits, because deactivating it
					// earlier would stop this coroutine mid-sequence. Its Image is re-enabled so
					// it shows the next time the object is activated.
					this.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().enabled = true;
				} else {				
					StartCoroutine( textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [scene2Line],0.01f));
					scene2Line++;

				}
						
			break;
				}


		case 3://lvl 5 boss talk scene
				{

				// Started from Mayortalk, whose call shows Convo[0]. Two more presses show
				// Convo[1] and Convo[2], and the next press ends the talk.
				if (scene3Line == 3) {
					scenetext.SetActive (false);
					this.gameObject.SetActive (false);
					this.gameObject.transform.FindChild ("Spinner").GetComponent<Image> ().enabled = false;
					Lvl5box.SetActive (false);
					Lvl5box.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
					lvl5Mayor.GetComponent<Animator> ().SetBool ("InfTalk", false);
					Lvl5briefcase.SetActive (true);
					Lvl5En1.SetActive (true);
					Lvl5En2.SetActive (true);
					Lvl5fakepoint.SetActive (true);
					MiniMap.GetComponent<Canvas> ().enabled = true;
					Healthbar.SetActive (true);
					JumpB.SetActive (true);
					CrouchB.SetActive (true);
					SprintB.SetActive (true);
					punchB.SetActive (true);
					pause.SetActive (true);
					LeftAn.GetComponent<Image> ().enabled = true;
					LeftAnBg.GetComponent<Image> ().enabled = true;
					Healthbar.SetActive (true);
					power.SetActive (true);
				
				
				
				} else {				
					StartCoroutine( textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [scene3Line],0.01f));
					scene3Line++;

				}
				break;
				}
		case 4://lvl 6 boss scene
				{

				// Four lines, Convo[0..3], and the fifth press ends the scene. The camera swap
				// waits 3 seconds after the fade is spawned.
				if (scene4Line == 4) {
					scenetext.SetActive (false);
					this.gameObject.GetComponent<Image> ().enabled = false;
					this.gameObject.transform.FindChild ("Spinner").GetComponent<Image> ().enabled = false;
					lvl6T1.GetComponent<Animator> ().SetBool ("InfTalk", false);
					lvl6T2.GetComponent<Animator> ().SetBool ("talk2", false);
					
					Instantiate (fadepain);
					yield return new WaitForSeconds (3.0f);
					lvl6cam.SetActive (false);
					MainCharcam.SetActive (true);
					MainChar.SetActive (true);
					lvl6T1.SetActive (false);
					lvl6T2.SetActive (false);
					MiniMap.GetComponent<Canvas> ().enabled = true;
					Healthbar.SetActive (true);
					JumpB.SetActive (true);
					CrouchB.SetActive (true);
					SprintB.SetActive (true);
					punchB.SetActive (true);
					power.SetActive (true);
					pause.SetActive (true);
					LeftAn.GetComponent<Image> ().enabled = true;
					LeftAnBg.GetComponent<Image> ().enabled = true;
					Healthbar.SetActive (true);
					Lvl6E1.SetActive (true);
					Lvl6E2.SetActive (true);
					Lvl6E3.SetActive (true);
					this.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().enabled = true;
				} else {				
					StartCoroutine( textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [scene4Line],0.01f));
					scene4Line++;

				}
				break;
				}
			
		case 5://level 7 Success
				{

				// Scene 5 closes after three lines and reports success after the one-second delay.
				// Unlike scenes 6 and 7, it leaves this object active.
				if (successLine == 3) {
					scenetext.SetActive (false);
					this.gameObject.GetComponent<Image> ().enabled = false;
					Pickbutton.SetActive (false);
					this.gameObject.transform.FindChild ("Spinner").GetComponent<Image> ().enabled = false;
					StartCoroutine (CallLevelSuccess ());
					this.gameObject.GetComponent<Image> ().enabled = true;
				} else {				
					StartCoroutine( textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [successLine],0.01f));
					successLine = successLine + 1;

				}
				break;
				}
		case 6://level 8 Success
				{

				// Scenes 6 and 7 close after two lines and hide this object. They share
				// successLine with scene 5, and no case resets it.
				if (successLine == 2) {
					scenetext.SetActive (false);
					this.gameObject.GetComponent<Image> ().enabled = false;
					Pickbutton.SetActive (false);
					this.gameObject.transform.FindChild ("Spinner").GetComponent<Image> ().enabled = false;
					Levelsuccess.GetComponent<LUnsuccesfulScript> ().LeveLSuccesful ();
					this.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().enabled = true;
				} else {				
					StartCoroutine( textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [successLine],0.01f));
					successLine = successLine + 1;

				}
				break;
				}
		case 7://level 9  Success
				{

				if (successLine == 2) {
					scenetext.SetActive (false);
					this.gameObject.GetComponent<Image> ().enabled = false;
					Pickbutton.SetActive (false);
					this.gameObject.transform.FindChild ("Spinner").GetComponent<Image> ().enabled = false;
					Levelsuccess.GetComponent<LUnsuccesfulScript> ().LeveLSuccesful ();
					this.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().enabled = true;
				} else {				
					StartCoroutine( textobj.GetComponent<WriteMyText> ().writetheText (textobj.GetComponent<Text> (), Convo [successLine],0.01f));
					successLine = successLine + 1;

				}
				break;
				}
		


	}
			// Runs after every press, including the closing one; nothing in this class makes the
			// button interactable again.
			this.gameObject.GetComponent<Button> ().interactable = false;
	}
	
	}
