/*
 * Unity component that puts the store controller in front of game code and turns controller
 * results into game effects. The static actions OnInitialization, OnPurchaseCompleted and
 * OnPurchaseFailed let UI code wait for outcomes, and the controller invokes the static callbacks
 * without needing an instance. OnTransactionCompleted credits the package's coins, sends
 * first-purchase and second-purchase analytics once each, records the sale item and then signals
 * completion.
 */
using UnityEngine;
using System;

public class OSStoreManager : MonoBehaviour
{	
    // -- ACTIONS --
    public static Action<bool> OnInitialization;
    public static Action OnPurchaseCompleted;
    public static Action<String> OnPurchaseFailed;

    /// <summary>
    /// Mirrors the controller's readiness, which turns true only after product details load; it
    /// reads false before Initialize.
    /// </summary>
    public bool StoreManagerInitialized
	{
		get
		{
            if (mController != null)
            {
                return mController.ControllerBaseInitialized;
			}

            return false;
        }
    }

    protected OSIStoreBase mController { get; private set; }

    public void Awake()
	{
        mController = null;
	}

	public void Initialize()
	{
        Debug.Log("[DBGID_23] OSStoreManager::Initialize()");

        // The controller is created once and kept, so later calls, such as the one from
        // OSServicesManager on resume, only rerun Init.
        if (mController == null)
		{
            mController = new OSIStoreANDController();
        }

        if(mController != null)
        {
            mController.Init();
        } 		
	}

	/// <summary>
	/// Takes a catalogue key and sends its StoreSKU. When the store is not ready, it fires
	/// OnInitialization(false) so a caller waiting on setup is released.
	/// </summary>
	public void Buy(IAPDB.IIDs _name)
	{
		if(StoreManagerInitialized)
        {
			mController.RequestBuy(IAPDB.IAPS[_name].StoreSKU);
		}
        else
        {
			OnInit(false); // <- We should stop the wait Here!
		}
	}

	public void RestorePurchases()
	{
		if (StoreManagerInitialized)
        {
			mController.RequestRestorePurchases();
		}
        else
        {
			Debug.LogWarning("### No initialized!");

			OnRestoreFailed();
		}
	}

	private static void LogMsg(string msg)
    {
		Debug.Log("### [OSStore]: " + msg);
	}

