/*
 * An enemy bullet that flies along its right axis scaled by dir. It disappears on its first
 * trigger contact or after offIn seconds.
 */
using UnityEngine;

public class platformerEnemyBullet : MonoBehaviour {

    public AudioClip hitSound;
    public GameObject[] hitEffect;
    public float speed = 2f;
    public float dir;
    public float offIn = 5;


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
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.GetComponent<Collider2D>().tag=="Player"){
            // Only the player takes damage: it is sent ReduceLife with 20 and gets a random hit
            // effect. Integer Random.Range excludes its upper bound, so any index in hitEffect can
            // be chosen.
            col.SendMessage("ReduceLife", 20);
            AudioSource.PlayClipAtPoint(hitSound, transform.position);
            Instantiate(hitEffect[Random.Range(0,hitEffect.Length)], transform.position, Quaternion.identity);
            CancelInvoke();
		}
        // Runs for every trigger, so non-player colliders also absorb the bullet.
        gameObject.SetActive(false);
	}
	
	void turnOff()
	{
		gameObject.SetActive(false);
	}
}
