using UnityEngine;

/// <summary>
/// The SMV main menu - here's also the start menu after the license check.
///
/// It contains also the following buttons to initialize the next menu:
/// - Garage and settings
/// - Driving mode
/// - Jobs
/// </summary>
public class MainMenu : MenuBase
{
	/// <summary>
	/// The data of the game settings menu.
	/// </summary>
	public tk2dUIItem settingsButton;

	/// <summary>
	/// The data of the shop menu.
	/// </summary>
	public tk2dUIItem shopButton;

	/// <summary>
	/// The data of the company menu.
	/// </summary>
	public tk2dUIItem companyButton;

	/// <summary>
	/// The data of the achievement menu.
	/// </summary>
	public tk2dUIItem achievementsButton;

	/// <summary>
	/// The data of the trucktrailershop menu.
	/// </summary>
	public tk2dUIItem truckTrailerShopButton;

	/// <summary>
	/// The data of the jobs menu.
	/// </summary>
	public tk2dUIItem jobsButton;

	/// <summary>
	/// The button to destroy all instances and return to the title screen.
	/// </summary>
	public tk2dUIItem selectProfilebutton;

	/// <summary>
	/// Credits button.
	/// </summary>
	public tk2dUIItem creditsButton;

	/// <summary>
	/// Help button.
	/// </summary>
	public tk2dUIItem helpButton;

	/// <summary>
	/// The inappbilling button
	/// </summary>
	public GUIButton iapButton;

