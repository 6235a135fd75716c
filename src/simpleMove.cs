/*
 * Drifts this object at one unit per second along each axis whose flag is set. Opposite flags
 * cancel each other, and two perpendicular flags give a diagonal of about 1.41 units per second.
 */
using UnityEngine;

public class simpleMove : MonoBehaviour 
{
	public bool up;
	public bool down;
	public bool left;
	public bool right;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(up)
		{
		Vector3 position = gameObject.transform.position;
		position.y += 1 * Time.deltaTime;
		gameObject.transform.position = position;
		}
		if(down)
		{
		Vector3 position = gameObject.transform.position;
		position.y -= 1 * Time.deltaTime;
		gameObject.transform.position = position;
		}
		if(right)
		{
		Vector3 position = gameObject.transform.position;
		position.x += 1 * Time.deltaTime;
		gameObject.transform.position = position;
		}
		if(left)
		{
		Vector3 position = gameObject.transform.position;
		position.x -= 1 * Time.deltaTime;
		gameObject.transform.position = position;
		}
	}
}
