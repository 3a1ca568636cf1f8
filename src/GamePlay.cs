/*
 * Runs the in-level menu: pause, resume, restart, back to menu, next level, camera switching and
 * the review prompt. Pausing sets Time.timeScale to 0, and every way out sets it back to 1. Start
 * clears all four MainMenu.isNext flags, applies the saved sound setting to the global listener
 * and removes the four banners unless ads are removed. Next sets the flag for the current mode
 * before it loads scene 1.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {

	public GameObject pausePanel ;
	public GameObject ReviewPanel , levelComplete ;

	// Use this for initialization
	void Start () {
		
		MainMenu.isNext1 = false ;
		MainMenu.isNext2 = false ;
		MainMenu.isNext3 = false ;
		MainMenu.isNext4 = false ;

		
		// Time.timeScale is global and carries over between scene loads, so it is reset here in
		// case it was left at 0.
		Time.timeScale = 1 ;
		
		// A soundNo other than 0 or 1 leaves the volume as it was.
		if (MainMenu.soundNo == 0) 
		{
			AudioListener.volume =  0;
		}
		
		else if (MainMenu.soundNo == 1)  
		{
			AudioListener.volume = 1 ;
		}
		
		
		if (PlayerPrefs.GetInt ("Removeads") == 0) {
			AdsManager.Instance.DestroyAdmobBannerAtBottomLeft(); 
			AdsManager.Instance.DestroyAdmobBannerAtBottomRight(); 
			AdsManager.Instance.DestroyAdmobBannerAtTopLeft(); 
			AdsManager.Instance.DestroyAdmobBannerAtTopRight(); 
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	public void  Pause(){
		GetComponent<AudioSource> ().Play ();
		// A scale of 0 stops time-based updates until Resume, Restart, Menu or Next sets it back
		// to 1.
		Time.timeScale = 0 ;
		pausePanel.SetActive (true);

		if (PlayerPrefs.GetInt ("Removeads") == 0) {
			AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.Pause);

		}
		
	}
	
	public void  Resume(){
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1 ;
		pausePanel.SetActive (false);
		
	}
	
	public void  Restart(){
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1 ;
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	public void  Menu(){
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1 ;
		Loading1.isAds = true ;
		Application.LoadLevel(0);		
	}

	
	
	public void Next(){
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1 ;
		// The mode flag is set before scene 1 loads, so it is already in place when that scene
		// starts.
		selecNext ();
		Application.LoadLevel (1);


	}

	
	public void CameraChange(){
		
		
		// This needs a CamChange whose Start has already run; until then Instance is null.
		CamChange.Instance.ChangeCam ();
		
	}




	// to go to next level
	void selecNext(){
		// A mode other than these four sets no flag.
		if (MainMenu.myMode == MainMenu.mode.Sea)
		{
			MainMenu.isNext1 = true ;
		}
		
		
		else if (MainMenu.myMode == MainMenu.mode.Mountain)
		{
			MainMenu.isNext2 = true ;
		}
		else if (MainMenu.myMode == MainMenu.mode.Desert)
		{
			MainMenu.isNext3 = true ;
		}
		
		else if (MainMenu.myMode == MainMenu.mode.Stadiam)
		{
			MainMenu.isNext4 = true ;
		}
	}

	public void Review(){

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racinggame");
		// Review and Later both replace the review panel with the level-complete panel. Review
		// opens the store page first.
		ReviewPanel.SetActive (false);
		levelComplete.SetActive (true);
		
		
	}
	public void Later(){
		ReviewPanel.SetActive (false);
		levelComplete.SetActive (true);
		

		
	}
}
