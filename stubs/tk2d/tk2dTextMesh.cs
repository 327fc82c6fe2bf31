// Stand-in for 2D Toolkit's tk2dTextMesh (the toolkit and its renderer are not rebuilt): the
// text, its scale and its font.
using UnityEngine;

/// <summary>A text label.</summary>
public class tk2dTextMesh : MonoBehaviour
{
	/// <summary>The text.</summary>
	public string text;

	/// <summary>The scale.</summary>
	public Vector3 scale = Vector3.one;

	/// <summary>The font.</summary>
	public tk2dFontData font;

	/// <summary>Builds the mesh for the text; nothing to draw here.</summary>
	public void Commit()
	{
	}
}
