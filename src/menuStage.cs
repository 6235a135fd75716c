using UnityEngine;

public class menuStage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    	
	}

	public void menuPlusNewStage(){
		StagesScript.currentStage+=1;
		Invoke("toMain", 0.1f);
	}

	public void toMain()
	{
		Application.LoadLevel(1);
	}
}
