/*
 * Counts spawnTime down each frame while isStoped is false. At zero it moves the spawn point to a
 * random height, picks a new delay and instantiates a random cloud prefab. Its trigger destroys
 * clouds that reach it.
 */
using UnityEngine;

public class CloudMaster : MonoBehaviour
{

	public GameObject[] clouds;
	public Transform cloudSpawnPoint;
	public float spawnTime;
	public bool isStoped;

	public void Update ()
	{
		if(!isStoped){
			spawnTime -= 1 * Time.deltaTime;
			if(spawnTime <= 0){
				// Integer Random.Range excludes the maximum, so height is 1 or 2 and reSpawn's
				// delay is 5 to 29 seconds.
				int height = Random.Range(1,3);
				Vector3 spawnPos = this.cloudSpawnPoint.transform.position;
				spawnPos.y = height;
				this.cloudSpawnPoint.transform.position = spawnPos;
				spawnTime = 0;
				reSpawn();
				Instantiate(this.clouds[Random.Range(0,this.clouds.Length)], cloudSpawnPoint.position, transform.rotation);
			}
		}
	}
	
	public void reSpawn ()
	{
		spawnTime = Random.Range(5,30);
	}
	
	public void OnTriggerEnter (Collider col)
	{
		if(col.GetComponent<Collider>().tag == "Cloud")
		{
			Destroy(col.gameObject);
		}
	}
}
