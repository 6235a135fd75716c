/*
 * Fires a bullet from the barrel's position and rotation every resetTime seconds, 5 by default,
 * counting down in Update.
 */
using UnityEngine;

public class turretShooter : MonoBehaviour {

	public float timer = 5f;
	public float resetTime = 5f;

	public GameObject bullet;
	public GameObject barrel;

	void Start () {
	
	}
	

	void Update () {
	
		timer = timer - 1 * Time.deltaTime;
		
		if (timer <= 0) {
			
			timer = resetTime;
			
			shoot ();
		}
	}

	public void shoot (){
	
		Instantiate(bullet, barrel.transform.position, barrel.transform.rotation);

	}
}
