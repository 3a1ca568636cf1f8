using UnityEngine;

public class AI : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// An AI car entering a "finish" trigger marks the player's run as failed.
	/// </summary>
	void OnTriggerEnter (Collider col){
		if (col.gameObject.CompareTag ("finish")) {
			PlayerScript.isFail = true;
		}
	}
}
