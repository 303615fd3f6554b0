/*
 * Stores the player's progress in Unity PlayerPrefs through static get/save pairs, one pair per
 * stored value. Each getter checks HasKey and returns 0 when the key was never written, so a first
 * run reads character 0, score 0, money 0, and every timer, counter and unlock flag as 0. Each
 * setter replaces the value outright: nothing here compares, adds or clamps, so any
 * read-modify-write logic belongs to the caller. Most keys are string literals. The unlock pairs
 * instead take their keys from the static arrays BuyCharacterScript.characterUnlock and
 * PowerUpScripts.NamePowerUp, which must already hold those strings when the unlock methods run.
 */
using UnityEngine;

/// <summary>
/// Has only static members and no fields, so all state lives in PlayerPrefs and every caller shares
/// the same stored values.
/// </summary>
public class ConstainDataScript
{
	#region "Constain_TypeCharacter và HighScore"

	#region "TypeCharacter"

	/// <summary>
	/// Kiểm tra sui dùng đc nhân vật nào 
	/// </summary>
	/// <returns>The type character.</returns>
	public static int GetTypeCharacter ()
	{
		
		// The HasKey branch returns the same 0 that GetInt gives for a missing key, but it makes
		// the first-run default explicit; changing this 0 changes what a fresh install reads as
		// the selected character.
		if (PlayerPrefs.HasKey ("TypeCharacter")) {
			return PlayerPrefs.GetInt ("TypeCharacter");
		} else {
			return 0;
		}
	}
	/// <summary>
	/// Cập nhật nhân vật mới
	/// </summary>
	/// <param name="value">Value.</param>
	public static void SaveTypeCharacter (int value)
	{
		// Stores the index as given with no range check, and GetTypeCharacter returns whatever int
		// was last saved, so callers must keep it within their own character count.
		PlayerPrefs.SetInt ("TypeCharacter", value);
		
	}


	#endregion
	#region "HighScore"

	/// <summary>
	/// Lấy điểm cao nhất trong game
	/// </summary>
	/// <returns>The high score.</returns>
	public static int GetHighScore ()
	{
		
		// Reads the ScoreGame key that SaveHighScore writes; the two literals must stay identical
		// or previously saved scores are no longer found.
		if (PlayerPrefs.HasKey ("ScoreGame")) {
			return PlayerPrefs.GetInt ("ScoreGame");
		} else {
			return 0;
		}
	}
	/// <summary>
	/// Overwrites unconditionally: saving 120 after 300 leaves 120, so the caller must compare
	/// against GetHighScore before saving.
	/// </summary>
	public static void SaveHighScore (int value)
	{
		PlayerPrefs.SetInt ("ScoreGame", value);
	}

	#endregion

	#endregion
	#region "Money"


	/// <summary>
	/// Lấy số tiền trong game
	/// </summary>
	/// <returns>The money game.</returns>
	public static int GetMoneyGame ()
	{
		
		// Returns the stored balance, or 0 before the first SaveMoneyGame.
		if (PlayerPrefs.HasKey ("MoneyGame")) {
			

			return PlayerPrefs.GetInt ("MoneyGame");
		} else {
			return 0;
		}
	}
	/// <summary>
	/// Lưu tiền mỗi lần 
	/// </summary>
	/// <param name="value">Value.</param>
	public static void SaveMoneyGame (int value)
	{
		// Stores the absolute balance, not a change: to add 50 coins to 200 the caller reads 200
		// and saves 250, while passing 50 would set the balance to 50. PlayerPrefs keeps the value
		// in memory, and Unity writes it to disk on a normal quit or on PlayerPrefs.Save.
		PlayerPrefs.SetInt ("MoneyGame", value);
	}

	#endregion
	#region "TIme Skill Power"

