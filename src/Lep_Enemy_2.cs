/*
 * Patrols from its initial position by step per physics tick. It first moves down or left until it
 * is maxAmount away, then moves back to the start and repeats. On horizontal patrol it also turns
 * the sprite to face its travel direction, rotating it about Y at each end.
 */
using UnityEngine;

public class Lep_Enemy_2 : MonoBehaviour
{
	private float Xpos;
	private float Ypos;
	private bool max = false;
	public bool Vert = false;
	public bool Horz = false;
	public float maxAmount;
	public float step;
	public SpriteRenderer spriteIMG;
	public GameObject enemy;

	public void Start ()
	{
		Xpos = this.transform.position.x;
		Ypos = this.transform.position.y;
	   
	}
	
	public void FixedUpdate ()
	{
	    if (Vert){
	    if (transform.position.y <= Ypos - maxAmount) max = true;
		else if (transform.position.y >= Ypos) max = false;
	    }
	    
		if (Vert){
	    if(!max){
		    Vector3 pos = transform.position;
		    pos.y -= step;
		    transform.position = pos;
		    }
		    else{
		    Vector3 pos = transform.position;
		    pos.y += step;
		    transform.position = pos;
		    }
		}
	    
		if (Horz){
	   if (transform.position.x <= Xpos - maxAmount){
		   max = true;
			// Yaw 0 is set while moving right after the left limit. Yaw -180 mirrors the sprite
			// while it moves left, and this is set on the first tick because x starts at Xpos.
			spriteIMG.transform.rotation = Quaternion.Euler(0, 0, 0);
		   }
		else if (transform.position.x >= Xpos){
			max = false;
			spriteIMG.transform.rotation = Quaternion.Euler(0, -180, 0);
			}
	    }
	    
		if (Horz){
	    if(!max){
		    Vector3 pos = transform.position;
		    pos.x -= step;
		    transform.position = pos;
		    }
		    else{
		    Vector3 pos = transform.position;
		    pos.x += step;
		    transform.position = pos;
		    }
		}	
		    
			    
	   
	}
}
