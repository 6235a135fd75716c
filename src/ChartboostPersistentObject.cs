/*
 * Initialises Chartboost with the store-specific ID and signature read from PlayerPrefs. It then
 * keeps a "GameOver" interstitial cached: once at start, again after each level load, and again
 * right after each show. ShowChartboostAd delays the real work by one second through Invoke, so
 * the purchase and "noAds" checks happen at that later moment. A "noAds" store value turns off
 * every path.
 */
using UnityEngine;

public class ChartboostPersistentObject : MonoBehaviour
{

	public void Start ()
	{
		if( PlayerPrefs.GetString("appstore") == "noAds") return;

		if( PlayerPrefs.GetString("appstore") == "google") ChartboostAndroid.init(PlayerPrefs.GetString("googlePlay_chartboostID"), PlayerPrefs.GetString("googlePlay_chartboostAppSignature"), true);
		else if( PlayerPrefs.GetString("appstore") == "amazon") ChartboostAndroid.init(PlayerPrefs.GetString("amazon_chartboostID"), PlayerPrefs.GetString("amazon_chartboostAppSignature"), true);
		else if (PlayerPrefs.GetString("appstore") == "slideme") ChartboostAndroid.init(PlayerPrefs.GetString("slideme_chartboostID"), PlayerPrefs.GetString("slideme_chartboostAppSignature"), true);
		else if (PlayerPrefs.GetString("appstore") == "opera") ChartboostAndroid.init(PlayerPrefs.GetString("opera_chartboostID"), PlayerPrefs.GetString("opera_chartboostAppSignature"), true);
		else if (PlayerPrefs.GetString("appstore") == "samsung") ChartboostAndroid.init(PlayerPrefs.GetString("samsung_chartboostID"), PlayerPrefs.GetString("samsung_chartboostAppSignature"), true);
		 else if (PlayerPrefs.GetString("appstore") == "mobango") ChartboostAndroid.init(PlayerPrefs.GetString("mobango_chartboostID"), PlayerPrefs.GetString("mobango_chartboostAppSignature"), true);
		ChartboostAndroid.cacheInterstitial("GameOver");
	   
	}
	
	public void OnLevelWasLoaded(int level) {
		
		if( PlayerPrefs.GetString("appstore") == "noAds") return;
		ChartboostAndroid.cacheInterstitial("GameOver");
		
	}
	
	public void ShowChartboostAd()
	{ 
		// Invoke finds the target method by its name string, so renaming ShowChartboostAd_invoked
		// would stop this delayed call from running.
		Invoke("ShowChartboostAd_invoked", 1);
	}
	
	public void ShowChartboostAd_invoked()
	{
		
		if( PlayerPrefs.GetString("appstore") == "noAds") return;
		Debug.Log("################ ShowChartboostAd_invoked() called");
		if (PlayerPrefs.GetInt ("playerMadeAPurchase") == 1) return;

		ChartboostAndroid.showInterstitial("GameOver");
		// Caching again straight after showing keeps an ad ready for the next request.
		ChartboostAndroid.cacheInterstitial("GameOver");
		
	}
}
