/*
 * Counts launches in PlayerPrefs and grants 300 totalCash only on the first one. After four
 * seconds it loads the next scene in build order.
 */
using UnityEngine;

public class LogoScene : MonoBehaviour
{
	public GameObject dearPlayers;

	public void Start ()
	{
		PlayerPrefs.SetInt ("firstTimePlayed", PlayerPrefs.GetInt ("firstTimePlayed") + 1);
		if (PlayerPrefs.GetInt ("firstTimePlayed") == 1)
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash") + 300);
		Invoke ("LoadNextScene", 4); 
	}
	
	public void LoadNextScene ()
	{
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
