/*
 * Drives one city marker on the map from its CityData. Init fills the labels and hooks the two
 * buttons. updateElement then works out which marker sprite, lock overlay, selection marker, pin
 * and label are visible. Select and Deselect extend the base selection: they open the city
 * submenu, or, during the HEADQUARTER tutorial step, a confirm button that leads to
 * ClickedChooseHeadquarter. Each state change ends in updateElement, whose last step, updateLOD,
 * sets label visibility from zoom and selection, and FixedUpdate hides the label again while the
 * main menu or truck shop is open.
 */
using SmartLocalization;
using UnityEngine;

public class MapCity : MapElement
{
	public GameObject headquarterBubble;

	public tk2dSlicedSprite headquarterPicture;

	public tk2dUIItem chooseHeadquarterButton;

	public tk2dTextMesh headquarterLabel;

	public tk2dTextMesh headquarterDescr;

	public GameObject citySelectMarker;

	public tk2dTextMesh label;

	public tk2dTextMesh[] labelOutlines;

	public tk2dUIItem stateUnlocked;

	public GameObject stateLocked;

	public GameObject mapPin;

	public float zoomThreshold = 3.4f;

	public CityData cityData;

	private bool showMapPin;

	public CityData data
	{
		get
		{
			return this.cityData;
		}
	}

	public string cityname
	{
		get
		{
			return this.cityData.name;
		}
	}

	public int garagePrice
	{
		get
		{
			return this.cityData.garageCost;
		}
	}

	public void Init(CityData cityData)
	{
		this.cityData = cityData;
		base.Init(cityData.position);
		base.name = cityData.name;
		// The empty-string fallback applies to the main label only; the outline copies below take
		// Name as it is.
		this.label.text = cityData.Name ?? string.Empty;
		this.label.Commit();
		foreach (tk2dTextMesh outline in this.labelOutlines)
		{
			outline.text = cityData.Name;
		}
		this.headquarterLabel.text = cityData.Name;
		this.headquarterLabel.Commit();
		this.headquarterDescr.text = cityData.Description;
		this.headquarterDescr.Commit();
		this.headquarterBubble.SetActive(false);
		this.citySelectMarker.SetActive(false);
		this.chooseHeadquarterButton.OnClick += this.ClickedChooseHeadquarter;
		this.stateUnlocked.OnClick += this.Clicked;
		this.updateElement();
	}

	public void Clicked()
	{
		// Selection goes ahead only from the game, city or choose-headquarter menu states; from
		// any other state the click is ignored.
		if (this.menuManager.state == MenuManager.MenuState.MENU_GAME || this.menuManager.state == MenuManager.MenuState.MENU_CITY || this.menuManager.state == MenuManager.MenuState.MENU_CHOOSE_HEADQUARTER)
		{
			Debug.LogWarning("menuManager.state != MenuManager.MenuState.MENU_GAME: " + this.menuManager.state);
			Debug.LogWarning("Returning at beginning of Select()!");
			this.Select();
		}
	}

	public void ClickedChooseHeadquarter()
	{
		MenuManagerMain menuManagerMain = this.menuManager as MenuManagerMain;
		menuManagerMain.newProfileMenu.HeadquarterCandidate = this;
		// PROFILE is set before Deselect runs, so Deselect's HEADQUARTER check fails and it does
		// not close the interaction button a second time.
		DataManager.Instance.playerData.tutorialState = PlayerData.TutorialState.PROFILE;
		menuManagerMain.mapInteractionButton.Close();
		this.menuManager.OpenMenu(MenuManager.MenuState.MENU_NEW_PROFILE, true);
		this.Deselect();
		this.mapViewer.UpdateMap();
	}

	public override void Select()
	{
		base.Select();
		this.mapViewer.lastCitySelected = this;
		if (DataManager.Instance.playerData.tutorialState == PlayerData.TutorialState.HEADQUARTER)
		{
			(this.menuManager as MenuManagerMain).mapInteractionButton.InitWithCenterButton(LanguageManager.Instance.GetTextValue("Button.Confirm"));
			(this.menuManager as MenuManagerMain).mapInteractionButton.OnCenter = this.ClickedChooseHeadquarter;
			(this.menuManager as MenuManagerMain).mapInteractionButton.Open();
		}
		else
		{
			(this.menuManager as MenuManagerMain).cityMenu.SetCity(this);
			// The city submenu is opened only from MENU_GAME; from the other allowed states only
			// SetCity runs.
			if (this.menuManager.state == MenuManager.MenuState.MENU_GAME)
			{
				this.menuManager.OpenSubMenu(MenuManager.MenuState.MENU_CITY, MenuManager.MenuState.MENU_GAME);
			}
			// The tutorial follow-ups run only when this city holds the headquarter garage.
			if (GarageData.GetHeadquarter().city == this.cityData)
			{
				if (Notifications.AlreadyDoneWelcomeNotification && !Notifications.AlreadyDoneExplainMapCityNotification)
				{
					Notifications.TutorialSMVExplainMapCityNotification();
				}
				(this.menuManager as MenuManagerMain).gameMenu.ExitModeTutorialSMVSelectHeadquarter();
				if (Notifications.AlreadyDoneDriverAvailableNotification && !Notifications.alreadyDoneGarageNotification)
				{
					(this.menuManager as MenuManagerMain).cityMenu.EnterModeTutorialDriverAvailable();
				}
			}
		}
		this.mapViewer.SetCameraTarget(base.position);
		this.updateElement();
	}

