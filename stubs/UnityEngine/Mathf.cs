// Stand-in for Unity's Mathf (the engine is not rebuilt).
using System;

namespace UnityEngine
{
	/// <summary>Float maths.</summary>
	public static class Mathf
	{
		/// <summary>Rounds down.</summary>
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}

		/// <summary>Keeps a value within min and max.</summary>
		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}
	}
}
