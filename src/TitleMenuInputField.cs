using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The name input panel of the title screen: its accept button is usable only while the input
/// has text.
/// </summary>
public class TitleMenuInputField : MonoBehaviour
{
	/// <summary>
	/// The input for the player's name.
	/// </summary>
	public InputField inputField;

	/// <summary>
	/// The button that accepts the name.
	/// </summary>
	public tk2dUIItem acceptButton;

	/// <summary>
	/// Enables the accept button when the input has text, else disables it.
	/// </summary>
	public void ChangeStatusAcceptButton()
	{
		this.acceptButton.enabled = this.inputField.text.Length > 0;
	}
}
