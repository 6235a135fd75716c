/*
 * Sells worlds 2 to 6 for stars kept in PlayerPrefs, with unlock progress counted by the saved
 * "worldNumIs" value. On start it replays the unlocker for every world already bought: each
 * unlocker turns off that world's event binding, enables its button and schedules stopBuying.
 * Every frame, Update shows a world's star indicator when the purchase would succeed and hides it
 * once that world's unlock flag is 1. A WorldNBuyPanelOn method opens the confirmation panel with
 * the price and one yes button. The matching buyWorld method checks stars,
 * Stage1Manager.reachedStage and "finishedWorld", then deducts the price and advances the counter.
 * The buying flag bridges a purchase and the delayed stopBuying call that commits the new
 * worldNum.
 */
using UnityEngine;

public class BuyWorld : MonoBehaviour {
	
	
	/// <summary>
	/// These bindings are turned off by the matching stageNUnlocker once that world is bought.
	/// </summary>
	public dfEventBinding world2;
	public dfEventBinding world3;
	public dfEventBinding world4;
	public dfEventBinding world5;
	public dfEventBinding world6;
	
	/// <summary>
	/// These buttons start disabled and are enabled by the matching stageNUnlocker.
	/// </summary>
	public dfButton wbtn2;
	public dfButton wbtn3;
	public dfButton wbtn4;
	public dfButton wbtn5;
	public dfButton wbtn6;

	public dfPanel worldBuyPanel;
	public dfLabel worldBuyPanelCounter;
	/// <summary>
	/// yesButton1 confirms world 2, and so on up to yesButton5 for world 6. Each panel-on method
	/// shows its own button and hides the lower-numbered ones. World2BuyPanelOn hides none, so
	/// buttons left on from an earlier opening stay visible until hideYes runs.
	/// </summary>
	public dfButton yesButton1;
	public dfButton yesButton2;
	public dfButton yesButton3;
	public dfButton yesButton4;
	public dfButton yesButton5;
	public dfPanel worldNotBuyPanel;
	
	/// <summary>
	/// messagePanel is the not-enough-stars message and messagePanel2 is the wrong-finishedWorld
	/// message. Both are hidden together by messageUpdate two seconds after being shown.
	/// </summary>
	public dfPanel messagePanel;
	public dfPanel messagePanel2;
	/// <summary>
	/// worldStar1 is the indicator for world 2, up to worldStar5 for world 6.
	/// </summary>
	public dfSprite worldStar1;
	public dfSprite worldStar2;
	public dfSprite worldStar3;
	public dfSprite worldStar4;
	public dfSprite worldStar5;
	
	public GameObject starBurst_UI;
	public dfPanel comingSoonPanel;
	
	public AudioClip levelSkeppedSound;
	/// <summary>
	/// True from a purchase that advanced the counter until stopBuying runs two seconds later.
	/// While it is true, the failure messages are skipped and no second purchase can advance the
	/// counter.
	/// </summary>
	public bool buying;
	
	
	/// <summary>
	/// Count of worlds bought, where 0 means none. It is loaded from and written back to
	/// "worldNumIs".
	/// </summary>
	public int worldNum;
	

	// Use this for initialization
	void Start () 
	
