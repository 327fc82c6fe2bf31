using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievements the game's own data can tell: a headquarter built and a first purchase.
/// Keeps per achievement whether it was reported to the games service.
/// </summary>
public class Achievements
{
	/// <summary>
	/// Whether each achievement (by its OnlineADB ID) was reported.
	/// </summary>
	private Dictionary<int, bool> reported = new Dictionary<int, bool>();

	/// <summary>
	/// Initializes the achievements, none of them reported.
	/// </summary>
	public Achievements()
	{
		foreach (int id in OnlineADB.ACHIEVEMENTS.Keys)
		{
			this.reported[id] = false;
		}
	}

	/// <summary>
	/// Submits every unreported achievement with its percent (100 when reached, else 0) while a
	/// profile is loaded.
	/// </summary>
	public void CheckForAchievements()
	{
		if (DataManager.Instance.playerData == null)
		{
			return;
		}
		foreach (KeyValuePair<int, OnlineADB> kvp in OnlineADB.ACHIEVEMENTS)
		{
			if (!this.reported[kvp.Key])
			{
				float percent = this.IsReached(kvp.Key) ? 100f : 0f;
				Debug.Log("Achievements::CheckForAchievements() -> " + kvp.Value.OnlineID + ": " + percent + "%");
				OSServicesManager.Inst.ScoreManager.SubmitAchievement(kvp.Value.OnlineID, percent);
			}
		}
	}

	/// <summary>
	/// Marks an achievement as reported.
	/// </summary>
	/// <param name="id">The achievement's OnlineADB ID.</param>
	public void OnAchievementReported(int id)
	{
		Debug.Log("Achievements::OnAchievementReported() -> " + id);
		this.reported[id] = true;
	}

	/// <summary>
	/// Tells whether the loaded profile has reached an achievement.
	/// </summary>
	/// <param name="id">The achievement's OnlineADB ID.</param>
	/// <returns><c>true</c> when reached.</returns>
	private bool IsReached(int id)
	{
		switch (id)
		{
		case OnlineADB.HEADQUARTER:
			return GarageData.GetHeadquarter() != null;
		case OnlineADB.FIRST_PURCHASE:
			return DataManager.Instance.playerData.firstIAP;
		default:
			return false;
		}
	}
}
