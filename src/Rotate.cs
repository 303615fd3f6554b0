/*
 * Spins its object about the Y axis at a constant rate and keeps its starting X and Z angles.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	//============================================================
	// Private Variables
	//============================================================

	private Vector3 angle;

	//============================================================
	// MonoBehaviour Methods
	//============================================================

	private void Start ()
	{
		angle = transform.eulerAngles;
	}

	private void Update ()
	{
		// Turns 100 degrees per second whatever the frame rate, so at 50 fps each frame adds 2
		// degrees.
		angle.y += Time.deltaTime * 100.0f;
		transform.eulerAngles = angle;
	}
}
