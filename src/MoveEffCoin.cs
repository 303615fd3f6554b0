/*
 * Drives a short-lived effect that starts at a random diagonal heading. Each frame it steers its z
 * rotation toward one built from its offset from TransformController.pointDtransform and moves
 * along its local up. It disables itself after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveEffCoin : MonoBehaviour
{
	public int MissileSpeed;

	void OnEnable ()
	{
		int s = Random.Range (0, 2);

		if (s == 0) {
			// Two opposite diagonal headings, 135 or 315 degrees about z, chosen with equal odds.
			transform.rotation = Quaternion.Euler (0, 0, 135);
		} else {
			transform.rotation = Quaternion.Euler (0, 0, 315);
		}
		StartCoroutine (DisableObj ());
	}

	// Update is called once per frame

	void Update ()
	{

		
		Quaternion rotation = Quaternion.LookRotation (
			                      transform.position - TransformController.pointDtransform.position, Vector3.forward);

		// Only the z and w parts of the target are kept, leaving just the turn about the z axis.
		rotation.x = 0;
		rotation.y = 0;
		// Closes 15% of the remaining angle each frame, so the turn eases in over several frames.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 0.15f);

		// Moves MissileSpeed units along the local up axis each frame, not scaled by frame time.
		transform.Translate (Vector3.up * MissileSpeed);


	}

	IEnumerator DisableObj ()
	{
		yield return new WaitForSeconds (0.5f);
		gameObject.SetActive (false);


	}

	void OnDisable ()
	{

		// Stopping the timer here means each enable starts a fresh 0.5-second countdown.
		StopAllCoroutines ();
		
	}
}
