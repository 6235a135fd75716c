/*
 * When the player touches it, adds one to the static lep_inGameUI.gems count, plays keySound and
 * deactivates itself.
 */
using UnityEngine;

public class gemScript : MonoBehaviour {

	public AudioClip keySound;

	void Start () {
	
	}

	void OnTriggerEnter2D (Collider2D col){
	if (col.GetComponent<Collider2D>().tag == "Player"){
			lep_inGameUI.gems ++;
			AudioSource.PlayClipAtPoint(keySound, transform.position);
			gameObject.SetActive(false);
		}
	}
}
