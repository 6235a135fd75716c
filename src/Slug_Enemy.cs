/*
 * Handles a slug enemy being hit. Each hit spawns a smash effect and plays a sound. When life runs
 * out, the slug swaps to its flattened look, stops moving and colliding, awards stars, and spawns
 * coins plus an optional drop item. Two seconds later, killer deactivates it.
 */
using UnityEngine;

public class Slug_Enemy : MonoBehaviour {

	
	public int life = 3;
	public bool dead = false;
	public GameObject enemySmash;
	public GameObject star;
	public GameObject normal;
	public GameObject flattend;
	public MonoBehaviour simpleMove;
	public GameObject dropItem;
	
	public GameObject coins;
	
	public AudioClip hitSound;
	public AudioClip starSound;
	
	
	
	/// <summary>
	/// Takes one point of life per call, so with the default of 3 the third call reaches the death
	/// branch.
	/// </summary>
	public void Attack (){
		
		life -= 1;
		
		GameObject smash = Instantiate(enemySmash, transform.position, transform.rotation);
		smash.transform.parent = null;

		AudioSource.PlayClipAtPoint(hitSound, transform.position);

		if (life <= 0) {
			
			gameObject.tag = "Untagged";
			normal.SetActive(false);
			flattend.SetActive(true);
			simpleMove.enabled = false;
			GetComponent<Collider2D>().enabled = false;
			gameObject.layer = 8;

			// A missing "stars" key reads as 0, and the integer Random.Range excludes its upper
			// bound, so each kill adds 1 to 4 stars.
			int gameScore = PlayerPrefs.GetInt("stars");
			gameScore += Random.Range(1, 5);
			PlayerPrefs.SetInt("stars", gameScore);
		

			
			AudioSource.PlayClipAtPoint(starSound, transform.position);

		
			GameObject c = Instantiate (coins, transform.position, transform.rotation);
			
			c.transform.parent = null;
		
			// The delay keeps the flattened sprite visible for two seconds before killer hides the
			// whole object.
			Invoke ("killer", 2f);

			

			if (dropItem != null) {
				
				Instantiate (dropItem, transform.position, transform.rotation);
				
				
			}
		}
	}
	
	/// <summary>
	/// Sets life to 0 so the death branch always runs, killing in one hit whatever life was left.
	/// </summary>
	public void TopAttack (){
		life = 0;
		
		GameObject smash = Instantiate(enemySmash, transform.position, transform.rotation);
		smash.transform.parent = null;
		
		AudioSource.PlayClipAtPoint(hitSound, transform.position);
		if (life <= 0) {
			
			gameObject.tag = "Untagged";
			simpleMove.enabled = false;
			normal.SetActive(false);
			flattend.SetActive(true);
			gameObject.layer = 8;
			GetComponent<Collider2D>().enabled = false;

			int gameScore = PlayerPrefs.GetInt("stars");
			gameScore += Random.Range(1, 5);
			PlayerPrefs.SetInt("stars", gameScore);

			GameObject c = Instantiate (coins, transform.position, transform.rotation);
			c.transform.parent = null;
			AudioSource.PlayClipAtPoint(starSound, transform.position);
			
			Invoke ("killer", 2f);
			
			if (dropItem != null) {
				
				Instantiate (dropItem, transform.position, transform.rotation);
				
				
			}
		}
	}
	
	
	
	public void killer () {
		
		this.gameObject.SetActive(false);
		
	}




}
