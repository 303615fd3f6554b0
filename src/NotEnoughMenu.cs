/*
 * Handles the not-enough prompt. Yes opens the coin shop, while No or closing the shop hides the
 * panels, and each choice stores a typePanel code in GameManager.
 */
using UnityEngine;

public class NotEnoughMenu : MonoBehaviour
{
    public GameObject panelNot, panelShopCoin;
    public void Yes()
    {
		ValuePotionManager.TrackEvent ("LogScreen", "Click", "Main Shop", 1.00f);
        panelShopCoin.SetActive(true);
        panelNot.SetActive(false);
		GameManager.Instance.typePanel = 11;
    }
    public void No()
    {
        panelNot.SetActive(false);
		GameManager.Instance.typePanel = 9;
    }

	public void ClosePanelShop(){
		panelShopCoin.SetActive(false);
		GameManager.Instance.typePanel = 9;
	}
}
