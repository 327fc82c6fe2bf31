using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The data of one player profile. The loaded profile is DataManager.Instance.playerData.
/// </summary>
public class PlayerData
{
	/// <summary>
	/// The steps a new profile goes through until it is complete.
	/// </summary>
	public enum TutorialState
	{
		START,
		HEADQUARTER,
		PROFILE,
		COMPLETE
	}

	/// <summary>
	/// Where earned money comes from.
	/// </summary>
	public enum EARN_TYPE
	{
		IAP
	}

	/// <summary>
	/// The kind of a transaction on the weekly bill.
	/// </summary>
	public enum WeeklyBillTransaction
	{
		IAP
	}

	/// <summary>
	/// The weekly bill of the player.
	/// </summary>
	[Serializable]
	public class WeeklyBill
	{
		/// <summary>
		/// The time (Time.realtimeSinceStartup) the bill was last charged.
		/// </summary>
		public float lastBillTime;
	}

	/// <summary>
	/// The player's name.
	/// </summary>
	public string name;

	/// <summary>
	/// The name of the player's company.
	/// </summary>
	public string companyName;

	/// <summary>
	/// The player's money.
	/// </summary>
	public long money;

	/// <summary>
	/// How far the profile has come in the tutorial.
	/// </summary>
	public PlayerData.TutorialState tutorialState;

	/// <summary>
	/// The job the player is doing, if any.
	/// </summary>
	public JobData currentJob;

	/// <summary>
	/// The city the player is in, if any.
	/// </summary>
	public CityData currentCity;

	/// <summary>
	/// The position of the truck on the map.
	/// </summary>
	public Vector3 truckPosition;

	/// <summary>
	/// Whether the truck stands in a garage.
	/// </summary>
	public bool isInGarage;

	/// <summary>
	/// The weekly bill.
	/// </summary>
	public PlayerData.WeeklyBill weeklyBill = new PlayerData.WeeklyBill();

	/// <summary>
	/// Whether the player has made a first in-app purchase.
	/// </summary>
	public bool firstIAP;

	/// <summary>
	/// Whether the player has made a second in-app purchase.
	/// </summary>
	public bool secondIAP;

	/// <summary>
	/// When the profile was created, in seconds since 1970 on the device clock (as OSStoreManager
	/// counts them).
	/// </summary>
	public long dateCreated;

	/// <summary>
	/// The player's garages. The first one is the headquarter.
	/// </summary>
	public List<GarageData> garages = new List<GarageData>();

	/// <summary>
	/// Creates a new profile with the given player name.
	/// </summary>
	/// <param name="name">The player's name.</param>
	public PlayerData(string name)
	{
		this.name = name;
		this.tutorialState = PlayerData.TutorialState.START;
		this.dateCreated = (long)UnbiasedTime.Instance.Now().Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
	}

	/// <summary>
	/// Gives the loaded profile its company name and finishes the profile step.
	/// </summary>
	/// <param name="companyName">The company name.</param>
	public static void CreateProfile(string companyName)
	{
		PlayerData playerData = DataManager.Instance.playerData;
		playerData.companyName = companyName;
		playerData.tutorialState = PlayerData.TutorialState.COMPLETE;
		Debug.Log("PlayerData::CreateProfile() -> company: " + companyName);
	}

	/// <summary>
	/// Adds money to the loaded profile.
	/// </summary>
	/// <param name="amount">The amount to add.</param>
	/// <param name="type">Where the money comes from.</param>
	/// <param name="transaction">The kind of transaction on the weekly bill.</param>
	public static void AddMoney(long amount, PlayerData.EARN_TYPE type, PlayerData.WeeklyBillTransaction transaction)
	{
		DataManager.Instance.playerData.money += amount;
		Debug.Log("PlayerData::AddMoney() -> " + amount + " (" + type + ", " + transaction + "), money: " + DataManager.Instance.playerData.money);
	}
}
