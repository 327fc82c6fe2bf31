// The host's scene builders: they create the objects that the Title and Game scene files would
// hold and set their serialized fields. Menus and popups start inactive. Tests use them too.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>Builds the game's two scenes.</summary>
public static class Scenes
{
	/// <summary>Registers the Title and Game builders with the engine.</summary>
	public static void Register()
	{
		// Program calls Register before Engine.Reset with "Title", so the names given here must
		// match the scene names passed to the engine.
		Engine.RegisterScene("Title", BuildTitle);
		Engine.RegisterScene("Game", BuildGame);
	}

	/// <summary>The title screen: start-up objects, profile slots, name input, licence check, loading screen.</summary>
	public static void BuildTitle()
	{
		// The root is created active so that its AppInitializer is woken and creates the shared
		// managers. Those managers are created once and kept across scene loads.
		GameObject root = Make("AppRoot", null);
		root.AddComponent<AppInitializer>();
		root.AddComponent<LocalizationInitializer>();
		// The default entry uses scale 1 and the German entry uses 0.9. Font gives both entries
		// font objects that carry only a name.
		FontSwitcher fonts = Make("FontSwitcher", null).AddComponent<FontSwitcher>();
		fonts.defaultFont = Font(null, "Latin", 1f);
		fonts.fonts = new FontSwitcher.FontEntry[] { Font("de", "Latin (German)", 0.9f) };
		Make("LicenseIntegration", null).AddComponent<LicenseIntegration>();

		// The title menu shows once the language is known: LanguageSupportEvent's events open it.
		MenuTitle title = Make("MenuTitle", null, false).AddComponent<MenuTitle>();
		// This object is captured by the language listeners below. It is also the send-message
		// target of the slot, delete, accept, abort and achievements buttons, so their clicks
		// reach the title menu's methods.
		GameObject menu = title.gameObject;
		Label("Headline", menu, "Menu.TitleMenu.Headline");
		// TextInfo has no locale key, so it gets no locale helper and its text starts empty.
		title.textInfo = Label("TextInfo", menu, null);
		title.profileButtons = new MenuTitle.ProfileButton[3];
		// Slot numbers are i + 1. For example, i = 0 builds Slot1 and Delete1, both with
		// ProfileNumber 1, sending OnClickStartGame and OnClickDeleteGame.
		for (int i = 0; i < 3; i++)
		{
			MenuTitle.ProfileButton slot = new MenuTitle.ProfileButton();
			slot.Button = Slot("Slot" + (i + 1), menu, i + 1, "OnClickStartGame", null);
			slot.DeleteButton = Slot("Delete" + (i + 1), menu, i + 1, "OnClickDeleteGame", "Menu.TitleMenu.Delete");
			// Host.Find needs activeInHierarchy, so "click Delete1" reports no active button until
			// something activates this object.
			slot.DeleteButton.gameObject.SetActive(false);
			title.profileButtons[i] = slot;
		}
		// The name input starts inactive. NamePrompt, NameInput, Accept and Abort are active
		// themselves but stay inactive in the hierarchy until this parent is activated.
		title.InputProfileName = Make("InputProfileName", menu, false);
		TitleMenuInputField nameInput = title.InputProfileName.AddComponent<TitleMenuInputField>();
		Make("NamePrompt", title.InputProfileName).AddComponent<UnityUILocaleHelper>().localeId = "Menu.TitleMenu.EnterName";
		nameInput.inputField = Make("NameInput", title.InputProfileName).AddComponent<InputField>();
		// Message points the Accept click at the menu object, not at the input object, so
		// OnClickAccept runs on the title menu.
		nameInput.acceptButton = Message(Button("Accept", title.InputProfileName, "Menu.TitleMenu.Accept"), menu, "OnClickAccept");
		Message(Button("Abort", title.InputProfileName, "Menu.TitleMenu.Abort"), menu, "OnClickAbortInput");
		GameObject close = Button("Close", menu, "Menu.TitleMenu.Close").gameObject;
		// Button has already added the tk2dUIItem that CloseApplicationOnClick requires, and its
		// Awake subscribes to that item's OnClick.
		title.closeButton = close.AddComponent<CloseApplicationOnClick>();
		Message(Button("Achievements", menu, "Menu.TitleMenu.Achievements"), menu, "OpenGooglePlayServices");

		// The loading screen is an inactive root, so its whole subtree is hidden until it is
		// activated.
		title.loaderGO = Make("LoadingScreen", null, false).AddComponent<LoadingScreenMenu>();
		Make("LoadingIndicator", title.loaderGO.gameObject).AddComponent<LoadingIndicator>();
		// Unlike the other labels, this one starts with the text "{0} ..." and its locale helper's
		// replaceMode is true.
		Label("LoadingLabel", title.loaderGO.gameObject, "Menu.Loading", "{0} ...", true);
		// Host.Click refuses buttons that are not under a PopupGenericMenu while a popup is found.
		// For this reason the popup's buttons are built as its children.
		title.genericPopup = Popup("Popup", null);

		title.menuLicense = Make("MenuLicense", null, false).AddComponent<MenuLicense>();
		// Both the license menu and its check popup start inactive; the check popup is a child of
		// the menu.
		title.menuLicense.licenseCheckPopUp = Make("LicenseCheck", title.menuLicense.gameObject, false).AddComponent<LicenseCheckPopUp>();
		Label("LicenseCheckLabel", title.menuLicense.licenseCheckPopUp.gameObject, "Menu.License.Checking");
		// A separate name gives this popup distinct child names, such as LicensePopupLeft instead
		// of PopupLeft.
		title.menuLicense.genericPopup = Popup("LicensePopup", null);

		LanguageSupportEvent languageEvent = Make("LanguageSupportEvent", null).AddComponent<LanguageSupportEvent>();
		// Both outcomes of the language check activate the title menu. That is the only place this
		// builder makes the menu active.
		Field<UnityEvent>(languageEvent, "onSystemLanguageSupported").AddListener(() => menu.SetActive(true));
		Field<UnityEvent>(languageEvent, "onSystemLanguageNotSupported").AddListener(() => menu.SetActive(true));
		// This listener is added after the activation listener on the same event, so it follows it
		// and the notification goes to an already active menu.
		Field<UnityEvent>(languageEvent, "onSystemLanguageNotSupported").AddListener(() => menu.SendMessage("LanguageNotSupportedNotification"));
	}

