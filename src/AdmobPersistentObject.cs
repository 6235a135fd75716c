/*
 * Reads the Android display metrics through JNI at startup, turns the pixel size into inches,
 * shows the raw values on a debug text mesh and then sets up an AdMob banner. The PlayerPrefs
 * "appstore" value picks which stored AdMob ID goes to initialisation. A stored "noAds" value
 * stops Start before anything runs, and a recorded purchase stops only the banner step.
 * CreateAdBanner reads the height field that Start fills.
 */
using UnityEngine;

public class AdmobPersistentObject : MonoBehaviour
{
	public  TextMesh debugText;
	
	public float widthInches;
	public float heightInches;
	
	public void Start ()
	{
		if( PlayerPrefs.GetString("appstore") == "noAds") return;

		AndroidJavaClass unityPlayer= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaClass displayMetricsClass = new AndroidJavaClass ("android.util.DisplayMetrics");
		AndroidJavaObject displayMetricsObject = new AndroidJavaObject ("android.util.DisplayMetrics");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject windowManager = activity.Call<AndroidJavaObject>("getWindowManager");
		AndroidJavaObject display= windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
		display.Call("getMetrics", displayMetricsObject);
		float Density = displayMetricsObject.Get<float>("density");
		int DensityDPI = displayMetricsObject.Get<int>("densityDpi");
		int HeightPixelsUsed = displayMetricsObject.Get<int>("heightPixels");
		int WidthPixelsUsed = displayMetricsObject.Get<int>("widthPixels");
		float ScaledDensity = displayMetricsObject.Get<float>("scaledDensity");
		float xdpi = displayMetricsObject.Get<float>("xdpi");
		float ydpi = displayMetricsObject.Get<float>("ydpi");
		// Physical size is pixels divided by dots per inch on the same axis. For example, 1080
		// pixels wide at 420 xdpi gives about 2.57 inches.
		widthInches = WidthPixelsUsed / xdpi;
		heightInches = HeightPixelsUsed / ydpi;
		debugText.text = "android.util.DisplayMetrics" + '\n' + "Density: " + Density +
			'\n' + "DensityDPI: " + DensityDPI + '\n' +
				"HeightPixels: " + HeightPixelsUsed + '\n' +
				"WidthPixels: " + WidthPixelsUsed + '\n' +
				"ScaledDensity: " + ScaledDensity + '\n' +
				"XDPI: " + xdpi + '\n' +
				"YDPI: " + ydpi + '\n' + '.'
				+ "widthInches: " + widthInches + '\n' + "heightInches: " + heightInches;
		CreateAdBanner ();
	   

	}
	
	public void CreateAdBanner() {
		Debug.Log("################ admob CreateAdBanner() called");
		// A purchase flag of 1 suppresses the banner. Any other value proceeds, including the 0
		// returned for a missing key.
		if (PlayerPrefs.GetInt ("playerMadeAPurchase") == 1) return;

		// Only the matching store's ID is passed to init. An appstore value not in this chain
		// skips init but still reaches createBanner below.
		if( PlayerPrefs.GetString("appstore") == "google") AdMobAndroid.init(PlayerPrefs.GetString("googlePlay_admobID"));
		else if( PlayerPrefs.GetString("appstore") == "amazon") AdMobAndroid.init(PlayerPrefs.GetString("amazon_admobID"));
		 else if ( PlayerPrefs.GetString("appstore") == "slideme") AdMobAndroid.init(PlayerPrefs.GetString("slideme_admobID"));
		else if( PlayerPrefs.GetString("appstore") == "opera") AdMobAndroid.init(PlayerPrefs.GetString("opera_admobID"));
		else if( PlayerPrefs.GetString("appstore") == "samsung") AdMobAndroid.init(PlayerPrefs.GetString("samsung_admobID"));
		 else if ( PlayerPrefs.GetString("appstore") == "mobango") AdMobAndroid.init(PlayerPrefs.GetString("mobango_admobID"));

		if (heightInches < 5) AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.topCenter);
		else AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.topCenter);
	}
}
