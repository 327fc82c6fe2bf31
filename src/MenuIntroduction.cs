/// <summary>
/// The first menu a new user should see. Introduction.
///
/// This class handles the introduction menu that appears when a
/// new profile is created. It starts a simple job to get the user
/// starts driving to get more fun named "introduction".
///
/// Maybe this class is soon deprecated with the implementation of
/// the tutorial module.
/// </summary>
public class MenuIntroduction : MenuBase
{
	/// <summary>
	/// The data of the continue button.
	/// </summary>
	public tk2dUIItem continueButton;

	/// <summary>
	/// Start this instance.
	/// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
    }

	/// <summary>
	/// Start this instance. Called from Unity.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		this.continueButton.OnClick += this.ClickedContinue;
	}

	/// <summary>
	/// Hardcoded first job to start playing.
	/// </summary>
	private void ClickedContinue()
	{
		// Fixed first job from city 0 to city 1 with cargo 0. The remaining values are passed in
		// JobData's constructor order.
		JobData myJob = new JobData(
			CityData.Get(0),
			CityData.Get(1),
			CargoData.Get(0),
			500f,
			0f,
			1,
			JobData.JobState.NONE,
			0f,
			0,
			0,
			0f);
		// The job is stored on the player before AcceptJob runs on it. The current city is set to
		// the job's start before driving mode opens.
		DataManager.Instance.playerData.currentJob = myJob;
		DataManager.Instance.playerData.currentJob.AcceptJob();
		DataManager.Instance.playerData.currentCity = myJob.startCity;
		this.menuManager.OpenMenu(MenuManager.MenuState.DRIVING_MODE, true);
	}
}
