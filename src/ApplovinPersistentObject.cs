using UnityEngine;

[System.Serializable]
public class ApplovinPersistentObject : MonoBehaviour
{

		public virtual void Start ()
	{
		if( PlayerPrefs.GetString("appstore") == "noAds") return;
		AppLovin.SetSdkKey(PlayerPrefs.GetString("appLovinSDKkey"));
		AppLovin.InitializeSdk();
	   
	}

		public virtual void ShowAd()
	{
		Debug.Log("Applovin showAd() called");
		if( PlayerPrefs.GetString("appstore") == "noAds") return;
		if (PlayerPrefs.GetInt ("playerMadeAPurchase") == 1) return;
		AppLovin.ShowInterstitial();
		
	}
}
