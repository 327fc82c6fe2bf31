// Stand-in for Unity's Application (the engine is not rebuilt). The device's browser is not
// rebuilt either: OpenURL prints the address.
namespace UnityEngine
{
	/// <summary>The running application.</summary>
	public static class Application
	{
		/// <summary>Prints the address that the device's browser would open.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Open URL: " + url);
		}

		/// <summary>Asks the host to end the program.</summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.QuitRequested = true;
		}
	}
}
