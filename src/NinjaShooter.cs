/*
 * Runs a ranged enemy that shares the melee enemy's hit, damage and death handling. On the first
 * raycast sighting it only spawns the smoke bomb. Update counts shotTimer down in seconds and
 * sends Fire to the gun object each time the timer runs out. Death also deactivates the gun.
 */
using UnityEngine;

public class NinjaShooter : MonoBehaviour {
	
	public Animator anim;
	public GameObject enemy;
	public BoxCollider2D fist_L;
	public BoxCollider2D fist_R;
	public BoxCollider2D foot;
	public BoxCollider2D bCol;
	public CircleCollider2D cCol;
	public GameObject[] hitEffects;
	public GameObject dieEffects;
	public GameObject smokeBomb;
	public GameObject gun;
	
	[HideInInspector] public bool hasHit;
	public bool firstTime;
	
	[HideInInspector]
	private bool isDead;
	
	public float life = 100;
	/// <summary>
	/// Seconds between shots; the default of 100 gives about one shot every 100 s.
	/// </summary>
	public float shotTimer = 100;
	/// <summary>
	/// Copy of the interval taken in Start, so later changes to shotTimer do not change the reset
	/// value.
	/// </summary>
	private float shotTimerRestart;
	public GameObject player;
	public GameObject theEnemy;
	public GameObject flipper;
	public float damping = 1.0f;
	public float playerDistance = 450f;
	
	
	public AudioClip hitSound;
	
	public EnemyAI enemyAI;
	
	// Use this for initialization
	void Start ()
	{
		bCol = enemy.GetComponent<BoxCollider2D>();
		cCol = enemy.GetComponent<CircleCollider2D>();
		
		CannotHurt();
		
		shotTimerRestart = shotTimer;
	}
	
	void FixedUpdate ()
	{
			
			RaycastHit2D hitPlayer = Physics2D.Raycast(transform.position, Vector2.left, playerDistance);
			// Unlike the melee enemy, a sighting here does not touch enemyAI.cantMove or any
			// animation trigger.
			if (hitPlayer.collider != null && hitPlayer.collider.tag == "Player" && isDead ==false)
			{
				Debug.DrawRay(transform.position, Vector2.left, Color.red,playerDistance,false);
				
				if (firstTime == false)
				{
					
					firstTime = true;
					Instantiate(smokeBomb,transform.position,Quaternion.identity);
					
				}
			}
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Updating for hit and enemy died
		if (life <= 0 && isDead == false)
		{
			life = 0;
			isDead = true;
			CannotHurt();
			Instantiate(dieEffects,transform.position,Quaternion.identity);
			enemyAI.cantMove = true;
			flipper.SetActive(false);
			gun.SetActive(false);
			theEnemy.gameObject.layer = 23;
			
			// r is 0 or 1, choosing between the two KO triggers.
			int r = Random.Range(0,2);
			if (r == 0)
			{anim.SetTrigger("KO");}
			else
			{anim.SetTrigger("KO2");}
		}	
		
		//Ninja has a gun now-- shooting!
		
		shotTimer -= 1 * Time.deltaTime;
		
				// The timer resets to the full interval and drops any overshoot below zero, so
				// each cycle lasts at least shotTimerRestart seconds.
				if (shotTimer <= 0)
				{
					shotTimer = shotTimerRestart;
					
					// DontRequireReceiver avoids an error when nothing on the gun handles Fire.
					gun.SendMessage("Fire",SendMessageOptions.DontRequireReceiver);
					
					
					
				}
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.GetComponent<Collider2D>().tag == "Bullet" && hasHit == false && isDead == false)
		{
			hasHit = true;
			anim.SetTrigger("Hit");
			print("Has Hit");
			Invoke("resetHit",0.5f);
			
			// 75 to 100 damage per hit, so two hits always kill from 100 life.
			Damadge(Random.Range(75f,100f));
			
			Instantiate(hitEffects[Random.Range(0,hitEffects.Length)],transform.position,Quaternion.identity);
			AudioSource.PlayClipAtPoint(hitSound,transform.position);
			 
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
	
	void CanHurt ()
	{
		fist_L.enabled = true;
		fist_R.enabled = true;
		foot.enabled = true;
	}
	
	void CannotHurt ()
	{
		fist_L.enabled = false;
		fist_R.enabled = false;
		foot.enabled = false;
	}
}
