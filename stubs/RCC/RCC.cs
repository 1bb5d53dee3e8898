// Stand-in for the car-physics package's RCC_Camera, RCC_CarControllerV3 and RCC_Settings: no
// physics; they hold the followed car, the enabled controller and the steering settings.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {
	public Transform playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour {
}

public class RCC_Settings {
	public static readonly RCC_Settings Instance = new RCC_Settings ();
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
