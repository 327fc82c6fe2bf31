// Stand-in for the Android plug-in's billing result. Billing is not rebuilt.

/// <summary>The result of a billing request.</summary>
public class BillingResult
{
	/// <summary>Initializes a new result.</summary>
	public BillingResult(int response, string message, GooglePurchaseTemplate purchase)
	{
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	/// <summary>Gets the billing response code (0 is OK).</summary>
	public int response { get; private set; }

	/// <summary>Gets the message of the result.</summary>
	public string message { get; private set; }

	/// <summary>Gets the purchase the request concerned, or null.</summary>
	public GooglePurchaseTemplate purchase { get; private set; }

	/// <summary>Gets whether the request succeeded.</summary>
	public bool isSuccess
	{
		get
		{
			return this.response == 0;
		}
	}
}
