using UnityEngine;

/// <summary>
/// Level end screen, on both the success and the failure image: shows the image it sits on and asks
/// for the interstitial once; success also unlocks the next level and freezes play.
/// </summary>
public class LUnsuccesfulScript : MonoBehaviour {

	bool canshow = true;

	public void LeveLSuccesful()
	{
		gameObject.SetActive (true);
		// Unlocks the next level only when this is the furthest level reached; level 10 unlocks
		// nothing.
		if (PlayerPrefs.GetInt ("levelNo") != 10 && PlayerPrefs.GetInt ("levelNo") >= PlayerPrefs.GetInt ("NextLevel")) {
			PlayerPrefs.SetInt ("NextLevel", PlayerPrefs.GetInt ("levelNo")+1);
		}
		ShowInterstitial ();
		// Freezing time stops play behind the success image.
		Time.timeScale = 0f;
	}

	public void LevelFail()
	{
		gameObject.SetActive (true);
		ShowInterstitial ();
	}

	/// <summary>
	/// canshow keeps the interstitial to once, since a level can end more than once.
	/// </summary>
	void ShowInterstitial()
	{
		if (canshow) {
			if (AdsManager.instance) {
				AdsManager.instance.ShowIronsourceInterstitial ();
			}
			canshow = false;
		}
	}
}
