/*
 * Drives the HUD. In a level, it shows playerControls.stars, colours the goal green when
 * playerControls.done is set and yellow otherwise, and writes a "Level W - N" label from
 * StagesScript.currentStage. In the main menu, it shows the saved star total in LevelLabel
 * instead. Start and Update repeat the label logic, so the label follows stage changes.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour {

	// Use this for initialization

	public dfLabel totalStars;
	public dfLabel LevelLabel;
	public SpriteRenderer goal;

    public bool mainMenu;


    //worlds
    public bool firstWorld;
    public bool secondWorld;
    public bool thirdWorld;
    public bool fourthWorld;
    public bool fithWorld;
    public bool sixthWorld;


    public int currentstars;
    public int lvlCounter;

    void Start () {
        if (!mainMenu)
        {
            currentstars = PlayerPrefs.GetInt("stars");
        }
           
		
		// This runs whenever firstWorld is false. The world checks below come after it, so a later
		// true flag overwrites this text in the same call.
		if(!firstWorld){
            lvlCounter = StagesScript.currentStage;
            // Stage numbers count across worlds and each world subtracts its own offset: stage 5
            // gives "Level 1 - 4", and stage 25 with secondWorld gives "Level 2 - 4".
            lvlCounter = lvlCounter - 1;


            
			LevelLabel.Text = "Level 1 - " + lvlCounter;
		}

        if (secondWorld)
        {
            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 21;

            LevelLabel.Text = "Level 2 - " + lvlCounter;
        }

        if (thirdWorld)
        {
            
            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 41;

            LevelLabel.Text = "Level 3 - " + lvlCounter;

        }

        if (fourthWorld)
        {

            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 61;

            LevelLabel.Text = "Level 4 - " + lvlCounter;

        }

        if (fithWorld)
        {

            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 81;

            LevelLabel.Text = "Level 5 - " + lvlCounter;

        }

        if (sixthWorld)
        {

            lvlCounter = StagesScript.currentStage;
            // The sixth world's offset is 163, so stage 170 shows "Level 6 - 7".
            lvlCounter = lvlCounter - 163;

            LevelLabel.Text = "Level 6 - " + lvlCounter;

        }




    }
	
	// Update is called once per frame
	void Update () {

        //MAIN MENU
        if (mainMenu)
        {
            // The value is read every frame, so a total raised elsewhere, such as by a purchase,
            // appears without a reload.
            currentstars = PlayerPrefs.GetInt("stars");
            LevelLabel.Text = currentstars.ToString();
        }


        if (!mainMenu)
        {
            totalStars.Text = playerControls.stars.ToString();
        }
		

		// In level mode these two checks cover both values of done, so the goal is always green or
		// yellow.
		if (playerControls.done && !mainMenu) {
			goal.color = Color.green;
		
		}

		if (!playerControls.done && !mainMenu) {
			goal.color = Color.yellow;
		
		}

		if(!firstWorld && !mainMenu){

            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 1;
		    
			
			LevelLabel.Text = "Level 1 - " + lvlCounter;
		}

        if (secondWorld)
        {
            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 21;

            LevelLabel.Text = "Level 2 - " + lvlCounter;

        }

        if (thirdWorld)
        {
            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 41;

            LevelLabel.Text = "Level 3 - " + lvlCounter;
        }

        if (fourthWorld)
        {
            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 61;

            LevelLabel.Text = "Level 4 - " + lvlCounter;
        }

        if (fithWorld)
        {
            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 81;

            LevelLabel.Text = "Level 5 - " + lvlCounter;
        }

        if (sixthWorld)
        {
            lvlCounter = StagesScript.currentStage;
            lvlCounter = lvlCounter - 163;

            LevelLabel.Text = "Level 6 - " + lvlCounter;
        }

    }
}
