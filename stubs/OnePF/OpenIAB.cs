// Stand-in for the OpenIAB billing plug-in: only what OpenIABScripts calls; a store that answers unpaid, where only a test's own call makes a purchase.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING }

	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku { get; internal set; }
	}

	public class Inventory
	{
		readonly List<string> owned;

		internal Inventory(IEnumerable<string> owned)
		{
			this.owned = new List<string>(owned);
		}

		public Purchase GetPurchase(string sku)
		{
			return owned.Contains(sku) ? new Purchase { Sku = sku } : null;
		}
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
		public static event Action restoreSucceededEvent;
		public static event Action<string> restoreFailedEvent;

		// The store's answers; events can only be raised from here.
		internal static void BillingSupported() => billingSupportedEvent?.Invoke();
		internal static void QueryInventorySucceeded(Inventory inventory) => queryInventorySucceededEvent?.Invoke(inventory);
		internal static void PurchaseSucceeded(Purchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
		internal static void PurchaseFailed(int errorCode, string errorMessage) => purchaseFailedEvent?.Invoke(errorCode, errorMessage);
		internal static void ConsumePurchaseSucceeded(Purchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);
		internal static void RestoreSucceeded() => restoreSucceededEvent?.Invoke();
	}

	public static class OpenIAB
	{
		static readonly HashSet<string> owned = new HashSet<string>();
		static readonly HashSet<string> paid = new HashSet<string>();   // bought by a test, not yet answered to purchaseProduct

		// The only way anything is ever bought: a test's own call. The next purchaseProduct of the sku succeeds, and the inventory holds it until consumed.
		internal static void RecordPurchaseForTest(string sku)
		{
			owned.Add(sku);
			paid.Add(sku);
		}

		public static void init(Options options)
		{
			OpenIABEventManager.BillingSupported();
		}

		public static void mapSku(string sku, string storeName, string storeSku)
		{
		}

		public static void purchaseProduct(string sku)
		{
			bool isPaid = paid.Remove(sku);
			Engine.Record("billing: purchase " + sku + " asked, " + (isPaid ? "paid" : "unpaid"));
			if (isPaid)
				OpenIABEventManager.PurchaseSucceeded(new Purchase { Sku = sku });
			else
				OpenIABEventManager.PurchaseFailed(1, "Purchase not paid");
		}

		public static void consumeProduct(Purchase purchase)
		{
			owned.Remove(purchase.Sku);
			OpenIABEventManager.ConsumePurchaseSucceeded(purchase);
		}

		public static void queryInventory(string[] skus)
		{
			OpenIABEventManager.QueryInventorySucceeded(new Inventory(owned));
		}

		// A store restores by reporting success; the purchases it holds are then found by queryInventory.
		public static void restoreTransactions()
		{
			OpenIABEventManager.RestoreSucceeded();
		}
	}
}
