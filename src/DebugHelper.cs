/// <summary>
/// Build flags that switch debug features. All are off.
/// </summary>
public static class DebugHelper
{
	/// <summary>
	/// True in a build for distribution: verbose logging and a forced language are off.
	/// </summary>
	public static bool IsDistributionBuild = false;

	/// <summary>
	/// True in a build for presentations: the title's close and delete buttons and the tilt steering are hidden.
	/// </summary>
	public static bool IsPresentationBuild = false;

	/// <summary>
	/// True when cheats are enabled: the title shows the build number.
	/// </summary>
	public static bool IsCheatsEnabled = false;
}
