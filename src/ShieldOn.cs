/*
 * Shield pickup: a Player-tagged touch while untripped sends shieldOn to that object, then hides
 * shieldObj's sprite and this collider until timer runs out.
 */
using UnityEngine;

public class ShieldOn : MonoBehaviour {

	public AudioClip PU_Sound;
	public SpriteRenderer thisRend;
	public GameObject shieldObj;
	public bool tripped = false;
	public float timer = 5;
	public float resetTime = 5;

	// Use this for initialization
	void Start () {
		thisRend = shieldObj.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if (tripped == true){
			timer-=1*Time.deltaTime;
		}
		// Timer only falls while tripped; with 5, pickup reappears about five seconds later and
		// timer refills.
		if (timer <= 0){
			tripped = false;
			timer = resetTime;
			thisRend.enabled = true;
			GetComponent<Collider2D>().enabled = true; 
		}
	}
	void OnTriggerEnter2D (Collider2D col){
		if(col.GetComponent<Collider2D>().tag == "Player" & !tripped){
			print ("Picked up shield");
			tripped = true;
			col.SendMessage("shieldOn");
			AudioSource.PlayClipAtPoint(PU_Sound, transform.position);
			thisRend.enabled = false;	
			GetComponent<Collider2D>().enabled = false; 
		}
	}
}
