/*
 * Shows the upgrade level of one power-up by switching on indicator objects whenever the component
 * is enabled. The inspector-set type picks which PowerUpScripts.NamePowerUp entry is used as the
 * PlayerPrefs key. The stored level, with 7 capped to 6, turns on the first level - 1 objects of
 * indexUpgrade.
 */
using UnityEngine;
using System.Security.Cryptography;

public class IndexUpgradeScripts : MonoBehaviour {
    /// <summary>
    /// Indicators in display order; it needs at least five entries, since a capped level of 6
    /// activates indices 0 to 4.
    /// </summary>
    public GameObject[] indexUpgrade;
    /// <summary>
    /// Set in the inspector; selects the switch case and so the key read.
    /// </summary>
    public typePowerUp type;
    int index;
    /// <summary>
    /// Eight power-up kinds. Their order differs from the NamePowerUp key indices, so the mapping
    /// lives in the switch, e.g. shield uses key 0 and tang_toc key 1.
    /// </summary>
    public enum typePowerUp
    {
        tang_toc,
        x2_score,
        x2_coin,
        shield,
        dong_bang,
        khong_lo,
        lua,
        nam_cham
        
    }
    /// <summary>
    /// Runs on each enable, so the display picks up levels changed while hidden.
    /// </summary>
    void OnEnable()
    {
        UpgradePowerUp();
    }
    /// <summary>
    /// Every case repeats the same steps with a different key. Objects are only switched on here,
    /// never off, so an indicator that is already active stays active.
    /// </summary>
    void UpgradePowerUp()
    {
        switch (type)
        {
            case typePowerUp.tang_toc:
                // A level missing from PlayerPrefs reads as 0 and activates nothing.
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[1]);
                // Level 7 is capped to 6, so levels 6 and 7 show the same five indicators.
                if (index == 7)
                {
                    index = 6;
                }
                // Example: level 4 runs the loop for i = 0, 1, 2 and turns on three indicators;
                // level 0 or 1 turns on none.
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);

                    }
                }
                break;
            // dong_bang reads key 7, the highest index any case uses.
            case typePowerUp.dong_bang:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[7]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);

                    }
                }
                break;
            case typePowerUp.khong_lo:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[3]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);

                    }
                }
                break;
            case typePowerUp.lua:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[2]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);

                    }
                }
                break;
            case typePowerUp.nam_cham:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[6]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);

                    }
                }
                break;
            case typePowerUp.shield:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[0]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);

                    }
                }
                break;
            case typePowerUp.x2_coin:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[5]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);

                    }
                }
                break;
            case typePowerUp.x2_score:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[4]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);

                    }
                }
                break;

        }
    }
   
}
