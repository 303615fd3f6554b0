/*
 * Holds the shared constants the rest of the game reads: string keys for values saved in
 * PlayerPrefs, string names for game objects, sounds and UI text, Animator parameter hashes, and
 * numeric prices, thresholds and durations. GameManager reads its saved fields through these keys
 * and InitScript writes defaults under the same keys, so the string value is the only link between
 * writer and reader; changing it points both at a different entry and leaves earlier saved data
 * unread. Everything is const except the Animator hashes, computed once when the class is first
 * used, and a few static int fields that any code may reassign at runtime.
 */
using UnityEngine;

public static class ConstanceTag
{
	//For Game Play
	public const string TypeCharacter = "TypeCharacter";
	public const string MoneyGame = "MoneyGame";
	public const string ScoreGame = "ScoreGame";

	//ConstanceTagString
	public const string tag_dialog = "Dialog";
	/// <summary>
	/// The string after the equals sign, not the constant's name, is what gets compared or stored:
	/// x2_Money holds "x2Gold", so anything matching against it must use that text.
	/// </summary>
	public const string x2_Score = "x2Score";
	public const string x2_Money  = "x2Gold";
	public const string shield = "shield";
	public const string tang_toc = "tangtoc";
	public const string bang  = "bang";
	public const string hoa_khong_lo = "hoakhonglo";
	public const string lua = "lua";
	public const string nam_cham = "namcham";


	/// <summary>
	/// tag_shield ("Shield") and shield ("shield") differ only by case; string comparison is
	/// case-sensitive, so the two never match each other.
	/// </summary>
	public const string tag_player = "Player";
	public const string tag_pet = "Pet";
	public const string tag_obstacle = "Obstacle";
	public const string tag_enemy = "Enemy";
	public const string tag_darts = "Darts";
	public const string tag_circleFire = "CircleFire";
	public const string tag_shield = "Shield";
	public const string tag_circleIce = "CircleIce";
	public const string tag_coin = "Coin";
	public const string tag_bonus = "BonusGame";



	//Name Text Power
	public const string txt_tang_toc = "tang_toc";
	public const string txt_shield = "shield";
	public const string txt_fire = "fire";
	public const string txt_hoa_khong_lo = "hoa_khong_lo";
	public const string txt_x2_score = "x2_score";
	public const string txt_x2_tien = "x2_tien";
	public const string txt_nam_cham = "nam_cham";
	public const string txt_dong_bang = "dong_bang";
	//Time Reset Power
	public const string time_tang_toc = "time_tang_toc";
	public const string time_shield = "time_shield";
	public const string time_fire = "time_fire";
	public const string time_hoa_khong_lo = "time_hoa_khong_lo";
	public const string time_x2_score = "time_x2_score";
	public const string time_x2_tien = "time_x2_tien";
	public const string time_nam_cham = "time_nam_cham";
	public const string time_dong_bang = "time_dong_bang";


	//For Animator
	public static readonly int ANI_ISGROUND = Animator.StringToHash("isGround");
	public static readonly int ANI_ISROLL = Animator.StringToHash("isRoll");
	public static readonly int ANI_ROLL = Animator.StringToHash("Roll");
	public static readonly int ANI_RUN_CRAZY = Animator.StringToHash("isRunCrazy");
	public static readonly int ANI_IS_RUN_DEFAULT = Animator.StringToHash("isRunDefault");
	public static readonly int ANI_IS_DOWN = Animator.StringToHash("isDown");
	/// <summary>
	/// isDoubleJump and isJumpDouble are different strings and so give different hashes; each must
	/// match its own Animator parameter.
	/// </summary>
	public static readonly int ANI_IS_DOUBLE_JUMP = Animator.StringToHash("isDoubleJump");
	public static readonly int ANI_IS_JUMP_DOUBLE = Animator.StringToHash("isJumpDouble");
	public static readonly int ANI_IS_DIE_1 = Animator.StringToHash("isDie1");
	public static readonly int ANI_IS_DIE_2 = Animator.StringToHash("isDie2");
    public static readonly int ANI_IS_DIE_3 = Animator.StringToHash("isDie3");
    public static readonly int ANI_IS_START = Animator.StringToHash("isStart");
	public static readonly int ANI_IS_BAT_FLY = Animator.StringToHash("isBatFly");
	public static readonly int ANI_IS_RIDE = Animator.StringToHash("isRide");
	public static readonly int ANI_IS_UP = Animator.StringToHash("isMovePopUp");

	//For Shop Skin
	public const float timeUpgrade = 2.0f;
	public static int combo3Skin = 120000;
	public static int fullUpgrade = 49999;

	//mine
	public const int free_coin = 500;
	public const int free_watch = 200;
	public const string date = "date";
	public const string month = "month";
	public const string year = "year";
	public const string numberShare = "numberShare";
	public const string numberInvite = "numberInvite";
	public const string numberWatchVideo = "numberWatchVideo";
	public const string numberShareTwitter = "numberShareTwitter";
	/// <summary>
	/// GameManager reads TotalMet and TotalCoin from the first two keys; InitScript seeds the four
	/// _Pass keys, the Met and Coin targets with 10000 from totalMetPass_1 and totalCoinPass_1 and
	/// the two Recive keys with 5000 from giftCoin, each only when its stored value reads 0.
	/// </summary>
	public const string str_totalMet = "totalMet";
	public const string str_totalCoin = "totalCoin";
	public const string str_totalMet_Pass="totalMetPass";
	public const string str_totalCoin_Pass = "totalCoinPass";
	public const string str_ReciveMet_Pass = "ReciveMetPass";
	public const string str_ReciveCoin_Pass = "ReciveCoinPass";
	public const int totalMetPass_1= 10000;
	public const int totalCoinPass_1 = 10000;
	public const int giftCoin = 5000;
	public const string noAds = "NoAds";