	/// <summary>
	/// Start this instance. Called from Unity.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		// ClickBack compares this value with the manager's current state, so it must match the
		// state this menu is opened under.
		this.menuState = MenuManager.MenuState.MENU_MAIN_MENU;
		this.settingsButton.OnClick += this.ClickSettings;
		this.companyButton.OnClick += this.ClickCompany;
		this.truckTrailerShopButton.OnClick += this.ClickedTruckTrailerShop;
		this.helpButton.OnClick += this.ClickedHelp;
		this.achievementsButton.OnClick += this.ClickAchievements;
		this.jobsButton.OnClick += this.ClickJobs;
		this.selectProfilebutton.OnClick += this.ClickedSelectProfile;
		this.creditsButton.OnClick += this.ClickedCredits;
		// Map touch is off while this menu is open and back on when it closes, so touches on the
		// menu do not move the map behind it.
		this.OnOpen += this.DisableMapTouch;
		this.OnClose += this.EnableMapTouch;
		// The IAP button goes through ClickShop, so the shop stays behind the tutorial check.
		this.iapButton.OnClick += this.ClickShop;
	}

	/// <summary>
	/// Use the Android back button as a back button in the UI.
	/// </summary>
	private void Update()
	{
		// Checked every frame. ClickBack itself acts only when this menu is current, so presses
		// while a submenu is open do nothing here.
		if (MenuBase.IsAndroidBackButtonPressed())
		{
			// The back button will lead the user to the window before this menu.
			this.ClickBack();
		}
	}

	/// <summary>
	/// Sets the visibility of the buttons to the passed state.
	/// </summary>
	/// <param name="active">Determines the visibility state of the buttons.</param>
	/// <param name="autopulse">If set to <c>true</c> autopulse.</param>
	public void SetButtons(bool active, bool autopulse)
	{
		// Only these four buttons follow active. Settings, jobs, credits, help and profile buttons
		// keep their state.
		this.companyButton.gameObject.SetActive(active);
		this.achievementsButton.gameObject.SetActive(active);
		this.truckTrailerShopButton.gameObject.SetActive(active);
		this.iapButton.gameObject.SetActive(active);
	}

	/// <summary>
	/// Goes back to the driving mode -  this has to be exactly the last open menu at the fist startup.
	/// </summary>
	protected override void ClickBack()
	{
		// Acts only when this menu is the current state, so a back press meant for an open submenu
		// does not also leave the main menu.
		if (this.menuManager.state == this.menuState)
		{
			this.menuManager.OpenMenu(MenuManager.MenuState.MENU_GAME, true);
		}
	}

	/// <summary>
	/// Clicked the drive option.
	/// </summary>
	protected void ClickDrive()
	{
		this.menuManager.OpenMenu(MenuManager.MenuState.DRIVING_MODE, true);
	}

	/// <summary>
	/// Opens the Jobs Menu
	///
	/// The job path could be non selectable if there hasn't Jobs for the city.
	/// </summary>
	private void ClickJobs()
	{
        // The jobs button opens MENU_PLAYER; there is no separate jobs state.
        this.menuManager.OpenSubMenu(MenuManager.MenuState.MENU_PLAYER, MenuManager.MenuState.DEFAULT);
	}

	/// <summary>
	/// Clicks the settings.
	/// </summary>
	private void ClickSettings()
	{
		this.menuManager.OpenSubMenu(MenuManager.MenuState.MENU_SETTINGS, MenuManager.MenuState.DEFAULT);
	}

	/// <summary>
	/// Clicks the shop.
	/// </summary>
	private void ClickShop()
	{
		// The shop opens only once the tutorial state is COMPLETE. At every earlier state a popup
		// explains why instead.
		if (DataManager.Instance.playerData.tutorialState == PlayerData.TutorialState.COMPLETE)
		{
			this.menuManager.OpenSubMenu(MenuManager.MenuState.MENU_SHOP, MenuManager.MenuState.DEFAULT);
		}
		else
		{
			// Requires this menu to be run by a MenuManagerMain, otherwise the cast throws. The
			// popup is filled before its state is opened.
			PopupGenericMenu popup = ((MenuManagerMain)this.menuManager).genericPopup;
			popup.InitWithCenterButton(SmartLocalization.LanguageManager.Instance.GetTextValue("Notification.NoShopInTutorial.Headline"), SmartLocalization.LanguageManager.Instance.GetTextValue("Notification.NoShopInTutorial.Message"), SmartLocalization.LanguageManager.Instance.GetTextValue("Button.Ok"), false);
			this.menuManager.OpenSubMenu(MenuManager.MenuState.POPUP_GENERIC, MenuManager.MenuState.DEFAULT);
		}
	}

	/// <summary>
	/// Clicks the company.
	/// </summary>
	private void ClickCompany()
	{
		// The company menu opens first. The company notification follows it and is skipped once
		// alreadyDoneCompanyNotification is set.
		this.menuManager.OpenSubMenu(MenuManager.MenuState.MENU_COMPANY, MenuManager.MenuState.DEFAULT);

		// SMV notification
		if (!Notifications.alreadyDoneCompanyNotification)
		{
			Notifications.CompanySMVNotification();
		}
	}

	/// <summary>
	/// Clicked the truck trailer shop
	/// </summary>
	private void ClickedTruckTrailerShop()
	{
		this.menuManager.OpenSubMenu(MenuManager.MenuState.MENU_TRUCKSHOP, MenuManager.MenuState.DEFAULT);
	}

	/// <summary>
	/// Clicks the achievements.
	/// </summary>
	private void ClickAchievements()
	{
		// Achievements come from the platform score service, not from a menu state.
		OSServicesManager.Inst.ScoreManager.ShowAchievementsGUI();
	}

	/// <summary>
	/// Clicked the credits.
	/// </summary>
	private void ClickedCredits()
	{
		this.menuManager.OpenSubMenu(MenuManager.MenuState.MENU_CREDITS, MenuManager.MenuState.DEFAULT);
	}

	/// <summary>
	/// Asks the user whether to return to the title screen.
	/// </summary>
	private void ClickedSelectProfile()
	{
		Notifications.BackToTitleScreenNotification();
	}

    /// <summary>
    /// Clicks on help button
    /// </summary>
    public void ClickedHelp()
    {
        // The FAQ address is a localization entry, so each language can open its own page.
        Application.OpenURL(SmartLocalization.LanguageManager.Instance.GetTextValue("Menu.InGameMainMenu.FAQ.URL"));
    }

	/// <summary>
	/// Destroys all instances - Destroys everything - yes
	/// </summary>
	public void DestroyAllInstances()
	{
		DataManager.Destroy();
		CustomTime.Destroy();
		LoadingManager.Destroy();
		AIManager.Destroy();
		GameManager.Destroy();
		OSServicesManager.Destroy();
		AppInitializer.Destroy();
	}

	/// <summary>
	/// Tells the menu it has to open itself.
	/// </summary>
	public override void Open()
	{
		base.Open();
	}

	/// <summary>
	/// Enables the map touch.
	/// </summary>
	private void EnableMapTouch()
	{
		this.mapViewer.SetTouchEnabled(true);
	}

	/// <summary>
	/// Disables the map touch.
	/// </summary>
	private void DisableMapTouch()
	{
		this.mapViewer.SetTouchEnabled(false);
	}

	/// <summary>
	/// updates the elements displayed in the menu.
	/// </summary>
	public override void updateElement()
	{
		base.updateElement();
	}
}
