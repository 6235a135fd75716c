/*
 * Ground sensor that sends "notGrounded" to this object and its parents when it enters a trigger
 * tagged "Ground". Any exit clears grounded, which allows the next landing to send the message
 * again.
 */
using UnityEngine;

public class lep_Grounder : MonoBehaviour {

	public GameObject player;
	public bool grounded;

	void OnTriggerEnter2D (Collider2D col){
		if (col.GetComponent<Collider2D>().tag == "Ground" && !grounded){
			SendMessageUpwards("notGrounded");
			grounded = true;
		}
	}
	void OnTriggerExit2D (Collider2D col){
		grounded = false;
	}
}
