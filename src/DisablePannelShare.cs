/*
 * Keeps GameManager.isEnablePannelShare true while this panel is active, and hides the panel when
 * Escape, the Android back key, is pressed.
 */
using UnityEngine;

public class DisablePannelShare : MonoBehaviour {
	void OnEnable()
    {
        GameManager.Instance.isEnablePannelShare = true;
    }
    void OnDisable()
    {
        GameManager.Instance.isEnablePannelShare = false;
    }
    void Update() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			gameObject.SetActive (false);
            GameManager.Instance.isEnablePannelShare = false;
		}
	}
}
