/*
 * Fires pooled bullets in three-shot bursts. OnEnable fills the pool once with pooledAmount
 * inactive clones. Fire shoots at 0, 0.1 and 0.2 s and blocks new bursts until endFire runs at 0.4
 * s. FireNow reuses the first inactive bullet.
 */
using UnityEngine;

using System.Collections.Generic;

public class mGunScript : MonoBehaviour {

	public GameObject bullet;
	public int pooledAmount = 10;
	List<GameObject> bullets;
	public bool fireing;

    void OnEnable() {
        // Clears the burst lock, because OnDisable cancels a pending endFire that would otherwise
        // leave fireing stuck true.
        endFire();
        if (bullets != null) return;
        bullets = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject go = Instantiate(bullet);
            go.SetActive(false);
            bullets.Add(go);
        }
    }
    void Start()
	{
		// The gun starts hidden. The first enablement has already filled the pool through
		// OnEnable.
		gameObject.SetActive(false);
	}
    public void Fire() {
        if (!fireing) {
            fireing = true;
            FireNow();
            this.Invoke("FireNow", 0.1f);
            this.Invoke("FireNow", 0.2f);
            this.Invoke("endFire", 0.4f);
        }
    }

    private void endFire() {
        fireing = false;
    }

	public void FireNow()
	{
		// If every pooled bullet is still active, nothing is fired.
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
