using UnityEngine;

public class rigidMover : MonoBehaviour 
{
	
	public float speed;
	
	
	// Use this for initialization
	public rigidMover() {
    speed = 150;
}
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
	}
}
