// Stand-in for Unity's Screen (the engine is not rebuilt): this machine's screen, read from its
// frame buffer where it has one.
using System.IO;

namespace UnityEngine
{
	/// <summary>A screen size.</summary>
	public struct Resolution
	{
		/// <summary>Pixels across.</summary>
		public int width;

		/// <summary>Pixels down.</summary>
		public int height;
	}

	/// <summary>The display.</summary>
	public static class Screen
	{
		/// <summary>The sizes this screen supports: its frame buffer's size, none without a display.</summary>
		public static Resolution[] resolutions
		{
			get
			{
				const string path = "/sys/class/graphics/fb0/virtual_size";
				if (!File.Exists(path))
				{
					return new Resolution[0];
				}
				string[] size = File.ReadAllText(path).Trim().Split(',');
				return new Resolution[] { new Resolution { width = int.Parse(size[0]), height = int.Parse(size[1]) } };
			}
		}
	}
}
