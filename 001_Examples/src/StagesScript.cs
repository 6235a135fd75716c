using UnityEngine;

/// <summary>
/// Holds the star flyer's current stage, read by HUDManager and raised by menuStage.
/// </summary>
public class StagesScript : MonoBehaviour {

	public static int currentStage;
}
