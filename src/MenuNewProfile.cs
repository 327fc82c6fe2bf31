using UnityEngine;

/// <summary>
/// Takes care of the above displayed menu when a new profile
/// is created.
/// </summary>
public class MenuNewProfile : MenuBase
{
	/// <summary>
	/// Holds the maximum possible prefix count.
	/// </summary>
	public const int MAXIMUM_PREFIX_COUNT = 7;

	/// <summary>
	/// Holds the maximum possible suffix count.
	/// </summary>
	public const int MAXIMUM_AFFIX_COUNT = 7;

	/// <summary>
	/// Holds the localizable prefix string.
	/// </summary>
	public const string PREFIX_KEY_NAME = "Menu.CreateProfile.Prefix";

	/// <summary>
	/// Holds the localizable affix string.
	/// </summary>
	public const string AFFIX_KEY_NAME = "Menu.CreateProfile.Affix";

	/// <summary>
	/// The data of the continue button.
	/// </summary>
	public tk2dUIItem continueButton;

	/// <summary>
	/// The suggest button.
	/// </summary>
	public tk2dUIItem suggest;

	/// <summary>
	/// Input field for company name.
	/// </summary>
	public UnityEngine.UI.InputField inputCompanyName;

	/// <summary>
	/// Holds the city candidate which quality as HQ.
	/// </summary>
	private CityData headquarterCandidate;

	/// <summary>
	/// The pin of the city which is the current HQ candidate.
	/// </summary>
	private MapCity headquarterCandidatePin;

	/// <summary>
	/// Gets or sets the city candidate which quality as HQ.
	/// </summary>
	public MapCity HeadquarterCandidate
	{
		get
		{
			return this.headquarterCandidatePin;
		}

		set
		{
			// A null value is ignored, so this setter never clears the candidate. ClickBack clears
			// both fields directly.
			if (value != null)
			{
				// Pin and CityData are stored together so Init, ClickedContinue and the getter
				// refer to the same city.
				this.headquarterCandidate = value.data;
				this.headquarterCandidatePin = value;
			}
		}
	}

