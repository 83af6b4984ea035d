// Stand-in for the GoogleMobileAd plugin (AdMob interstitials): prints what would be shown.
using System;

public static class GoogleMobileAd
{
	public static bool IsInited { get; private set; }

	public static void Init()
	{
		IsInited = true;
		Console.WriteLine("Ad: GoogleMobileAd initialised");
	}

	public static void AddKeyword(string keyword)
	{
	}

	public static void LoadInterstitialAd()
	{
		Console.WriteLine("Ad: interstitial loaded");
	}

	public static void ShowInterstitialAd()
	{
		Console.WriteLine("Ad: interstitial shown");
	}
}
