/*
 * Drives a reward panel with two coin offers: a rewarded video on a 300-second cooldown and a
 * friend invite on a 21600-second cooldown, each limited by a remaining-use count kept in
 * GameManager. OnEnable rebuilds both timers from PlayerPrefs by subtracting the time since
 * OnDisable last stored a timestamp. Update then counts them down each frame and toggles the
 * buttons, and OnApplicationPause subtracts time spent paused. The GameManager flags watchAdsNext
 * and inviteNext hold 1 while a cooldown runs and 0 when the offer is ready. A coroutine started
 * on each enable raises the panel's animator flag after 20 seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class GiftCoinScript : MonoBehaviour
{
    public Button btnInvited;
    public Button WatchVideo;
    /// <summary>
    /// Fetched in Awake; its ANI_IS_UP bool is cleared on enable and set by ClickOffPanelGift and
    /// by the 20-second coroutine.
    /// </summary>
    Animator ani;
    public Text numberInvite;
    public Text numberWatchVideo;
    public Text txtWatchVideo;
    public GameObject imgCoin;
    public Text txtInviteFriend;
    public GameObject imgCoinInvite;
    /// <summary>
    /// Seconds left on the video cooldown, stored as TimeWatchAds when the panel is disabled.
    /// </summary>
    private float restTime;
    /// <summary>
    /// Seconds left on the invite cooldown, stored as TimeDownInvite when the panel is disabled.
    /// </summary>
    private float restTimeInvite;
    /// <summary>
    /// Wall-clock moment the app was paused, read again on resume.
    /// </summary>
    private DateTime preTime;

    void Awake()
    {
        ani = GetComponent<Animator>();
        // Registered here and removed in OnDestroy, so reward updates still reach the panel while
        // it is inactive.
        EventManager.Instance.AddListener<GetCoinRewardDone>(OnGetDone);

    }
    void OnEnable()
    {

        ani.SetBool(ConstanceTag.ANI_IS_UP, false);
        #region inite
        // With no uses left the button is locked and the cooldown flag and its saved key are
        // cleared, so the region below shows the ready label instead of a countdown.
        if (GameManager.Instance.numberInvite == 0)
        {
            btnInvited.transition = Selectable.Transition.ColorTint;

            btnInvited.interactable = false;
            txtInviteFriend.text = "+500";
            imgCoinInvite.SetActive(true);
            GameManager.Instance.inviteNext = 0;
            PlayerPrefs.SetInt("TimesInvite", 0);
        }
        if (GameManager.Instance.numberWatchVideo == 0)
        {
            WatchVideo.transition = Selectable.Transition.ColorTint;

            WatchVideo.interactable = false;
            txtWatchVideo.text = "+200";
            imgCoin.SetActive(true);
            GameManager.Instance.watchAdsNext = 0;
            PlayerPrefs.SetInt("checkWatch", 0);
        }
        #endregion
        #region watch video
        if (GameManager.Instance.watchAdsNext == 0)
        {
            restTime = 300;
            txtWatchVideo.text = "+200";
            imgCoin.SetActive(true);
        }
        else
        {
            // Worked example: TimeWatchAds holds 300 and the panel reopens 120 seconds later, so
            // 300 - 120 = 180 seconds remain; after more than 300 seconds the offer is ready
            // again.
            restTime = PlayerPrefs.GetFloat("TimeWatchAds");
            imgCoin.SetActive(false);
            var timeNow = DateTime.Now.Ticks;
            // Tick count written by OnDisable; it is read only when a cooldown was flagged.
            var timeSave = long.Parse(PlayerPrefs.GetString("timeSaveAds"));
            var timeMinus = (float)TimeSpan.FromTicks(timeNow - timeSave).TotalSeconds;
            restTime -= timeMinus;
            if (restTime <= 0)
            {
                txtWatchVideo.text = "+200";
                imgCoin.SetActive(true);
                GameManager.Instance.watchAdsNext = 0;
                PlayerPrefs.SetInt("checkWatch", 0);
            }
        }
        StartCoroutine(SetFalse());
        #endregion

        #region Invite
        numberInvite.text = GameManager.Instance.numberInvite.ToString();
        numberWatchVideo.text = GameManager.Instance.numberWatchVideo.ToString();
        if (GameManager.Instance.inviteNext == 0)
        {
            txtInviteFriend.text = "+500";
            imgCoinInvite.SetActive(true);
            restTimeInvite = 21600;
        }
        else
        {
            // Same restore for the invite: 21600 stored and 3600 seconds elapsed leaves 18000.
            restTimeInvite = PlayerPrefs.GetFloat("TimeDownInvite");
            imgCoinInvite.SetActive(false);
            var timeNow = DateTime.Now.Ticks;
            var timeSave = long.Parse(PlayerPrefs.GetString("InviteTIme"));
            var timeMinus = (float)TimeSpan.FromTicks(timeNow - timeSave).TotalSeconds;
            restTimeInvite -= timeMinus;
            if (restTimeInvite <= 0)
            {
                txtInviteFriend.text = "+500";
                imgCoinInvite.SetActive(true);
                GameManager.Instance.inviteNext = 0;
                PlayerPrefs.SetInt("TimesInvite", 0);
            }
        }
        #endregion
    }
    void OnDisable()
    {
        // Both timestamps are written on every disable, even with no cooldown running; OnEnable
        // reads them only when the matching flag is 1.
        PlayerPrefs.SetString("timeSaveAds", DateTime.Now.Ticks.ToString());
        PlayerPrefs.SetString("InviteTIme", DateTime.Now.Ticks.ToString());
        // A finished timer is stored as the full duration, so the next cooldown starts at 300
        // seconds.
        if (restTime > 0)
        {
            PlayerPrefs.SetFloat("TimeWatchAds", restTime);
        }
        else
        {
            PlayerPrefs.SetFloat("TimeWatchAds", 300);
        }
        if (restTimeInvite > 0)
        {
            PlayerPrefs.SetFloat("TimeDownInvite", restTimeInvite);
        }
        else
        {
            PlayerPrefs.SetFloat("TimeDownInvite", 21600);
        }
        
    }
    void Update()
    {
        // With uses remaining, the video button is enabled only when an ad is loaded and no
        // cooldown runs. Otherwise it is disabled, and a running cooldown advances here.
        if (GameManager.Instance.numberWatchVideo != 0)
        {
            if (GameManager.Instance.isAdsLoaded && GameManager.Instance.watchAdsNext == 0)
            {
                if (!WatchVideo.interactable)
                {
                    WatchVideo.interactable = true;
                    WatchVideo.transition = Selectable.Transition.SpriteSwap;
                }

            }
            else
            {
                if (WatchVideo.interactable)
                {
                    WatchVideo.interactable = false;
                    WatchVideo.transition = Selectable.Transition.ColorTint;
                }
                if (GameManager.Instance.watchAdsNext == 1)
                {
                    if (imgCoin.activeInHierarchy == true)
                    {
                        imgCoin.SetActive(false);
                    }
                    restTime -= Time.deltaTime;
                    // Example: restTime 185.4 gives hour 0, minus 3, seco 5, shown as "3:5"; the
                    // hour is computed but not displayed.
                    int hour = (int)(restTime / 3600);
                    int minus = (int)((restTime - (hour * 3600)) / 60);
                    int seco = (int)(restTime - (hour * 3600) - (minus * 60));
                    txtWatchVideo.text = minus + ":" + seco;
                    // On expiry the timer is refilled, so the next cooldown starts at full length.
                    if (restTime <= 0)
                    {
                        restTime = 300;
                        GameManager.Instance.watchAdsNext = 0;
                        txtWatchVideo.text = "+200";
                        imgCoin.SetActive(true);
                        PlayerPrefs.SetInt("checkWatch", 0);
                    }
                }
            }
        }
        // The invite countdown runs only while a cooldown is flagged and uses remain.
        if (GameManager.Instance.inviteNext == 1 && GameManager.Instance.numberInvite != 0)
        {
            if (btnInvited.interactable != false)
            {
                btnInvited.interactable = false;
                btnInvited.transition = Selectable.Transition.ColorTint;
            }
            if (imgCoinInvite.activeInHierarchy == true)
            {
                imgCoinInvite.SetActive(false);
            }
            restTimeInvite -= Time.deltaTime;
            int hour = (int)(restTimeInvite / 3600);
            int minus = (int)((restTimeInvite - (hour * 3600)) / 60);
            int seco = (int)(restTimeInvite - (hour * 3600) - (minus * 60));
            // Example: 7384.2 seconds gives 2, 3 and 4, shown as "2:3:4".
            txtInviteFriend.text = hour + ":" + minus + ":" + seco;
            if (restTimeInvite <= 0)
            {
                restTimeInvite = 21600;
                txtInviteFriend.text = "+500";
                imgCoinInvite.SetActive(true);
                GameManager.Instance.inviteNext = 0;
                PlayerPrefs.SetInt("TimesInvite", 0);
            }
        }
        else
        {
            // This branch acts only once per state change, because it tests interactable. It
            // restores the ready label and re-enables the button only if uses remain.
            if (btnInvited.interactable != true)
            {
                if (GameManager.Instance.numberInvite != 0)
                {
                    btnInvited.interactable = true;
                    btnInvited.transition = Selectable.Transition.SpriteSwap;
                }

                txtInviteFriend.text = "+500";
                imgCoinInvite.SetActive(true);
            }
        }

    }
    /// <summary>
    /// Deactivating first runs OnDisable, which saves the timers before the ad is shown. Clearing
    /// isAdsLoaded keeps watch-ad buttons here and in PanneSaleScript disabled until it becomes
    /// true again.
    /// </summary>
    public void BtnWatchVideo()
    {
        gameObject.SetActive(false);
        WatchVideo.interactable = false;
        WatchVideo.transition = Selectable.Transition.ColorTint;
        GameManager.Instance.isAdsLoaded = false;
        GameManager.Instance.typeCallBackVideo = 3;
        Singleton<RewardedAdsManager>.Instance.ShowRewardBasedVideo();
    }
    public void ClickOffPanelGift()
    {
        ani.SetBool(ConstanceTag.ANI_IS_UP, true);

    }
    public void SetFalsePanel()
    {
        gameObject.SetActive(false);
        AppearOrDisObj.Instance.EnableLeaderBoard();
    }
    /// <summary>
    /// Waits 20 seconds, raises the animator flag, then sets typePanel to 1 unless it holds 8.
    /// </summary>
    IEnumerator SetFalse()
    {
        yield return new WaitForSeconds(20f);
        ani.SetBool(ConstanceTag.ANI_IS_UP, true);
        if (GameManager.Instance.typePanel != 8)
        {
            GameManager.Instance.typePanel = 1;
        }
    }
    /// <summary>
    /// Refreshes both counts and locks any button whose count reached zero; the timers are left
    /// alone.
    /// </summary>
    void OnGetDone(GetCoinRewardDone data)
    {
        numberInvite.text = GameManager.Instance.numberInvite.ToString();
        numberWatchVideo.text = GameManager.Instance.numberWatchVideo.ToString();
        if (GameManager.Instance.numberInvite == 0)
        {
            btnInvited.transition = Selectable.Transition.ColorTint;
            btnInvited.interactable = false;
        }
        if (GameManager.Instance.numberWatchVideo == 0)
        {
            WatchVideo.transition = Selectable.Transition.ColorTint;
            WatchVideo.interactable = false;
        }
    }
    void OnDestroy()
    {
        EventManager.Instance.RemoveListener<GetCoinRewardDone>(OnGetDone);
    }

    void OnApplicationFocus(bool hasFocus) {

    }
    /// <summary>
    /// Covers pauses while the panel stays enabled, where OnDisable does not run. The paused
    /// duration is subtracted directly from each timer whose cooldown is running.
    /// </summary>
    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus)
        {
            preTime = DateTime.Now;
        }
        else
        {
            var pauseTime = (float)((DateTime.Now - preTime).TotalSeconds);
            if (GameManager.Instance.watchAdsNext == 1)
                restTime -= pauseTime;
            if (GameManager.Instance.inviteNext == 1)
                restTimeInvite -= pauseTime;
        }
    }
}