	/// <summary>The city map with its markers, the map's HUD and the game's menus.</summary>
	public static void BuildGame()
	{
		MapController controller = Make("Map", null).AddComponent<MapController>();
		// MapMenu is read from the map object right after MapController is added. It must exist
		// there by then, because this builder adds none itself.
		MapMenu map = controller.GetComponent<MapMenu>();
		// The array has CITIES.Count entries and index i is looked up as ID i, so IDs must run
		// from 0 to Count - 1. A gap would make Get return null and City would fail on data.ID.
		map.cities = new MapCity[CityData.CITIES.Count];
		for (int i = 0; i < map.cities.Length; i++)
		{
			map.cities[i] = City(map.gameObject, CityData.Get(i));
		}
		// The street details carry a Renderer, and DisableMapElementonZoom is given a
		// disableAtZoom of 4.
		GameObject streets = Make("StreetDetails", map.gameObject);
		streets.AddComponent<Renderer>();
		streets.AddComponent<DisableMapElementonZoom>().disableAtZoom = 4f;
		MapControllerButtons zoom = Make("ZoomButtons", null).AddComponent<MapControllerButtons>();
		zoom.buttonZoomIn = Button("ZoomIn", zoom.gameObject, "Button.ZoomIn");
		zoom.buttonZoomOut = Button("ZoomOut", zoom.gameObject, "Button.ZoomOut");
		// One root-level Drive button is shared. It is the driveButton of the game, settings,
		// new-profile and city menus, while the main menu and the introduction get null.
		tk2dUIItem drive = Button("Drive", null, "Button.Drive");
		// The manager's fields are only filled at the end of this method, once every menu and the
		// popup exist.
		MenuManagerMain manager = Make("MenuManager", null).AddComponent<MenuManagerMain>();

		MenuGame game = Menu<MenuGame>("MenuGame", MenuManager.MenuState.MENU_GAME, drive);
		game.mainMenuButton = Button("MainMenuButton", game.gameObject, "Menu.Game.MainMenu");
		game.selectHeadquarterHint = Label("SelectHeadquarterHint", game.gameObject, "Menu.Game.SelectHeadquarterHint").gameObject;
		// The headquarter hint starts hidden, like the city menu's driver hint below.
		game.selectHeadquarterHint.SetActive(false);

		MainMenu main = Menu<MainMenu>("MainMenu", MenuManager.MenuState.MENU_MAIN_MENU, null);
		Label("MainMenuHeadline", main.gameObject, "Menu.InGameMainMenu.Headline");
		main.settingsButton = Button("Settings", main.gameObject, "Menu.InGameMainMenu.Settings");
		main.companyButton = Button("Company", main.gameObject, "Menu.InGameMainMenu.Company");
		main.truckTrailerShopButton = Button("TruckShop", main.gameObject, "Menu.InGameMainMenu.TruckShop");
		main.jobsButton = Button("Jobs", main.gameObject, "Menu.InGameMainMenu.Jobs");
		main.shopButton = Button("Shop", main.gameObject, "Menu.InGameMainMenu.Shop");
		// The Shop object carries both a tk2dUIItem and a GUIButton, so one object backs both the
		// shop and the IAP fields.
		main.iapButton = main.shopButton.gameObject.AddComponent<GUIButton>();
		main.achievementsButton = Button("Achievements", main.gameObject, "Menu.InGameMainMenu.Achievements");
		main.creditsButton = Button("Credits", main.gameObject, "Menu.InGameMainMenu.Credits");
		main.helpButton = Button("Help", main.gameObject, "Menu.InGameMainMenu.Help");
		main.selectProfilebutton = Button("SelectProfile", main.gameObject, "Menu.InGameMainMenu.SelectProfile");

		MenuSettings settings = Menu<MenuSettings>("MenuSettings", MenuManager.MenuState.MENU_SETTINGS, drive);
		GameObject panel = settings.gameObject;
		Label("SettingsHeadline", panel, "Menu.Settings.Headline");
		settings.closeButton = Button("SettingsClose", panel, "Button.Close");
		settings.volumePin = Make("VolumePin", panel);
		settings.sfxPin = Make("SfxPin", panel);
		Label("SteeringLabel", panel, "Menu.Settings.Steering");
		// Each option is a button with an added tk2dSprite, which marks the chosen setting.
		settings.steeringArrows = Option("SteeringButtons", panel, "Menu.Settings.Steering.Buttons");
		settings.steeringTilt = Option("SteeringGyroscope", panel, "Menu.Settings.Steering.Gyroscope");
		settings.steeringSlider = Option("SteeringSlider", panel, "Menu.Settings.Steering.Slider");
		Label("GraphicsLabel", panel, "Menu.Settings.Graphics");
		settings.graphicsLow = Option("GraphicsLow", panel, "Menu.Settings.Graphics.Low");
		settings.graphicsMedium = Option("GraphicsMedium", panel, "Menu.Settings.Graphics.Medium");
		settings.graphicsHigh = Option("GraphicsHigh", panel, "Menu.Settings.Graphics.High");
		Label("ResolutionLabel", panel, "Menu.Settings.Resolution");
		// The resolution options have no locale key, so their label text is left to the menu.
		// GetComponentInChildren finds the single label child that Button created, because the
		// option object itself has no text mesh.
		settings.resolutionLow = Option("ResolutionLow", panel, null);
		settings.resolutionLabelLow = settings.resolutionLow.GetComponentInChildren<tk2dTextMesh>();
		settings.resolutionMedium = Option("ResolutionMedium", panel, null);
		settings.resolutionLabelMedium = settings.resolutionMedium.GetComponentInChildren<tk2dTextMesh>();
		settings.resolutionHigh = Option("ResolutionHigh", panel, null);
		settings.resolutionLabelHigh = settings.resolutionHigh.GetComponentInChildren<tk2dTextMesh>();
		Label("UnitsLabel", panel, "Menu.Settings.Units");
		settings.speedKm = Option("Kilometer", panel, "Menu.Settings.Units.Kilometer");
		settings.speedMile = Option("Mile", panel, "Menu.Settings.Units.Mile");
		settings.creditsButton = Button("SettingsCredits", panel, "Menu.Settings.Credits");

		MenuNewProfile company = Menu<MenuNewProfile>("MenuNewProfile", MenuManager.MenuState.MENU_NEW_PROFILE, drive);
		Label("CompanyHeadline", company.gameObject, "Menu.CreateProfile.Headline");
		Make("CompanyPrompt", company.gameObject).AddComponent<UnityUILocaleHelper>().localeId = "Menu.CreateProfile.Placeholder";
		company.inputCompanyName = Make("CompanyName", company.gameObject).AddComponent<InputField>();
		company.suggest = Button("Suggest", company.gameObject, "Menu.CreateProfile.Suggest");
		company.continueButton = Button("Continue", company.gameObject, "Menu.CreateProfile.Continue");

		MenuIntroduction introduction = Menu<MenuIntroduction>("MenuIntroduction", MenuManager.MenuState.MENU_INTRODUCTION, null);
		Label("IntroductionHeadline", introduction.gameObject, "Menu.Introduction.Headline");
		Label("IntroductionText", introduction.gameObject, "Menu.Introduction.Text");
		introduction.continueButton = Button("IntroContinue", introduction.gameObject, "Menu.Introduction.Continue");

		MenuCity city = Menu<MenuCity>("MenuCity", MenuManager.MenuState.MENU_CITY, drive);
		city.cityName = Label("CityName", city.gameObject, null);
		Label("GaragePriceLabel", city.gameObject, "Menu.City.GaragePrice");
		city.garagePrice = Label("GaragePrice", city.gameObject, null);
		city.driverAvailableHint = Label("DriverAvailableHint", city.gameObject, "Menu.City.DriverAvailableHint").gameObject;
		city.driverAvailableHint.SetActive(false);

		// This popup reuses the name "Popup" and thus the same child names as the title scene's
		// popup.
		PopupGenericMenu popup = Popup("Popup", null);
		MapInteractionButton interaction = Make("MapInteractionButton", null, false).AddComponent<MapInteractionButton>();
		interaction.button = Button("Confirm", interaction.gameObject, null);
		// The Confirm button's label is stored so that the interaction button's text can be set.
		interaction.label = interaction.button.GetComponentInChildren<tk2dTextMesh>();

		manager.genericPopup = popup;
		manager.newProfileMenu = company;
		manager.mapInteractionButton = interaction;
		manager.cityMenu = city;
		manager.gameMenu = game;
		// The menus array has seven entries, the generic popup last. The hint objects and the
		// interaction button are not menus.
		manager.menus = new MenuBase[] { game, main, settings, company, introduction, city, popup };
	}

