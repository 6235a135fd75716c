/*
 * Once the player enters its trigger, moves the object upward at speed units per second. After
 * cancelTime seconds it stops and waits for CanJumpAgain, which runs 5 seconds after the rise
 * began.
 */
using UnityEngine;

public class fireJumper : MonoBehaviour {

	public bool inRange;
	public float speed = 1.0f;
	public bool canJump = true;
	public float cancelTime = 5;

	// Use this for initialization
	void Start () {
		canJump = true;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (inRange && canJump){
			transform.Translate(Vector2.up * speed * Time.deltaTime);
			// The IsInvoking check schedules the two timers only once per rise instead of queuing
			// new ones every frame.
			if (!IsInvoking ("Canceler")){
				Invoke ("Canceler", cancelTime);
				Invoke ("CanJumpAgain", 5);
			}
		}
	}

	void OnTriggerEnter2D (Collider2D col){
		if (col.GetComponent<Collider2D>().tag == "Player"){
			inRange = true;
		}
	}
	void Canceler(){
		inRange = false;
		canJump = false;
	}
	void CanJumpAgain(){
		canJump = true;
	}



	
}
