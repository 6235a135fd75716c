/*
 * Weapon shop menu: the star balance and item ownership live in PlayerPrefs under stars and
 * hasWeapon1 to hasWeapon3. Start restores owned items, and the shuriken, fireball and infinite
 * buttons pick which item buyWeapon charges for. A purchase saves ownership, updates the bought,
 * not-bought and selected labels, and equips the item on the Player-tagged object through a
 * SendMessage in the matching SelectWeapon method. Delayed Invokes hide the selected and no-stars
 * panels again.
 */
using UnityEngine;

public class storeScript : MonoBehaviour {

	public int Stars;
	
	public dfLabel priceLabel;
	
	public dfLabel boughtLabel_1;
	public dfLabel notBoughtLabel_1;
	public dfLabel selectedLabel_1;
	
	
	public dfLabel boughtLabel_2;
	public dfLabel notBoughtLabel_2;
	public dfLabel selectedLabel_2;
	
	
	public dfLabel boughtLabel_3;
	public dfLabel notBoughtLabel_3;
	public dfLabel selectedLabel_3;
	
	public dfEventBinding eve1;
	public dfEventBinding eve2;
	public dfEventBinding eve3;
	
	public dfPanel buyPanel_1;
	public dfPanel buyPanel_2;
	public dfPanel buyPanel_3;
	public dfPanel selected;
	
	public dfPanel noStars;
	
	public GameObject player;
	
	public bool w1;
	public bool w2;
	public bool w3;
	
	public bool selected_w1;
	public bool selected_w2;
	public bool selected_w3;
	
