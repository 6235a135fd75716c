using UnityEngine;

/// <summary>
/// Holds the stage the player has reached (BuyWorld, buySkipLevel, flurryLevelScrip, flurryGH)
/// and enables a stage's button when buySkipLevel sends stageNUnlock. stageButtons holds the stage
/// buttons, stage N at index N-1. Stage 1 is always open; reachedStage is not saved.
/// </summary>
public class Stage1Manager : MonoBehaviour {

	public static int reachedStage = 1;

	public dfButton[] stageButtons;

	// The win panel's menuPlusNewStage leaves currentStage at the next stage's build index, so the
	// stage before it (build index less one) is reached. A world is 20 stages.
	void Start ()
	{
		if (StagesScript.currentStage - 1 > reachedStage)
			reachedStage = StagesScript.currentStage - 1;
		for (int stage = 2; stage <= reachedStage && stage <= stageButtons.Length; stage++)
			UnlockStage (stage);
		if ((reachedStage - 1) / 20 > PlayerPrefs.GetInt ("finishedWorld"))
			PlayerPrefs.SetInt ("finishedWorld", (reachedStage - 1) / 20);
	}

	void UnlockStage (int stage)
	{
		stageButtons[stage - 1].IsEnabled = true;
	}

	public void stage2Unlock ()
	{
		UnlockStage (2);
	}

	public void stage3Unlock ()
	{
		UnlockStage (3);
	}

	public void stage4Unlock ()
	{
		UnlockStage (4);
	}

	public void stage5Unlock ()
	{
		UnlockStage (5);
	}

	public void stage6Unlock ()
	{
		UnlockStage (6);
	}

	public void stage7Unlock ()
	{
		UnlockStage (7);
	}

	public void stage8Unlock ()
	{
		UnlockStage (8);
	}

	public void stage9Unlock ()
	{
		UnlockStage (9);
	}

	public void stage10Unlock ()
	{
		UnlockStage (10);
	}

	public void stage11Unlock ()
	{
		UnlockStage (11);
	}

	public void stage12Unlock ()
	{
		UnlockStage (12);
	}

	public void stage13Unlock ()
	{
		UnlockStage (13);
	}

	public void stage14Unlock ()
	{
		UnlockStage (14);
	}

	public void stage15Unlock ()
	{
		UnlockStage (15);
	}

	public void stage16Unlock ()
	{
		UnlockStage (16);
	}

	public void stage17Unlock ()
	{
		UnlockStage (17);
	}

	public void stage18Unlock ()
	{
		UnlockStage (18);
	}

	public void stage19Unlock ()
	{
		UnlockStage (19);
	}

	public void stage20Unlock ()
	{
		UnlockStage (20);
	}

	public void stage21Unlock ()
	{
		UnlockStage (21);
	}
}
