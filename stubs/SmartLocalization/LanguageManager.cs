// Stands in for the SmartLocalization library's LanguageManager (own code, written from its callers in src/).
// It reads the language files Language.<code>.SPCsv (one "key,value" a line, UTF-8) from the
// Resources folder beside the built program.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace SmartLocalization
{
	/// <summary>Holds the texts of the loaded language and switches between the language files.</summary>
	public class LanguageManager
	{
		/// <summary>Start of a language file's name.</summary>
		private const string FILE_PREFIX = "Language.";

		/// <summary>End of a language file's name.</summary>
		private const string FILE_SUFFIX = ".SPCsv";

		/// <summary>The single instance.</summary>
		private static LanguageManager instance;

		/// <summary>The texts of the loaded language by key.</summary>
		private Dictionary<string, string> texts = new Dictionary<string, string>();

		/// <summary>When true, loads and language changes are logged.</summary>
		public bool VerboseLogging;

		/// <summary>Creates the manager and loads the English file.</summary>
		private LanguageManager()
		{
			this.LoadFile("en");
		}

		/// <summary>Gets the single instance, created on first use.</summary>
		public static LanguageManager Instance
		{
			get
			{
				if (LanguageManager.instance == null)
				{
					LanguageManager.instance = new LanguageManager();
				}

				return LanguageManager.instance;
			}
		}

		/// <summary>Gets the code of the loaded language ("en" until changed).</summary>
		public string LoadedLanguage { get; private set; }

		/// <summary>Keeps the manager across scene loads. Nothing to do here: the instance is a plain object.</summary>
		public static void SetDontDestroyOnLoad()
		{
		}

		/// <summary>Lists one language per language file found.</summary>
		/// <returns>The supported languages.</returns>
		public List<SmartCultureInfo> GetSupportedLanguages()
		{
			List<SmartCultureInfo> result = new List<SmartCultureInfo>();
			string[] files = Directory.GetFiles(LanguageManager.GetFolder(), FILE_PREFIX + "*" + FILE_SUFFIX);
			Array.Sort(files, StringComparer.Ordinal);

			foreach (string file in files)
			{
				string fileName = Path.GetFileName(file);
				string code = fileName.Substring(FILE_PREFIX.Length, fileName.Length - FILE_PREFIX.Length - FILE_SUFFIX.Length);
				result.Add(new SmartCultureInfo(code));
			}

			return result;
		}

		/// <summary>Gets the machine's UI language if a language file holds it.</summary>
		/// <returns>The language of the machine, or null when no file holds it.</returns>
		public SmartCultureInfo GetSupportedSystemLanguage()
		{
			string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

			foreach (SmartCultureInfo culture in this.GetSupportedLanguages())
			{
				if (culture.languageCode == code)
				{
					return culture;
				}
			}

			return null;
		}

		/// <summary>Tells whether a language file holds the given language.</summary>
		/// <returns>True when a file for the language exists.</returns>
		public bool IsLanguageSupported(string languageCode)
		{
			return File.Exists(LanguageManager.GetFilePath(languageCode));
		}

		/// <summary>Loads the texts of the given language.</summary>
		public void ChangeLanguage(string languageCode)
		{
			this.LoadFile(languageCode);

			if (this.VerboseLogging)
			{
				Debug.Log("LanguageManager: language changed to " + languageCode);
			}
		}

		/// <summary>Gets the text of a key in the loaded language.</summary>
		/// <returns>The text, or null when the key is missing.</returns>
		public string GetTextValue(string key)
		{
			string value;
			if (this.texts.TryGetValue(key, out value))
			{
				return value;
			}

			return null;
		}

		/// <summary>Reads a language file: one "key,value" a line, the value being everything after the first comma.</summary>
		private void LoadFile(string languageCode)
		{
			Dictionary<string, string> loaded = new Dictionary<string, string>();

			foreach (string line in File.ReadAllLines(LanguageManager.GetFilePath(languageCode), Encoding.UTF8))
			{
				int comma = line.IndexOf(',');
				if (comma > 0)
				{
					loaded[line.Substring(0, comma)] = line.Substring(comma + 1);
				}
			}

			this.texts = loaded;
			this.LoadedLanguage = languageCode;

			if (this.VerboseLogging)
			{
				Debug.Log("LanguageManager: loaded " + loaded.Count + " texts for " + languageCode);
			}
		}

		/// <summary>Gets the folder that holds the language files.</summary>
		/// <returns>The Resources folder beside the program.</returns>
		private static string GetFolder()
		{
			return Path.Combine(AppContext.BaseDirectory, "Resources");
		}

		/// <summary>Gets the path of a language's file.</summary>
		/// <returns>The file path.</returns>
		private static string GetFilePath(string languageCode)
		{
			return Path.Combine(LanguageManager.GetFolder(), FILE_PREFIX + languageCode + FILE_SUFFIX);
		}
	}
}