	{
		
		// A missing key reads 0 and unlocks nothing. For example, a value of 3 runs the unlockers
		// for worlds 2, 3 and 4.
		worldNum = PlayerPrefs.GetInt("worldNumIs");
		
		if(worldNum >= 1)
		{
			stage2Unlocker();
		}
		
		if(worldNum >= 2)
		{
			stage3Unlocker();
		}
		
		if(worldNum >= 3)
		{
			stage4Unlocker();
		}
		
		if(worldNum >= 4)
		{
			stage5Unlocker();
		}
		
		if(worldNum >= 5)
		{
			stage6Unlocker();
		}
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		//stars: 90, world: 1
		if(PlayerPrefs.GetInt("world2Unlocked") == 0 && PlayerPrefs.GetInt("stars") >= 90 && Stage1Manager.reachedStage >= 20 && PlayerPrefs.GetInt ("finishedWorld") == 1)
		{
			worldStar1.IsVisible = true;
		}
		
		//150 stars, world: 2
		if(PlayerPrefs.GetInt("world3Unlocked") == 0 && PlayerPrefs.GetInt("stars") >= 150 && Stage1Manager.reachedStage >= 40 && PlayerPrefs.GetInt ("finishedWorld") == 2)
		{
			worldStar2.IsVisible = true;
		}
		
		//300 stars, world: 3
		if(PlayerPrefs.GetInt("world4Unlocked") == 0 && PlayerPrefs.GetInt("stars") >= 300 && Stage1Manager.reachedStage >= 60 && PlayerPrefs.GetInt ("finishedWorld") == 3)
		{
			worldStar3.IsVisible = true;
		}
		
		//500 stars, world: 4
		if(PlayerPrefs.GetInt("world5Unlocked") == 0 && PlayerPrefs.GetInt("stars") >= 500 && Stage1Manager.reachedStage >= 80 && PlayerPrefs.GetInt ("finishedWorld") == 4)
		{
			worldStar4.IsVisible = true;
		}
		
		//800 stars, world: 5
		if(PlayerPrefs.GetInt("world6Unlocked") == 0 && PlayerPrefs.GetInt("stars") >= 800 && Stage1Manager.reachedStage >= 100 && PlayerPrefs.GetInt ("finishedWorld") == 5)
		{
			worldStar5.IsVisible = true;
		}
		
		//Hide 1 - 5
		if(PlayerPrefs.GetInt("world2Unlocked") == 1)
		{
			worldStar1.IsVisible = false;
		}
		
		if(PlayerPrefs.GetInt("world3Unlocked") == 1)
		{
			worldStar2.IsVisible = false;
		}
		
		if(PlayerPrefs.GetInt("world4Unlocked") == 1)
		{
			worldStar3.IsVisible = false;
		}
		
		if(PlayerPrefs.GetInt("world5Unlocked") == 1)
		{
			worldStar4.IsVisible = false;
		}
		
		if(PlayerPrefs.GetInt("world6Unlocked") == 1)
		{
			worldStar5.IsVisible = false;
		}
	
	}
	
