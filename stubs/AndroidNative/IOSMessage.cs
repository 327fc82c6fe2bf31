// Stand-in for the iOS plug-in's native message dialog: the dialog is printed.
using UnityEngine;

/// <summary>A native message dialog, printed with Debug.Log.</summary>
public static class IOSMessage
{
	/// <summary>Shows (prints) a message dialog.</summary>
	public static void Create(string title, string message)
	{
		Debug.Log("[IOSMessage] " + title + ": " + message);
	}
}
