// The start: the host's part of the game's first scene, the menu (main with ConsentScript, and the
// AdsManager that both call). Engine scenes are not written, so this builds the objects that the two
// scripts use, loads the scene, presses the menu's buttons named on the command line one after another
// with ten seconds of game time after each, and prints what the scripts log.
using System;
using UnityEngine;
using UnityEngine.UI;

ConsentScript consent = null;
main menu = null;

GameObject Inactive(string name)
{
	GameObject go = new GameObject(name);
	go.SetActive(false);
	return go;
}

Engine.Register(0, () =>
{
	new GameObject("AdsManager").AddComponent<AdsManager>();
	GameObject canvas = new GameObject("Canvas");
	consent = canvas.AddComponent<ConsentScript>();
	consent.dialog = Inactive("ConsentDialog");
	consent.NoDialog = Inactive("NoDialog");
	menu = canvas.AddComponent<main>();
	menu.panel1 = Inactive("SettingsPanel");
	menu.BGMIM = new GameObject("MusicTick").AddComponent<Image>();
	menu.SFXIM = new GameObject("SoundTick").AddComponent<Image>();
	menu.HGIM = new GameObject("ShadowsTick").AddComponent<Image>();
	menu.SoundMain = new GameObject("MenuMusic");
	menu.loadingfillIm = Inactive("LoadingFill");
	menu.MainSpider = Inactive("Spider");
	menu.play = new GameObject("PlayButton");
	menu.rateus = new GameObject("RateButton");
	menu.more = new GameObject("MoreButton");
	menu.privacy = new GameObject("PrivacyButton");
	menu.logo = new GameObject("Logo");
	menu.btnExit = new GameObject("ExitButton");
	menu.appExitPopUp = Inactive("ExitPopUp");
	menu.maincamera = new GameObject("MainCamera");
	menu.loadingcamera = Inactive("LoadingCamera");
	menu.fadepain = new GameObject("fadepain");
	menu.fadepain.AddComponent<PainFade2>();
	Engine.Keep(menu.fadepain);
});

void Report()
{
	Console.WriteLine("[menu] consent dialog " + Shown(consent.dialog) + ", second dialog " + Shown(consent.NoDialog)
		+ ", play " + (Time.timeScale == 0 ? "paused" : "running") + ", settings " + Shown(menu.panel1)
		+ ", music " + Shown(menu.SoundMain) + ", exit popup " + Shown(menu.appExitPopUp) + ", loading " + Shown(menu.loadingcamera));
}

string Shown(GameObject go) => go.activeInHierarchy ? "shown" : "hidden";

Engine.Load(0);
Engine.Run(10);
Report();
foreach (string button in args)
{
	Console.WriteLine("[menu] press " + button);
	switch (button)
	{
		case "Yes": consent.Yes(); break;
		case "No": consent.No(); break;
		case "Decline": consent.Decline(); break;
		case "Privacy": consent.openPrivacyPolicy(); break;
		case "Settings": menu.Settings(); break;
		case "Ok": menu.oksettingbutton(); break;
		case "Music": menu.BGMtogglevalue(); break;
		case "Sound": menu.SFXtogglevalue(); break;
		case "Shadows": menu.HGtogglevalue(); break;
		case "More": menu.More(); break;
		case "Rate": menu.RateUs(); break;
		case "Exit": menu.AppExitClicked("popup"); break;
		case "ExitYes": menu.AppExitClicked("Yes"); break;
		case "ExitNo": menu.AppExitClicked("No"); break;
		case "Play": menu.Play(); break;
		default: Console.WriteLine("[menu] no button is named " + button); continue;
	}
	Engine.Run(10);
	Report();
	if (Engine.QuitRequested) break;
}
