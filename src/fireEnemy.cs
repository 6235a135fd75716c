/*
 * Handles an enemy that takes damage. Attack removes one life and RocketAttack removes four, and
 * each hit spawns an enemySmash effect. Once life drops to zero or below, the enemy spawns a star
 * and adds one to the saved "stars" total. It then plays starSound and deactivates itself. With
 * the default of 3 lives, one rocket or three normal attacks are enough.
 */
using UnityEngine;

public class fireEnemy : MonoBehaviour {

	public bool dead;
	public GameObject enemySmash;
	public GameObject star;
	public int life = 3;
	public AudioClip hitSound;
	public AudioClip starSound;

	public void Attack(){
		life--;
		GameObject enemySmash2 = Instantiate(enemySmash, transform.position, transform.rotation);
		enemySmash2.transform.parent = null;
		if (life <= 0){
			GameObject star2 = Instantiate(star, transform.position, transform.rotation);
			star2.transform.parent = null;
			// GetInt returns 0 when "stars" is missing, so the first star saves 1.
			int totalStars = PlayerPrefs.GetInt("stars");
			totalStars++;
			PlayerPrefs.SetInt("stars", totalStars);
			AudioSource.PlayClipAtPoint(starSound, transform.position);
			gameObject.SetActive(false);
		}
	}

	
	public void RocketAttack(){
		life -= 4;
		GameObject enemySmash2 = Instantiate(enemySmash, transform.position, transform.rotation);
		enemySmash2.transform.parent = null;
		if (life <= 0){
			GameObject star2 = Instantiate(star, transform.position, transform.rotation);
			star2.transform.parent = null;
			int totalStars = PlayerPrefs.GetInt("stars");
			totalStars++;
			PlayerPrefs.SetInt("stars", totalStars);
			AudioSource.PlayClipAtPoint(starSound, transform.position);
			gameObject.SetActive(false);
		}
	}
}
