/*
 * Controls the level-select menu. Start swaps to the levels panel after returning from a level,
 * optionally wipes saved prefs, then unlocks level buttons from the saved "StageIs" progress.
 * Update scrolls the level strip toward the slot for hasFinished, which LevelEnd sets. The
 * LoadScene_ methods show a loading panel, wait one second and load a level by build index.
 */
using UnityEngine;
using System.Collections;

public class Scenes : MonoBehaviour {
	/// <summary>
	/// This is static so it keeps its value across a scene load; Start clears it after use.
	/// </summary>
	public static bool backFromGame = false;
	public dfPanel loadingPanel;

	public dfPanel mainPanel;
	public dfPanel LevelsPanel;
	public dfScrollPanel sPanel;
	public dfTextureSprite[] lvlIMGs;
	public Texture[] lvlUnlockedIMG;
	public dfEventBinding[] lvlEvents;
	public bool ResetPrefs;
	public Vector2 scrollPos;
	public float scrollSpeed = 1f;

	/// <summary>
	/// A value from 1 to 9 selects a scroll target in Update; any other value leaves the scroll
	/// position alone.
	/// </summary>
	public static int hasFinished;


	void Start ()
	{
		if(backFromGame)
		{
			backFromGame = false;
			BackFromPlaying();
		}
		// This runs before UnlockButtons so the buttons reflect the cleared progress.
		if(ResetPrefs)
		{
			ResetPrefs = false;
			PlayerPrefs.DeleteAll();
			print("Reseting Prefs");
		}
		UnlockButtons ();

	}
	void Update ()
	{
		// The position is read here and written back at the end of Update, so only the matching
		// branch changes it.
		scrollPos = sPanel.ScrollPosition;

		if(hasFinished == 1)
		{
			// It moves scrollSpeed units per second until it reaches 350, where it snaps and
			// hasFinished returns to 0. If it is already at or past 350, nothing moves and
			// hasFinished stays set.
			if(scrollPos.x < 350f)
			{
			scrollPos.x += scrollSpeed * Time.deltaTime;
				if(scrollPos.x >= 350f)
				{
				scrollPos.x = 350f;
				hasFinished = 0;
				}
			}
		}
		if(hasFinished == 2)
		{
			if(scrollPos.x < 980f)
			{
				scrollPos.x += scrollSpeed * Time.deltaTime;
				if(scrollPos.x >= 980f)
				{
				scrollPos.x = 980f;
				hasFinished = 0;
				}
			}
		}
		if(hasFinished == 3)
		{
			if(scrollPos.x < 1592f)
			{
				scrollPos.x += scrollSpeed * Time.deltaTime;
				if(scrollPos.x >= 1592f)
				{
				scrollPos.x = 1592f;
				hasFinished = 0;
				}
			}
		}
		if(hasFinished == 4)
		{
			if(scrollPos.x < 2200f)
			{
				scrollPos.x += scrollSpeed * Time.deltaTime;
				if(scrollPos.x >= 2200f)
				{
				scrollPos.x = 2200f;
				hasFinished = 0;
				}
			}
		}
		if(hasFinished == 5)
		{
			if(scrollPos.x < 2850f)
			{
				scrollPos.x += scrollSpeed * Time.deltaTime;
				if(scrollPos.x >= 2850f)
				{
				scrollPos.x = 2850f;
				hasFinished = 0;
				}
			}
		}
		if(hasFinished == 6)
		{
			if(scrollPos.x < 3450f)
			{
				scrollPos.x += scrollSpeed * Time.deltaTime;
				if(scrollPos.x >= 3450f)
				{
				scrollPos.x = 3450f;
				hasFinished = 0;
				}
			}
		}
		if(hasFinished == 7)
		{
			if(scrollPos.x < 4080f)
			{
				scrollPos.x += scrollSpeed * Time.deltaTime;
				if(scrollPos.x >= 4080f)
				{
				scrollPos.x = 4080f;
				hasFinished = 0;
				}
			}
		}
		if(hasFinished == 8)
		{
			if(scrollPos.x < 4700f)
			{
				scrollPos.x += scrollSpeed * Time.deltaTime;
				if(scrollPos.x >= 4700f)
				{
				scrollPos.x = 4700f;
				hasFinished = 0;
				}
			}
		}
		if(hasFinished == 9)
		{
			if(scrollPos.x < 5300f)
			{
				scrollPos.x += scrollSpeed * Time.deltaTime;
				if(scrollPos.x >= 5300f)
				{
				scrollPos.x = 5300f;
				hasFinished = 0;
				}
			}
		}
		sPanel.ScrollPosition = scrollPos;
	}

	public void UnlockButtons ()
	{
		int CheckLvL = PlayerPrefs.GetInt ("StageIs");
		int ImageToChange = 0;
		int arrayNum = 0;
		// This unlocks the first StageIs buttons, up to 10. With StageIs at 3, ImageToChange runs
		// from 1 to 10 and passes for 1, 2 and 3, setting entries 0, 1 and 2. arrayNum grows only
		// on a pass, and passes come first, so it always equals ImageToChange minus one. A StageIs
		// of 0 unlocks none.
		for (int i = 0; i < 10; i++) {
			ImageToChange++;
			if (CheckLvL >= ImageToChange) {
					lvlIMGs [arrayNum].Texture = lvlUnlockedIMG[arrayNum];
					lvlEvents [arrayNum].enabled = true;
				arrayNum++;
			}
		}
	}


	public void BackFromPlaying ()
	{
		mainPanel.SendMessage("panelOff");
		LevelsPanel.SendMessage("panelOn");
	}
	public void LoadMain ()
	{
		// Build index 1 is loaded at once, with no loading panel.
		Application.LoadLevel(1);
	}
	public void LoadScene_1 ()
	{
		// This runs as a coroutine so the loading panel can show during the one-second wait.
		StartCoroutine(LoadScene1());
	}
	public void LoadScene_2 ()
	{
		StartCoroutine(LoadScene2());
	}
	public void LoadScene_3 ()
	{
		StartCoroutine(LoadScene3());
	}
	public void LoadScene_4 ()
	{
		StartCoroutine(LoadScene4());
	}
	public void LoadScene_5 ()
	{
		StartCoroutine(LoadScene5());
	}
	public void LoadScene_6 ()
	{
		StartCoroutine(LoadScene6());
	}
	public void LoadScene_7 ()
	{
		StartCoroutine(LoadScene7());
	}
	public void LoadScene_8 ()
	{
		StartCoroutine(LoadScene8());
	}
	public void LoadScene_9 ()
	{
		StartCoroutine(LoadScene9());
	}
	public void LoadScene_10 ()
	{
		StartCoroutine(LoadScene10());
	}

	IEnumerator LoadScene1 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		// Level N is build index N plus one, which matches LevelEnd's level number of build index
		// minus one.
		Application.LoadLevel(2);
	}
	IEnumerator LoadScene2 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(3);
	}
	IEnumerator LoadScene3 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(4);
	}
	IEnumerator LoadScene4 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(5);
	}
	IEnumerator LoadScene5 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(6);
	}
	IEnumerator LoadScene6 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(7);
	}
	IEnumerator LoadScene7 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(8);
	}
	IEnumerator LoadScene8 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(9);
	}
	IEnumerator LoadScene9 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(10);
	}
	IEnumerator LoadScene10 ()
	{
		loadingPanel.IsVisible = true;
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(11);
	}
	public void Quit ()
	{
		Application.Quit();
	}
}
