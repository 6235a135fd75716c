/*
 * An enemy with lifes (default 1). Attack kills it once lifes is 1 or lower and otherwise only
 * subtracts one, with no effect. RocketAttack subtracts four and always spawns enemySmash.
 */
using UnityEngine;

public class lep_Enemy2 : MonoBehaviour {

	public bool dead;
	public GameObject enemySmash;
	public int lifes = 1;


	public void Attack(){
		// Smash spawns only on the killing hit.
		if (lifes <= 1){
			Instantiate(enemySmash, transform.position, transform.rotation);
			gameObject.SetActive(false);
	
		}
		else{
			lifes --;
		}
	}


	public void RocketAttack(){
		lifes -= 4;
		GameObject enemySmash2 = Instantiate(enemySmash, transform.position, transform.rotation);
		enemySmash2.transform.parent = null;
		if (lifes <= 0){
			gameObject.SetActive(false);
		}
	}
}
