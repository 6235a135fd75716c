/*
 * Turns this object toward the object tagged Player and, within a middle distance band, also moves
 * it forward. Start looks the target up by tag, so one must exist at that point. Between range and
 * range2 it only turns. Between stop and range it turns and advances along its own forward axis.
 * At or below stop it only turns.
 */
using UnityEngine;

public class SimpleFollow : MonoBehaviour 
{
   public Transform target;
   
   public int moveSpeed = 3;
   public int rotationSpeed = 3;
   public float range = 10f;
   public float range2 = 10f;
   public float stop;
   
   public Transform myTransform;
   
   void Awake()
   {
      myTransform = transform;
   }
   
   // Use this for initialization
   void Start () 
   {
      target = GameObject.FindWithTag("Player").transform;
   }
   
   // Update is called once per frame
   void Update () 
   {
      float dist = Vector3.Distance(myTransform.position, target.position);
      
      if (dist <= range2 && dist >= range)
      {
         // The Slerp fraction is rotationSpeed times the frame time. At 3 and a 0.02 s frame, it
         // closes 6% of the remaining angle each frame.
         myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                  Quaternion.LookRotation(target.position - myTransform.position),
                        rotationSpeed * Time.deltaTime);
      }
      else if(dist<=range && dist>stop)
      {
         myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                  Quaternion.LookRotation(target.position - myTransform.position),
                        rotationSpeed * Time.deltaTime);
         
         myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
      }
      else if(dist<=stop)
      {
	  	 myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                  Quaternion.LookRotation(target.position - myTransform.position),
                        rotationSpeed * Time.deltaTime);
      }
   }
}
