/*
 * Deals a punch when the main character enters this trigger: it plays the hit animation, starts
 * playerhealth.Damage(6) and plays the punch clip, with the AudioSource gated by the "SFX" pref.
 */
using UnityEngine;

public class enemypunch : MonoBehaviour {

	public GameObject MainChar;
	public AudioClip punchsound;
	AudioSource audiosource;
	int SFX;
	// Use this for initialization
	void Start () {
		audiosource = GetComponent<AudioSource>();
		SFX = PlayerPrefs.GetInt("SFX",2);
		print (SFX);
		if(SFX == 1){
			gameObject.GetComponent<AudioSource>().enabled = false;
		}
		else if(SFX == 2){
			gameObject.GetComponent<AudioSource>().enabled = true;
		}
	}

	void OnTriggerEnter(Collider obj){
		if (obj.tag == "MainChar") {
			// Objects tagged MainChar that have no Animator are ignored and take no damage.
			if(obj.gameObject.GetComponent<Animator>())
			{
				obj.gameObject.GetComponent<Animator>().SetTrigger("HitHead");
				obj.gameObject.GetComponent<playerhealth>().StartCoroutine(obj.gameObject.GetComponent<playerhealth>().Damage(6));
				audiosource.PlayOneShot(punchsound,0.7f);
			}
		}
	}
}
