/*
 * On touching a Ground-tagged collider, sets the z component of this object's rotation quaternion
 * to zero; leaving Ground re-enables its 2D collider.
 */
using UnityEngine;

public class rotReset : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.collider.tag == "Ground"){
			Quaternion rotation = gameObject.transform.rotation;
			rotation.z = 0;
			gameObject.transform.rotation = rotation;
		}
	}
	
	void OnCollisionExit2D(Collision2D col)
	{
		if(col.collider.tag == "Ground")
			gameObject.GetComponent<Collider2D>().enabled = true;
	}
}
