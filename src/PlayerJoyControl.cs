/*
 * While the left mouse button is held, shifts this object each frame by the raw mouse axis deltas,
 * applying the vertical part before the horizontal part.
 */
using UnityEngine;

public class PlayerJoyControl : MonoBehaviour
{
   public float speed = 10.0f;
   
   void Update()
   {
		//x axis
		float x = Input.GetAxis("Mouse X");
		//y axis
		float y = Input.GetAxis("Mouse Y");
		if (Input.GetMouseButton(0))
		{
			if(y > 0)
			{
				print("Moving Up");
				transform.Translate(new Vector2(0,y));
			}
			if(y < 0)
			{
				print("Moving Down");
				transform.Translate(new Vector2(0,y));
			}
			if(x > 0)
			{
				print("Moving Left");
				transform.Translate(new Vector2(x,0));
			}
			if(x < 0)
			{
				print("Moving Right");
				transform.Translate(new Vector2(x,0));
			}
		}
   }
}
