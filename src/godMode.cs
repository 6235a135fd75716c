/*
 * A power-up that sends "godModeOn" to the player on contact and hides its own sprite and
 * collider. After timer seconds it shows itself again and resets timer to resetTime.
 */
using UnityEngine;

public class godMode : MonoBehaviour {

	public AudioClip PU_Sound;

	
	public SpriteRenderer thisRend;
	public bool tripped;
	public float timer = 5.0f;
	public float resetTime = 5.0f;

	
	void Update () {
	
	if (tripped){
			timer -= 1 * Time.deltaTime;
	}

		// timer only counts down while tripped, so this restore runs once per pickup, 5 seconds
		// later by default.
		if (timer <= 0){
			tripped = false;
			timer = resetTime;
			thisRend.enabled = true;
			gameObject.GetComponent<Collider2D>().enabled = true;
		}
	}

	void OnTriggerEnter2D (Collider2D col){
	if (col.GetComponent<Collider2D>().tag == "Player"){	
		if(!tripped){
				print("Ghost Mode IS ON");
				tripped = true;
				col.SendMessage("godModeOn");
				AudioSource.PlayClipAtPoint(PU_Sound, transform.position);
				thisRend.enabled = false;
				gameObject.GetComponent<Collider2D>().enabled = false;
		}
	}
	}
}
