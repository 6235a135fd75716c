/*
 * Plain data holder pairing a point with a time; upDir starts as zero.
 */
using UnityEngine;

internal class TronTrailSection
{
	public Vector3 point;
	public Vector3 upDir;
	public float time;
	
	public TronTrailSection (Vector3 p,float t) {
		point = p;
		time = t;
	}

	public TronTrailSection ()
	{}
}
