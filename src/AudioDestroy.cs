using UnityEngine;

// destroy audio objects once they are finished playing, to decongest heirarchy

public class AudioDestroy : MonoBehaviour
{

	public void Start ()
	{
		Destroy(gameObject, GetComponent<AudioSource>().clip.length);
	   
	}
}
