// Stand-in for the Android plug-in's product details. Billing is not rebuilt: no real prices are
// known, so the details carry a zero price in the machine's currency.

/// <summary>The store's details of one product.</summary>
public class GoogleProductTemplate
{
	/// <summary>The SKU of the product.</summary>
	public string SKU;

	/// <summary>The formatted price with its currency sign.</summary>
	public string price;

	/// <summary>The price in millionths of the currency unit.</summary>
	public long priceAmountMicros;

	/// <summary>The ISO 4217 code of the price's currency.</summary>
	public string priceCurrencyCode;
}
