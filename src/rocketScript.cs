/*
 * Fires single pooled rockets. OnEnable builds the pool of pooledAmount inactive clones once. Fire
 * activates the first free one at this launcher's pose, and does nothing if all are in flight.
 */
using UnityEngine;

using System.Collections.Generic;

public class rocketScript : MonoBehaviour {

	public GameObject bullet;
	public int pooledAmount = 10;
	List<GameObject> bullets;
	public bool fireing;

    void OnEnable()
    {
        if (bullets != null) return;
        bullets = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject go = Instantiate(bullet);
            go.SetActive(false);
            bullets.Add(go);
        }
    }

	/// <summary>
	/// The launcher starts hidden after its pool is filled.
	/// </summary>
	void Start()
	{
		gameObject.SetActive(false);
	}

	public void Fire()
	{
		for(int i = 0; i < bullets.Count; i++)
		{
			if(!bullets[i].activeInHierarchy)
			{
				bullets[i].transform.position = transform.position;
				bullets[i].transform.rotation = transform.rotation;
				bullets[i].SetActive(true);
				break;
			}
		}
	}

    void OnDisable() {
        CancelInvoke();
    }
}
