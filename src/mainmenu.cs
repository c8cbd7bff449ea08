/*
 * Drives the level-select menu. Start restores sound and unlock state from PlayerPrefs, and a
 * level button calls levelselect. That method saves the chosen level and runs two timers side by
 * side: one hides the menu and swaps cameras after 3 seconds, and the other shows an ad and loads
 * build scene 2 after 5 seconds.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;

public class mainmenu : MonoBehaviour
{
	public GameObject LoadingImage;
	AudioSource Mainsound;
	public GameObject LvlSSound;
	public GameObject loadingfillIm;
	public GameObject levelspic;
	public GameObject backbutton;
	public GameObject maincamera;
	public GameObject loadingcamera;
	public GameObject fadepain;
	public GameObject spidey;
	public GameObject ratingpanel;
	public GameObject rewardedpanel;
	public Button[] Levels;
	int BGMV;
	int levelNo;
	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt ("watchvideo", PlayerPrefs.GetInt ("Completelevel"));
		spidey.SetActive (true);
		levelNo = PlayerPrefs.GetInt ("levelNo", 1);
		Lock ();
		Mainsound = GetComponent<AudioSource> ();
		BGMV = PlayerPrefs.GetInt ("BGM", 2);
		// BGM is 2 unless saved. A value of 1 hides the level sound object, 2 shows it, and any
		// other value leaves it as set in the scene.
		if (BGMV == 1) {
			LvlSSound.SetActive (false);
		} else if (BGMV == 2) {
			LvlSSound.SetActive (true);
		}
	}

	void Lock ()
	{
		for (int i = 0; i < Levels.Length; i++) {

			// Buttons at index NextLevel and beyond are locked, so with NextLevel 3, buttons 0 to
			// 2 stay usable. This loop only ever disables buttons.
			if (i >= PlayerPrefs.GetInt ("NextLevel", 1)) {
				Levels [i].interactable = false;
			} 
		}
		// The rating prompt appears on even saved level numbers until Rateus stores the rated
		// flag.
		if (PlayerPrefs.GetString("spiderrate","notrated") != "rated"  && levelNo % 2 == 0) {
			ratingpanel.SetActive (true);
		}
	}

	IEnumerator MainGame ()
	{
		levelspic.SetActive (false);
		backbutton.SetActive (false);
		Instantiate (fadepain);
		yield return new WaitForSeconds (3f);
		maincamera.SetActive (false);
		loadingcamera.SetActive (true);
	}

	public void levelselect (int leveln)
	{
		print ("watched ?" + PlayerPrefs.GetInt ("watchvideo") + "Level >?" + leveln);
			PlayerPrefs.SetInt ("levelNo", leveln);
			print (PlayerPrefs.GetInt ("levelNo"));
		if (AdsManager.instance) {
			AdsManager.instance.HideAdmobBanner ();
		}
			StartCoroutine ("MainGame");
			loadingfillIm.SetActive (true);
			StartCoroutine ("Wait_for_load");

	}

	IEnumerator Wait_for_load ()
	{
		if (AdsManager.instance) {
			AdsManager.instance.ShowUnityAd ();
		}
		yield return new WaitForSeconds (5f);
		Application.LoadLevelAsync(2);
	}
		
	public void BackToMain ()
	{
		Application.LoadLevel (0);
	}

	IEnumerator Wait_for_loading1 ()
	{
		yield return new WaitForSeconds (1f);
		Application.LoadLevel (0);
	}

	public void notnow(){
		ratingpanel.SetActive (false);
	}

	public void Rateus(){
		PlayerPrefs.SetString("spiderrate","rated");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.actiongame");
	}
}
