/*
 * Spawns a throwable prefab at this object's position on a repeating timer, choosing the left or
 * right prefab by the left flag.
 */
using UnityEngine;

public class throwObj : MonoBehaviour {

	public bool throwing = false;
	public bool left = false;
	public GameObject throwable;
	public GameObject throwableRight;

	public float timer = 20f;
	public float resetTimer = 20f;

	void Start () {
	
	}
	
	void Update () {
		
		// Counts down in seconds and is refilled from resetTimer, so with the default 20 a throw
		// happens about every 20 seconds.
		timer = timer - 1f * Time.deltaTime;
		
		
		if (timer <= 0){
			
			timer = resetTimer;
			
			throwBlok();
		}

		if (throwing) {

			throwing = false;

			if (left){
				Instantiate (throwable, transform.position, Quaternion.identity);
			}

			if (left == false){
				Instantiate (throwableRight, transform.position, Quaternion.identity);
			}
			
		}
	}
	
	void throwBlok () {
		
	throwing = true;
		
	}


}
