using UnityEngine;

/// <summary>
/// A collectable star. Red stars switch between safe and dangerous on a timer and crash the player
/// while dangerous.
/// </summary>
public class StarScript : MonoBehaviour {

	/// <summary>
	/// Needs at least one clip, because a pickup picks one at random and an empty array throws.
	/// </summary>
	public  AudioClip[] starSound;
	public SpriteRenderer thisRend;
	public float timer = 4;
	public float timer2 = 6;
	public float timerReset = 6;
	public bool safe = true;
	//Is the star a safe or a danger star
	public bool isRed;
	//Has the star been collected
	public bool turnedOff;

	//Controls the star animation
	public Animator anim;

	// Use this for initialization
	void  Start (){
	
		// Fetched from this object, replacing any Animator assigned in the inspector.
		anim = gameObject.GetComponent<Animator> ();
	
		if (isRed == true) {
			anim.SetBool("Red",true);
		}
	}

	/// <summary>
	/// Only uncollected red stars run the cycle, so collecting one freezes its phase.
	/// </summary>
	void  Update (){
	
		//If a danger star isn't collected
		if (isRed == true && turnedOff == false)
		{
			//Timer for a danger star
			timer -= 1 * Time.deltaTime;

			// With the defaults a red star is safe for 0-4 s, dangerous for 4-10 s (timer2), safe
			// for 10-16 s (timerReset), then repeats.
			if(timer < 0 && safe == true)
			{
				//Reset timer
				timer = timer2;
				//Set star to a danger star
				safe = false;
			}

			// Not reached in the same frame as the switch above, since timer was just set back to
			// timer2, as long as timer2 is positive.
			if(timer < 0 && safe == false)
			{
				//Reset timer
				timer =  timerReset;
				//Set star to a safe star
				safe = true;
			}
		}

	}    

	void OnTriggerEnter2D(Collider2D col)
		{
	//Did the player hit a collectable and it's a safe one
			if (col.GetComponent<Collider2D>().tag == "Player" && isRed == false)
			{
				//Update player stars
			playerControls.stars += 1;
				playerControls.objectiveStars--;
				// Saved on every pickup so the total survives a scene load.
				PlayerPrefs.SetInt("stars",playerControls.stars);
			 
					//Play collectable audio 
					AudioSource.PlayClipAtPoint(starSound[Random.Range(0, starSound.Length)], transform.position);
					//Remove sprite from sceen
			thisRend.enabled = false;
				//Mark as collected
				turnedOff = true;
				//Remove collider
			gameObject.GetComponent<Collider2D>().enabled = false;
				//Disable sprite animation			
				anim.enabled = false;
			}
	//Did the player hit a collectable and safe on a red glowing star
			if (col.GetComponent<Collider2D>().tag == "Player" && isRed == true && safe == true) 
			{
				//Update player stars
			playerControls.stars += 1;
				playerControls.objectiveStars--;
				PlayerPrefs.SetInt("stars",playerControls.stars);
					//Play collectable audio 
					AudioSource.PlayClipAtPoint(starSound[Random.Range(0, starSound.Length)], transform.position);
			turnedOff = true;
			//Disable sprite animation
			anim.enabled = false;
			//Remove sprite from sceen
			thisRend.enabled = false;
					//Remove collider
			gameObject.GetComponent<Collider2D>().enabled = false;
			}
	
		// A dangerous star stays active, so each new entry sends crashed again, and the player
		// object needs a crashed method to receive it.
		if (col.GetComponent<Collider2D>().tag == "Player" && isRed == true && safe == false) 
			{//Did the player hit a collectable and it's a danger glowing star star
			col.GetComponent<Collider2D>().gameObject.SendMessage("crashed");
			Debug.Log("DANGER");
		}
	
		}
	//Resets the star incase of respawn
	public void resetStars(){

		// Timer and safe are not reset, so a respawned red star resumes its current phase.
		thisRend.enabled = true;
		gameObject.GetComponent<Collider2D>().enabled = true;
		anim.enabled = true;
		turnedOff = false;

	}
}
