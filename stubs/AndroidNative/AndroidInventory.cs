// Stand-in for the Android plug-in's billing inventory. Billing is not rebuilt.
using System.Collections.Generic;

/// <summary>The products known to the store and the purchases not yet consumed.</summary>
public class AndroidInventory
{
	/// <summary>The details of the retrieved products.</summary>
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();

	/// <summary>The purchases not yet consumed.</summary>
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();

	/// <summary>Tells whether an unconsumed purchase of the product exists.</summary>
	/// <returns><c>true</c> if the product is purchased and not consumed.</returns>
	public bool IsProductPurchased(string sku)
	{
		return this.GetPurchase(sku) != null;
	}

	/// <summary>Gets the details of a retrieved product.</summary>
	/// <returns>The details, or null when the product was not retrieved.</returns>
	public GoogleProductTemplate GetProductDetails(string sku)
	{
		foreach (GoogleProductTemplate product in this.products)
		{
			if (product.SKU == sku)
			{
				return product;
			}
		}
		return null;
	}

	/// <summary>Gets the unconsumed purchase of a product.</summary>
	/// <returns>The purchase, or null when there is none.</returns>
	public GooglePurchaseTemplate GetPurchase(string sku)
	{
		foreach (GooglePurchaseTemplate purchase in this.purchases)
		{
			if (purchase.SKU == sku)
			{
				return purchase;
			}
		}
		return null;
	}
}