	public static void OnTransactionCompleted(string sku)
    {
		if(!DebugHelper.IsDistributionBuild)
        {
            Debug.Log("[DBGID_23] OSStoreManager::OnTransactionCompleted(): " + sku);

            IOSMessage.Create("OnTransactionCompleted", sku);
		}

		// The SKU is mapped back to its catalogue key, which then indexes IAPS for the amount,
		// description and price.
		IAPDB.IIDs tiID = IAPDB.ResolveSKUtoIID(sku);

		if(!DebugHelper.IsDistributionBuild)
        {
            Debug.Log("[DBGID_23] OSStoreManager::OnTransactionCompleted() -> iID: " + tiID);
            Debug.Log("[DBGID_23] OSStoreManager::OnTransactionCompleted() -> RWPlainPrice " + IAPDB.IAPS[tiID].RWPlainPrice.ToString());
            Debug.Log("[DBGID_23] OSStoreManager::OnTransactionCompleted() -> RWCurrency " + IAPDB.IAPS[tiID].CurrencyCode.ToString());
            Debug.Log("[DBGID_23] OSStoreManager::OnTransactionCompleted() -> TSCoinsValue " + IAPDB.IAPS[tiID].TSCoinsValue.ToString());
        }

		// The package's fixed coin amount, 225000 for TS_IAP_2, is credited as IAP income.
		int iAmount = IAPDB.IAPS[tiID].TSCoinsValue;

		PlayerData.AddMoney(iAmount, PlayerData.EARN_TYPE.IAP, PlayerData.WeeklyBillTransaction.IAP);


		// firstIAP and secondIAP each flip once, so the first two purchases send their own
		// analytics and later purchases send none here.
		if (!DataManager.Instance.playerData.firstIAP)
         {
            Debug.LogWarning("#### First Time IAP Spend Submit");

              // was the first purchase?
              DataManager.Instance.playerData.firstIAP = true;

              // Seconds elapsed since the player record was created: seconds from the Unix epoch
              // to the unbiased current time, minus dateCreated. With now at 1,000,600 and
              // dateCreated at 1,000,000, the value is 600.
              Int64 tTimeInSeconds = (int)(UnbiasedTime.Instance.Now().Subtract(new DateTime(1970, 1, 1)).TotalSeconds) - DataManager.Instance.playerData.dateCreated;
              string sNiceTime = AnalyticsIntegration.ResolveNiceTime(tTimeInSeconds);

              Debug.LogWarning("#### --> time " + tTimeInSeconds);
              Debug.LogWarning("#### --> nice time " + sNiceTime);

              AnalyticsIntegration.PushEvent("Transaction Flow", "First-Time Money Spend (Time)", sNiceTime, 0);
              AnalyticsIntegration.PushEvent("Transaction Flow", "First-Time Money Spend (Type)", IAPDB.IAPS[tiID].Description, 0);

              AnalyticsIntegration.PushEvent("Transaction Flow", "Unique Purchase Amount", "One Package", 0);
          }
          else
          {
              if (!DataManager.Instance.playerData.secondIAP)
              {
                 Debug.LogWarning("#### Second Time IAP Spend Submit");

                  DataManager.Instance.playerData.secondIAP = true;

                  Int64 tTimeInSeconds = (int)UnbiasedTime.Instance.Now().Subtract(new DateTime(1970, 1, 1)).TotalSeconds - DataManager.Instance.playerData.dateCreated;
                  string sNiceTime = AnalyticsIntegration.ResolveNiceTime(tTimeInSeconds);

                  AnalyticsIntegration.PushEvent("Transaction Flow", "Second-Time Money Spend (Time)", sNiceTime, 0);
                  AnalyticsIntegration.PushEvent("Transaction Flow", "Second-Time Money Spend (Type)", IAPDB.IAPS[tiID].Description, 0);
                  AnalyticsIntegration.PushEvent("Transaction Flow", "Unique Purchase Amount", "Two Packages", 0);
              }
          }
		

		// The sale item price comes from float.Parse on RWPlainPrice, so it depends on
		// RefreshValues having replaced the NOT_SET text.
		AnalyticsIntegration.PushItem(IAPDB.IAPS[tiID].IID.ToString(), IAPDB.IAPS[tiID].Description.ToString(), IAPDB.IAPS[tiID].StoreSKU.ToString(), "IAP Shop", 
				float.Parse(IAPDB.IAPS[tiID].RWPlainPrice), 1, IAPDB.IAPS[tiID].CurrencyCode.ToString());

        Debug.LogWarning("### --> Done");

        // Completion listeners run last, after the coins and analytics are recorded.
        if(OnPurchaseCompleted != null)
        {
            OnPurchaseCompleted();
        }
    }

	public static void OnRestoreFailed()
	{
		LogMsg("Restore transactions failed");
	}

	/// <summary>
	/// Receives billing messages from failed purchases and failed consumes and passes them to any
	/// OnPurchaseFailed listeners.
	/// </summary>
	public static void OnTransactionFailed(string errDesc)
    {
        if(OnPurchaseFailed != null)
        {
            OnPurchaseFailed(errDesc);
        }
	}

	public static void OnVerificationResponse(string status)
    {
		LogMsg("Verification response received: " + status);
	}

    /// <summary>
    /// Called by the controller with the billing setup result and by Buy with false; listeners
    /// receive the flag unchanged.
    /// </summary>
    public static void OnInit(bool state)
    {
        Debug.Log("[DBGID_23] OSStoreManager::OnInit()");

        if (OnInitialization != null)
        {
            OnInitialization(state);
        }
    }
}
