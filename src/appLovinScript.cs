/*
 * Asks the persistent object found by name to show an ad only once per run, because shown is
 * static.
 */
using UnityEngine;

public class appLovinScript : MonoBehaviour 
{

	public GameObject appLovin;
	public static bool shown;

	void Start ()
	{
		appLovin = GameObject.Find ("ApplovinPersistentObject");
		if (! shown) {
			shown = true;
			appLovin.SendMessage("ShowAd");
		}
	}
}
