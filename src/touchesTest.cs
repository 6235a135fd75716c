using UnityEngine;

public class touchesTest : MonoBehaviour 
{
   
   // Use this for initialization
   void Start () 
   {
   }
   
   // Update is called once per frame
   void Update () 
   {
      if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) 
         print("BEGAN TOUCH");
      if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) 
         print("ENDED TOUCH");
   }
}
