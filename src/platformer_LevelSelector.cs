/*
 * Stage button: starts the zoom and fade on the UI camera's levelSelected, then loads the named
 * scene one second later.
 */
using UnityEngine;

public class platformer_LevelSelector : MonoBehaviour {

	public string levelName;

	public levelSelected lvlselected;

	bool isInvoking;
	void Start () {
	
		lvlselected = GameObject.FindGameObjectWithTag("UI_Camera").GetComponent<levelSelected>();

		if(string.IsNullOrEmpty(levelName)){
			Debug.Log("There is no Scene Name in inspector!");
		
		}
	}
	
	public void LoadLevel(){
		
		// isInvoking makes repeat clicks do nothing once loading is scheduled.
		if(isInvoking == false){
		
			isInvoking = true;
			lvlselected.clickedStage();
			Invoke ("realLevelLoad", 1f);
		}
			
			
	}
	
	void realLevelLoad(){
		
		Debug.Log("level name is "+ levelName);
		Application.LoadLevel(levelName);
	}
}
