/*
 * Fires player bullets. OnEnable fills a reusable pool of inactive bullet copies, Fire and Fire2
 * activate the first free copy at this transform or at pos1, and Fire3 creates two extra bullets
 * at pos1 and pos2.
 */
using UnityEngine;
using System.Collections.Generic;


public class GunScript : MonoBehaviour {

    public GameObject bullet;
    public int pooledAmount = 5;
    List<GameObject> bullets;
    public Transform pos1;
    public Transform pos2;


    void OnEnable()
    {
        // Re-enabling the object keeps the existing pool, and Fire and Fire2 depend on this having
        // run.
        if (bullets != null) return;
        bullets = new List<GameObject>();

        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject obj = Instantiate(bullet);
            obj.SetActive(false);
            bullets.Add(obj);
        }
    }

    public void Fire()
    {
        // When all pooledAmount copies are active, the loop finds none and no shot happens.
        for(int i = 0; i < bullets.Count; i++)
        {
            if(!bullets[i].activeInHierarchy)
            {
                // Facing is taken from the sign of the parent's x scale, so a scale of -1 gives a
                // direction of -1.
                bullets[i].GetComponent<platformerBullet>().dir = Mathf.Sign(transform.parent.localScale.x);
                bullets[i].transform.position = transform.position;
                bullets[i].SetActive(true);
                break;
            }
        }
    }

    public void Fire2()
    {
        for (int i = 0; i < bullets.Count; i++)
        {
            if (!bullets[i].activeInHierarchy)
            {
                bullets[i].GetComponent<platformerBullet>().dir = Mathf.Sign(transform.parent.localScale.x);
                bullets[i].transform.position = pos1.transform.position;
                bullets[i].SetActive(true);
                print("Shooting2");
                break;
            }
        }
    }

    

    public void Fire3() {
    
        Instantiate(bullet, pos1.transform.position, transform.parent.rotation);
        Instantiate(bullet, pos2.transform.position, transform.parent.rotation);
    
    }

    void OnDisable()
    {
        // CancelInvoke stops any pending Invoke calls on this component when the gun is disabled.
        CancelInvoke();
    }
}
