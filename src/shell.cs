/*
 * A shell that the player starts by touching it. It slides, reverses at "Block" objects, and after
 * 1 s bounces the player on touch. Hitting an enemy while sliding knocks it out with TopAttack,
 * pops the shell up and removes it after 2 s. Otherwise it is destroyed 10 s after the kick.
 */
using UnityEngine;

public class shell : MonoBehaviour {
	
	public float speed = 2;

    public bool sliding_L;
    public bool hurt;
    public bool hit;
    public bool ended;

    public float upStrenth = 200;

    public Animator anim;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
    void Update()
    {
        // Moves only after the first kick and before ended, right or left depending on sliding_L.
        if (!sliding_L && !ended && hit)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
        if (sliding_L && !ended && hit)
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);
        }
    }

	void OnTriggerEnter2D(Collider2D col){
		if(col.GetComponent<Collider2D>().tag == "Player"){
            // Only the first player touch bounces the player and schedules canHurt and Off. Later
            // touches bounce again only once hurt is true.
            if (!hit) {
                col.GetComponent<Rigidbody2D>().AddForce(Vector2.up * upStrenth);
                hit = true;
                Invoke("canHurt", 1f);
                Invoke("Off", 10f);
            }
		}
        if (col.GetComponent<Collider2D>().tag == "Enemy" && hit) {
            col.GetComponent<Rigidbody2D>().AddForce(Vector2.up * upStrenth);
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150);
            // Disabling its collider and ending the slide mean the shell can knock out only one
            // enemy.
            gameObject.layer = 8;
            col.SendMessage("TopAttack");
            GetComponent<Collider2D>().enabled = false;
            anim.SetTrigger("Hit");
            Invoke("Off", 2f);
            ended = true;
        }
        if (col.GetComponent<Collider2D>().tag == "Player" && hurt) {
            col.GetComponent<Rigidbody2D>().AddForce(Vector2.up * upStrenth);
        }
        if (col.gameObject.name.Contains("Block")) {
            // Any "Block" contact flips direction, even before the shell is kicked.
            sliding_L = !sliding_L;
        }
	}

    public void Off() {
        ended = true;
        GameObject.Destroy(gameObject);
    }

    public void canHurt() {
        hurt = true;
    }

    public void Attack() {
        gameObject.SetActive(false);
    }
}
