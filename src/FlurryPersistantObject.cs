/*
 * Keeps one Flurry analytics session open for the run. Start opens it under the Flurry id that
 * matches the PlayerPrefs appstore string, a pause ends it, a resume opens it again, and quitting
 * ends it. The ids are read from PlayerPrefs on every call, so Start opens nothing when appstore
 * matches none of the stores it checks. TrackEvent logs an event whose name has the store's Flurry
 * id appended.
 */
using UnityEngine;

// persistent object to keep flurry logging up and going from the beginning to the end.
//for onApplicationPause(bool isPaused) using opened sessions can only cause problems

public class FlurryPersistantObject : MonoBehaviour
{

	public void Start ()
	{
		Debug.Log ("###############Start() called in FlurryAndroidPersistentObject.js");
		// This lets the object outlive scene loads, so pause and quit still reach it after the
		// boot scene is gone.
		DontDestroyOnLoad (this.gameObject);

		if (PlayerPrefs.GetString ("appstore") == "google")
			FlurryAndroid.onStartSession (PlayerPrefs.GetString ("flurry_googlePlayID"), false, false);
		else if (PlayerPrefs.GetString ("appstore") == "amazon")
			FlurryAndroid.onStartSession (PlayerPrefs.GetString ("flurry_amazonID"), false, false);
		else if (PlayerPrefs.GetString ("appstore") == "noAds")
			FlurryAndroid.onStartSession (PlayerPrefs.GetString ("flurry_noAds"), false, false);
	   
	}
	
	public void OnApplicationPause (bool pause)
	{
		Debug.Log ("###############OnApplicationPause() called in FlurryAndroidPersistentObject.js. Game paused = " + pause);
		if (pause) {
			FlurryAndroid.onEndSession ();
		} else {
			if (PlayerPrefs.GetString ("appstore") == "google")
				FlurryAndroid.onStartSession (PlayerPrefs.GetString ("flurry_googlePlayID"), false, false);
			else if (PlayerPrefs.GetString ("appstore") == "amazon")
				FlurryAndroid.onStartSession (PlayerPrefs.GetString ("flurry_amazonID"), false, false);
		}
	}
	public void OnApplicationQuit ()
	{
		Debug.Log ("###############OnApplicationQuit() called in FlurryAndroidPersistentObject.js - FlurryAndroid.onEndSession(); called");
		FlurryAndroid.onEndSession ();
	}
	
	public void TrackEvent (string eventNameIN)
	{
		if (PlayerPrefs.GetString ("appstore") == "google")
			FlurryAndroid.logEvent (eventNameIN + PlayerPrefs.GetString ("flurry_googlePlayID"));
		else if (PlayerPrefs.GetString ("appstore") == "amazon")
			FlurryAndroid.logEvent (eventNameIN + PlayerPrefs.GetString ("flurry_amazonID"));
	}
}
