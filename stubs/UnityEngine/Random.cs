// Stand-in for Unity's Random (the engine is not rebuilt).
namespace UnityEngine
{
	/// <summary>Random numbers.</summary>
	public static class Random
	{
		/// <summary>A whole number from min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return System.Random.Shared.Next(min, max);
		}
	}
}
