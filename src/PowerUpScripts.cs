using UnityEngine;

/// <summary>
/// Names the PlayerPrefs keys of the eight power-up levels and grants the free upgrade after ten invites.
/// </summary>
public class PowerUpScripts : MonoBehaviour
{
	// 0 tang_toc, 1 x2_score, 2 x2_tien, 3 shield, 4 dong_bang, 5 hoa_khong_lo, 6 fire, 7 nam_cham;
	// "level_" keeps them apart from the price keys of the same names.
	public static string[] NamePowerUp = {
		"level_tang_toc", "level_x2_score", "level_x2_tien", "level_shield",
		"level_dong_bang", "level_hoa_khong_lo", "level_fire", "level_nam_cham"
	};

	private static PowerUpScripts instance;

	public static PowerUpScripts Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<PowerUpScripts>();
			}
			return instance;
		}
	}

	/// <summary>
	/// typePowerUp is 1 to 8 for NamePowerUp[0] to [7]; 0 means no upgrade is pending.
	/// </summary>
	public void CallBackInviteFriends (int typePowerUp)
	{
		if (typePowerUp == 0)
			return;
		string key = NamePowerUp[typePowerUp - 1];
		PlayerPrefs.SetInt (key, PlayerPrefs.GetInt (key) + 1);
	}
}
