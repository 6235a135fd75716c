using UnityEngine;

public class bgSelecter : MonoBehaviour {

	public SpriteRenderer background;
	public Sprite[] backGounds;
	
	// Use this for initialization
	void Start () 
	{
		// The integer Range excludes the max, so any sprite can be picked; the array must not be
		// empty.
		background.sprite = backGounds[Random.Range(0,backGounds.Length)];
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
