using UnityEngine;

/// <summary>
/// Quits the application when its button is clicked.
/// </summary>
[RequireComponent(typeof(tk2dUIItem))]
public class CloseApplicationOnClick : MonoBehaviour
{
	/// <summary>
	/// Wires the button beside it. Called from Unity.
	/// </summary>
	private void Awake()
	{
		this.GetComponent<tk2dUIItem>().OnClick += this.ClickedClose;
	}

	/// <summary>
	/// Quits the application.
	/// </summary>
	public void ClickedClose()
	{
		Debug.Log("CloseApplicationOnClick::ClickedClose -> Application quit");
		Application.Quit();
	}
}