	/// <summary>
	/// Start this instance. Called from Unity.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		this.menuState = MenuManager.MenuState.MENU_NEW_PROFILE;
		this.continueButton.OnClick += this.ClickedContinue;
		this.suggest.OnClick += this.ClickedSuggest;
		this.menuType = MenuBase.MenuType.RIGHTSIDE;
		// Requires HeadquarterCandidate to be set before Init; a null pin throws here.
		mapViewer.SetCameraTarget(this.headquarterCandidatePin.position);
	}

	/// <summary>
	/// Tells the menu it has to open itself.
	/// Disables driving button for as long as we don't have a headquarter
	/// and a profile name!
	/// </summary>
	public override void Open()
	{
		base.Open();
		// Driving stays hidden until ClickedContinue has created the profile.
		this.driveButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Use the Android back button as a back button in the UI.
	/// Goes back to the headquarter selection menu if pressed.
	/// </summary>
	protected void Update()
	{
		// Acts only when this menu is current, so a back press in an overlay does not leave
		// profile creation.
		if (MenuBase.IsAndroidBackButtonPressed() && this.menuManager.state == this.menuState)
		{
			// The back button will lead the user back to the headquarter selection.
			this.ClickBack();
		}
	}

	/// <summary>
	/// Checks if a profile exists or not.
	/// </summary>
	/// <param name="textField">Tk2dUITextInput assigned via callback - if any.</param>
	private void CheckProfileForm(tk2dUITextInput textField = null)
	{
	}

	/// <summary>
	/// Clicked the suggest.
	/// </summary>
	private void ClickedSuggest()
	{
		// Pick up prefix and affix from database.
		int prefix = Random.Range(1, MenuNewProfile.MAXIMUM_PREFIX_COUNT + 1);
		// Integer Random.Range excludes the upper bound, so both draws fall in 1..7. The keys used
		// run from "Menu.CreateProfile.Prefix1" to "...Prefix7".
		int affix = Random.Range(1, MenuNewProfile.MAXIMUM_AFFIX_COUNT + 1);

		string prefixLocalized = SmartLocalization.LanguageManager.Instance.GetTextValue(MenuNewProfile.PREFIX_KEY_NAME + prefix);
		string affixLocalized = SmartLocalization.LanguageManager.Instance.GetTextValue(MenuNewProfile.AFFIX_KEY_NAME + affix);

		// A missing key is only logged. Concatenating null gives an empty part, so the name then
		// starts or ends with a space.
		if (prefixLocalized == null)
		{
			Debug.LogError(MenuNewProfile.PREFIX_KEY_NAME + prefix + " does not exist in the LanguageManager!");
		}

		if (affixLocalized == null)
		{
			Debug.LogError(MenuNewProfile.AFFIX_KEY_NAME + affix + " does not exist in the LanguageManager!");
		}

		this.inputCompanyName.text = prefixLocalized + " " + affixLocalized;

		this.CheckProfileForm();
	}

	/// <summary>
	/// Clicked the continue.
	/// </summary>
	private void ClickedContinue()
	{
        // Only an empty field is refused; whitespace counts as a name.
        if (this.inputCompanyName.text.Length > 0)
        {
            // The headquarter is built and unlocked and the truck placed there before the profile
            // is created and saved. The city's 2D position becomes the truck's x and z, with y at
            // 0.
            GarageData.BuildHeadquarter(this.headquarterCandidate);

            this.headquarterCandidate.unlocked = true;
            DataManager.Instance.playerData.truckPosition = new Vector3(this.headquarterCandidate.position.x, 0, this.headquarterCandidate.position.y);

            LoadingManager.Instance.currentState = LoadingManager.LoadState.STREETMAP;
            DataManager.Instance.playerData.isInGarage = true;
            DataManager.Instance.playerData.currentCity = this.headquarterCandidate;
            
            PlayerData.CreateProfile(this.inputCompanyName.text);

            // Save current profile to load all settings for the CITY
            DataManager.Instance.SaveCurrentGame(false);
            this.mapViewer.UpdateMap();
            this.driveButton.gameObject.SetActive(true);

            // In the beginning you were not in the city with your truck. So there should not
            // be any cash decreasing.
            DataManager.Instance.playerData.weeklyBill.lastBillTime = Time.realtimeSinceStartup;
            
            this.menuManager.OpenMenu(MenuManager.MenuState.MENU_GAME, true);
            // New players get the welcome notification; otherwise the headquarter tutorial
            // notification is shown.
            if (!Notifications.AlreadyDoneWelcomeNotification)
            {
                Notifications.TutorialWelcomeNotification();
            }
            else
            {
                Notifications.TutorialSMVSelectHeadquarterNotification();
            }
        }
        else
        {
            // When the system language is unsupported, an empty name becomes "TruckCompany" and
            // the method runs again. That call takes the first branch, so it recurses only once.
            if (SmartLocalization.LanguageManager.Instance.GetSupportedSystemLanguage() == null)
            {
                this.inputCompanyName.text = "TruckCompany";

                this.ClickedContinue();
            }
            else
            {
                Notifications.ForgotToInsertNameNotification();
            }
        }
	}

	/// <summary>
	/// Clicks the back.
	/// </summary>
	protected override void ClickBack()
	{
		if (this.menuManager.state == this.menuState)
		{
			// Both candidate fields are cleared and the tutorial returns to the headquarter step,
			// so the selection menu starts fresh.
			this.headquarterCandidate = null;
			this.headquarterCandidatePin = null;
			DataManager.Instance.playerData.tutorialState = PlayerData.TutorialState.HEADQUARTER;
			this.menuManager.OpenMenu(MenuManager.MenuState.MENU_CHOOSE_HEADQUARTER, true);
		}
	}

	/// <summary>
	/// Update the text elements.
	/// </summary>
	public override void updateElement()
	{
		base.updateElement();
		this.CheckProfileForm();
	}
}
