/*
 * Settings menu that writes each choice straight into DataManager.Instance.settings and then
 * redraws that choice's button group. Each group is redrawn by one Set method that gives the
 * chosen button the ID_ARROW_SELECTED sprite and the others ID_ARROW_NORMAL, so the buttons show
 * the stored settings rather than the click history. Init hooks every button, registers
 * SaveSettings on the menu's close event and draws all four groups once from the stored values.
 * Settings are saved on close, back and drive, and SaveSettings also reports the chosen values to
 * analytics.
 */
using SmartLocalization;
using UnityEngine;

public class MenuSettings : MenuBase
{
	public tk2dUIItem closeButton;

	public GameObject volumePin;

	public GameObject sfxPin;

	public tk2dUIItem steeringArrows;

	public tk2dUIItem steeringTilt;

	public tk2dUIItem steeringSlider;

	public tk2dUIItem graphicsHigh;

	public tk2dUIItem graphicsMedium;

	public tk2dUIItem graphicsLow;

	public tk2dUIItem resolutionHigh;

	public tk2dUIItem resolutionMedium;

	public tk2dUIItem resolutionLow;

	public tk2dUIItem speedKm;

	public tk2dUIItem speedMile;

	public tk2dUIItem creditsButton;

	public tk2dTextMesh resolutionLabelLow;

	public tk2dTextMesh resolutionLabelMedium;

	public tk2dTextMesh resolutionLabelHigh;

	/// <summary>
	/// Sprite IDs for the selected and unselected look of every option button in this menu.
	/// </summary>
	public const int ID_ARROW_SELECTED = 31;

	public const int ID_ARROW_NORMAL = 26;

	/// <summary>
	/// Set in Init, so it stays null until this menu has been initialised, and a later Init
	/// replaces it.
	/// </summary>
	public static MenuSettings Singleton;

	protected override void Init()
	{
		base.Init();
		MenuSettings.Singleton = this;
		this.menuState = MenuManager.MenuState.MENU_SETTINGS;
		// Each label uses the localized Percent format filled with 50, 75 or 100; if Percent were
		// "{0}%", the labels would read 50%, 75% and 100%.
		this.resolutionLabelLow.text = string.Format(LanguageManager.Instance.GetTextValue("Percent"), 50);
		this.resolutionLabelMedium.text = string.Format(LanguageManager.Instance.GetTextValue("Percent"), 75);
		this.resolutionLabelHigh.text = string.Format(LanguageManager.Instance.GetTextValue("Percent"), 100);
		this.closeButton.OnClick += this.ClickedClose;
		this.steeringArrows.OnClick += this.ArrowsClicked;
		this.steeringTilt.OnClick += this.TiltClicked;
		this.steeringSlider.OnClick += this.SliderClicked;
		this.graphicsHigh.OnClick += this.HighGraphicsClicked;
		this.graphicsMedium.OnClick += this.MediumGraphicsClicked;
		this.graphicsLow.OnClick += this.LowGraphicsClicked;
		this.resolutionHigh.OnClick += this.HighResolutionClicked;
		this.resolutionMedium.OnClick += this.MediumResolutionClicked;
		this.resolutionLow.OnClick += this.LowResolutionClicked;
		this.speedKm.OnClick += this.KmClicked;
		this.speedMile.OnClick += this.MileClicked;
		this.creditsButton.OnClick += this.CreditsClicked;
		// SaveSettings runs when the base menu raises OnClose, in addition to the direct saves in
		// ClickedClose, ClickBack and ClickDrive.
		base.OnClose += this.SaveSettings;
		// The groups are drawn after all handlers are hooked, from the settings already loaded, so
		// the menu opens showing the stored choices.
		this.SetSteeringType();
		this.SetGraphicsQuality();
		this.SetResolutionButtons();
		this.SetDistanceMeasurement();
		if (DebugHelper.IsPresentationBuild)
		{
			// In presentation builds the tilt option is hidden, although a stored Gyroscope value
			// still marks it as selected.
			this.steeringTilt.gameObject.SetActive(false);
		}
	}

	private void ClickedClose()
	{
		// The configuration is saved right after closing, whether or not the OnClose hook fires.
		this.menuManager.CloseMenu(this.menuState, false);
		DataManager.Instance.SaveConfigurationSettings();
	}

	/// <summary>
	/// Back and drive both run the base behaviour and then save, so leaving the menu by either
	/// route keeps the changes.
	/// </summary>
	protected override void ClickBack()
	{
		base.ClickBack();
		DataManager.Instance.SaveConfigurationSettings();
	}

	protected override void ClickDrive()
	{
		base.ClickDrive();
		DataManager.Instance.SaveConfigurationSettings();
	}

	public void ArrowsClicked()
	{
		// Every click handler follows one pattern: store the value, then redraw its group; nothing
		// is saved until the menu is left.
		DataManager.Instance.settings.steeringType = SettingData.SteeringType.Buttons;
		this.SetSteeringType();
	}

	public void TiltClicked()
	{
		DataManager.Instance.settings.steeringType = SettingData.SteeringType.Gyroscope;
		this.SetSteeringType();
	}

