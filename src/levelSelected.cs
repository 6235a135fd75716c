/*
 * Zooms the UI camera in and fades in a black sprite after a stage is clicked.
 */
using UnityEngine;

public class levelSelected : MonoBehaviour {

	public Camera thisCam;
	bool hasClickedStage;

	public dfSprite blackFade;
	
	public float zoomOutSpeed = 0.3f;
	void Start () {
	
		thisCam = GetComponent<Camera>();
	
	}

	void Update () {
		
		if(hasClickedStage == true){
		
		thisCam.orthographicSize -= zoomOutSpeed * Time.deltaTime;
			
			blackFade.IsVisible = true;

			// Opacity rises by 1 per second, so the fade is full about a second after the click.
			blackFade.Opacity += 1f * Time.deltaTime;
		}
	}

	public void clickedStage(){
	
		hasClickedStage = true;

	}
}
