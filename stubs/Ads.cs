// Stand-in for the ad SDKs (AdMob, Unity Ads, AdColony, Chartboost, Leadbolt): ads are not shown here.
// Each call prints one line naming itself; the ad coroutines end at once.
using System.Collections;
using UnityEngine;

namespace iTSMobileOffers { }

public static class AdsTest {
	public static void InitializeUnityAds (bool testMode) { Debug.Log("AdsTest.InitializeUnityAds"); }
	public static void InitializeAdsColony () { Debug.Log("AdsTest.InitializeAdsColony"); }
	public static void InitializeChartboost () { Debug.Log("AdsTest.InitializeChartboost"); }
	public static void ResetToggles () { Debug.Log("AdsTest.ResetToggles"); }
	public static void ShowChatboost () { Debug.Log("AdsTest.ShowChatboost"); }
	public static void ShowLeadboltAudioAD () { Debug.Log("AdsTest.ShowLeadboltAudioAD"); }
	public static void ShowLeadboltIntertestial () { Debug.Log("AdsTest.ShowLeadboltIntertestial"); }

	public static IEnumerator displayunityads ()
	{
		Debug.Log("AdsTest.displayunityads");
		yield break;
	}

	public static IEnumerator DisplayColonyAds ()
	{
		Debug.Log("AdsTest.DisplayColonyAds");
		yield break;
	}
}

public class AdmobAd {
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { Top }
	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance () { return instance; }

	public void LoadBannerAd (BannerAdType adType, AdLayout layout) { Debug.Log("AdmobAd.LoadBannerAd " + adType + " " + layout); }
	public void ShowBannerAd () { Debug.Log("AdmobAd.ShowBannerAd"); }
	public void LoadInterstitialAd (bool showOnLoad) { Debug.Log("AdmobAd.LoadInterstitialAd"); }
	public void ShowInterstitialAd () { Debug.Log("AdmobAd.ShowInterstitialAd"); }
}
