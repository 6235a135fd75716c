/*
 * The first time the player stays in this trigger, activates the boss and plays its optional
 * sound. bossOn blocks repeats.
 */
using UnityEngine;

public class BossTrigger : MonoBehaviour {
	public bool bossOn;
	public GameObject boss;
	public AudioClip bossApearSound;

	void OnTriggerStay2D(Collider2D col){
		if (col.GetComponent<Collider2D>().tag == "Player" && !bossOn) {
			bossOn = true;
			boss.SetActive (true);
			if(bossApearSound != null)
			AudioSource.PlayClipAtPoint(bossApearSound, transform.position);
		}
	}
}
