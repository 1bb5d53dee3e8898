using UnityEngine;

public class ChangeControl : MonoBehaviour {
	
	public GameObject RedCar;	//Red Car
	public GameObject YellowCar;	//Yellow Car
	public GameObject BlackCar;	//Black Car
	public GameObject BlueCar;	//Blue Car
	public GameObject GreenCar;	//Green Car
	/// <summary>
	/// The value is static, so it lasts across scene loads. It holds the mode that the next call
	/// will apply.
	/// </summary>
	public static int ChangeControll = 0;	//Check variable
	public GameObject Right;
	public GameObject Left;

	// Use this for initialization
	void Start () {

		// Start applies the current mode and then flips the flag, so each load of this scene
		// alternates between the two modes.
		if (ChangeControll == 0) 
		{
			RCC_Settings.Instance.useAccelerometerForSteering  = false;
			RCC_Settings.Instance.useSteeringWheelForSteering  = false;
			ChangeControll = 1;
			
		}
		else if (ChangeControll == 1)
		{
			RCC_Settings.Instance.useAccelerometerForSteering  = false;
			RCC_Settings.Instance.useSteeringWheelForSteering  = true;
			ChangeControll = 0;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StearingOnOff()
	{

		///If SteeringKeyboard is true than this to be done
		//Characterstics of SteeringKeyboard . . .
		
		if (ChangeControll == 0) 
		{
			// Mode 0: both accelerometer and wheel are off, so steering uses the remaining input.
			RCC_Settings.Instance.useAccelerometerForSteering  = false;
			RCC_Settings.Instance.useSteeringWheelForSteering  = false;
			ChangeControll = 1;
			
		}
		
		//If SteeringWheel is true than this to be done
		//Characterstics of SteeringWheel . . .
		
		else if (ChangeControll == 1)
		{
			// Mode 1: steering wheel on, accelerometer off.
			RCC_Settings.Instance.useAccelerometerForSteering  = false;
			RCC_Settings.Instance.useSteeringWheelForSteering  = true;
			ChangeControll = 0;
		}
		
		
	}
}
