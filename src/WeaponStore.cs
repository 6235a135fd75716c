/*
 * Runs a three-weapon shop paid for with the "stars" PlayerPrefs value, with ownership kept as a
 * single tier number in "Lep_WeaponIs". A buy method opens the store panel when stars fall short,
 * or the confirm panel with that weapon's yes button when they suffice. The matching final-buy
 * method spends the price, raises the stored tier, marks that weapon's button as owned and closes
 * the dialog through buttonsOff.
 */
using UnityEngine;

public class WeaponStore : MonoBehaviour {
public int stars;
public dfPanel storePanel;
	public dfPanel messagePanel;
	public dfLabel messagePanelText;
	public  dfButton weapon_1;
	public dfEventBinding weapon_1_Event;
	public  dfButton weapon_2;
	public dfEventBinding weapon_2_Event;
	public  dfButton weapon_3;
	public dfEventBinding weapon_3_Event;
	public dfButton yes_W1;
	public dfButton yes_W2;
	public dfButton yes_W3;
	
	// Use this for initialization
	void Start () {
	
		stars = PlayerPrefs.GetInt("stars");


		// Tiers are cumulative: a stored value of 2 passes the first two checks, so weapons 1 and
		// 2 both show as owned and their purchase bindings are switched off.
		if (PlayerPrefs.GetInt ("Lep_WeaponIs") >= 1) {
			weapon_1_Event.enabled = false;
			weapon_1.IsEnabled = true;
			buttonsOff ();
		} 
		if (PlayerPrefs.GetInt ("Lep_WeaponIs") >= 2) {
			weapon_2_Event.enabled = false;
			weapon_2.IsEnabled = true;
			buttonsOff ();
		} 
		if (PlayerPrefs.GetInt ("Lep_WeaponIs") >= 3) {
			weapon_3_Event.enabled = false;
			weapon_3.IsEnabled = true;
			buttonsOff ();
		} 
	}
	
	// Update is called once per frame
	void Update () {
		// Re-reading every frame keeps the local count in step with any change written to
		// PlayerPrefs.
		stars = PlayerPrefs.GetInt("stars");
	}

	public void sGunBuy(){
		// The price text is set in both cases; below 500 only the store panel opens, at 500 or
		// more the confirm panel and yes_W1 appear.
		messagePanelText.Text = "500";
		if(stars < 500){
			storePanel.IsVisible = true;
		}
		if (stars >= 500){
			messagePanel.IsVisible = true;
			yes_W1.IsVisible = true;
			
		}
	}
	public void mGunBuy(){
		messagePanelText.Text = "1000";
		if(stars < 1000){
			storePanel.IsVisible = true;
		}
		if (stars >= 1000){
			messagePanel.IsVisible = true;
			yes_W2.IsVisible = true;
		}
	}
	public void rocketBuy(){
		
		messagePanelText.Text = "3000";
		if(stars < 3000){
			storePanel.IsVisible = true;
		}
		if (stars >= 3000 ){
			messagePanel.IsVisible = true;
			yes_W3.IsVisible = true;
		}
	}
	public void sgunFinalBuy (){
		// Relies on yes_W1 being shown only when stars reached 500; the lowered count is saved at
		// once.
		stars -= 500;
		PlayerPrefs.SetInt("stars", stars);
		// Max keeps the highest tier owned, so with 3 stored this writes max(1, 3) = 3 and never
		// lowers it.
		PlayerPrefs.SetInt ("Lep_WeaponIs", Mathf.Max (1, PlayerPrefs.GetInt ("Lep_WeaponIs")));
		weapon_1_Event.enabled = false;
		weapon_1.IsEnabled = true;
		buttonsOff ();
	}
	public void mgunFinalBuy(){
		stars -= 1000;
		PlayerPrefs.SetInt("stars", stars);
		PlayerPrefs.SetInt ("Lep_WeaponIs", Mathf.Max (2, PlayerPrefs.GetInt ("Lep_WeaponIs")));
		weapon_2_Event.enabled = false;
		weapon_2.IsEnabled = true;
		buttonsOff ();
	
	}
	public void rocketFinalBuy(){
		stars -= 3000;
		PlayerPrefs.SetInt("stars", stars);
		// The top tier is written directly because no higher value exists.
		PlayerPrefs.SetInt ("Lep_WeaponIs", 3);
		weapon_3_Event.enabled = false;
		weapon_3.IsEnabled = true;
		buttonsOff ();
	}

	/// <summary>
	/// Ends with UnPause, so closing the dialog also undoes any pause() call by restoring
	/// Time.timeScale to 1.
	/// </summary>
	public void buttonsOff(){
		yes_W1.IsVisible = false;
		yes_W2.IsVisible = false;
		yes_W3.IsVisible = false;
		messagePanel.IsVisible = false;
		UnPause ();
	}
	public void pause(){
		Time.timeScale = 0;
	}
	public void UnPause(){
		Time.timeScale = 1;
		
	}
}
