/*
 * Water zone: on entry it cancels the player's pending Invokes and spawns a splash. While the
 * player is inside, it keeps speed 20, gravity scale 2 and jump force 450, and clears doubleJump
 * so air jumps stay available. On exit it restores speed 45, gravity 3 and jump force 600.
 */
using UnityEngine;

public class underwater : MonoBehaviour {

	public GameObject waterSplash;
	void OnTriggerEnter2D(Collider2D col){
		if(col.GetComponent<Collider2D>().tag == "Player"){
			
			col.SendMessage("CInvoke");
			Instantiate(waterSplash, col.transform.position, transform.rotation);
		}
	}
	
	void OnTriggerStay2D(Collider2D col){
		
		if(col.GetComponent<Collider2D>().tag == "Player"){
		
			col.SendMessage("cancelJumping");
			col.SendMessage("underwater");
			col.gameObject.GetComponent<Rigidbody2D>().gravityScale = 2;
			col.SendMessage("changeJumpForce", 450f);
		}
	
	}
	
	void OnTriggerExit2D(Collider2D col){
	
		
		if(col.GetComponent<Collider2D>().tag == "Player"){
			col.SendMessage("cancelCoolDown");
			col.SendMessage("notUnderwater");
			col.SendMessage("changeJumpForce", 600f);
			col.gameObject.GetComponent<Rigidbody2D>().gravityScale = 3;
			Instantiate(waterSplash, col.transform.position, transform.rotation);
		}
	
	}
}
