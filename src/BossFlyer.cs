/*
 * Runs a boss tied to the shared health slider tagged EnemyHealth. Update copies life into the
 * slider each frame and calls beaten at zero. Trigger contacts either hurt the player or cost the
 * boss one life.
 */
using UnityEngine;

public class BossFlyer : MonoBehaviour {
	public GameObject deadFly;
	public GameObject splat;
	public GameObject dropObject;
	public bool hasBeenHit;
	public bool cannnotShoot;
	public GameObject coins;
	public dfSlider enemyHealth;
	public int life = 10;

	void Start () {
		enemyHealth = GameObject.FindGameObjectWithTag ("EnemyHealth").GetComponent<dfSlider> ();
		enemyHealth.IsVisible = true;
		enemyHealth.Value = life;
	}
	
	// Update is called once per frame
	void Update () {
			enemyHealth.Value = life;
			if(life <= 0){
			life = 0;
			enemyHealth.IsVisible = false;
			beaten();
			}
	}

	void OnTriggerStay2D(Collider2D col){
		// hasBeenHit is cleared by UnHit after 0.1 s, so a lingering Crate or Bullet costs one
		// life per window. At the default of 10, ten windows defeat the boss. cannnotShoot blocks
		// player and bullet hits but not crates.
		if (!hasBeenHit)
		{
			if(col.GetComponent<Collider2D>().tag == "Player" && !cannnotShoot){
				col.SendMessage("beenHit", SendMessageOptions.DontRequireReceiver);
			}
			
			if(col.GetComponent<Collider2D>().tag == "Crate"){
				Attack ();
				hasBeenHit = true;
				Invoke ("UnHit", 0.1f);
			}
			
			if(col.GetComponent<Collider2D>().tag == "Bullet" && !cannnotShoot){
				Attack();
				hasBeenHit = true;
				Invoke("UnHit", 0.1f);
			}
		}
	}

	public void Attack(){
		Instantiate (splat, transform.position, transform.rotation);
        life--;
	}

	void beaten(){
		Instantiate (deadFly, transform.position, transform.rotation);
		Instantiate (dropObject, transform.position, transform.rotation);
		Instantiate (splat, transform.position, transform.rotation);
		GameObject newCoins = Instantiate (coins, transform.position, transform.rotation);
		newCoins.transform.parent = null;
		int newTotalStars = PlayerPrefs.GetInt ("stars");
		newTotalStars += Random.Range (1, 5);
		PlayerPrefs.SetInt ("stars", newTotalStars);
		// Deactivating at once keeps Update from calling beaten again on the next frame.
		gameObject.SetActive (false);

	}

	public void UnHit(){
		hasBeenHit = false;
	}
}
