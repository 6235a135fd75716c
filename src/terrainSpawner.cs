using UnityEngine;

public class terrainSpawner : MonoBehaviour 
{
	public GameObject BasicTile; //tile to be spawned
	public bool build; //are we building the surface / have we already built the surface 
	public float xPosition; //current x position
	public float gapX = 0.32f; //gap between os X
	public float gapY = 0.32f; //gap between os y
	//how many tiles do we do across /left to right
	public int tileTimeLeft = 73;
	//how many tiles do we do up 
	public int tileTimeUp = 50;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!build)
		{
			for(int j = 0; j < tileTimeUp;j = j + 1)
			{
			for(int i = 0; i < tileTimeLeft; i = i + 1) //as many rows
			{
				//move across by gap amount from the current position
				Vector3 tilePosition = gameObject.transform.position;
				tilePosition.x += gapX;
				gameObject.transform.position = tilePosition;
				//make us a surface
				Instantiate(BasicTile,transform.position, transform.rotation);	
			}
			//go back to the start position
			Vector3 rowPosition = gameObject.transform.position;
			rowPosition.x = xPosition;
			gameObject.transform.position = rowPosition;
			rowPosition = gameObject.transform.position;
			rowPosition.y += gapY;
			gameObject.transform.position = rowPosition;
			}
			build = true;
		}
	}
}
