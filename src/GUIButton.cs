using System;
using UnityEngine;

/// <summary>
/// A button that raises OnClick when its tk2dUIItem is clicked.
/// </summary>
[RequireComponent(typeof(tk2dUIItem))]
public class GUIButton : MonoBehaviour
{
	/// <summary>
	/// Raised when the button is clicked.
	/// </summary>
	public event Action OnClick;

	/// <summary>
	/// Listens to the button's tk2dUIItem when Unity first wakes it.
	/// </summary>
	private void Awake()
	{
		this.GetComponent<tk2dUIItem>().OnClick += this.Clicked;
	}

	/// <summary>
	/// Raises OnClick.
	/// </summary>
	private void Clicked()
	{
		if (this.OnClick != null)
		{
			this.OnClick();
		}
	}
}
