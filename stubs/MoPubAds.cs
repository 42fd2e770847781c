// Stand-in for the MoPub ad SDK: each call writes a line to the log naming what it would do;
// nothing is fetched or shown. The ad unit ids are placeholders.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner-unit";
	public static string _interstitialOnGpEndId = "interstitial-game-end";
	public static string _interstitialOnExit = "interstitial-exit";
	public static string _interstitialOnSelectionId = "interstitial-selection";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("ads: set up banner " + adUnitId + " at " + position); }
	public static void showBanner() { Debug.Log("ads: show banner"); }
	public static void hideBanner() { Debug.Log("ads: hide banner"); }
	public static void loadAd(string adUnitId) { Debug.Log("ads: load interstitial " + adUnitId); }
	public static void showAd(string adUnitId) { Debug.Log("ads: show interstitial " + adUnitId); }
}
