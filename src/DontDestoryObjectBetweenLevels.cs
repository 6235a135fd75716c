/*
 * Keeps this object alive across scene loads by marking it in Awake.
 */
using UnityEngine;

public class DontDestoryObjectBetweenLevels : MonoBehaviour
{
	public void Awake ()
	{
		DontDestroyOnLoad(this.transform.gameObject);
	}
}
