using UnityEngine;

/// <summary>
/// The map's HUD. Its main menu button (and the back key) opens the main menu.
/// </summary>
public class MenuGame : MenuBase
{
	/// <summary>
	/// The button that opens the main menu.
	/// </summary>
	public tk2dUIItem mainMenuButton;

	/// <summary>
	/// The hint that points the player to the headquarter during the tutorial.
	/// </summary>
	public GameObject selectHeadquarterHint;

	/// <summary>
	/// Wires the main menu button and hides the hint.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		this.menuState = MenuManager.MenuState.MENU_GAME;
		this.mainMenuButton.OnClick += this.ClickedMainMenu;
		this.selectHeadquarterHint.SetActive(false);
	}

	/// <summary>
	/// Shows the hint that points the player to the headquarter.
	/// </summary>
	public void EnterModeTutorialSMVSelectHeadquarter()
	{
		this.selectHeadquarterHint.SetActive(true);
	}

	/// <summary>
	/// Hides the hint that points the player to the headquarter.
	/// </summary>
	public void ExitModeTutorialSMVSelectHeadquarter()
	{
		this.selectHeadquarterHint.SetActive(false);
	}

	/// <summary>
	/// The back key on the HUD opens the main menu.
	/// </summary>
	protected override void ClickBack()
	{
		this.ClickedMainMenu();
	}

	/// <summary>
	/// Opens the main menu in place of the HUD.
	/// </summary>
	private void ClickedMainMenu()
	{
		this.menuManager.OpenMenu(MenuManager.MenuState.MENU_MAIN_MENU, true);
	}
}