	/// <summary>
	/// Buys world 2. For example, with 120 stars, reachedStage 25 and finishedWorld 1, stars drop
	/// to 30 and "world2Unlocked" becomes 1. If worldNum is 0, "worldNumIs" becomes 1 and world 2's
	/// button is enabled.
	/// </summary>
	public void buyWorld()
	{
		if (PlayerPrefs.GetInt("stars") >= 90 && Stage1Manager.reachedStage >= 20 && PlayerPrefs.GetInt("finishedWorld")== 1)
		{
			worldStar1.IsVisible = false;
			PlayerPrefs.SetInt("world2Unlocked", 1);
			
			int stars = PlayerPrefs.GetInt("stars");
			stars -= 90;
			PlayerPrefs.SetInt("stars", stars);
			
			AudioSource.PlayClipAtPoint(levelSkeppedSound, transform.position);
			starBurst_UI.SetActive(true);
			// The star burst is switched off seven seconds later by deactivateStarBurst.
			Invoke("deactivateStarBurst", 7f);
			
			
			// Only the purchase matching the current count advances it. The worldNum field itself
			// is updated later, by stopBuying.
			if(worldNum == 0 && !buying)
			{
				PlayerPrefs.SetInt("worldNumIs", worldNum + 1);
				stage2Unlocker();
				buying = true;
			}
		}
			
		// The failure checks run after the purchase block and reread the star count. When the
		// purchase set buying, both are skipped.
		if(PlayerPrefs.GetInt("stars") < 90 && !buying)
		{
			print("NOT ENOUGH CASH");
			messagePanel.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
		// The levels message appears only when "finishedWorld" is exactly 0. Other mismatches show
		// no message.
		if(PlayerPrefs.GetInt("stars") >= 90 && PlayerPrefs.GetInt("finishedWorld")== 0 && !buying)
		{
			print("NOT ENOUGH LVELS PAST");
			messagePanel2.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
	}
	
	/// <summary>
	/// Buys world 3 using the same steps with 150 stars, reachedStage 40 and finishedWorld 2. It
	/// advances the counter only from worldNum 1.
	/// </summary>
	public void buyWorld2()
	{
		
		if (PlayerPrefs.GetInt("stars") >= 150 && Stage1Manager.reachedStage >= 40 && PlayerPrefs.GetInt("finishedWorld")== 2)
		{
			worldStar2.IsVisible = false;
			PlayerPrefs.SetInt("world3Unlocked", 1);
			
			print ("Buying world 2");
			        
			int stars = PlayerPrefs.GetInt("stars");
			stars -= 150;
			PlayerPrefs.SetInt("stars", stars);
			
			starBurst_UI.SetActive(true);
			Invoke("deactivateStarBurst", 7f);
			AudioSource.PlayClipAtPoint(levelSkeppedSound, transform.position);
			
			if(worldNum == 1 && !buying)
			{
				PlayerPrefs.SetInt("worldNumIs", worldNum + 1);
				print ("Unlocking world 2");
				buying = true;
				stage3Unlocker();
			}
		}
		
		if(PlayerPrefs.GetInt("stars") < 150 && !buying)
		{
			print("NOT ENOUGH CASH");
			messagePanel.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
		if(PlayerPrefs.GetInt("stars") >= 150 && PlayerPrefs.GetInt("finishedWorld")== 1 && !buying)
		{
			print("NOT ENOUGH LVELS PAST");
			messagePanel2.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
	}
	/// <summary>
	/// Buys world 4 for 300 stars, needing reachedStage 60 and finishedWorld 3. It advances the
	/// counter only from worldNum 2.
	/// </summary>
	public void buyWorld3()
	{
		
		if (PlayerPrefs.GetInt("stars") >= 300 && Stage1Manager.reachedStage >= 60 && PlayerPrefs.GetInt("finishedWorld")== 3)
		{
			worldStar3.IsVisible = false;
			PlayerPrefs.SetInt("world4Unlocked", 1);
			print ("BOUGHT");
			
			int stars = PlayerPrefs.GetInt("stars");
			stars -= 300;
			PlayerPrefs.SetInt("stars", stars);
			AudioSource.PlayClipAtPoint(levelSkeppedSound, transform.position);
			
			starBurst_UI.SetActive(true);
			Invoke("deactivateStarBurst", 7f);
			
			if(worldNum == 2 && !buying)
			{
				PlayerPrefs.SetInt("worldNumIs", worldNum + 1);
				buying = true;
				stage4Unlocker();
			}
		}
		
		if(PlayerPrefs.GetInt("stars") < 300 && !buying)
		{
			print("NOT ENOUGH CASH");
			messagePanel.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
		if(PlayerPrefs.GetInt("stars") >= 300 && PlayerPrefs.GetInt("finishedWorld")== 2 && !buying)
		{
			print("NOT ENOUGH LVELS PAST");
			messagePanel2.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
		
	}
	/// <summary>
	/// Buys world 5 for 500 stars, needing reachedStage 80 and finishedWorld 4. It advances the
	/// counter only from worldNum 3.
	/// </summary>
	public void buyWorld4()
	{
		
		if (PlayerPrefs.GetInt("stars") >= 500 && Stage1Manager.reachedStage >= 80 && PlayerPrefs.GetInt("finishedWorld")== 4)
		{
			worldStar4.IsVisible = false;
			PlayerPrefs.SetInt("world5Unlocked", 1);
			print ("BOUGHT");
			
			
			int stars = PlayerPrefs.GetInt("stars");
			stars -= 500;
			PlayerPrefs.SetInt("stars", stars);
			
			AudioSource.PlayClipAtPoint(levelSkeppedSound, transform.position);
			
			starBurst_UI.SetActive(true);
			Invoke("deactivateStarBurst", 7f);
			
			if(worldNum == 3 && !buying)
			{
				PlayerPrefs.SetInt("worldNumIs", worldNum + 1);
				buying = true;
				stage5Unlocker();
			}
		}
		
		if(PlayerPrefs.GetInt("stars") < 500 && !buying)
		{
			print("NOT ENOUGH CASH");
			messagePanel.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
		if(PlayerPrefs.GetInt("stars") >= 500 && PlayerPrefs.GetInt("finishedWorld")== 3 && !buying)
		{
			print("NOT ENOUGH LVELS PAST");
			messagePanel2.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
		
	}
	
	
	/// <summary>
	/// Buys world 6 for 800 stars, needing reachedStage 100 and finishedWorld 5. It advances the
	/// counter only from worldNum 4.
	/// </summary>
	public void buyWorld5()
	{
		
		if (PlayerPrefs.GetInt("stars") >= 800 && Stage1Manager.reachedStage >= 100 && PlayerPrefs.GetInt("finishedWorld")== 5)
		{
			worldStar5.IsVisible = false;
			
			PlayerPrefs.SetInt("world6Unlocked", 1);
			
			int stars = PlayerPrefs.GetInt("stars");
			stars -= 800;
			PlayerPrefs.SetInt("stars", stars);
			
			AudioSource.PlayClipAtPoint(levelSkeppedSound, transform.position);
			
			starBurst_UI.SetActive(true);
			Invoke("deactivateStarBurst", 7f);
			if(worldNum == 4 && !buying)
			{
				PlayerPrefs.SetInt("worldNumIs", worldNum + 1);
				buying = true;
				stage6Unlocker();
			}
		}
		
		if(PlayerPrefs.GetInt("stars") < 800 && !buying)
		{
			print("NOT ENOUGH CASH");
			messagePanel.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
		if(PlayerPrefs.GetInt("stars") >= 800 && PlayerPrefs.GetInt("finishedWorld")== 4 && !buying)
		{
			print("NOT ENOUGH LVELS PAST");
			messagePanel2.IsVisible = true;
			Invoke("messageUpdate", 2f);
		}
		
		
	}
	
	
	//BUY WORLD PANELS
	
	public void World2BuyPanelOn()
	{
		// Opening the panel checks only the reached stage. Stars and "finishedWorld" are checked
		// when the yes button calls buyWorld.
		if(Stage1Manager.reachedStage >= 20)
		{
			worldBuyPanelCounter.Text = "90 Stars";
			yesButton1.IsEnabled = true;
			yesButton1.IsVisible = true;
			worldBuyPanel.IsVisible = true;
		}
		else if(Stage1Manager.reachedStage < 20)
		{
			//show 'not available panel'
			worldNotBuyPanel.IsVisible = true;
			// The not-available panel is hidden again after two seconds by hideNotBuyWorld.
			Invoke("hideNotBuyWorld", 2f);
			
		}
	
	}
	
	public void World3BuyPanelOn()
	{
		if(Stage1Manager.reachedStage >= 40)
		{
			worldBuyPanelCounter.Text = "150 Stars";
			// Hides the world 2 button so only yesButton2 is live for this purchase.
			yesButton1.IsEnabled = false;
			yesButton1.IsVisible = false;
			yesButton2.IsEnabled = true;
			yesButton2.IsVisible = true;
			worldBuyPanel.IsVisible = true;
		}
		else if(Stage1Manager.reachedStage < 40)
		{
			//show 'not available panel'
			worldNotBuyPanel.IsVisible = true;
			Invoke("hideNotBuyWorld", 2f);
			
		}
	}
	
	public void World4BuyPanelOn()
	{
		if(Stage1Manager.reachedStage >= 60)
		{
			worldBuyPanelCounter.Text = "300 Stars";
			yesButton1.IsEnabled = false;
			yesButton1.IsVisible = false;
			yesButton2.IsEnabled = false;
			yesButton2.IsVisible = false;
			yesButton3.IsEnabled = true;
			yesButton3.IsVisible = true;
			worldBuyPanel.IsVisible = true;
		}
		else if(Stage1Manager.reachedStage < 60)
		{
			//show 'not available panel'
			worldNotBuyPanel.IsVisible = true;
			Invoke("hideNotBuyWorld", 2f);
			
		}
	}
	
	public void World5BuyPanelOn()
	{
		if(Stage1Manager.reachedStage >= 80)
		{
			worldBuyPanelCounter.Text = "500 Stars";
			yesButton1.IsEnabled = false;
			yesButton1.IsVisible = false;
			yesButton2.IsEnabled = false;
			yesButton2.IsVisible = false;
			yesButton3.IsEnabled = false;
			yesButton3.IsVisible = false;
			yesButton4.IsEnabled = true;
			yesButton4.IsVisible = true;
			worldBuyPanel.IsVisible = true;
		}
		else if(Stage1Manager.reachedStage < 80)
		{
			//show 'not available panel'
			worldNotBuyPanel.IsVisible = true;
			Invoke("hideNotBuyWorld", 2f);
			
		}
	}
	
	public void World6BuyPanelOn()
	{
		if(Stage1Manager.reachedStage >= 100)
		{
			worldBuyPanelCounter.Text = "800 Stars";
			yesButton1.IsEnabled = false;
			yesButton1.IsVisible = false;
			yesButton2.IsEnabled = false;
			yesButton2.IsVisible = false;
			yesButton3.IsEnabled = false;
			yesButton3.IsVisible = false;
			yesButton4.IsEnabled = false;
			yesButton4.IsVisible = false;
			yesButton5.IsEnabled = true;
			yesButton5.IsVisible = true;
			worldBuyPanel.IsVisible = true;
		}
		else if(Stage1Manager.reachedStage < 100)
		{
			//show 'not available panel'
			worldNotBuyPanel.IsVisible = true;
			Invoke("hideNotBuyWorld", 2f);
			
		}
	}
	
	/// <summary>
	/// Shared by every failure path, this hides whichever message is showing.
	/// </summary>
	public void messageUpdate()
	{
		messagePanel.IsVisible = false;
		messagePanel2.IsVisible = false;
	}
	
	/// <summary>
	/// Acts only while buying is true. After buyWorld from worldNum 0, "worldNumIs" is already 1,
	/// and this raises the field to 1 and writes 1 again. When called through Start's replay with
	/// buying false, it does nothing.
	/// </summary>
	public void stopBuying()
	{
		if(buying)
		{
			buying = false;
			worldNum += 1;
			PlayerPrefs.SetInt("worldNumIs",worldNum);
		}
	}
	
	public void deactivateStarBurst()
	{
		starBurst_UI.SetActive (false);
	}
	
	/// <summary>
	/// Shared by the not-available timer and the coming-soon timer, so either call hides both
	/// panels.
	/// </summary>
	public void hideNotBuyWorld()
	{
		worldNotBuyPanel.IsVisible = false;
		comingSoonPanel.IsVisible = false;
		comingSoonPanel.IsEnabled = false;
		
	}
	
	/// <summary>
	/// Hides the yes buttons after 0.1 seconds rather than at once.
	/// </summary>
	public void hideYesButtons()
	{
		Invoke("hideYes",0.1f);
	}
	
	public void hideYes()
	{
			yesButton1.IsEnabled = false;
			yesButton1.IsVisible = false;
			yesButton2.IsEnabled = false;
			yesButton2.IsVisible = false;
			yesButton3.IsEnabled = false;
			yesButton3.IsVisible = false;
			yesButton4.IsEnabled = false;
			yesButton4.IsVisible = false;
			yesButton5.IsEnabled = false;
			yesButton5.IsVisible = false;
	}
	
	/// <summary>
	/// The coming-soon panel stays up for three seconds before hideNotBuyWorld clears it.
	/// </summary>
	public void comingSoon()
	{
		comingSoonPanel.IsEnabled = true;
		comingSoonPanel.IsVisible = true;
		Invoke("hideNotBuyWorld", 3f);
		
	}
	
	
	/// <summary>
	/// Used both when replaying saved progress in Start and right after a purchase. The stopBuying
	/// call scheduled here is what commits the counter for a purchase.
	/// </summary>
	public void stage2Unlocker()
	{
		world2.enabled = false;
		wbtn2.IsEnabled = true;
		Invoke("stopBuying",2f);
			
		
	}
	public void stage3Unlocker()
	{
				
		world3.enabled = false;
		wbtn3.IsEnabled = true;
		Invoke("stopBuying",2f);
			
		
	}
	public void stage4Unlocker()
	{
				
		world4.enabled = false;
		wbtn4.IsEnabled = true;
		Invoke("stopBuying",2f);
			
		
	}
	public void stage5Unlocker()
	{
				
		world5.enabled = false;
		wbtn5.IsEnabled = true;
		Invoke("stopBuying",2f);
			
		
	}
	public void stage6Unlocker()
	{
				
		world6.enabled = false;
		wbtn6.IsEnabled = true;
		Invoke("stopBuying",2f);
			
		
	}
}
