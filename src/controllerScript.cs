/*
 * Drives the 2D player: input methods set direction and jump flags, FixedUpdate runs the ground
 * check and turns those flags into Rigidbody2D velocity, and Update runs the punch combo, shot
 * timer and jump impulse. Other scripts call its public methods, often by SendMessage, to change
 * speed, jump force, weapon and cooldowns, and the sign script sets inASign and consumes readSign.
 * Life is kept on the UI_Script found by the MainUI tag.
 */
using UnityEngine;

public class controllerScript : MonoBehaviour {
	
	public float maxSpeed = 10f;
	bool facingRight = true;

	bool hit = true;
	public bool goingDown = true;
	public bool goingUp = true;

	float shotTimer;
	public float jumpForce = 700f;
	public float shotTimerCounter = 0.5f;
	public float groundRadious = 0.4f;
	public bool lockJump;
	float move;
	bool isShooting;
	bool moveLeft;
	bool moveRight;
	bool jumping;
	bool canBomb;
	bool doubleJump;
	bool coolDown;
	public bool grounded;
	bool dead;
	bool ended;
	float invincibletimer = 5f;
	/// <summary>
	/// Starts at 2 but is reset to 1 after each combo, so the first combo runs about a second
	/// longer than later ones.
	/// </summary>
	float attacktimer = 2f;
	public bool invinsibleIsOn;
	public bool weapon_1;
	public bool weapon_2;
	public bool weapon_3;
	public bool infiniteAmmo;

	public bool inASign;
	public bool readSign;

	public bool firstPunch;
	public bool secondPunch;
	public bool kick;

	public BoxCollider2D fist_L;
	public BoxCollider2D fist_R;
	public BoxCollider2D foot;

	public Animator ninjaAnim;

	public GameObject gun;
	public GameObject bomb;
	public GameObject playerSmash;

	public Transform groundCheck;
	
	public AudioClip hitSound;
	public AudioClip jumpSound;
	public AudioClip shootSound;
	public AudioClip punchSound;
	

	
	public LayerMask whatIsGround;

	public UI_Script UIScript;
	
	public int ammo;
	Vector2 currentPos;
	float flashTimer;

	Quaternion myRot;

	void Start(){

		UIScript = GameObject.FindGameObjectWithTag("MainUI").GetComponent<UI_Script>();

		shotTimer = shotTimerCounter;
	}

	void FixedUpdate(){


		if(!dead){
		
			// Grounded is set false on each step and set back to true below only when the overlap
			// test hits, so the animator sees false while airborne.
			grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadious, whatIsGround);
			ninjaAnim.SetBool("Grounded", false);
		
		}
	
		if(grounded){
		
			doubleJump = false;
			ninjaAnim.SetBool("Grounded", true);
		}
			
		
		// With lockJump set, a player in the air keeps whatever horizontal velocity they had,
		// because the movement and stop code below is skipped.
		if(lockJump == true && !grounded){
		
			return;
		}
		
		if(moveLeft == true){
		
			MovingLeft();
		}
		
		if(moveRight == true){
		
			MovingRight();
		}
		
