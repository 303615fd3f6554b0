/*
 * Forwards each OnGUI pass to the Reporter component on the same GameObject, which does the actual
 * drawing.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{
	//============================================================
	// Private Variables
	//============================================================

	private Reporter reporter;

	//============================================================
	// MonoBehaviour Methods
	//============================================================

	private void Awake ()
	{
		// Expects a Reporter on this same GameObject and looks it up once.
		reporter = gameObject.GetComponent<Reporter> ();
	}

	private void OnGUI ()
	{
		reporter.OnGUIDraw ();
	}
}
