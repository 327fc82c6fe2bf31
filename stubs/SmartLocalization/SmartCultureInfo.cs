// Stands in for the SmartLocalization library's SmartCultureInfo (own code, written from its callers in src/).

using System.Globalization;

namespace SmartLocalization
{
	/// <summary>Describes one language that a language file supports.</summary>
	public class SmartCultureInfo
	{
		/// <summary>The language code, as in the file name (e.g. "en", "de").</summary>
		public string languageCode;

		/// <summary>The English name of the language (e.g. "German").</summary>
		public string englishName;

		/// <summary>Creates the info for a language code; the English name comes from the machine's culture data.</summary>
		public SmartCultureInfo(string languageCode)
		{
			this.languageCode = languageCode;
			this.englishName = new CultureInfo(languageCode).EnglishName;
		}
	}
}
