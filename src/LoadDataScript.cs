/*
 * Copies saved progress, prices, timers and counters from PlayerPrefs into the GameManager
 * singleton in one static call, so it must run after GameManager.Instance exists. Any key that was
 * never saved reads as 0 or 0f, which is the state a first run starts with.
 */
using UnityEngine;

public class LoadDataScript : MonoBehaviour {

	public static void LoadData(){
		// Several key names differ from the fields they fill, so saving code must use exactly
		// these strings, including "spend money" with its space.
		GameManager.Instance.TypeCharacter = PlayerPrefs.GetInt ("TypeCharacter");
		GameManager.Instance.ScoreGame = PlayerPrefs.GetInt ("ScoreGame");
		GameManager.Instance.MoneyGame = PlayerPrefs.GetInt ("MoneyGame");
		// Timers are read as floats and everything else as ints; reading a key with the other
		// getter returns the default.
		GameManager.Instance.timeSkinNamCham = PlayerPrefs.GetFloat("time_nam_cham");
		GameManager.Instance.timeSkinFire = PlayerPrefs.GetFloat ("time_fire");
		GameManager.Instance.timeSkinFast = PlayerPrefs.GetFloat ("time_tang_toc");
		GameManager.Instance.timeSkinShield = PlayerPrefs.GetFloat ("time_shield");
		GameManager.Instance.timeSkinIce = PlayerPrefs.GetFloat ("time_dong_bang");
		GameManager.Instance.timex2_tien = PlayerPrefs.GetFloat ("time_x2_tien");
		GameManager.Instance.time_x2Score = PlayerPrefs.GetFloat ("time_x2_score");
		GameManager.Instance.time_hoa_khong_lo = PlayerPrefs.GetFloat ("time_hoa_khong_lo");

		// Prices read as 0 if they were never saved.
		GameManager.Instance.price_tang_toc = PlayerPrefs.GetInt ("tang_toc");
		GameManager.Instance.price_shield = PlayerPrefs.GetInt ("shield");
		GameManager.Instance.price_fire = PlayerPrefs.GetInt("fire");
		GameManager.Instance.price_hoa_khong_lo = PlayerPrefs.GetInt ("hoa_khong_lo");
		GameManager.Instance.price_x2_score = PlayerPrefs.GetInt ("x2_score");
		GameManager.Instance.price_x2_tien = PlayerPrefs.GetInt("x2_tien");
		GameManager.Instance.price_nam_cham = PlayerPrefs.GetInt("nam_cham");
		GameManager.Instance.price_dong_bang = PlayerPrefs.GetInt ("dong_bang");


		// Day, month and year are stored as three separate int keys.
		GameManager.Instance.date = PlayerPrefs.GetInt ("date");
		GameManager.Instance.month = PlayerPrefs.GetInt ("month");
		GameManager.Instance.year = PlayerPrefs.GetInt ("year");

		// Counters for social and reward actions.
		GameManager.Instance.numberShare = PlayerPrefs.GetInt ("numberShare");
		GameManager.Instance.numberInvite = PlayerPrefs.GetInt ("numberInvite");
		GameManager.Instance.numberWatchVideo = PlayerPrefs.GetInt ("numberWatchVideo");
		GameManager.Instance.numberShareTwittwer = PlayerPrefs.GetInt("numberShareTwitter");

		GameManager.Instance.TotalMet = PlayerPrefs.GetInt ("totalMet");
		GameManager.Instance.TotalCoin = PlayerPrefs.GetInt ("totalCoin");

		// MenuGameOver compares these stored marks against TotalMet and TotalCoin to decide
		// whether to show the gift button.
		GameManager.Instance.TotalMetPass = PlayerPrefs.GetInt ("totalMetPass");
		GameManager.Instance.TotalCoinPass = PlayerPrefs.GetInt ("totalCoinPass");

		GameManager.Instance.ReciveCoinMetPass = PlayerPrefs.GetInt ("ReciveMetPass");
		GameManager.Instance.ReciveCoinPassCoin = PlayerPrefs.GetInt ("ReciveCoinPass");

		// NoAds is kept as an int flag.
		GameManager.Instance.noAds = PlayerPrefs.GetInt ("NoAds");
		GameManager.Instance.numberlike_fanpage = PlayerPrefs.GetInt("txt_like_fanpage");
		GameManager.Instance.numberfollow_tweet = PlayerPrefs.GetInt("txt_like_twitter");

		GameManager.Instance.total_spend_money = PlayerPrefs.GetInt("spend money");
	}
}
