/*
 * Opens a level-exit door once the shared key count in lep_inGameUI reaches keysNeeded, and saves
 * level progress in PlayerPrefs when the player walks through it. Update fires the animator's
 * "Open" trigger a single time. OnTriggerEnter2D checks the key count again and then calls
 * stageUnlocker. It hides the door sprite, sends "haveWon" to the player's object and plays
 * doorSound. stageUnlocker turns the level number into a world and a level within that world, then
 * writes the "World_N" and "World_Gate" keys.
 */
using UnityEngine;

public class doorScript : MonoBehaviour {
	
	
	
	/// <summary>
	/// Start sets this to the loaded scene index minus one, so scene 5 gives level 4; stageUnlocker
	/// may lower it further.
	/// </summary>
	public int lvl;

	public int keysNeeded;
	
	public SpriteRenderer openDoor;
	public AudioClip doorSound;
	public Animator door;
	public bool hasKEy;
	public bool exited;

	void OnEnable(){
		hasKEy = false;
		exited = false;

	}



	// Use this for initialization
	void Start () {


		hasKEy = false;
		exited = false;
		lvl = Application.loadedLevel;
		lvl--;
	}
	
	// Update is called once per frame
	void Update () {

		// hasKEy keeps the "Open" trigger from being set again on every later frame.
		if (lep_inGameUI.key >= keysNeeded && !hasKEy) {
			hasKEy = true;
			door.SetTrigger("Open");
		}
	}

	void OnTriggerEnter2D (Collider2D col){
		if (col.GetComponent<Collider2D>().tag == "Player"){
				// exited makes the unlock and win run once per enable, because OnEnable resets it
				// along with hasKEy.
				if (lep_inGameUI.key >= keysNeeded && !exited){
					stageUnlocker();
					exited = true;
					openDoor.enabled = false;
					col.SendMessage("haveWon");

					AudioSource.PlayClipAtPoint(doorSound, transform.position);
				}
		}	
	}

	void stageUnlocker(){
		// The loop only finds i equal to lvl, so the body runs at most once, and only when lvl is
		// between 1 and 30.
		for (int i = 1; i <= 30; i ++){
			if (i == lvl){
					string levelName = string.Empty;
					// Levels 1–10 give world 1, 11–20 give world 2 and 21–30 give world 3; for
					// example lvl 14 gives 13 / 10 + 1 = 2.
					int worldMult = (lvl - 1) / 10 + 1;
					
					levelName = "World_" + worldMult;
			
					// GetInt returns 0 for a missing key. For lvl 14 the test is stored ≤ 14 - 10
					// - 1 = 3, and "World_2" is then set to 4. Progress only ever moves forward.
					if(PlayerPrefs.GetInt(levelName) <= lvl - (worldMult - 1) * 10 - 1)
						{
						
						if(worldMult == 1)
						{
							PlayerPrefs.SetInt(levelName, lvl);
							print("Current world is " + levelName + " And level " + lvl);
						
						}
						
						
						
						if(worldMult == 2)
						{
							// This rewrites the field itself to the level within the world, so the
							// branches for higher worlds test the reduced value.
							lvl -= 10;
							PlayerPrefs.SetInt(levelName, lvl);
							print("Current world is " + levelName + " And level " + lvl);
						
						}
						
														
							if(worldMult == 3)
						{
							lvl -= 20;
							PlayerPrefs.SetInt(levelName, lvl);
							print("Current world is " + levelName + " And level " + lvl);							
						
							
						}
						
					}
				
				// These checks use i, which still holds the original level number, so finishing
				// level 10, 20 or 30 sets World_Gate to 1, 2 or 3.
				if(i == 10)
					{
						PlayerPrefs.SetInt ("World_Gate", 1);
						print ("Setting world Gate to " + PlayerPrefs.GetInt ("World_Gate"));
					}
				if(i == 20)
					{
						PlayerPrefs.SetInt ("World_Gate", 2);
						
						print ("Setting world Gate to " + PlayerPrefs.GetInt ("World_Gate"));
						
					}
				if(i == 30)
					{
					
						PlayerPrefs.SetInt ("World_Gate", 3);
						print ("Setting world Gate to " + PlayerPrefs.GetInt ("World_Gate"));
					
					}
					if(i == 40)
					{
						
						PlayerPrefs.SetInt ("World_Gate", 4);
						
					}
					if(i == 50)
					{
						
						PlayerPrefs.SetInt ("World_Gate", 5);
						
					}
				break;	
			}
		}
	}

	}
