using UnityEngine;

public class WaterSplash : MonoBehaviour {

	public GameObject myPart;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Turns the effect on again every physics step while inside water; leaving turns it off.
	/// </summary>
	void OnTriggerStay(Collider col){

		if(col.gameObject.CompareTag("water")){
			myPart.SetActive (true);

		}
	}

	void OnTriggerExit(Collider col){

		if(col.gameObject.CompareTag("water")){
			myPart.SetActive (false);

		}
	}
}
