// Stand-in for Unity's Debug log (the engine is not rebuilt): writes to standard output.
using System;

namespace UnityEngine
{
	/// <summary>The log.</summary>
	public static class Debug
	{
		/// <summary>Logs a message.</summary>
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>Logs a warning.</summary>
		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		/// <summary>Logs an error.</summary>
		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}
}
