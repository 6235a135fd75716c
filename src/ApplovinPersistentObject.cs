/*
 * Sets the AppLovin SDK key from PlayerPrefs and initialises the SDK on start. ShowAd then shows
 * an interstitial unless "appstore" is "noAds" or a purchase is recorded.
 */
using UnityEngine;

public class ApplovinPersistentObject : MonoBehaviour
{

	public void Start ()
	{
		if( PlayerPrefs.GetString("appstore") == "noAds") return;
		AppLovin.SetSdkKey(PlayerPrefs.GetString("appLovinSDKkey"));
		AppLovin.InitializeSdk();
	   
	}

	public void ShowAd()
	{
		Debug.Log("Applovin showAd() called");
		if( PlayerPrefs.GetString("appstore") == "noAds") return;
		if (PlayerPrefs.GetInt ("playerMadeAPurchase") == 1) return;
		AppLovin.ShowInterstitial();
		
	}
}
