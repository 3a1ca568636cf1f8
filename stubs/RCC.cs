// Stand-in for the RCC car physics asset (outside code, not rebuilt): only the fields that the
// scripts set. The cars do not drive; the example's trigger commands play their contacts.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCC_Settings
{
	public static RCC_Settings instance = new RCC_Settings();
	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}

public class RCC_AICarController : MonoBehaviour { }

public class RCC_UIController : MonoBehaviour
{
	public bool pressing;
}
