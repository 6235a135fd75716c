/*
 * Each time a Player-tagged collider enters, the PlayerPosition-tagged transform moves to this
 * checkpoint, the checkpoint switches to layer 8 and a sound plays.
 */
using UnityEngine;

public class checkPoint : MonoBehaviour {
	
	public Transform playerPosition;
	
	public AudioClip CPSound;
	
	// Use this for initialization
	void Start () 
	{
		playerPosition = GameObject.FindGameObjectWithTag("PlayerPosition").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.GetComponent<Collider2D>().tag == "Player")
		{
			playerPosition.position = transform.position;
			
			gameObject.layer = 8;
			
			AudioSource.PlayClipAtPoint(CPSound,transform.position);
		}
		
	}
}
