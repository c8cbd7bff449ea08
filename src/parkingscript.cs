/*
 * Ends a parking level once Vehicle colliders have spent more than 4 seconds in total inside this
 * trigger. It then freezes the car, hides the zone and driving controls, shows the result image,
 * may unlock the next level and pauses the game.
 */
using UnityEngine;
using System.Collections;

public class parkingscript : MonoBehaviour {
	public GameObject car;
	public GameObject Gangster;
	public float timeStay;
	public GameObject im;
	public float fill;
	public GameObject accelarate;
	public GameObject reverse;
	public GameObject steerleft;
	public GameObject steerright;
	bool canshow = true;

	IEnumerator OnTriggerStay(Collider obj)
	{
		// Time in the zone adds up from vehicles only and is never reset on exit.
		if (obj.CompareTag ("Vehicle"))
			timeStay += Time.deltaTime;
		fill = 0.002f;

		if (timeStay > 4 && obj.CompareTag ("Vehicle"))
		{
			car.GetComponent<Rigidbody>().isKinematic = true;
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			gameObject.GetComponent <bl_MiniMapItem>().DestroyItem (true);
			accelarate.SetActive (false);
			reverse.SetActive (false);
			steerleft.SetActive (false);
			steerright.SetActive (false);
			im.SetActive (true );
			print (PlayerPrefs.GetInt ("levelNo") + "  --  " +PlayerPrefs.GetInt ("NextLevel"));
			// Unlocks only when this level is the newest reached and is not level 10. At levelNo 3
			// with NextLevel 3, NextLevel becomes 4, while replaying level 2 changes nothing.
			if (PlayerPrefs.GetInt ("levelNo") != 10 && PlayerPrefs.GetInt ("levelNo") >= PlayerPrefs.GetInt ("NextLevel")) {
				PlayerPrefs.SetInt ("NextLevel", PlayerPrefs.GetInt ("levelNo")+1);
			}
			// The block repeats on every stay call, so this flag limits the interstitial to one
			// showing.
			if (canshow) {
				if (AdsManager.instance) {
					AdsManager.instance.ShowIronsourceInterstitial ();
				}
				canshow = false;
			}
			Time.timeScale = 0f;

			yield return new WaitForSeconds (0f);

		}
	}
}
