/*
 * Makes a flying enemy swoop when the player stays in its trigger. It moves down at speed 2 for
 * one second, then up for one second, then stops. Update turns the two phase flags into velocity
 * every frame. Attack drops a corpse and coins, adds 1 to 4 to the saved "stars" total, and hides
 * the enemy.
 */
using UnityEngine;

public class Fly_Enemy : MonoBehaviour {
	public bool swooping;
	public bool swoopingUp;
	public GameObject deadFly;
	public GameObject coins;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if(swooping)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(0f , -2f);
		}

		if(swoopingUp)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(0f , 2f);
		}
	}

	void OnTriggerStay2D (Collider2D col)
	{
		// Both flags must be false, so repeated stay calls during a swoop don't restart the
		// timers.
		if(col.GetComponent<Collider2D>().tag == "Player" && !swooping && !swoopingUp)
		{
			swoop();
		}
	}

	void swoop ()
	{
		swooping = true;
		Invoke("CancelSwoop", 1f);
	}

	void swoopUp ()
	{
		swoopingUp = true;
		Invoke("CancelSwoopUp", 1f);
	}

	void CancelSwoopUp ()
	{
		GetComponent<Rigidbody2D>().velocity = new Vector2(0f , 0f);
		swoopingUp = false;
	}
	
	void CancelSwoop ()
	{
		swooping = false;
		swoopUp();
	}

	void Attack ()
	{
		Instantiate(deadFly, transform.position, transform.rotation);
	GameObject newCoins = Instantiate(coins,transform.position,transform.rotation);
		newCoins.transform.parent = null;
		int totalCoins = PlayerPrefs.GetInt ("stars");
		// The integer Random.Range excludes its upper bound, so this adds 1 to 4.
		totalCoins += Random.Range (1, 5);
		PlayerPrefs.SetInt ("stars", totalCoins);
		gone();
	}

	void gone ()
	{
		this.gameObject.SetActive(false);
	}
}
