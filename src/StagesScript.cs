using UnityEngine;

/// <summary>
/// Holds the star flyer's current stage, read by HUDManager and raised by menuStage. It sits in
/// each stage scene, so currentStage is the build index of the stage being played.
/// </summary>
public class StagesScript : MonoBehaviour {

	public static int currentStage;

	void Awake ()
	{
		currentStage = Application.loadedLevel;
	}
}
