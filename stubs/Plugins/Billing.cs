// Stand-in for the Prime31 Google Play and Amazon in-app billing plug-ins. It answers unpaid:
// Google billing is supported, the inventory holds no purchases and a SkuInfo per id, and every
// purchase or consume fails; an Amazon item request finds every id unavailable and a purchase
// fails. There is no switch to paid. The manager events are plain delegates, raised here
// synchronously. Not the plug-ins' code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return "<GooglePurchase> productId: " + productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public override string ToString() { return "<GoogleSkuInfo> productId: " + productId; }
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB.init(" + publicKey + ")");
		// Reports billing as supported for any key, before init returns; the plug-in checks with
		// the device's billing service and answers later through the event.
		if (GoogleIABManager.billingSupportedEvent != null) GoogleIABManager.billingSupportedEvent();
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB.queryInventory(" + string.Join(", ", skus ?? new string[0]) + ")");
		// Each SkuInfo here carries only the product id, where the plug-in's also hold the store's
		// price, title and description.
		List<GoogleSkuInfo> infos = (skus ?? new string[0]).Select(s => new GoogleSkuInfo { productId = s }).ToList();
		if (GoogleIABManager.queryInventorySucceededEvent != null) GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase>(), infos);
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB.purchaseProduct(" + sku + ")");
		if (GoogleIABManager.purchaseFailedEvent != null) GoogleIABManager.purchaseFailedEvent("no payment: " + sku, 1);
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("GoogleIAB.consumeProduct(" + sku + ")");
		if (GoogleIABManager.consumePurchaseFailedEvent != null) GoogleIABManager.consumePurchaseFailedEvent("not owned: " + sku);
	}
}

public class AmazonItem
{
	public string sku;
	public override string ToString() { return "<AmazonItem> sku: " + sku; }
}

public class AmazonReceipt
{
	public string sku;
	public override string ToString() { return "<AmazonReceipt> sku: " + sku; }
}

public static class AmazonIAPManager
{
	public static Action itemDataRequestFailedEvent;
	public static Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<AmazonReceipt> purchaseSuccessfulEvent;
	public static Action purchaseUpdatesRequestFailedEvent;
	public static Action<List<string>, List<AmazonReceipt>> purchaseUpdatesRequestSuccessfulEvent;
	public static Action<bool> onSdkAvailableEvent;
	public static Action<string> onGetUserIdResponseEvent;
}

public static class AmazonIAP
{
	public static void initiateItemDataRequest(string[] items)
	{
		Debug.Log("AmazonIAP.initiateItemDataRequest(" + string.Join(", ", items ?? new string[0]) + ")");
		if (AmazonIAPManager.itemDataRequestFinishedEvent != null)
			AmazonIAPManager.itemDataRequestFinishedEvent((items ?? new string[0]).ToList(), new List<AmazonItem>());
	}

	public static void initiatePurchaseRequest(string sku)
	{
		Debug.Log("AmazonIAP.initiatePurchaseRequest(" + sku + ")");
		if (AmazonIAPManager.purchaseFailedEvent != null) AmazonIAPManager.purchaseFailedEvent("FAILED: " + sku);
	}

	public static void Log(string message) { Debug.Log(message); }
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string) { Debug.Log(obj); return; }
			foreach (object item in items) Debug.Log(item);
		}
	}
}
