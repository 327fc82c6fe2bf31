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

		/// <summary>Rounds to the nearest whole number.</summary>
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		/// <summary>Keeps a value within min and max.</summary>
		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		/// <summary>The smaller value.</summary>
		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}

		/// <summary>The larger value.</summary>
		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}

		/// <summary>The absolute value.</summary>
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}
}
