using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievements database: each achievement's ID in the game and its ID at the online games
/// service.
/// </summary>
public class OnlineADB
{
	/// <summary>
	/// The ID of the "headquarter built" achievement.
	/// </summary>
	public const int HEADQUARTER = 1;

	/// <summary>
	/// The ID of the "first purchase" achievement.
	/// </summary>
	public const int FIRST_PURCHASE = 2;

	/// <summary>
	/// Every achievement by its ID.
	/// </summary>
	public static readonly Dictionary<int, OnlineADB> ACHIEVEMENTS = new Dictionary<int, OnlineADB>
	{
		{ OnlineADB.HEADQUARTER, new OnlineADB(OnlineADB.HEADQUARTER, "ACH_HEADQUARTER") },
		{ OnlineADB.FIRST_PURCHASE, new OnlineADB(OnlineADB.FIRST_PURCHASE, "ACH_FIRST_PURCHASE") }
	};

	/// <summary>
	/// Initializes a new achievement entry.
	/// </summary>
	/// <param name="id">The achievement's ID in the game.</param>
	/// <param name="onlineId">The achievement's ID at the games service.</param>
	public OnlineADB(int id, string onlineId)
	{
		this.ID = id;
		this.OnlineID = onlineId;
	}

	/// <summary>
	/// Gets the achievement's ID in the game.
	/// </summary>
	public int ID { get; private set; }

	/// <summary>
	/// Gets the achievement's ID at the games service.
	/// </summary>
	public string OnlineID { get; private set; }

	/// <summary>
	/// Finds the achievement with the given online ID.
	/// </summary>
	/// <param name="id">The achievement's ID at the games service.</param>
	/// <returns>The achievement, or null when none has that online ID.</returns>
	public static OnlineADB GetFromOnlineID(string id)
	{
		foreach (KeyValuePair<int, OnlineADB> kvp in OnlineADB.ACHIEVEMENTS)
		{
			if (kvp.Value.OnlineID == id)
			{
				return kvp.Value;
			}
		}
		Debug.Log("OnlineADB::GetFromOnlineID() -> Nothing found for " + id);
		return null;
	}
}
