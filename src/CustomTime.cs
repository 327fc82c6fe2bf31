using UnityEngine;

/// <summary>
/// The game's time source. AppInitializer creates it.
/// </summary>
public class CustomTime : MonoBehaviour
{
	/// <summary>
	/// Gets the single instance.
	/// </summary>
	public static CustomTime Instance { get; private set; }

	/// <summary>
	/// Gets the time of the last frame in seconds.
	/// </summary>
	public float deltaTime
	{
		get
		{
			return Time.deltaTime;
		}
	}

	/// <summary>
	/// Registers the instance. Called from Unity.
	/// </summary>
	private void Awake()
	{
		CustomTime.Instance = this;
	}

	/// <summary>
	/// Forgets the instance.
	/// </summary>
	public static void Destroy()
	{
		CustomTime.Instance = null;
	}
}
