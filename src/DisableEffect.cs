/*
 * On enable, moves the effect to the player's x at height offsetY; Disable hides it.
 */
using UnityEngine;

public class DisableEffect : MonoBehaviour {

    public float offsetY;
	void OnEnable () {
		transform.position = new Vector3(TransformController.playerTransform.position.x ,offsetY,0);
	}
	public void Disable()
	{	
		gameObject.SetActive (false);
	}
}
