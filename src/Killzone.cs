using UnityEngine;

public class Killzone : MonoBehaviour {

	//When something hits the trigger
	void OnTriggerEnter2D(Collider2D col) {
		// Only shots are removed here. Everything else passes through.
		if (col.gameObject.tag.Equals("Shot")) {
			//Destroys object
			Destroy(col.gameObject);
		}
	}
}
