/*
 * Runs Google Play billing for the coin packages. Init registers the catalogue SKUs and loads the
 * store. OnBillingConnected then requests product details, and OnRetriveProductsFinished marks the
 * controller ready, consumes leftover purchases and copies live prices into IAPDB. A purchase
 * travels from RequestBuy through OnProductPurchased and a consume request to OnProductConsumed,
 * then OSStoreManager.OnTransactionCompleted credits the coins; a failure at either step goes to
 * OSStoreManager.OnTransactionFailed. Setup handlers detach themselves after one call, while the
 * purchase and consume handlers stay attached.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class OSIStoreANDController : OSIStoreBase
{
	private const string base64Garsazo = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	private const string base64Evvorio = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    public OSIStoreANDController()
	{
	}

	public override void Init()
	{
        Debug.Log("[DBGID_23] OSIStoreANDController::Init()");

		// Skipped once ready, so only calls made before setup completes register the products and
		// load the store.
		if(!ControllerBaseInitialized)
		{
			// Registers the four catalogue packages by their StoreSKU; a package added to IAPDB
			// needs a matching line here.
			AndroidInAppPurchaseManager.Instance.AddProduct(IAPDB.IAPS[IAPDB.IIDs.TS_IAP_1].StoreSKU);
			AndroidInAppPurchaseManager.Instance.AddProduct(IAPDB.IAPS[IAPDB.IIDs.TS_IAP_2].StoreSKU);
			AndroidInAppPurchaseManager.Instance.AddProduct(IAPDB.IAPS[IAPDB.IIDs.TS_IAP_3].StoreSKU);
			AndroidInAppPurchaseManager.Instance.AddProduct(IAPDB.IAPS[IAPDB.IIDs.TS_IAP_4].StoreSKU);
			
			// Insert your Google key here. 
			AndroidInAppPurchaseManager.Instance.LoadStore(base64Evvorio);
		}
	}

	/// <summary>
	/// Called from the base constructor; the product-details handler is not subscribed here but in
	/// OnBillingConnected.
	/// </summary>
	public override void AddEvents()
	{
        Debug.Log("[DBGID_23] OSIStoreANDController::AddEvents()");

        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
	}

    public override void RemoveEvents()
    {
        Debug.Log("[DBGID_23] OSIStoreANDController::RemoveEvents()");

        AndroidInAppPurchaseManager.ActionProductPurchased -= OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed -= OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        // Removing the handlers also drops readiness, so StoreManagerInitialized reads false
        // afterwards.
        ControllerBaseInitialized = false;
    }

	/// <summary>
	/// Restoring re-requests product details from the billing manager rather than querying past
	/// purchases here.
	/// </summary>
	public override void RequestRestorePurchases()
	{
        Debug.Log("[DBGID_23] OSIStoreANDController::RequestRestorePurchases()");

		AndroidInAppPurchaseManager.Instance.RetrieveProducDetails();
	}

	/// <summary>
	/// _id is a store SKU, since OSStoreManager.Buy passes IAPS[...].StoreSKU; the outcome arrives
	/// through OnProductPurchased.
	/// </summary>
	public override void RequestBuy(string _id)
	{
        Debug.Log("[DBGID_23] OSIStoreANDController::RequestBuy() -> ID: " + _id);

		AndroidInAppPurchaseManager.Instance.Purchase(_id);
	}

	/// <summary>
	/// No coins are credited here: a purchase that the inventory reports as owned is consumed, and
	/// crediting waits for the consume result.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
	{
        Debug.Log("[DBGID_23] OSIStoreANDController::OnProcessingPurchasedProduct() -> SKU: " + purchase.SKU);
        Debug.Log("[DBGID_23] OSIStoreANDController::OnProcessingPurchasedProduct() -> IsProductRetrievingInProcess: " + AndroidInAppPurchaseManager.Instance.IsProductRetrievingInProcess);

        if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(purchase.SKU))
		{
			AndroidInAppPurchaseManager.Instance.Consume(purchase.SKU);
		}
        else
        {
            Debug.Log("[DBGID_23] OSIStoreANDController::OnProcessingPurchasedProduct() -> Product not purchased");
        }
    }

	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
	{
        Debug.Log("[DBGID_23] OSIStoreANDController::OnProcessingConsumeProduct() -> SKU: " + purchase.SKU);

        // Every successful consume ends here, including leftovers consumed by
        // CheckForUnconsumedItems, so each one credits the package's coins.
        OSStoreManager.OnTransactionCompleted(purchase.SKU);
    }
	
	// -- Events called from the connection or service -- //
	private static void OnProductPurchased(BillingResult result)
	{
		// This is for debug purposes only.
		if(!DebugHelper.IsDistributionBuild)
		{
			Debug.Log("[DBGID_23] OSIStoreANDController::OnProductPurchased(): " + result.response.ToString() + " / " + result.message);

			AndroidMessage.Create("OnProductPurchased", result.response.ToString() + " / " + result.message);
		}

		// A failed purchase is reported with the billing message, and nothing is consumed.
		if (result.isSuccess)
		{			
			OnProcessingPurchasedProduct(result.purchase);
		}
		else
		{
			OSStoreManager.OnTransactionFailed(result.message);
		}
	}

	private static void OnProductConsumed(BillingResult result)
	{
		// This is for debug purposes only.
		if(!DebugHelper.IsDistributionBuild)
		{
			Debug.Log("[DBGID_23] OSIStoreANDController::OnProductConsumed(): " + result.response.ToString() + " / " + result.message);

			AndroidMessage.Create("OnProductConsumed", result.response.ToString() + " / " + result.message);
		}

		if (result.isSuccess)
		{
			OnProcessingConsumeProduct(result.purchase);
		}
		else
		{
			OSStoreManager.OnTransactionFailed(result.message);
		}
	}

    private void OnBillingConnected(BillingResult result)
    {
        // This is for debug purposes only.
		if(!DebugHelper.IsDistributionBuild)
		{
			Debug.Log("[DBGID_23] OSIStoreANDController::OnBillingConnected(): " + result.response.ToString() + " / " + result.message);

			AndroidMessage.Create("OnBillingConnected", result.response.ToString() + " / " + result.message);
		}

        // One-shot: detached before branching so a later setup result cannot run this handler
        // twice.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        if (result.isSuccess)
        {
            // Subscribed before requesting the details so the finished event has a handler
            // whenever it is raised.
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinished;

            AndroidInAppPurchaseManager.Instance.RetrieveProducDetails();

			// Success is reported as soon as billing connects, before product details arrive, so
			// StoreManagerInitialized may still be false when OnInitialization(true) fires.
			OSStoreManager.OnInit(true);
        }
        else
        {
			OSStoreManager.OnInit(false);
        }
    }

    private void OnRetriveProductsFinished(BillingResult result)
    {
        // This is for debug purposes only.
		if(!DebugHelper.IsDistributionBuild)
		{
			Debug.Log("[DBGID_23] OSIStoreANDController::OnRetriveProductsFinished(): " + result.response.ToString() + " / " + result.message);

			AndroidMessage.Create("OnRetriveProductsFinished", result.response.ToString() + " / " + result.message);
		}
        
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinished;

        if (result.isSuccess)
        {
            // Readiness is granted only here, after a successful details fetch, and it is set even
            // when the inventory check below fails.
            ControllerBaseInitialized = true;

            Debug.Log("[DBGID_23] OSIStoreANDController::OnRetriveProductsFinished(): Success");

			if(!DebugHelper.IsDistributionBuild)
			{
				AndroidMessage.Create("OnRetriveProductsFinished", "Products: " + AndroidInAppPurchaseManager.Instance.inventory.products.Count.ToString() + " items");
				AndroidMessage.Create("OnRetriveProductsFinished", "Unconsumed: " + AndroidInAppPurchaseManager.Instance.inventory.purchases.Count.ToString() + " items");

				Debug.Log("[DBGID_23] OSIStoreANDController::OnRetriveProductsFinished(): Products count: " + AndroidInAppPurchaseManager.Instance.inventory.products.Count.ToString() + " items");
				Debug.Log("[DBGID_23] OSIStoreANDController::OnRetriveProductsFinished(): Unconsumed count: " + AndroidInAppPurchaseManager.Instance.inventory.purchases.Count.ToString() + " items");
			}						

			// Consuming leftovers and refreshing prices both read the inventory, so they run only
			// once it is loaded.
			if (AndroidInAppPurchaseManager.Instance.IsInventoryLoaded)
			{
                CheckForUnconsumedItems();

				RefreshValues();
			}
            else
            {
                Debug.Log("[DBGID_23] OSIStoreANDController::OnRetriveProductsFinished(): Inventory not loaded");
            }
		}
        else
        {
            ControllerBaseInitialized = false;

            Debug.Log("[DBGID_23] OSIStoreANDController::OnRetriveProductsFinished(): Fail");
        }
    }

    /// <summary>
    /// Consumes each catalogue package that the inventory still reports as purchased; each result
    /// then flows through OnProductConsumed and credits coins.
    /// </summary>
    private void CheckForUnconsumedItems()
    {
        Debug.Log("[DBGID_23] OSIStoreANDController::CheckForUnconsumedItems()");

        foreach (KeyValuePair<IAPDB.IIDs, IAPDB.IAPData> kvp in IAPDB.IAPS)
        {
            if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(kvp.Value.StoreSKU))
            {
				AndroidInAppPurchaseManager.Instance.Consume(kvp.Value.StoreSKU);
            }
        }
    }

    /// <summary>
    /// Copies each package's live price text and currency code from the inventory into its shared
    /// IAPDB record; tIID resolves back to the entry's own key. RWPlainPrice keeps only digits,
    /// dots and commas, so a price text of "$1,250.99" becomes "1,250.99".
    /// </summary>
    private void RefreshValues()
    {
        Debug.Log("[DBGID_23] OSIStoreANDController::RefreshValues()");

        foreach (KeyValuePair<IAPDB.IIDs, IAPDB.IAPData> kvp in IAPDB.IAPS)
        {
            IAPDB.IIDs tIID = IAPDB.ResolveSKUtoIID(kvp.Value.StoreSKU);

            Debug.Log("[DBGID_23] OSIStoreANDController::RefreshValues() -> iID: " + tIID);
            Debug.Log("[DBGID_23] OSIStoreANDController::RefreshValues() -> PriceTag: " + AndroidInAppPurchaseManager.Instance.inventory.GetProductDetails(kvp.Value.StoreSKU).price);
            Debug.Log("[DBGID_23] OSIStoreANDController::RefreshValues() -> PriceMicro: " + AndroidInAppPurchaseManager.Instance.inventory.GetProductDetails(kvp.Value.StoreSKU).priceAmountMicros);
            Debug.Log("[DBGID_23] OSIStoreANDController::RefreshValues() -> CurrencyTag: " + AndroidInAppPurchaseManager.Instance.inventory.GetProductDetails(kvp.Value.StoreSKU).priceCurrencyCode);

            IAPDB.IAPS[tIID].RWPrice = AndroidInAppPurchaseManager.Instance.inventory.GetProductDetails(kvp.Value.StoreSKU).price;                        
			IAPDB.IAPS[tIID].CurrencyCode = AndroidInAppPurchaseManager.Instance.inventory.GetProductDetails(kvp.Value.StoreSKU).priceCurrencyCode;
            IAPDB.IAPS[tIID].RWPlainPrice = Regex.Replace(IAPDB.IAPS[tIID].RWPrice, @"[^.,0-9]", string.Empty);
        }
    }
}
