/*
 * A fireball that moves like the other bullets. Unlike them, it passes through every trigger
 * except enemies and stops only on an enemy or at its offIn timeout.
 */
using UnityEngine;

public class platformerFireBall : MonoBehaviour {

    public AudioClip hitSound;
	public Transform player;
	public float speed = 2f;
	public float dir;
	public float offIn = 5;
    public GameObject fBall;

	void OnDisable()
	{
		CancelInvoke();
	}
	
	void OnEnable()
	{
		Invoke("turnOff", offIn);
		transform.localScale = new Vector3(1f*Mathf.Sign(dir), 1f, 1f); 
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(transform.right*dir*speed*Time.deltaTime);
	}
	
	void OnTriggerStay2D(Collider2D col){
        if (col.GetComponent<Collider2D>().tag == "Enemy")
        {
            // The fBall object is sent Ignite, and the enemy's object and its parents get Attack.
            fBall.SendMessage("Ignite");
            col.gameObject.SendMessageUpwards("Attack", SendMessageOptions.DontRequireReceiver);
            AudioSource.PlayClipAtPoint(hitSound, transform.position);
            CancelInvoke();
            gameObject.SetActive(false);
        }
	}
	
	void turnOff()
	{
		gameObject.SetActive(false);
	}
}
