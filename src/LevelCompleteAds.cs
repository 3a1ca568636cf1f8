/*
 * Reads the Removeads value on enable; neither handler does anything else.
 */
using UnityEngine;

public class LevelCompleteAds : MonoBehaviour {

	void OnEnable(){
		if (PlayerPrefs.GetInt ("Removeads") == 0) {
		}




	}

	void OnDisable(){



	}

}
