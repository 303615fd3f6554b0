/*
 * Each time the panel is enabled it checks two reward thresholds, credits coins for each one
 * passed and stores the new total. It then sends the total coin count out through a coin event and
 * hides the panel and gift button three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelGiftScript : MonoBehaviour
{
    public Text txt_recive_coin;
    public Text txt_gift_pass;
    public GameObject btnGift;
    private void OnEnable()
    {
        // After a reward, the threshold and the reward both double and are saved to PlayerPrefs,
        // e.g. threshold 100 and reward 50 become 200 and 100.
        if (GameManager.Instance.TotalMet > GameManager.Instance.TotalMetPass)
        {
            txt_gift_pass.text = GameManager.Instance.TotalMetPass.ToString() + " met";
            txt_recive_coin.text = "+ " + GameManager.Instance.ReciveCoinMetPass.ToString();
            GameManager.Instance.MoneyGame += GameManager.Instance.ReciveCoinMetPass;
            HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
            GameManager.Instance.TotalMetPass *= 2;
            PlayerPrefs.SetInt("totalMetPass", GameManager.Instance.TotalMetPass);
            GameManager.Instance.ReciveCoinMetPass *= 2;
            PlayerPrefs.SetInt("ReciveMetPass", GameManager.Instance.ReciveCoinMetPass);
        }
        // This check runs even if the first one passed, so both rewards can be added and this
        // one's text replaces the first.
        if (GameManager.Instance.TotalCoin > GameManager.Instance.TotalCoinPass)
        {
            txt_gift_pass.text = GameManager.Instance.TotalCoinPass.ToString() + " coin";
            txt_recive_coin.text = "+ " + GameManager.Instance.ReciveCoinPassCoin.ToString();
            GameManager.Instance.MoneyGame += GameManager.Instance.ReciveCoinPassCoin;
            HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
            GameManager.Instance.TotalCoinPass *= 2;
            PlayerPrefs.SetInt("totalCoinPass", GameManager.Instance.TotalCoinPass);
            GameManager.Instance.ReciveCoinPassCoin *= 2;
            PlayerPrefs.SetInt("ReciveCoinPass", GameManager.Instance.ReciveCoinPassCoin);
        }

        // A pooled event is reused when one is available; otherwise a new one is created.
        EventSubCoin eventSubCoin = PandaController.SubCoinPool.New();
        if (eventSubCoin == null)
        {
            eventSubCoin = new EventSubCoin();
        }
        eventSubCoin.ReciveCoins(GameManager.Instance.MoneyGame);
        EventManager.Instance.TriggerEvent(eventSubCoin);
        StartCoroutine(DisablePanel());
    }
    IEnumerator DisablePanel()
    {
        yield return new WaitForSeconds(3);
        btnGift.SetActive(false);
        gameObject.SetActive(false);
    }
}
