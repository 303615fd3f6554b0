/*
 * Runs the continue-or-game-over countdown panel. On enable it picks a random power-up, prices the
 * gold option and enables the ad button only when an ad is loaded. Update ticks the timer only
 * while GameManager.Instance.isContinus is true, plays a clock sound about once a second and, once
 * the timer passes -1, opens popUpGameOver. WatchAds starts a rewarded video, SaveMeByGold pays
 * the price and restarts the panda, and EndRun skips straight to game over. typePanel_InGame
 * records which panel is up: 2 on this panel, 1 after a gold save, 3 at game over, 6 for not
 * enough money.
 */
using UnityEngine;
using UnityEngine.UI;
using com.miralio.sdkminigame;

public class SaveMeScript : MonoBehaviour
{

    private float time = 6;
    public GameObject btnBuyGold, btnWatchAds,btnSkip;
    private Button btnWatch;
    public GameObject panelNotMoney;
    public Text txtGold;
    public GameObject popUpGameOver;
    /// <summary>
    /// Static, so every instance shares it. While it is nonzero the watch-ads button is hidden on
    /// enable, and it is reset to 0 at game over.
    /// </summary>
    public static int indexSaveMe = 0;
    int PriceSaveMe = 400;
    float timeIndex;
    public Text textTime;

    /// <summary>
    /// Counts gold saves on this instance. Once it is nonzero, each OnEnable doubles PriceSaveMe:
    /// 400 becomes 800, then 1600 on a later enable if nothing resets the price.
    /// </summary>
    int indexSaveGold;
    public Image imagePowerUp;
    public Sprite[] spritePowerUp;

    private void Awake()
    {
        btnWatch = btnWatchAds.GetComponent<Button>();
    }
    private void OnEnable()
    {
        ValuePotionManager.TrackEvent("LogScreen", "Enter Screen", "Screen Save Me", 1);

        // isContinus gates the countdown in Update, so while isShowAds is true the timer stays
        // frozen.
        if (GameManager.Instance.isShowAds == false)
        {
            GameManager.Instance.isContinus = true;
        }
        else
        {
            GameManager.Instance.isContinus = false;
        }

        btnSkip.SetActive(true);

        SDKManager.instance.LogScreenGoogleAnalytics("Main Save Me");

        GameManager.Instance.typePanel_InGame = 2;

        // Integer Random.Range excludes its upper bound, so the index is 1 to 8 and spritePowerUp
        // needs at least eight entries.
        int temp = Random.Range(1, 9);
        LoadIndex(temp);
        
        
        // Starts each appearance at 11 seconds, overriding the field's initial 6.
        time = 11;
        if (indexSaveMe != 0)
        {
            btnWatchAds.SetActive(false);
        }

        if(indexSaveGold != 0)
        {
            PriceSaveMe = PriceSaveMe * 2;
        }

        if (GameManager.Instance.isAdsLoaded)
        {
            btnWatch.transition = Selectable.Transition.SpriteSwap;
            btnWatch.interactable = true;
        }
        else
        {
            btnWatch.transition = Selectable.Transition.ColorTint;
            btnWatch.interactable = false;
        }

        txtGold.text = PriceSaveMe.ToString();
    }
    void LoadIndex(int index)
    {
        GameManager.Instance.typePowerUpInstance = index;
        imagePowerUp.sprite = spritePowerUp[index - 1];
    }
    void Update()
    {
        if(GameManager.Instance.isContinus == true)
            time -= Time.deltaTime;
        // The display truncates toward zero and shows "0" for negatives, so it reads 0 from 0.99
        // down to -1, where the panel closes.
        if(time >= 0)
           textTime.text = ((int)time).ToString();
        else
        {
            textTime.text = "0";
        }
        timeIndex += Time.deltaTime;
        if (timeIndex > 1)
        {
            timeIndex = 0;
            AudioController.PlayEfxClip("SoundClock");
        }

        // Waiting until -1 leaves the 0 on screen for a second. While isHidePopUpGameOver is true,
        // the panel stays open instead.
        if (time < -1)
        {
            
            if (GameManager.Instance.isHidePopUpGameOver == false)
            {
                indexSaveMe = 0;
                PriceSaveMe = 200;
                popUpGameOver.SetActive(true);
                GameManager.Instance.typePanel_InGame = 3;
                transform.gameObject.SetActive(false);
            }
        }

        // Ads are blocked in the final second, which matches the time >= 1 check in WatchAds.
        if (time < 1)
        {
            if (btnWatch.interactable == true)
            {
                btnWatch.transition = Selectable.Transition.ColorTint;
                btnWatch.interactable = false;
            }
        }

        if (popUpGameOver.activeInHierarchy)
        {
            indexSaveMe = 0;
            PriceSaveMe = 400;
        }

        if(PandaController.stage == PandaController.StagePanda.Die)
            transform.gameObject.SetActive(false);
    }

    public void WatchAds()
    {
        if (time >= 1)
        {
            SDKManager.instance.LogScreenGoogleAnalytics("Click Watch Ads");
            // Set before ShowRewardBasedVideo so the value is already in place when the video
            // runs.
            GameManager.Instance.typeCallBackVideo = 1;
            Singleton<RewardedAdsManager>.Instance.ShowRewardBasedVideo();
            btnWatch.transition = Selectable.Transition.ColorTint;
            btnWatch.interactable = false;
            btnSkip.SetActive(false);
            ValuePotionManager.TrackEvent("Ads Game", "Click", "Reward Ads", 1);
        }
    }



    public  void SaveMeByGold()
    {
        ValuePotionManager.TrackEvent("In Game", "Click", "Save me by gold", 1);
        SDKManager.instance.LogScreenGoogleAnalytics("Click Btn Save me by gold");
        if (GameManager.Instance.MoneyGame >= PriceSaveMe)
        {
            GameManager.Instance.MoneyGame -= PriceSaveMe;
            HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
          
            // The pool may be empty, in which case a new event is created. The event carries the
            // balance left after the deduction.
            EventSubCoin eventSubCoin = PandaController.SubCoinPool.New();
            if (eventSubCoin == null)
                eventSubCoin = new EventSubCoin();
            eventSubCoin.ReciveCoins(GameManager.Instance.MoneyGame);
            EventManager.Instance.TriggerEvent(eventSubCoin);

            GameManager.Instance.total_spend_money += PriceSaveMe;
            PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);

            PandaController.stage = PandaController.StagePanda.Start;

            GameManager.Instance.isSaveMe = true;
            transform.gameObject.SetActive(false);

            GameManager.Instance.typePanel_InGame = 1;

            indexSaveGold++;
        }
        else
        {
            // Clearing isContinus pauses the countdown while the not-enough-money panel is open.
            GameManager.Instance.isContinus = false;
            panelNotMoney.SetActive(true);
            GameManager.Instance.typePanel_InGame = 6;
        }
    }
    public void EndRun()
    {
        indexSaveMe = 0;
        PriceSaveMe = 400;
        popUpGameOver.SetActive(true);
        GameManager.Instance.typePanel_InGame = 3;
        transform.gameObject.SetActive(false);
        SDKManager.instance.LogScreenGoogleAnalytics("Click Skip Save Me");
    }

}
