/*
 * Sends a "level started" analytics event when the object is enabled. It broadcasts "TrackEvent"
 * to the object named "FlurryPersistantObject", and the text begins with the world digit. OnEnable
 * calls Update directly, so reachedStage and worldNumber are set before Flurry_SceneHasStarted
 * builds the message. worldNumber comes from the static Stage1Manager.reachedStage: 103–123 gives
 * 1, 124–144 gives 2 and 145–164 gives 3.
 */
using UnityEngine;

public class flurryGH : MonoBehaviour {
	
	public GameObject FlurryPersistentObject;
	public int reachedStage;
	
	public bool lockerGH;
	public int worldNumber = 1;

	
	void Awake(){
	}
	
	void OnEnable (){
		lockerGH = false;
		FlurryPersistentObject = GameObject.Find("FlurryPersistantObject");
		// Without this call the event would use the default worldNumber of 1 and a reachedStage of
		// 0.
		Update();
		Flurry_SceneHasStarted();
	}


	// Update is called once per frame
	void Update () {
	
		reachedStage = Application.loadedLevel;
		if (!lockerGH){
			lockerGH = true;
			reachedStage = Application.loadedLevel;
		
		}
		
		
		// These ranges read Stage1Manager.reachedStage, not this class's own reachedStage field. A
		// value outside every range leaves worldNumber as it was.
		if (Stage1Manager.reachedStage >= 103 && Stage1Manager.reachedStage <= 123){
			worldNumber = 1;
		}
		if (Stage1Manager.reachedStage >= 124 && Stage1Manager.reachedStage <= 144){
			worldNumber = 2;
		}
		if (Stage1Manager.reachedStage >= 145 && Stage1Manager.reachedStage <= 164){
			worldNumber = 3;
		}
		
	}

	public void Flurry_SceneHasStarted()
	{
		if(worldNumber == 1)
		{
			FlurryPersistentObject.BroadcastMessage("TrackEvent", "1 GH_World " + worldNumber + " - " + reachedStage + " GEOH Level started");
			print ("FLURRY GeoHero: Level " + worldNumber + " - " + reachedStage + " GeoH Level started");
		}
		
		if(worldNumber == 2)
		{
			FlurryPersistentObject.BroadcastMessage("TrackEvent", "2 GH_World " + worldNumber + " - " + reachedStage + " GEOH Level started");
			print ("FLURRY GeoHero: Level " + worldNumber + " - " + reachedStage + " GEOH Level started");
		}
		
		if(worldNumber == 3)
		{
			FlurryPersistentObject.BroadcastMessage("TrackEvent", "3 GH_World " + worldNumber + " - " + reachedStage + " GEOH Level started");
			print ("FLURRY GeoHero: Level " + worldNumber + " - " + reachedStage + " GEOH Level started");
		}
	}
}
