/*
 * Builds the main menu, the start screen and the level select by reflection, then checks their
 * toggles, saved settings, loading timings, store links, exit popup and rating panel. Menu<T>
 * gives each public field of the script its own object and runs one frame so that the script
 * wakes. Scene loads are checked through Application.loadedLevel, and a target scene only loads
 * when a builder has been registered for it first with Engine.Register. PlayerPrefs persist
 * between menu builds, so a later build sees what an earlier one saved.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// The objects named here start inactive. Every other GameObject field starts active.
	/// </summary>
	static readonly string[] Hidden = { "panel1", "MainSpider", "loadingfillIm", "loadingcamera", "appExitPopUp", "ratingpanel", "spidey" };

	// Each public field gets its own object named after it, those in Hidden inactive; fadepain is a kept prefab.
	static T Menu<T>() where T : MonoBehaviour
	{
		T s = null;
		Engine.Load(() =>
		{
			Go("AdsManager", true, null, typeof(AdsManager));
			s = Go("menu", true, null, typeof(T)).GetComponent<T>();
			// Public fields of any type other than Image or Button[] are given a GameObject, so a
			// field of another type would make SetValue throw.
			foreach (var f in typeof(T).GetFields())
			{
				if (f.FieldType == typeof(Image))
					f.SetValue(s, Go(f.Name, true, null, typeof(Image)).GetComponent<Image>());
				else if (f.FieldType == typeof(Button[]))
					f.SetValue(s, Array.ConvertAll(new int[3], i => Go("level", true, null, typeof(Button)).GetComponent<Button>()));
				else
				{
					GameObject g = Go(f.Name, Array.IndexOf(Hidden, f.Name) < 0);
					f.SetValue(s, g);
					if (f.Name == "fadepain")
						Engine.Keep(g.AddComponent<PainFade2>().gameObject);
				}
			}
		});
		Engine.Frame();
		return s;
	}

	[Fact]
	public void SettingsOpenWithEverythingOnAndEachToggleTurnsOffAndSaves()
	{
		main m = Menu<main>();
		Assert.True(m.MainSpider.activeSelf);
		Assert.Contains("Ads: banner shown", Log);
		m.Settings();
		Assert.True(m.panel1.activeSelf);
		Assert.True(m.SoundMain.activeSelf && m.BGMIM.enabled && m.SFXIM.enabled && m.HGIM.enabled);
		m.BGMtogglevalue();
		m.SFXtogglevalue();
		m.HGtogglevalue();
		Assert.False(m.SoundMain.activeSelf || m.BGMIM.enabled || m.SFXIM.enabled || m.HGIM.enabled);
		// Turning all three settings off saves them so that they sum to 3.
		Assert.Equal(3, PlayerPrefs.GetInt("BGM") + PlayerPrefs.GetInt("SFX") + PlayerPrefs.GetInt("HG"));
		m.oksettingbutton();
		Assert.False(m.panel1.activeSelf);
	}

	[Fact]
	public void SavedOffChoicesShowOnStartAndTogglesTurnThemBackOn()
	{
		PlayerPrefs.SetInt("BGM", 1);
		PlayerPrefs.SetInt("SFX", 1);
		PlayerPrefs.SetInt("HG", 1);
		main m = Menu<main>();
		Assert.False(m.SoundMain.activeSelf || m.BGMIM.enabled || m.SFXIM.enabled || m.HGIM.enabled);
		m.BGMtogglevalue();
		m.SFXtogglevalue();
		m.HGtogglevalue();
		Assert.True(m.SoundMain.activeSelf && m.BGMIM.enabled && m.SFXIM.enabled && m.HGIM.enabled);
		// Turning them back on raises the saved sum from 3 to 6.
		Assert.Equal(6, PlayerPrefs.GetInt("BGM") + PlayerPrefs.GetInt("SFX") + PlayerPrefs.GetInt("HG"));
	}

	[Fact]
	public void PlayHidesTheMenuFadesAndLoadsSceneOneAtSevenSeconds()
	{
		// Registering a builder for scene 1 lets the load complete.
		Engine.Register(1, () => { });
		main m = Menu<main>();
		m.Play();
		Assert.False(m.play.activeSelf || m.rateus.activeSelf || m.more.activeSelf || m.privacy.activeSelf || m.logo.activeSelf || m.btnExit.activeSelf);
		Assert.True(m.loadingfillIm.activeSelf);
		Assert.NotNull(GameObject.Find("fadepain(Clone)"));
		Assert.Contains("Ads: Chartboost interstitial", Log);
		// The main camera switches off between 2.9 s and 3.1 s. Scene 1 loads between 6.9 s and
		// 7.1 s.
		Engine.Run(2.9f);
		Assert.True(m.maincamera.activeSelf);
		Engine.Run(0.2f);
		Assert.False(m.maincamera.activeSelf);
		Assert.True(m.loadingcamera.activeSelf);
		Engine.Run(3.8f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LinksOpenTheStoreAndTheExitPopupAsksBeforeQuitting()
	{
		main m = Menu<main>();
		m.More();
		m.RateUs();
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", Log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.actiongame", Log);
		// Any answer other than Yes or No leaves the popup open and does not quit.
		m.AppExitClicked("popup");
		Assert.True(m.appExitPopUp.activeSelf);
		m.AppExitClicked("No");
		Assert.False(m.appExitPopUp.activeSelf);
		m.AppExitClicked("popup");
		m.AppExitClicked("other");
		Assert.True(m.appExitPopUp.activeSelf);
		Assert.False(Engine.QuitRequested);
		m.AppExitClicked("Yes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void StartButtonLoadsSceneOne()
	{
		Engine.Register(1, () => { });
		Menu<startgame>().levelsel();
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectLocksLaterLevelsAndLoadsTheChosenOne()
	{
		PlayerPrefs.SetInt("NextLevel", 2);
		PlayerPrefs.SetInt("BGM", 1);
		Engine.Register(2, () => { });
		mainmenu m = Menu<mainmenu>();
		// With NextLevel 2, the first two level buttons can be pressed and the third is locked.
		Assert.Equal(new[] { true, true, false }, Array.ConvertAll(m.Levels, b => b.interactable));
		Assert.True(m.spidey.activeSelf);
		// A saved BGM of 1 hides the level select's sound object, as it hides the main menu's.
		Assert.False(m.LvlSSound.activeSelf);
		m.BackToMain();
		Engine.Frame();
		Assert.Contains("LoadLevel 0 requested", Log);
		m.levelselect(3);
		Assert.Equal(3, PlayerPrefs.GetInt("levelNo"));
		Assert.Contains("Ads: banner hidden", Log);
		Assert.Contains("Ads: Unity ad", Log);
		Assert.False(m.levelspic.activeSelf || m.backbutton.activeSelf);
		Assert.True(m.loadingfillIm.activeSelf);
		Assert.NotNull(GameObject.Find("fadepain(Clone)"));
		// The chosen scene loads between 4.9 s and 5.1 s after the choice.
		Engine.Run(4.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void RatingPanelShowsOnEvenLevelsUntilRated()
	{
		Assert.False(Menu<mainmenu>().ratingpanel.activeSelf);
		PlayerPrefs.SetInt("levelNo", 2);
		mainmenu m = Menu<mainmenu>();
		Assert.True(m.ratingpanel.activeSelf);
		// Not now only hides the panel until the next build. Rating hides it from then on.
		m.notnow();
		Assert.False(m.ratingpanel.activeSelf);
		m = Menu<mainmenu>();
		Assert.True(m.ratingpanel.activeSelf);
		m.Rateus();
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.actiongame", Log);
		Assert.False(Menu<mainmenu>().ratingpanel.activeSelf);
	}

	[Fact]
	public void ScreenFadesInAndOutOverTwoSecondsEachThenGoes()
	{
		// The copy is made from the kept fadepain prefab. Its alpha rises to about 0.5 at 1 s and
		// about 1 at 2 s, falls back to about 0.5 at 3 s, and the object is destroyed by 4.1 s.
		GameObject fade = GameObject.Instantiate(Menu<main>().fadepain);
		GUITexture g = fade.GetComponent<GUITexture>();
		Engine.Run(1);
		Assert.InRange(g.color.a, 0.4f, 0.6f);
		Engine.Run(1);
		Assert.InRange(g.color.a, 0.9f, 1f);
		Engine.Run(1);
		Assert.InRange(g.color.a, 0.4f, 0.6f);
		Assert.True(fade);
		Engine.Run(1.1f);
		Assert.False(fade);
	}
}
