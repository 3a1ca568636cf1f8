/*
 * Shows the level-failed ad on enable unless the saved Removeads value is not 0.
 */
using UnityEngine;

public class LevelFailADs : MonoBehaviour {

	void OnEnable(){
		if (PlayerPrefs.GetInt ("Removeads") == 0) {
			AdsManager.Instance.ShowLevelFailedAds();
		}
		
		
		
		
	}
	
	void OnDisable(){
		
		
		
	}
}
