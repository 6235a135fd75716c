using UnityEngine;

public class RePositioner : MonoBehaviour {

	public bool hitPlayer = false;
	public Transform spawnPoint;
	public GameObject player;
	public GameObject puff;

	// Use this for initialization
	void Start () {
		if (puff != null) {
			puff.transform.position = spawnPoint.position;
		}
	
		//these brackets will not be created so then if it's null then find the spawn object with that tag
		if (player == null) {
			player = GameObject.FindGameObjectWithTag("Player");
		}

		if (puff == null) {
			puff = GameObject.FindGameObjectWithTag("StartPuff");
		}
	
		spawnPoint = GameObject.FindGameObjectWithTag ("PlayerPosition").transform;
	}
	
	void OnTriggerStay2D(Collider2D col){

		if (col.transform.tag == "Player" && !hitPlayer) {
			hitPlayer = true;
			//add a small delay so the truck can drive back to the start before the puff is enabled
			Invoke ("reseter",0.1f);
			col.SendMessage("beenHit", SendMessageOptions.DontRequireReceiver);
			//move the player to the spawn point
			col.transform.position = spawnPoint.position;
		}
		if (col.transform.tag == "NoPlayer") {
			//add a small delay so the truck can drive back to the start before the puff is enabled
			Invoke ("reseter",0.1f);
			//move the player to the spawn point
			col.transform.position = spawnPoint.position;
		}

	}
	//do the player puff and truck puff
	void reseter(){
		hitPlayer = false;
		puff.SetActive(true);
		Invoke ("offSmoke",1);
	}
	void offSmoke(){
		puff.SetActive(false);
	}

}
