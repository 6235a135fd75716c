/*
 * Survives scene loads and reports level starts to "FlurryPersistantObject" as "Level W - L
 * started" events. The first Update after locker is cleared saves the scene index minus one.
 * Update also picks worldNumber from Stage1Manager.reachedStage in blocks of twenty.
 * Flurry_SceneHasStarted works out the world and the level within it from the saved value and
 * broadcasts the event.
 */
using UnityEngine;

public class flurryLevelScrip : MonoBehaviour {
	
	public GameObject FlurryPersistentObject;
	public int reachedStage;
	/// <summary>
	/// Because locker is static, it is shared by every instance, and whichever instance updates
	/// first after a reset takes the capture.
	/// </summary>
	public static bool locker;
	public int worldNumber = 1;
	
	void Awake(){
		DontDestroyOnLoad(gameObject);
	}
	
	void OnEnable (){
		locker = false;
		FlurryPersistentObject = GameObject.Find("FlurryPersistantObject");
	}


	// Update is called once per frame
	void Update () {
	
	if (!locker){
			locker = true;
			reachedStage = Application.loadedLevel;
			// For example, scene 22 gives a reachedStage of 21.
			reachedStage--;		
		}


				
		// Values of 20 or below match no range here, so worldNumber keeps its last value.
		if (Stage1Manager.reachedStage >= 21 && Stage1Manager.reachedStage <= 40){
				worldNumber = 2;
			}
		if (Stage1Manager.reachedStage >= 41 && Stage1Manager.reachedStage <= 60){
				worldNumber = 3;
			}
		if (Stage1Manager.reachedStage >= 61 && Stage1Manager.reachedStage <= 80){
				worldNumber = 4;
			}
		if (Stage1Manager.reachedStage >= 81 && Stage1Manager.reachedStage <= 100){
				worldNumber = 5;
			}
		if (Stage1Manager.reachedStage >= 101 && Stage1Manager.reachedStage <= 120){
				worldNumber = 6;
			}

	}
	
	public void Flurry_SceneHasStarted()
	{
		// The blocks check reachedStage one after another.
		if (reachedStage <= 20){
		worldNumber = 1;
		FlurryPersistentObject.BroadcastMessage("TrackEvent", "Level " + worldNumber + " - " + reachedStage + " started");
		print ("FLURRY: Broadcasted TrackEvent & Level " + worldNumber + " - " + reachedStage + " started");
		}
		
		if (reachedStage >= 21 && reachedStage <= 40){
			// For example, 25 becomes level 5 of world 2 and sends "Level 2 - 5 started". The
			// field keeps the reduced value, so later checks and later calls see 5.
			reachedStage -= 20;
			worldNumber = 2;
			FlurryPersistentObject.BroadcastMessage("TrackEvent", "Level " + worldNumber + " - " + reachedStage + " started");
			print ("FLURRY: Broadcasted TrackEvent & Level " + worldNumber + " - " + reachedStage + " started");
		}
		
		if (reachedStage >= 40 && reachedStage <= 60){
			reachedStage -= 40;
			worldNumber = 3;
			FlurryPersistentObject.BroadcastMessage("TrackEvent", "Level " + worldNumber + " - " + reachedStage + " started");
			print ("FLURRY: Broadcasted TrackEvent & Level " + worldNumber + " - " + reachedStage + " started");
		}

	}
}
