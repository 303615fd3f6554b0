/*
 * Sets GameManager.isEnableDialog while its object is active, so both back controllers ignore
 * Escape, and hides itself when Escape is pressed.
 */
using UnityEngine;

public class DisableDialog : MonoBehaviour {

	void OnEnable (){
		GameManager.Instance.isEnableDialog = true;
	}

	void OnDisable(){
		GameManager.Instance.isEnableDialog = false;
	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			this.gameObject.SetActive (false);
			GameManager.Instance.isEnableDialog = false;
		}
	}
}
