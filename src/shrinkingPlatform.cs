/*
 * Closes the gap between two platforms while shrinking is set, moving bottomPlat up and topPlat
 * down at speed units per second. When shrinking is not set, it pins both platforms to fixed
 * heights every frame. shrinkingOn, shrinkingOff and reset are the external switches.
 */
using UnityEngine;

public class shrinkingPlatform : MonoBehaviour 
{
	public bool shrinking;
	public float speed = 1.0f;
	public GameObject topPlat;
	public GameObject bottomPlat;


	// Use this for initialization
	void Start () 
	{
	shrinking = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	if(shrinking)
	{
		// topPlat is skipped when it is unassigned or destroyed; bottomPlat must always be
		// assigned.
		if(topPlat!=null)
		{
		Vector3 topPosition = topPlat.transform.position;
		topPosition.y -=  1 * speed * Time.deltaTime;
		topPlat.transform.position = topPosition;
		}
		
		Vector3 bottomPosition = bottomPlat.transform.position;
		bottomPosition.y +=  1 * speed * Time.deltaTime;
		bottomPlat.transform.position = bottomPosition;
	}
		if(!shrinking)
		{
			if(topPlat!=null)
			{
			Vector3 topPosition = topPlat.transform.position;
			topPosition.y = 12.88f;
			topPlat.transform.position = topPosition;
			}
			Vector3 bottomPosition = bottomPlat.transform.position;
			bottomPosition.y = -16.28f;
			bottomPlat.transform.position = bottomPosition;
		}
	}

	public void reset() 
	{
		shrinking = false;
	}
	
	public void shrinkingOn() 
	{
		shrinking = true;
	}
	public void shrinkingOff() 
	{
		shrinking = false;
	}
}
