/*
 * Holds the player's health on a UI slider and takes damage through two coroutines that differ
 * only in the delay before failure. It also drives punching by opening the hand colliders for two
 * seconds. Each bullet trigger costs 4 health, and at zero the death animation plays, the player
 * is deactivated and LevelFail runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class playerhealth : MonoBehaviour
{
	public Slider Health;
	public GameObject Unsuccessful;
	public float fireRate = 0.25f;
	public float nextfire;
	public GameObject bullet;
	Rigidbody rb;
	bool shot;
	public float speed;
	public GameObject BStartPoint;
	public GameObject Lvl4Enemy;
	Animator anim;
	public GameObject Shootbutton;
	public GameObject Police;
	public bool sh;
	public GameObject Lvl6Enemy1;
	public GameObject Lvl6Enemy2;
	public GameObject GameManager;
	public Image LeftAnalog;
	public Image LeftAnalogBg;
	public GameObject[] PHands;
	public vHUDController hud;
	public AudioClip shootsound;
	AudioSource audiosource;
	public AudioClip hitsound;
	public int SFX;
	bool canshow = true;
	int punches;

	void Start ()
	{
		// The slider's range must allow 100 for this start value. From 100, twenty-five bullet
		// hits of 4 reach 0.
		Health.GetComponent <Slider>().value = 100;
		anim = gameObject.GetComponent <Animator> ();
		hud = vHUDController.instance;
	}

	public IEnumerator Damage(int amount)
	{
		Health.GetComponent <Slider>().value -= amount;
		// When no HUD instance exists, the flash is skipped and the damage still lands.
		if (hud != null)
		{
			hud.damageImage.enabled = true;
			hud.damaged = true;
		}
		if (Health.GetComponent <Slider>().value <= 0)
		{
			gameObject.GetComponent <Animator> ().SetTrigger ("DeathPl");
			yield return new WaitForSeconds (2f);
			gameObject.SetActive (false);
			Unsuccessful.GetComponent<LUnsuccesfulScript> ().LevelFail ();
		}


	}

	public IEnumerator DamageP(int amount)
	{
		Health.GetComponent <Slider>().value -= amount;
		if (hud != null)
		{
			hud.damageImage.enabled = true;
			hud.damaged = true;
		}
		if (Health.GetComponent <Slider>().value <= 0)
		{
			gameObject.GetComponent <Animator> ().SetTrigger ("DeathPl");
			yield return new WaitForSeconds (3.5f);
			gameObject.SetActive (false);
			Unsuccessful.GetComponent<LUnsuccesfulScript> ().LevelFail ();
		}
	}

	public IEnumerator waiting1()
	{
		int punch = punches;
		yield return new WaitForSeconds (2);
		// A later punch keeps the hands open for its own two seconds.
		if (punch != punches)
			yield break;
		foreach(GameObject PHand in PHands)
		{
			PHand.GetComponent <CapsuleCollider>().enabled = false;
		}
	}

	public void punching()
	{
			gameObject.GetComponent <Animator> ().SetTrigger ("KickT");
		foreach(GameObject PHand in PHands)
		{
			PHand.GetComponent <CapsuleCollider>().enabled = true;
		}
		// The counter gives each waiting1 run its own number, and only the run for the latest
		// punch closes the hands.
		punches++;
		StartCoroutine (waiting1());
	}
		
	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "bullet") {
			gameObject.GetComponent <Animator> ().SetTrigger ("HitHead");
			StartCoroutine (DamageP(4));
		}
	}
}
