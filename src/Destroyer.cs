/*
 * Schedules destruction of this object time seconds later and repeats that request every frame.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
	public int time = 1;
	
	public void Update ()
	{
		Destroy(gameObject, time);	
	}
}
