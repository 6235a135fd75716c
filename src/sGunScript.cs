/*
 * Fires pooled bullets from three muzzles: this object, gun and gun2. The pool of pooledAmount
 * clones is built once in OnEnable and shared by Fire, Fire2 and Fire3, each of which takes the
 * first inactive bullet.
 */
using UnityEngine;

using System.Collections.Generic;

public class sGunScript : MonoBehaviour {
	
	public GameObject bullet;
    public Transform gun;
    public Transform gun2;
	public int pooledAmount = 5;
	List<GameObject> bullets;
	
	void OnEnable()
	{
		if (bullets != null) return;
		bullets = new List<GameObject>();
		for(int i = 0; i < pooledAmount; i++)
		{
			GameObject go = Instantiate(bullet);
			go.SetActive(false);
			bullets.Add(go);
		}
	}
	
	void Start()
	{
		gameObject.SetActive(false);
	}
	
	void Update()
	{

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
    public void Fire2()
    {
        // Because the muzzles share the pool, a spread of Fire, Fire2 and Fire3 uses three
        // bullets. With 5 pooled and 3 still in flight, only the first two calls get a bullet.
        for (int i = 0; i < bullets.Count; i++)
        {
            if (!bullets[i].activeInHierarchy)
            {
                bullets[i].transform.position = gun.transform.position;
                bullets[i].transform.rotation = gun.transform.rotation;
                bullets[i].SetActive(true);
                break;
            }
        }
    }
    public void Fire3()
    {
        for (int i = 0; i < bullets.Count; i++)
        {
            if (!bullets[i].activeInHierarchy)
            {
                bullets[i].transform.position = gun2.transform.position;
                bullets[i].transform.rotation = gun2.transform.rotation;
                bullets[i].SetActive(true);
                break;
            }
        }
    }

    public void aFunction()
    {

    }

    void OnDisable() {
        CancelInvoke();
    }
}
