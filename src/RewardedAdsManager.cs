using System;
using UnityEngine;
using AdNetwork;

/// <summary>
/// The banner and the rewarded video. isAdsLoaded follows the ad network while no video is
/// playing, and a video watched to its end grants what typeCallBackVideo asked for.
/// </summary>
public class RewardedAdsManager : Singleton<RewardedAdsManager>
{
	bool isPlaying;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		if (!isPlaying)
		{
			GameManager.Instance.isAdsLoaded = AdService.RewardedVideoReady;
		}
	}

	public void ShowBanner()
	{
		if (GameManager.Instance.noAds == 1)
		{
			return;
		}
		AdService.ShowBanner();
	}

	public void HideBanner()
	{
		AdService.HideBanner();
	}

	/// <summary>
	/// The reward is granted after the video, so typeCallBackVideo may be set just after this call
	/// (BuyCharacterScript does so).
	/// </summary>
	public void ShowRewardBasedVideo()
	{
		isPlaying = true;
		StartCoroutine(AdService.PlayRewardedVideo(OnVideoClosed));
	}

	void OnVideoClosed(bool watched)
	{
		isPlaying = false;
		if (!watched)
		{
			return;
		}
		switch (GameManager.Instance.typeCallBackVideo)
		{
			case 1: // save me: the run goes on as SaveMeScript.SaveMeByGold lets it
				SaveMeScript saveMe = FindObjectOfType<SaveMeScript>();
				if (saveMe != null)
				{
					PandaController.stage = PandaController.StagePanda.Start;
					GameManager.Instance.isSaveMe = true;
					saveMe.gameObject.SetActive(false);
					GameManager.Instance.typePanel_InGame = 1;
					SaveMeScript.indexSaveMe++;
				}
				break;
			case 2: // sale popup: the picked character at the sale price, as FBHolder.feedshare_done's case 2
				BuyCharacterScript.Instance.SubMoney(BuyCharacterScript.Instance.idCharacter, true);
				AppearOrDisObj.Instance.DisablePopUpSale();
				DialogController.Instance.ShowDialog("Buy Done");
				GameManager.Instance.typePanel = 2;
				break;
			case 3: // gift panel: +200 coins, one video fewer, and the 300 s cooldown starts
				GameManager.Instance.MoneyGame += ConstanceTag.free_watch;
				HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
				AppearOrDisObj.Instance.UpdateMoney();
				DialogController.Instance.ShowDialog("Get Coin Done");
				GameManager.Instance.numberWatchVideo--;
				if (GameManager.Instance.numberWatchVideo <= 0)
				{
					GameManager.Instance.numberWatchVideo = 0;
				}
				PlayerPrefs.SetInt(ConstanceTag.numberWatchVideo, GameManager.Instance.numberWatchVideo);
				GameManager.Instance.watchAdsNext = 1;
				PlayerPrefs.SetInt(ConstanceTag.CHECK_WATCH_ADS, 1);
				PlayerPrefs.SetFloat(ConstanceTag.TIME_WATCH_ADS_ST, ConstanceTag.TIME_WATCH_ADS_REWARD);
				PlayerPrefs.SetString(ConstanceTag.TIME_SAVE_ADS, DateTime.Now.Ticks.ToString());
				PlayerPrefs.SetString(ConstanceTag.TIME_SAVE_ADS_CHECK, DateTime.Now.Ticks.ToString());
				GameManager.Instance.isCheckWatchVideo = true;
				EventManager.Instance.TriggerEvent(new GetCoinRewardDone());
				break;
			case 4: // shop: the ad character is unlocked for three hours
				BuyCharacterScript.Instance.CallBackWatchVideoBuy2Player();
				break;
		}
	}
}
