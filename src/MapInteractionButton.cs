using UnityEngine;

/// <summary>
/// A button over the map, such as the one that confirms the chosen headquarter. Its click runs
/// OnCenter.
/// </summary>
public class MapInteractionButton : MonoBehaviour
{
	/// <summary>
	/// Called when the button is clicked.
	/// </summary>
	public delegate void ButtonCallback();

	/// <summary>
	/// Runs when the button is clicked.
	/// </summary>
	public ButtonCallback OnCenter;

	/// <summary>
	/// The button.
	/// </summary>
	public tk2dUIItem button;

	/// <summary>
	/// The button's label.
	/// </summary>
	public tk2dTextMesh label;

	/// <summary>
	/// Wires the button when Unity first wakes it.
	/// </summary>
	private void Awake()
	{
		this.button.OnClick += this.Clicked;
	}

	/// <summary>
	/// Sets the button's label.
	/// </summary>
	/// <param name="label">The label.</param>
	public void InitWithCenterButton(string label)
	{
		this.label.text = label;
		this.label.Commit();
	}

	/// <summary>
	/// Shows the button.
	/// </summary>
	public void Open()
	{
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides the button.
	/// </summary>
	public void Close()
	{
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Runs OnCenter.
	/// </summary>
	private void Clicked()
	{
		if (this.OnCenter != null)
		{
			this.OnCenter();
		}
	}
}
