// Stand-in for 2D Toolkit's tk2dUITextInput (the toolkit is not rebuilt).
using UnityEngine;

/// <summary>A text input of the toolkit.</summary>
public class tk2dUITextInput : MonoBehaviour
{
	/// <summary>The label that shows the input.</summary>
	public tk2dTextMesh inputLabel;
}
