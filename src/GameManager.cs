/*
 * Keeps the game's shared runtime state, saved settings and counters in one object reached through
 * Instance, created on first access and, as a plain class held in a static field, kept across
 * scene loads. Creating it reads many PlayerPrefs entries in field initializers, which run before
 * the constructor body sets speed, hurt count and trial price and loads character, high score and
 * money through HelperScript. After that the fields are only a copy: writing PlayerPrefs does not
 * change them, so code like InitScript assigns the field and the stored key together.
 */
using UnityEngine;

public class GameManager
{
    /// <summary>
    /// Filled by the first read of Instance and kept for the rest of the session, so the
    /// PlayerPrefs reads below happen once.
    /// </summary>
    private static GameManager instance;

    public int DestroyEnemyByIce;
    public float gameSpeed;
    public int numberHurt;
    public int TypeCharacter;
    public int ScoreGame;
    public bool isNewScore;
    public bool isTrialCharacter;
    public int MoneyGame;
    public int priceTrial;
    public bool isDestroyEnemy;

    public bool isSkinNamCham;
    public bool isSkinX2_Score;
    public bool isSkinX2_Coin;

    public int typeSkin;
    public int typePowerUpInstance;

    public bool isSaveMe;
    public bool isSkillSpecial;
    public bool isPetAppear;

    public bool isSale;
    public bool isPauseGame;
    public int typePowerUp;
    public int typePanel_InGame;

    public bool isEnableDialog;

    public bool isEnablePannelShare;
    public int typeCallBackVideo;

    public bool isLike;
    public bool isLoginFollow;
    public bool isSubYoutube;
    public bool isTypeShareScreen;
    public bool isHidePopUpGameOver;
    public bool isAdsLoaded;
    /// <summary>
    /// isContinus and isLoad start true; the bools declared above them start false.
    /// </summary>
    public bool isContinus = true;

    public bool isLoad = true;

    public int typeCharacterClick;

    public int skinSpecial;

    public int indexAds;
    public bool isShowAds;
    public bool isCheckInvite;
    public bool isCheckWatchVideo;
    //Item Active power

    public float	timeSkinNamCham	=	PlayerPrefs.GetFloat( ConstanceTag.time_nam_cham );
    public float timeSkinFire		=	PlayerPrefs.GetFloat( ConstanceTag.time_fire );
    public float timeSkinFast		=	PlayerPrefs.GetFloat( ConstanceTag.time_tang_toc );
    public float timeSkinShield		=	PlayerPrefs.GetFloat( ConstanceTag.time_shield );
    public float timeSkinIce		=	PlayerPrefs.GetFloat( ConstanceTag.time_dong_bang );
    public float	timex2_tien		=	PlayerPrefs.GetFloat( ConstanceTag.time_x2_tien );
    public float	time_x2Score	=	PlayerPrefs.GetFloat( ConstanceTag.time_x2_score );
    public float	time_hoa_khong_lo	=	PlayerPrefs.GetFloat(ConstanceTag.time_hoa_khong_lo);	
	
    /// <summary>
    /// Prices are read the same way with GetInt; 0 means no saved price, and InitScript seeds 500
    /// or 1000 only when the matching power-up entry also reads 0, so a 0 can remain here.
    /// </summary>
    public int price_tang_toc = PlayerPrefs.GetInt( ConstanceTag.txt_tang_toc );
    public int price_shield	= PlayerPrefs.GetInt( ConstanceTag.txt_shield );
    public int price_fire = PlayerPrefs.GetInt( ConstanceTag.txt_fire );
    public int price_hoa_khong_lo = PlayerPrefs.GetInt( ConstanceTag.txt_hoa_khong_lo );
    public int price_x2_score = PlayerPrefs.GetInt( ConstanceTag.txt_x2_score );
    public int price_x2_tien = PlayerPrefs.GetInt( ConstanceTag.txt_x2_tien );
    public int price_nam_cham = PlayerPrefs.GetInt( ConstanceTag.txt_nam_cham );
    public int price_dong_bang = PlayerPrefs.GetInt( ConstanceTag.txt_dong_bang );

