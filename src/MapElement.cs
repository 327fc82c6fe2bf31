using UnityEngine;

/// <summary>
/// An element on the map, such as a city marker. Keeps its map position and selection state.
/// </summary>
public class MapElement : MonoBehaviour
{
	/// <summary>
	/// The scene's menu manager.
	/// </summary>
	protected MenuManager menuManager;

	/// <summary>
	/// The map that shows this element.
	/// </summary>
	protected MapMenu mapViewer;

	/// <summary>
	/// Gets the element's position on the map.
	/// </summary>
	public Vector2 position { get; protected set; }

	/// <summary>
	/// Gets whether the element is selected.
	/// </summary>
	public bool selected { get; protected set; }

	/// <summary>
	/// Keeps the position and finds the menu manager and the map.
	/// </summary>
	/// <param name="position">The element's position on the map.</param>
	public void Init(Vector2 position)
	{
		this.position = position;
		this.menuManager = Object.FindObjectOfType<MenuManager>();
		this.mapViewer = Object.FindObjectOfType<MapMenu>();
	}

	/// <summary>
	/// Selects the element, deselecting the map's previous selection.
	/// </summary>
	public virtual void Select()
	{
		MapCity previous = this.mapViewer.lastCitySelected;
		if (previous != null && previous != this && previous.selected)
		{
			previous.Deselect();
		}
		this.selected = true;
	}

	/// <summary>
	/// Deselects the element.
	/// </summary>
	public virtual void Deselect()
	{
		this.selected = false;
	}

	/// <summary>
	/// Updates the element's display.
	/// </summary>
	public virtual void updateElement()
	{
	}

	/// <summary>
	/// Updates the element's level of detail for the zoom.
	/// </summary>
	/// <param name="zoom">The map's current zoom.</param>
	protected virtual void updateLOD(float zoom)
	{
	}
}
