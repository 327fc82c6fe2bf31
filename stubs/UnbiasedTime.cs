// Stand-in for the unbiased-time plug-in (a clock that players cannot cheat by changing the
// device time). The cheat-proof clock is not rebuilt: Now() is the device clock.
using System;

/// <summary>Gives the current time.</summary>
public class UnbiasedTime
{
	/// <summary>Holds the single instance.</summary>
	private static UnbiasedTime instance;

	/// <summary>Gets the single instance, created on first use.</summary>
	public static UnbiasedTime Instance
	{
		get
		{
			if (UnbiasedTime.instance == null)
			{
				UnbiasedTime.instance = new UnbiasedTime();
			}
			return UnbiasedTime.instance;
		}
	}

	/// <summary>Gets the current local time of the device clock.</summary>
	/// <returns>The device's local time.</returns>
	public DateTime Now()
	{
		return DateTime.Now;
	}
}