	/// <summary>A city marker with its bubble, labels, states and pin.</summary>
	private static MapCity City(GameObject map, CityData data)
	{
		// Each marker is named after its ID, for example "City0". Its unlocked state object is
		// named after the key name, so "click Hamburg" taps that state's button.
		MapCity city = Make("City" + data.ID, map).AddComponent<MapCity>();
		city.cityData = data;
		city.headquarterBubble = Make("HeadquarterBubble", city.gameObject);
		city.headquarterPicture = Make("HeadquarterPicture", city.headquarterBubble).AddComponent<tk2dSlicedSprite>();
		// The choose button's name includes the key name, so it is unique per city.
		// HeadquarterLabel, Label and the other child names repeat across cities, and Host.Find
		// returns the first active match in Engine.AllObjects.
		city.chooseHeadquarterButton = Button("ChooseHeadquarter" + data.name, city.headquarterBubble, "Button.Confirm");
		city.headquarterLabel = Label("HeadquarterLabel", city.headquarterBubble, null);
		city.headquarterDescr = Label("HeadquarterDescription", city.headquarterBubble, null);
		city.citySelectMarker = Make("SelectMarker", city.gameObject);
		city.label = Label("Label", city.gameObject, null);
		// The single outline is a label nested under the city label.
		city.labelOutlines = new tk2dTextMesh[] { Label("Outline", city.label.gameObject, null) };
		city.stateUnlocked = Make(data.name, city.gameObject).AddComponent<tk2dUIItem>();
		city.stateUnlocked.gameObject.AddComponent<tk2dSprite>();
		city.stateLocked = Make("Locked", city.gameObject);
		// The locked state shows the sprite set here, while the unlocked state gets a tk2dSprite
		// with no sprite set.
		city.stateLocked.AddComponent<tk2dSprite>().SetSprite("map_city_locked_marker");
		city.mapPin = Make("MapPin", city.gameObject);
		return city;
	}

