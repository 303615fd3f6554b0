/*
 * Runs the game-over screen. On enable it awards 20 money, adds the run to the lifetime totals,
 * reports to the leaderboard and achievements, and decides which badges and popups to show. Update
 * then counts the displayed score up to ScoreScripts.Score. The buttons replay, go home, open the
 * gift panel or share a screenshot, and each one also logs to the analytics trackers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuGameOver : MonoBehaviour
{
    public GameObject popUpTrialCharacter;
	public Text txtScore;
	public GameObject newScoreImg;
    public GameObject btnGift;
    public GameObject panelGift;
	public GameObject popUpRate;

	private int index_sub = 0;
	private bool isStop = false;
	public GameObject QR_code_ad;
	public Text txtScoreShare;
	private int numberOffset = 20;
	
    public GameObject imgX2Coin;

    private static int index = 0;

    void OnEnable()
	{
        // The double-coin badge follows isShareSubCoin. OnDisable sets that flag back to true for
        // the next game over, and Update hides the badge once it turns false.
        if (GameManager.Instance.isShareSubCoin)
        {
            if (!imgX2Coin.activeInHierarchy)
                imgX2Coin.SetActive(true);
        }

		com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Main Game Over");
		ValuePotionManager.TrackEvent ("LogScreen", "Enter Screen", "Screen Game Over", 1.00f);

        // Each opening of this screen adds 20 money and saves it straight away.
        GameManager.Instance.MoneyGame += 20;
        HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);

        // Trial runs add nothing to the total distance and post no leaderboard score.
        if (GameManager.Instance.isTrialCharacter == false) {
            GameManager.Instance.TotalMet += ScoreScripts.Score;

            PlayerPrefs.SetInt("totalMet", GameManager.Instance.TotalMet);
            GooglePlayServicesManager.Instance.PostScoreToLeaderboard (HelperScript.getHighScore());

        }

		// The thresholds are checked on every game over, so an achievement already unlocked is
		// requested again each time.
		if (GameManager.Instance.TotalMet >= 40000) 
		{
			GooglePlayServicesManager.Instance.UnlockAchievement (GooglePlayServicesManager.NormalAchievement.BEST_RUNNER);
		}
	
		if (GameManager.Instance.TotalCoin >= 200000) 
		{
			GooglePlayServicesManager.Instance.UnlockAchievement (GooglePlayServicesManager.NormalAchievement.COLLECT_COIN);
		}

		if (GameManager.Instance.total_spend_money >= 50000) 
		{
			GooglePlayServicesManager.Instance.UnlockAchievement (GooglePlayServicesManager.NormalAchievement.SPEND_COIN);
		}

        // The gift button appears once either lifetime total passes its stored mark.
        if (GameManager.Instance.TotalMet > GameManager.Instance.TotalMetPass
            || GameManager.Instance.TotalCoin > GameManager.Instance.TotalCoinPass)
                btnGift.SetActive(true);

        
		if (GameManager.Instance.isNewScore == true)
		{
			AudioController.PlayEfxClip ("SoundGameOver1");
            newScoreImg.SetActive(true);
			GameManager.Instance.isNewScore = false;
			// Only players who have not rated count toward the reminder; the rate popup opens on
			// the third or later new best.
			if (PlayerPrefs.GetInt ("rated", 0) == 0) {
				GameManager.Instance.number_remind_rate++;

				if (GameManager.Instance.number_remind_rate >= 3) {
					popUpRate.SetActive (true);
				}

			}
		}
		else
		{
			AudioController.PlayEfxClip ("SoundGameOver2");
		}
	}

	void OnDisable()
	{
		GameManager.Instance.isShareSubCoin = true;
	}

    public void Replay()
    {
        GameManager.Instance.isPetAppear = false;

        popUpTrialCharacter.SetActive(true);

        this.gameObject.SetActive(false);
		com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Click Retry");
		ValuePotionManager.TrackEvent ("In Game", "Click Retry", "Game Play", 1.00f);
    }
    public void Home()
    {
        // Going home restores the saved character, resets the trial price to 100 and clears trial
        // state before loading the Menu scene.
        GameManager.Instance.TypeCharacter = HelperScript.GetTypeCharacter();
		GameManager.Instance.priceTrial = 100;
        GameManager.Instance.isPetAppear = false;
        GameManager.Instance.isTrialCharacter = false;
		SceneFading.Instance.LoadLevel ("Menu");
		ValuePotionManager.TrackEvent ("In Game", "Click" , "Main Menu", 1.00f);
    }
	public void ShareImgFb(){
		// The score text, QR overlay and share flags are set before the capture is requested; the
		// coroutine hides the overlay one second later.
		txtScoreShare.text = ScoreScripts.Score.ToString();
		QR_code_ad.SetActive(true);

        GameManager.Instance.isTypeShareScreen = true;
		GameManager.Instance.typeEventCallBack = 1;
		FBHolder.instance.TakeScreen ();

		StartCoroutine (disableQRCode());

		com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Click Share FB");
		ValuePotionManager.TrackEvent ("Social Game", "Share" , "Share facebook", 1.00f);
	}
    public void BtnGift()
    {
        panelGift.SetActive(true);

		com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Click Gift");
		ValuePotionManager.TrackEvent ("In Game", "Click" , "Button Gift", 1.00f);
    }
	// Update is called once per frame
	void Update () {
		// Each frame adds a step chosen by score: 20, 40, 60 or 160. For a score of 250 the step
		// is 40, so the count shows 40, 80 and on up to 240; the next step reaches 280, which
		// passes 250, so the exact score is shown and counting stops.
		if (isStop == false && GameManager.Instance.isTrialCharacter == false)
		{
			if (ScoreScripts.Score > 1000) {
				index_sub += 8*numberOffset;
			} else if (ScoreScripts.Score >= 500) {
				index_sub += 3*numberOffset;

			} else if (ScoreScripts.Score >= 100) {
				index_sub += 2*numberOffset;

			} else {
				index_sub += numberOffset;
			}

			txtScore.text = index_sub.ToString ();
			if (index_sub >= ScoreScripts.Score) {
				txtScore.text = ScoreScripts.Score.ToString ();
				isStop = true;
			}
		}

        if (GameManager.Instance.isShareSubCoin == false && imgX2Coin.activeInHierarchy == true)
        {
            imgX2Coin.SetActive(false);
        }
	}

	IEnumerator disableQRCode(){
		yield return new WaitForSeconds (1);
		QR_code_ad.SetActive(false);
	}
}
