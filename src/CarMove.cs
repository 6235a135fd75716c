using UnityEngine;

public class CarMove : MonoBehaviour
{
	
	//Move player
	CharacterController controller;
	
	void Awake()
	{
		//Get Components
		controller = GetComponent<CharacterController>();
	}

	void Update () 
	{
				
		//Turn car
		float turn = TouchControlsKit.TCKInput.GetAxis("steeringWheel", "Horizontal") + Input.GetAxis("Horizontal");
		
		float throttle = TouchControlsKit.TCKInput.GetAxis("moveJoystick", "Vertical") + Input.GetAxis("Vertical");
		// Steering applies only while throttle input is nonzero, so the car cannot spin in place.
		// Full input turns 60 degrees per second, independent of frame rate.
		if (throttle != 0)
		{
		transform.Rotate(0, turn * 60 * Time.deltaTime, 0);
		}
		
		//Drive
		Vector3 forward = transform.forward * throttle * 5;
		// Full input moves 5 units per second, independent of frame rate.
		forward *= Time.deltaTime;
		controller.Move(forward);

	}
}
