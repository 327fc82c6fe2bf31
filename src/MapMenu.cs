using UnityEngine;

/// <summary>
/// The map: its zoom, its camera target and its city markers. The MapController sits beside it.
/// </summary>
public class MapMenu : MonoBehaviour
{
	/// <summary>
	/// The current zoom.
	/// </summary>
	public float currentZoom = 3f;

	/// <summary>
	/// The smallest zoom.
	/// </summary>
	public float minZoom = 2f;

	/// <summary>
	/// The largest zoom.
	/// </summary>
	public float maxZoom = 5f;

	/// <summary>
	/// The scene's city markers.
	/// </summary>
	public MapCity[] cities;

	/// <summary>
	/// Gets or sets the city selected last.
	/// </summary>
	public MapCity lastCitySelected { get; set; }

	/// <summary>
	/// Gets the position the camera is centred on.
	/// </summary>
	public Vector2 cameraTarget { get; private set; }

	/// <summary>
	/// Inits each city marker with its city data. Called from Unity.
	/// </summary>
	private void Start()
	{
		for (int i = 0; i < this.cities.Length; i++)
		{
			this.cities[i].Init(this.cities[i].cityData);
		}
	}

	/// <summary>
	/// Changes the zoom within its bounds and updates the map.
	/// </summary>
	/// <param name="delta">The change of the zoom.</param>
	public void ZoomCamera(float delta)
	{
		this.currentZoom = Mathf.Clamp(this.currentZoom + delta, this.minZoom, this.maxZoom);
		this.UpdateMap();
	}

	/// <summary>
	/// Enables or disables touch control of the map.
	/// </summary>
	/// <param name="on">Whether touch control is enabled.</param>
	public void SetTouchEnabled(bool on)
	{
		this.GetComponent<MapController>().enabled = on;
	}

	/// <summary>
	/// Centres the camera on a position.
	/// </summary>
	/// <param name="target">The position on the map.</param>
	public void SetCameraTarget(Vector2 target)
	{
		this.cameraTarget = target;
	}

	/// <summary>
	/// Updates every city marker.
	/// </summary>
	public void UpdateMap()
	{
		for (int i = 0; i < this.cities.Length; i++)
		{
			this.cities[i].updateElement();
		}
	}
}
