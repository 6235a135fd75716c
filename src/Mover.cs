/*
 * Drags the object by the first touch's per-frame movement, scaled by speed and frame time, while
 * that finger is moving.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{
	public float speed = 0.1f;

	public void Update ()	
	{
	if (Input.touchCount > 0)
	 {
	 if(Input.GetTouch(0).phase == TouchPhase.Moved)
	   		 {
				 Vector2 touch = Input.GetTouch(0).deltaPosition;
	    transform.Translate(touch.x * speed * Time.deltaTime, touch.y * speed * Time.deltaTime, 0);
		    }
	    }
	}
}