	/// <summary>An inactive menu in the given state.</summary>
	private static T Menu<T>(string name, MenuManager.MenuState state, tk2dUIItem drive) where T : MenuBase
	{
		// Menus are inactive roots, so every child stays hidden until the menu object is
		// activated.
		T menu = Make(name, null, false).AddComponent<T>();
		menu.menuState = state;
		menu.driveButton = drive;
		return menu;
	}

	/// <summary>An inactive generic popup with its texts and three buttons, named after the popup.</summary>
	private static PopupGenericMenu Popup(string name, GameObject parent)
	{
		// Child names are prefixed with the popup's name. For example, "Popup" gives
		// PopupHeadline, PopupText, PopupCenter, PopupLeft and PopupRight.
		PopupGenericMenu popup = Make(name, parent, false).AddComponent<PopupGenericMenu>();
		popup.menuState = MenuManager.MenuState.POPUP_GENERIC;
		popup.headline = Label(name + "Headline", popup.gameObject, null);
		popup.text = Label(name + "Text", popup.gameObject, null);
		popup.centerButton = Button(name + "Center", popup.gameObject, null);
		// Each button label is the child that Button created, named after the button plus "Label",
		// for example PopupCenterLabel.
		popup.centerLabel = popup.centerButton.GetComponentInChildren<tk2dTextMesh>();
		popup.leftButton = Button(name + "Left", popup.gameObject, null);
		popup.leftLabel = popup.leftButton.GetComponentInChildren<tk2dTextMesh>();
		popup.rightButton = Button(name + "Right", popup.gameObject, null);
		popup.rightLabel = popup.rightButton.GetComponentInChildren<tk2dTextMesh>();
		return popup;
	}

