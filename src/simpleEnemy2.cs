using UnityEngine;

public class simpleEnemy2 : MonoBehaviour {
	private float Xpos;
	private float Ypos;
	private bool max;
	public bool Vert; // is it vertical
	public bool Horz; // is it horizontal
	public float maxAmount; // how far does it go
	public float step; // how fast is it
	public GameObject enemy; // does this thing go
	
	// Use this for initialization
	void Start () {
		Xpos = transform.position.x;
		Ypos = transform.position.y;
	}
	
	// Update is called once per frame when physics are updated
	void FixedUpdate () {

		if(Vert)
		{
			if(gameObject.transform.position.y <= Ypos - maxAmount)
				max = true;
			else if(gameObject.transform.position.y >= Ypos)
				max = false;
		}

		if(Vert)
		{
			Vector3 position = gameObject.transform.position;
			if(!max)
			position.y -= step;
			else
			position.y += step;
			gameObject.transform.position = position;
		}

		if(Horz)
		{
			if(gameObject.transform.position.x <= Xpos - maxAmount)
				max = true;
			else if(gameObject.transform.position.x >= Xpos)
				max = false;
		}

		if(Horz)
		{
			Vector3 position = gameObject.transform.position;
			if(!max)
			position.x -= step;
			else
			position.x += step;
			gameObject.transform.position = position;
		}
	}
}
