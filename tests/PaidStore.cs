// A store that takes every payment, for the tests alone (the billing stand-in never does): handed to
// the game's store callbacks as a store hands itself (IAPManager.OnInitialized), with the products
// the game registered, it answers a purchase through IAPManager.ProcessPurchase with a receipt that
// holds a purchase token. Disposed, it hands the billing stand-in back.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Purchasing;

public sealed class PaidStore : IStoreController, IExtensionProvider, IDisposable
{
	readonly IStoreController mUnpaid = (IStoreController)Field("m_StoreController").GetValue(null);
	readonly IExtensionProvider mUnpaidExtensions = (IExtensionProvider)Field("m_StoreExtensionProvider").GetValue(null);
	int mPurchases;

	public PaidStore() { IAPManager.Instance.OnInitialized(this, this); }

	static FieldInfo Field(string name) { return typeof(IAPManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static); }

	public ProductCollection products { get { return mUnpaid.products; } }

	public void InitiatePurchase(Product product)
	{
		string json = JsonSerializer.Serialize(new Dictionary<string, string> { { "purchaseToken", "paid-" + ++mPurchases } });
		string payload = JsonSerializer.Serialize(new Dictionary<string, string> { { "json", json } });
		string receipt = JsonSerializer.Serialize(new Dictionary<string, string> { { "Payload", payload } });
		IAPManager.Instance.ProcessPurchase(new PurchaseEventArgs(new Product(product.definition, receipt)));
	}

	public void Dispose() { IAPManager.Instance.OnInitialized(mUnpaid, mUnpaidExtensions); }
}
