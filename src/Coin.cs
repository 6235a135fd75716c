/*
 * When the player enters this trigger, adds one coin through the UI script tagged MainUI, spawns
 * an effect and hides the coin.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	public UI_Script UIScript;
	public GameObject coinEffect;
	public AudioClip coinSound;

	// Use this for initialization
	void Start () {
		UIScript = GameObject.FindGameObjectWithTag("MainUI").GetComponent<UI_Script>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			UIScript.AddCoin(1);
			Instantiate (coinEffect, transform.position, transform.rotation);
			gameObject.SetActive (false);	
		}
	}
}
