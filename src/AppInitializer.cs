using UnityEngine;

/// <summary>
/// Sits on the title scene's root and is woken first. Creates the managers the code reaches
/// through Instance/Inst on one object that is kept across scene loads.
/// </summary>
public class AppInitializer : MonoBehaviour
{
	/// <summary>
	/// The object holding the managers, once created.
	/// </summary>
	private static GameObject managers;

	/// <summary>
	/// Creates the managers unless they exist. Called from Unity.
	/// </summary>
	private void Awake()
	{
		if (AppInitializer.managers == null)
		{
			AppInitializer.managers = new GameObject("Managers");
			UnityEngine.Object.DontDestroyOnLoad(AppInitializer.managers);
			AppInitializer.managers.AddComponent<OSServicesManager>();
			AppInitializer.managers.AddComponent<CustomTime>();
			AppInitializer.managers.AddComponent<LoadingManager>();
			Debug.Log("AppInitializer::Awake() -> managers created");
		}
	}

	/// <summary>
	/// Destroys the managers and forgets them, so that the next title scene creates them anew.
	/// </summary>
	public static void Destroy()
	{
		if (AppInitializer.managers != null)
		{
			UnityEngine.Object.Destroy(AppInitializer.managers);
		}
		AppInitializer.managers = null;
	}
}