	/// <summary>
	/// Prices by item index: 0 for the shuriken, 1 for the fireball and 2 for infinite ammo;
	/// buyWeapon and the item buttons read the same slots.
	/// </summary>
	public int[] prices;
	
	
	public bool starCheat;
	
	
	void Start () {
		
		// Seeds the saved balance with 10000 stars before it is read below, and clears the flag on
		// this instance.
		if(starCheat){
		
			starCheat = false;
			PlayerPrefs.SetInt("stars", 10000);
		}
		
		Stars = PlayerPrefs.GetInt("stars");
		player = GameObject.FindGameObjectWithTag("Player");
		
		// An owned item shows its bought label, turns on its event binding, and hides and disables
		// its buy panel.
		if(PlayerPrefs.GetInt("hasWeapon1") >=1){
				notBoughtLabel_1.IsVisible = false;
				boughtLabel_1.IsVisible = true;
				
				eve1.enabled = true;
				
				buyPanel_1.IsEnabled = false;
				buyPanel_1.IsVisible = false;
			}
			
			if(PlayerPrefs.GetInt("hasWeapon2") >=1){
				notBoughtLabel_2.IsVisible = false;
				boughtLabel_2.IsVisible = true;
				
				eve2.enabled = true;
				
				buyPanel_2.IsEnabled = false;
				buyPanel_2.IsVisible = false;
			}
			
			
			if(PlayerPrefs.GetInt("hasWeapon3") >=1){
				notBoughtLabel_3.IsVisible = false;
				boughtLabel_3.IsVisible = true;
				
				eve3.enabled = true;
				
				buyPanel_3.IsEnabled = false;
				buyPanel_3.IsVisible = false;
			}
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Picking an item shows its price and makes it the one buyWeapon acts on; the three w flags
	/// are kept exclusive, so at most one purchase branch runs.
	/// </summary>
	public void shuriken (){
		
		priceLabel.Text = prices[0].ToString() + " Stars";
		w1 = true;
		w2 = false;
		w3 = false;
		
	}
	
	public void fireball (){

		priceLabel.Text = prices[1].ToString() + " Stars";
		w1 = false;
		w2 = true;
		w3 = false;
	}
	
	public void infinite (){
		
		priceLabel.Text = prices[2].ToString() + " Stars";
		w1 = false;
		w2 = false;
		w3 = true;
	}
	
	public void buyWeapon(){
	
		if(w1){
		
			if(Stars >= prices[0]){
			
				// Example: with 150 stars and a price of 100, 50 is saved and read back as the new
				// balance.
				Stars -= prices[0];
				PlayerPrefs.SetInt("stars", Stars);
				Stars = PlayerPrefs.GetInt("stars");
				PlayerPrefs.SetInt("hasWeapon1", 1);
				print("has bought Dual shuriken");
				
				// A purchase selects the new weapon on the player and turns any other owned
				// weapons back to "bought".
				selected.IsVisible = true;
				selectedLabel_1.IsVisible = true;
				notBoughtLabel_1.IsVisible = false;
				
				if(PlayerPrefs.GetInt("hasWeapon2") >=1){
					selectedLabel_2.IsVisible = false;
					boughtLabel_2.IsVisible = true;
				}
				
				if(PlayerPrefs.GetInt("hasWeapon3") >=1){
					selectedLabel_3.IsVisible = false;
					boughtLabel_3.IsVisible = true;
				}
				
				eve1.enabled = true;
				
				buyPanel_1.IsEnabled = false;
				buyPanel_1.IsVisible = false;
				
				// SelectWeapon1 sets the selected labels again and starts its own one-second hide,
				// but only if this weapon is not already marked selected.
				SelectWeapon1();
				Invoke("HideSelected", 1f);
			}
			else if(Stars < prices[0]){
			
				// On a shortfall nothing is saved; the no-stars panel shows for 3 s and the
				// selected panel is hidden at once.
				print("Not enough stars");
				
				noStars.IsVisible = true;
				Invoke("HideNoStarsPanel", 3f);
				HideSelected();
			}	
		}
		
		
		if(w2){
		
			if(Stars >= prices[1]){
			
				Stars -= prices[1];
				PlayerPrefs.SetInt("stars", Stars);
				Stars = PlayerPrefs.GetInt("stars");
				PlayerPrefs.SetInt("hasWeapon2", 1);
				print("has bought Big Bomb");
				
				selected.IsVisible = true;
				notBoughtLabel_2.IsVisible = false;
				selectedLabel_2.IsVisible = true;
				
				if(PlayerPrefs.GetInt("hasWeapon1") >=1){
					selectedLabel_1.IsVisible = false;
					boughtLabel_1.IsVisible = true;
				}
				
				if(PlayerPrefs.GetInt("hasWeapon3") >=1){
					selectedLabel_3.IsVisible = false;
					boughtLabel_3.IsVisible = true;
				}
				
				eve2.enabled = true;
				
				buyPanel_2.IsEnabled = false;
				buyPanel_2.IsVisible = false;
				
				
				SelectWeapon2();
				Invoke("HideSelected", 1f);
			}
			else if(Stars < prices[1]){
			
				print("Not enough stars");
				
				noStars.IsVisible = true;
				Invoke("HideNoStarsPanel", 3f);
				HideSelected();
			}	
			
		}
		
		if(w3){
			
			if(Stars >= prices[2]){
			
				Stars -= prices[2];
				PlayerPrefs.SetInt("stars", Stars);
				Stars = PlayerPrefs.GetInt("stars");
				PlayerPrefs.SetInt("hasWeapon3", 1);
				print("has bought Infinite shuriken");
				
				selected.IsVisible = true;
				notBoughtLabel_3.IsVisible = false;
				selectedLabel_3.IsVisible = true;
				
				if(PlayerPrefs.GetInt("hasWeapon2") >=1){
					selectedLabel_2.IsVisible = false;
					boughtLabel_2.IsVisible = true;
				}
				
				if(PlayerPrefs.GetInt("hasWeapon1") >=1){
					selectedLabel_1.IsVisible = false;
					boughtLabel_1.IsVisible = true;
				}
				
				eve3.enabled = true;
				
				buyPanel_3.IsEnabled = false;
				buyPanel_3.IsVisible = false;
				
				
				SelectWeapon3();
				Invoke("HideSelected", 1f);
				
			}
			else if(Stars < prices[2]){
			
				print("Not enough stars");
				
				noStars.IsVisible = true;
				Invoke("HideNoStarsPanel", 3f);
				HideSelected();
			}	
		}
		
	}
	public void SelectWeapon1(){
	
		// Re-selecting the current weapon does nothing; selected_w1 to selected_w3 are kept
		// exclusive.
		if(selected_w1 == false){
		
			print("Dual shuriken selected");
			// Each SelectWeapon method sends one message to the player: weaponIs_2 here,
			// weaponIs_3 from SelectWeapon2 and InfiniteAmmoIsOn from SelectWeapon3. Sent without
			// options, SendMessage logs an error if no component on the player handles it.
			player.SendMessage("weaponIs_2");
			
			selected.IsVisible = true;
			selectedLabel_1.IsVisible = true;
			boughtLabel_1.IsVisible = false;
			
			// Other weapons are switched back to bought only if owned, so unowned ones keep their
			// not-bought labels.
			if(PlayerPrefs.GetInt("hasWeapon2") >=1){
				selectedLabel_2.IsVisible = false;
				boughtLabel_2.IsVisible = true;
			}
			
			if(PlayerPrefs.GetInt("hasWeapon3") >=1){
				selectedLabel_3.IsVisible = false;
				boughtLabel_3.IsVisible = true;
			}
				
			selected_w1 = true;
			selected_w2 = false;
			selected_w3 = false;
			
			Invoke("HideSelected", 1f);
		}
		
	}
	
	public void SelectWeapon2(){
	
		if(selected_w2 == false){
		
			print("Bomb selected");
			player.SendMessage("weaponIs_3");
		
			selected.IsVisible = true;
			selectedLabel_2.IsVisible = true;
			boughtLabel_2.IsVisible = false;
			
			if(PlayerPrefs.GetInt("hasWeapon1") >=1){
				selectedLabel_1.IsVisible = false;
				boughtLabel_1.IsVisible = true;
			}
			
			if(PlayerPrefs.GetInt("hasWeapon3") >=1){
				selectedLabel_3.IsVisible = false;
				boughtLabel_3.IsVisible = true;
			}
			
			selected_w1 = false;
			selected_w2 = true;
			selected_w3 = false;
			
			Invoke("HideSelected", 1f);
		}
		
	}
	
	public void SelectWeapon3(){
	
		if(selected_w3 == false){
		
			print("Infinite ammo selected");
			player.SendMessage("InfiniteAmmoIsOn");
			
			selected.IsVisible = true;
			selectedLabel_3.IsVisible = true;
			boughtLabel_3.IsVisible = false;
			
			if(PlayerPrefs.GetInt("hasWeapon2") >=1){
				selectedLabel_2.IsVisible = false;
				boughtLabel_2.IsVisible = true;
			}
			
			if(PlayerPrefs.GetInt("hasWeapon1") >=1){
				selectedLabel_1.IsVisible = false;
				boughtLabel_1.IsVisible = true;
			}
				
			selected_w1 = false;
			selected_w2 = false;
			selected_w3 = true;
			
			Invoke("HideSelected", 1f);
			
		}
		
	}
	
	public void HideSelected(){
	
		selected.IsVisible = false;
		
	}
	
	public void HideNoStarsPanel(){
		
		noStars.IsVisible = false;
		
	}
	
	//---------------IAP
	
	public void StarPack_100(){
	
		// Broadcasts the 100stars product id to IAPPersistentObject and its children; the star
		// balance is not changed here.
		GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToConsumeProduct", "100stars" );
	}

}
