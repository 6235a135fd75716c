/*
 * Makes the player's and enemies' colliders triggers while they overlap this zone, and solid again
 * when they leave, so they can pass through it.
 */
using UnityEngine;

public class FieldTopFix : MonoBehaviour {

	private void OnTriggerEnter2D (Collider2D col) {
		FixGameObjectPosition (col, true);
	}

	private void OnTriggerStay2D (Collider2D col) {
		FixGameObjectPosition (col, true);
	}

	private void OnTriggerExit2D (Collider2D col) {
		FixGameObjectPosition (col, false);
	}

	private void FixGameObjectPosition (Collider2D col, bool triggerEnabled) {
		if (col.gameObject.tag.Equals ("Player")) {
			MyPlayerController playerScript = col.gameObject.GetComponent<MyPlayerController> ();
			playerScript.PlayerPolygonCollider.isTrigger = triggerEnabled;
		}

		// Enemies are found by layer name, but those tagged EnemyBouncing keep their collider as
		// it is.
		if (LayerMask.LayerToName (col.gameObject.layer).Equals ("Enemy") &&
		    !col.gameObject.tag.Equals ("EnemyBouncing")) {
			EnemyMoveAutoScript enemyMoveAutoScript = col.gameObject.GetComponent<EnemyMoveAutoScript> ();
			enemyMoveAutoScript.EnemyTriggerCollider.isTrigger = triggerEnabled;
		}
	}
}
