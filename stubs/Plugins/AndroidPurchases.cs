// Stand-in for the Android in-app billing plugin (not a store): it answers unpaid. No purchase
// completes and none is restored; only a test's own call to RecordTestPurchase records one.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidPurchases
{
	static readonly HashSet<string> purchased = new HashSet<string>();

	public static readonly string[] PurchasableItems = { "removeads" };

	public static void StartInAppBilling() { }
	public static void Load() { }

	public static bool HasPurchased(string item) { return purchased.Contains(item); }

	public static void PurchaseItem(string item) { Debug.Log("billing: no store here, " + item + " not bought"); }

	public static void RestoreTransactions() { Debug.Log("billing: no purchases to restore"); }

	/// <summary>For tests only: records a purchase, or takes it back.</summary>
	public static void RecordTestPurchase(string item, bool bought)
	{
		if (bought) purchased.Add(item);
		else purchased.Remove(item);
	}
}
