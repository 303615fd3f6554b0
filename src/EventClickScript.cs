/*
 * Handles the social and ad buttons: Facebook sharing and invites, rewarded video, fanpage like,
 * YouTube subscribe and Twitter follow or share. Each handler first records in GameManager which
 * flow started it (typeEventCallBack, typePanel, typeCallBackVideo or a pending flag), then hands
 * off to FBHolder, SDKManager or the rewarded ads manager, and most log an analytics event. Like
 * and subscribe rewards are paid when the app regains focus: LikeFanpage and SubYoutube set a
 * pending flag, and OnApplicationFocus pays 200 coins once per reward, guarded by a counter saved
 * in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using com.miralio.sdkminigame;

public class EventClickScript : MonoBehaviour
{
    private static EventClickScript instance;

    public static EventClickScript Instance
    {
        get
        {

            // FindObjectOfType runs only while the cached reference is null, such as on first
            // access, and the found component is kept for later calls.
            if (instance == null)
                instance = FindObjectOfType<EventClickScript>();
            return instance;
        }
    }
	public void FeedShareFb( int typeEvent ){
		// Both branches share the feed; only type 3 also sets typeEventCallBack, so other types
		// leave the earlier value in place.
		if (typeEvent == 3) {
			GameManager.Instance.typeEventCallBack = 3;
			FBHolder.instance.Btn_feedShareFb ();
		}
		else {
			FBHolder.instance.Btn_feedShareFb ();
		}
	}
	public void ShareTexture( int typeCall ){
		GameManager.Instance.typeEventCallBack = typeCall;
		// Marks the share as a texture share, not a screen share, before the share panel opens.
		GameManager.Instance.isTypeShareScreen = false;
		FBHolder.instance.ShowPanelShareTexture ();
		SDKManager.instance.LogScreenGoogleAnalytics("Click Share Image");
		ValuePotionManager.TrackEvent("Social Game", "Share", "Share facebook", 1);
	}
	public void InviteFriend( int typeEvent ){
				// Type 3 selects panel 8 and type 1 selects panel 12; other values leave typePanel
				// as it was, though typeInvite always records the type.
				if(typeEvent == 3)
				{
					GameManager.Instance.typePanel = 8;
				}
				if(typeEvent == 1)
				{
					GameManager.Instance.typePanel = 12;
				}
				MenuScript.instance.typeInvite = typeEvent;
				// Requests a random list of 20 friends to invite.
				SDKManager.instance.GetListInviteFriendsRandom(20);
				SDKManager.instance.LogScreenGoogleAnalytics("Click Invite Friend");
				ValuePotionManager.TrackEvent("Social Game", "Invite Friend", "Invite FB", 1);
	}
	
	void OnApplicationPause (bool inIsPause)
    {
        if (inIsPause)
        {
            // OpenFacebook reads this flag to tell whether opening the app link sent the game into
            // the background.
            mIsAppLeft = true;
        }
    }
    bool mIsAppLeft = false;
     void OnApplicationFocus(bool focusStatus)
     {
        if (focusStatus)
        {
            // Pays only while a like is pending and the saved counter is still 0; setting the
            // counter to 1 and saving it means later focus events pay nothing.
            if (GameManager.Instance.isLike)
            {
                if (GameManager.Instance.numberlike_fanpage == 0)
                {
                    GameManager.Instance.numberlike_fanpage = 1;
                    PlayerPrefs.SetInt("txt_like_fanpage", GameManager.Instance.numberlike_fanpage);
                    // The coin total is raised, saved through HelperScript, and then redrawn.
                    GameManager.Instance.MoneyGame += 200;
                    HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                    AppearOrDisObj.Instance.UpdateMoney();
                    DialogController.Instance.ShowDialog("Get Coin Done");
                    GameManager.Instance.isLike = false;
                }
            }
            if (GameManager.Instance.isSubYoutube)
            {
                if (GameManager.Instance.number_subYoutube == 0)
                {
                    GameManager.Instance.number_subYoutube = 1;
                    PlayerPrefs.SetInt("Sub_Youtube", GameManager.Instance.number_subYoutube);
                    GameManager.Instance.MoneyGame += 200;
                    HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                    AppearOrDisObj.Instance.UpdateMoney();
                    DialogController.Instance.ShowDialog("Get Coin Done");
                    GameManager.Instance.isSubYoutube = false;
                }
            }
            // CheckFollow sets isLoginFollow and ShareTwitter clears it, so returning from a
            // Twitter login checks the follow only in the follow flow.
            if (GameManager.Instance.isLoginFollow)
            {
                SDKManager.instance.CheckFollow();
            }
        }
     }
    public void WatchVideoAds(int typeEvent)
    {
        // Clearing isAdsLoaded before the ad shows makes BtnSuperGift stop counting the video
        // reward until the flag is set again.
        GameManager.Instance.isAdsLoaded = false;
        GameManager.Instance.typeCallBackVideo = typeEvent;
        Singleton<RewardedAdsManager>.Instance.ShowRewardBasedVideo();
        SDKManager.instance.LogScreenGoogleAnalytics("Click Watch Ads");
        ValuePotionManager.TrackEvent("Ads Game", "Click", "Reward Ads", 1);
    }


    public void LikeFanpage()
    {
        GameManager.Instance.isLike = true;
        StartCoroutine(OpenFacebook());
        SDKManager.instance.LogScreenGoogleAnalytics("Click Like FB");
        ValuePotionManager.TrackEvent("Social Game", "Click", "Like Fanpage", 1);
    }
    IEnumerator OpenFacebook()
    {
        // Reset before opening the app link; if the game pauses within one second the app is taken
        // to have opened, otherwise the web page opens instead.
        mIsAppLeft = false;
        Application.OpenURL("fb://page/EXAMPLE_PAGE_ID");
        yield return new WaitForSeconds(1);
        if (mIsAppLeft)
        {
            mIsAppLeft = false;
        }
        else
        {
            Application.OpenURL("https://www.facebook.com/examplegamestudio/?fref=ts");
        }
    }
    public void SubYoutube()
    {
        // This pending flag is consumed in OnApplicationFocus when the player returns.
        GameManager.Instance.isSubYoutube = true;
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }
   
    public void CheckFollow()
    {
        GameManager.Instance.isLoginFollow = true;
        FBHolder.instance.TwitterLogin();
    }
    public void ShareTwitter()
    {
        GameManager.Instance.typeEventCallBack = 2;
        GameManager.Instance.isLoginFollow = false;
        FBHolder.instance.TwitterLogin();
    }
}
