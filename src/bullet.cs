using UnityEngine;
 
 public class bullet : MonoBehaviour {
     
      public float speed = 1f;
     
     // Use this for initialization
     void Start () {
         
     }
     
     // Update is called once per frame
     void Update () {
     	transform.Translate(new Vector3(speed * Time.deltaTime, 0,0), Space.Self);
    }

	void OnCollisionEnter2D (Collision2D col) 
	{
	    if (col.collider.tag == "Border")
	        Destroy (this.gameObject);
	}
    
 }
