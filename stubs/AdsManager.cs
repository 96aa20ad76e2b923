// Stand-in for the ad service (not rebuilt here): an interstitial is only printed and counted.
using UnityEngine;

public static class AdsManager
{
	public static int interstitialsShown;

	public static void ShowInterstitialAdmob()
	{
		interstitialsShown++;
		Debug.Log("ad: interstitial shown (" + interstitialsShown + ")");
	}
}
