/*
 * Each frame eases the camera toward the spot that puts the "Player"-tagged object at half the
 * viewport width and 40% of its height. SmoothDamp keeps its running velocity in the field between
 * frames.
 */
using UnityEngine;

public class CamFollow2D : MonoBehaviour
{
	public float dampTime = 0.3f;
	private Vector3 velocity = Vector3.zero;
	public Transform target;

	public void Start ()
	{
		target = GameObject.FindGameObjectWithTag("Player").transform;
	   
	}
	
	public void Update ()
	{
		if (target) {
			Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.position);
			Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.4f, point.z));
			Vector3 destination = transform.position + delta;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
}
