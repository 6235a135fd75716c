/*
 * Runs a hanging bat that drops once the player is within batStartDistance, then flies left. It
 * dies on a Bullet contact or ten seconds after taking off. Update measures the distance and swoop
 * swaps the visuals. CancelSwoop ends the 0.3 s fall and starts the flight. Attack handles death,
 * coins and stars.
 */
using UnityEngine;

public class Bat_Enemy : MonoBehaviour {

	public bool swooping;
	public bool swoopingUp;
	public bool swooped;
	public bool dead;

	public GameObject deadFly;
	public GameObject normalBat;
	public GameObject hangingBat;
	public GameObject coins;
	public Transform player;
	public float distance;
	public float batSpeed = 5;
	public float batStartDistance = 4;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (!dead) {
			distance = Vector2.Distance (transform.position, player.position);
			// swooped keeps the swoop to once. Attack also sets it, so a dead bat never swoops.
			if(distance <= batStartDistance && !swooped){
				swoop();
			}
			if(swooping)
				GetComponent<Rigidbody2D>().gravityScale = 1;
		}
	}

	void OnTriggerStay2D(Collider2D col){
		
		if(col.GetComponent<Collider2D>().tag == "Bullet"){
			Attack();
		}
	}

	void swoop(){
		swooping = true;
		swooped = true;
		hangingBat.SetActive (false);
		normalBat.SetActive (true);
		Invoke ("CancelSwoop", 0.3f);
	
	}

	void CancelSwoop(){
		swooping = false;
		GetComponent<Rigidbody2D>().gravityScale = 0;
		GetComponent<Rigidbody2D>().velocity = new Vector2 (-batSpeed, 0);
		Invoke ("Attack", 10);

	}

	void Attack(){
		// The dead guard lets the bullet hit and the ten-second timer each reach this, but the
		// death only runs once.
		if (!dead) {
			normalBat.SetActive (false);
			swooped = true;
			dead = true;
			swooping = false;
			deadFly.SetActive (true);
			GetComponent<Rigidbody2D>().velocity = new Vector2 (0, 0);
			GetComponent<Rigidbody2D>().gravityScale = 1;
			gameObject.layer = 8;
			GameObject newCoins = Instantiate (coins, transform.position, transform.rotation);
			newCoins.transform.parent = null;
			GetComponent<Rigidbody2D>().fixedAngle = false;
			int newTotalStars = PlayerPrefs.GetInt ("stars");
			// The integer Random.Range excludes its upper bound, so this adds 1 to 4 stars.
			newTotalStars += Random.Range (1, 5);
			PlayerPrefs.SetInt ("stars", newTotalStars);
			Invoke ("gone", 3);
		}
	}

	void gone(){
		gameObject.SetActive (false);
	}
		
}
