using UnityEngine;

public class _Stages : MonoBehaviour {
	
	//Loads the play level scene
	public void  restartStage (){
		int currentScene = Application.loadedLevel;
		// Reloads by build index so the scene starts over, but static fields keep their values.
		Application.LoadLevel (currentScene);
	}
	 
	//Loads the bootscene that displays the main menu
	public void mainMenu (){
		// Build index 1 must stay the menu scene in build settings.
		Application.LoadLevel (1);
	}

}
