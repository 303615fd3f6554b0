/*
 * In-game prompt where Yes swaps itself for the coin shop and No hides itself and sets isContinus,
 * each storing a panel code.
 */
using UnityEngine;

public class NotEnoughMoneyScript : MonoBehaviour {

	public GameObject panelShopCoin;
	public void Yes()
	{
		panelShopCoin.SetActive(true);
		this.gameObject.SetActive(false);
		GameManager.Instance.typePanel_InGame = 7;
	}
	
	public void No()
	{		
		this.gameObject.SetActive(false);
		GameManager.Instance.isContinus = true;
		GameManager.Instance.typePanel_InGame = 2;
	}
}
