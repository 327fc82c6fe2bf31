using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The tutorial and game notifications of the game scene. Each shows the generic popup of the
/// scene's MenuManagerMain with its localized texts (Notification.&lt;Name&gt;.Headline and
/// .Message) and remembers, where it has a flag, that it was shown.
/// </summary>
public static class Notifications
{
	/// <summary>
	/// True once the company notification was shown.
	/// </summary>
	public static bool alreadyDoneCompanyNotification;

	/// <summary>
	/// True once the welcome notification was shown.
	/// </summary>
	public static bool AlreadyDoneWelcomeNotification;

	/// <summary>
	/// True once the notification that explains the city on the map was shown.
	/// </summary>
	public static bool AlreadyDoneExplainMapCityNotification;

	/// <summary>
	/// True once the notification that a driver is available was shown.
	/// </summary>
	public static bool AlreadyDoneDriverAvailableNotification;

	/// <summary>
	/// True once the garage notification was shown.
	/// </summary>
	public static bool alreadyDoneGarageNotification;

	/// <summary>
	/// Explains the company menu.
	/// </summary>
	public static void CompanySMVNotification()
	{
		Notifications.ShowCenterPopup("CompanySMV");
		Notifications.alreadyDoneCompanyNotification = true;
	}

	/// <summary>
	/// Welcomes a new player. Its OK closes the popup and opens the introduction.
	/// </summary>
	public static void TutorialWelcomeNotification()
	{
		MenuManagerMain menuManager = Notifications.ShowCenterPopup("TutorialWelcome");
		menuManager.genericPopup.OnCenter = Notifications.ClosedWelcome;
		Notifications.AlreadyDoneWelcomeNotification = true;
	}

	/// <summary>
	/// Explains the city on the map.
	/// </summary>
	public static void TutorialSMVExplainMapCityNotification()
	{
		Notifications.ShowCenterPopup("TutorialSMVExplainMapCity");
		Notifications.AlreadyDoneExplainMapCityNotification = true;
	}

	/// <summary>
	/// Asks the player to select the headquarter and shows the HUD's hint to it.
	/// </summary>
	public static void TutorialSMVSelectHeadquarterNotification()
	{
		MenuManagerMain menuManager = Notifications.ShowCenterPopup("TutorialSMVSelectHeadquarter");
		menuManager.gameMenu.EnterModeTutorialSMVSelectHeadquarter();
	}

	/// <summary>
	/// Tells the player that the name is missing.
	/// </summary>
	public static void ForgotToInsertNameNotification()
	{
		Notifications.ShowCenterPopup("ForgotToInsertName");
	}

	/// <summary>
	/// Asks whether to return to the title screen. Yes saves the game, destroys all instances and
	/// loads the title scene; No closes the popup.
	/// </summary>
	public static void BackToTitleScreenNotification()
	{
		MenuManagerMain menuManager = Object.FindObjectOfType<MenuManagerMain>();
		PopupGenericMenu popup = menuManager.genericPopup;
		popup.InitWithLeftRightButtons(LanguageManager.Instance.GetTextValue("Notification.BackToTitleScreen.Headline"), LanguageManager.Instance.GetTextValue("Notification.BackToTitleScreen.Message"), LanguageManager.Instance.GetTextValue("Button.Yes"), LanguageManager.Instance.GetTextValue("Button.No"), false);
		popup.OnLeft = Notifications.ConfirmedBackToTitleScreen;
		popup.OnRight = popup.Close;
		menuManager.OpenSubMenu(MenuManager.MenuState.POPUP_GENERIC, MenuManager.MenuState.DEFAULT);
	}

	/// <summary>
	/// Shows the generic popup with a notification's texts and an OK button that closes it.
	/// </summary>
	/// <param name="name">The notification's name in its language keys.</param>
	/// <returns>The scene's menu manager.</returns>
	private static MenuManagerMain ShowCenterPopup(string name)
	{
		MenuManagerMain menuManager = Object.FindObjectOfType<MenuManagerMain>();
		menuManager.genericPopup.InitWithCenterButton(LanguageManager.Instance.GetTextValue("Notification." + name + ".Headline"), LanguageManager.Instance.GetTextValue("Notification." + name + ".Message"), LanguageManager.Instance.GetTextValue("Button.Ok"), false);
		menuManager.OpenSubMenu(MenuManager.MenuState.POPUP_GENERIC, MenuManager.MenuState.DEFAULT);
		return menuManager;
	}

	/// <summary>
	/// Closes the welcome popup and opens the introduction.
	/// </summary>
	private static void ClosedWelcome()
	{
		MenuManagerMain menuManager = Object.FindObjectOfType<MenuManagerMain>();
		menuManager.genericPopup.Close();
		menuManager.OpenSubMenu(MenuManager.MenuState.MENU_INTRODUCTION, MenuManager.MenuState.DEFAULT);
	}

	/// <summary>
	/// Saves the game, destroys all instances and loads the title scene.
	/// </summary>
	private static void ConfirmedBackToTitleScreen()
	{
		DataManager.Instance.SaveCurrentGame(false);
		Object.FindObjectOfType<MainMenu>().DestroyAllInstances();
		SceneManager.LoadScene("Title");
	}
}
