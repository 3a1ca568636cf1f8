/*
 * When shown, enables the current mode's level buttons up to its saved unlock count. When hidden,
 * disables every button, so the next showing rebuilds the unlocks from the saved count alone. It
 * reads the counts that LevelLock writes under the four "levels…" keys.
 */
using UnityEngine;

public class LevelLockImages : MonoBehaviour {

	public GameObject[] levels;

	void OnEnable(){
		
		// All four counts are read, but only the current mode's count is used; an unset key gives
		// 0.
		int seaNo = PlayerPrefs.GetInt ("levelsSea");
		int mountainNo = PlayerPrefs.GetInt ("levelsMountain");
		int desertNo = PlayerPrefs.GetInt ("levelsDesert");
		int stadiamNo = PlayerPrefs.GetInt ("levelsStadiam");


		
		
		if (MainMenu.myMode == MainMenu.mode.Sea)
			
		{
			unlockSea(seaNo);
		}
		else if (MainMenu.myMode == MainMenu.mode.Mountain)
		{
			unlockMountain(mountainNo);
			
			
		}
		else if (MainMenu.myMode == MainMenu.mode.Desert)
		{
			unlockDesert(desertNo);
			
		}
		else if (MainMenu.myMode == MainMenu.mode.Stadiam)
		{
			unlockStadiam(stadiamNo);
			

			
		}
		
		
		
	}
	
	void OnDisable(){
		for (int i = 0; i < levels.Length; i++) 
		{
			levels [i].GetComponent<UnityEngine.UI.Button> ().interactable = false;

		}
	}

	// Update is called once per frame
	void Update () {


	}

	/// <summary>
	/// The loop starts at 2, so a count of n enables levels[0] through levels[n-2]. For example, a
	/// count of 4 enables three buttons. A count below 2 enables none, and the count may be at most
	/// levels.Length + 1.
	/// </summary>
	void unlockSea(int unlockedLevel)
	{
		for (int i = 2; i <=  unlockedLevel ; i++) 
		{
			levels [i-2].GetComponent<UnityEngine.UI.Button> ().interactable = true;
		}

	}
	

	/// <summary>
	/// Uses the same count-to-button mapping as unlockSea, applied to the mountain count.
	/// </summary>
	void unlockMountain(int unlockedLevel)
	{
		for (int i = 2; i <=  unlockedLevel ; i++) 
		{
			levels [i-2].GetComponent<UnityEngine.UI.Button> ().interactable = true;

		}

	}


	void unlockDesert(int unlockedLevel)
	{
		for (int i = 2; i <=  unlockedLevel ; i++) 
		{
			levels [i-2].GetComponent<UnityEngine.UI.Button> ().interactable = true;

		}

	}

	void unlockStadiam(int unlockedLevel)
	{
		for (int i = 2; i <=  unlockedLevel ; i++) 
		{
			levels [i-2].GetComponent<UnityEngine.UI.Button> ().interactable = true;

		}

	}



}