    /// <summary>
    /// Sound and music start on each time the object is created; they are not read from
    /// PlayerPrefs.
    /// </summary>
    public bool isOnSound = true;
    public bool isOnMusic = true;

    public int typeEventCallBack = 1;

    /// <summary>
    /// A saved day, month and year kept as three separate ints, followed by saved counters; each
    /// reads 0 when nothing was stored.
    /// </summary>
    public int date = PlayerPrefs.GetInt(ConstanceTag.date);
    public int month = PlayerPrefs.GetInt(ConstanceTag.month);
    public int year = PlayerPrefs.GetInt(ConstanceTag.year);
    public int numberShare = PlayerPrefs.GetInt(ConstanceTag.numberShare);
    public int numberInvite = PlayerPrefs.GetInt(ConstanceTag.numberInvite);
    public int inviteNext = PlayerPrefs.GetInt(ConstanceTag.TIMES_INVITE);
    public int numberWatchVideo = PlayerPrefs.GetInt(ConstanceTag.numberWatchVideo);
    public int numberShareTwittwer = PlayerPrefs.GetInt(ConstanceTag.numberShareTwitter);

    public int typePanel = 1;
    /// <summary>
    /// TotalMetPass and TotalCoinPass read 0 on a fresh install until InitScript stores 10000; the
    /// Recive pair below reads 0 until it stores 5000.
    /// </summary>
    public int TotalMet = PlayerPrefs.GetInt(ConstanceTag.str_totalMet);
    public int TotalCoin = PlayerPrefs.GetInt(ConstanceTag.str_totalCoin);
    public int TotalMetPass = PlayerPrefs.GetInt(ConstanceTag.str_totalMet_Pass);
    public int TotalCoinPass = PlayerPrefs.GetInt(ConstanceTag.str_totalCoin_Pass);

    public int ReciveCoinMetPass = PlayerPrefs.GetInt(ConstanceTag.str_ReciveMet_Pass);
    public int ReciveCoinPassCoin = PlayerPrefs.GetInt(ConstanceTag.str_ReciveCoin_Pass);

    public int noAds = PlayerPrefs.GetInt(ConstanceTag.noAds);

    public bool isShareSubCoin = true;

    public int numberlike_fanpage = PlayerPrefs.GetInt(ConstanceTag.txt_number_like_fanpage);
    public int numberfollow_tweet = PlayerPrefs.GetInt(ConstanceTag.txt_number_like_twittwer);

    public int total_spend_money = PlayerPrefs.GetInt(ConstanceTag.str_spend_money);

    public int number_remind_rate = PlayerPrefs.GetInt(ConstanceTag.str_rate);
    public int remind_rated = PlayerPrefs.GetInt(ConstanceTag.str_rated);

    public int number_subYoutube = PlayerPrefs.GetInt(ConstanceTag.txt_numberSubYoutube);
    public int watchAdsNext = PlayerPrefs.GetInt(ConstanceTag.CHECK_WATCH_ADS);

    public int number_gameover = PlayerPrefs.GetInt(ConstanceTag.str_number_gameover);
    public int number_Inter = PlayerPrefs.GetInt(ConstanceTag.str_number_inter);

    /// <summary>
    /// Every field initializer, and with them every PlayerPrefs read in this class, runs at this
    /// first access, so only values written to PlayerPrefs before that moment show up in the
    /// fields.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Private, so Instance is the only way to build one. TypeCharacter, ScoreGame and MoneyGame
    /// come from HelperScript calls here rather than from a direct PlayerPrefs read like the other
    /// fields.
    /// </summary>
    GameManager()
    {
        gameSpeed = 7.0f;
        numberHurt = 1;
        TypeCharacter = HelperScript.GetTypeCharacter();
        ScoreGame = HelperScript.getHighScore();
        MoneyGame = HelperScript.getMoneyGame();
        priceTrial = 100;
    }

}
