using UnityEngine;

/// <summary>
/// A stomp platformer enemy; FieldTopFix switches its trigger collider between trigger and solid.
/// </summary>
public class EnemyMoveAutoScript : MonoBehaviour {

	public Collider2D EnemyTriggerCollider;
}
