// Stand-in for the car-controller asset: its settings and the controller's speed, which the
// example sets in place of driving physics.
using UnityEngine;

public class RCC_Settings
{
	public static readonly RCC_Settings instance = new RCC_Settings ();

	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float speed;
}
