// One test a job of shared/JOBS.md, then the rules and branches those jobs rest on. All in one
// class: the engine and the game hold static state, so the tests run one after another.
using System.Linq;
using System.Reflection;
using SmartLocalization;
using UnityEngine;
using Xunit;

/// <summary>The jobs, played through the host's scenes.</summary>
public class JobTests
{
	/// <summary>
	/// Slot 1 has no saved profile, so its label shows New game and it gets no delete button. Slot
	/// 2 is seeded with the name Bob, so it shows that name and a delete button.
	/// ResumeLoadsTheSavedProfile shows that the tuple's third value becomes the headquarter's city
	/// ID.
	/// </summary>
	[Fact]
	public void SlotsShowSavedNamesOrNewGameWithoutDelete()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Assert.Equal("New game", Play.Text("Slot1Label"));
		Assert.Equal("Bob", Play.Text("Slot2Label"));
		Assert.False(Play.Shown("Delete1"));
		Assert.True(Play.Shown("Delete2"));
		Assert.False(Play.Shown("MenuLicense"));
	}

	/// <summary>
	/// With no saved profile the licence popup stays up and its centre button reads Quit. A tap on
	/// a slot then opens no name input, and only Quit ends the run.
	/// </summary>
	[Fact]
	public void LicenceCheckRefusesWithEmptySlotsAndQuitEnds()
	{
		Play.Title("en-US");
		Assert.Equal("Quit", Play.Text("LicensePopupCenterLabel"));
		Play.Do("click Slot1");
		Assert.False(Play.Shown("InputProfileName"));
		Play.Do("click LicensePopupCenter");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void NewGameFiltersTheNameAndLoadsTheGameScene()
	{
		Play.Title("en-US", (2, "Bob", 1));
		// Each typed character passes the name field's onValidateInput. The assertion below shows
		// that the sun symbol in An☀na comes out as a space, giving An na.
		Play.Do("click Slot1", "type NameInput An☀na", "click Accept");
		Assert.Equal("Graphics", Play.Text("PopupHeadline"));
		Host.Click("PopupCenter");
		// SceneManager.LoadScene only loads at the end of the frame, so the loading screen is
		// still up here, and the game scene exists only after RunFrame.
		Assert.True(Play.Shown("LoadingScreen"));
		Engine.RunFrame();
		Assert.Equal("An na", DataManager.Instance.playerData.name);
		Assert.Equal(MenuManager.MenuState.MENU_CHOOSE_HEADQUARTER, Play.State);
	}

	/// <summary>
	/// With en-US an empty name raises the Name missing popup, and Abort returns to the slot list.
	/// With an empty culture the empty name is accepted and named after the slot number, so slot 3
	/// gives Trucker 3.
	/// </summary>
	[Fact]
	public void EmptyNameAsksOrNamesTheTruckerAndAbortBringsSlotsBack()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Play.Do("click Slot3", "click Accept");
		Assert.Equal("Name missing", Play.Text("PopupHeadline"));
		Play.Do("click PopupCenter", "click Abort");
		Assert.True(Play.Shown("Slot3"));
		Play.Title("", (2, "Bob", 1));
		// An empty culture first raises the Language popup (see
		// LanguageComesFromTheMachineUnlessForced), which is answered before the slot is used.
		Play.Do("click PopupLeft", "click Slot3", "click Accept", "click PopupCenter");
		Assert.Equal("Trucker 3", DataManager.Instance.playerData.name);
	}

	/// <summary>
	/// Resuming slot 2 goes straight to MENU_GAME, with the company name built from the profile
	/// name and headquarter city 1.
	/// </summary>
	[Fact]
	public void ResumeLoadsTheSavedProfile()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Play.Do("click Slot2");
		Assert.Equal("Bob Haulage", DataManager.Instance.playerData.companyName);
		Assert.Equal(1, GarageData.GetHeadquarter().city.ID);
		Assert.Equal(MenuManager.MenuState.MENU_GAME, Play.State);
	}

	/// <summary>
	/// PopupRight turns the request down and leaves the slot as it was. Only a second request,
	/// answered with PopupLeft, empties slot 2, after which its profile name reads back as empty.
	/// </summary>
	[Fact]
	public void DeleteAsksAndOnlyYesClearsTheSlot()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Play.Do("click Delete2");
		Assert.Equal("Delete the profile \"Bob\"?", Play.Text("PopupText"));
		Play.Do("click PopupRight", "click Delete2", "click PopupLeft");
		Assert.Equal("New game", Play.Text("Slot2Label"));
		Assert.Equal(string.Empty, DataManager.Instance.CheckForProfileName(2));
	}

	/// <summary>
	/// Escape is the Android back key. The first back only leaves the name entry and keeps the
	/// program running; a second back on the slot list quits, and so does Close.
	/// </summary>
	[Fact]
	public void CloseButtonAndBackKeyQuit()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Play.Do("click Slot1", "back");
		Assert.False(Engine.QuitRequested);
		Play.Do("back");
		Assert.True(Engine.QuitRequested);
		Play.Title("en-US", (2, "Bob", 1));
		Play.Do("click Close");
		Assert.True(Engine.QuitRequested);
	}

	/// <summary>
	/// While naming the company (MENU_NEW_PROFILE) the camera target's y is 8, and Hamburg offers
	/// no tap item. Back returns to choosing, where Hamburg can be tapped again.
	/// </summary>
	[Fact]
	public void HeadquarterIsChosenAndBackReturnsToChoosing()
	{
		Play.NewCompany("en-US");
		Assert.Equal(MenuManager.MenuState.MENU_NEW_PROFILE, Play.State);
		Assert.Equal(8f, Object.FindObjectOfType<MapMenu>().cameraTarget.y);
		Assert.Null(Host.Find<tk2dUIItem>("Hamburg"));
		Play.Do("back");
		Assert.Equal(MenuManager.MenuState.MENU_CHOOSE_HEADQUARTER, Play.State);
		Assert.NotNull(Host.Find<tk2dUIItem>("Hamburg"));
	}

	/// <summary>
	/// Continue with no name raises Name missing. Suggest must then produce one of the 49 pairs of
	/// a prefix 1 to 7 and an affix 1 to 7, joined by a space.
	/// </summary>
	[Fact]
	public void CompanyIsFoundedWithWelcomeAndIntroduction()
	{
		Play.NewCompany("en-US");
		Play.Do("click Continue");
		Assert.Equal("Name missing", Play.Text("PopupHeadline"));
		Play.Do("click PopupCenter", "click Suggest");
		string name = Host.Find<UnityEngine.UI.InputField>("CompanyName").text;
		Assert.Contains(name, Enumerable.Range(1, 7).SelectMany(p => Enumerable.Range(1, 7).Select(a => LanguageManager.Instance.GetTextValue("Menu.CreateProfile.Prefix" + p) + " " + LanguageManager.Instance.GetTextValue("Menu.CreateProfile.Affix" + a))));
		Play.Do("click Continue");
		Assert.Equal(name, DataManager.Instance.playerData.companyName);
		Assert.True(CityData.Get(0).unlocked);
		Assert.Equal("map_city_garage_marker", Host.Find<tk2dSprite>("Hamburg").CurrentSprite);
		Assert.Equal("Welcome", Play.Text("PopupHeadline"));
		Play.Do("click PopupCenter");
		Assert.Equal(MenuManager.MenuState.MENU_INTRODUCTION, Play.State);
		// Loading slot 1 again after DataManager.Destroy checks that Hamburg, city 0, was stored
		// as the headquarter and is not only held in memory.
		DataManager.Destroy();
		DataManager.Instance.LoadGame(1);
		Assert.Equal(0, GarageData.GetHeadquarter().city.ID);
	}

	/// <summary>
	/// Without a language, Continue with an empty name still founds the company, named
	/// TruckCompany.
	/// </summary>
	[Fact]
	public void CompanyWithoutLanguageFileGetsADefaultName()
	{
		Play.NewCompany("");
		Play.Do("click Continue");
		Assert.Equal("TruckCompany", DataManager.Instance.playerData.companyName);
	}

	/// <summary>
	/// Suggest, found the company, close the welcome popup, then continue the introduction. The
	/// first job is then accepted from the headquarter, city 0, and the game is driving.
	/// </summary>
	[Fact]
	public void IntroductionAcceptsTheFirstJobAndDrives()
	{
		Play.NewCompany("en-US");
		Play.Do("click Suggest", "click Continue", "click PopupCenter", "click IntroContinue");
		JobData job = DataManager.Instance.playerData.currentJob;
		Assert.Equal(JobData.JobState.ACCEPTED, job.state);
		Assert.Equal(0, job.startCity.ID);
		Assert.Equal(MenuManager.MenuState.DRIVING_MODE, Play.State);
	}

	/// <summary>
	/// Berlin is slot 2's headquarter, so it shows the garage marker, and Hamburg is locked with no
	/// tap item. The garage price 60,000 uses the en-US group separator.
	/// </summary>
	[Fact]
	public void MapShowsMarkersCityMenuZoomAndLabels()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Play.Do("click Slot2");
		Assert.Equal("map_city_garage_marker", Host.Find<tk2dSprite>("Berlin").CurrentSprite);
		Assert.True(Play.Shown("Locked"));
		Assert.Null(Host.Find<tk2dUIItem>("Hamburg"));
		Play.Do("click Berlin");
		Assert.Equal(MenuManager.MenuState.MENU_CITY, Play.State);
		Assert.Equal("60,000", Play.Text("GaragePrice"));
		MapCity hamburg = Object.FindObjectOfType<MapMenu>().cities[0];
		// One zoom in hides Hamburg's label but not Berlin's. Three zoom outs reach 3.66, compared
		// to three decimals, where labels show again. The street details stay drawn until two more
		// zoom outs, and return after two zoom ins.
		Play.Do("click ZoomIn");
		Assert.False(hamburg.label.gameObject.activeSelf);
		Assert.True(Object.FindObjectOfType<MapMenu>().cities[1].label.gameObject.activeSelf);
		Play.Do("click ZoomOut", "click ZoomOut", "click ZoomOut");
		Assert.Equal(3.66f, Object.FindObjectOfType<MapMenu>().currentZoom, 3);
		Assert.True(hamburg.label.gameObject.activeSelf);
		Renderer streets = Host.Find<Renderer>("StreetDetails");
		Assert.True(streets.enabled);
		Play.Do("click ZoomOut", "click ZoomOut");
		Assert.False(streets.enabled);
		Play.Do("click ZoomIn", "click ZoomIn");
		Assert.True(streets.enabled);
		hamburg.SetMapPin(true);
		Assert.True(hamburg.mapPin.activeSelf);
	}

	[Fact]
	public void MainMenuOpensItsStatesAndReturnsToTitle()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Play.Do("click Slot2", "click MainMenuButton", "back");
		Assert.Equal(MenuManager.MenuState.MENU_GAME, Play.State);
		Play.Do("click MainMenuButton", "click Settings", "click SettingsClose", "click Credits");
		Assert.Equal(MenuManager.MenuState.MENU_CREDITS, Play.State);
		// The shop is refused while the tutorial is still at PROFILE and opens once it is
		// COMPLETE. Help writes the opened address to the log.
		DataManager.Instance.playerData.tutorialState = PlayerData.TutorialState.PROFILE;
		Play.Do("click Shop");
		Assert.Equal("Shop closed", Play.Text("PopupHeadline"));
		Play.Do("click PopupCenter");
		Assert.False(Play.Shown("Popup"));
		DataManager.Instance.playerData.tutorialState = PlayerData.TutorialState.COMPLETE;
		Play.Do("click Shop", "click Help");
		Assert.Equal(MenuManager.MenuState.MENU_SHOP, Play.State);
		Assert.Contains("Open URL: http://www.game-help.example/faq.html", Play.Log.ToString());
		OSServicesManager services = OSServicesManager.Inst;
		// Choosing another profile and confirming with PopupLeft returns to the slots, replaces
		// the services instance and leaves no player data loaded.
		Play.Do("click SelectProfile", "click PopupLeft");
		Assert.True(Play.Shown("Slot2"));
		Assert.NotSame(services, OSServicesManager.Inst);
		Assert.Null(DataManager.Instance.playerData);
	}

	[Fact]
	public void SettingsMarkTheChoiceAndAreSavedAndPushed()
	{
		Play.Title("en-US", (2, "Bob", 1));
		// Chosen options show sprite id 31 and unchosen ones 26. Back sends the graphics choice to
		// the log as label=Low. After DataManager.Destroy the steering, resolution and unit
		// settings read back as chosen, and Mile is still marked when Settings reopens.
		Play.Do("click Slot2", "click MainMenuButton", "click Settings", "click GraphicsLow", "click SteeringSlider", "click ResolutionHigh", "click Mile");
		Assert.Equal("31", Host.Find<tk2dSprite>("GraphicsLow").CurrentSprite);
		Assert.Equal("26", Host.Find<tk2dSprite>("GraphicsMedium").CurrentSprite);
		Assert.Equal("100%", Play.Text("ResolutionHighLabel"));
		Play.Do("back");
		Assert.Contains("label=Low", Play.Log.ToString());
		DataManager.Destroy();
		Assert.Equal(SettingData.SteeringType.Slider, DataManager.Instance.settings.steeringType);
		Assert.Equal(SettingData.Resolution.High, DataManager.Instance.settings.resolution);
		Assert.False(DataManager.Instance.settings.useKilometer);
		Play.Do("click Settings");
		Assert.Equal("31", Host.Find<tk2dSprite>("Mile").CurrentSprite);
	}

	/// <summary>
	/// A German machine gives German texts, a decimal comma and headline scale 0.9 × 0.7 = 0.63. An
	/// empty culture asks for a language and loads en.
	/// </summary>
	[Fact]
	public void LanguageComesFromTheMachineUnlessForced()
	{
		Play.Title("de-DE", (2, "Bob", 1));
		Assert.Equal("Neues Spiel", Play.Text("Slot1Label"));
		Assert.Equal(0.9f * 0.7f, Host.Find<tk2dTextMesh>("Headline").scale.x, 3);
		Play.Do("click Slot1");
		Assert.Equal("Gib deinen Namen ein", Host.Find<UnityEngine.UI.Text>("NamePrompt").text);
		Play.Do("type NameInput Anna", "click Accept");
		Host.Click("PopupCenter");
		Assert.Equal("Laden ...", Play.Text("LoadingLabel"));
		Assert.Equal(",", DataManager.Instance.settings.numberFormat.NumberDecimalSeparator);
		Play.Title("");
		Assert.Equal("Language", Play.Text("PopupHeadline"));
		Assert.Equal("en", LanguageManager.Instance.LoadedLanguage);
		// The registered scene builds the title and then sets forceLanguage to de before its first
		// frame, so the forced language wins over the machine's.
		Engine.RegisterScene("Forced", () =>
		{
			Scenes.BuildTitle();
			Object.FindObjectOfType<LocalizationInitializer>().forceLanguage = "de";
		});
		Engine.Reset("Forced");
		Assert.Equal("de", LanguageManager.Instance.LoadedLanguage);
		// The traditional Chinese culture zh-Hant-TW is logged as the area-independent zh-CHT.
		Play.Title("zh-Hant-TW");
		Assert.Contains("System language: zh-CHT", Play.Log.ToString());
	}

	/// <summary>
	/// Time.deltaTime is a fixed 1/30 s, so the ring's angles after a given number of frames are
	/// the same on every run. Steps of 40 degrees at one turn a second make nine steps a turn, so
	/// after 27 frames the angle is back at 0.
	/// </summary>
	[Fact]
	public void LoadingIndicatorTurnsInStepsOfFortyDegreesAtOneTurnASecond()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Transform ring = new GameObject("Ring").AddComponent<LoadingIndicator>().transform;
		Play.Do("frames 2");
		Assert.Equal("android_loader_ring", ring.GetComponent<tk2dSprite>().CurrentSprite);
		Assert.Equal(-40f, ring.localEulerAngles.z);
		Play.Do("frames 25");
		Assert.Equal(0f, ring.localEulerAngles.z);
	}

	[Fact]
	public void StoreSellsOnlyWhenPaid()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Play.Do("click Slot2");
		// Prices in the store are 0 in the current culture's currency format, with currency code
		// USD.
		Assert.Equal(0m.ToString("C"), IAPDB.IAPS[IAPDB.IIDs.TS_IAP_4].RWPrice);
		Assert.Equal("USD", IAPDB.IAPS[IAPDB.IIDs.TS_IAP_4].CurrencyCode);
		string failure = null;
		OSStoreManager.OnPurchaseFailed = message => failure = message;
		// Without PayForTests a purchase fails and reports its SKU, 14008 for TS_IAP_2. Once paid,
		// both packages together bring the money to 325000 and set secondIAP.
		OSServicesManager.Inst.StoreManager.Buy(IAPDB.IIDs.TS_IAP_2);
		Assert.Equal("The purchase of 14008 was not paid", failure);
		AndroidInAppPurchaseManager.PayForTests = true;
		OSServicesManager.Inst.StoreManager.Buy(IAPDB.IIDs.TS_IAP_2);
		OSServicesManager.Inst.StoreManager.Buy(IAPDB.IIDs.TS_IAP_1);
		Assert.Equal(325000, DataManager.Instance.playerData.money);
		Assert.True(DataManager.Instance.playerData.secondIAP);
		Assert.Contains("First-Time Money Spend (Type), label=Truck Coins Package 2", Play.Log.ToString());
		OSServicesManager.Inst.StoreManager.RestorePurchases();
		Assert.Contains("RequestRestorePurchases", Play.Log.ToString());
		Play.Log.GetStringBuilder().Clear();
		// Resuming from pause starts the store again only when its controller is not initialised.
		// The private mController property is read by reflection to clear that flag.
		Engine.Pause(false);
		Assert.DoesNotContain("OSStoreManager::Initialize()", Play.Log.ToString());
		OSIStoreBase store = (OSIStoreBase)typeof(OSStoreManager).GetProperty("mController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(OSServicesManager.Inst.StoreManager);
		store.ControllerBaseInitialized = false;
		Engine.Pause(false);
		Assert.Contains("OSStoreManager::Initialize()", Play.Log.ToString());
	}

	/// <summary>
	/// Opening achievements signs in, opens the screen and reports the reached achievement once. A
	/// second opening does not report ACH_HEADQUARTER again and shows ACH_FIRST_PURCHASE at 0%.
	/// </summary>
	[Fact]
	public void AchievementsSignInAndReportReachedOnes()
	{
		Play.Title("en-US", (2, "Bob", 1));
		Play.Do("click Slot2", "click MainMenuButton", "click Achievements");
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		Assert.Contains("achievements screen opens", Play.Log.ToString());
		Assert.Contains("OnAchievementReported() -> 1", Play.Log.ToString());
		Play.Log.GetStringBuilder().Clear();
		Play.Do("click Achievements");
		Assert.DoesNotContain("ACH_HEADQUARTER", Play.Log.ToString());
		Assert.Contains("ACH_FIRST_PURCHASE: 0%", Play.Log.ToString());
		OSServicesManager.Inst.ScoreManager.ResetAchievements();
		Assert.Contains("all achievements are reset", Play.Log.ToString());
	}

	/// <summary>
	/// Verifying the licence hides its menu and connects to Google Play.
	/// </summary>
	[Fact]
	public void VerifiedLicenceConnects()
	{
		Play.Title("en-US");
		Object.FindObjectOfType<MenuLicense>().ActionVerified();
		Assert.False(Play.Shown("MenuLicense"));
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
	}

	/// <summary>
	/// SKU 14009 resolves to TS_IAP_3, and the unknown 12019 resolves to NULL. zh_HK maps to zh-CHT
	/// and zh_CN to zh-CHS.
	/// </summary>
	[Fact]
	public void SkusAndChineseLocalesResolve()
	{
		Assert.Equal(IAPDB.IIDs.TS_IAP_3, IAPDB.ResolveSKUtoIID("14009"));
		Assert.Equal(IAPDB.IIDs.NULL, IAPDB.ResolveSKUtoIID("12019"));
		Assert.Equal("zh-CHT", ChineseLocaleHelper.GetAreaIndependentLocale("zh_HK"));
		Assert.Equal("zh-CHS", ChineseLocaleHelper.GetAreaIndependentLocale("zh_CN"));
	}
}
