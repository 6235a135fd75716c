using UnityEngine;

public class WaterKiller : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs every physics step while overlapping, so the 100 damage repeats until the object
	/// leaves.
	/// </summary>
	void OnTriggerStay2D (Collider2D col)
	{
		//Kill everything in water!
		if (col.transform.tag == "Player")
		{
			col.gameObject.SendMessage("ReduceLife",100f);
		}	
		
		if (col.transform.tag == "Enemy")
		{
			col.gameObject.SendMessage("Damadge",100f);	
		}	
		
		if (col.transform.tag == "Spike")
		{
			col.gameObject.SetActive(false);	
		}	
		
	}
}
