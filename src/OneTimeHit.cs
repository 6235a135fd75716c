using UnityEngine;

public class OneTimeHit : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnCollisionEnter2D (Collision2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			// Each new contact deals 25 damage, and the player needs a ReduceLife receiver.
			col.gameObject.SendMessage("ReduceLife", 25f);
		}
	}
}
