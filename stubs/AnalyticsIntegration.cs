// Stand-in for the analytics integration. The analytics service is not rebuilt: hits are printed
// with Debug.Log and sent nowhere. ResolveNiceTime is real.
using UnityEngine;

/// <summary>Pushes analytics events and items.</summary>
public static class AnalyticsIntegration
{
	/// <summary>Pushes (prints) an event hit.</summary>
	public static void PushEvent(string category, string action, string label, int value)
	{
		Debug.Log("[Analytics] Event: category=" + category + ", action=" + action + ", label=" + label + ", value=" + value);
	}

	/// <summary>Pushes (prints) an item hit of a purchase.</summary>
	public static void PushItem(string id, string name, string sku, string category, float price, int quantity, string currency)
	{
		Debug.Log("[Analytics] Item: id=" + id + ", name=" + name + ", sku=" + sku + ", category=" + category + ", price=" + price + ", quantity=" + quantity + ", currency=" + currency);
	}

	/// <summary>Gives a short readable span in its largest whole unit, e.g. "45s", "12m", "3h" or "2d".</summary>
	/// <returns>The span as text.</returns>
	public static string ResolveNiceTime(long seconds)
	{
		if (seconds >= 86400)
		{
			return (seconds / 86400) + "d";
		}
		if (seconds >= 3600)
		{
			return (seconds / 3600) + "h";
		}
		if (seconds >= 60)
		{
			return (seconds / 60) + "m";
		}
		return seconds + "s";
	}
}
