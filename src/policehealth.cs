/*
 * Tracks one police enemy's hit points and death and shows them on a fill image. On death it adds
 * to the kill count kept on the cutscene manager's cutscenescript, and that count decides level
 * success and level-specific events. Damage comes from other scripts that start PoliceDamage on
 * this component, and isDead keeps a later fatal hit from counting the same enemy twice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.AI;

public class policehealth : MonoBehaviour {

	public Image PoliceHealthIm;
	public int maxhp = 100;
	public int hp = 100;
	public bool shot = true;
	public bool isDead;
	Animator anim;
	public GameObject SuccesfulImage;
	public int killcount;
	public GameObject CutsceneManager;
	public GameObject CaughtObject;
	public AudioClip hitsound;
	AudioSource audiosource;
	int levelNo ;
	public GameObject Ammocar;
	public GameObject Fakebox;
	public GameObject lvl5endpoint;
	/// <summary>
	/// These are kill-count thresholds. At 3 kills in level 8 the ammo car starts moving, at 2 in
	/// level 5 the fake box gives way to the end point, and at 1 in level 1 the bag appears.
	/// </summary>
	int move = 3;
	int lvl5count = 2;
	public GameObject Bag;
	int SFX ;
	int Level1Dcount =1;
	bool canshow = true;


	void Start ()
	{
		levelNo = PlayerPrefs.GetInt ("levelNo", 1);
		anim = GetComponent < Animator> ();
		PoliceHealthIm.GetComponent <Image>().fillAmount = (float)hp/maxhp;
		audiosource = GetComponent <AudioSource> ();
		// SFX defaults to 2, which turns this object's audio on; 1 mutes it.
		SFX = PlayerPrefs.GetInt ("SFX", 2);
		if (SFX == 1) {
			gameObject.GetComponent <AudioSource>().enabled = false;
		} else if (SFX == 2) {
			gameObject.GetComponent <AudioSource>().enabled = true;
		}
	}

	IEnumerator CallLEvelSuccess()
	{
		yield return new WaitForSeconds (2.0f);
		SuccesfulImage.GetComponent<LUnsuccesfulScript> ().LeveLSuccesful();
	}

	public IEnumerator PoliceDamage(int hamount)
	{
			hp -= hamount;
			// Fill is the remaining share, so 100 hp hit for 18 gives 82/100 = 0.82.
			PoliceHealthIm.GetComponent <Image>().fillAmount = ((float)hp / maxhp);

			if (hp <= 0 && !isDead) {
				isDead = true;
				// The collider and agent are stopped at once, so the body takes no further trigger
				// hits or steps during the 3.5-second death wait.
				gameObject.GetComponent <CapsuleCollider> ().enabled = false;
				gameObject.GetComponent <NavMeshAgent> ().Stop ();
				CaughtObject.GetComponent<Policescript> ().caught = false ;
				CutsceneManager.GetComponent<cutscenescript> ().killCount+=1;
				print("killcount"+CutsceneManager.GetComponent <cutscenescript>().killCount) ;
				anim.SetTrigger ("Death1");
				yield return new WaitForSeconds (3.5f);
				gameObject.SetActive (false);
				gameObject.GetComponent <bl_MiniMapItem>().DestroyItem (true);
				
					// StartCoroutine fails on this object, inactive by now, so the success call runs
					// on the CutsceneManager's cutscenescript.
					if (CutsceneManager.GetComponent <cutscenescript> ().killCount == CutsceneManager.GetComponent <cutscenescript> ().NoEnemies) {
						CutsceneManager.GetComponent <cutscenescript> ().StartCoroutine (CallLEvelSuccess ());
					}
					if (levelNo == 1 && CutsceneManager.GetComponent <cutscenescript> ().killCount == Level1Dcount) {
						Bag.transform.parent = null;
						Bag.SetActive (true);
					}

				if (levelNo == 8 && CutsceneManager.GetComponent <cutscenescript> ().killCount == move)
				{
					print ("h");
					Ammocar.GetComponent <SWS.splineMove>().StartMove ();
					Ammocar.GetComponent <AudioSource>().enabled = true;
				}
				if (levelNo == 5 && CutsceneManager.GetComponent <cutscenescript> ().killCount == lvl5count)
				{
					Fakebox.SetActive (false);
					lvl5endpoint.SetActive (true);
				}
			}

	}

}
