using UnityEngine;

/// <summary>
/// Keeps what the game is loading. AppInitializer creates it.
/// </summary>
public class LoadingManager : MonoBehaviour
{
	/// <summary>
	/// The things that can be loading.
	/// </summary>
	public enum LoadState
	{
		NONE,
		STREETMAP
	}

	/// <summary>
	/// Gets the single instance.
	/// </summary>
	public static LoadingManager Instance { get; private set; }

	/// <summary>
	/// What is loading.
	/// </summary>
	public LoadingManager.LoadState currentState;

	/// <summary>
	/// Registers the instance. Called from Unity.
	/// </summary>
	private void Awake()
	{
		LoadingManager.Instance = this;
	}

	/// <summary>
	/// Forgets the instance.
	/// </summary>
	public static void Destroy()
	{
		LoadingManager.Instance = null;
	}
}
