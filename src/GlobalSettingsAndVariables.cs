/*
 * Copies the inspector-set store choice, ad network IDs, store links, analytics IDs and
 * rate-prompt play count into PlayerPrefs. Other components read these values back by the same key
 * names. The appstore enum is stored as its name, which the other scripts compare with strings
 * such as "google" or "noAds". Because this runs in Awake, the values are written before Start
 * runs on the objects in the same scene.
 */
using UnityEngine;

// should be run at the start of the application only - will save all the global variables and settings to PlayerPrefs

public class GlobalSettingsAndVariables : MonoBehaviour
{
		
	/// <summary>
	/// Its ToString name is what gets stored, so renaming an enum member changes the value other
	/// scripts compare against.
	/// </summary>
	public AppStores appstore;

	public string googlePlay_admobID;
	public string ios_admobID;

	public string  googlePlay_chartboostID;
	public string  googlePlay_chartboostAppSignature;
	public string  amazon_chartboostID;
	public string  amazon_chartboostAppSignature;
	public string  ios_chartboostID;
	public string  ios_chartboostAppSignature;
		
	public string appLovinSDKkey;
		
	public string amazon_amazonAdsID;
		
	public string moreGamesPage_googlePlay = string.Empty;
	public string moreGamesPage_amazon = string.Empty;
	public string moreGamesPage_ios = string.Empty;
	
	public string rateGameLink_googlePlay = string.Empty;
	public string rateGameLink_amazon = string.Empty;
	public string rateGameLink_ios = string.Empty;
	
	public string flurry_googlePlayID;
	public string flurry_amazonID;
	public string flurry_iOSID;
	public string flurry_noAds;
		
	public int numberOfTimesNeededToPlayForRateGameToAppear = 15;


	public void Awake ()
	{
		PlayerPrefs.SetString ("appstore", appstore.ToString());
		Debug.Log(PlayerPrefs.GetString ("appstore"));
		
		
		// Each launch overwrites the saved values with the inspector ones, so an older saved ID is
		// replaced by the current inspector setting.
		PlayerPrefs.SetString ("googlePlay_admobID", googlePlay_admobID);
		PlayerPrefs.SetString ("ios_admobID", ios_admobID);

		PlayerPrefs.SetString ("googlePlay_chartboostID", googlePlay_chartboostID);
		PlayerPrefs.SetString ("googlePlay_chartboostAppSignature", googlePlay_chartboostAppSignature);
		PlayerPrefs.SetString ("amazon_chartboostID", amazon_chartboostID);
		PlayerPrefs.SetString ("amazon_chartboostAppSignature", amazon_chartboostAppSignature);
		PlayerPrefs.SetString ("ios_chartboostID", ios_chartboostID);
		PlayerPrefs.SetString ("ios_chartboostAppSignature", ios_chartboostAppSignature);

		PlayerPrefs.SetString ("appLovinSDKkey", appLovinSDKkey);
		
		PlayerPrefs.SetString ("amazon_amazonAdsID", amazon_amazonAdsID);
		
		PlayerPrefs.SetString ("moreGamesPage_googlePlay", moreGamesPage_googlePlay);
		PlayerPrefs.SetString("moreGamesPage_amazon", moreGamesPage_amazon);
		PlayerPrefs.SetString("moreGamesPage_ios", moreGamesPage_ios);
		
		PlayerPrefs.SetString ("rateGameLink_googlePlay", rateGameLink_googlePlay);
		PlayerPrefs.SetString ("rateGameLink_amazon", rateGameLink_amazon);
		PlayerPrefs.SetString ("rateGameLink_ios", rateGameLink_ios);
		
		PlayerPrefs.SetString ("flurry_googlePlayID", flurry_googlePlayID);
		PlayerPrefs.SetString("flurry_amazonID", flurry_amazonID);
		PlayerPrefs.SetString("flurry_iOSID", flurry_iOSID);
		PlayerPrefs.SetString("flurry_noAds", flurry_noAds);
		
		PlayerPrefs.SetInt ("numberOfTimesNeededToPlayForRateGameToAppear", numberOfTimesNeededToPlayForRateGameToAppear);
		
		
	}
}
