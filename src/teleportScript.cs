/*
 * When anything tagged Player enters this trigger, moves the object assigned to player to
 * teleportArea_01 and plays a sound at the entrance.
 */
using UnityEngine;

public class teleportScript : MonoBehaviour {

	public Transform teleportArea_01;
	public Transform player;
	public AudioClip teleportSound;
	
	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col) {
	
		if (col.GetComponent<Collider2D>().tag == "Player") {

			player.transform.position = teleportArea_01.transform.position;
			AudioSource.PlayClipAtPoint(teleportSound, transform.position);
		}
	}
}
