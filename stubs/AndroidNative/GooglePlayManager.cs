// Stand-in for the Android plug-in's Google Play Games manager. The games service is not rebuilt:
// its screens are printed, and unlocking an achievement answers at once.
using System;
using UnityEngine;

/// <summary>The result of an achievement update.</summary>
public class GP_AchievementResult
{
	/// <summary>The service's status code (0 is OK).</summary>
	public int response;

	/// <summary>The service's message.</summary>
	public string message;

	/// <summary>The online ID of the updated achievement.</summary>
	public string achievementId;
}

/// <summary>The result of a leaderboard score submission.</summary>
public class GP_LeaderboardResult
{
	/// <summary>The service's status code (0 is OK).</summary>
	public int response;

	/// <summary>The service's message.</summary>
	public string message;
}

/// <summary>Achievements and leaderboards of the games service.</summary>
public class GooglePlayManager
{
	/// <summary>Raised when an achievement has been updated.</summary>
	public static Action<GP_AchievementResult> ActionAchievementUpdated = delegate { };

	/// <summary>Raised when a score has been submitted. Nothing submits scores here.</summary>
	public static Action<GP_LeaderboardResult> ActionScoreSubmited = delegate { };

	/// <summary>The service's status code for success.</summary>
	private const int STATUS_OK = 0;

	/// <summary>Holds the single instance.</summary>
	private static GooglePlayManager instance;

	/// <summary>Gets the single instance, created on first use.</summary>
	public static GooglePlayManager Instance
	{
		get
		{
			if (GooglePlayManager.instance == null)
			{
				GooglePlayManager.instance = new GooglePlayManager();
			}
			return GooglePlayManager.instance;
		}
	}

	/// <summary>Prints that the service's achievements screen opens.</summary>
	public void ShowAchievementsUI()
	{
		Debug.Log("GooglePlayManager::ShowAchievementsUI() -> the games service's achievements screen opens (stand-in)");
	}

	/// <summary>Prints that the service's leaderboards screen opens.</summary>
	public void ShowLeaderBoardsUI()
	{
		Debug.Log("GooglePlayManager::ShowLeaderBoardsUI() -> the games service's leaderboards screen opens (stand-in)");
	}

	/// <summary>Prints that the player's achievements are reset.</summary>
	public void ResetAllAchievements()
	{
		Debug.Log("GooglePlayManager::ResetAllAchievements() -> all achievements are reset (stand-in)");
	}

	/// <summary>Unlocks an achievement and raises ActionAchievementUpdated with the result.</summary>
	public void UnlockAchievementById(string achievementId)
	{
		Debug.Log("GooglePlayManager::UnlockAchievementById() -> " + achievementId);
		GP_AchievementResult result = new GP_AchievementResult();
		result.response = GooglePlayManager.STATUS_OK;
		result.message = "Achievement " + achievementId + " unlocked";
		result.achievementId = achievementId;
		GooglePlayManager.ActionAchievementUpdated(result);
	}
}
