/*
 * Handles in-app purchases through OpenIAB. Handlers are attached to the billing events while
 * enabled and removed on disable. Start hides the remove-ads button if that purchase is already
 * recorded, maps five product IDs to the Google store and starts billing. Once billing is
 * supported, the inventory is queried for remove-ads and ownership turns ads off. Public button
 * methods start purchases. A successful purchase either removes ads or adds coins and consumes the
 * product, then refreshes money displays. Restore runs the inventory query again.
 */
using UnityEngine;
using OnePF;
using System.Collections.Generic;

public class OpenIABScripts : MonoBehaviour
{
	void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable keeps one handler per event across
		// enable cycles.
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		OpenIABEventManager.restoreSucceededEvent += restoreSucceededEvent;
		OpenIABEventManager.restoreFailedEvent += restoreFailedEvent;

	}

	void OnDisable()
	{
		// Remove all event handlers
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		OpenIABEventManager.restoreSucceededEvent -= restoreSucceededEvent;
		OpenIABEventManager.restoreFailedEvent -= restoreFailedEvent;
	}

	/// <summary>
	/// Each ID is mapped to the same string on the store side in Start.
	/// </summary>
	const string SKU_REMOVE_ADS = "com.miralio.speedypanda.remove_ads";
	const string SKU_SMALL = "com.miralio.speedypanda.smallpackage";
	const string SKU_BRON = "com.miralio.speedypanda.bronzepackage";
	const string SKU_SILIVER = "com.miralio.speedypanda.siliverpackage";
	const string SKU_GOLD = "com.miralio.speedypanda.goldpackage";
	public GameObject removeAds;
	void Start()
	{
		// noAds of 1 is the flag both inventory and purchase handlers set when remove-ads is
		// owned.
		if(GameManager.Instance.noAds == 1 && removeAds != null)
		{
			removeAds.SetActive(false);
			Singleton<RewardedAdsManager>.Instance.HideBanner();
		}


		OpenIAB.mapSku(SKU_REMOVE_ADS, OpenIAB_Android.STORE_GOOGLE, SKU_REMOVE_ADS);
		OpenIAB.mapSku(SKU_SMALL, OpenIAB_Android.STORE_GOOGLE, SKU_SMALL);
		OpenIAB.mapSku(SKU_BRON, OpenIAB_Android.STORE_GOOGLE, SKU_BRON);
		OpenIAB.mapSku(SKU_SILIVER, OpenIAB_Android.STORE_GOOGLE, SKU_SILIVER);
		OpenIAB.mapSku(SKU_GOLD, OpenIAB_Android.STORE_GOOGLE, SKU_GOLD);



		// Replace the following code with your own key generation logic
		string encodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		// Inventory checking at startup is off; ownership is learned from the explicit query sent
		// once billing is supported.
		Options opt = new Options();
		opt.checkInventoryTimeoutMs = 20000;
		opt.discoveryTimeoutMs = 10000;
		opt.checkInventory = false;
		opt.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		opt.prefferedStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE };
		// The store key is registered under the same store name that is preferred above.
		opt.storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, encodedPublicKey } };
		opt.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;

		OpenIAB.init(opt);
	}

	/// <summary>
	/// The outcome arrives later through purchaseSucceededEvent or purchaseFailedEvent.
	/// </summary>
	public void NoAds()
	{
		OpenIAB.purchaseProduct(SKU_REMOVE_ADS);
	}
	public void RestorePurchase()
	{
		OpenIAB.restoreTransactions();
	}

	/// <summary>
	/// The four coin packs map to 6000, 20000, 40000 and 100000 coins in purchaseSucceededEvent.
	/// </summary>
	public void purchaseGold()
	{
		OpenIAB.purchaseProduct(SKU_SMALL);
	}
	public void purchaseGold1()
	{
		OpenIAB.purchaseProduct(SKU_BRON);
	}
	public void purchaseGold2()
	{
		OpenIAB.purchaseProduct(SKU_SILIVER);
	}
	public void purchaseGold3()
	{
		OpenIAB.purchaseProduct(SKU_GOLD);
	}

	private bool _isInitialized;
	private Inventory _inventory;
	/// <summary>
	/// Last status text, overwritten by each handler that reports a result.
	/// </summary>
	private string _label = string.Empty;

	private void billingSupportedEvent()
	{
		_isInitialized = true;
		// Only remove-ads is queried, since it is the one product that stays owned.
		OpenIAB.queryInventory(new string[] { SKU_REMOVE_ADS });
	}

	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}

	private void queryInventorySucceededEvent(Inventory inventory)
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		if( inventory != null)
		{
			_label = inventory.ToString();
			this._inventory = inventory;
		}
		// An owned remove-ads purchase is applied the same way as a fresh one, saved to NoAds in
		// PlayerPrefs.
		Purchase purchase = inventory.GetPurchase(SKU_REMOVE_ADS);
		if(purchase != null)
		{
			GameManager.Instance.noAds = 1;
			PlayerPrefs.SetInt("NoAds",1);
			removeAds.SetActive(false);
			Singleton<RewardedAdsManager>.Instance.HideBanner();
		}
	}

	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		_label = error;
	}

	private int typePurchaseGolf;

	private void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		_label = "PURCHASED:" + purchase.ToString();
		DialogController.Instance.ShowDialog ("Purchase Succeeded");
		// Remove-ads is never consumed so later inventory queries still find it; coin packs are
		// consumed so they can be bought again.
		if(purchase.Sku == SKU_REMOVE_ADS)
		{
			GameManager.Instance.noAds = 1;
			PlayerPrefs.SetInt("NoAds",1);
			removeAds.SetActive(false);
			Singleton<RewardedAdsManager>.Instance.HideBanner();
		}
		else if(purchase.Sku == SKU_SMALL)
		{
			// Coins are added to the running total and saved before consuming.
			GameManager.Instance.MoneyGame += 6000;
			HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
			OpenIAB.consumeProduct(purchase);
		}
		else if(purchase.Sku == SKU_BRON)
		{
			GameManager.Instance.MoneyGame += 20000;
			HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
			OpenIAB.consumeProduct(purchase);
		}
		else if(purchase.Sku == SKU_SILIVER)
		{
			GameManager.Instance.MoneyGame += 40000;
			HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
			OpenIAB.consumeProduct(purchase);
		}
		else if(purchase.Sku == SKU_GOLD)
		{
			GameManager.Instance.MoneyGame += 100000;
			HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
			OpenIAB.consumeProduct(purchase);
		}
		// Runs for every successful purchase; the coin event carries the new total money, not the
		// amount added.
		AppearOrDisObj.Instance.UpdateMoney();
		// A null from the pool falls back to a new event object.
		EventSubCoin eventSubCoin = PandaController.SubCoinPool.New();
		if(eventSubCoin == null)
			eventSubCoin = new EventSubCoin();
		eventSubCoin.ReciveCoins(GameManager.Instance.MoneyGame);
		EventManager.Instance.TriggerEvent(eventSubCoin);
	}

	/// <summary>
	/// Only the message is shown; the error code is ignored.
	/// </summary>
	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		_label = "Purchase Failed: " + errorMessage;
		DialogController.Instance.ShowDialog ("Purchase Failed");
	}

	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		_label = "CONSUMED: " + purchase.ToString();
	}

	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		_label = "Consume Failed: " + error;
		DialogController.Instance.ShowDialog ("Consume Purchase Failed");
	}

	/// <summary>
	/// Restoring re-runs the inventory query so its handler reapplies remove-ads if owned.
	/// </summary>
	private void restoreSucceededEvent()
	{
		OpenIAB.queryInventory(new string[] { SKU_REMOVE_ADS });
		DialogController.Instance.ShowDialog ("Restore Sucessed");
	}

	private void restoreFailedEvent(string error)
	{
		DialogController.Instance.ShowDialog ("Restore Failed");
	}


}
