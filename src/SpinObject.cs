/*
 * Spins the referenced object about world axes at speed degrees per second, once for each
 * direction flag that is set. Start and OnDisable reset its rotation to identity. spinLeft and
 * stopSpining switch only the left flag on and off.
 */
using UnityEngine;

public class SpinObject : MonoBehaviour 
{
	public GameObject gameobject;
	public int speed = 25;
	public bool up = true;
	public bool down;
	public bool left;
	public bool right;
	public bool fwd;
	public bool back;
	
	
	 // Use this for initialization
   void Start () 
   {
      gameobject.transform.rotation = Quaternion.identity;//quaternion for zero rotation on a gameobject for relative rotation
   }
   
   // Update is called once per frame
   void Update () 
   {
	 // Flags add together. With up and down both set they cancel out, while up plus left turns
	 // about both y and z each frame. At speed 25 and a 0.02 s frame, each step is 0.5 degrees.
	 if(up)gameobject.transform.Rotate(Vector3.up * speed * Time.deltaTime,Space.World);
	 if(down)gameobject.transform.Rotate(-Vector3.up * speed * Time.deltaTime,Space.World);
	 if(right)gameobject.transform.Rotate(Vector3.forward * speed * Time.deltaTime,Space.World);
	 if(left)gameobject.transform.Rotate(-Vector3.forward * speed * Time.deltaTime,Space.World);
	 if(fwd)gameobject.transform.Rotate(Vector3.left * speed * Time.deltaTime,Space.World);
	 if(back)gameobject.transform.Rotate(-Vector3.left * speed * Time.deltaTime,Space.World);
   }
   
   public void spinLeft()
   {
      left = true;
	  print("spinning");
   }

   public void stopSpining()
   {
	  left = false;
	  print("NOT spinning");
   }
   void OnDisable() 
   {
      gameobject.transform.rotation = Quaternion.identity;
   }
}
