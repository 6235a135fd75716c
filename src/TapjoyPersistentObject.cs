using UnityEngine;

/// <summary>
/// Holds the text mesh meant for the earned currency amount; no behaviour runs here.
/// </summary>
public class TapjoyPersistentObject : MonoBehaviour{

	private Ray ray;
	private RaycastHit rayCastHit;

	//Retrieve the Game object that will displaying the earned currency amount	
	public TextMesh getTapPointsText;	
	
}
