// Stand-in for 2D Toolkit's tk2dUIItem (the toolkit is not rebuilt): a tappable button.
using System;
using UnityEngine;

/// <summary>A button; SimulateClick is the tap.</summary>
public class tk2dUIItem : MonoBehaviour
{
	/// <summary>Raised on a tap.</summary>
	public event Action OnClick;

	/// <summary>Raised on a tap with this item.</summary>
	public event Action<tk2dUIItem> OnClickUIItem;

	/// <summary>The object that receives the click message.</summary>
	public GameObject sendMessageTarget;

	/// <summary>The method that the click message calls on the target, with this item.</summary>
	public string SendMessageOnClickMethodName;

	/// <summary>Taps the button: raises both events, then sends the click message.</summary>
	public void SimulateClick()
	{
		if (this.OnClick != null)
		{
			this.OnClick();
		}
		if (this.OnClickUIItem != null)
		{
			this.OnClickUIItem(this);
		}
		if (this.sendMessageTarget != null && !string.IsNullOrEmpty(this.SendMessageOnClickMethodName))
		{
			this.sendMessageTarget.SendMessage(this.SendMessageOnClickMethodName, this);
		}
	}
}
