using UnityEngine;

/// <summary>
/// The menu of a city on the map: its name and the price of a garage there.
/// </summary>
public class MenuCity : MenuBase
{
	/// <summary>
	/// The city's name.
	/// </summary>
	public tk2dTextMesh cityName;

	/// <summary>
	/// The price of a garage in the city.
	/// </summary>
	public tk2dTextMesh garagePrice;

	/// <summary>
	/// The tutorial hint that a driver is available.
	/// </summary>
	public GameObject driverAvailableHint;

	/// <summary>
	/// Hides the tutorial hint.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		this.menuState = MenuManager.MenuState.MENU_CITY;
		this.driverAvailableHint.SetActive(false);
	}

	/// <summary>
	/// Shows the city's name and garage price.
	/// </summary>
	/// <param name="city">The city marker.</param>
	public void SetCity(MapCity city)
	{
		this.cityName.text = city.data.Name;
		this.cityName.Commit();
		this.garagePrice.text = city.garagePrice.ToString("N0", DataManager.Instance.settings.numberFormat);
		this.garagePrice.Commit();
	}

	/// <summary>
	/// Shows the tutorial hint that a driver is available.
	/// </summary>
	public void EnterModeTutorialDriverAvailable()
	{
		this.driverAvailableHint.SetActive(true);
	}
}
