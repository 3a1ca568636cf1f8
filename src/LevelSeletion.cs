/*
 * Turns on the scenery for the current mode when the scene starts. Sea and Mountain also turn on
 * the shared scenery, while Desert and Stadiam do not. Objects are only ever switched on here, so
 * unchosen scenery keeps whatever state the scene gave it.
 */
using UnityEngine;

public class LevelSeletion : MonoBehaviour {


	public GameObject SeaEnviron ; 
	public GameObject MountainEnviron;
	public GameObject DesertEnviron;
	public GameObject StadiamEnviron;

	public GameObject SharedEnviron;

	// Use this for initialization
	void Start () {
	
		if (MainMenu.myMode == MainMenu.mode.Sea)
		{
			SeaEnviron.SetActive(true);
			SharedEnviron.SetActive(true);

				}

			
		if (MainMenu.myMode == MainMenu.mode.Mountain)
		{
			MountainEnviron.SetActive(true);
			SharedEnviron.SetActive(true);
		}
		if (MainMenu.myMode == MainMenu.mode.Desert)
		{
			DesertEnviron.SetActive(true);

		}
		if (MainMenu.myMode == MainMenu.mode.Stadiam)
		{
			StadiamEnviron.SetActive(true);
			
		}




	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
