// Stand-in for the GoogleMobileAd plugin (AdMob interstitials): logs what would be shown (Debug.Log).
using UnityEngine;

public static class GoogleMobileAd
{
	public static bool IsInited { get; private set; }

	public static void Init()
	{
		IsInited = true;
		Debug.Log("Ad: GoogleMobileAd initialised");
	}

	public static void AddKeyword(string keyword)
	{
	}

	public static void LoadInterstitialAd()
	{
		Debug.Log("Ad: interstitial loaded");
	}

	public static void ShowInterstitialAd()
	{
		Debug.Log("Ad: interstitial shown");
	}
}
