/*
 * Caps the rock's velocity each frame. It damages the player once for a random 30 to 60 through
 * ReduceLife, and sends Damadge 100 to enemies on every overlapping physics step.
 */
using UnityEngine;

public class Rock : MonoBehaviour 
{
	public float speed = 300f;
	public Vector2 force;
	public bool hasHitPlayer;


	void Update ()
	{
		Rigidbody2D rig = gameObject.GetComponent<Rigidbody2D>();

		force = rig.velocity;
		// Only components of 1 or more are capped, so a velocity of (3, -5) becomes (1, -5).
		if(force.x >= 1.0f)
		{
			force.x = 1f;
			print ("X Limit");
		}
		if(force.y >= 1.0f)
		{
			force.y = 1f;
			print ("Y Limit");
		}
		rig.velocity = force;
	}
	void OnTriggerStay2D(Collider2D col)
	{
		if(col.transform.tag == "Player" && !hasHitPlayer)
		{
			hasHitPlayer = true;
			col.gameObject.SendMessage("ReduceLife", Random.Range(30f, 60f));
		}
		if(col.transform.tag == "Enemy")
		{
			col.gameObject.SendMessage("Damadge", 100f);
		}
	}
}
