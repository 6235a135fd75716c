/*
 * A goal zone that, while the player stays in it, shows win_Panel and records progress. Each
 * ended_N flag saves "CJ_WorldNFinish" as 1, and every branch sets Lep_Main_UI.worldDone. The
 * branches are separate ifs, so several can run in one call. The unlockWorld_N methods do the same
 * save and flag without the trigger.
 */
using UnityEngine;

public class Goal_Trigger : MonoBehaviour {

    /// <summary>
    /// The main-menu branch runs only while ended is false, and ended_1 to ended_5 each pick the
    /// world whose finish key gets saved.
    /// </summary>
    public bool ended;
    public bool ended_1;
    public bool ended_2;
    public bool ended_3;
    public bool ended_4;
    public bool ended_5;



    public dfPanel win_Panel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void unlockWorld_1()
    {
        PlayerPrefs.SetInt("CJ_World1Finish", 1);
        Lep_Main_UI.worldDone = true;
    }

    public void unlockWorld_2()
    {
        PlayerPrefs.SetInt("CJ_World2Finish", 1);
        Lep_Main_UI.worldDone = true;
    }

    public void unlockWorld_3()
    {
        PlayerPrefs.SetInt("CJ_World3Finish", 1);
        Lep_Main_UI.worldDone = true;
    }
    public void unlockWorld_4()
    {
        PlayerPrefs.SetInt("CJ_World4Finish", 1);
        Lep_Main_UI.worldDone = true;
    }
    public void unlockWorld_5()
    {
        PlayerPrefs.SetInt("CJ_World5Finish", 1);
        Lep_Main_UI.worldDone = true;
    }

	/// <summary>
	/// This runs on each physics step while the colliders overlap, and disabling the player's
	/// collider in a branch stops later overlap calls for it.
	/// </summary>
	void OnTriggerStay2D(Collider2D col)
	{
        //Mainmenu
		if (col.GetComponent<Collider2D> ().tag == "Player" && !ended) {
		
			win_Panel.IsVisible = true;


			col.GetComponent<Collider2D> ().enabled = false;


			// SendMessage calls invokeShrinkEnd on each script of the player object and logs an
			// error if none has it; J_Player.ended is then set as shared static state.
			col.SendMessage ("invokeShrinkEnd");
            J_Player.ended = true;


            Lep_Main_UI.worldDone = true;
		}

        //world1
        if (col.GetComponent<Collider2D>().tag == "Player" && ended_1)
        {
            PlayerPrefs.SetInt("CJ_World1Finish", 1);
            col.GetComponent<Collider2D>().enabled = false;

            Lep_Main_UI.worldDone = true;
            col.GetComponent<Collider2D>().enabled = false;
            win_Panel.IsVisible = true;
        }


        //world2
        if (col.GetComponent<Collider2D>().tag == "Player" && ended_2)
        {
            PlayerPrefs.SetInt("CJ_World2Finish", 1);
            col.GetComponent<Collider2D>().enabled = false;

            win_Panel.IsVisible = true;

            Lep_Main_UI.worldDone = true;
            col.GetComponent<Collider2D>().enabled = false;
        }


        //world3
        if (col.GetComponent<Collider2D>().tag == "Player" && ended_3)
        {
            // Only the world 1 and world 2 branches show win_Panel, while worlds 3 to 5 save and
            // set the flag without it.
            PlayerPrefs.SetInt("CJ_World3Finish", 1);
            col.GetComponent<Collider2D>().enabled = false;

            Lep_Main_UI.worldDone = true;
            col.GetComponent<Collider2D>().enabled = false;
        }

        //world4
        if (col.GetComponent<Collider2D>().tag == "Player" && ended_4)
        {
            PlayerPrefs.SetInt("CJ_World4Finish", 1);
            col.GetComponent<Collider2D>().enabled = false;

            Lep_Main_UI.worldDone = true;
            col.GetComponent<Collider2D>().enabled = false;
        }

        //world 5
        if (col.GetComponent<Collider2D>().tag == "Player" && ended_5)
        {
            PlayerPrefs.SetInt("CJ_World5Finish", 1);
            col.GetComponent<Collider2D>().enabled = false;

            Lep_Main_UI.worldDone = true;
            col.GetComponent<Collider2D>().enabled = false;
        }
    }

}
