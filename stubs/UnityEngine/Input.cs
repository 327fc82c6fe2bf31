// Stand-in for Unity's Input (the engine is not rebuilt): keys the host presses for one frame.
namespace UnityEngine
{
	/// <summary>Key codes; Escape is the Android back key.</summary>
	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>Input of the current frame.</summary>
	public static class Input
	{
		/// <summary>True in the frame the key was pressed.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.KeysDown.Contains(key);
		}
	}
}
