using UnityEngine;

public class rigidMover : MonoBehaviour 
{
	
	public float speed = 150;
	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
	}
}
