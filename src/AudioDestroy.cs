using UnityEngine;

// destroy audio objects once they are finished playing, to decongest heirarchy

[System.Serializable]
public class AudioDestroy : MonoBehaviour
{

		public virtual void Start ()
	{
		Destroy(gameObject, GetComponent<AudioSource>().clip.length);
	   
	}
}