	public void SliderClicked()
	{
		DataManager.Instance.settings.steeringType = SettingData.SteeringType.Slider;
		this.SetSteeringType();
	}

	public void HighGraphicsClicked()
	{
		DataManager.Instance.settings.graphicQuality = SettingData.GraphicQuality.High;
		this.SetGraphicsQuality();
	}

	public void MediumGraphicsClicked()
	{
		DataManager.Instance.settings.graphicQuality = SettingData.GraphicQuality.Medium;
		this.SetGraphicsQuality();
	}

	public void LowGraphicsClicked()
	{
		DataManager.Instance.settings.graphicQuality = SettingData.GraphicQuality.Low;
		this.SetGraphicsQuality();
	}

	public void HighResolutionClicked()
	{
		DataManager.Instance.settings.resolution = SettingData.Resolution.High;
		this.SetResolutionButtons();
	}

	public void MediumResolutionClicked()
	{
		DataManager.Instance.settings.resolution = SettingData.Resolution.Medium;
		this.SetResolutionButtons();
	}

	public void LowResolutionClicked()
	{
		DataManager.Instance.settings.resolution = SettingData.Resolution.Low;
		this.SetResolutionButtons();
	}

	public void KmClicked()
	{
		DataManager.Instance.settings.useKilometer = true;
		this.SetDistanceMeasurement();
	}

	public void MileClicked()
	{
		DataManager.Instance.settings.useKilometer = false;
		this.SetDistanceMeasurement();
	}

	public void CreditsClicked()
	{
		// Credits open as a submenu with DEFAULT as the parent state.
		this.menuManager.OpenSubMenu(MenuManager.MenuState.MENU_CREDITS, MenuManager.MenuState.DEFAULT);
	}

	private void SetSteeringType()
	{
		// An enum value without a case leaves all three buttons as they were.
		switch (DataManager.Instance.settings.steeringType)
		{
		case SettingData.SteeringType.Buttons:
			this.steeringArrows.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.steeringTilt.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.steeringSlider.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			break;
		case SettingData.SteeringType.Gyroscope:
			this.steeringArrows.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.steeringTilt.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.steeringSlider.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			break;
		case SettingData.SteeringType.Slider:
			this.steeringArrows.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.steeringTilt.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.steeringSlider.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			break;
		}
	}

	private void SetGraphicsQuality()
	{
		switch (DataManager.Instance.settings.graphicQuality)
		{
		case SettingData.GraphicQuality.High:
			this.graphicsHigh.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.graphicsMedium.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.graphicsLow.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			break;
		case SettingData.GraphicQuality.Medium:
			// The calls come in a different order from the High case, but the result is the same:
			// only Medium is selected.
			this.graphicsLow.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.graphicsMedium.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.graphicsHigh.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			break;
		case SettingData.GraphicQuality.Low:
		{
			this.graphicsLow.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.graphicsMedium.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.graphicsHigh.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			// Choosing Low, or opening the menu with Low stored, also logs each resolution the
			// screen reports as one width x height line, such as 1280x720.
			Debug.Log("Supported resolutions:");
			foreach (Resolution resolution in Screen.resolutions)
			{
				Debug.Log(resolution.width + "x" + resolution.height);
			}
			break;
		}
		}
	}

	private void SetResolutionButtons()
	{
		// Only the buttons change here; nothing in this method applies the resolution itself.
		switch (DataManager.Instance.settings.resolution)
		{
		case SettingData.Resolution.High:
			this.resolutionHigh.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.resolutionMedium.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.resolutionLow.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			break;
		case SettingData.Resolution.Medium:
			this.resolutionLow.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.resolutionMedium.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.resolutionHigh.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			break;
		case SettingData.Resolution.Low:
			this.resolutionLow.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.resolutionMedium.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			this.resolutionHigh.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
			break;
		}
	}

	private void SetDistanceMeasurement()
	{
		// useKilometer set to false selects the mile button; there is no third state.
		if (DataManager.Instance.settings.useKilometer)
		{
			this.speedKm.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.speedMile.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
		}
		else
		{
			this.speedMile.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_SELECTED);
			this.speedKm.GetComponent<tk2dSprite>().SetSprite(MenuSettings.ID_ARROW_NORMAL);
		}
	}

	public void SaveSettings()
	{
		// Pushes three analytics events, one per setting, each carrying the enum or bool as text
		// with the value 0; resolution is not reported.
		AnalyticsIntegration.PushEvent("Settings", "Steering Type", DataManager.Instance.settings.steeringType.ToString(), 0);
		AnalyticsIntegration.PushEvent("Settings", "Graphics Quality", DataManager.Instance.settings.graphicQuality.ToString(), 0);
		AnalyticsIntegration.PushEvent("Settings", "Distance In KM", DataManager.Instance.settings.useKilometer.ToString(), 0);
		DataManager.Instance.SaveConfigurationSettings();
	}

	public void OpenFacebookPage()
	{
		// Opens a fixed external page through Application.OpenURL.
		Application.OpenURL("https://www.facebook.com/ExampleGamePage");
	}
}