	/// <summary>A profile slot or delete button that sends its click to the title menu.</summary>
	private static ProfileID Slot(string name, GameObject menu, int number, string method, string localeId)
	{
		// The button and its message target are set up before ProfileID is added. The ProfileID's
		// label is the button's label child.
		tk2dUIItem button = Message(Button(name, menu, localeId), menu, method);
		ProfileID id = button.gameObject.AddComponent<ProfileID>();
		id.ProfileNumber = number;
		id.label = button.GetComponentInChildren<tk2dTextMesh>();
		return id;
	}

	/// <summary>A settings option: a button whose sprite marks the choice.</summary>
	private static tk2dUIItem Option(string name, GameObject parent, string localeId)
	{
		tk2dUIItem button = Button(name, parent, localeId);
		button.gameObject.AddComponent<tk2dSprite>();
		return button;
	}

	/// <summary>A button with a label child, localized when a key is given.</summary>
	private static tk2dUIItem Button(string name, GameObject parent, string localeId)
	{
		// Every button gets exactly one label child named after the button plus "Label". For
		// example, "Accept" gives "AcceptLabel". With a null key the label stays plain text.
		tk2dUIItem button = Make(name, parent).AddComponent<tk2dUIItem>();
		Label(name + "Label", button.gameObject, localeId);
		return button;
	}

	/// <summary>Points a button's click message at a method of the target.</summary>
	private static tk2dUIItem Message(tk2dUIItem button, GameObject target, string method)
	{
		// The target and method name are only assigned here; which method runs depends on the
		// target's components.
		button.sendMessageTarget = target;
		button.SendMessageOnClickMethodName = method;
		return button;
	}

	/// <summary>A text mesh that takes the font of the language, localized when a key is given.</summary>
	private static tk2dTextMesh Label(string name, GameObject parent, string localeId, string text = "", bool replace = false)
	{
		GameObject gameObject = Make(name, parent);
		tk2dTextMesh mesh = gameObject.AddComponent<tk2dTextMesh>();
		mesh.text = text;
		// Every label gets a font switch subscriber, including labels without a locale key.
		gameObject.AddComponent<Tk2dFontSwitchSubscriber>();
		if (localeId != null)
		{
			// Only keyed labels get a locale helper. Each helper lists "de" as its only squeeze
			// language.
			Tk2dTextMeshLocaleHelper helper = gameObject.AddComponent<Tk2dTextMeshLocaleHelper>();
			helper.localeId = localeId;
			helper.replaceMode = replace;
			helper.squeezeLanguages = new string[] { "de" };
		}
		return mesh;
	}

	/// <summary>A font entry with placeholder fonts.</summary>
	private static FontSwitcher.FontEntry Font(string language, string name, float scale)
	{
		// The language code is left null for the default font, and both font objects carry only
		// the given name.
		FontSwitcher.FontEntry entry = new FontSwitcher.FontEntry();
		entry.languageCode = language;
		entry.fontData = new tk2dFontData { name = name };
		entry.unityUIFont = new Font { name = name };
		entry.textScale = scale;
		return entry;
	}

	/// <summary>A new object under the parent.</summary>
	private static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		if (parent != null)
		{
			// The parent is set before SetActive. Deactivating a root keeps its children's
			// activeSelf true, but Host.Show stops at the inactive root and so hides the whole
			// subtree.
			gameObject.transform.parent = parent.transform;
		}
		gameObject.SetActive(active);
		return gameObject;
	}

	/// <summary>A private serialized field, read as the scene file would set it.</summary>
	private static T Field<T>(object target, string name)
	{
		// The field is found on the target's runtime type, public or not. A wrong name makes
		// GetField return null, and GetValue then throws a NullReferenceException.
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}
}
