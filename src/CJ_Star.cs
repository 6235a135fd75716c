/*
 * A collectible star that, when the player touches it, adds one to the saved "stars" count, plays
 * a random clip and hides itself until resetStars shows it again.
 */
using UnityEngine;

public class CJ_Star : MonoBehaviour {

	public AudioClip[] starSound;
	public SpriteRenderer thisRend;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.GetComponent<Collider2D> ().tag == "Player") {

			// The saved count is read, incremented and written back, and a missing key reads as 0.
			int stars = PlayerPrefs.GetInt ("stars");
			stars++;
			PlayerPrefs.SetInt ("stars", stars);

			AudioSource.PlayClipAtPoint (starSound [Random.Range (0, starSound.Length)], transform.position); 
			gameObject.GetComponent<Collider2D>().enabled = false;
			gameObject.SetActive(false);
		}
	}

	public void resetStars()
	{
		thisRend.enabled = true;
		gameObject.GetComponent<Collider2D>().enabled = true;
		gameObject.SetActive(true);
	}
}
