// Stand-in for Unity's SystemInfo (the engine is not rebuilt): this machine's figures.
using System;

namespace UnityEngine
{
	/// <summary>The device's hardware.</summary>
	public static class SystemInfo
	{
		/// <summary>Processor cores.</summary>
		public static int processorCount
		{
			get { return Environment.ProcessorCount; }
		}

		/// <summary>Memory in megabytes.</summary>
		public static int systemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
		}
	}
}