	/// <summary>
	/// The timer pairs in this region use GetFloat/SetFloat, unlike the int pairs elsewhere. Each
	/// timer has its own key and none reads another, so a timer that was never saved reads 0f.
	/// </summary>
	public static float GetTime_Mangnet ()
	{
		
		if (PlayerPrefs.HasKey ("time_nam_cham")) {
			return PlayerPrefs.GetFloat ("time_nam_cham");
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Saves the float exactly as passed, so a zero or negative duration is stored unchanged.
	/// </summary>
	public static void SaveTime_Mangnet (float value)
	{
		PlayerPrefs.SetFloat ("time_nam_cham", value);
	}

	//fire
	public static float GetTime_Skin_Fire ()
	{
		
		// Same pattern as the other timers, under the key time_fire, which no other method
		// touches.
		if (PlayerPrefs.HasKey ("time_fire")) {
			return PlayerPrefs.GetFloat ("time_fire");
		} else {
			return 0;
		}
	}

	public static void SaveTime_Skin_Fire (float value)
	{
		PlayerPrefs.SetFloat ("time_fire", value);
	}

	//fast
	public static float GetTime_Skin_Fast ()
	{
		
		if (PlayerPrefs.HasKey ("time_tang_toc")) {
			return PlayerPrefs.GetFloat ("time_tang_toc");
		} else {
			return 0;
		}
	}

	public static void SaveTime_Skin_Fast (float value)
	{
		PlayerPrefs.SetFloat ("time_tang_toc", value);
	}

	//shield
	public static float GetTime_Skin_Shield ()
	{
		
		if (PlayerPrefs.HasKey ("time_shield")) {
			return PlayerPrefs.GetFloat ("time_shield");
		} else {
			return 0;
		}
	}

	public static void SaveTime_Skin_Shield (float value)
	{
		PlayerPrefs.SetFloat ("time_shield", value);
	}

	//ice
	public static float GetTime_Skin_Ice ()
	{
		
		if (PlayerPrefs.HasKey ("time_dong_bang")) {
			return PlayerPrefs.GetFloat ("time_dong_bang");
		} else {
			return 0;
		}
	}

	public static void SaveTime_Skin_Ice (float value)
	{
		PlayerPrefs.SetFloat ("time_dong_bang", value);
	}

	//x2 money
	public static float GetTime_X2_Money ()
	{
		
		// The timer key time_x2_tien is distinct from the price key x2_tien further down, so
		// saving one never changes the other.
		if (PlayerPrefs.HasKey ("time_x2_tien")) {
			return PlayerPrefs.GetFloat ("time_x2_tien");
		} else {
			return 0;
		}
	}

	public static void SaveTime_X2_Money (float value)
	{
		PlayerPrefs.SetFloat ("time_x2_tien", value);
	}

	//x2 Score
	public static float GetTime_X2_Score ()
	{
		
		if (PlayerPrefs.HasKey ("time_x2_score")) {
			return PlayerPrefs.GetFloat ("time_x2_score");
		} else {
			return 0;
		}
	}

	public static void SaveTime_X2_Score (float value)
	{
		PlayerPrefs.SetFloat ("time_x2_score", value);
	}

	//giant
	public static float GetTime_Skin_Giant ()
	{
		
		if (PlayerPrefs.HasKey ("time_hoa_khong_lo")) {
			return PlayerPrefs.GetFloat ("time_hoa_khong_lo");
		} else {
			return 0;
		}
	}

	public static void SaveTime_Skin_Giant (float value)
	{
		PlayerPrefs.SetFloat ("time_hoa_khong_lo", value);
	}
	#endregion

	#region "Luu label id"

	#region "Skill"

	//tang toc
	public static int GetPrice_Skin_Fast ()
	{
		
		// Keys in this region drop the time_ prefix of the timer keys, e.g. tang_toc here versus
		// time_tang_toc above, so the int and the float for the same skill are separate entries.
		if (PlayerPrefs.HasKey ("tang_toc")) {
			
			return PlayerPrefs.GetInt ("tang_toc");
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Saves the int as given; nothing links it to the matching timer or unlock flag.
	/// </summary>
	public static void SavePrice_Skin_Fast (int value)
	{
		PlayerPrefs.SetInt ("tang_toc", value);
	}

	//shield
	public static int GetPrice_Skin_Shield ()
	{
		
		if (PlayerPrefs.HasKey ("shield")) {
			return PlayerPrefs.GetInt ("shield");
		} else {
			return 0;
		}
	}

	public static void SavePrice_Skin_Shield (int value)
	{
		PlayerPrefs.SetInt ("shield", value);
	}

	//fire
	public static int GetPrice_Skin_Fire ()
	{
		
		if (PlayerPrefs.HasKey ("fire")) {
			return PlayerPrefs.GetInt ("fire");
		} else {
			return 0;
		}
	}

	public static void SavePrice_Skin_Fire (int value)
	{
		PlayerPrefs.SetInt ("fire", value);
	}

	//giant
	public static int GetPrice_Skin_Giant ()
	{
		
		if (PlayerPrefs.HasKey ("hoa_khong_lo")) {
			return PlayerPrefs.GetInt ("hoa_khong_lo");
		} else {
			return 0;
		}
	}

	public static void SavePrice_Skin_Giant (int value)
	{
		PlayerPrefs.SetInt ("hoa_khong_lo", value);
	}

	//x2score
	public static int GetPrice_Skin_x2Score ()
	{
		
		// Key x2_score is separate from the timer key time_x2_score, so the two values are stored
		// independently.
		if (PlayerPrefs.HasKey ("x2_score")) {
			return PlayerPrefs.GetInt ("x2_score");
		} else {
			return 0;
		}
	}

	public static void SavePrice_Skin_x2Score (int value)
	{
		PlayerPrefs.SetInt ("x2_score", value);
	}

	//X2 Money
	public static int GetPrice_Skin_x2Money ()
	{
		
		if (PlayerPrefs.HasKey ("x2_tien")) {
			return PlayerPrefs.GetInt ("x2_tien");
		} else {
			return 0;
		}
	}

	public static void SavePrice_Skin_x2Money (int value)
	{
		PlayerPrefs.SetInt ("x2_tien", value);
	}

	//Mangnet
	public static int GetPrice_Skin_Mangnet ()
	{
		
		if (PlayerPrefs.HasKey ("nam_cham")) {
			return PlayerPrefs.GetInt ("nam_cham");
		} else {
			return 0;
		}
	}

	public static void SavePrice_Skin_Mangnet (int value)
	{
		PlayerPrefs.SetInt ("nam_cham", value);
	}

	//ice
	public static int GetPrice_Skin_Ice ()
	{
		
		if (PlayerPrefs.HasKey ("dong_bang")) {
			return PlayerPrefs.GetInt ("dong_bang");
		} else {
			return 0;
		}
	}

	public static void SavePrice_Skin_Ice (int value)
	{
		PlayerPrefs.SetInt ("dong_bang", value);
	}

	#endregion

	#region "Date Time"

	/// <summary>
	/// Day, month and year are three independent int keys, and no method writes them together. A
	/// caller that saves only one leaves the other two as they were, and on a first run all three
	/// read 0.
	/// </summary>
	public static int Get_Date ()
	{
		if (PlayerPrefs.HasKey ("date")) {
			return PlayerPrefs.GetInt ("date");
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Stores any int with no calendar check, so a value such as 31 for a 30-day month is kept as
	/// is.
	/// </summary>
	public static void Save_Date (int value)
	{
		PlayerPrefs.SetInt ("date", value);
	}

	public static int Get_Month ()
	{
		if (PlayerPrefs.HasKey ("month")) {
			return PlayerPrefs.GetInt ("month");
		} else {
			return 0;
		}
	}

	public static void Save_Month (int value)
	{
		PlayerPrefs.SetInt ("month", value);
	}

	/// <summary>
	/// Year reads 0 before the first Save_Year, so comparing 0/0/0 with a real date always looks
	/// like a different day.
	/// </summary>
	public static int Get_Year ()
	{
		if (PlayerPrefs.HasKey ("year")) {
			return PlayerPrefs.GetInt ("year");
		} else {
			return 0;
		}
	}

	public static void Save_Year (int value)
	{
		PlayerPrefs.SetInt ("year", value);
	}

	#endregion

	#region "Joke Function"

	//so lan chia se facebook
	public static int Get_NumberShareFB ()
	{
		// The counter pairs below share one pattern: the getter returns 0 before the first save
		// and the setter replaces the count, so counting one more share means Get, add 1, Save.
		if (PlayerPrefs.HasKey ("numberShare")) {
			return PlayerPrefs.GetInt ("numberShare");
		} else {
			return 0;
		}
	}

	public static void Save_NumberShareFB (int value)
	{
		PlayerPrefs.SetInt ("numberShare", value);
	}

	//so lan Invite
	public static int Get_Number_Invite ()
	{
		if (PlayerPrefs.HasKey ("numberInvite")) {
			return PlayerPrefs.GetInt ("numberInvite");
		} else {
			return 0;
		}
	}

	public static void Save_Number_Invite (int value)
	{
		PlayerPrefs.SetInt ("numberInvite", value);
	}

	//so lan xem video
	public static int Get_Number_WatchVideo ()
	{
		if (PlayerPrefs.HasKey ("numberWatchVideo")) {
			return PlayerPrefs.GetInt ("numberWatchVideo");
		} else {
			return 0;
		}
	}

	public static void Save_Number_WatchVideo (int value)
	{
		PlayerPrefs.SetInt ("numberWatchVideo", value);
	}

	//so lan Share twitter
	public static int Get_Number_ShareTwitter ()
	{
		if (PlayerPrefs.HasKey ("numberShareTwitter")) {
			return PlayerPrefs.GetInt ("numberShareTwitter");
		} else {
			return 0;
		}
	}

	public static void Save_Number_ShareTwitter (int value)
	{
		PlayerPrefs.SetInt ("numberShareTwitter", value);
	}

	//So met toi da
	public static int Get_Total_Met ()
	{
		// totalMet is a plain stored int; nothing here keeps it at or above totalMetPass.
		if (PlayerPrefs.HasKey ("totalMet")) {
			return PlayerPrefs.GetInt ("totalMet");
		} else {
			return 0;
		}
	}

	public static void Save_Total_Met (int value)
	{
		PlayerPrefs.SetInt ("totalMet", value);
	}

	//So coin ma pet ban
	public static int Get_Total_Coin ()
	{
		// totalCoin is independent of MoneyGame, so saving one leaves the other untouched.
		if (PlayerPrefs.HasKey ("totalCoin")) {
			return PlayerPrefs.GetInt ("totalCoin");
		} else {
			return 0;
		}
	}

	public static void Save_Total_Coin (int value)
	{
		PlayerPrefs.SetInt ("totalCoin", value);
	}

	//total coin nhan dc gan day
	public static int Get_Total_Coin_Pass ()
	{
		// The Pass keys are separate entries from totalCoin and totalMet, so these totals can be
		// reset or replaced without affecting the overall ones.
		if (PlayerPrefs.HasKey ("totalCoinPass")) {
			return PlayerPrefs.GetInt ("totalCoinPass");
		} else {
			return 0;
		}
	}

	public static void Save_Total_Coin_Pass (int value)
	{
		PlayerPrefs.SetInt ("totalCoinPass", value);
	}

	//total met nhan dc gan day
	public static int Get_Total_Met_Pass ()
	{
		if (PlayerPrefs.HasKey ("totalMetPass")) {
			return PlayerPrefs.GetInt ("totalMetPass");
		} else {
			return 0;
		}
	}

	public static void Save_Total_Met_Pass (int value)
	{
		PlayerPrefs.SetInt ("totalMetPass", value);
	}

	/// <summary>
	/// The method name mentions both coin and met, but the key is ReciveMetPass, while the next
	/// pair uses ReciveCoinPass. Pick between them by key, not by the shared wording.
	/// </summary>
	public static int Get_Recive_Coin_Met_Pass ()
	{
		if (PlayerPrefs.HasKey ("ReciveMetPass")) {
			return PlayerPrefs.GetInt ("ReciveMetPass");
		} else {
			return 0;
		}
	}

	public static void Save_Recive_Coin_Met_Pass (int value)
	{
		PlayerPrefs.SetInt ("ReciveMetPass", value);
	}

	public static int Get_Recive_Coin_Pass_Coin ()
	{
		if (PlayerPrefs.HasKey ("ReciveCoinPass")) {
			return PlayerPrefs.GetInt ("ReciveCoinPass");
		} else {
			return 0;
		}
	}

	public static void Save_Recive_Coin_Pass_Coin (int value)
	{
		PlayerPrefs.SetInt ("ReciveCoinPass", value);
	}

	//LIKE Fanpage
	public static int Get_number_like_fanpage ()
	{
		// The key has a txt_ prefix but holds an int through GetInt/SetInt.
		if (PlayerPrefs.HasKey ("txt_like_fanpage")) {
			return PlayerPrefs.GetInt ("txt_like_fanpage");
		} else {
			return 0;
		}
	}


	public static void Save_number_like_fanpage (int value)
	{
		PlayerPrefs.SetInt ("txt_like_fanpage", value);
	}



	#endregion

	#region "Unlock"
	/// <summary>
	/// Character unlock keys are read from BuyCharacterScript.characterUnlock on every call, at
	/// indexes 0 to 3. That array needs at least four entries, and changing one of its strings
	/// makes previously saved unlocks unreachable under the new key.
	/// </summary>
	public static int Get_Unlock_Character_DedPan ()
	{
		if (PlayerPrefs.HasKey (BuyCharacterScript.characterUnlock [0])) {
			return PlayerPrefs.GetInt (BuyCharacterScript.characterUnlock [0]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Character_DedPan (int value)
	{
		// Writes to the same element-0 key the getter reads. Any int is accepted; nothing
		// restricts the flag to 0 or 1.
		PlayerPrefs.SetInt (BuyCharacterScript.characterUnlock [0], value);
	}

	public static int Get_Unlock_Character_greenpan ()
	{
		if (PlayerPrefs.HasKey (BuyCharacterScript.characterUnlock [1])) {
			return PlayerPrefs.GetInt (BuyCharacterScript.characterUnlock [1]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Character_greenpan (int value)
	{
		PlayerPrefs.SetInt (BuyCharacterScript.characterUnlock [1], value);
	}

	public static int Get_Unlock_Character_superpan ()
	{
		if (PlayerPrefs.HasKey (BuyCharacterScript.characterUnlock [2])) {
			return PlayerPrefs.GetInt (BuyCharacterScript.characterUnlock [2]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Character_superpan (int value)
	{
		PlayerPrefs.SetInt (BuyCharacterScript.characterUnlock [2], value);
	}

	public static int Get_Unlock_Character_batpan ()
	{
		if (PlayerPrefs.HasKey (BuyCharacterScript.characterUnlock [3])) {
			return PlayerPrefs.GetInt (BuyCharacterScript.characterUnlock [3]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Character_batpan (int value)
	{
		PlayerPrefs.SetInt (BuyCharacterScript.characterUnlock [3], value);
	}

	/// <summary>
	/// Skill unlocks index PowerUpScripts.NamePowerUp at positions 0 to 7, so that array needs
	/// eight entries.
	/// </summary>
	public static int Get_Unlock_Skill_fast ()
	{
		if (PlayerPrefs.HasKey (PowerUpScripts.NamePowerUp [0])) {
			return PlayerPrefs.GetInt (PowerUpScripts.NamePowerUp [0]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Skill_fast (int value)
	{
		PlayerPrefs.SetInt (PowerUpScripts.NamePowerUp [0], value);
	}

	/// <summary>
	/// Uses index 2, while the x2 score pair below uses index 1. Method order does not follow array
	/// order, so match by index when adding or moving entries.
	/// </summary>
	public static int Get_Unlock_x2Money ()
	{
		if (PlayerPrefs.HasKey (PowerUpScripts.NamePowerUp [2])) {
			return PlayerPrefs.GetInt (PowerUpScripts.NamePowerUp [2]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_x2Money (int value)
	{
		PlayerPrefs.SetInt (PowerUpScripts.NamePowerUp [2], value);
	}

	public static int Get_Unlock_x2_Score ()
	{
		if (PlayerPrefs.HasKey (PowerUpScripts.NamePowerUp [1])) {
			return PlayerPrefs.GetInt (PowerUpScripts.NamePowerUp [1]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_x2_Score (int value)
	{
		PlayerPrefs.SetInt (PowerUpScripts.NamePowerUp [1], value);
	}

	public static int Get_Unlock_Skill_Shield ()
	{
		if (PlayerPrefs.HasKey (PowerUpScripts.NamePowerUp [3])) {
			return PlayerPrefs.GetInt (PowerUpScripts.NamePowerUp [3]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Skill_Shield (int value)
	{
		PlayerPrefs.SetInt (PowerUpScripts.NamePowerUp [3], value);
	}

	public static int Get_Unlock_Skill_Ice ()
	{
		if (PlayerPrefs.HasKey (PowerUpScripts.NamePowerUp [4])) {
			return PlayerPrefs.GetInt (PowerUpScripts.NamePowerUp [4]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Skill_Ice (int value)
	{
		PlayerPrefs.SetInt (PowerUpScripts.NamePowerUp [4], value);
	}

	public static int Get_Unlock_Skill_Giant ()
	{
		if (PlayerPrefs.HasKey (PowerUpScripts.NamePowerUp [5])) {
			return PlayerPrefs.GetInt (PowerUpScripts.NamePowerUp [5]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Skill_Giant (int value)
	{
		PlayerPrefs.SetInt (PowerUpScripts.NamePowerUp [5], value);
	}

	public static int Get_Unlock_Skill_Fire ()
	{
		if (PlayerPrefs.HasKey (PowerUpScripts.NamePowerUp [6])) {
			return PlayerPrefs.GetInt (PowerUpScripts.NamePowerUp [6]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Skill_Fire (int value)
	{
		PlayerPrefs.SetInt (PowerUpScripts.NamePowerUp [6], value);
	}

	/// <summary>
	/// Index 7 is the highest one used; a NamePowerUp array shorter than eight throws
	/// IndexOutOfRangeException here.
	/// </summary>
	public static int Get_Unlock_Skill_Mangnet ()
	{
		if (PlayerPrefs.HasKey (PowerUpScripts.NamePowerUp [7])) {
			return PlayerPrefs.GetInt (PowerUpScripts.NamePowerUp [7]);
		} else {
			return 0;
		}
	}

	public static void Save_Unlock_Skill_Mangnet (int value)
	{
		PlayerPrefs.SetInt (PowerUpScripts.NamePowerUp [7], value);
	}
	#endregion
	#endregion

}
