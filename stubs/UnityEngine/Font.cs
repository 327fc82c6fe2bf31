// Stand-in for Unity's Font asset: a blank placeholder (no font files ship here).
namespace UnityEngine
{
	/// <summary>A font asset.</summary>
	public class Font : Object
	{
	}
}
