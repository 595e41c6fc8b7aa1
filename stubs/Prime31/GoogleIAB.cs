// Stand-in for the Prime31 in-app billing plugin. Every purchase is answered unpaid (the
// purchase-failed event); only a test's own call to PayNextPurchaseForTest makes one succeed.
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

public static class GoogleIAB
{
	public static string publicKey;
	public static readonly List<string> queriedSkus = new List<string>();
	static bool payNextForTest;

	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	public static void init(string key) { publicKey = key; }
	public static void queryInventory(string[] skus) { queriedSkus.Clear(); queriedSkus.AddRange(skus); }

	public static void purchaseProduct(string sku)
	{
		bool paid = payNextForTest;
		payNextForTest = false;
		if (paid) Engine.Later(() => { if (purchaseSucceededEvent != null) purchaseSucceededEvent(sku); });
		else Engine.Later(() => { if (purchaseFailedEvent != null) purchaseFailedEvent("Purchase not paid: " + sku); });
	}

	/// <summary>For tests only: the next purchase is answered as paid.</summary>
	public static void PayNextPurchaseForTest() { payNextForTest = true; }
}
