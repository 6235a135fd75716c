/*
 * Sends "cancelJumping" to this object and its parents when it touches a trigger tagged
 * "GroundBottom", which ends a pending jump.
 */
using UnityEngine;

public class lep_JumpStopper : MonoBehaviour {

		public GameObject player;
		public bool grounded;
		
		void OnTriggerEnter2D (Collider2D col){
		if (col.GetComponent<Collider2D>().tag == "GroundBottom"){
				SendMessageUpwards("cancelJumping");
				grounded = true;	
			}
		}
}
