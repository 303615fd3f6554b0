/*
 * Main menu controller. Start logs the screen, makes sure a character type is chosen, sets
 * typePanel to 1 and plays the home music. Each button handler opens a panel and first writes the
 * typePanel code that BackController later uses to close it and return. The start button goes
 * through the Load scene rather than straight into play.
 */
using UnityEngine;
using com.miralio.sdkminigame;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{

		/// <summary>
		/// Static reference assigned in Awake; another MenuScript that wakes later replaces it.
		/// </summary>
		public static MenuScript instance;
		public int typeInvite;
		public GameObject panelShop;
		public GameObject entityShop;
		void Awake ()
		{
				instance = this;
		}

		void Start ()
		{
				SDKManager.instance.LogScreenGoogleAnalytics ("Main Menu");
				ValuePotionManager.TrackEvent ("LogScreen", "Enter Screen", "Screen Main Menu", 1);
                // A TypeCharacter of 0 means no character is stored yet, so it defaults to 1 and
                // is saved through HelperScript.
                if (GameManager.Instance.TypeCharacter == 0) {
                    GameManager.Instance.TypeCharacter = 1;
					HelperScript.SetTypeCharacter (GameManager.Instance.TypeCharacter);
				}
			
				GameManager.Instance.typePanel = 1;

				AudioController.PlayMusic ("SoundHome");
		}


		public GameObject panelGift;

		public void BtnStart ()
		{

				// Start goes through the Load scene, whose LoadLevel script then loads GamePlay.
				SceneFading.Instance.LoadLevel ("Load");
				SDKManager.instance.LogScreenGoogleAnalytics ("Main GamePlay");
				ValuePotionManager.TrackEvent ("LogScreen", "Click", "Game Play", 1);



		}

		public void BtnShop ()
		{
				// isLoad is cleared the first time, so the load panel (type 1) is shown only on
				// the first shop opening.
				if (GameManager.Instance.isLoad) {
						GameManager.Instance.isLoad = false;
            DialogController.Instance.EnablePanelLoad (1);
				}
				GameManager.Instance.typePanel = 2;
				AppearOrDisObj.Instance.EnableShop ();
			
			
				// The leaderboard is hidden while the shop is shown; closing the shop with back
				// re-enables it.
				AppearOrDisObj.Instance.DisableLeaderBoard ();
				SDKManager.instance.LogScreenGoogleAnalytics ("Main Shop");
				ValuePotionManager.TrackEvent ("LogScreen", "Click", "Main Shop", 1);
		}

		public void BtnOnSetting ()
		{
				GameManager.Instance.typePanel = 3;
				AppearOrDisObj.Instance.EnableSetting ();
				SDKManager.instance.LogScreenGoogleAnalytics ("Main Setting");
				ValuePotionManager.TrackEvent ("LogScreen", "Click", "Main Setting", 1);
		}

		public void BtnOnTut ()
		{
				SDKManager.instance.LogScreenGoogleAnalytics ("Main Tutorial");
				GameManager.Instance.typePanel = 4;
				AppearOrDisObj.Instance.EnableTut ();
				ValuePotionManager.TrackEvent ("LogScreen", "Click", "Main Tutorial", 1);
		}

		public void BtnGift ()
		{
				// typePanel is set to 7 even when the gift panel is already active; SetActive and
				// the screen log run only when it is not.
				GameManager.Instance.typePanel = 7;
				if (!panelGift.activeInHierarchy) {
						SDKManager.instance.LogScreenGoogleAnalytics ("Super Gift");
						panelGift.SetActive (true);
				}
				ValuePotionManager.TrackEvent ("LogScreen", "Click", "Main Super Gift", 1);

		}

}
