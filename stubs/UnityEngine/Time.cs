// Stand-in for Unity's Time (the engine is not rebuilt): a fixed step a frame.
using System.Diagnostics;

namespace UnityEngine
{
	/// <summary>Frame time.</summary>
	public static class Time
	{
		/// <summary>Measures the real time since the start.</summary>
		private static readonly Stopwatch Clock = Stopwatch.StartNew();

		/// <summary>Seconds a frame: the host runs 30 frames a second.</summary>
		public static float deltaTime
		{
			get { return 1f / 30f; }
		}

		/// <summary>Real seconds since the start.</summary>
		public static float realtimeSinceStartup
		{
			get { return (float)Clock.Elapsed.TotalSeconds; }
		}
	}
}
