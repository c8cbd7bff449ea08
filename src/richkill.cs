/*
 * Lets the level's main character kill a target. The kill button is usable only while a MainChar
 * collider stays in this trigger. Pressing it runs a 6-second sequence that plays both kill
 * animations, then removes the target's minimap icon, reveals the dollar and retires the button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class richkill : MonoBehaviour {
	public GameObject KillButton;
	public Image killB;
	public GameObject RichPerson;
	public GameObject Lvl2MainChar;
	public GameObject Dollar;
	public AudioClip killRich;
	AudioSource audiosource;
	int SFX;
	// Use this for initialization
	void Start () {
		audiosource = GetComponent <AudioSource> ();
		SFX = PlayerPrefs.GetInt ("SFX", 2);
		if (SFX == 1) {
			gameObject.GetComponent <AudioSource>().enabled = false;
		} else if (SFX == 2) {
			gameObject.GetComponent <AudioSource>().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider obj)
	{
		if (obj.tag == "MainChar") {
			KillButton.GetComponent<Button>().interactable = true;
		}
	}

	void OnTriggerExit(Collider obj)
	{
		// Any collider leaving, not only MainChar, locks the button again.
		KillButton.GetComponent<Button>().interactable = false;

	}

	public void Killed()
	{
		StartCoroutine ("killRichPerson");
	}

	IEnumerator killRichPerson ()
	{
		killB.GetComponent<Image>().enabled = false;
		RichPerson.GetComponent <CapsuleCollider> ().enabled = false;
		RichPerson.GetComponent <Animator> ().SetBool("Takevic",true);
		// Root motion is off so the kill animation does not move the character while it plays, and
		// it is restored after the wait.
		Lvl2MainChar.GetComponent <Animator>().applyRootMotion = false;

		audiosource.PlayOneShot (killRich, 0.7f);
		Lvl2MainChar.GetComponent <Animator> ().SetTrigger ("killvic2");
		yield return new WaitForSeconds(6.0f);
		RichPerson.GetComponent <bl_MiniMapItem>().DestroyItem (true);
		Dollar.GetComponent <bl_MiniMapItem>().enabled=true;
		Dollar.SetActive(true);
		Lvl2MainChar.GetComponent <Animator>().applyRootMotion = true;
		KillButton.SetActive (false);

	}
}
