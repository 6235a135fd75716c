/*
 * A breakable object with 100 life. Each trigger from a "Bodyparts" collider plays a hit
 * animation, sound and effect and removes 25, so four hits break it. Update handles the death
 * once, guarded by isDead: it spawns the break effect and hides the object.
 */
using UnityEngine;

public class Pow : MonoBehaviour {
	public bool hasHit;
	private bool isDead;
	public float life = 100f;
	public Animator anim;
	public AudioClip hitSound;
	public AudioClip breakSound;
	public GameObject hitEffect;
	public GameObject breakEffect;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(life <= 0 && !isDead)
		{
			isDead = true;
			Instantiate(breakEffect, transform.position, Quaternion.identity);
			this.gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Bodyparts" && !isDead)
		{
			anim.SetTrigger("Hit");
			Damadge(25f);
			AudioSource.PlayClipAtPoint(hitSound ,transform.position);
			Instantiate(hitEffect, transform.position, Quaternion.identity);
		}
	}

	public void Damadge (float dmg)
	{
		life -= dmg;
	}
}
