using UnityEngine;

/// <summary>
/// A garage of the player in a city. The first garage of the loaded profile is its headquarter.
/// </summary>
public class GarageData
{
	/// <summary>
	/// The city the garage stands in.
	/// </summary>
	public CityData city;

	/// <summary>
	/// Creates a garage in the given city.
	/// </summary>
	/// <param name="city">The city of the garage.</param>
	public GarageData(CityData city)
	{
		this.city = city;
	}

	/// <summary>
	/// Builds the headquarter of the loaded profile in the given city.
	/// </summary>
	/// <param name="city">The city of the headquarter.</param>
	/// <returns>The new garage.</returns>
	public static GarageData BuildHeadquarter(CityData city)
	{
		GarageData garage = new GarageData(city);
		DataManager.Instance.playerData.garages.Add(garage);
		Debug.Log("GarageData::BuildHeadquarter() -> " + city.name);
		return garage;
	}

	/// <summary>
	/// Gets the headquarter of the loaded profile.
	/// </summary>
	/// <returns>The first garage, or null when there is none.</returns>
	public static GarageData GetHeadquarter()
	{
		if (DataManager.Instance.playerData.garages.Count > 0)
		{
			return DataManager.Instance.playerData.garages[0];
		}
		return null;
	}

	/// <summary>
	/// Gets the loaded profile's garage in the given city.
	/// </summary>
	/// <param name="city">The city.</param>
	/// <returns>The garage, or null when there is none.</returns>
	public static GarageData GetByCityData(CityData city)
	{
		foreach (GarageData garage in DataManager.Instance.playerData.garages)
		{
			if (garage.city == city)
			{
				return garage;
			}
		}
		return null;
	}
}
