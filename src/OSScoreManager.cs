/*
 * Unity component that puts the score controller in front of game code. Every call is ignored
 * until Initialize has created the controller. OnAchievementReported receives controller results
 * and passes the local achievement ID to the achievements data.
 */
using UnityEngine;

public class OSScoreManager : MonoBehaviour 
{
	private OSIScoreBase	mController;

	public void Awake()
	{
		mController = null;
	}
	                         
	/// <summary>
	/// Each call builds a new controller, whose constructor subscribes its event handlers before
	/// Init runs.
	/// </summary>
	public void Initialize()
	{
        Debug.Log("[DBGID_46] OSScoreManager::Initialize()");

		mController = new OSIScoreANDController ();
            
        if (mController != null)
		{ 
			mController.Init ();
        }
	}

	public void SubmitAchievement(string _id, float _percent)
	{
        Debug.Log("[DBGID_46] OSScoreManager::SubmitAchievement()");

        if (mController != null)
		{
			mController.SubmitAchievement (_id, _percent);
		}
	}

	public void ShowAchievementsGUI()
	{
        Debug.Log("[DBGID_46] OSScoreManager::ShowAchievementsGUI()");

        if (mController != null)
		{			
			mController.ShowAchievements();

			// Runs right after the achievements UI is requested, even when that request was only
			// deferred until sign-in.
			DataManager.Instance.achievements.CheckForAchievements();
		}
	}

	public void ResetAchievements()
	{
        Debug.Log("[DBGID_46] OSScoreManager::ResetAchievements()");

        if (mController != null)
		{
            mController.ResetAchievements();
        }
	}

	// -- Callbacks -- //
	public static void OnAuthSuccess(string _playerid)
	{
		Debug.Log("[DBGID_46] OSScoreManager::OnAuthSuccess()");
	}
	
	public static void OnAuthFailed(string _msg)
	{
		Debug.Log("[DBGID_46] OSScoreManager::OnAuthFailed()");
	}
	
	public static void OnAchievementReported(string id, string msg)
	{
        Debug.Log("[DBGID_46] OSScoreManager::OnAchievementReported()");

        if (DataManager.Instance.achievements != null)
		{			
			// The online ID is translated to the local achievement ID through OnlineADB before it
			// is reported.
			DataManager.Instance.achievements.OnAchievementReported(OnlineADB.GetFromOnlineID(id).ID);
		}
	}

	// HACK until Google is fixed
	public void HackToConnect()
	{
		// Forces a connection attempt regardless of the saved ConnectToGoogle setting.
		if(mController != null)
		{
			mController.TryToConnect(true);
		}
	}
	
}
