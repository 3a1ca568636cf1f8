/*
 * Types one entry of strings into textArea, one character at a time, while a typing sound plays.
 * When the whole text is shown, it stops that sound. Two seconds later it hides the panel and
 * turns on mysound. Other code can set the static isText to clear the area and retype from the
 * start. closePanel skips straight to the end state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WriteText : MonoBehaviour {



	public GameObject TextPanel;

	public Text textArea;
	public string[] strings;
	public static bool isLevel;
	public static int stringIndex;
	public float speed = 0.1f;
	public static  bool  isText = false;

	private int characterIndex;

	public GameObject mysound;
	public GameObject typeWriterSoud;

	private int myLength;
	// Use this for initialization
	void Start () {

		selectStringMethod ();

		// The finish check in Update uses this length, taken from the entry chosen at start.
		myLength = strings[stringIndex].Length;

		isText = false;
		textArea.text = null;


		StartCoroutine (DisplayTimer());
		typeWriterSoud.SetActive (true);

		isLevel = true;
	}

	IEnumerator DisplayTimer(){

		// Each step shows the first characterIndex characters and then advances. For "Hi": "",
		// "H", "Hi", after which characterIndex is 3 and the loop ends.
		while(characterIndex <= strings[stringIndex].Length){
			yield return new WaitForSeconds(speed);
			textArea.text = strings[stringIndex].Substring(0, characterIndex);
			characterIndex++;
		}
	}
	
	// Update is called once per frame
	void Update () {

		print ("AAA:\t" + myLength + ":" + characterIndex);

		// characterIndex passes myLength only after the last full prefix has been shown. isLevel
		// makes this run once.
		if (characterIndex > myLength && isLevel) {

			isLevel = false;
			typeWriterSoud.SetActive (false);

			StartCoroutine (loadLevel_afterText());

		}

		if(isText){
			isText = false;
			textArea.text = null;
			characterIndex = 0;


			StartCoroutine (DisplayTimer());
		}


	}




	IEnumerator loadLevel_afterText(){

		yield return new WaitForSeconds (2.0f);
		mysound.SetActive (true);
		TextPanel.SetActive (false);

	}


	void selectStringMethod(){


		if (MainMenu.levelNo == 1) {
			// Only level 1 picks an entry here. Other levels keep the static stringIndex from
			// before.
			stringIndex = 0;
		}
	

	}


	public void closePanel(){
		TextPanel.SetActive (false);
		typeWriterSoud.SetActive (false);
		mysound.SetActive (true);
	}
	}
