// Stand-in for the ad and analytics plug-ins (AdMob, Chartboost, Flurry, AppLovin, Amazon ads):
// each call is logged through Debug.Log with its arguments; no ad is shown and nothing is sent.
// Not the plug-ins' code.
using UnityEngine;

static class PluginLog
{
	public static void Call(string what, params object[] args)
	{
		Debug.Log(what + "(" + string.Join(", ", args) + ")");
	}
}

public enum AdMobAndroidAd { phone, tablet, smartBanner }
public enum AdMobAdPlacement { topLeft, topCenter, topRight, centered, bottomLeft, bottomCenter, bottomRight }

public static class AdMobAndroid
{
	public static void init(string publisherId) { PluginLog.Call("AdMobAndroid.init", publisherId); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { PluginLog.Call("AdMobAndroid.createBanner", type, placement); }
}

public static class ChartboostAndroid
{
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { PluginLog.Call("ChartboostAndroid.init", appId, appSignature, shouldRequestInterstitialsInFirstSession); }
	public static void cacheInterstitial(string location) { PluginLog.Call("ChartboostAndroid.cacheInterstitial", location); }
	/// <summary>
	/// Logs and returns without showing anything, where the plug-in displays a full-screen ad for
	/// the location; Program counts this log line as an ad shown.
	/// </summary>
	public static void showInterstitial(string location) { PluginLog.Call("ChartboostAndroid.showInterstitial", location); }
}

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeAds, bool enableTestAds) { PluginLog.Call("FlurryAndroid.onStartSession", apiKey, initializeAds, enableTestAds); }
	public static void onEndSession() { PluginLog.Call("FlurryAndroid.onEndSession"); }
	public static void logEvent(string eventName) { PluginLog.Call("FlurryAndroid.logEvent", eventName); }
}

public static class AppLovin
{
	public static void SetSdkKey(string sdkKey) { PluginLog.Call("AppLovin.SetSdkKey", sdkKey); }
	public static void InitializeSdk() { PluginLog.Call("AppLovin.InitializeSdk"); }
	public static void ShowInterstitial() { PluginLog.Call("AppLovin.ShowInterstitial"); }
}

public enum AmazonBannerSize { ADSIZE_300x50, ADSIZE_320x50, ADSIZE_300x250, ADSIZE_600x90, ADSIZE_728x90, ADSIZE_1024x50 }
public enum AmazonBannerPlacement { TOP_CENTER, BOTTOM_CENTER }

public static class EasyAmazonAdsManager
{
	public static bool isFixedSize;
	public static void Init(string appKey, AmazonBannerSize size, AmazonBannerPlacement placement, bool enableTesting, bool enableLogging) { PluginLog.Call("EasyAmazonAdsManager.Init", appKey, size, placement, enableTesting, enableLogging); }
	public static void ShowBanner() { PluginLog.Call("EasyAmazonAdsManager.ShowBanner"); }
}
