// Stand-in for Unity's PlayerPrefs (the engine is not rebuilt): every key in one JSON file beside
// the program, PlayerPrefs.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Saved preferences.</summary>
	public static class PlayerPrefs
	{
		/// <summary>The file that holds the keys.</summary>
		private static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		/// <summary>The keys, read from the file on first use.</summary>
		private static Dictionary<string, string> values;

		/// <summary>The keys, read from the file on first use.</summary>
		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		/// <summary>A saved text, else the default.</summary>
		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		/// <summary>Sets a text.</summary>
		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		/// <summary>A saved whole number, else the default.</summary>
		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		/// <summary>Sets a whole number.</summary>
		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>Removes a key.</summary>
		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		/// <summary>Removes every key.</summary>
		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		/// <summary>Writes the keys to the file.</summary>
		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}
}
