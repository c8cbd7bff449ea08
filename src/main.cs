/*
 * Runs the main menu: Start loads the music, sound-effect and shadow settings from PlayerPrefs
 * into three flags and their icons, and shows a banner ad when an AdsManager instance exists. Play
 * hides the menu, fades out, swaps to the loading camera and loads the next scene. The settings
 * toggles flip the flags and write them back. The stored values are shared with gameplay scripts,
 * with 1 meaning off and 2 on: cutscenescript reads "BGM" and "HG", and enemypunch reads "SFX".
 * AppExitClicked drives the quit popup from a string argument.
 */
using UnityEngine;
using System.Collections;

public class main : MonoBehaviour {
	public GameObject LoadingImage;
	AudioSource Mainsound;
	public GameObject panel1;
	public UnityEngine.UI.Image BGMIM;
	public UnityEngine.UI.Image SFXIM;
	public UnityEngine.UI.Image HGIM;
	/// <summary>
	/// Each flag mirrors its pref, true for 2 and false for 1; Start only clears a flag on 1, so
	/// any other stored value leaves it true.
	/// </summary>
	bool BGMB = true;
	bool SFXB = true;
	bool HGB = true;

	public GameObject SoundMain;
	public GameObject loadingfillIm;
	public GameObject MainSpider;

	public GameObject play;
	public GameObject rateus;
	public GameObject more;
	public GameObject privacy;

	public GameObject fadepain;
	public GameObject maincamera;
	public GameObject loadingcamera;
    int BGMV;
    int SFX;
	int HG;
	public GameObject logo;
	public GameObject btnExit;
	public GameObject appExitPopUp;

    void Start () 
	{
		if (!PiranhaScript.GameCheck) {
			MainSpider.SetActive (true);			
		}
		// Unsaved prefs default to 2, so music, effects and shadows start enabled on first launch.
		BGMV = PlayerPrefs.GetInt ("BGM", 2);
		print (BGMV + "   Value");
		if (BGMV == 1) {
			BGMB = false;
			SoundMain.SetActive (false);
			BGMIM.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		} else if (BGMV == 2) {
			SoundMain.SetActive (true);
			BGMIM.GetComponent<UnityEngine.UI.Image> ().enabled = true;
		}

		SFX = PlayerPrefs.GetInt ("SFX", 2);
		if (SFX == 1) {
			SFXB = false;
			SFXIM.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		} else if (SFX == 2) {
			SFXIM.GetComponent<UnityEngine.UI.Image> ().enabled = true;
		}

		HG = PlayerPrefs.GetInt ("HG", 2);
		if (HG == 1) {
			HGB = false;
			HGIM.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		} else if (HG == 2) {
			HGIM.GetComponent<UnityEngine.UI.Image> ().enabled = true;
			
        }
		if (AdsManager.instance ) {
			AdsManager.instance.ShowAdmobBanner ();
		}
	}


	IEnumerator loadingscene()
	{
		play.SetActive(false);
		rateus.SetActive(false);
		more.SetActive(false);
		privacy.SetActive(false);
		logo.SetActive(false);
		btnExit.SetActive(false);
		Instantiate(fadepain);
		yield return new WaitForSeconds(3);
		maincamera.SetActive(false);
		loadingcamera.SetActive(true);

    }
	public void Play()
	{
		// loadingscene and Wait_for_loading run side by side from the same moment: the fade and
		// camera swap happen after 3 seconds and the scene load after 7, so the loading camera
		// shows for about 4 seconds.
		StartCoroutine("loadingscene");
		loadingfillIm.SetActive(true);
		StartCoroutine (Wait_for_loading());
	}
	IEnumerator Wait_for_loading()
	{
		// The ad request happens at once, before the 7-second wait; with no AdsManager instance it
		// is skipped.
		if (AdsManager.instance ) {
			AdsManager.instance.ShowChartboost ();
		}

		yield return new WaitForSeconds(7);
		// LoadLevel(1) loads the scene at build index 1.
		Application.LoadLevel(1);
	}


	// Settings channel

	public void Settings()
	{
		panel1.SetActive(true);
	}
	public void oksettingbutton()
	{
		panel1.SetActive(false);

	}
	public void BGMtogglevalue()
	{
		// Each toggle writes 1 when switching off and 2 when switching on, the same values Start
		// reads back.
		if (BGMB == true) {
			BGMB = false;
			PlayerPrefs.SetInt("BGM", 1);
			SoundMain.SetActive(false);
			BGMIM.GetComponent<UnityEngine.UI.Image>().enabled = false;
		} 
		else if (BGMB == false)
		{
			BGMB = true;
			PlayerPrefs.SetInt("BGM", 2);
			SoundMain.SetActive(true);
			BGMIM.GetComponent<UnityEngine.UI.Image>().enabled = true;
		}
	}
	public void SFXtogglevalue()
	{
		// Only the icon and the stored value change here; enemypunch applies the setting in its
		// Start.
		if (SFXB == true) {
			SFXB = false;
			PlayerPrefs.SetInt("SFX", 1);
			SFXIM.GetComponent<UnityEngine.UI.Image>().enabled = false;
		} 
		else if (SFXB == false)
		{
			SFXB = true;
			PlayerPrefs.SetInt("SFX", 2);
			SFXIM.GetComponent<UnityEngine.UI.Image>().enabled = true;
		}
	}
	public void HGtogglevalue()
	{
		// cutscenescript.Awake turns 1 into a shadow strength of 0 and 2 into 0.8 on its light.
		if (HGB == true) {
			HGB = false;
			PlayerPrefs.SetInt("HG", 1);
			HGIM.GetComponent<UnityEngine.UI.Image>().enabled = false;
		} 
		else if (HGB == false)
		{
			HGB = true;
			PlayerPrefs.SetInt("HG", 2);
			HGIM.GetComponent<UnityEngine.UI.Image>().enabled = true;
		}
	}

	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.actiongame");
	}

	void OnApplicationQuit()
	{
	}

	public void AppExitClicked(string senderParam)
	{
		// "popup" opens the dialog, "Yes" quits, "No" closes it, and any other string does
		// nothing.
		switch (senderParam)
		{
			case "popup":
				appExitPopUp.SetActive(true);
				break;
			case "Yes":
				Application.Quit();
				break;
			case "No":
				appExitPopUp.SetActive(false);
				break;
			default:
				break;
		}
	}
}
