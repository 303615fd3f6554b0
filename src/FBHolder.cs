/*
 * Bridges the game's UI and SDKManager for Facebook sharing and invites, Twitter login, tweeting
 * and following, FAQ and like callbacks, turning each SDK result into dialogs, coin rewards and
 * GameManager state. Button methods start SDK requests, and the handlers subscribed in Start
 * receive the outcome later. GameManager.typeEventCallBack chooses what a successful share pays
 * for and is reset to 1 afterwards, while MenuScript.typeInvite does the same for random invites.
 * The random-invite panel keeps the selected friend ids, their toggles and a counter in sync, and
 * a reward needs at least 10 selected friends.
 */
using System;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using com.miralio.sdkminigame;


/// <summary>
/// Store some method from facebook
/// Can change, revise or add the methods that you need
/// </summary>
/// 
public class FBHolder : MonoBehaviour {
    /// <summary>
    /// Single live instance, set in Awake and kept across scene loads.
    /// </summary>
    public static FBHolder instance;
    const string LINK_CAPTION = "Play with me";
    const string LINK_DESCRIPTION = "Very Fun! hey play with me";
    const string URLIMAGE = "";
    /// <summary>
    /// Follows the "Include link" toggle and decides whether the store link is attached to a
    /// screenshot share.
    /// </summary>
    private bool isBuyInShop;

    public Image imageShareFB;
    public GameObject panelShareFB;
    public InputField inputFieldShareFB;
    public Sprite texture_share;
    public Toggle toggleIncludeLink;
    private bool isIncludeLinkGame = true;

    public GameObject panelShareTwitter;
    public InputField textInputShareTwitter;
    /// <summary>
    /// Store link appended to every tweet, assigned in Awake.
    /// </summary>
    private string linkShare;

    // invite random
    public GameObject panelInviteFriendsRandom;
    public GameObject ScoreScrollListInviteRandom;
    public GameObject[] _listObjItemInvite;
    /// <summary>
    /// Ids of the friends currently ticked in the random-invite panel; this is the list sent to
    /// InviteFriendsRandom.
    /// </summary>
    List<string> listInviteFriendsRandom = new List<string>();
    /// <summary>
    /// Toggles of the rows filled by the latest friend list, used for select-all and clear-all.
    /// </summary>
    List<Toggle> listToggleInviteFriendsRandom = new List<Toggle>();
    List<ItemInviteRandom> _listItemInvite = new List<ItemInviteRandom>();
    /// <summary>
    /// Changed by AddToListInviteRandom as toggles switch on or off, and reset to 0 on clear;
    /// invite_random_done pays only when it is 10 or more.
    /// </summary>
    public int counterInvite;
    public GameObject tickAll;

    /// <summary>
    /// Read once, one second after the Twitter app URL is opened, to decide whether the web profile
    /// opens too.
    /// </summary>
    bool mIsAppLeft = false;

    /// <summary>
    /// Keeps a single FBHolder: a later copy destroys itself at once, so its Start never runs and
    /// it never subscribes to SDK events.
    /// </summary>
    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;

        DontDestroyOnLoad(gameObject);

        linkShare = "https://play.google.com/store/apps/details?id=com.miralio.speedypanda"; 

