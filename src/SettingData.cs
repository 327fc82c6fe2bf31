using System.Globalization;

/// <summary>
/// The player's configuration settings. DataManager loads them on creation and saves them with
/// SaveConfigurationSettings.
/// </summary>
public class SettingData
{
	/// <summary>
	/// The ways the truck can be steered.
	/// </summary>
	public enum SteeringType
	{
		Buttons,
		Gyroscope,
		Slider
	}

	/// <summary>
	/// The graphics quality levels.
	/// </summary>
	public enum GraphicQuality
	{
		Low,
		Medium,
		High
	}

	/// <summary>
	/// The render resolution levels.
	/// </summary>
	public enum Resolution
	{
		Low,
		Medium,
		High
	}

	/// <summary>
	/// The chosen steering type.
	/// </summary>
	public SettingData.SteeringType steeringType = SettingData.SteeringType.Buttons;

	/// <summary>
	/// The chosen graphics quality.
	/// </summary>
	public SettingData.GraphicQuality graphicQuality = SettingData.GraphicQuality.Medium;

	/// <summary>
	/// The chosen render resolution.
	/// </summary>
	public SettingData.Resolution resolution = SettingData.Resolution.Medium;

	/// <summary>
	/// True for kilometers, false for miles.
	/// </summary>
	public bool useKilometer = true;

	/// <summary>
	/// Whether the game signs in to the online score service on start.
	/// </summary>
	public bool ConnectToGoogle = false;

	/// <summary>
	/// The number format of the loaded language, used to show money and prices. Not saved.
	/// </summary>
	public NumberFormatInfo numberFormat;

	/// <summary>
	/// Keeps the number format of the given language, or the invariant one for an unknown code.
	/// </summary>
	/// <param name="languageCode">The language code, e.g. "de".</param>
	public void InitNumberFormatInfo(string languageCode)
	{
		try
		{
			this.numberFormat = CultureInfo.GetCultureInfo(languageCode, true).NumberFormat;
		}
		catch (CultureNotFoundException)
		{
			this.numberFormat = NumberFormatInfo.InvariantInfo;
		}
	}
}
