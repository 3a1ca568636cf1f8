/*
 * Cycles the view through five camera objects by turning off the active one and turning on the
 * next. Other scripts reach it through the static Instance, which stays null until Start runs.
 */
using UnityEngine;

public class CamChange : MonoBehaviour {

	public GameObject [] cams ;
	public static CamChange  Instance  ;

	// Use this for initialization
	void Start () {
	
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// The slots are checked from 0 to 4 and only the first active one is handled, so each call
	/// moves one step. For example, if cams[2] is active, it is turned off and cams[3] is turned
	/// on; cams[4] wraps back to cams[0]. If no slot is active, nothing changes. cams must hold at
	/// least five entries.
	/// </summary>
	public void ChangeCam()
	{
		if (cams[0].activeInHierarchy)
		{
			cams[0].SetActive(false);
			cams[1].SetActive(true);

			
		}
		else if (cams[1].activeInHierarchy)
		{
			cams[1].SetActive(false);
			cams[2].SetActive(true);

			
		}
		else if (cams[2].activeInHierarchy)
		{
			cams[2].SetActive(false);
			cams[3].SetActive(true);
		
		}
		else if (cams[3].activeInHierarchy)
		{
			cams[3].SetActive(false);
			cams[4].SetActive(true);
			
		}
		else if (cams[4].activeInHierarchy)
		{
			cams[4].SetActive(false);
			cams[0].SetActive(true);
			
		}
	



	}

}