		// With no direction held, horizontal velocity is zeroed so the character stops at once;
		// vertical velocity is kept.
		if(moveLeft == false && moveRight == false){
		
		
				GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
		
			
		}
	
	}

	void Update()
	{
		currentPos = transform.position;

		transform.rotation = myRot;

		ammo = lep_inGameUI.ammo;

		if(firstPunch){
		
			// Example: from 1, secondPunch turns on after 0.05 s, once the timer drops below 0.95,
			// unless kick is set. After 1 s all three flags reset and the three hit colliders are
			// disabled.
			attacktimer -= 1f * Time.deltaTime;
		
			if(attacktimer < .95f && !kick){
			
				secondPunch = true;
			}
			if(attacktimer <=0){
			
				attacktimer = 1f;
				firstPunch = false;
				secondPunch = false;
				kick = false;
				fist_L.enabled = false;
				fist_R.enabled = false;
				foot.enabled = false;
			
			}
		
		}



		if(isShooting){
		
			shotTimerCounter -= 1f * Time.deltaTime;
		
			// Wraps back to the stored start value, so while shooting the counter cycles every
			// shotTimer seconds, which is 0.5 by default.
			if(shotTimerCounter <=0){
			
				shotTimerCounter = shotTimer;
			
			}
		
		
		}
		
		// The impulse is applied here, not in jumper. A jump made while airborne sets doubleJump,
		// which blocks further air jumps until landing or until a call clears it.
		if(grounded || !doubleJump){

			if(jumping == true && !dead){

				GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
				
				if(doubleJump == false && grounded == false){

						doubleJump = true;
						ninjaAnim.SetTrigger("DoubleJump");
				}
				jumping = false;
			}
		}

		// While dead, input flags are cleared each frame and grounded is forced true; FixedUpdate
		// skips the overlap test while dead, so the animator keeps Grounded true.
		if(dead == true){
			moveLeft = false;
			moveRight = false;
			jumping = false;
			grounded = true;
			
			
				GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
			
		}

		
	}
	
	
	public void MovingRight(){
		
			// Facing is shown by mirroring the x scale to ±0.5; punchforce reads facingRight to
			// choose the push direction.
			Vector3 theScale = transform.localScale;
			theScale.x = 0.5f;
			transform.localScale = theScale;
			facingRight = true;

			GetComponent<Rigidbody2D>().velocity = new Vector2(maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
		
		
		
		}
	
	public void MovingLeft(){
		
			Vector3 theScale = transform.localScale;
			theScale.x = -0.5f;
			transform.localScale = theScale;
			facingRight = false;

			GetComponent<Rigidbody2D>().velocity = new Vector2(-maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
		
		}
	
	public void MoveLeft(){
		
		// Requests are ignored while dead or shooting; the next FixedUpdate acts on the flag.
		if(dead == false){
		
			if(isShooting == false){
			
				ninjaAnim.SetBool("Run", true);
				moveLeft = true;
			}
		}

	}
	
	public void MoveRight(){
		
		if(dead == false){
		
			if(isShooting == false){
			
				ninjaAnim.SetBool("Run", true);
				moveRight = true;
			}
		}
	}
	

	public void StopLeft(){
		
	
		moveLeft = false;
		ninjaAnim.SetBool("Run", false);
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
	}
	
		public void StopRight(){
		
	
		moveRight = false;
		ninjaAnim.SetBool("Run", false);
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);

	}
	public void jumper(){
		
		// && binds tighter than ||, so a grounded player can always jump, while an airborne one
		// can jump only if the double jump is unused and the 0.2 s cooldown has ended. Velocity is
		// zeroed so an air jump is not weakened by the fall speed.
		if(grounded || !doubleJump && coolDown == false){

			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			jumping = true;
			coolDown = true;
			Invoke("coolDownOff", 0.2f);
			ninjaAnim.SetTrigger("Jump");
		}
	} 

	public void cancelDoubleJump(){
	
		doubleJump = false;
		
	}
	public void coolDownOff(){
		coolDown = false;
		
	} 
	
	public void UnHit(){
	
		hit = false;
	}
	
	public void notShooting(){
	
		isShooting = false;
		shotTimerCounter = shotTimer;
	}
	public void shoot(){
		
		// Near a sign, the shoot input becomes a read request that sign.Update consumes and
		// clears.
		if(inASign == false){
			isShooting = true;
			shootNow ();
		}else{
			
			readSign = true;
			
		}

	}
		
		public void shootNow(){
			
			if(dead == false){
				
				// DontRequireReceiver lets this pass silently if nothing on the gun handles Fire.
				gun.SendMessage("Fire", SendMessageOptions.DontRequireReceiver);
				AudioSource.PlayClipAtPoint(shootSound, transform.position);
				
				ninjaAnim.SetTrigger("Shoot");
			}
		}
	
		public void kickSound(){
		AudioSource.PlayClipAtPoint(punchSound, transform.position);
		
		}
	
	public void IsDead(){
	
	dead = true;
	}
	public void Invincible(){
	
		invinsibleIsOn = true;
		
	}

	
	public void AllOff(){
	
	gun.SetActive(false);
	
	}
	
	public void gunOn(){
	
		gun.SetActive(true);
	}
	
	public void stayStill(){
	
	gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
	}
	
	public void cancelJumping(){
	
		doubleJump = false;
	}
	public void changeJumpForce(float frc){
	
		jumpForce = frc;
		doubleJump = false;
	}
	public void cancelCoolDown(){
	
	coolDown = false;
	doubleJump = false;
	jumping = false;
	}
	
	public void underwater(){
	
		maxSpeed = 20f;
		
	}
	public void notUnderwater(){
	
	
		maxSpeed = 45f;
		
		// Jump force goes back to 600 one second later; CInvoke cancels this if the player
		// re-enters water first.
		Invoke("setter", 1f);
	}
	
	public void setter(){
		changeJumpForce(600f);
	}
	
	public void CInvoke(){
	
		// Cancels every pending Invoke on this component, including coolDownOff, so coolDown can
		// stay set until cancelCoolDown runs.
		CancelInvoke();	
	
	}
	//weapon controls
	public void weaponIs_1(){
	
		weapon_1 = true;
		weapon_2 = false;
		weapon_3 = false;
		// The saved weaponIs value is 0 here, 1 and 2 in the next two methods, and 3 for infinite
		// ammo.
		PlayerPrefs.SetInt("weaponIs", 0);
	}
	public void weaponIs_2(){
	
		weapon_1 = false;
		weapon_2 = true;
		weapon_3 = false;
		PlayerPrefs.SetInt("weaponIs", 1);
	}
	public void weaponIs_3(){
	
		weapon_1 = false;
		weapon_2 = false;
		weapon_3 = true;
		PlayerPrefs.SetInt("weaponIs", 2);
	}
	
	public void InfiniteAmmoIsOn(){
		
		weapon_1 = true;
		weapon_2 = false;
		weapon_3 = false;
		infiniteAmmo = true;
		PlayerPrefs.SetInt("weaponIs", 3);
		
		
	}
	
	public void canNowBomb(){
	
	canBomb = false;
	}
	
	public void ReduceLife(float lf){
	
	UIScript.life -= lf;
	
	}
	
	void punchforce(){
	
		if(facingRight == false){

		GetComponent<Rigidbody2D>().AddForce(new Vector2(-450, 0));
		}
		else if(facingRight == true){
		
		GetComponent<Rigidbody2D>().AddForce(new Vector2(450, 0));
		}
	
	}
	
	//---------Animations--------
	public void TakeHit(){
	
		ninjaAnim.SetTrigger("Hit");
	}
	
	public void KO(){
	
		ninjaAnim.SetTrigger("KO");
	}
	
	public void KO2(){
	
		ninjaAnim.SetTrigger("KO2");
	}
	
}
