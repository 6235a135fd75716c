/*
 * Fires once, for the first Player-tagged collider: it plays a sound, sets the trap animation and
 * deactivates spikes 1.5 s later.
 */
using UnityEngine;

public class Trap : MonoBehaviour {
	
	public Animator anim;
	public bool triggered = false;
	public AudioClip trapSound;
	public GameObject spikes;
	
	void OnTriggerEnter2D (Collider2D col)
	{
		
		if(col.gameObject.tag == "Player" && !triggered)
		{		
			triggered = true;
			
			AudioSource.PlayClipAtPoint(trapSound,transform.position);
			anim.SetTrigger("TriggerTrap");

			
			Invoke("spikesOff", 1.5f);
		}

	}
	
	void spikesOff ()
	{
		spikes.SetActive(false);
	}
	
}
