using UnityEngine;

[System.Serializable]
public class DontDestoryObjectBetweenLevels : MonoBehaviour
{
		public virtual void Awake ()
	{
		DontDestroyOnLoad(this.transform.gameObject);
	}
}
