/*
 * Runs a level countdown and shows a failure panel when it reaches zero. Start writes the level's
 * time limit in seconds into the levelTime text, then parses that text back into timer. Update
 * lowers timer each frame and shows the whole seconds. When the display first reads "00", it sets
 * the failure reason, shows the panel and later freezes the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerTest : MonoBehaviour {


public Text levelTime;
public float timer;
string str;

bool isTimer;

public GameObject LevelFailPanel;


public Text reason;


public static TimerTest Instance;

void Awake(){
Instance = this;
}


// Use this for initialization
void Start () {

		LevelsTimer ();

	str = levelTime.text;
		// Levels outside 1 to 10 keep whatever text the scene gave levelTime, and that text must
		// parse as a whole number.
		timer = int.Parse (str);
	

	isTimer = true;

}
	
	// Update is called once per frame
	void Update () {


			timer = timer-Time.deltaTime;

			levelTime.text = timer.ToString("00");

		// The "00" format rounds, so this fires once timer drops below 0.5. For example, 0.49
		// shows "00". Clearing isTimer keeps the coroutine from starting again on later frames.
		if (levelTime.text == "00" && isTimer) {
			reason.text = "Time has been over.";
			isTimer = false;
			StartCoroutine (loadFail ());

		}

}

	IEnumerator loadFail(){
		LevelFailPanel.SetActive (true);

		yield return new WaitForSeconds (2.1f);
		// The 2.1 s wait runs on scaled time, so it must finish before timeScale is set to 0.
		Time.timeScale = 0;	

	}



	public void LevelsTimer(){

	if(MainMenu.levelNo == 1){
		levelTime.text = "140";
	}


		else if (MainMenu.levelNo == 2) {
			levelTime.text = "174";
		}

		else if (MainMenu.levelNo == 3) {
			levelTime.text = "153";
		}

		else if (MainMenu.levelNo == 4) {
			levelTime.text = "230";
		}

		else if (MainMenu.levelNo == 5) {
			levelTime.text = "152";
		}

		else if (MainMenu.levelNo == 6) {
			levelTime.text = "110";
		}

		else if (MainMenu.levelNo == 7) {
			levelTime.text = "156";
		}


		else if (MainMenu.levelNo == 8) {
			levelTime.text = "230";
		}

		else if (MainMenu.levelNo == 9) {
			levelTime.text = "152";
		}

		else if (MainMenu.levelNo == 10) {
			levelTime.text = "110";
		}



		}
}
