/*
 * On player contact, adds one to lep_inGameUI.key, which doorScript compares with keysNeeded, then
 * plays keySound and deactivates.
 */
using UnityEngine;

public class keyScript : MonoBehaviour {

	public AudioClip keySound;

	void Start () {
	
	}

	void OnTriggerEnter2D (Collider2D col){
	if (col.GetComponent<Collider2D>().tag == "Player"){
			lep_inGameUI.key ++;
			AudioSource.PlayClipAtPoint(keySound, transform.position);
			gameObject.SetActive(false);
		}
	}
}
