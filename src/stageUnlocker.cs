/*
 * Unlocks level-select buttons from saved progress when the scene starts. A single saved integer,
 * CJ_atStage, counts how far the player has got across five groups of twenty stages. Start
 * compares that value against one threshold per button and enables every button whose threshold it
 * reaches. The threshold for stageW_N is (W - 1) * 20 + N, so a value of 45 enables groups 1 and 2
 * plus stage3_2 through stage3_5. Buttons are only ever switched on here, so those whose threshold
 * is not reached keep whatever state they already had. The buttons stage1_1, stage2_1, stage3_1,
 * stage4_1 and stage5_1 are never changed by this script.
 */
using UnityEngine;

public class stageUnlocker : MonoBehaviour {

	/// <summary>
	/// Group 1 buttons: stage1_N unlocks when CJ_atStage reaches N, for N from 2 to 20.
	/// </summary>
	public dfButton stage1_1;
	public dfButton stage1_2;
	public dfButton stage1_3;
	public dfButton stage1_4;
	public dfButton stage1_5;
	public dfButton stage1_6;
	public dfButton stage1_7;
	public dfButton stage1_8;
	public dfButton stage1_9;
	public dfButton stage1_10;
	public dfButton stage1_11;
	public dfButton stage1_12;
	public dfButton stage1_13;
	public dfButton stage1_14;
	public dfButton stage1_15;
	public dfButton stage1_16;
	public dfButton stage1_17;
	public dfButton stage1_18;
	public dfButton stage1_19;
	public dfButton stage1_20;

	/// <summary>
	/// Group 2 buttons: stage2_N unlocks at 20 + N, for example stage2_7 at 27.
	/// </summary>
	public dfButton stage2_1;
	public dfButton stage2_2;
	public dfButton stage2_3;
	public dfButton stage2_4;
	public dfButton stage2_5;
	public dfButton stage2_6;
	public dfButton stage2_7;
	public dfButton stage2_8;
	public dfButton stage2_9;
	public dfButton stage2_10;
	public dfButton stage2_11;
	public dfButton stage2_12;
	public dfButton stage2_13;
	public dfButton stage2_14;
	public dfButton stage2_15;
	public dfButton stage2_16;
	public dfButton stage2_17;
	public dfButton stage2_18;
	public dfButton stage2_19;
	public dfButton stage2_20;

	/// <summary>
	/// Group 3 buttons: stage3_N unlocks at 40 + N, for example stage3_12 at 52.
	/// </summary>
	public dfButton stage3_1;
	public dfButton stage3_2;
	public dfButton stage3_3;
	public dfButton stage3_4;
	public dfButton stage3_5;
	public dfButton stage3_6;
	public dfButton stage3_7;
	public dfButton stage3_8;
	public dfButton stage3_9;
	public dfButton stage3_10;
	public dfButton stage3_11;
	public dfButton stage3_12;
	public dfButton stage3_13;
	public dfButton stage3_14;
	public dfButton stage3_15;
	public dfButton stage3_16;
	public dfButton stage3_17;
	public dfButton stage3_18;
	public dfButton stage3_19;
	public dfButton stage3_20;

	/// <summary>
	/// Group 4 buttons: stage4_N unlocks at 60 + N, for example stage4_3 at 63.
	/// </summary>
	public dfButton stage4_1;
	public dfButton stage4_2;
	public dfButton stage4_3;
	public dfButton stage4_4;
	public dfButton stage4_5;
	public dfButton stage4_6;
	public dfButton stage4_7;
	public dfButton stage4_8;
	public dfButton stage4_9;
	public dfButton stage4_10;
	public dfButton stage4_11;
	public dfButton stage4_12;
	public dfButton stage4_13;
	public dfButton stage4_14;
	public dfButton stage4_15;
	public dfButton stage4_16;
	public dfButton stage4_17;
	public dfButton stage4_18;
	public dfButton stage4_19;
	public dfButton stage4_20;

	/// <summary>
	/// Group 5 buttons: stage5_N unlocks at 80 + N, for example stage5_20 at 100.
	/// </summary>
	public dfButton stage5_1;
	public dfButton stage5_2;
	public dfButton stage5_3;
	public dfButton stage5_4;
	public dfButton stage5_5;
	public dfButton stage5_6;
	public dfButton stage5_7;
	public dfButton stage5_8;
	public dfButton stage5_9;
	public dfButton stage5_10;
	public dfButton stage5_11;
	public dfButton stage5_12;
	public dfButton stage5_13;
	public dfButton stage5_14;
	public dfButton stage5_15;
	public dfButton stage5_16;
	public dfButton stage5_17;
	public dfButton stage5_18;
	public dfButton stage5_19;
	public dfButton stage5_20;



