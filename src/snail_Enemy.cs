/*
 * Handles a snail enemy being hit. Each hit spawns a smash effect and plays a sound. On death, the
 * snail leaves a shell object and coins in its place, awards stars and deactivates itself at once.
 */
using UnityEngine;




public class snail_Enemy : MonoBehaviour
{


	public int life = 3;
	
	public bool dead = false;
	public GameObject enemySmash;

	public GameObject star;
	public GameObject shell;
	public GameObject coins;

	public AudioClip hitSound;
	public AudioClip starSound;

	/// <summary>
	/// Removes one life per call, so with the default of 3 the third hit reaches the death branch.
	/// </summary>
	public void Attack (){

		life -= 1;

		
		GameObject smash = Instantiate(enemySmash, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(hitSound, transform.position);
		smash.transform.parent = null;

		
		if (life <= 0) {
			GameObject newShell = Instantiate(shell, transform.position, transform.rotation);
			newShell.transform.parent = null;

			GameObject c = Instantiate (coins, transform.position, transform.rotation);
			c.transform.parent = null;

			// Adds 1 to 4 stars to the saved total, since the integer Random.Range excludes its
			// upper bound.
			int gameScore = PlayerPrefs.GetInt("stars");
			gameScore += Random.Range(1, 5);
			PlayerPrefs.SetInt("stars", gameScore);

			AudioSource.PlayClipAtPoint(starSound, transform.position);

			this.gameObject.SetActive(false);

		}
	}

	/// <summary>
	/// Forces life to 0, so a single call always runs the death branch.
	/// </summary>
	public void TopAttack (){

		life = 0;
		
		GameObject smash = Instantiate(enemySmash, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(hitSound, transform.position);
		smash.transform.parent = null;
		
		if (life <= 0) {
			GameObject newShell = Instantiate(shell, transform.position, transform.rotation);
			newShell.transform.parent = null;

			GameObject c = Instantiate (coins, transform.position, transform.rotation);
			c.transform.parent = null;

			int gameScore = PlayerPrefs.GetInt("stars");
			gameScore += Random.Range(1, 5);
			PlayerPrefs.SetInt("stars", gameScore);
			
			AudioSource.PlayClipAtPoint(starSound, transform.position);

			this.gameObject.SetActive(false);
			
		}
	}
	
}
