// Stand-in for the Android plug-in's purchase record. Billing is not rebuilt.

/// <summary>A purchase of one product.</summary>
public class GooglePurchaseTemplate
{
	/// <summary>The SKU of the purchased product.</summary>
	public string SKU;
}
