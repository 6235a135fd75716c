/*
 * Destroys enemies that enter this trigger, matching them by exact object name, leaving a matching
 * death effect and playing the hit sound at the shield's own position. shieldFlash runs the Flash
 * animation and turns the whole shield object off three seconds later.
 */
using UnityEngine;

public class Shield : MonoBehaviour {
	public Animator anim;
	public GameObject enemyDead;
	public GameObject redEnemyDead;
	public GameObject zombieDead;
	public AudioClip hit_Sound;

	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		// A component's name is its game object's name, so a renamed enemy slips past these
		// checks; ENEMY and ENEMY2 both leave the red death effect.
		if(col.GetComponent<Collider2D>().name == "ENEMY"){
			Instantiate(redEnemyDead, col.transform.position, col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}
		if(col.GetComponent<Collider2D>().name == "ENEMY2"){
			Instantiate(redEnemyDead, col.transform.position, col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}
		if(col.GetComponent<Collider2D>().name == "ENEMY3"){
			Instantiate(enemyDead, col.transform.position, col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}
		// ENEMYZ and Zombie Box both leave the zombie death effect.
		if(col.GetComponent<Collider2D>().name == "ENEMYZ"){
			Instantiate(zombieDead, col.transform.position, col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}
		if(col.GetComponent<Collider2D>().name == "Zombie Box"){
			Instantiate(zombieDead, col.transform.position, col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}
	}

	void shieldFlash(){
		anim.SetTrigger("Flash");
		Invoke ("shieldOff",3);
	}
	void shieldOff(){
		gameObject.SetActive(false);
	}

}
