/*
 * Falling barrel: Attack releases its kinematic hold so physics drops it, and three seconds later
 * it reports to BRestock and deactivates.
 */
using UnityEngine;

public class normalBarrel : MonoBehaviour {
	
	public bool isFalling;
	
	public Barrel_Restocker BRestock;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void Attack(){
	
		if(isFalling == false){
			
			isFalling = true;
			GetComponent<Rigidbody2D>().isKinematic = false;
			Invoke("turnOff",3f);
		}
	}
	
	public void turnOff(){
		
		BRestock.ThrowBarrel();
		isFalling = false;
		gameObject.SetActive(false);
	}
}
