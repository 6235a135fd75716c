/*
 * On the first player contact, this pickup adds time and/or 25 life through the main UI script,
 * spawns an effect, plays a sound and hides itself.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour 
{
	public bool isTime;
	public bool isHealth;
	public float TimeToAdd = 25f;
	private bool haveHit;
	public GameObject effect;
	public UI_Script UIScript;
	public AudioClip itemSound;
	
	// Use this for initialization
	void Start () 
	{
		UIScript = GameObject.FindGameObjectWithTag("MainUI").GetComponent<UI_Script>();
	}
	
	void OnTriggerStay2D(Collider2D col)
	{
		if(col.transform.tag == "Player" && !haveHit)
		{
			// This is set first because the stay callback repeats every physics step while the
			// colliders overlap.
			haveHit = true;
			if(isTime)
			{
			UIScript.AddTime(TimeToAdd);
			}
			if(isHealth)
			{
				UIScript.life += 25f;
			}
			Instantiate(effect, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint(itemSound, transform.position);
			this.gameObject.SetActive(false);
		}
	}
}
