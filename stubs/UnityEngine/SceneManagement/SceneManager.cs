// Stand-in for Unity's SceneManager (the engine is not rebuilt): loads a scene registered by the
// host at the end of the current frame.
namespace UnityEngine.SceneManagement
{
	/// <summary>Scene loading.</summary>
	public static class SceneManager
	{
		/// <summary>Loads the named scene at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			Debug.Log("LoadScene " + sceneName);
			Engine.RequestScene(sceneName);
		}
	}
}
