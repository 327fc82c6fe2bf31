/*
 * Holds the fixed catalogue of coin packages that the store code reads and updates. IAPS maps each
 * IIDs value to an IAPData record carrying the coin amount, display texts and store SKU. The store
 * controller writes live price fields into these shared records once product details arrive.
 * ResolveSKUtoIID maps a store SKU back to its catalogue key by a linear search.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class IAPDB
{
	/// <summary>
	/// Catalogue keys; NULL is the value ResolveSKUtoIID returns for an unknown SKU and has no
	/// entry in IAPS.
	/// </summary>
	public enum IIDs
	{
		NULL		= 0,

		TS_IAP_1	= 100,
		TS_IAP_2	= 101,
		TS_IAP_3	= 102,
		TS_IAP_4	= 103
	}
	
	public class IAPData
    {
        public IIDs IID {get; protected set;}
		public int TSCoinsValue {get; protected set;}
		public string TSCoinsLabel {get; protected set;}
		/// <summary>
		/// RWPrice, RWPlainPrice and CurrencyCode are publicly settable because the store
		/// controller overwrites them with live store data; until then RWPlainPrice and
		/// CurrencyCode hold NOT_SET.
		/// </summary>
		public string RWPrice {get; set;}
		public string CommonName {get; protected set;}
		public string Description {get; protected set;}
		public string RWPlainPrice {get; set;}
		public string CurrencyCode {get; set;}
		private string GameCenterSKU;
		private string GooglePlaySKU;

		public string StoreSKU
		{
			get
			{
				return GooglePlaySKU;
			}
		}


		public IAPData(IIDs iID, int tsCoinsValue, string tsCoinsLabel, string rwPrice, string commonName, string description,
            string gameCenterSKU, string googlePlaySKU)
        {
            IID = iID;
			TSCoinsValue = tsCoinsValue;
			TSCoinsLabel = tsCoinsLabel;
			RWPrice = rwPrice;
			CommonName = commonName;
			Description = description;
			RWPlainPrice = "NOT_SET";
			CurrencyCode = "NOT_SET";
			GameCenterSKU = gameCenterSKU;
			GooglePlaySKU = googlePlaySKU;

        }
	}
	
	public static readonly Dictionary<IIDs, IAPData> IAPS = new Dictionary<IIDs, IAPData>
	{
		{ IIDs.TS_IAP_1, new IAPData(IIDs.TS_IAP_1, 100000, "100.000", "DUMMY_1_AG", "IAP1",
                "Truck Coins Package 1", "12017", "14007") },
		{ IIDs.TS_IAP_2, new IAPData(IIDs.TS_IAP_2, 225000, "225.000", "DUMMY_2_AG", "IAP2",                                     
				"Truck Coins Package 2", "12018", "14008") },
		{ IIDs.TS_IAP_3, new IAPData(IIDs.TS_IAP_3, 575000, "575.000", "DUMMY_3_AG", "IAP3",
                "Truck Coins Package 3", "12019", "14009") },
		{ IIDs.TS_IAP_4, new IAPData(IIDs.TS_IAP_4, 1250000, "1.250.000", "DUMMY_4_AG", "IAP4",
                "Truck Coins Package 4", "12020", "14010") }

	};

	/// <summary>
	/// Compares sku against each entry's StoreSKU with ordinal string Equals and returns the first
	/// matching key, so the second entry's StoreSKU yields TS_IAP_2; a null or unmatched sku yields
	/// IIDs.NULL.
	/// </summary>
	public static IIDs ResolveSKUtoIID(string sku)
    {
        Debug.Log("[DBGID_23] IAPDB::GetFromServiceID()");

		foreach (KeyValuePair<IIDs, IAPData> kvp in IAPS)
		{
            Debug.Log("[DBGID_23] IAPDB::GetFromServiceID() -> IID: " + sku + " SKU: " + kvp.Value.StoreSKU);

            if (kvp.Value.StoreSKU.Equals(sku))
			{
                Debug.Log("[DBGID_23] IAPDB::GetFromServiceID() -> ID found");

                return kvp.Key;
			}
		} 
	
		// ERROR HANDLING
        Debug.Log("[DBGID_23] IAPDB::GetFromServiceID() -> Nothing found");

		return IIDs.NULL;
	}
}
