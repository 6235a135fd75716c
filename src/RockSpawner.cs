/*
 * One-shot trigger. On the first player contact it spawns a random prefab from rocks at
 * rockSpawningPosition and deactivates itself; rocks must hold at least one entry.
 */
using UnityEngine;

public class RockSpawner : MonoBehaviour 
{
	public bool activated;
	public GameObject[] rocks;
	public Transform rockSpawningPosition;

	void OnTriggerStay2D (Collider2D col)
	{
		if(col.transform.tag == "Player" && !activated)
		{
			activated = true;
			Instantiate(rocks[Random.Range(0,rocks.Length)], rockSpawningPosition.transform.position, transform.rotation);
			this.gameObject.SetActive(false);
		}
	}
}
