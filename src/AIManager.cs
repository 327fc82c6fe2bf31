using UnityEngine;

/// <summary>
/// The manager of the computer-driven traffic. Only its singleton reset is used here.
/// </summary>
public class AIManager : MonoBehaviour
{
	/// <summary>
	/// The single instance.
	/// </summary>
	protected static AIManager sInst = null;

	/// <summary>
	/// Forgets the instance.
	/// </summary>
	public static void Destroy()
	{
		AIManager.sInst = null;
	}
}
