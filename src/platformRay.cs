/*
 * Casts a 3-unit ray upward each physics step. A hit object named "PLATFORM" is moved to layer 8
 * and remembered. When the ray hits anything else or nothing, the remembered platform goes back to
 * layer 17.
 */
using UnityEngine;

public class platformRay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    GameObject tempPlat;

	// Update is called once per frame
	void FixedUpdate () {
		RaycastHit2D hit = Physics2D.Raycast(transform.position,Vector2.up, 3);
		Vector3 fwd = transform.TransformDirection (Vector3.up) * 3;
		if (hit.collider != null) {
			if(hit.transform.name == "PLATFORM"){
				// Only the most recently hit platform is remembered, so an earlier one is not
				// restored by this script.
				tempPlat = hit.transform.gameObject;
				hit.transform.gameObject.layer = 8;
				Debug.DrawRay (transform.position, transform.up, Color.red, 8);
			}
            else
            {
                if (tempPlat != null)
                {
                    tempPlat.layer = 17;
                }
            }
		} else {
            Debug.DrawRay(transform.position, fwd, Color.green);
            if (tempPlat != null)
            {
                tempPlat.layer = 17;
            }
		}
	}
}
