// Stand-in for the Android plug-in's in-app billing manager. Billing is not rebuilt: the store
// answers at once, knows no real prices (every product costs zero in the machine's currency) and
// answers unpaid: Purchase fails unless a test's own call has set PayForTests.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>The in-app billing service: products, purchases and their consumption.</summary>
public class AndroidInAppPurchaseManager
{
	/// <summary>Raised with the result when the billing setup has finished.</summary>
	public static Action<BillingResult> ActionBillingSetupFinished = delegate { };

	/// <summary>Raised with the result of a purchase.</summary>
	public static Action<BillingResult> ActionProductPurchased = delegate { };

	/// <summary>Raised with the result of a consumption.</summary>
	public static Action<BillingResult> ActionProductConsumed = delegate { };

	/// <summary>Raised with the result when the product details have been retrieved.</summary>
	public static Action<BillingResult> ActionRetrieveProducsFinished = delegate { };

	/// <summary>When true, purchases are paid. Only tests set it; nothing in the game or the host does.</summary>
	public static bool PayForTests = false;

	/// <summary>The billing response code for success.</summary>
	private const int RESPONSE_OK = 0;

	/// <summary>The billing response code for a purchase that was not paid (the user did not pay).</summary>
	private const int RESPONSE_NOT_PAID = 1;

	/// <summary>The billing response code for consuming a product that is not owned.</summary>
	private const int RESPONSE_NOT_OWNED = 8;

	/// <summary>Holds the single instance.</summary>
	private static AndroidInAppPurchaseManager instance;

	/// <summary>The SKUs of the added products.</summary>
	private List<string> skus = new List<string>();

	/// <summary>The retrieved products and the unconsumed purchases.</summary>
	public AndroidInventory inventory = new AndroidInventory();

	/// <summary>Gets the single instance, created on first use.</summary>
	public static AndroidInAppPurchaseManager Instance
	{
		get
		{
			if (AndroidInAppPurchaseManager.instance == null)
			{
				AndroidInAppPurchaseManager.instance = new AndroidInAppPurchaseManager();
			}
			return AndroidInAppPurchaseManager.instance;
		}
	}

	/// <summary>
	/// Gets whether product details are being retrieved. Retrieving finishes within the call,
	/// so this is always false.
	/// </summary>
	public bool IsProductRetrievingInProcess
	{
		get
		{
			return false;
		}
	}

	/// <summary>Gets whether the inventory has been retrieved.</summary>
	public bool IsInventoryLoaded { get; private set; }

	/// <summary>Adds a product to those whose details are retrieved (once per SKU).</summary>
	public void AddProduct(string sku)
	{
		if (!this.skus.Contains(sku))
		{
			this.skus.Add(sku);
		}
	}

	/// <summary>Sets up billing and raises ActionBillingSetupFinished with success.</summary>
	public void LoadStore(string base64Key)
	{
		Debug.Log("AndroidInAppPurchaseManager::LoadStore() -> billing set up (stand-in)");
		AndroidInAppPurchaseManager.ActionBillingSetupFinished(new BillingResult(AndroidInAppPurchaseManager.RESPONSE_OK, "Billing set up", null));
	}

	/// <summary>
	/// Fills the inventory with details of every added product, at a zero price in the machine's
	/// currency, and raises ActionRetrieveProducsFinished with success.
	/// </summary>
	public void RetrieveProducDetails()
	{
		Debug.Log("AndroidInAppPurchaseManager::RetrieveProducDetails()");
		string currencyCode;
		try
		{
			currencyCode = RegionInfo.CurrentRegion.ISOCurrencySymbol;
		}
		catch (Exception)
		{
			currencyCode = "XXX";
		}
		this.inventory.products.Clear();
		foreach (string sku in this.skus)
		{
			GoogleProductTemplate product = new GoogleProductTemplate();
			product.SKU = sku;
			product.price = 0m.ToString("C", CultureInfo.CurrentCulture);
			product.priceAmountMicros = 0;
			product.priceCurrencyCode = currencyCode;
			this.inventory.products.Add(product);
		}
		this.IsInventoryLoaded = true;
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished(new BillingResult(AndroidInAppPurchaseManager.RESPONSE_OK, "Products retrieved", null));
	}

	/// <summary>
	/// Buys a product and raises ActionProductPurchased. By default the purchase is not paid and
	/// fails with a message; only with PayForTests set is it recorded in the inventory and
	/// succeeds.
	/// </summary>
	public void Purchase(string sku)
	{
		Debug.Log("AndroidInAppPurchaseManager::Purchase() -> " + sku);
		if (!AndroidInAppPurchaseManager.PayForTests)
		{
			AndroidInAppPurchaseManager.ActionProductPurchased(new BillingResult(AndroidInAppPurchaseManager.RESPONSE_NOT_PAID, "The purchase of " + sku + " was not paid", null));
			return;
		}
		GooglePurchaseTemplate purchase = new GooglePurchaseTemplate();
		purchase.SKU = sku;
		this.inventory.purchases.Add(purchase);
		AndroidInAppPurchaseManager.ActionProductPurchased(new BillingResult(AndroidInAppPurchaseManager.RESPONSE_OK, "Purchased " + sku, purchase));
	}

	/// <summary>Consumes a purchased product: removes its purchase and raises ActionProductConsumed.</summary>
	public void Consume(string sku)
	{
		Debug.Log("AndroidInAppPurchaseManager::Consume() -> " + sku);
		GooglePurchaseTemplate purchase = this.inventory.GetPurchase(sku);
		if (purchase == null)
		{
			AndroidInAppPurchaseManager.ActionProductConsumed(new BillingResult(AndroidInAppPurchaseManager.RESPONSE_NOT_OWNED, sku + " is not owned", null));
			return;
		}
		this.inventory.purchases.Remove(purchase);
		AndroidInAppPurchaseManager.ActionProductConsumed(new BillingResult(AndroidInAppPurchaseManager.RESPONSE_OK, "Consumed " + sku, purchase));
	}
}
