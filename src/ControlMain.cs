/*
 * Switches among wheel, tilt and touch steering by setting two RCC_Settings flags. Each mode shows
 * only the button for the next mode, so the cycle runs tilt, wheel, touch, then back to tilt.
 * Start turns on tilt steering but does not change which buttons are shown.
 */
using UnityEngine;

public class ControlMain : MonoBehaviour {
	
	public GameObject touchBtn;
	public GameObject SteerBtn;
	public GameObject tiltBtn;

	// Use this for initialization
	void Start () {
	
		RCC_Settings.instance.useSteeringWheelForSteering = false ;
		RCC_Settings.instance.useAccelerometerForSteering = true ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Wheel mode. Only touchBtn stays visible, so the next press goes to touch mode.
	/// </summary>
	public void steer()
	{
		touchBtn.SetActive(true);
		SteerBtn.SetActive(false);
		tiltBtn.SetActive(false);

		RCC_Settings.instance.useSteeringWheelForSteering = true ;
		RCC_Settings.instance.useAccelerometerForSteering = false ;



	}
	
	public void Tilt()
	{
		touchBtn.SetActive(false);
		SteerBtn.SetActive(true);
		tiltBtn.SetActive(false);
		RCC_Settings.instance.useSteeringWheelForSteering = false ;
		RCC_Settings.instance.useAccelerometerForSteering = true ;

	}
	
	/// <summary>
	/// Turning off both flags leaves neither wheel nor accelerometer steering active.
	/// </summary>
	public void touch()
	{
		touchBtn.SetActive(false);
		SteerBtn.SetActive(false);
		tiltBtn.SetActive(true);

		RCC_Settings.instance.useSteeringWheelForSteering = false ;
		RCC_Settings.instance.useAccelerometerForSteering = false ;

	}
}
