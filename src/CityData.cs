using System.Collections.Generic;
using SmartLocalization;
using UnityEngine;

/// <summary>
/// A place on the map. CITIES is the table of all places; their unlocked flags belong to the
/// loaded profile.
/// </summary>
public class CityData
{
	/// <summary>
	/// The ID of the place.
	/// </summary>
	public readonly int ID;

	/// <summary>
	/// The key name of the place, e.g. "Hamburg".
	/// </summary>
	public readonly string name;

	/// <summary>
	/// What a garage costs here.
	/// </summary>
	public readonly int garageCost;

	/// <summary>
	/// The position on the map.
	/// </summary>
	public readonly Vector2 position;

	/// <summary>
	/// Whether the loaded profile has unlocked the place.
	/// </summary>
	public bool unlocked;

	/// <summary>
	/// Whether the place is a city (and not, e.g., a rest area).
	/// </summary>
	public readonly bool isCity;

	/// <summary>
	/// Gets the localized name, or null when the language has none.
	/// </summary>
	public string Name
	{
		get
		{
			return LanguageManager.Instance.GetTextValue("City." + this.name);
		}
	}

	/// <summary>
	/// Gets the localized description, or null when the language has none.
	/// </summary>
	public string Description
	{
		get
		{
			return LanguageManager.Instance.GetTextValue("City." + this.name + ".Description");
		}
	}

	/// <summary>
	/// All places by ID. All start locked.
	/// </summary>
	public static readonly Dictionary<int, CityData> CITIES = new Dictionary<int, CityData>
	{
		{ 0, new CityData(0, "Hamburg", 50000, new Vector2(2f, 8f), true) },
		{ 1, new CityData(1, "Berlin", 60000, new Vector2(8f, 6f), true) },
		{ 2, new CityData(2, "Munich", 70000, new Vector2(6f, -6f), true) },
		{ 3, new CityData(3, "Cologne", 40000, new Vector2(-2f, 2f), true) },
		{ 4, new CityData(4, "RestArea", 0, new Vector2(4f, 0f), false) }
	};

	/// <summary>
	/// Creates a row of the table.
	/// </summary>
	private CityData(int id, string name, int garageCost, Vector2 position, bool isCity)
	{
		this.ID = id;
		this.name = name;
		this.garageCost = garageCost;
		this.position = position;
		this.isCity = isCity;
		this.unlocked = false;
	}

	/// <summary>
	/// Gets the place with the given ID.
	/// </summary>
	/// <param name="id">The ID.</param>
	/// <returns>The place, or null when there is none.</returns>
	public static CityData Get(int id)
	{
		CityData city;
		CityData.CITIES.TryGetValue(id, out city);
		return city;
	}
}
