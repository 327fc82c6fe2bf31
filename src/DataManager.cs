using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Holds the settings, the loaded profile and the achievements, and saves them to PlayerPrefs.
/// Settings are kept under "Settings.&lt;field&gt;", each profile slot under
/// "Profile&lt;slot&gt;.&lt;field&gt;".
/// </summary>
public class DataManager
{
	/// <summary>
	/// The single instance.
	/// </summary>
	private static DataManager instance;

	/// <summary>
	/// Gets the single instance, creating it (and loading the settings) on first use.
	/// </summary>
	public static DataManager Instance
	{
		get
		{
			if (DataManager.instance == null)
			{
				DataManager.instance = new DataManager();
			}
			return DataManager.instance;
		}
	}

	/// <summary>
	/// The configuration settings.
	/// </summary>
	public SettingData settings;

	/// <summary>
	/// The loaded profile, else null.
	/// </summary>
	public PlayerData playerData;

	/// <summary>
	/// The achievements.
	/// </summary>
	public Achievements achievements;

	/// <summary>
	/// The slot of the loaded profile.
	/// </summary>
	public int currentSlot;

	/// <summary>
	/// Creates the manager and loads the settings.
	/// </summary>
	private DataManager()
	{
		this.achievements = new Achievements();
		this.LoadConfigurationSettings();
	}

	/// <summary>
	/// Forgets the instance, so that the next use creates a new one.
	/// </summary>
	public static void Destroy()
	{
		DataManager.instance = null;
	}

	/// <summary>
	/// Loads the settings, with the defaults of SettingData for those never saved.
	/// </summary>
	private void LoadConfigurationSettings()
	{
		SettingData data = new SettingData();
		data.steeringType = (SettingData.SteeringType)PlayerPrefs.GetInt("Settings.steeringType", (int)data.steeringType);
		data.graphicQuality = (SettingData.GraphicQuality)PlayerPrefs.GetInt("Settings.graphicQuality", (int)data.graphicQuality);
		data.resolution = (SettingData.Resolution)PlayerPrefs.GetInt("Settings.resolution", (int)data.resolution);
		data.useKilometer = PlayerPrefs.GetInt("Settings.useKilometer", data.useKilometer ? 1 : 0) == 1;
		data.ConnectToGoogle = PlayerPrefs.GetInt("Settings.ConnectToGoogle", data.ConnectToGoogle ? 1 : 0) == 1;
		this.settings = data;
		Debug.Log("DataManager::LoadConfigurationSettings() -> " + data.steeringType + ", " + data.graphicQuality + ", " + data.resolution + ", km: " + data.useKilometer);
	}

	/// <summary>
	/// Saves the settings.
	/// </summary>
	public void SaveConfigurationSettings()
	{
		PlayerPrefs.SetInt("Settings.steeringType", (int)this.settings.steeringType);
		PlayerPrefs.SetInt("Settings.graphicQuality", (int)this.settings.graphicQuality);
		PlayerPrefs.SetInt("Settings.resolution", (int)this.settings.resolution);
		PlayerPrefs.SetInt("Settings.useKilometer", this.settings.useKilometer ? 1 : 0);
		PlayerPrefs.SetInt("Settings.ConnectToGoogle", this.settings.ConnectToGoogle ? 1 : 0);
		PlayerPrefs.Save();
		Debug.Log("DataManager::SaveConfigurationSettings()");
	}

