/// <summary>
/// Score service contract: leaderboard and achievement display, achievement reset and submission,
/// and sign-in, on top of the controller base's event lifecycle.
/// </summary>
public abstract class OSIScoreBase : OSIControllerBase
{
    protected OSIScoreBase() { }

    public abstract void ShowLeaderboards();

    public abstract void ShowAchievements();
    public abstract void ResetAchievements();

    public abstract void SubmitAchievement(string id, float percent);

    public abstract void TryToConnect(bool force = false);
}