	/// <summary>
	/// Reads CJ_atStage afresh for every check, and PlayerPrefs.GetInt gives 0 for a missing key,
	/// so a new save enables no button. The checks are independent ifs rather than an else chain,
	/// so every threshold at or below the saved value fires. Values above 100 enable the same
	/// buttons as 100.
	/// </summary>
	void Start () {

		// Thresholds 2 to 20 cover the first group; there is no check for 1, so stage1_1 keeps its
		// scene state.
		if (PlayerPrefs.GetInt("CJ_atStage") >= 2) {
			stage1_2.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 3) {
			stage1_3.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 4) {
			stage1_4.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 5) {
			stage1_5.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 6) {
			stage1_6.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 7) {
			stage1_7.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 8) {
			stage1_8.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 9) {
			stage1_9.IsEnabled = true;
		}

		// For example, a saved value of 10 passes this check and all before it, then fails from 11
		// on, so stage1_2 to stage1_10 end up enabled.
		if (PlayerPrefs.GetInt("CJ_atStage") >= 10) {
			stage1_10.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 11) {
			stage1_11.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 12) {
			stage1_12.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 13) {
			stage1_13.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 14) {
			stage1_14.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 15) {
			stage1_15.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 16) {
			stage1_16.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 17) {
			stage1_17.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 18) {
			stage1_18.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 19) {
			stage1_19.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 20) {
			stage1_20.IsEnabled = true;
		}



		// The second group starts at 22. No check uses 21, so reaching 21 enables nothing beyond
		// the first group.
		if (PlayerPrefs.GetInt("CJ_atStage") >= 22) {
			stage2_2.IsEnabled = true;
		}		
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 23) {
			stage2_3.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 24) {
			stage2_4.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 25) {
			stage2_5.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 26) {
			stage2_6.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 27) {
			stage2_7.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 28) {
			stage2_8.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 29) {
			stage2_9.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 30) {
			// stage2_10 needs 30, twenty more than stage1_10, which is the same offset every
			// second-group check uses.
			stage2_10.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 31) {
			stage2_11.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 32) {
			stage2_12.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 33) {
			stage2_13.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 34) {
			stage2_14.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 35) {
			stage2_15.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 36) {
			stage2_16.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 37) {
			stage2_17.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 38) {
			stage2_18.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 39) {
			stage2_19.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 40) {
			stage2_20.IsEnabled = true;
		}




		// Third group, thresholds 42 to 60; no check uses 41, so stage3_1 is left as it is.
		if (PlayerPrefs.GetInt("CJ_atStage") >= 42) {
			stage3_2.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 43) {
			stage3_3.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 44) {
			stage3_4.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 45) {
			stage3_5.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 46) {
			stage3_6.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 47) {
			stage3_7.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 48) {
			stage3_8.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 49) {
			stage3_9.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 50) {
			stage3_10.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 51) {
			stage3_11.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 52) {
			stage3_12.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 53) {
			stage3_13.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 54) {
			stage3_14.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 55) {
			stage3_15.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 56) {
			stage3_16.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 57) {
			stage3_17.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 58) {
			stage3_18.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 59) {
			stage3_19.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 60) {
			// Last check of the third group; a saved value of 60 leaves the fourth and fifth
			// groups untouched.
			stage3_20.IsEnabled = true;
		}




		// Fourth group, thresholds 62 to 80, each sixty above the button number; stage4_1 has no
		// check.
		if (PlayerPrefs.GetInt("CJ_atStage") >= 62) {
			stage4_2.IsEnabled = true;
		}

		if (PlayerPrefs.GetInt("CJ_atStage") >= 63) {
			stage4_3.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 64) {
			stage4_4.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 65) {
			stage4_5.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 66) {
			stage4_6.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 67) {
			stage4_7.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 68) {
			stage4_8.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 69) {
			stage4_9.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 70) {
			stage4_10.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 71) {
			stage4_11.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 72) {
			stage4_12.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 73) {
			stage4_13.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 74) {
			stage4_14.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 75) {
			stage4_15.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 76) {
			stage4_16.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 77) {
			stage4_17.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 78) {
			stage4_18.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 79) {
			stage4_19.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 80) {
			stage4_20.IsEnabled = true;
		}


		// Fifth group, thresholds 82 to 100. A saved value of 100 or more enables every button
		// this script touches, 95 in all.
		if (PlayerPrefs.GetInt("CJ_atStage") >= 82) {
			stage5_2.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 83) {
			stage5_3.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 84) {
			stage5_4.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 85) {
			stage5_5.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 86) {
			stage5_6.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 87) {
			stage5_7.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 88) {
			stage5_8.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 89) {
			stage5_9.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 90) {
			stage5_10.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 91) {
			stage5_11.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 92) {
			stage5_12.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 93) {
			stage5_13.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 94) {
			stage5_14.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 95) {
			stage5_15.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 96) {
			stage5_16.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 97) {
			stage5_17.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 98) {
			stage5_18.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 99) {
			stage5_19.IsEnabled = true;
		}
		
		if (PlayerPrefs.GetInt("CJ_atStage") >= 100) {
			// Highest threshold in the script; no check looks at values above 100.
			stage5_20.IsEnabled = true;
		}
		
		}
	

	/// <summary>
	/// Empty, because all unlocking happens once in Start. Changes to CJ_atStage while the scene
	/// runs are not picked up by this instance.
	/// </summary>
	void Update () {
	
	}
}
