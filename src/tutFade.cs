/*
 * Fades out two tutorial labels once firstTut or secondTut is called. Each label's opacity drops
 * by 2 per second, so a fully opaque label is gone in about half a second.
 */
using UnityEngine;

public class tutFade : MonoBehaviour {

	public dfLabel tut1;
	public dfLabel tut2;
	public bool lock1 = false;
	public bool lock2 = false;

	void Start () {
	
	}
	

	void Update () {
	
		if (lock1) {

			if (tut1.Opacity > 0.0f) {

			tut1.Opacity -= 2 * Time.deltaTime;
			}

		}


		if (lock2) {
			
			if (tut2.Opacity > 0.0f) {
				
				tut2.Opacity -= 2 * Time.deltaTime;
			}
			
		}
	
	}

	void firstTut () {

		lock1 = true;

		}

	void secondTut () {

		lock2 = true;

	}

}
