/*
 * Wraps Unity's Social API for Game Center: sign-in, the achievement and leaderboard screens,
 * score posting and achievement progress. Awake keeps one object alive across scene loads, and
 * Instance finds it lazily with FindObjectOfType. Start turns on the default completion banner and
 * requests authentication without waiting for the result. The two screen methods go through
 * SignIn(callback), which runs the action only once the user is authenticated, while
 * PostScoreToLeaderboard and UnlockAchievement call Social directly and ignore their success
 * flags.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;


public class GameCenterManager : MonoBehaviour
{
	/// <summary>
	/// Each of these 19 members has its own case in UnlockAchievement; a new member needs a
	/// matching case there.
	/// </summary>
	public enum NormalAchievement
	{
		BEST_RUNNER = 0,
		COLLECT_COIN = 1,
		SPEND_COIN = 2,
		USE_SHIELD_ITEM = 3,
		USE_SPEED_ITEM = 4,
		USE_PROTECT_FIRE = 5,
		USE_GIANT_POWER = 6,
		USE_DOUBLE_SCORE = 7,
		USE_DOUBLE_COIN = 8,
		USE_MAGNET = 9,
		USE_FREEZE = 10,
		USE_DEDPAN_SKILL = 11,
		USE_GREENPAN_SKILL = 12,
		USE_SUPERPAN_SKILL = 13,
		USE_BATDA_SKILL = 14,
		UPGRADE_FULL_POWERUP = 15,
		WATCH_ADS = 16,
		INVITE_FRIENDS = 17,
		SHARE_AWARD = 18
	}

	public static GameObject gpgManager;
	private static GameCenterManager _instance;
	/// <summary>
	/// Cached after the first lookup; FindObjectOfType returns null when no GameCenterManager is
	/// loaded, so callers can receive null.
	/// </summary>
	public static GameCenterManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<GameCenterManager> ();
			}
			return GameCenterManager._instance;
		}
	}

	void Awake ()
	{
		// The first instance to wake keeps its GameObject across scene loads and records it in
		// gpgManager.
		if (gpgManager == null) {
			DontDestroyOnLoad (this.gameObject);
			gpgManager = this.gameObject;
		} else {
			if (gpgManager != this) {
				Destroy (this.gameObject);
			}
		}
	}

	/// <summary>
	/// Called when component is first initialized
	/// </summary>
	void Start ()
	{
		GameCenterPlatform.ShowDefaultAchievementCompletionBanner (true);
		SignIn ();
	}

	/// <summary>
	/// Authenticates the local user if needed, then runs the callback.
	/// </summary>
	void SignIn (System.Action callbackAction)
	{
		// An already-authenticated user gets the callback at once. Otherwise the callback waits
		// for Authenticate, and on failure it is dropped and only a dialog is shown.
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate (success => {
				if (success) {
					callbackAction.Invoke ();
				} else {
					DialogController.Instance.ShowDialog ("Try Again!");
				}
			});
		} else {
			callbackAction.Invoke ();
		}
	}

	void SignIn ()
	{
		Social.localUser.Authenticate (success => {
		});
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
			// This id must match the one PostScoreToLeaderboard reports to, so both use the same
			// literal.
			GameCenterPlatform.ShowLeaderboardUI ("highsocre", TimeScope.AllTime);
		});
	}

	/// <summary>
	/// Post the score to game center's leaderboard.
	/// </summary>
	/// <param name="score">Score to post</param>
	public void PostScoreToLeaderboard (int score)
	{
		Social.ReportScore (score, "highsocre", success => {
		});
	}

	/// <summary>
	/// Reports progress on an achievement.
	/// </summary>
	/// <param name="name">The achievement to report</param>
	/// <param name="percent">Progress in percent</param>
	public void UnlockAchievement (NormalAchievement name, float percent)
	{
		var hasId = string.Empty;
		switch (name) {
		case NormalAchievement.BEST_RUNNER:
			hasId = "id_bestrunner";
			break;
		case NormalAchievement.COLLECT_COIN:
			hasId = "id_bestcollector";
			break;
		case NormalAchievement.SPEND_COIN:
			hasId = "id_viptrophy";
			break;
		case NormalAchievement.INVITE_FRIENDS:
			hasId = "id_professional";
			break;
		case NormalAchievement.SHARE_AWARD:
			hasId = "id_share"; 
			break;
		case NormalAchievement.UPGRADE_FULL_POWERUP:
			hasId = "id_fullupgrade";
			break;
		case NormalAchievement.USE_BATDA_SKILL:
			hasId = "id_batdaskill";
			break;
		case NormalAchievement.USE_DEDPAN_SKILL:
			hasId = "id_depanskill";
			break;
		case NormalAchievement.USE_DOUBLE_COIN:
			hasId = "id_doublecoin";
			break;
		case NormalAchievement.USE_DOUBLE_SCORE:
			hasId = "id_doublescore";
			break;
		case NormalAchievement.USE_FREEZE:
			hasId = "id_freeze";
			break;
		case NormalAchievement.USE_GIANT_POWER:
			hasId = "id_giantpower";
			break;
		case NormalAchievement.USE_GREENPAN_SKILL:
			hasId = "id_greenpan";
			break;
		case NormalAchievement.USE_MAGNET:
			hasId = "id_magnet";
			break;
		case NormalAchievement.USE_PROTECT_FIRE:
			hasId = "id_protectfire";
			break;
		case NormalAchievement.USE_SHIELD_ITEM:
			hasId = "id_shield";
			break;
		case NormalAchievement.USE_SPEED_ITEM:
			hasId = "id_speedy";
			break;
		case NormalAchievement.USE_SUPERPAN_SKILL:
			hasId = "id_superskill";
			break;
		case NormalAchievement.WATCH_ADS:
			hasId = "id_adsmission";
			break;

		}
		// percent is passed through unchanged; Social.ReportProgress takes 0 to 100, so passing
		// 100 completes the achievement.
		Social.ReportProgress (hasId, percent, success => {
		});
	}
}
