/*
 * Moves the target a fixed speed per frame on each axis where the current mouse position differs
 * from the point where the current press began, which gives a joystick-like drag. locked marks
 * that the press origin has been recorded and is cleared on release.
 */
using UnityEngine;

public class basicController : MonoBehaviour 
{
   public Vector3 mousePos;
   public Vector3 mousePosOnClick;
	
   
   public Transform target;
	
   public bool locked;
   public float speed = 3f;
   
   void Start () 
   {
   }
   
   void Update () 
   {
   	  mousePos = Input.mousePosition;
      // Clearing locked on release means the next press records a fresh origin instead of reusing
      // the old one.
      if(Input.GetMouseButtonUp(0))
         locked = false;
      if(Input.GetMouseButton(0))
      {	
	  	 if(!locked)
		 {
	     	locked = true;
	     	mousePosOnClick = Input.mousePosition;
		 }
         // The step is per frame and not scaled by time or drag distance. With speed 3 the target
         // moves 3 units on that axis every frame the pointer is past the origin.
         if (mousePos.y > mousePosOnClick.y)
         {   
			Vector3 targetPosition = target.transform.position;
			targetPosition.y += speed;
			target.transform.position = targetPosition;
			print("MOVING UP");
         }
         if(mousePos.y < mousePosOnClick.y)
         {			
			Vector3 targetPosition = target.transform.position;
			targetPosition.y -= speed;
			target.transform.position = targetPosition;
			print("MOVING Down");
         }
		 if (mousePos.x > mousePosOnClick.x)
         {   
			Vector3 targetPosition = target.transform.position;
			targetPosition.x += speed;
			target.transform.position = targetPosition;
			print("MOVING Left");
         }
         if(mousePos.x < mousePosOnClick.x)
         {			
			Vector3 targetPosition = target.transform.position;
			targetPosition.x -= speed;
			target.transform.position = targetPosition;
			print("MOVING Right");
         }
      }
   }
}
