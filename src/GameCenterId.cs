/*
 * Groups string identifiers for achievements and one leaderboard as public constants in a static
 * class, so callers can refer to them by name. Each value is the identifier text itself. The class
 * has no methods, fields or state beyond these constants, and nothing shown uses either using
 * directive. Nineteen constants are achievement identifiers.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public static class GameCenterId {
	public const string achievement_magnet_pro = "id_magnet";
	public const string achievement_best_runner = "id_bestrunner";	
	public const string achievement_best_collector = "id_bestcollector";
	public const string achievement_superpans_skill = "id_superskill";
	public const string achievement_share_award = "id_share" ;
	public const string achievement_freeze_master = "id_freeze" ;
	public const string achievement_greenpans_skill = "id_greenpan";
	public const string achievement_protect_fire_medal = "id_protectfire";
	public const string achievement_ads_mission = "id_adsmission";
	public const string achievement_vip_trophy = "id_viptrophy";
	public const string achievement_speedy = "id_speedy";
	public const string achievement_shield = "id_shield";
	public const string achievement_full_upgrades = "id_fullupgrade";
	public const string achievement_giant_power_medal = "id_giantpower";
	/// <summary>
	/// This is the only leaderboard identifier; every other constant in this class is an
	/// achievement identifier.
	/// </summary>
	public const string leaderboard_highscore = "highsocre";
	public const string achievement_pr_professional ="id_professional";
	public const string achievement_dedpans_skill = "id_depanskill";
	public const string achievement_double_coin_medal = "id_doublecoin";
	public const string achievement_batdas_skill = "id_batdaskill";
	public const string achievement_double_score_medal = "id_doublescore";
}
