/*
 * Spins the object about Z by rotation degrees every physics step.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {
public float rotation;

	private void FixedUpdate () {
	transform .Rotate(new Vector3 (0,0,rotation ) );
	}
}