	public override void Deselect()
	{
		base.Deselect();
		if (DataManager.Instance.playerData.tutorialState == PlayerData.TutorialState.HEADQUARTER)
		{
			(this.menuManager as MenuManagerMain).mapInteractionButton.Close();
		}
		this.citySelectMarker.SetActive(false);
		// CloseMenu is called only when MENU_CITY is in the open menu states, so deselecting
		// elsewhere leaves the menus as they are.
		if (this.menuManager.menuStates.Contains(MenuManager.MenuState.MENU_CITY))
		{
			this.menuManager.CloseMenu(MenuManager.MenuState.MENU_CITY, false);
		}
		this.updateElement();
	}

	public void SetMapPin(bool val)
	{
		this.showMapPin = val;
		this.updateElement();
	}

	public override void updateElement()
	{
		if (DataManager.Instance.playerData.tutorialState == PlayerData.TutorialState.START)
		{
			this.stateUnlocked.gameObject.SetActive(false);
			this.stateLocked.gameObject.SetActive(true);
		}
		else if (DataManager.Instance.playerData.tutorialState == PlayerData.TutorialState.HEADQUARTER && this.cityData.isCity)
		{
			this.stateUnlocked.gameObject.SetActive(true);
			this.stateUnlocked.GetComponent<tk2dSprite>().SetSprite("map_city_active_marker");
			this.stateLocked.SetActive(false);
		}
		else
		{
			// Outside the two early tutorial steps, the clickable marker shows only for unlocked
			// cities with isCity set, and it uses the garage sprite when a garage exists in this
			// city.
			this.stateUnlocked.gameObject.SetActive(this.cityData.unlocked && this.cityData.isCity);
			if (GarageData.GetByCityData(this.cityData) != null)
			{
				this.stateUnlocked.GetComponent<tk2dSprite>().SetSprite("map_city_garage_marker");
			}
			else
			{
				this.stateUnlocked.GetComponent<tk2dSprite>().SetSprite("map_city_active_marker");
			}
			// The lock overlay is the opposite of the clickable marker, except that the city with
			// ID 2 never shows it.
			this.stateLocked.SetActive((!this.cityData.unlocked || !this.cityData.isCity) && this.cityData.ID != 2);
		}
		this.citySelectMarker.SetActive(base.selected);
		// This value does not last: updateLOD below sets the label again and also shows it once
		// zoom reaches zoomThreshold.
		this.label.gameObject.SetActive(base.selected);
		this.mapPin.SetActive(this.showMapPin);
		this.updateLOD(this.mapViewer.currentZoom);
	}

	protected override void updateLOD(float zoom)
	{
		// With the default threshold of 3.4, an unselected city shows its label at zoom 3.4 or 5
		// and hides it at 3; a selected city always shows it.
		if (zoom >= this.zoomThreshold || base.selected)
		{
			this.label.gameObject.SetActive(true);
		}
		else
		{
			this.label.gameObject.SetActive(false);
		}
		foreach (tk2dTextMesh outline in this.labelOutlines)
		{
			// The outlines copy the label's own active flag, so they must be set after the label.
			outline.gameObject.SetActive(this.label.gameObject.active);
		}
	}

	private void FixedUpdate()
	{
		// This runs every physics step, so while these menus are open it overrides whatever
		// updateLOD last set.
		if (this.menuManager.state == MenuManager.MenuState.MENU_MAIN_MENU || this.menuManager.state == MenuManager.MenuState.MENU_TRUCKSHOP || this.menuManager.state == MenuManager.MenuState.MENU_TRUCKSHOP_DETAIL)
		{
			this.label.gameObject.SetActive(false);
			foreach (tk2dTextMesh outline in this.labelOutlines)
			{
				outline.gameObject.SetActive(this.label.gameObject.active);
			}
		}
	}
}
