/*
 * Turns on the car controller that matches the car chosen in the menu, turns off the other four,
 * and points the camera's playerCar at the chosen car. It runs once, in Start, so the choice must
 * already be set when the scene loads.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {
	public RCC_Camera MainCam;
	public RCC_CarControllerV3 Car1;
	public RCC_CarControllerV3 Car2;
	public RCC_CarControllerV3 Car3;
	public RCC_CarControllerV3 Car4;
	public RCC_CarControllerV3 Car5;

	// Use this for initialization
	void Start () {
	
		// Only the values 1 to 5 match a branch. Any other value leaves every controller and the
		// camera target as the scene set them. For a value of 3, only Car3 is enabled and
		// followed.
		if (MenuManager.CheckCarSelection == 1) {
			Car1.enabled = true;
			Car2.enabled = false;
			Car3.enabled = false;
			Car4.enabled = false;
			Car5.enabled = false;

			MainCam.playerCar = Car1.transform;
		}

		if (MenuManager.CheckCarSelection == 2) {
			Car1.enabled = false;
			Car2.enabled = true;
			Car3.enabled = false;
			Car4.enabled = false;
			Car5.enabled = false;

			
			MainCam.playerCar = Car2.transform;
		}

		if (MenuManager.CheckCarSelection == 3) {
			Car1.enabled = false;
			Car2.enabled = false;
			Car3.enabled = true;
			Car4.enabled = false;
			Car5.enabled = false;
			
			MainCam.playerCar = Car3.transform;
		}

		if (MenuManager.CheckCarSelection == 4) {
			Car1.enabled = false;
			Car2.enabled = false;
			Car3.enabled = false;
			Car4.enabled = true;
			Car5.enabled = false;
			
			MainCam.playerCar = Car4.transform;
		}

		if (MenuManager.CheckCarSelection == 5) {
			Car1.enabled = false;
			Car2.enabled = false;
			Car3.enabled = false;
			Car4.enabled = false;
			Car5.enabled = true;
			
			MainCam.playerCar = Car5.transform;
		}
	
	}
}
