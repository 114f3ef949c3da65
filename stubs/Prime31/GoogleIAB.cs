// Stand-in for Prime31's Google billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo): answers arrive on a later frame; tests mark products owned or paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string orderId, packageName, productId, purchaseToken, signature;
		public long purchaseTime;
		public override string ToString() { return $"<GooglePurchase> {productId} order {orderId} at {purchaseTime}"; }
	}

	public class GoogleSkuInfo
	{
		public string productId, title, price;
		public override string ToString() { return $"<GoogleSkuInfo> {productId} {title} {price}"; }
	}

	public static class GoogleIAB
	{
		// test-only controls and records, cleared on a host reset
		static public bool billingSupported = true;
		static readonly HashSet<string> paid = new HashSet<string>(), owned = new HashSet<string>();
		static public readonly List<string> purchaseRequests = new List<string>();
		static public bool bound;
		static public void markPaid(string sku) { paid.Add(sku); }
		static public void markOwned(string sku) { owned.Add(sku); }

		static GoogleIAB() { Host.OnReset += () => { billingSupported = true; bound = false; paid.Clear(); owned.Clear(); purchaseRequests.Clear(); }; }

		static public void init(string publicKey)
		{
			bound = true;
			bool ok = billingSupported;
			Host.Later(() => GoogleIABManager.billingSupported(ok));
		}

		static public void queryInventory(string[] skus)
		{
			List<GooglePurchase> purchases = new List<GooglePurchase>();
			List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
			{
				if (owned.Contains(sku)) purchases.Add(purchase(sku));
				// Title is the SKU and price is empty here, where the real plug-in returns the
				// store's listing.
				infos.Add(new GoogleSkuInfo { productId = sku, title = sku, price = "" });
			}
			Host.Later(() => GoogleIABManager.inventory(purchases, infos));
		}

		static public void purchaseProduct(string sku)
		{
			purchaseRequests.Add(sku);
			GooglePurchase p = null;
			if (paid.Contains(sku)) { owned.Add(sku); p = purchase(sku); }
			// A SKU not marked paid always fails as a cancel here, where the real plug-in opens
			// the store's purchase flow.
			Host.Later(() => GoogleIABManager.purchased(sku, p));
		}

		static public void unbindService() { bound = false; }

		static GooglePurchase purchase(string sku) { return new GooglePurchase { orderId = Guid.NewGuid().ToString("N"), packageName = "", productId = sku, purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), purchaseToken = Guid.NewGuid().ToString("N"), signature = "" }; }
	}

#pragma warning disable 67
	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void billingSupported(bool ok)
		{
			if (ok) billingSupportedEvent?.Invoke();
			else billingNotSupportedEvent?.Invoke("Billing service unavailable on device. (response: 3:Billing Unavailable)");
		}

		internal static void inventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke(purchases, skus); }

		internal static void purchased(string sku, GooglePurchase p)
		{
			if (p != null) purchaseSucceededEvent?.Invoke(p);
			else purchaseFailedEvent?.Invoke(sku + " not paid (response: 1:User canceled)");
		}
	}
}
