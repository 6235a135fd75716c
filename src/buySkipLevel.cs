/*
 * Sells level skips for 30 stars each, taken from the "stars" PlayerPrefs value, and unlocks
 * stages through the object in stage1ManagerScript. buySkip spends the stars, fires the glow
 * trigger and sound, then calls one or more stageNUnlocker methods chosen from the static
 * Stage1Manager.reachedStage. Each unlocker makes its block button non-interactive, shows the
 * unlocked panel, sends a stageNUnlock message and schedules stopBuying two seconds later. The
 * buying flag links these steps: it blocks another purchase until stopBuying clears it and
 * advances reachedStage by one.
 */
using UnityEngine;

public class buySkipLevel : MonoBehaviour {

	public  dfPanel skipPanel;
	public dfPanel messagePanel;
	public dfPanel unlockedPanel;
	/// <summary>
	/// True from the moment a skip is paid for until stopBuying clears it; while true, buySkip
	/// spends nothing.
	/// </summary>
	public bool buying;
	public dfButton levelButton2;
	public  dfButton levelButton3;
	public  dfButton levelButton4;
	public  dfButton levelButton5;
	public  dfButton levelButton6;
	public  dfButton levelButton7;
	public  dfButton levelButton8;
	public dfButton levelButton9;
	public dfButton levelButton10;
	public dfButton levelButton11;
	public dfButton levelButton12;
	public dfButton levelButton13;
	public dfButton levelButton14;
	public dfButton levelButton15;
	public dfButton levelButton16;
	public dfButton levelButton17;
	public dfButton levelButton18;
	public dfButton levelButton19;
	public dfButton levelButton20;
	/// <summary>
	/// Block buttons for levels 2 to 20; each unlocker turns its matching one non-interactive.
	/// </summary>
	public  dfButton levelBlockButton2;
	public  dfButton levelBlockButton3;
	public  dfButton levelBlockButton4;
	public  dfButton levelBlockButton5;
	public  dfButton levelBlockButton6;
	public  dfButton levelBlockButton7;
	public  dfButton levelBlockButton8;
	public  dfButton levelBlockButton9;
	public  dfButton levelBlockButton10;
	public  dfButton levelBlockButton11;
	public  dfButton levelBlockButton12;
	public  dfButton levelBlockButton13;
	public  dfButton levelBlockButton14;
	public  dfButton levelBlockButton15;
	public  dfButton levelBlockButton16;
	public  dfButton levelBlockButton17;
	public  dfButton levelBlockButton18;
	public  dfButton levelBlockButton19;
	public  dfButton levelBlockButton20;
	public int currentLvlReached = 0;

	/// <summary>
	/// Receives the stageNUnlock messages by name through SendMessage, so it needs a component with
	/// each method called.
	/// </summary>
	public GameObject stage1ManagerScript;
	
	//Sound played when a level is unlocked
	public AudioClip levelSkeppedSound;
	public GameObject glow;

	public Animator anim;
	
	
	// Use this for initialization
	void  Start (){
		
		// anim is fetched only here, so Start must have run before buySkip fires its trigger.
		anim = glow.GetComponent<Animator>();
	}

	void Update(){

	}

	//If player buys a level skip
	public void  buySkip (){
		 
		// Both the balance and the flag are checked, so a tap during the two-second unlock window
		// does nothing, even with stars to spare.
		if(PlayerPrefs.GetInt("stars") >= 30 && buying == false)
		{
			//Sets the new stars value to PlayerPref
			int stars = PlayerPrefs.GetInt("stars");
			// Example: 45 stars becomes 15 and is written back before any unlock happens.
			stars -= 30;
			PlayerPrefs.SetInt("stars", stars);
			//Plays the glow animation
			anim.SetTrigger("StartGlow");
			//Plays the unlock sound
			AudioSource.PlayClipAtPoint(levelSkeppedSound, transform.position);

			//A switch to calculate the next level to be unlocked or  the rest of the level's stars have been collected
			if(Stage1Manager.reachedStage >= 1 || buying == false)
			{
				// This first block always runs because buying was false on entry; setting it true
				// here makes every later block depend only on reachedStage. Example: with
				// reachedStage 2, stage2Unlocker and stage3Unlocker both run.
				buying = true;
				stage2Unlocker();
			}
			
			// Block n runs when reachedStage is at least n and calls the unlocker for stage n + 1.
			if(Stage1Manager.reachedStage >= 2 || buying == false)
			{
				buying = true;
				stage3Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 3 || buying == false)
			{
				buying = true;
				stage4Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 4 || buying == false)
			{
				buying = true;
				stage5Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 5 || buying == false)
			{
				buying = true;
				stage6Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 6 || buying == false)
			{
				buying = true;
				stage7Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 7 || buying == false)
			{
				buying = true;
				stage8Unlocker();
			}

			if(Stage1Manager.reachedStage >= 8 || buying == false)
			{
				buying = true;
				stage9Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 9 || buying == false)
			{
				buying = true;
				stage10Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 10 || buying == false)
			{
				buying = true;
				stage11Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 11 || buying == false)
			{
				buying = true;
				stage12Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 12 || buying == false)
			{
				buying = true;
				stage13Unlocker();
			}


			if(Stage1Manager.reachedStage >= 13 || buying == false)
			{
				buying = true;
				stage14Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 14 || buying == false)
			{
				buying = true;
				stage15Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 15 || buying == false)
			{
				buying = true;
				stage16Unlocker();
			}

			if(Stage1Manager.reachedStage >= 16 || buying == false)
			{
				buying = true;
				stage17Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 17 || buying == false)
			{
				buying = true;
				stage18Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 18 || buying == false)
			{
				buying = true;
				stage19Unlocker();
			}
			
			if(Stage1Manager.reachedStage >= 19 || buying == false)
			{
				buying = true;
				stage20Unlocker();
			}

			if(Stage1Manager.reachedStage >= 20 || buying == false)
			{
				buying = true;
				// A reachedStage of 20 or more reaches stage21Unlocker, which has no block button
				// to change.
				stage21Unlocker();
			}

		}

		else if(PlayerPrefs.GetInt("stars") < 30){
			//Not enough stars are collected
			//Sets the panel to display the "No Cash message"
			messagePanel.IsVisible = true;
			// The message panel hides itself again two seconds later through messageUpdate.
			Invoke ("messageUpdate",2f);
			Debug.Log("NO CASH");
		}

	}


