/*
 * Drives a thrown block. Once throwing is set, it launches upward and sideways, then fades out and
 * is destroyed. If it hits something tagged Border while miniDrop is false, it is replaced by a
 * new throwable object instead.
 */
using UnityEngine;

public class thrownObj : MonoBehaviour {

	public bool throwing = false;
	public bool fading = false;
	public bool miniDrop = false;
	public bool left = false;
	public Animator anim;
	public GameObject throwable;

	public float power = 500f;
	public float powerUp = 300f;

	void Start () {

		anim = gameObject.GetComponent<Animator>();
	
	}
	

	void Update () {
	
		// Force is applied only once because throwing is cleared first. power drives the upward
		// push and powerUp the sideways one.
		if (throwing && left) {

			throwing = false;
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * power);
			GetComponent<Rigidbody2D>().AddForce(Vector3.left * powerUp);
			Invoke("fader", 3f);

		}

		else if (throwing && left == false){

			throwing = false;
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * power);
			GetComponent<Rigidbody2D>().AddForce(Vector3.right * powerUp);
			Invoke("fader", 3f);

		}

	}

	void OnCollisionEnter2D (Collision2D col){

		if (col.collider.tag == "Border" && miniDrop == false){


			Instantiate (throwable, transform.position, Quaternion.identity);
			Destroy (gameObject);


			}
		}

		/// <summary>
		/// Disables the collider, starts the fading animation and destroys the block 3 seconds
		/// later, about 6 seconds after launch.
		/// </summary>
		void fader () {

		gameObject.GetComponent<Collider2D>().enabled = false;
		anim.SetTrigger ("fading");
		Destroy(gameObject, 3f);

	}
	


}
