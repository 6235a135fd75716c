/*
 * Controls the player. Each Update keeps x at zero or above and moves the player using either the
 * UI flags or the A and D keys. Space starts a jump, a pending jump is turned into upward
 * velocity, and LeftControl shoots. Touching something tagged "Box" forwards HitBox. Touching an
 * "Enemy" calls beenHit, which hides and freezes the player and, if lives remain, respawns them at
 * PlayerPosition two seconds later. Game events reach the "MainUI" object through SendMessage.
 */
using UnityEngine;

public class lep_Mover : MonoBehaviour {
	
	public bool moveLeft;
	public bool moveRight;

	public bool jumping;
	public bool dead;
	public bool grounded;
	public float speed = 3.0f;
	public float jumpHeight = 10.0f;
	public GameObject InGameUI;
	public GameObject playerSmash;
	public Transform playerPos;
	public GameObject playerSprite;
	public float jumpTimeBeforeReset = 0.9f;
	public Quaternion myRot;
	public GameObject gun;
	public GameObject head;
	public int ammo;
	public AudioClip hitSound;
	public AudioClip jumpSound;
	public AudioClip shootSound;
	public AudioClip MgunShootSound;
	public Animator anim;

	public dfSprite[] weaponGlow;

	public Vector2 currentPos;


		
	void Start () {
		InGameUI = GameObject.FindGameObjectWithTag("MainUI");
		playerPos = GameObject.FindGameObjectWithTag("PlayerPosition").transform;
		// The PlayerPosition object is moved to the starting spot, and reseting later teleports
		// the player back to it.
		playerPos.position = transform.position;
		myRot = transform.rotation;
		currentPos = transform.position;
	}
	
	// Update is called once per frame

	void Update () {
	currentPos = transform.position;

		transform.rotation = myRot;
		// ammo copies lep_inGameUI.ammo every frame, and shoot checks that copy.
		ammo = lep_inGameUI.ammo;

		// Any step past x = 0 is undone on the next frame, so the player cannot move further left
		// than that.
		if (currentPos.x <= 0){
			currentPos.x = 0;
			transform.position = new Vector3 (currentPos.x, currentPos.y, transform.position.z);
		}

		// Both directions translate along the local right axis, because Translate works in self
		// space. The facing set through myRot is what decides which way the player actually moves.
		// Holding both on-screen directions moves neither way.
		if (moveLeft && !dead && !moveRight || Input.GetKey(KeyCode.A) && !dead && !moveRight)
		{
			transform.Translate(Vector2.right * speed * Time.deltaTime);
			myRot.y = -180;
		}
		if (moveRight && !dead && !moveLeft || Input.GetKey(KeyCode.D) && !dead && !moveLeft)
		{
			transform.Translate(Vector2.right * speed * Time.deltaTime);
			myRot.y = 0;
		}

		if (Input.GetKey(KeyCode.Space) && !dead && !jumping){
			jump ();
		}

		// A pending jump is used up in one frame. Velocity becomes (0, jumpHeight), which also
		// cancels any horizontal drift.
		if (jumping && !dead){
			GetComponent<Rigidbody2D>().velocity = new Vector2(0, jumpHeight);
			jumping = false;
		}
				
		if (Input.GetKeyDown(KeyCode.LeftControl) && !dead){
			shoot();
		}
	}
	
	void OnCollisionEnter2D (Collision2D col){
		
		if (!dead){
		if (col.collider.tag == "Box"){
			col.collider.SendMessage("HitBox");
			}
		if (col.collider.tag == "Enemy"){
			// dead is set after beenHit returns, and reseting clears it again on respawn.
			beenHit();
			dead = true;
			}
		

		
		}
	}

	public void shoot(){
		if (ammo > 0  && !dead){
			gun.SendMessage("Fire", SendMessageOptions.DontRequireReceiver);
			AudioSource.PlayClipAtPoint(shootSound, transform.position);
			anim.SetTrigger("Shoot");
			// This lowers the saved "Lep_Ammo" value, not the ammo field; ammo is refreshed from
			// lep_inGameUI.ammo.
			int ammo2 =	PlayerPrefs.GetInt("Lep_Ammo");
			ammo2--;
			PlayerPrefs.SetInt("Lep_Ammo", ammo2);
		}
	}


	public void beenHit(){
		InGameUI.SendMessage("beenHit");
		// The UI is told first and lep_inGameUI.lifes is checked afterwards. With no lives left,
		// no respawn is scheduled and the player stays hidden and kinematic.
		if (lep_inGameUI.lifes > 0){
			Invoke("reseting", 2);
			}
		AllOff();
		Instantiate(playerSmash, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(hitSound, transform.position);
		gameObject.GetComponent<Collider2D>().enabled = false;
		playerSprite.SetActive(false);
		GetComponent<Rigidbody2D>().isKinematic = true;
	}

	public void reseting(){
		transform.parent = null;
		transform.position = playerPos.position;
		grounded = false;
		GetComponent<Rigidbody2D>().isKinematic = false;
		gameObject.GetComponent<Collider2D>().enabled = true;
		playerSprite.SetActive(true);
		dead = false;
		// AllOff followed by gunOn leaves the gun active after respawn.
		AllOff();
		gunOn();
	}

	public void gunOn(){
		gun.SetActive(true);

	}

	public void AllOff(){
		gun.SetActive(false);
	}

	/// <summary>
	/// Sets a flag that Update reads. Releasing either direction clears the "Run" animation even if
	/// the other direction is still held.
	/// </summary>
	public void MoveLeft()
	{
		moveLeft = true;
		anim.SetBool("Run", true);

	}
	public void StopLeft()
	{
		moveLeft = false;
		anim.SetBool("Run", false);
				
	}
	
	
	public void MoveRight()
	{
		moveRight = true;
		anim.SetBool("Run", true);
				
	}
	public void StopRight()
	{
		moveRight = false;
		anim.SetBool("Run", false);
				
	}
	
	public void jump()
	{
		// grounded is set when a jump starts and cleared by notGrounded, so it blocks another jump
		// until then.
		if (!jumping && !grounded && !dead)
		{	
			
			jumping = true;
			grounded = true;
			AudioSource.PlayClipAtPoint(jumpSound, transform.position);
			anim.SetBool("Jump", true);
			// If no landing message arrives, this still re-enables jumping after 3 seconds.
			Invoke("notGrounded", 3);
			
		}
	}
	
	public void stopJumping()
	{
		jumping = false;
		jumpTimeBeforeReset = 0.5f;
	}
	
	/// <summary>
	/// Sent by lep_Grounder on landing, or by the timer in jump.
	/// </summary>
	public void notGrounded()
	{
		grounded = false;
		anim.SetBool("Jump", false);
		head.SetActive(true);
	}
	
	/// <summary>
	/// Sent by lep_JumpStopper. It clears a pending jump before Update turns it into velocity.
	/// </summary>
	public void cancelJumping()
	{		
		jumping = false;
		jumpTimeBeforeReset = 0.5f;
	}
	
	public void AddCoin(){
		InGameUI.SendMessage("AddCoin");
	}
	
	public void haveWon(){
		InGameUI.SendMessage("haveWon");
	}
	
	public void hasLost(){
		InGameUI.SendMessage("haveDied");
	}
	
}
