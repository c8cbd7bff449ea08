// Stand-in for the studio's ad service (AdsManager), which is not rebuilt: it prints what would be shown,
// with the consent given, and shows nothing.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager instance;

	void Awake()
	{
		instance = this;
	}

	public void AllAdsInit(bool consent) => print("Ads: started, consent " + consent);

	public void ShowAdmobBanner() => print("Ads: banner shown");

	public void HideAdmobBanner() => print("Ads: banner hidden");

	public void ShowChartboost() => print("Ads: Chartboost interstitial");

	public void ShowUnityAd() => print("Ads: Unity ad");

	public void ShowIronsourceInterstitial() => print("Ads: ironSource interstitial");
}
