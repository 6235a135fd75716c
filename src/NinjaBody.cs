/*
 * Receives hits on the player's body. A trigger tagged "EBParts" costs 15 life, spawns an effect
 * at the attacker and calls CScript.TakeHit. Further hits are then ignored for half a second,
 * until UnHit clears the flag.
 */
using UnityEngine;

public class NinjaBody : MonoBehaviour {


	public UI_Script UIScript;
	public bool lookingRight;
	public bool hit;
	public GameObject hitEffect;
	public controllerScript CScript;

	// Use this for initialization
	void Start () {
		UIScript = GameObject.FindGameObjectWithTag("MainUI").GetComponent<UI_Script>();
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.GetComponent<Collider2D>().tag == "EBParts" && !hit)
		{
			Instantiate(hitEffect, col.transform.position, Quaternion.identity);
			UIScript.life -= 15f;
			CScript.TakeHit ();
			hit = true;
			Invoke("UnHit", 0.5f);
		}
	}
	public void UnHit ()
	{
		hit = false;
	}
}
