/*
 * Sends beenHit to anything tagged Player that enters this trigger.
 */
using UnityEngine;

public class water : MonoBehaviour {

	void OnTriggerEnter2D( Collider2D col){

		if (col.GetComponent<Collider2D>().tag == "Player"){
			
			
			col.SendMessage ("beenHit");
		}
	}

}
