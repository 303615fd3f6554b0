/*
 * Shows a rating popup whose panda uses the Spine skin matching GameManager.TypeCharacter. Rate
 * stores the "rated" flag, which MenuGameOver checks before reminding, then opens the store page
 * and closes. Nothank only closes.
 */
using UnityEngine;

public class RateGameScript : MonoBehaviour {

	public GameObject panda;
	void OnEnable(){
		switch (GameManager.Instance.TypeCharacter) {
		case 1:
			panda.GetComponent<Spine.Unity.SkeletonAnimation> ().initialSkinName = "panda1";
			break;
		case 2:
			panda.GetComponent<Spine.Unity.SkeletonAnimation> ().initialSkinName = "panda3";
			break;
		case 3:
			panda.GetComponent<Spine.Unity.SkeletonAnimation> ().initialSkinName = "panda4";
			break;
		case 4:
			panda.GetComponent<Spine.Unity.SkeletonAnimation> ().initialSkinName = "panda2";
			break;
		case 5:
			panda.GetComponent<Spine.Unity.SkeletonAnimation> ().initialSkinName = "panda5";
			break;
		}

		// Reinitialising the skeleton applies the skin name just set; TypeCharacter values outside
		// 1 to 5 keep the previous name.
		panda.GetComponent<Spine.Unity.SkeletonAnimation> ().Initialize (true);
	}

	public void Rate(){
		PlayerPrefs.SetInt ("rated", 1);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.miralio.speedypanda");
		this.gameObject.SetActive (false);
		com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Click Rate Now");
	}

	public void Nothank(){
		this.gameObject.SetActive (false);
		com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Click No Rate");
	}
}
