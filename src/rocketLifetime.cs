/*
 * Destroys its GameObject once more than 0.75 seconds of frame time have passed.
 */
using UnityEngine;

public class rocketLifetime : MonoBehaviour {
	
	private float lifeTime;
	
	void Update () 
	{
		lifeTime += Time.deltaTime;
			
			if(lifeTime>0.75f)
				DestroyObject (gameObject);
	}
}
