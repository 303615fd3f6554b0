/*
 * Unity component that starts the Vungle SDK in Start and keeps the button disabled until the SDK
 * reports a playable ad. Clicking the button plays an ad only when one is available.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class VungleTest : MonoBehaviour {
	public Button OpenAdsButton;
	public Dictionary<string, object> options;
	void Start () {
		Vungle.init("YOUR_VUNGLE_APP_ID","Test_iOS",string.Empty);
		Vungle.adPlayableEvent += EnableButton;
		OpenAdsButton.onClick.AddListener (OpenAds);
		OpenAdsButton.interactable = false;
		options = new Dictionary<string, object> ();
	}

	public void OpenAds(){
		if(Vungle.isAdvertAvailable()){
			Vungle.playAd(false,string.Empty,6);
		}
	}

	void OnDestroy () {
		// Removing the handler keeps the static event from calling EnableButton on a destroyed
		// component.
		Vungle.adPlayableEvent -= EnableButton;
	}

	public void EnableButton(bool avai){
		if(avai){
			OpenAdsButton.interactable = true;
		}else{
			OpenAdsButton.interactable = false;
		}
	}
}