	/// <summary>
	/// Saves the loaded profile into its slot.
	/// </summary>
	/// <param name="silent">Passed by the callers; only logged.</param>
	public void SaveCurrentGame(bool silent)
	{
		int slot = this.currentSlot;
		PlayerData data = this.playerData;
		GarageData headquarter = GarageData.GetHeadquarter();
		List<string> unlocked = new List<string>();
		foreach (CityData city in CityData.CITIES.Values)
		{
			if (city.unlocked)
			{
				unlocked.Add(city.ID.ToString(CultureInfo.InvariantCulture));
			}
		}
		PlayerPrefs.SetString(DataManager.ProfileKey(slot, "name"), data.name);
		PlayerPrefs.SetString(DataManager.ProfileKey(slot, "companyName"), data.companyName);
		PlayerPrefs.SetString(DataManager.ProfileKey(slot, "money"), data.money.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetInt(DataManager.ProfileKey(slot, "tutorialState"), (int)data.tutorialState);
		PlayerPrefs.SetInt(DataManager.ProfileKey(slot, "headquarter"), (headquarter != null) ? headquarter.city.ID : -1);
		PlayerPrefs.SetString(DataManager.ProfileKey(slot, "unlockedCities"), string.Join(",", unlocked));
		PlayerPrefs.SetInt(DataManager.ProfileKey(slot, "currentCity"), (data.currentCity != null) ? data.currentCity.ID : -1);
		PlayerPrefs.SetInt(DataManager.ProfileKey(slot, "firstIAP"), data.firstIAP ? 1 : 0);
		PlayerPrefs.SetInt(DataManager.ProfileKey(slot, "secondIAP"), data.secondIAP ? 1 : 0);
		PlayerPrefs.SetString(DataManager.ProfileKey(slot, "dateCreated"), data.dateCreated.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
		Debug.Log("DataManager::SaveCurrentGame(" + silent + ") -> slot " + slot + ": " + data.name);
	}

	/// <summary>
	/// Gets the name of the profile saved in a slot.
	/// </summary>
	/// <param name="slot">The slot.</param>
	/// <returns>The saved name, or "" for a free or unknown slot.</returns>
	public string CheckForProfileName(int slot)
	{
		return PlayerPrefs.GetString(DataManager.ProfileKey(slot, "name"), string.Empty);
	}

	/// <summary>
	/// Deletes the profile saved in a slot.
	/// </summary>
	/// <param name="slot">The slot.</param>
	public void ResetSavegame(int slot)
	{
		foreach (string field in new string[] { "name", "companyName", "money", "tutorialState", "headquarter", "unlockedCities", "currentCity", "firstIAP", "secondIAP", "dateCreated" })
		{
			PlayerPrefs.DeleteKey(DataManager.ProfileKey(slot, field));
		}
		PlayerPrefs.Save();
		Debug.Log("DataManager::ResetSavegame() -> slot " + slot);
	}

	/// <summary>
	/// Loads the profile saved in a slot: the player data, its headquarter, the unlocked flags of
	/// the city table and the current city.
	/// </summary>
	/// <param name="slot">The slot.</param>
	public void LoadGame(int slot)
	{
		PlayerData data = new PlayerData(PlayerPrefs.GetString(DataManager.ProfileKey(slot, "name"), string.Empty));
		data.companyName = PlayerPrefs.GetString(DataManager.ProfileKey(slot, "companyName"), string.Empty);
		data.money = long.Parse(PlayerPrefs.GetString(DataManager.ProfileKey(slot, "money"), "0"), CultureInfo.InvariantCulture);
		data.tutorialState = (PlayerData.TutorialState)PlayerPrefs.GetInt(DataManager.ProfileKey(slot, "tutorialState"), (int)PlayerData.TutorialState.START);
		int headquarterID = PlayerPrefs.GetInt(DataManager.ProfileKey(slot, "headquarter"), -1);
		if (headquarterID >= 0)
		{
			data.garages.Add(new GarageData(CityData.Get(headquarterID)));
		}
		List<int> unlocked = new List<int>();
		foreach (string id in PlayerPrefs.GetString(DataManager.ProfileKey(slot, "unlockedCities"), string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			unlocked.Add(int.Parse(id, CultureInfo.InvariantCulture));
		}
		foreach (CityData city in CityData.CITIES.Values)
		{
			city.unlocked = unlocked.Contains(city.ID);
		}
		int currentCityID = PlayerPrefs.GetInt(DataManager.ProfileKey(slot, "currentCity"), -1);
		data.currentCity = (currentCityID >= 0) ? CityData.Get(currentCityID) : null;
		data.firstIAP = PlayerPrefs.GetInt(DataManager.ProfileKey(slot, "firstIAP"), 0) == 1;
		data.secondIAP = PlayerPrefs.GetInt(DataManager.ProfileKey(slot, "secondIAP"), 0) == 1;
		data.dateCreated = long.Parse(PlayerPrefs.GetString(DataManager.ProfileKey(slot, "dateCreated"), data.dateCreated.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		this.playerData = data;
		this.currentSlot = slot;
		Debug.Log("DataManager::LoadGame() -> slot " + slot + ": " + data.name);
	}

	/// <summary>
	/// Gets the PlayerPrefs key of a profile field in a slot.
	/// </summary>
	private static string ProfileKey(int slot, string field)
	{
		return "Profile" + slot + "." + field;
	}
}
