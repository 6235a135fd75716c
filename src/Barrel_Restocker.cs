/*
 * Counts down five seconds while no barrel is held, then opens the gate and, two seconds later,
 * reactivates the barrel. ThrowBarrel puts the barrel back at the stored spot and restarts the
 * countdown.
 */
using UnityEngine;

public class Barrel_Restocker : MonoBehaviour {

	public Animator GateAnim;
	public GameObject barrel;
	public bool hasBarrel;
	public Transform currentPos;
	public float timer = 5;
	// Use this for initialization
	void Start () {
		currentPos.position = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		if(!hasBarrel){
			timer -= 1 * Time.deltaTime;
			if(timer <= 0){
                timer = 0;
				// Setting hasBarrel stops the countdown until ThrowBarrel clears it. Restock sets
				// the timer back to 5 for the next cycle.
				hasBarrel = true;
				GateAnim.SetTrigger("Open");
				Invoke("Restock", 2);
			}
		}
	}

	void Restock(){
        timer = 5;
		barrel.SetActive (true);
	}

	public void ThrowBarrel(){
		barrel.GetComponent<Rigidbody2D>().isKinematic = true;
		barrel.transform.position = currentPos.position;
		hasBarrel = false;
	}

}