        // Registered here and not in Start so that the toggle follows isIncludeLinkGame as soon as
        // the object exists.
        toggleIncludeLink.onValueChanged.AddListener(IncludeLinkGame);
    }

    /// <summary>
    /// Subscribes to SDKManager's manager events, so SDKManager.instance and its managers must
    /// exist before this Start runs.
    /// </summary>
    void Start()
    {
        EventManager.Instance.AddListener<EventDisTickAll>(OnDisTickAll);

        //SDK Manager call
        //Facebook
        SDKManager.instance.facebookManager.login_error += login_error;
        SDKManager.instance.facebookManager.invite_done += Invite_Done;
        SDKManager.instance.facebookManager.invite_cancel += Invite_Cancel;
        SDKManager.instance.facebookManager.invite_error += Invite_Error;
        SDKManager.instance.facebookManager.invite_done_10_Friends += Invite_done_10_Friends; //Call back when invite 10 friend
        SDKManager.instance.facebookManager.invite_not_enough += Invite_not_enough;//Call back when invite less than 10 friend
        SDKManager.instance.facebookManager.feedshare_done += feedshare_done;
        SDKManager.instance.facebookManager.feedshare_cancel += feedshare_cancel;
        SDKManager.instance.facebookManager.feedshare_error += feedshare_error;

        SDKManager.instance.supportManager.shareScreenshot_Texture += Screenshot_Texture_Done;
        SDKManager.instance.facebookManager.shareScreenshot_done += shareScreenshot_done;
        SDKManager.instance.facebookManager.shareScreenshot_error += shareScreenshot_error;

        //Care
        SDKManager.instance.careManager.faqClose += faqClose;
        SDKManager.instance.careManager.faqLoadComplete += faqLoadComplete;
        SDKManager.instance.careManager.faqLoadFail += faqLoadFail;

        //Twitter
        SDKManager.instance.twitterManager.login_done += login_twitter_done;
        SDKManager.instance.twitterManager.login_error += login_twitter_error;
        SDKManager.instance.twitterManager.tweet_done += tweet_done;
        SDKManager.instance.twitterManager.tweet_error += tweet_error;
        SDKManager.instance.twitterManager.follow_done += follow_done;
        SDKManager.instance.twitterManager.follow_fail += follow_fail;

        SDKManager.instance.facebookManager.like_done += like_done;
        SDKManager.instance.facebookManager.like_error += like_error;
        SDKManager.instance.facebookManager.like_not_done += like_not_done;

        //invite random
        SDKManager.instance.facebookManager.invite_random_done += invite_random_done;
        SDKManager.instance.facebookManager.invite_random_cancel += invite_random_cancel;
        SDKManager.instance.facebookManager.invite_random_error += invite_random_error;
        SDKManager.instance.facebookManager.invite_random_return_list_friends_random += invite_random_return_list_friends_random;
    }

    /// <summary>
    /// Unsubscribes from the same SDKManager events so that callbacks do not reach a destroyed
    /// object.
    /// </summary>
    void OnDestroy()
    {
        EventManager.Instance.RemoveListener<EventDisTickAll>(OnDisTickAll);

        SDKManager.instance.facebookManager.login_error -= login_error;
        SDKManager.instance.facebookManager.invite_done -= Invite_Done;
        SDKManager.instance.facebookManager.invite_cancel -= Invite_Cancel;
        SDKManager.instance.facebookManager.invite_error -= Invite_Error;
        SDKManager.instance.facebookManager.invite_done_10_Friends -= Invite_done_10_Friends;
        SDKManager.instance.facebookManager.invite_not_enough -= Invite_not_enough;

        SDKManager.instance.facebookManager.feedshare_done -= feedshare_done;
        SDKManager.instance.facebookManager.feedshare_cancel -= feedshare_cancel;
        SDKManager.instance.facebookManager.feedshare_error -= feedshare_error;

        SDKManager.instance.supportManager.shareScreenshot_Texture -= Screenshot_Texture_Done;
        SDKManager.instance.facebookManager.shareScreenshot_done -= shareScreenshot_done;
        SDKManager.instance.facebookManager.shareScreenshot_error -= shareScreenshot_error;

        //Care
        SDKManager.instance.careManager.faqClose -= faqClose;
        SDKManager.instance.careManager.faqLoadComplete -= faqLoadComplete;
        SDKManager.instance.careManager.faqLoadFail -= faqLoadFail;

        SDKManager.instance.facebookManager.like_done -= like_done; ;
        SDKManager.instance.facebookManager.like_error -= like_error;
        SDKManager.instance.facebookManager.like_not_done -= like_not_done;

        //Twitter
        SDKManager.instance.twitterManager.follow_done -= follow_done;
        SDKManager.instance.twitterManager.follow_fail -= follow_fail;
    }

    /// <summary>
    /// Hides the select-all tick mark when an EventDisTickAll is raised.
    /// </summary>
    void OnDisTickAll(EventDisTickAll data)
    {
        tickAll.SetActive(false);
    }

    // custom share screenshot
    void IncludeLinkGame(bool value)
    {
        isIncludeLinkGame = value;
    }

    public void login_error(string s)
    {
        Show("login_error " + s);
        DialogController.Instance.ShowDialog("Login Failed");
    }

    public void Invite_Done()
    {

    }

    public void Invite_done_10_Friends()
    {
    }

    public void Invite_not_enough()
    {
    }

    /// <summary>
    /// Clears GameManager.typePowerUp so that an upgrade waiting on this invite is dropped after a
    /// cancel, just as it is after an error.
    /// </summary>
    public void Invite_Cancel()
    {
        Show("Invite_Cancel");
        DialogController.Instance.ShowDialog("Invite Cancelled");
        GameManager.Instance.typePowerUp = 0;
    }

    public void Invite_Error(string s)
    {
        DialogController.Instance.ShowDialog("Invite Error");
        GameManager.Instance.typePowerUp = 0;
        Show("Invite_Error " + s);
    }


    public void Btn_feedShareFb()
    { 
        //Auto post on your wall
        SDKManager.instance.FeedShareParameter(LINK_CAPTION, LINK_DESCRIPTION, "");
    }

    /// <summary>
    /// The reward depends on typeEventCallBack: 1 only confirms the share and 2 completes the
    /// pending character purchase. The share achievement is then incremented and the value is set
    /// back to 1, so the next share defaults to a plain confirmation.
    /// </summary>
    public void feedshare_done()
    {
        switch (GameManager.Instance.typeEventCallBack)
        {
            case 1:
                DialogController.Instance.ShowDialog("Feed Share Done");
                break;
            case 2: //Update money when buy done
                BuyCharacterScript.Instance.SubMoney(BuyCharacterScript.Instance.idCharacter, true);
                AppearOrDisObj.Instance.DisablePopUpSale();
                DialogController.Instance.ShowDialog("Buy Done");
                GameManager.Instance.typePanel = 2;
                break;
        }
        GooglePlayServicesManager.Instance.IncrementAchievement(GooglePlayServicesManager.IncrementalAchievement.SHARE_AWARD, 1);
        GameManager.Instance.typeEventCallBack = 1;
    }

    public void feedshare_cancel()
    {
        Show("feedshare_cancel");
        DialogController.Instance.ShowDialog("Share Cancel");
    }

    public void feedshare_error(string s)
    {
        Show("feedshare_error " + s);
        DialogController.Instance.ShowDialog("Share Cancel");
    }


    public void adsClickListener()
    {
        Show("adsClickListener");
    }

    public void adsCloseListener()
    {
        Show("adsCloseListener");
    }

    public void adsShowListener()
    {
        Show("adsShowListener");
    }

    public void adsLoadDoneListener()
    {
        Show("adsLoadDoneListener");
    }

    public void adsLoadFailListener(string message)
    {
        Show("adsLoadFailListener " + message);
    }

    public void Show(string s)
    {
    }

    public void faqLoadComplete()
    {
        Show("faqLoadComplete");
    }


    public void faqClose()
    {
        Show("faqClose");
    }

    public void faqLoadFail(string s)
    {
        Show("faqLoadFail " + s);
    }

    public void InvitedFriend()
    {
        SDKManager.instance.InviteFriends("tao moi may");
    }

    public void TakeScreen()
    {
        SDKManager.instance.TakeScreenshot();
    }

    /// <summary>
    /// Wraps the whole screenshot in a sprite with its pivot at the bottom-left corner and 1 pixel
    /// per unit, so a 1080x1920 capture becomes a 1080x1920-unit sprite. The share panel then opens
    /// over it.
    /// </summary>
    public void Screenshot_Texture_Done(Texture2D texture)
    {
        Rect rec = new Rect(0, 0, texture.width, texture.height);
        imageShareFB.sprite = Sprite.Create(texture, rec, new Vector2(0, 0), 1);
        panelShareFB.SetActive(true);
        
    }

    /// <summary>
    /// Opens the share panel with the preset share image in place of a screenshot.
    /// </summary>
    public void ShowPanelShareTexture()
    {
        imageShareFB.sprite = texture_share;
        panelShareFB.SetActive(true);
    }

    /// <summary>
    /// isTypeShareScreen chooses the payload. When true, the last screenshot is sent through
    /// SDKManager.ShareScreenshot; otherwise the preset texture_share image is sent through
    /// facebookManager. Both paths show the loading panel for 5 seconds, add the typed caption, and
    /// attach the store link only while the toggle is on.
    /// </summary>
    public void ShareScreenShot()
    {
        if (GameManager.Instance.isTypeShareScreen)
        {
            DialogController.Instance.EnablePanelLoad(5.0f);
            if (isIncludeLinkGame)
            {
                SDKManager.instance.ShareScreenshot(inputFieldShareFB.text, "https://play.google.com/store/apps/details?id=com.miralio.speedypanda");
            }
            else
            {
                SDKManager.instance.ShareScreenshot(inputFieldShareFB.text, "");
            }
        }
        else
        {
            DialogController.Instance.EnablePanelLoad(5.0f);
            if (isIncludeLinkGame)
            {
                SDKManager.instance.facebookManager.ShareFacebookTexture(texture_share.texture, inputFieldShareFB.text, "https://play.google.com/store/apps/details?id=com.miralio.speedypanda");
            }
            else
            {
                SDKManager.instance.facebookManager.ShareFacebookTexture(texture_share.texture, inputFieldShareFB.text, "");
            }
        }
    }

    public void CloseScreenShot()
    {
        panelShareFB.SetActive(false);
    }

    /// <summary>
    /// Closes and clears the share panel first, then pays by typeEventCallBack. Case 1 grants 20
    /// coins once per isShareSubCoin flag, case 2 completes the pending character purchase, and
    /// case 4 only confirms. Any other value gives no dialog, but the achievement still counts.
    /// </summary>
    public void shareScreenshot_done()
    {
        Show("shareScreenshot_done");
        panelShareFB.SetActive(false);
        inputFieldShareFB.text = "";
        switch (GameManager.Instance.typeEventCallBack)
        {
            case 1:
                if (GameManager.Instance.isShareSubCoin) //Update money
                {
                    // Example: with 100 coins and the flag set, MoneyGame becomes 120 and is saved
                    // through HelperScript. The flag is then cleared, so a second share only shows
                    // "Share Done".
                    GameManager.Instance.MoneyGame += 20;
                    HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                    GameManager.Instance.isShareSubCoin = false;
                    DialogController.Instance.ShowDialog("Get Coin Done");
                }
                else
                {
                    DialogController.Instance.ShowDialog("Share Done");
                }
                break;
            case 2: //Update money when buy done
                AppearOrDisObj.Instance.DisablePopUpSale();
                DialogController.Instance.ShowDialog("Buy Done");
                BuyCharacterScript.Instance.SubMoney(BuyCharacterScript.Instance.idCharacter, true);
                GameManager.Instance.typePanel = 2;
                break;
            case 4:
                DialogController.Instance.ShowDialog("Share Done");
                break;
        }
        GameManager.Instance.typeEventCallBack = 1;
        GooglePlayServicesManager.Instance.IncrementAchievement(GooglePlayServicesManager.IncrementalAchievement.SHARE_AWARD, 1);
    }
    public void shareScreenshot_error(string s)
    {
        DialogController.Instance.ShowDialog("Share Error");
    }

    /// <summary>
    /// Clears the caption as well as hiding the panel, so the next share starts with an empty text
    /// field.
    /// </summary>
    public void CancelShareScreenShoot()
    {
        inputFieldShareFB.text = "";
        panelShareFB.SetActive(false);
    }

    //Twitter Share

    public void TwitterLogin()
    {
        if (SDKManager.instance.CheckLoginTwitter())
        {
            if (!GameManager.Instance.isLoginFollow)
            {
                panelShareTwitter.SetActive(true);
            }
            else
            {
                CheckFollow();
            }
        }
        else
        {
            SDKManager.instance.LoginTwitter();
        }
    }

    public void TwitterLogout()
    {
        SDKManager.instance.twitterManager.Logout();
    }

    /// <summary>
    /// Continues the action chosen in TwitterLogin after a login completes.
    /// </summary>
    void login_twitter_done()
    {
        Debug.Log("login done!");
        if (!GameManager.Instance.isLoginFollow)
        {
            panelShareTwitter.SetActive(true);
        }
        else
        {
            CheckFollow();
        }
    }

    void login_twitter_error(string s)
    {
        DialogController.Instance.ShowDialog("Login twitter failed");
    }

    public void TweetByAPI()
    {
        Tweet(false);
    }

    // The image tweet sends the same text with the last screenshot (SDKManager.binaryImageNearest).
    void Tweet(bool withImage)
    {
        string temp;
        if (textInputShareTwitter.text.ToString().Length > 0)
        {
            temp = textInputShareTwitter.text.ToString() + "\n" + linkShare;
        }
        else
        {
            temp = linkShare;
        }
        if (temp.Length > 140)
        {
            return;
        }
        if (withImage)
        {
            // The image path reads its text from tweetMsg and not from a parameter, so it is set
            // before PostTweetWithImage is called.
            SDKManager.instance.twitterManager.tweetMsg = temp;
            SDKManager.instance.twitterManager.PostTweetWithImage();
        }
        else
        {
            SDKManager.instance.PostTweet(temp);
        }
    }

    /// <summary>
    /// Marks a follow as pending, so that a later TwitterLogin or login_twitter_done comes back
    /// here and follow_done or follow_fail can clear the mark.
    /// </summary>
    public void CheckFollow()
    {
        GameManager.Instance.isLoginFollow = true;
        StartCoroutine(OpenTwitter());
    }

    /// <summary>
    /// Tries the Twitter app URL first. After one second, if mIsAppLeft is set it is cleared and
    /// nothing else happens; otherwise the web profile opens as a fallback.
    /// </summary>
    IEnumerator OpenTwitter()
    {
        Application.OpenURL("twitter:///user?screen_name=ExampleStudio");

        yield return new WaitForSeconds(1f);

        if (mIsAppLeft)
        {
            mIsAppLeft = false;
        }
        else
        {
            Application.OpenURL("https://twitter.com/ExampleStudio");
        }
    }
    /// <summary>
    /// Only typeEventCallBack 1 shows a confirmation. Every path closes and clears the panel and
    /// sets the value back to 1.
    /// </summary>
    void tweet_done()
    {
        panelShareTwitter.SetActive(false);
        textInputShareTwitter.text = "";
        switch (GameManager.Instance.typeEventCallBack)
        {
            case 1:
                DialogController.Instance.ShowDialog("Tweet Done");
                break;
        }
        GameManager.Instance.typeEventCallBack = 1;

    }
    void tweet_error(string s)
    {
        DialogController.Instance.ShowDialog("Tweet error");
        textInputShareTwitter.text = "";
    }
    /// <summary>
    /// Closing the share panel also sets typeEventCallBack back to 1, so a cancelled tweet does not
    /// leave a pending reward type for later shares.
    /// </summary>
    public void ClosePanelTwitterShareFedd()
    {
        panelShareTwitter.SetActive(false);
        GameManager.Instance.typeEventCallBack = 1;
    }

    public void TweetWithImageByAPI()
    {
        Tweet(true);
    }

    public void ClosePanelTweet()
    {

        panelShareTwitter.SetActive(false);
        GameManager.Instance.typeEventCallBack = 1;
    }

    public void like_done()
    {
    }

    /// <summary>
    /// Clears GameManager.isLike on failure; like_not_done does the same.
    /// </summary>
    public void like_error()
    {
        GameManager.Instance.isLike = false;
        DialogController.Instance.ShowDialog("Get Coin Failed");
    }

    public void like_not_done()
    {
        GameManager.Instance.isLike = false;
        DialogController.Instance.ShowDialog("Get Coin Failed");

    }

    /// <summary>
    /// Pays the follow reward once, as EventClickScript pays the fanpage like.
    /// </summary>
    public void follow_done()
    {
        // numberfollow_tweet is saved to PlayerPrefs as 1 after the first payout. Later
        // follow_done calls then skip the ConstanceTag.price_like reward but still clear
        // isLoginFollow.
        GameManager.Instance.isLoginFollow = false;
        if (GameManager.Instance.numberfollow_tweet == 0)
        {
            GameManager.Instance.numberfollow_tweet = 1;
            PlayerPrefs.SetInt(ConstanceTag.txt_number_like_twittwer, GameManager.Instance.numberfollow_tweet);
            GameManager.Instance.MoneyGame += ConstanceTag.price_like;
            HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
            AppearOrDisObj.Instance.UpdateMoney();
            DialogController.Instance.ShowDialog("Get Coin Done");
        }
    }

    public void follow_fail()
    {
        GameManager.Instance.isLoginFollow = false;
        DialogController.Instance.ShowDialog("Get Coin Failed");
    }

    //Invite friends random
    public void GetListInviteRandom()
    {
        SDKManager.instance.GetListInviteFriendsRandom(20);
    }

    /// <summary>
    /// With no friend ticked it returns at once, so no SDK call is made and the panel stays open.
    /// </summary>
    public void InviteRandom()
    {
        if (listInviteFriendsRandom.Count < 1)
        {
            return;
        }
        SDKManager.instance.InviteFriendsRandom("play with me", listInviteFriendsRandom);
        panelInviteFriendsRandom.SetActive(false);
    }

    /// <summary>
    /// Clears the selection and closes the panel. When typePanel is 12 it sets typePanel to 5
    /// instead of raising EventSetPanel.
    /// </summary>
    public void InviteRandomClose()
    {
        tickAll.SetActive(false);
        panelInviteFriendsRandom.SetActive(false);
        RemoveAllInviteRandom();
        if (GameManager.Instance.typePanel != 12)
        {
            EventManager.Instance.TriggerEvent(new EventSetPanel());
        }
        else
        {
            GameManager.Instance.typePanel = 5;
        }
    }

    /// <summary>
    /// Handles a successful random invite by typeInvite. Case 0 only confirms. Cases 1 to 3 give
    /// their reward (a character purchase, a power-up upgrade, or 500 coins with saved invite
    /// timestamps) only when counterInvite is 10 or more. The selection is cleared afterwards in
    /// every case.
    /// </summary>
    void invite_random_done()
    {
        tickAll.SetActive(false);
        switch (MenuScript.instance.typeInvite)
        {
            case 0:
                DialogController.Instance.ShowDialog("Invite successful !");
                break;
            case 1: //Update money when buy done
                
                if (counterInvite >= 10)
                {
                    BuyCharacterScript.Instance.SubMoney(BuyCharacterScript.Instance.idCharacter, true);
                    AppearOrDisObj.Instance.DisablePopUpSale();
                    DialogController.Instance.ShowDialog("Buy Done");
                    GameManager.Instance.typePanel = 2;
                }
                else
                {
                    DialogController.Instance.ShowDialog("Not enough 10 Friends");
                }
                break;
            case 2: //Update money when upgrade done or not
                
                if (counterInvite >= 10)
                {
                    PowerUpScripts.Instance.CallBackInviteFriends(GameManager.Instance.typePowerUp);
                    DialogController.Instance.ShowDialog("Upgrade Done");
                    GameManager.Instance.typePowerUp = 0;
                }
                else
                {
                    DialogController.Instance.ShowDialog("Not enough 10 Friends");
                }
                break;
            case 3: //Update money when upgrade done or not
                AppearOrDisObj.Instance.EnableLeaderBoard();
                if (counterInvite >= 10)
                {
                    DialogController.Instance.ShowDialog("Get Coin Done");
                    // numberInvite goes down by one but not below zero: 1 becomes 0, and 0 would
                    // become -1 and is set back to 0 before it is saved.
                    GameManager.Instance.numberInvite--;
                    if (GameManager.Instance.numberInvite <= 0)
                    {
                        GameManager.Instance.numberInvite = 0;
                    }
                    PlayerPrefs.SetInt("numberInvite", GameManager.Instance.numberInvite);
                    GameManager.Instance.MoneyGame += 500;
                    HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                    AppearOrDisObj.Instance.UpdateMoney();
                    EventManager.Instance.TriggerEvent(new GetCoinRewardDone());
                    GameManager.Instance.inviteNext = 1;
                    PlayerPrefs.SetInt("TimesInvite", 1);
                    // Both keys hold the current local time as DateTime ticks in string form.
                    PlayerPrefs.SetString("InviteTIme", DateTime.Now.Ticks.ToString());
                    PlayerPrefs.SetString("invitecheck", DateTime.Now.Ticks.ToString());
                    GameManager.Instance.isCheckInvite = true;
                }
                else
                {
                    DialogController.Instance.ShowDialog("Not enough 10 Friends");
                }
                break;
        }
        GooglePlayServicesManager.Instance.IncrementAchievement(GooglePlayServicesManager.IncrementalAchievement.INVITE_FRIENDS, 1);
        RemoveAllInviteRandom();
    }
    void invite_random_cancel()
    {
        DialogController.Instance.ShowDialog("Invite cancel !");
        tickAll.SetActive(false);
    }
    void invite_random_error(string s)
    {
        tickAll.SetActive(false);
        panelInviteFriendsRandom.SetActive(false);
    }
    /// <summary>
    /// Turning the old toggles off first runs their listeners, which drop the old ids. Hiding the
    /// list's children then disables any ItemInviteRandom on them, and its OnDisable removes the
    /// old listeners, so each row shown again gets only the one listener added below.
    /// _listObjItemInvite must have at least listUser.Count entries, or indexing throws.
    /// </summary>
    void invite_random_return_list_friends_random(List<UserLeaderBoard> listUser)
    {
        RemoveAllInviteRandom();
        foreach (Transform child in ScoreScrollListInviteRandom.transform)
        {
            child.gameObject.SetActive(false);
        }
        Singleton<RewardedAdsManager>.Instance.HideBanner();
        panelInviteFriendsRandom.SetActive(true);
        listInviteFriendsRandom.Clear();
        listToggleInviteFriendsRandom.Clear();
        for (int i = 0; i < listUser.Count; i++)
        {
            _listObjItemInvite[i].SetActive(true);
            ItemInviteRandom _tmpItemInvite = _listObjItemInvite[i].GetComponent<ItemInviteRandom>();
            listToggleInviteFriendsRandom.Add(_tmpItemInvite.btToggle);
            _tmpItemInvite.name.text = listUser[i].userName;
            // A row keeps its previous avatar sprite when the user has none.
            if (listUser[i].avatar != null)
            {
                _tmpItemInvite.avatar.sprite = listUser[i].avatar;
            }
            // Copied into a local so that each lambda captures its own row's id and not a shared
            // loop variable.
            string id = listUser[i].id;
            _tmpItemInvite.btToggle.onValueChanged.AddListener((bool on) => AddToListInviteRandom(id, on));
        }
    }
    /// <summary>
    /// Switching on appends the id and raises the counter. Switching off removes every matching
    /// entry and lowers the counter once per removal, stepping i back so the next element is not
    /// skipped. For example, ids [a, b, a] with a switched off become [b], and the counter falls by
    /// 2.
    /// </summary>
    public void AddToListInviteRandom(string id, bool status)
    {
        if (status)
        {
            listInviteFriendsRandom.Add(id);
            counterInvite++;
        }
        else
        {
            for (int i = 0; i < listInviteFriendsRandom.Count; i++)
            {
                if (listInviteFriendsRandom[i].Equals(id))
                {
                    listInviteFriendsRandom.RemoveAt(i);
                    counterInvite--;
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// Tracks whether the next select-all press selects or clears.
    /// </summary>
    bool isClick;

    public void AddAllInviteRandom()
    {
        // isClick flips between select-all and clear-all on each press; RemoveAllInviteRandom
        // resets it, so the first press on a new list selects.
        if(!isClick)
        {
            tickAll.SetActive(true);
            for (int i = 0; i < listToggleInviteFriendsRandom.Count; i++)
            {
                // Setting isOn runs onValueChanged only for toggles that change, so rows already
                // ticked are not added twice.
                listToggleInviteFriendsRandom[i].isOn = true;
            }
            isClick = true;
        }
        else if(isClick)
        {
            tickAll.SetActive(false);
            for (int i = 0; i < listToggleInviteFriendsRandom.Count; i++)
            {
                listToggleInviteFriendsRandom[i].isOn = false;
            }
            // Switching toggles off has already lowered the counter through the listeners; it is
            // also set to 0 here.
            counterInvite = 0;
            isClick = false;
        }
    }

    /// <summary>
    /// Switches every row off, which removes the ids through the toggle listeners. It then resets
    /// the counter and the select-all state, and runs before a new list is filled and after each
    /// invite finishes.
    /// </summary>
    public void RemoveAllInviteRandom()
    {
        for (int i = 0; i < listToggleInviteFriendsRandom.Count; i++)
        {
            listToggleInviteFriendsRandom[i].isOn = false;
        }
        counterInvite = 0;
        isClick = false;
    }
}

/// <summary>
/// Row component for one friend in the random-invite list. It holds the avatar, the name text and
/// the toggle that FBHolder wires up.
/// </summary>
public class ItemInviteRandom : MonoBehaviour
{
    public Image avatar;
    public Text name;
    public Toggle btToggle;

    /// <summary>
    /// Removes every toggle listener when the row is disabled, so a reused row does not keep
    /// sending the id of a friend shown earlier.
    /// </summary>
    void OnDisable()
    {
        btToggle.onValueChanged.RemoveAllListeners();
    }
}
