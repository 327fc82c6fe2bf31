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

	/// <summary>
	/// Opens a menu state. Choosing a headquarter has no menu of its own here: entering it shows
	/// the markers of the tutorial state again, as after the back key from the company menu.
	/// </summary>
	/// <param name="state">The state to open.</param>
	/// <param name="closeOthers">Whether the open menus close first.</param>
	public override void OpenMenu(MenuManager.MenuState state, bool closeOthers)
	{
		base.OpenMenu(state, closeOthers);
		if (state == MenuManager.MenuState.MENU_CHOOSE_HEADQUARTER)
		{
			UnityEngine.Object.FindObjectOfType<MapMenu>().UpdateMap();
		}
	}
}
