/*
 * Hurts the player on contact. After 3 seconds it returns them to spawnPoint. A puff is shown at
 * spawnPoint from 2.8 seconds until one second after the move.
 */
using UnityEngine;

public class spike_Script : MonoBehaviour {

	public bool hitPlayer = false;
	public Transform spawnPoint;
	public GameObject player;
	public GameObject puff;

	void Start (){
		puff.transform.position = spawnPoint.position;

	}

	void OnTriggerEnter2D(Collider2D col ){

		if (col.GetComponent<Collider2D>().tag == "Player" && hitPlayer == false){

			// Blocks repeat hits until reseter clears the flag 3 seconds later.
			hitPlayer = true;
	
			col.SendMessage("beenHit");
	
			Invoke("onSmoke", 2.8f);
	
			Invoke ("reseter", 3f);

			player = col.gameObject;


		}
		
	}

	void reseter (){
	
		hitPlayer = false;
		Invoke("offSmoke", 1f);
		player.transform.position = spawnPoint.position;
	}

	void onSmoke () {
	
		puff.SetActive(true);
	}

	void offSmoke () {
		puff.SetActive(false);
	}

}
