/*
 * Plays a full-screen intro movie chosen by screen orientation, then loads the configured scene.
 * Start also keeps the screen from sleeping and lets the app keep running in the background.
 */
using UnityEngine;
using System.Collections;

public class ElroVexSplashScript : MonoBehaviour
{
	//============================================================
	// Public Variables
	//============================================================

	public ScreenRotation	screenRotation;
	public string			nextSceneName		= "Splash";

	//============================================================
	// MonoBehaviour Methods
	//============================================================

	private void Start ()
	{
		Screen.sleepTimeout		= SleepTimeout.NeverSleep;
		StartCoroutine (PlaySplash ());

		ProfileManager.init ("YOUR_APP_ID", "YOUR_APP_SECRET");
		Application.runInBackground = true;
	}
	
	//============================================================
	// Private Methods
	//============================================================

	private IEnumerator PlaySplash ()
	{
		// Vertical selects the portrait clip, and any other ScreenRotation value falls through to
		// the landscape clip.
		if (screenRotation == ScreenRotation.Vertical) {
			Handheld.PlayFullScreenMovie ("ElroVexPortrait.mp4", Color.clear, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
		} else {
			Handheld.PlayFullScreenMovie ("ElroVexLandscape.mp4", Color.clear, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
		}
		// With CancelOnInput, a touch can end the movie early, and the next scene loads after this
		// 0.1 s wait.
		yield return new WaitForSeconds (0.1f);
		Application.LoadLevel (nextSceneName);
	}
}
