/*
 * Picks the player car for the current level in Awake. All three cars are hidden first, then one
 * is shown and given to the RCC camera as its target.
 */
using UnityEngine;


public class CarSelection : MonoBehaviour {


	public GameObject car1;
	public GameObject car2;
	public GameObject farmula;
	public RCC_Camera myCam;

	// Use this for initialization
	void Awake () {

		selectCars ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void selectCars(){
		car1.SetActive (false);
		car2.SetActive (false);
		farmula.SetActive (false);


		// Levels 1 and 3 use farmula, 2 uses car1 and 4 uses car2. Any other level leaves every
		// car hidden and the camera target unchanged.
		if (MainMenu.levelNo == 1 || MainMenu.levelNo == 3) {
			farmula.SetActive (true);
			myCam.playerCar = farmula.transform;
		} else if (MainMenu.levelNo == 2) {
			car1.SetActive (true);
			myCam.playerCar = car1.transform;
		} else if (MainMenu.levelNo == 4) {
			car2.SetActive (true);
			myCam.playerCar = car2.transform;
		}

	}
}
