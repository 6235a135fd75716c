/*
 * Marks the end of a level. On the first player contact it tells the UI the level is won and asks
 * the object found in Start to show an ad. It then raises the saved "StageIs" progress to this
 * level's number and sets Scenes.hasFinished so the menu scrolls to that level's slot.
 */
using UnityEngine;

public class LevelEnd : MonoBehaviour {
	public bool haveHit;
	public UI_Script UIScript;
	public int lvlNum;
	public int lvlPref;
	public GameObject chartboost;
	
	// Use this for initialization
	void Start () 
	{
	UIScript = GameObject.FindGameObjectWithTag("MainUI").GetComponent<UI_Script>();
		chartboost = GameObject.Find ("ChartboostPersistentObject");
		lvlPref = PlayerPrefs.GetInt ("StageIs");
		lvlNum = Application.loadedLevel;
		// The level number is the build index minus one, so the scene Scenes.LoadScene1 loads as
		// index 2 is level 1.
		lvlNum--;
	}
	
	void OnTriggerStay2D(Collider2D col)
	{

if(col.transform.tag == "Player" && !haveHit)
		{
		haveHit = true;
		UIScript.HaveWon();
		LevelUnlock();
		}
	}


	void LevelUnlock ()
	{
		lvlNum = Application.loadedLevel;
		lvlNum--;
		lvlPref = PlayerPrefs.GetInt ("StageIs");
		chartboost.BroadcastMessage("ShowChartboostAd");
		// A level number outside 1 to 10 stores nothing and leaves hasFinished as it was.
		if (lvlNum == 1) {
			// This only raises progress. With StageIs at 4, finishing level 2 keeps 4, but
			// hasFinished still becomes 2.
			if (lvlPref <= lvlNum) {
				PlayerPrefs.SetInt ("StageIs", 1);
			}
			Scenes.hasFinished = 1;
		}
		if (lvlNum == 2) {
			if (lvlPref <= lvlNum) {
				PlayerPrefs.SetInt ("StageIs", 2);
			}
			Scenes.hasFinished = 2;
		}
		if (lvlNum == 3) {
			if (lvlPref <= lvlNum) {
				PlayerPrefs.SetInt ("StageIs", 3);
			}
			Scenes.hasFinished = 3;
		}
		if (lvlNum == 4) {
			if (lvlPref <= lvlNum) {
			PlayerPrefs.SetInt ("StageIs", 4);
			}
			Scenes.hasFinished = 4;
		}
		if (lvlNum == 5) {
			if (lvlPref <= lvlNum) {
				PlayerPrefs.SetInt ("StageIs", 5);



			}
			Scenes.hasFinished = 5;
		}
		if (lvlNum == 6) {
			if (lvlPref <= lvlNum) {
				PlayerPrefs.SetInt ("StageIs", 6);




			}
			Scenes.hasFinished = 6;
		}
		if (lvlNum == 7) {
			if (lvlPref <= lvlNum) {
				PlayerPrefs.SetInt ("StageIs", 7);



			}
			Scenes.hasFinished = 7;
		}
		if (lvlNum == 8) {
			if (lvlPref <= lvlNum) {
				PlayerPrefs.SetInt ("StageIs", 8);



			}
			Scenes.hasFinished = 8;
		}
		if (lvlNum == 9) {
			if (lvlPref <= lvlNum) {
				PlayerPrefs.SetInt ("StageIs", 9);



			}
			Scenes.hasFinished = 9;
		}
		if (lvlNum == 10) {
			if (lvlPref <= lvlNum) {
				PlayerPrefs.SetInt ("StageIs", 10);
			}
			Scenes.hasFinished = 10;
		}

	}
}
