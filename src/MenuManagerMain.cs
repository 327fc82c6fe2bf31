/// <summary>
/// The menu manager of the game scene. It holds the menus that other code reaches through it and
/// opens the first menu: choosing the headquarter while the profile has none, else the map's HUD.
/// </summary>
public class MenuManagerMain : MenuManager
{
	/// <summary>
	/// The generic popup.
	/// </summary>
	public PopupGenericMenu genericPopup;

	/// <summary>
	/// The menu that names the company of a new profile.
	/// </summary>
	public MenuNewProfile newProfileMenu;

	/// <summary>
	/// The button on the map that confirms the chosen headquarter.
	/// </summary>
	public MapInteractionButton mapInteractionButton;

	/// <summary>
	/// The city menu.
	/// </summary>
	public MenuCity cityMenu;

	/// <summary>
	/// The map's HUD.
	/// </summary>
	public MenuGame gameMenu;

	/// <summary>
	/// A profile without a headquarter is in the headquarter step of the tutorial. Set here, before
	/// the map's Start inits the city markers.
	/// </summary>
	private void Awake()
	{
		if (GarageData.GetHeadquarter() == null)
		{
			DataManager.Instance.playerData.tutorialState = PlayerData.TutorialState.HEADQUARTER;
		}
	}

	/// <summary>
	/// Opens the first menu of the game scene.
	/// </summary>
	private void Start()
	{
		if (GarageData.GetHeadquarter() == null)
		{
			this.OpenMenu(MenuManager.MenuState.MENU_CHOOSE_HEADQUARTER, true);
		}
		else
		{
			this.OpenMenu(MenuManager.MenuState.MENU_GAME, true);
		}
	}
}
