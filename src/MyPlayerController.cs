using UnityEngine;

/// <summary>
/// The stomp platformer's player; FieldTopFix switches its polygon collider between trigger and
/// solid.
/// </summary>
public class MyPlayerController : MonoBehaviour {

	public PolygonCollider2D PlayerPolygonCollider;
}
