/*
 * Sends "beenHit" to the player on contact, then ignores further contact until reseter clears
 * hitPlayer 3 seconds later.
 */
using UnityEngine;

public class lava_Script : MonoBehaviour {

	public bool hitPlayer;

	void OnTriggerEnter2D (Collider2D col){
		if (col.GetComponent<Collider2D>().tag == "Player" && !hitPlayer){
			hitPlayer = true;
			col.SendMessage("beenHit");
			Invoke("reseter", 3);
		}
	}

	void reseter(){
		hitPlayer = false;
	}
}
