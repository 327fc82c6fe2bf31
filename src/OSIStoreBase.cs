/// <summary>
/// Store service contract that adds purchase and restore requests to the controller lifecycle.
/// </summary>
public abstract class OSIStoreBase : OSIControllerBase
{
    protected OSIStoreBase() { }

    // Purchase Events
    public abstract void RequestRestorePurchases();

    public abstract void RequestBuy(string _id);
}
