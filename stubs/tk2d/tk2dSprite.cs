// Stand-in for 2D Toolkit's tk2dSprite (the toolkit and its renderer are not rebuilt): keeps the
// name or id of the shown sprite.
using UnityEngine;

/// <summary>A sprite from a sprite collection.</summary>
public class tk2dSprite : MonoBehaviour
{
	/// <summary>The shown sprite: its name, or its id as text.</summary>
	public string CurrentSprite { get; private set; }

	/// <summary>Shows the sprite of that name.</summary>
	public void SetSprite(string name)
	{
		this.CurrentSprite = name;
	}

	/// <summary>Shows the sprite of that id.</summary>
	public void SetSprite(int id)
	{
		this.CurrentSprite = id.ToString();
	}
}
