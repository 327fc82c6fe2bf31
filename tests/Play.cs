// Test helper: starts the game from the Title scene through the host's builders, with saves of
// the test's own, and records what the game logs.
using System;
using System.Globalization;
using System.IO;
using SmartLocalization;
using UnityEngine;

/// <summary>Starts and drives the game as the host does.</summary>
public static class Play
{
	/// <summary>What the game logged since the start.</summary>
	public static StringWriter Log;

	/// <summary>Starts the Title scene in the given UI language with the given saved profiles (slot, name, headquarter city or -1).</summary>
	public static void Title(string culture, params (int slot, string name, int headquarter)[] saves)
	{
		Scenes.Register();
		CultureInfo.CurrentUICulture = CultureInfo.CurrentCulture = new CultureInfo(culture);
		PlayerPrefs.DeleteAll();
		foreach (CityData city in CityData.CITIES.Values)
		{
			city.unlocked = false;
		}
		foreach (var save in saves)
		{
			DataManager.Instance.playerData = new PlayerData(save.name) { companyName = save.name + " Haulage", tutorialState = PlayerData.TutorialState.COMPLETE };
			DataManager.Instance.currentSlot = save.slot;
			if (save.headquarter >= 0)
			{
				GarageData.BuildHeadquarter(CityData.Get(save.headquarter)).city.unlocked = true;
			}
			DataManager.Instance.SaveCurrentGame(false);
		}
		DataManager.Destroy();
		Notifications.AlreadyDoneWelcomeNotification = false;
		typeof(GooglePlayConnection).GetProperty("State").SetValue(null, GPConnectionState.STATE_DISCONNECTED);
		AndroidInAppPurchaseManager.PayForTests = false;
		LanguageManager.Instance.ChangeLanguage("en");
		Log = new StringWriter();
		Console.SetOut(Log);
		Engine.Reset("Title");
		Engine.RunFrame();
	}

	/// <summary>Runs host commands, each followed by a frame.</summary>
	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Command(command);
			Engine.RunFrame();
		}
	}

	/// <summary>The text mesh of the active object of that name.</summary>
	public static string Text(string name)
	{
		return Host.Find<tk2dTextMesh>(name).text;
	}

	/// <summary>True when an object of that name is active.</summary>
	public static bool Shown(string name)
	{
		return Host.Find<Transform>(name) != null;
	}

	/// <summary>The state of the Game scene's menu manager.</summary>
	public static MenuManager.MenuState State
	{
		get { return UnityEngine.Object.FindObjectOfType<MenuManager>().state; }
	}

	/// <summary>A new profile in slot 1 that reaches the company menu with Hamburg as candidate.</summary>
	public static void NewCompany(string culture)
	{
		Title(culture, (2, "Bob", 1));
		Do(culture == string.Empty ? "click PopupLeft" : "show", "click Slot1", "type NameInput Anna", "click Accept", "click PopupCenter", "click Hamburg", "click Confirm");
	}
}
