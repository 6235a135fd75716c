using UnityEngine;

[System.Serializable]
public class Destroyer : MonoBehaviour
{
		public int time = 1;
	
		public virtual void Update ()
	{
		Destroy(gameObject, time);	
	}
}
