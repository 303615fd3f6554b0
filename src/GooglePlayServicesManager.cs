/*
 * Reports to the platform's social service through Unity's Social API and keeps a single instance
 * alive across scenes. Start signs in quietly. The two UI methods go through SignIn, which signs
 * in again if needed and shows a dialog on failure. Score and achievement reports go straight out
 * and ignore their results. An achievement enum value is an index into the id arrays below, and an
 * incremental one also indexes incrementalTotals.
 */
using UnityEngine;

/// <summary>
/// The Android twin of GameCenterManager: sign-in, leaderboard and achievements through the same
/// Social API, with the ids from GameCenterId.
/// </summary>
public class GooglePlayServicesManager : MonoBehaviour
{
	public enum NormalAchievement
	{
		BEST_RUNNER,
		COLLECT_COIN,
		SPEND_COIN,
		USE_SHIELD_ITEM,
		USE_SPEED_ITEM,
		USE_PROTECT_FIRE,
		USE_GIANT_POWER,
		USE_DOUBLE_SCORE,
		USE_DOUBLE_COIN,
		USE_MAGNET,
		USE_FREEZE
	}

	public enum IncrementalAchievement
	{
		USE_DEDPAN_SKILL,
		USE_GREENPAN_SKILL,
		USE_SUPERPAN_SKILL,
		USE_BATDA_SKILL,
		UPGRADE_FULL_POWERUP,
		WATCH_ADS,
		INVITE_FRIENDS,
		SHARE_AWARD
	}

	// In the order of the enums above.
	static readonly string[] normalIds = {
		GameCenterId.achievement_best_runner, GameCenterId.achievement_best_collector, GameCenterId.achievement_vip_trophy,
		GameCenterId.achievement_shield, GameCenterId.achievement_speedy, GameCenterId.achievement_protect_fire_medal,
		GameCenterId.achievement_giant_power_medal, GameCenterId.achievement_double_score_medal,
		GameCenterId.achievement_double_coin_medal, GameCenterId.achievement_magnet_pro, GameCenterId.achievement_freeze_master
	};
	static readonly string[] incrementalIds = {
		GameCenterId.achievement_dedpans_skill, GameCenterId.achievement_greenpans_skill, GameCenterId.achievement_superpans_skill,
		GameCenterId.achievement_batdas_skill, GameCenterId.achievement_full_upgrades, GameCenterId.achievement_ads_mission,
		GameCenterId.achievement_pr_professional, GameCenterId.achievement_share_award
	};
	/// <summary>
	/// Steps that make each incremental achievement complete; the four skill achievements share one
	/// total.
	/// </summary>
	static readonly int[] incrementalTotals = {
		ConstanceTag.arch_skill, ConstanceTag.arch_skill, ConstanceTag.arch_skill, ConstanceTag.arch_skill,
		ConstanceTag.arch_fullUpgrade, ConstanceTag.arch_watchAds, ConstanceTag.arch_invite, ConstanceTag.arch_share
	};

	/// <summary>
	/// Static, so it outlives scene loads and marks the first copy as the one that survives.
	/// </summary>
	public static GameObject gpgManager;
	private static GooglePlayServicesManager _instance;
	public static GooglePlayServicesManager Instance {
		get {
			if (_instance == null) {
				// Only looks up an existing object; with none in the scene this stays null.
				_instance = FindObjectOfType<GooglePlayServicesManager> ();
			}
			return _instance;
		}
	}

	void Awake ()
	{
		if (gpgManager == null) {
			DontDestroyOnLoad (this.gameObject);
			gpgManager = this.gameObject;
		} else {
			// A copy brought in by a later scene is destroyed, leaving the first.
			if (gpgManager != this.gameObject) {
				Destroy (this.gameObject);
			}
		}
	}

	void Start ()
	{
		// The outcome is ignored; SignIn tries again when a UI is asked for.
		Social.localUser.Authenticate (success => {
		});
	}

	/// <summary>
	/// Authenticates the local user if needed, then runs the callback.
	/// </summary>
	void SignIn (System.Action callbackAction)
	{
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate (success => {
				if (success) {
					callbackAction.Invoke ();
				} else {
					// On failure the callback is dropped, so the UI is not shown.
					DialogController.Instance.ShowDialog ("Try Again!");
				}
			});
		} else {
			callbackAction.Invoke ();
		}
	}

	public void ShowAchievementUI ()
	{
		SignIn (() => {
			Social.ShowAchievementsUI ();
		});
	}

	public void ShowLeaderboadUI ()
	{
		SignIn (() => {
			Social.ShowLeaderboardUI ();
		});
	}

	public void PostScoreToLeaderboard (int score)
	{
		Social.ReportScore (score, GameCenterId.leaderboard_highscore, success => {
		});
	}

	public void UnlockAchievement (NormalAchievement name)
	{
		Social.ReportProgress (normalIds [(int)name], 100, success => {
		});
	}

	/// <summary>
	/// The steps done so far are kept in PlayerPrefs under the achievement id; progress is their
	/// share of the total, at most 100.
	/// </summary>
	public void IncrementAchievement (IncrementalAchievement name, int steps)
	{
		string id = incrementalIds [(int)name];
		int done = PlayerPrefs.GetInt (id) + steps;
		PlayerPrefs.SetInt (id, done);
		// The division is in float, so 1 of 3 steps reports about 33.3 rather than 0. With a total
		// of 20, 25 steps done gives 125, which Min caps at 100.
		Social.ReportProgress (id, Mathf.Min (100f, done * 100f / incrementalTotals [(int)name]), success => {
		});
	}
}
