/*
 * On Awake, writes first-run defaults into PlayerPrefs and into the GameManager singleton
 * together: power-up prices, power-up durations, and the targets and rewards for the distance and
 * coin passes. Each default goes in only when the stored value reads 0, which is also what
 * PlayerPrefs returns for a key never written, so a fresh install and a saved 0 are treated alike.
 * Touching GameManager.Instance here may be its first access, in which case its fields were just
 * read as 0 and the assignments bring them in line with the newly stored values.
 */
using UnityEngine;

public class InitScript : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        // A price is seeded only if both the price key and the power-up entry at NamePowerUp[0]
        // read 0; with a non-zero entry the price stays 0. Fresh install example: both read 0, so
        // price_tang_toc becomes 500 and is stored; on the next launch the key reads 500 and this
        // block is skipped. Scripts that read these prices in their own Awake can run before this
        // one, since Unity does not order Awake across objects by default.
        if ((PlayerPrefs.GetInt(ConstanceTag.txt_tang_toc) == 0)
           && (PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[0]) == 0)  // neu chua kich hoat
           )
        {
            GameManager.Instance.price_tang_toc = 500;
            PlayerPrefs.SetInt(ConstanceTag.txt_tang_toc, GameManager.Instance.price_tang_toc);
        }

        // Index pairing used in these blocks: 0 tang_toc, 3 shield, 6 fire, 5 hoa_khong_lo, 1
        // x2_score, 2 x2_tien, 7 nam_cham, 4 dong_bang; reordering NamePowerUp would pair prices
        // with the wrong entries.
        if ((PlayerPrefs.GetInt(ConstanceTag.txt_shield) == 0)
           && (PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[3]) == 0)  // neu chua kich hoat
           )
        {
            GameManager.Instance.price_shield = 500;
            PlayerPrefs.SetInt(ConstanceTag.txt_shield, GameManager.Instance.price_shield);
        }

        if ((PlayerPrefs.GetInt(ConstanceTag.txt_fire) == 0)
           && (PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[6]) == 0)  // neu chua kich hoat
           )
        {
            GameManager.Instance.price_fire = 500;
            PlayerPrefs.SetInt(ConstanceTag.txt_fire, GameManager.Instance.price_fire);
        }

        if ((PlayerPrefs.GetInt(ConstanceTag.txt_hoa_khong_lo) == 0)
           && (PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[5]) == 0)  // neu chua kich hoat
           )
        {
            GameManager.Instance.price_hoa_khong_lo = 500;
            PlayerPrefs.SetInt(ConstanceTag.txt_hoa_khong_lo, GameManager.Instance.price_hoa_khong_lo);
        }


        if ((PlayerPrefs.GetInt(ConstanceTag.txt_x2_score) == 0)
           && (PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[1]) == 0)  // neu chua kich hoat
           )
        {
            GameManager.Instance.price_x2_score = 500;
            PlayerPrefs.SetInt(ConstanceTag.txt_x2_score, GameManager.Instance.price_x2_score);
        }

        if ((PlayerPrefs.GetInt(ConstanceTag.txt_x2_tien) == 0)
           && (PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[2]) == 0)  // neu chua kich hoat
           )
        {
            // x2_tien is the only price seeded at 1000; every other price in this method is seeded
            // at 500.
            GameManager.Instance.price_x2_tien = 1000;
            PlayerPrefs.SetInt(ConstanceTag.txt_x2_tien, GameManager.Instance.price_x2_tien);
        }

        if ((PlayerPrefs.GetInt(ConstanceTag.txt_nam_cham) == 0)
           && (PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[7]) == 0)  // neu chua kich hoat
           )
        {
            GameManager.Instance.price_nam_cham = 500;
            PlayerPrefs.SetInt(ConstanceTag.txt_nam_cham, GameManager.Instance.price_nam_cham);
        }

        if ((PlayerPrefs.GetInt(ConstanceTag.txt_dong_bang) == 0)
           && (PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[4]) == 0)  // neu chua kich hoat
           )
        {
            GameManager.Instance.price_dong_bang = 500;
            PlayerPrefs.SetInt(ConstanceTag.txt_dong_bang, GameManager.Instance.price_dong_bang);
        }


        // set thoi gian
        if (PlayerPrefs.GetFloat(ConstanceTag.time_tang_toc) == 0)
        {
            GameManager.Instance.timeSkinFast = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_tang_toc, GameManager.Instance.timeSkinFast);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_shield) == 0)
        {
            GameManager.Instance.timeSkinShield = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_shield, GameManager.Instance.timeSkinShield);
        }

        if (PlayerPrefs.GetFloat(ConstanceTag.time_fire) == 0)
        {
            GameManager.Instance.timeSkinFire = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_fire, GameManager.Instance.timeSkinFire);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_hoa_khong_lo) == 0)
        {
            GameManager.Instance.time_hoa_khong_lo = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_hoa_khong_lo, GameManager.Instance.time_hoa_khong_lo);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_x2_score) == 0)
        {
            GameManager.Instance.time_x2Score = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_x2_score, GameManager.Instance.time_x2Score);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_x2_tien) == 0)
        {
            GameManager.Instance.timex2_tien = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_x2_tien, GameManager.Instance.timex2_tien);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_nam_cham) == 0)
        {
            GameManager.Instance.timeSkinNamCham = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_nam_cham, GameManager.Instance.timeSkinNamCham);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_dong_bang) == 0)
        {
            GameManager.Instance.timeSkinIce = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_dong_bang, GameManager.Instance.timeSkinIce);
        }

        // totalMet
        if (PlayerPrefs.GetInt(ConstanceTag.str_totalMet_Pass) == 0 )
        {
            GameManager.Instance.TotalMetPass = ConstanceTag.totalMetPass_1;
            PlayerPrefs.SetInt(ConstanceTag.str_totalMet_Pass, GameManager.Instance.TotalMetPass);
        }


        if (PlayerPrefs.GetInt(ConstanceTag.str_totalCoin_Pass) == 0)
        {
            GameManager.Instance.TotalCoinPass = ConstanceTag.totalCoinPass_1;
            PlayerPrefs.SetInt(ConstanceTag.str_totalCoin_Pass, GameManager.Instance.TotalCoinPass);
        }


        // Both reward keys start at giftCoin, 5000: str_ReciveMet_Pass fills ReciveCoinMetPass and
        // str_ReciveCoin_Pass fills ReciveCoinPassCoin, each independently of the other.
        if ( PlayerPrefs.GetInt(ConstanceTag.str_ReciveMet_Pass) == 0 )
        {
            GameManager.Instance.ReciveCoinMetPass = ConstanceTag.giftCoin;
            PlayerPrefs.SetInt(ConstanceTag.str_ReciveMet_Pass, GameManager.Instance.ReciveCoinMetPass);
        }

        if (PlayerPrefs.GetInt(ConstanceTag.str_ReciveCoin_Pass) == 0)
        {
            GameManager.Instance.ReciveCoinPassCoin = ConstanceTag.giftCoin;
            PlayerPrefs.SetInt(ConstanceTag.str_ReciveCoin_Pass, GameManager.Instance.ReciveCoinPassCoin);
        }

    }
}
