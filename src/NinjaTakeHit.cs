/*
 * Tracks a character's life: every frame it copies life into the slider. Colliders tagged EBParts
 * do 5 damage each, with a 0.5 s lockout between hits, and life at zero plays one of two KO
 * triggers once.
 */
using UnityEngine;
using UnityEngine.UI;

public class NinjaTakeHit : MonoBehaviour {
	
	public Animator anim;
	public GameObject enemy;
	
	[HideInInspector] public bool hasHit;
	
	[HideInInspector]
	private bool isDead;
	
	public float life = 100;
	
	public Slider lifeSlider;
	
	// Use this for initialization
	void Start ()
	{
		lifeSlider.value = life;
	}
	
	// Update is called once per frame
	void Update ()
	{
		lifeSlider.value = life;
		//Updating for hit and enemy died
		if (life <= 0 && isDead == false)
		{
			life = 0;
			isDead = true;
			int r = Random.Range(0,2);
			if (r == 0)
			{anim.SetTrigger("KO");}
			else
			{anim.SetTrigger("KO2");}
		}	
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "EBParts" && hasHit == false && isDead == false)
		{
			hasHit = true;
			anim.SetTrigger("Hit");
			print("Has Hit");
			
			Invoke("resetHit",0.5f);
			
			// From 100 life it takes 20 accepted hits to reach 0, and the lockout allows about two
			// hits per second.
			Damadge(5f);
		}
	}
	
	//Damage enemy
	public void Damadge (float dmg)
	{
		life-=dmg;
	}
	
	void resetHit ()
	{
		hasHit = false;
	}

}
