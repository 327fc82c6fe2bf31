using UnityEngine;

/// <summary>
/// The manager of the running game. Only its singleton reset is used here.
/// </summary>
public class GameManager : MonoBehaviour
{
	/// <summary>
	/// The single instance.
	/// </summary>
	protected static GameManager sInst = null;

	/// <summary>
	/// Forgets the instance.
	/// </summary>
	public static void Destroy()
	{
		GameManager.sInst = null;
	}
}
