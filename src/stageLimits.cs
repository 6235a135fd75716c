/*
 * Has no behaviour: its Start and Update callbacks are both empty.
 */
using UnityEngine;

public class stageLimits : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}
}
