/*
 * Runs a bomb blast. Ignite shows the charge and calls kaBoom 1 s later, which starts the
 * expansion and spawns a detached explosion copy. Update grows the scale at expansionSpeed per
 * second until it reaches maxRadius, then shrinks it to 0.1 and blocks new blasts for
 * coolDownTime. While the blast overlaps them, Enemy-tagged colliders receive Attack.
 */
using UnityEngine;

public class bigBomb : MonoBehaviour {
	
	public CircleCollider2D thisCircle;
	public bool explode;
	public float maxRadius = 3f;
	public float expansionSpeed = 3f;
	public bool coolDown;
	public float coolDownTime = 2;
	
	public GameObject charge;
	public GameObject explosion;
	
	public Vector3 theScale;
	
	// Use this for initialization
	void Start ()
	{
		thisCircle = gameObject.GetComponent<CircleCollider2D>();
		theScale = gameObject.transform.localScale;
	}
		
	// Update is called once per frame
	void Update () 
	{

	
			if (explode && coolDown ==false)
			{
				// From 0.1 at 3 units per second, the scale reaches 3 after about 0.97 s.
				theScale.x += expansionSpeed * Time.deltaTime;
				theScale.y += expansionSpeed * Time.deltaTime;
				if (theScale.x >= maxRadius || theScale.y >= maxRadius)
				{
					theScale.x = maxRadius;
					theScale.y = maxRadius;
					
					explode = false;
					theScale.x = 0.1f;
					theScale.y = 0.1f;
					
					coolDown = true;
					Invoke("cooledDown",coolDownTime);
				}
		}
		
		
		
		// Written every frame, so any other change to the scale is overwritten by theScale.
		gameObject.transform.localScale = theScale;
	
	}
	
	void OnTriggerStay2D(Collider2D col)
	{
		if (col.tag == "Enemy")
		{
			col.gameObject.SendMessage("Attack",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void Ignite ()
	{
		if (coolDown == false)
		{
		 charge.SetActive(true);
		 Invoke("kaBoom",1);
		}
	}
	
	public void kaBoom ()
	{
		// Checked again because a cooldown can begin during Ignite's 1 s delay.
		if (coolDown == false)
		{
		 explode = true;
		 explosion.SetActive(true);
		 
		
		 GameObject newExplosion = Instantiate(explosion, transform.position, transform.rotation);
		 // Unparenting keeps the spawned explosion in place when the bomb moves.
		 newExplosion.transform.parent = null;	
		
		 Invoke("cleanup",1);
		}
	}
	
	public void cleanup ()
	{
		charge.SetActive(false);
		// Sent to this object and its ancestors; a receiver is required.
		SendMessageUpwards("canNowBomb");
	}
	
	public void cooledDown ()
	{
		coolDown = false;
	}
}
