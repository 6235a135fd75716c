/*
 * A box that pays out once. lep_Mover sends HitBox when it collides with a collider tagged "Box".
 * The first hit shows the star and empty objects, plays starSound, schedules hideStar and adds one
 * to the saved "stars" total. It then deactivates the box.
 */
using UnityEngine;

public class lep_Box : MonoBehaviour {

	public Animator boxanim;
	public GameObject player;
	public GameObject star;
	public GameObject empty;
	public bool beenHit;
	public AudioClip starSound;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	
	}
	
	public void HitBox () {
		// beenHit makes any later HitBox call do nothing.
		if (!beenHit){
			beenHit = true;
			star.SetActive(true);
			empty.SetActive(true);
			AudioSource.PlayClipAtPoint(starSound, transform.position);
			Invoke("hideStar", 2.5f);
			int totalStars = PlayerPrefs.GetInt("stars");
			totalStars++;
			PlayerPrefs.SetInt("stars", totalStars);
			gameObject.SetActive(false);
		}
		else{}
	}

	public void hideStar(){
		star.SetActive(false);
	}
}
