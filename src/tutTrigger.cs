/*
 * When the player enters this trigger, tells the tutFade object to fade whichever tutorials the
 * firstTut and secondTut flags select.
 */
using UnityEngine;

public class tutTrigger : MonoBehaviour {

	public bool firstTut = false;
	public bool secondTut = false;
	public GameObject tutFade;

	void OnTriggerEnter2D (Collider2D col){

		if (col.GetComponent<Collider2D>().tag == "Player") {

			if (firstTut){

				tutFade.SendMessage ("firstTut");

			}

			if (secondTut){
				
				tutFade.SendMessage ("secondTut");
				
			}
			
	}
}
}
