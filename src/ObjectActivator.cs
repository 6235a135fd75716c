/*
 * After a countdown, disables or enables TheObject depending on which public flag is set, then
 * clears that flag and resets time to resetTime.
 */
using UnityEngine;

public class ObjectActivator : MonoBehaviour {
	public bool activate;
	public bool deactivate;
	public GameObject TheObject;
	public float time = 3f;
	public float resetTime = 3f;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(deactivate)
		{
			// Both branches share time, so setting both flags counts it down twice per frame.
			time -= 1f * Time.deltaTime;
			if(time <= 0)
			{
				deactivate = false;
				time = resetTime;
				TheObject.SetActive(false);
			}
		}
		if(activate)
		{
			time -= 1f * Time.deltaTime;
			if(time <= 0)
			{
				time = resetTime;
				activate = false;
				TheObject.SetActive(true);
			}
		}
	}
}
