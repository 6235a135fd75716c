/*
 * Rotates this object about the z axis so its local up axis points at a point derived from the
 * target, but only while the static canFollow flag is false. follow and notFollow toggle that flag
 * for every instance.
 */
using UnityEngine;

public class lookAt2D : MonoBehaviour
{

	public Transform target;
    public float damping = 1;
    public static bool canFollow;

	void Update () {
		if (!canFollow) {
			Vector3 screenPos = Camera.main.ScreenToWorldPoint (target.position);
			Vector3 dir = screenPos - (transform.position * damping);
			dir.Normalize ();
			// Atan2 gives the direction in degrees. Subtracting 90 makes the sprite's up axis face
			// it: dir (0,1) gives 90, which becomes a rotation of 0.
			float angle = Mathf.Atan2 (dir.y, dir.x) * 180 / Mathf.PI;
			transform.rotation = Quaternion.Euler (0, 0, angle - 90);
		}
	}

    public void follow() {
        canFollow = false;
    }

    public void notFollow() {
        canFollow = true;
    }
}
