/*
 * Breakable crate: three hits from a Bodyparts trigger replace it with a smoke effect and
 * deactivate it.
 */
using UnityEngine;

public class crateBreak : MonoBehaviour {

	public GameObject smoke;
	
	public AudioClip hitSound;
	public AudioClip smashSound;
	
	public int life = 3;
	
	bool hit;

	void OnTriggerEnter2D(Collider2D col){
		
		if(col.GetComponent<Collider2D>().tag == "Bodyparts" && hit == false){
			life -= 1;
			// hit debounces the crate for 0.2 s, so one overlap counts once.
			hit = true;
			AudioSource.PlayClipAtPoint(hitSound, transform.position);
			
			if(life <= 0){
				GameObject newSmoke = Instantiate(smoke, transform.position,transform.rotation);
				newSmoke.transform.parent = null;
				AudioSource.PlayClipAtPoint(smashSound, transform.position);
				gameObject.SetActive(false);
		
			}
			
			Invoke("unHit", 0.2f);
		}
		
	}
	
	public void unHit(){
	
		hit = false;
	}
}
