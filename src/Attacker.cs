/*
 * Handles a stomp trigger: hitting an Enemy cancels the player's jump, pushes the player upward by
 * upForce and sends TopAttack to the enemy. Hitting a Shell sends Attack up its hierarchy.
 */
using UnityEngine;

public class Attacker : MonoBehaviour {
	public GameObject player;
	public float upForce = 100.0f;
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.GetComponent<Collider2D>().tag == "Enemy")
		{
			player.SendMessage("cancelJumping");
			player.GetComponent<Rigidbody2D>().AddRelativeForce(Vector2.up * upForce);
			col.GetComponent<Collider2D>().SendMessage("TopAttack", SendMessageOptions.DontRequireReceiver);
		}
		if (col.GetComponent<Collider2D>().tag == "Shell")
		{
			col.GetComponent<Collider2D>().SendMessageUpwards("Attack", SendMessageOptions.DontRequireReceiver);
		}
	}
}