	public const int price_like = 200;
	public const string txt_number_like_fanpage = "txt_like_fanpage";
	public const string txt_number_like_twittwer  = "txt_like_twitter";
	public const string txt_follow_twitter = "txt_follow_twittwer";
	public const string txt_numberSubYoutube = "Sub_Youtube";

	//Danh hieu
	public const int best_runner = 40000;
	public const int best_collector = 200000; 
	public const int total_spend_coins = 50000;

	//number arch
	public const  int arch_skill = 200;
	public const  int arch_fullUpgrade = 8;
	public const int	arch_watchAds = 100;
	public const int arch_invite = 40;
	public const int arch_share = 100;

	//Price upgrade skin in game play
	public static int price_greenpan = 40000;
	public static int price_superpan = 60000;
	public static int price_batpan = 100000;

	public const int coin_sub_gameover = 20;

	/// <summary>
	/// This value contains a space; PlayerPrefs accepts it as a key, and GameManager reads
	/// total_spend_money from it.
	/// </summary>
	public const string str_spend_money = "spend money";
	public const string str_rate = "rate_game";
	public const string str_rated = "rated";
	public const string str_number_gameover = "number_gameover";
	public const string str_number_inter = "number_inter";

	//Audio
	public const string AUDIO_SOUND_DROP = "SoundDrop";
	public const string AUDIO_SOUND_UP = "SoundUp";
	public const string AUDIO_SOUND_DART = "SoundDart";
	public const string AUDIO_SOUND_PHI_TIEU = "SoundPhiTieu";
	public const string AUDIO_SOUND_NOTICE = "SoundNotice";
	public const string AUDIO_SOUND_RANG_CUA = "SoundRangCua";
	public const string AUDIO_SOUND_ICE = "SoundIce";
	public const string AUDIO_SOUND_NAM_CHAM = "SoundNamCham";
	public const string AUDIO_SOUND_KHONG_LO = "SoundKhongLo";
	public const string AUDIO_SOUND_SPEED = "SoundSpeed";
	public const string AUDIO_SOUND_X2MONEY = "SoundX2Money";
	public const string AUDIO_SOUND_X2SCORE = "SoundX2Score";
	public const string AUDIO_SOUND_FIRE = "SoundFire";
	public const string AUDIO_SOUND_SHIELD = "SoundShield";
	public const string AUDIO_SOUND_BROKE_ICE = "SoundBrokeIce";
	public const string AUDIO_SOUND_FIRE_SHIELD = "SoundFireShield";
	public const string AUDIO_SOUND_BROKE_OBJ = "SoundBrokeObj";
	public const string AUDIO_SOUND_JUMP = "SoundJump";
	public const string AUDIO_SOUND_SKILL = "SoundSkill";
	public const string AUDIO_SOUND_FLY = "SoundFly";
	public const string AUDIO_SOUND_CLOCK = "SoundClock";
	public const string AUDIO_SOUND_DIE = "SoundDie";
	public const string AUDIO_SOUND_GAMEOVER1 = "SoundGameOver1";
	public const string	AUDIO_SOUND_GAMEOVER2 = "SoundGameOver2";
	public const string AUDIO_SOUND_ROLL = "SoundRoll";
	public const string AUDIO_SOUND_SAVE_ME = "SoundSaveMe";
	public const string AUDIO_SOUND_GOLD = "SoundGold";
	public const string AUDIO_SOUND_RUN = "SoundRun";
	public const string AUDIO_SOUND_HOME = "SoundHome";
	public const string AUDIO_SOUND_GAME_PLAY = "SoundGamePlay";

	/// <summary>
	/// 3 * 3600f evaluates to 10800, three hours when counted in seconds, and the next line's 5 *
	/// 60f to 300; both are float so they compare directly with float time values.
	/// </summary>
	public const float TIME_USE_CHARACTOR = 3 * 3600f;
	public const float TIME_WATCH_ADS_REWARD = 5 * 60f;  // 5p xem video 1 lần
	/// <summary>
	/// Keys for saved timers and counters; GameManager reads CHECK_WATCH_ADS into watchAdsNext and
	/// TIMES_INVITE into inviteNext.
	/// </summary>
	public const string REST_TIME = "restTime";
	public const string CHECK_WATCH_ADS = "checkWatch";
	public const string TIME_WATCH_ADS_ST = "TimeWatchAds";
	public const string TIMES_INVITE = "TimesInvite";

	//Time Save App
	public const string TIME_SAVE = "timeSave";

	// Time Save Ads
	public const string TIME_SAVE_ADS = "timeSaveAds";
	public const string TIME_SAVE_ADS_CHECK = "timeeeeeee";

	////Sale off
	public const string PRICE_COMBO_1_SKIN = "1Skin";
	public const string PRICE_COMBO_3_SKIN = "3Skin";
	public const string PRICE_SALE_OFF = "Sale";
	public const string SKIN_SALE = "SkinSale";
	public const string IS_BUY_COMBO3SKIN = "isBuyCombo3";
	public const string IS_BUY_COMBO1SKIN = "isBuyCombo1";
	public const string TIME_APPEAR_SALE = "timeAppearSale";
	public const string TIME_INVITE_FRIEND = "TimeDownInvite";
	public const string TIMES_SALE = "timesAppearSale";

	//Link
	public const string LINK_ANDORIOD = "https://play.google.com/store/apps/details?id=com.miralio.speedypanda";
	public const string LINK_IOS = "https://itunes.apple.com/us/app/id1126241185";

	//Invite now
	public const string TIME_INVITE_NOW = "InviteTIme";
	public const string TIME_INVITE_NOW_CHECK = "invitecheck";

	public const string CHECK_LOGIN = "Login";
}
