/*
 * Drives a gift button whose animator "isFade" flag and count text show how many rewards are
 * ready. The invite reward is ready when numberInvite is nonzero and inviteNext is zero; the video
 * reward is ready when numberWatchVideo is nonzero, watchAdsNext is zero and an ad is loaded.
 * Awake sets the animator once and subscribes to EventSetPanel, Start clears cooldowns whose saved
 * timestamps are old enough, and Update recomputes the flag and text every frame. OnSetPanel picks
 * the panel type from whether the gift panel is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnSuperGift : MonoBehaviour {

	private Animator ani;
	private bool isCheck = true;
	public Text numberText;
    public GameObject panelGift;

    void Awake()
    {
        ani = GetComponent<Animator>();
        // && binds tighter than ||, so this reads (invite ready) || (video ready), and either
        // reward alone turns the fade on.
        if (GameManager.Instance.numberInvite != 0 && GameManager.Instance.inviteNext == 0 || (GameManager.Instance.numberWatchVideo != 0 && GameManager.Instance.watchAdsNext == 0 && GameManager.Instance.isAdsLoaded))
        {
            ani.SetBool("isFade", true);
        }
        else
        {
            ani.SetBool("isFade", false);
        }
        EventManager.Instance.AddListener<EventSetPanel>(OnSetPanel);
    }

    void Start()
    {
        if (GameManager.Instance.isCheckInvite && GameManager.Instance.numberInvite != 0)
        {
            long timeCurrent = System.DateTime.Now.Ticks;
            // The cooldown start is kept as a DateTime tick count in a string pref and parsed back
            // to measure elapsed seconds.
            long timeOld = long.Parse(PlayerPrefs.GetString("invitecheck"));
            float timeUneed = (float)(System.TimeSpan.FromTicks(timeCurrent - timeOld).TotalSeconds);
            // 21600 seconds is six hours; after that the invite cooldown is cleared and the
            // cleared value is saved under "TimesInvite".
            if (timeUneed >= 21600f)
            {
                GameManager.Instance.isCheckInvite = false;
                GameManager.Instance.inviteNext = 0;
                PlayerPrefs.SetInt("TimesInvite", GameManager.Instance.inviteNext);

                // Shows "2" if the video reward is also ready at this moment, otherwise "1".
                if (GameManager.Instance.numberWatchVideo != 0 && GameManager.Instance.watchAdsNext == 0 && GameManager.Instance.isAdsLoaded)
                {
                    numberText.text = "2";
                }
                else
                {
                    numberText.text = "1";
                }
            }
        }
        if (GameManager.Instance.isCheckWatchVideo && GameManager.Instance.numberWatchVideo != 0)
        {
            long timeCurrent = System.DateTime.Now.Ticks;
            long timeOld = long.Parse(PlayerPrefs.GetString("timeeeeeee"));
            float timeUneed = (float)(System.TimeSpan.FromTicks(timeCurrent - timeOld).TotalSeconds);
            // The video cooldown is 300 seconds, five minutes, measured from the tick count saved
            // under its own key.
            if (timeUneed >= 300f)
            {
                GameManager.Instance.watchAdsNext = 0;
                PlayerPrefs.SetInt("checkWatch", GameManager.Instance.watchAdsNext);

                if (GameManager.Instance.numberInvite != 0 && GameManager.Instance.inviteNext == 0)
                {
                    numberText.text = "2";
                }
                else
                {
                    numberText.text = "1";
                }
                GameManager.Instance.isCheckWatchVideo = false;
            }
        }
    }
    void Update ()
    {
        if (GameManager.Instance.numberInvite != 0 && GameManager.Instance.inviteNext == 0 || (GameManager.Instance.numberWatchVideo != 0 && GameManager.Instance.watchAdsNext == 0 && GameManager.Instance.isAdsLoaded))
        {
            ani.SetBool("isFade", true);
            numberText.text = (GameManager.Instance.numberInvite + GameManager.Instance.numberWatchVideo).ToString();
            // Both rewards ready gives "2" and exactly one gives "1"; for example, invite ready
            // but no ad loaded gives "1".
            if (GameManager.Instance.numberInvite != 0 && GameManager.Instance.inviteNext == 0 && GameManager.Instance.numberWatchVideo != 0 && GameManager.Instance.watchAdsNext == 0 && GameManager.Instance.isAdsLoaded)
            {
                numberText.text = "2";
            }
            else
            {
                numberText.text = "1";
            }
        }
        else
        {
            ani.SetBool("isFade", false);
            // With no reward ready the fade is off and the count reads "0".
            numberText.text = 0.ToString();
        }
	}
    void OnSetPanel(EventSetPanel data)
    {
        // An open gift panel sets typePanel to 7; otherwise it is set to 1 and the leaderboard is
        // enabled.
        if (panelGift.activeInHierarchy)
        {
            GameManager.Instance.typePanel = 7;
        }else
        {
            GameManager.Instance.typePanel = 1;
            AppearOrDisObj.Instance.EnableLeaderBoard();
        }
    }
    void OnDestroy()
    {
        // Removes the handler added in Awake so it is no longer called after this object is
        // destroyed.
        EventManager.Instance.RemoveListener<EventSetPanel>(OnSetPanel);
    }
}
