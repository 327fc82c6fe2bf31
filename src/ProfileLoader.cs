using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a profile from the title screen and loads the game scene.
/// </summary>
public static class ProfileLoader
{
	/// <summary>
	/// Starts a new profile in a free slot, or loads the profile saved in a used one, then loads
	/// the game scene.
	/// </summary>
	/// <param name="id">The slot button.</param>
	/// <param name="name">The player's name for a new profile.</param>
	public static void LoadProfile(ProfileID id, string name)
	{
		if (id.isNewGame)
		{
			foreach (CityData city in CityData.CITIES.Values)
			{
				city.unlocked = false;
			}
			DataManager.Instance.playerData = new PlayerData(name);
			DataManager.Instance.currentSlot = id.ProfileNumber;
			Debug.Log("ProfileLoader::LoadProfile() -> new profile in slot " + id.ProfileNumber + ": " + name);
		}
		else
		{
			DataManager.Instance.LoadGame(id.ProfileNumber);
			Debug.Log("ProfileLoader::LoadProfile() -> resumed slot " + id.ProfileNumber);
		}
		SceneManager.LoadScene("Game");
	}
}
