/*
 * Button handlers for the exit confirmation: No hides this panel, and Yes quits the application.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {


	public void BtnNo () {
		
		this.gameObject.SetActive(false);
	}

	public void btnYes () {
		
		Application.Quit();
	}
}
