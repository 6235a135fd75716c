/*
 * Shows an Amazon banner ad only when the stored appstore value is "amazon" and no purchase is
 * recorded. The object then survives scene loads and starts the ad manager with the stored ads ID.
 */
using UnityEngine;

public class AmazonAdsPersistentObject : MonoBehaviour {
	public AmazonBannerPlacement amazonBannerPlacement = AmazonBannerPlacement.BOTTOM_CENTER;
	void Start() {
		if (PlayerPrefs.GetString ("appstore") == "noAds")
			return;

		if (PlayerPrefs.GetString ("appstore") != "amazon")
			return;

		if (PlayerPrefs.GetInt ("playerMadeAPurchase") == 1)
			return;

		DontDestroyOnLoad (gameObject);

		Debug.Log ("################# Amazon ads ID: " + PlayerPrefs.GetString ("amazon_amazonAdsID"));

		EasyAmazonAdsManager.Init (PlayerPrefs.GetString ("amazon_amazonAdsID"),
			AmazonBannerSize.ADSIZE_320x50, amazonBannerPlacement, false, false);
		EasyAmazonAdsManager.isFixedSize = true;
		EasyAmazonAdsManager.ShowBanner ();
	}
}
