/*
 * Creates and owns the score and store managers as child objects of one persistent object, which
 * other code reaches through Inst.
 */
using UnityEngine;

public class OSServicesManager : MonoBehaviour
{
	protected static OSServicesManager	sInst			= null;
    public static OSServicesManager Inst
	{
		get
		{
			return sInst;
		}
	}

	public OSStoreManager	StoreManager	{ get; private set; }
	public OSScoreManager	ScoreManager	{ get; private set; }

	void Awake()
	{
		// The most recently awakened instance becomes Inst; DontDestroyOnLoad keeps it and its
		// child managers across scene loads.
		sInst = this;

		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		// The score manager is created and initialized before the store manager.
		CreateScoreManager ();
        CreateStoreManager();
	}

	void CreateStoreManager()
	{
		GameObject tGameObject = new GameObject ("StoreManager");
		tGameObject.transform.parent = transform;
		StoreManager = tGameObject.AddComponent<OSStoreManager>();
        StoreManager.Initialize();
	}

	void CreateScoreManager()
	{
		GameObject tGameObject = new GameObject ("ScoreManager");
		tGameObject.transform.parent = transform;
		ScoreManager = tGameObject.AddComponent<OSScoreManager>();
		ScoreManager.Initialize();
	}

	/// <summary>
	/// Only clears the static reference; the object and its managers are left in place.
	/// </summary>
	public static void Destroy()
	{
		sInst = null;
	}

	void OnApplicationPause(bool paused)
	{
		// On resume only, the store is initialized again if its setup never completed.
		if (!paused)
		{
			if (StoreManager != null)            
                if (!StoreManager.StoreManagerInitialized)
				    StoreManager.Initialize();         
		}
	}
}
