using SmartLocalization;
using UnityEngine;

/// <summary>
/// A profile slot button of the title screen: its slot number and whether it starts a new game
/// or resumes a saved one.
/// </summary>
public class ProfileID : MonoBehaviour
{
	/// <summary>
	/// The profile slot (1-3), set by the scene.
	/// </summary>
	public int ProfileNumber;

	/// <summary>
	/// Whether the slot is free and starts a new game.
	/// </summary>
	public bool isNewGame;

	/// <summary>
	/// The slot's label, set by the scene on slot buttons.
	/// </summary>
	public tk2dTextMesh label;

	/// <summary>
	/// Makes the slot resume the named profile or start a new game, and labels it so.
	/// </summary>
	/// <param name="resume">Whether the slot holds a saved profile.</param>
	/// <param name="name">The saved profile's name (unused for a new game).</param>
	public void SetAsResumeButton(bool resume, string name)
	{
		this.isNewGame = !resume;
		this.label.text = resume ? name : LanguageManager.Instance.GetTextValue("Menu.TitleMenu.NewGame");
		this.label.Commit();
	}
}
