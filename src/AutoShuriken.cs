/*
 * Spawns a shuriken copy here on start, and seven seconds after the player touches this trigger,
 * spawns another.
 */
using UnityEngine;

public class AutoShuriken : MonoBehaviour {

	public GameObject shuriken;
	public bool pickedUp;
	// Use this for initialization
	void Start () {
		Instantiate (shuriken, transform.position, transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D col){
		// pickedUp stops a lingering player from scheduling more resets.
		if (col.tag == "Player" && !pickedUp) {
			pickedUp = true;
			Invoke("reset", 7);
		}
	}

	void reset(){
		pickedUp = false;
		shuriken.SetActive (true);
		Instantiate (shuriken, transform.position, transform.rotation);
	}
}
