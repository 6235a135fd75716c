/*
 * Clamps this object's x position each frame between -2 and a per-stage right edge, with one bool
 * per stage choosing which edge applies. When no flag is set, the position is left untouched. Each
 * enabled block clamps in turn, and each clamp can only lower x further. So when several flags are
 * set, the smallest enabled right edge wins.
 */
using UnityEngine;

public class Lep_Stage_Limits : MonoBehaviour
{
	public bool stage_01 = false;
	public bool stage_04 = false;
	public bool stage_06 = false;
	public bool stage_11 = false;
	public bool stage_19 = false;
	public bool stage_20 = false;
		
	public float stageEnd_01 = 12;
	public float stageEnd_04 = 18;
	public float stageEnd_06 = 24;
	public float stageEnd_11 = 35;
	public float stageEnd_19 = 45;
	public float stageEnd_20 = 50;
	

	public void Update ()
	{
		if (stage_01){
	    // Every stage shares the left wall at -2. For example, with stage_01 set, x of 13.5
	    // becomes 12 and x of -3 becomes -2.
	    if (transform.position.x <= -2){ 
		    Vector3 pos = transform.position;
		    pos.x = -2;
		    transform.position = pos;
		    }
		// The right edges come from the public stageEnd fields, so a scene can override the
		// defaults of 12, 18, 24, 35, 45 and 50.
		if (transform.position.x >= stageEnd_01){
		    Vector3 pos = transform.position;
		    pos.x = stageEnd_01;
		    transform.position = pos;
		    }
	    }
	    
		if (stage_04){
	    if (transform.position.x <= -2){ 
		    Vector3 pos = transform.position;
		    pos.x = -2;
		    transform.position = pos;
		    }
		if (transform.position.x >= stageEnd_04){
		    Vector3 pos = transform.position;
		    pos.x = stageEnd_04;
		    transform.position = pos;
		    }
	    }
	    
		if (stage_06){
	    if (transform.position.x <= -2){ 
		    Vector3 pos = transform.position;
		    pos.x = -2;
		    transform.position = pos;
		    }
		if (transform.position.x >= stageEnd_06){
		    Vector3 pos = transform.position;
		    pos.x = stageEnd_06;
		    transform.position = pos;
		    }
	    }
	    
		if (stage_11){
	    if (transform.position.x <= -2){ 
		    Vector3 pos = transform.position;
		    pos.x = -2;
		    transform.position = pos;
		    }
		if (transform.position.x >= stageEnd_11){
		    Vector3 pos = transform.position;
		    pos.x = stageEnd_11;
		    transform.position = pos;
		    }
	    }
	    
		if (stage_19){
	    if (transform.position.x <= -2){ 
		    Vector3 pos = transform.position;
		    pos.x = -2;
		    transform.position = pos;
		    }
		if (transform.position.x >= stageEnd_19){
		    Vector3 pos = transform.position;
		    pos.x = stageEnd_19;
		    transform.position = pos;
		    }
	    }
	    
		if (stage_20){
	    if (transform.position.x <= -2){ 
		    Vector3 pos = transform.position;
		    pos.x = -2;
		    transform.position = pos;
		    }
		if (transform.position.x >= stageEnd_20){
		    Vector3 pos = transform.position;
		    pos.x = stageEnd_20;
		    transform.position = pos;
		    }
	    }
	    
	   
	}
}
