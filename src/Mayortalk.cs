/*
 * Runs the boss talk cut-scene when a collider tagged "talk" enters this trigger. On entry it
 * switches off its own collider, renderer and Halo, hides the HUD controls, and turns the boss
 * toward the main character. It then hands Conversation6 to the NextConvo on OkButton as scene 3
 * and starts its first line. From then on, Update keeps the main character facing the boss every
 * frame.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Mayortalk : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Reached is never cleared in this class, so the main character keeps turning toward the
		// boss for as long as this object updates.
		if (Reached) {

			MainChar.transform.LookAt (Boss.transform);
		}
	}

	public GameObject Boss;
	public GameObject MainChar;
	public string[] Conversation6;
	public GameObject CutSceneText;
	public GameObject OkButton;
	public GameObject touchpad;
	bool Reached;
	public GameObject CrouchB, SprintB, JumpB, Healthbar, pause;
	public Image LeftAn,LeftAnBg;
	public GameObject Mmap,PunchB,PowerBtn;
	int levelNo;
	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag=="talk") {

			// Turning the collider off means a second entry cannot restart the cut-scene.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			Reached = true;
			Boss.GetComponent<Animator> ().SetBool ("InfTalk", true);
			Boss.transform.LookAt (MainChar.transform);
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			CrouchB.SetActive (false);
			JumpB.SetActive (false);
			Healthbar.SetActive (false);
			pause.SetActive (false);
			SprintB.SetActive (false);
			PunchB.SetActive (false);
			PowerBtn.SetActive (false);

			LeftAn.GetComponent<Image> ().enabled = false;
			LeftAnBg.GetComponent<Image> ().enabled = false;
			Mmap.GetComponent<Canvas> ().enabled = false;
			// The Halo is found by its type name and switched off through Behaviour.enabled.
			Behaviour halo = (Behaviour)GetComponent("Halo");
			halo.enabled = false;
			CutSceneText.SetActive (true);
			OkButton.GetComponent<Image> ().enabled = true;
			OkButton.SetActive (true);
			OkButton.GetComponent<NextConvo> ().Convo = Conversation6;
			OkButton.GetComponent<NextConvo> ().sceneNo = 3;
			// This call writes Convo[0] at once, so the first OK press shows Conversation6[1].
			OkButton.GetComponent<NextConvo> ().StartCoroutine( OkButton.GetComponent<NextConvo> ().OkPressted());
		
		}
	
	}
}
