/*
 * Catches the player, or an object tagged NoPlayer, while it overlaps this trigger. It sends
 * beenHit, hides the object and moves it to spawnPoint. One second later it shows the object again
 * with a puff that lasts another second.
 */
using UnityEngine;

public class water_L_Script : MonoBehaviour {

	public bool hitPlayer = false;
	public Transform spawnPoint;
	public GameObject player;
	public GameObject puff;
	
	void Start (){
		puff.transform.position = spawnPoint.position;
		
	}
	
	/// <summary>
	/// Uses the stay callback, so it runs every physics step while overlapping; hitPlayer limits it
	/// to one catch per second.
	/// </summary>
	void OnTriggerStay2D(Collider2D col ){

		if (col.GetComponent<Collider2D>().tag == "Player" && hitPlayer == false) {
			
			hitPlayer = true;
			
			col.SendMessage("beenHit");
			
			Invoke ("reseter", 1f);
			
			player = col.gameObject;
			col.gameObject.SetActive(false);
			
			
			col.transform.position = spawnPoint.position;
			
			
		}

		if (col.GetComponent<Collider2D>().tag == "NoPlayer" && hitPlayer == false){
			
			hitPlayer = true;
			
			col.SendMessage("beenHit");
			
			Invoke ("reseter", 1f);
			
			player = col.gameObject;
			col.gameObject.SetActive(false);
			
			
			col.transform.position = spawnPoint.position;
			
			
		}
		
	}

	void reseter (){
		
		hitPlayer = false;

		player.SetActive(true);
		puff.SetActive(true);
		Invoke("offSmoke", 1f);
	}
	
	void offSmoke () {
		puff.SetActive(false);
	}
	
}
