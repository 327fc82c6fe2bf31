/*
 * Drives Google Play sign-in, achievements and leaderboards for the score manager. The base
 * constructor subscribes the connection and achievement handlers, while TryToConnect attaches
 * OnPlayerConnected only for the span of a connect attempt. ControllerBaseInitialized is the
 * readiness flag that the submit, reset and achievement-display operations check: Init sets it
 * when a session already exists, OnPlayerConnected sets it and OnPlayerDisconnected clears it,
 * each persisting the ConnectToGoogle setting to match. Debug logs and on-screen Android messages
 * appear only outside distribution builds.
 */
using UnityEngine;
using System.IO;

public class OSIScoreANDController : OSIScoreBase
{
    /// <summary>
    /// Whether the player asked for the achievements before being signed in: they show once connected.
    /// </summary>
    private bool showAchievementsOnConnect;

    public OSIScoreANDController()
    {
    }

    public override void Init()
    {
        Debug.Log("[DBGID_46] OSIScoreANDController::Init()");

        // Only marks the controller ready when a session already exists; otherwise readiness waits
        // for OnPlayerConnected after TryToConnect.
        if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            ControllerBaseInitialized = true;
        }
    }

    /// <summary>
    /// Connects only when the saved ConnectToGoogle setting is on or force is true, and only while
    /// not ready; ShowAchievements and OSScoreManager.HackToConnect pass force to bypass the
    /// setting.
    /// </summary>
    public override void TryToConnect(bool force = false)
    {
        if (DataManager.Instance.settings.ConnectToGoogle || force)
        {
            Debug.Log("[DBGID_46] OSIScoreANDController::TryToConnect()");

            if(!ControllerBaseInitialized)
            {
                // Removing before adding keeps repeated attempts from stacking handlers, so
                // OnPlayerConnected runs once per connection.
                GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
                GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
                GooglePlayConnection.Instance.Connect();
            }
        }
    }

    /// <summary>
    /// Called from the base constructor; OnPlayerConnected is not subscribed here, because
    /// TryToConnect attaches it for each connect attempt.
    /// </summary>
    public override void AddEvents()
    {
        Debug.Log("[DBGID_46] OSIScoreANDController::AddEvents()");

        // -- Events added in connection start
        GooglePlayConnection.ActionConnectionStateChanged += OnConnectionChange;
        GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResult;
        GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;

        GooglePlayManager.ActionAchievementUpdated += OnAchievementUpdated;
        GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
    }

    public override void RemoveEvents()
    {
        Debug.Log("[DBGID_46] OSIScoreANDController::RemoveEvents()");

        GooglePlayConnection.ActionConnectionStateChanged -= OnConnectionChange;
        GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResult;
        GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;

        GooglePlayManager.ActionAchievementUpdated -= OnAchievementUpdated;
        GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
    }

    public override void ShowLeaderboards()
    {
        Debug.Log("[DBGID_46] OSIScoreANDController::ShowLeaderboards()");

        GooglePlayManager.Instance.ShowLeaderBoardsUI();            
    }

    public override void ShowAchievements()
    {
        Debug.Log("[DBGID_46] OSIScoreANDController::ShowAchievements()");

        // When not signed in, the request is remembered and a forced connect is started, so the
        // achievements UI opens only after sign-in succeeds.
        if(!ControllerBaseInitialized)
        {
            showAchievementsOnConnect = true;
            TryToConnect(true);
        }
        else
        {
            GooglePlayManager.Instance.ShowAchievementsUI();
        }
    }

    public override void ResetAchievements()
    {
        if (ControllerBaseInitialized)
        {
            GooglePlayManager.Instance.ResetAllAchievements();
        }
    }

    /// <summary>
    /// Only full completion is sent: a percent of 100 or more unlocks the achievement, while 50 is
    /// dropped without any call, as are calls made before sign-in or while playerData is null.
    /// </summary>
    public override void SubmitAchievement(string id, float percent)
    {
        if (ControllerBaseInitialized)
        {
            Debug.Log("[DBGID_46] OSIScoreANDController::SubmitAchievement()");

            if (DataManager.Instance.playerData != null)
            {
                if (percent >= 100f)
                {
                    Debug.Log("[DBGID_46] OSIScoreANDController::SubmitAchievement() -> ID: " + id);

                    GooglePlayManager.Instance.UnlockAchievementById(id);
                }
            }
        }
    }

    private void OnAchievementUpdated(GP_AchievementResult result)
    {
        if (ControllerBaseInitialized)
        {
            // This is for debug purposes only.
            if (!DebugHelper.IsDistributionBuild)
            {
                Debug.Log("[DBGID_46] OSIScoreANDController::OnAchievementUpdated(): " + result.response.ToString() + " / " + result.message);

                AndroidMessage.Create("OnAchievementUpdated", result.response.ToString() + " / " + result.message);
            }

            // Forwards the result to the score manager, which maps the online achievement ID to
            // the local one.
            OSScoreManager.OnAchievementReported(result.achievementId, result.message);
        }
    }

    /// <summary>
    /// Leaderboard results only produce debug output; nothing else reacts to them.
    /// </summary>
    private void OnScoreSubmited(GP_LeaderboardResult result)
    {
        if(ControllerBaseInitialized)
        {
            // This is for debug purposes only.
            if (!DebugHelper.IsDistributionBuild)
            {
                Debug.Log("[DBGID_46] OSIScoreANDController::OnAchievementUpdated(): " + result.response.ToString() + " / " + result.message);

                AndroidMessage.Create("OnAchievementUpdated", result.response.ToString() + " / " + result.message);
            }
        }
    }

    private void OnPlayerDisconnected()
    {
        // When the player is disconnected any pending/ongoing
        // operations need to be cleaned up. Calls for instance made
        // to the game server need to cancel with an error message
        // saying that the player got disconnected.
        if (!DebugHelper.IsDistributionBuild)
        {
            Debug.Log("[DBGID_46] OSIScoreANDController::OnPlayerDisconnected()");
        }       

        // Clearing the flag sends submit, reset and show-achievements to their not-signed-in
        // paths. The saved setting is turned off, so a later non-forced TryToConnect does nothing.
        ControllerBaseInitialized = false;

        // Revert to default settings
        DataManager.Instance.settings.ConnectToGoogle = false;
        DataManager.Instance.SaveConfigurationSettings();
    }

    private void OnPlayerConnected()
    {
        // Any code where you need the player to be
        // authenticated should go here.
        if (!DebugHelper.IsDistributionBuild)
        {
            Debug.Log("[DBGID_46] OSIScoreANDController::OnPlayerConnected()");
        }

        // One-shot handler: it detaches itself so the next TryToConnect can attach it afresh.
        GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;

        ControllerBaseInitialized = true;

        // Persisting true lets later non-forced TryToConnect calls reconnect automatically.
        DataManager.Instance.settings.ConnectToGoogle = true;
        DataManager.Instance.SaveConfigurationSettings();

        if (showAchievementsOnConnect)
        {
            // The flag is cleared before the call so the replayed ShowAchievements, now seeing the
            // controller ready, opens the UI instead of deferring again.
            showAchievementsOnConnect = false;
            ShowAchievements();
        }
    }

    private void OnConnectionResult(GooglePlayConnectionResult result)
    {
        // This is for debug purposes only.
        if (!DebugHelper.IsDistributionBuild)
        {
            Debug.Log("[DBGID_46] OSIScoreANDController::OnConnectionResult(): " + result.code.ToString());

            AndroidMessage.Create("OnConnectionResult", result.code.ToString());
        }
    }

    private void OnConnectionChange(GPConnectionState state)
    {
        // This is for debug purposes only.
        if (!DebugHelper.IsDistributionBuild)
        {
            Debug.Log("[DBGID_46] OSIScoreANDController::OnConnectionChange(): " + state.ToString());

            AndroidMessage.Create("OnConnectionChange", state.ToString());
        }

        switch (state)
        {
            case GPConnectionState.STATE_CONNECTED:
                break;
            case GPConnectionState.STATE_UNCONFIGURED:
            case GPConnectionState.STATE_DISCONNECTED:
                break;
        }

    }
}
