/*
 * Settings panel. A banner ad is shown while the panel is enabled and hidden when it is disabled.
 * OnEnable syncs the two tick images from AudioController's flags. The buttons toggle audio
 * through both GameManager flags and AudioController, open the Play Games achievement and
 * leaderboard views, start Facebook or Twitter sharing, and open an external store page.
 * checkSound follows background music and checkMusic follows effect sounds.
 */
using UnityEngine;
using com.miralio.sdkminigame;
using UnityEngine.UI;

public class SettingScript : MonoBehaviour
{


		public Image checkSound;
		public Image checkMusic;

		public Button btnAchievement;
		public Button btnLeaderboard;

		private void OnEnable() {
			Singleton<RewardedAdsManager>.Instance.ShowBanner();		
			// checkSound mirrors the background music flag, and checkMusic mirrors the effect
			// sound flag.
			if (AudioController.controller._isBgMusicOn) {
				checkSound.enabled = true;
			} else {
				checkSound.enabled = false;
			}
	
			if (AudioController.controller._isEfxSoundOn) {
				checkMusic.enabled = true;
			} else {
				checkMusic.enabled = false;
			}
		}
		private void OnDisable() {
			Singleton<RewardedAdsManager>.Instance.HideBanner();		
		}
		
		private void Start ()
		{
			// Listeners are added in Start, which runs once per component, so re-enabling the
			// panel adds no duplicates.
			btnAchievement.onClick.AddListener(btnAchievement_OnClick);
			btnLeaderboard.onClick.AddListener(btnLeaderboard_OnClick);
		}

		private void btnAchievement_OnClick() {
			GooglePlayServicesManager.Instance.ShowAchievementUI();
			SDKManager.instance.LogScreenGoogleAnalytics("Click Achievement");
		}

		private void btnLeaderboard_OnClick() {
			GooglePlayServicesManager.Instance.ShowLeaderboadUI();
			SDKManager.instance.LogScreenGoogleAnalytics("Click Leaderboard");
		}

		public void BtnSound ()
		{
				// The toggle's current state is read from GameManager.isOnSound, while OnEnable
				// draws the tick from AudioController's music flag.
				if (GameManager.Instance.isOnSound) {
						GameManager.Instance.isOnSound = false;
						checkSound.enabled = false;
						AudioController.SetMusicOn(false);
				} else {
						GameManager.Instance.isOnSound = true;
						checkSound.enabled = true;
						AudioController.SetMusicOn (true);
				}
		}

		public void BtnMusic ()
		{
				// Despite its name, this button switches effect sounds, keyed on
				// GameManager.isOnMusic.
				if (GameManager.Instance.isOnMusic) {
						GameManager.Instance.isOnMusic = false;
						AudioController.SetEfxSoundOn(false);
						checkMusic.enabled = false;
				} else {
						GameManager.Instance.isOnMusic = true;
						checkMusic.enabled = true;
						AudioController.SetEfxSoundOn (true);
				}
		}


		public void OffSetting ()
		{
				AppearOrDisObj.Instance.DisableSetting ();
		}

		public void BtnShare ()
		{
				// typeEventCallBack is 4 for the Facebook share, and 1 for the Twitter path below.
				GameManager.Instance.typeEventCallBack = 4;
				GameManager.Instance.isTypeShareScreen = false;
				FBHolder.instance.ShowPanelShareTexture ();
				SDKManager.instance.LogScreenGoogleAnalytics ("Click Share FB");
		}

		public void BtnShareTweet ()
		{
				GameManager.Instance.typeEventCallBack = 1;
				GameManager.Instance.isLoginFollow = false;
				FBHolder.instance.TwitterLogin ();
				SDKManager.instance.LogScreenGoogleAnalytics ("Click Share Twitter");
		}


		public void BtnMoreGame ()
		{
				// Opens an external store page through Application.OpenURL and logs the click.
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Games");
				SDKManager.instance.LogScreenGoogleAnalytics ("Click More game");
		}
}
