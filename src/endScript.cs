using UnityEngine;

public class endScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D col){
		if (col.GetComponent<Collider2D>().tag == "Player"){
			gameObject.SetActive(false);
		}
	}
}
