/*
 * On enable, marks the level after the current one as unlocked by raising the current mode's saved
 * count to levelNo + 1. The count only grows, so replaying an earlier level never lowers it.
 */
using UnityEngine;

public class LevelLock : MonoBehaviour {

	void OnEnable(){

		if (MainMenu.myMode == MainMenu.mode.Sea)
		{
			// For example, finishing level 3 with a stored 2 saves 4, while a stored 5 is kept.
			if(PlayerPrefs.GetInt("levelsSea") < (MainMenu.levelNo +1))
			{
				PlayerPrefs.SetInt("levelsSea" , (MainMenu.levelNo +1));
			}


		}
		else if (MainMenu.myMode == MainMenu.mode.Mountain)
		{
				if (PlayerPrefs.GetInt ("levelsMountain") < (MainMenu.levelNo + 1)) {
					PlayerPrefs.SetInt ("levelsMountain", (MainMenu.levelNo + 1));
				}
		}

		else if(MainMenu.myMode == MainMenu.mode.Desert)
		{
				if(PlayerPrefs.GetInt("levelsDesert") <  (MainMenu.levelNo +1))
				{
					PlayerPrefs.SetInt("levelsDesert" , (MainMenu.levelNo +1));
				}
		}

		else if(MainMenu.myMode == MainMenu.mode.Stadiam)
		{
						if(PlayerPrefs.GetInt("levelsStadiam") <  (MainMenu.levelNo +1))
						{
							PlayerPrefs.SetInt("levelsStadiam" , (MainMenu.levelNo +1));
						}
		}

	}

	void OnDisable(){

	}

}
