using UnityEngine;
 
 public class earthyBlock : MonoBehaviour {
     
	public GameObject particlez;
	public AudioClip blockSound;
	public GameObject mainBlock;
     
	void OnTriggerEnter2D(Collider2D col)
	{
		//if the head of player hit
		if(col.GetComponent<Collider2D>().tag == "Head")
		{
			//tell player they can jump again, cancel the cooldown 
			col.gameObject.SendMessageUpwards("cancelCoolDown");
			//make player stop moving upward
			col.gameObject.SendMessageUpwards("stayStill");
			//destroy the block
			breakBlock();
		}
		//if the bullet hit
	    if(col.GetComponent<Collider2D>().tag == "Bullet")
		{
			//destroy the block
			breakBlock ();
			//destroy  the bullet
			col.gameObject.SetActive(false);
			Debug.Log("Bullet hit int earth script");
		}
	}
	
	public void breakBlock()
	{
		Instantiate(particlez, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(blockSound, transform.position);
		mainBlock.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}
 }