	//Hides the unlocked panel and advances the reached stage
	public void stopBuying(){
		unlockedPanel.IsVisible = false;
		
		// Each unlocker schedules its own call, but only the first run after a purchase finds
		// buying true, so reachedStage rises by exactly one per purchase even when several
		// unlockers ran.
		if(buying == true)
		{

			//Switch for the reached level
			buying = false;
			// reachedStage is a static field on Stage1Manager, so the rise is seen by that class
			// and by the next buySkip.
			Stage1Manager.reachedStage ++ ;
		} 
	}

	//Hides the "No stars" message
	public void  messageUpdate (){
		messagePanel.IsVisible = false;
	}


	//Shows the level skip panel
	public void  UnlockLevel2 (){
		// Only opens the skip panel; spending happens in buySkip.
		skipPanel.IsVisible = true;
	} 

	//Unlocks the next level of the 20
	public void stage2Unlocker(){
		// The panel shown next stays up until stopBuying hides it two seconds later.
		levelBlockButton2.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Debug.Log("Unlocker 2");

		// Invoke looks the method up by its string name, so renaming stopBuying means updating
		// this string in every unlocker.
		Invoke ("stopBuying",2f);
		
		// stage1ManagerScript needs a stage2Unlock method for this message to have an effect.
		stage1ManagerScript.SendMessage("stage2Unlock");
	}

	public void stage3Unlocker(){

		levelBlockButton3.IsInteractive = false;

		unlockedPanel.IsVisible = true;

		Invoke("stopBuying",2f);
	
		stage1ManagerScript.SendMessage ("stage3Unlock");
	}

	public void stage4Unlocker(){
		levelBlockButton4.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage4Unlock");

		levelBlockButton4.IsInteractive = false;
	}

	public void stage5Unlocker(){
		
		levelBlockButton5.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage5Unlock");
	}

	/// <summary>
	/// Same steps as the other unlockers, but the block button is changed after the message is
	/// sent.
	/// </summary>
	public void stage6Unlocker(){

		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage6Unlock");

		levelBlockButton6.IsInteractive = false;
	}


	public void stage7Unlocker(){
		
		levelBlockButton7.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage7Unlock");
	}

	public void stage8Unlocker(){
		
		levelBlockButton8.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage8Unlock");
	}

	public void stage9Unlocker(){
		
		levelBlockButton9.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage9Unlock");
	}

	public void stage10Unlocker(){
		levelBlockButton10.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage10Unlock");
	}

	public void stage11Unlocker(){
		
		levelBlockButton11.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage11Unlock");
	}
	
	public void stage12Unlocker(){
		
		levelBlockButton12.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage12Unlock");
	}

	/// <summary>
	/// Like stage6Unlocker, this changes its block button last, after sending stage13Unlock.
	/// </summary>
	public void stage13Unlocker(){
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage13Unlock");
		
		levelBlockButton13.IsInteractive = false;
	}

	public void stage14Unlocker(){
		levelBlockButton14.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage14Unlock");
	}

	public void stage15Unlocker(){
		levelBlockButton15.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage15Unlock");
	}


	public void stage16Unlocker(){
		levelBlockButton16.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage16Unlock");
	}

	public void stage17Unlocker(){
		
		levelBlockButton17.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage17Unlock");
	}

	/// <summary>
	/// Each unlocker from here on repeats the same pattern for its own stage number.
	/// </summary>
	public void stage18Unlocker(){
		levelBlockButton18.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage18Unlock");
	}

	public void stage19Unlocker(){
		levelBlockButton19.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage19Unlock");
	}


	public void stage20Unlocker(){
		levelBlockButton20.IsInteractive = false;
		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage20Unlock");
	}

	/// <summary>
	/// No block button exists for a 21st level, so this only shows the panel, schedules stopBuying
	/// and sends stage21Unlock.
	/// </summary>
	public void stage21Unlocker(){

		
		unlockedPanel.IsVisible = true;

		Invoke ("stopBuying",2f);
		
		stage1ManagerScript.SendMessage("stage21Unlock");

	}
	}
