using System.Collections.Generic;

/// <summary>
/// Helps to deal with the Chinese locale.
/// </summary>
public static class ChineseLocaleHelper
{
    /// <summary>
    /// The simple locale.
    /// </summary>
    private const string SIMPLE_LOCALE = "zh-CHS";

    /// <summary>
    /// The traditional locale.
    /// </summary>
    private const string TRADITIONAL_LOCALE = "zh-CHT";

    /// <summary>
    /// Holds all locale definitions that use the "Traditional Chinese" language.
    /// </summary>
    private static List<string> traditionalList;

    /// <summary>
    /// Initializes static variables.
    /// </summary>
    static ChineseLocaleHelper()
    {
        // Matching is exact and case-sensitive. Android region forms use underscores
        // ("zh_Hant_TW", "zh_HK"), and the traditional locale matches itself, so a second mapping
        // returns the same value.
        traditionalList = new List<string>
        {
            "zh_HK",
            "zh_MO",
            "zh_TW",
            TRADITIONAL_LOCALE,
            "zh_Hant",
            "zh_Hant_HK",
            "zh_Hant_MO",
            "zh_Hant_TW"
        };
    }

    /// <summary>
    /// Transforms an incoming locale into either 'simple' or 'traditional' Chinese - in dependence of the incoming locale.
    /// </summary>
    /// <param name="locale">The incoming locale for which the area-independent Chinese locale has to be retrieved.</param>
    /// <returns>Either the 'simple' or the 'traditional' Chinese language locale.</returns>
    public static string GetAreaIndependentLocale(string locale)
    {
        // Any locale not in the list maps to simple Chinese, including null, "zh_CN" and
        // non-Chinese codes.
        string result = SIMPLE_LOCALE;

        if (traditionalList.Contains(locale))
        {
            result = TRADITIONAL_LOCALE;
        }

        return result;
    }
}
