using System;
using SmartLocalization;
using UnityEngine;

/// <summary>
/// Initializes the localization framework and sets the language.
/// </summary>
public class LocalizationInitializer : MonoBehaviour
{
    /// <summary>
    /// Message - No language available.
    /// </summary>
    private const string NO_LANGUAGE = "No language available.";

    /// <summary>
    /// Holds the language manager instance.
    /// </summary>
    private LanguageManager languageManager;

    /// <summary>
    /// Used to check if a language was forced.
    /// </summary>
    private bool languageForced;

    /// <summary>
    /// Language code of Language to force (empty for no forcing). Only *.SPCsv files in 'Resources' folder with given code will be loaded.
    /// </summary>
    public string forceLanguage = string.Empty;

    /// <summary>
    /// Initializes the localization immediately after the scene has been loaded.
    /// </summary>
    private void Awake()
    {
        this.languageManager = LanguageManager.Instance;
        // Keeps the manager across scene loads, so the language chosen in Start stays loaded.
        LanguageManager.SetDontDestroyOnLoad();

        if (!DebugHelper.IsDistributionBuild)
        {
            this.languageManager.VerboseLogging = true;
        }
    }

    /// <summary>
    /// Determines the device language and switch to the language if supported, if not forced.
    /// </summary>
    private void Start()
    {
        // Order matters. A forced language wins, and the system language is applied only when
        // nothing was forced. Number formats and fonts read LoadedLanguage afterwards, so they
        // follow that choice.
        this.LogAllSupportedLanguages();

        this.TryForceLanguage(this.forceLanguage);

        if (!this.languageForced)
        {
            this.SetLanguageBySystem();
        }

        // Initialize number format info according to locale
        DataManager.Instance.settings.InitNumberFormatInfo(this.languageManager.LoadedLanguage);

        // Initialize fonts according to locale
        if (FontSwitcher.Instance != null)
        {
            FontSwitcher.Instance.Init(this.languageManager.LoadedLanguage);
        }

        Debug.Log("Used language by game: " + this.languageManager.LoadedLanguage);
    }

    /// <summary>
    /// Logs all supported languages.
    /// </summary>
    private void LogAllSupportedLanguages()
    {
        string message = "Supported languages by game:";

        foreach (var culture in this.languageManager.GetSupportedLanguages())
        {
            message += " " + culture.languageCode + "(" + culture.englishName + ")";
        }

        Debug.Log(message);
    }

    /// <summary>
    /// Tries to get the mapped locale by the system.
    /// </summary>
    /// <returns>The mapped language locale.</returns>
    private string GetSystemLocale()
    {
        // First reads only the bare language code. For Chinese it reads script and country too,
        // since "zh" alone cannot tell simple from traditional. For example, "zh_Hant_TW" becomes
        // "zh-CHT" and "zh_CN" becomes "zh-CHS".
        string locale = GetLanguageLocale();
        if (locale.Contains("zh"))
        {
            locale = ChineseLocaleHelper.GetAreaIndependentLocale(GetLanguageLocale(true));
        }

        return locale;
    }

    #region Language Management

    /// <summary>
    /// Tries to force the current loaded language.
    /// </summary>
    /// <param name="languageCode">Language code of Language to force. Only *.SPCsv files in 'Resources' folder with given code will be loaded.</param>
    private void TryForceLanguage(string languageCode)
    {
        if (!DebugHelper.IsDistributionBuild)
        {
            // Forcing is skipped in distribution builds and for empty or unsupported codes.
            // languageForced then stays false, so the system language is used.
            if (!string.IsNullOrEmpty(languageCode) && this.languageManager.IsLanguageSupported(languageCode))
            {
                Debug.LogWarning("Forcing language to: " + this.forceLanguage);
                this.languageManager.ChangeLanguage(this.forceLanguage);
                this.languageForced = true;
            }
        }
    }

    /// <summary>
    /// Sets the language according to the language set by the system.
    /// </summary>
    private void SetLanguageBySystem()
    {
        // Try to load language by system language
        string locale = this.GetSystemLocale();

        bool localeFallbackLoaded = false;

        // "Error" is what GetLanguageLocale returns when the Java calls throw. No language change
        // is tried in that case.
        if (locale != "Error")
        {
            Debug.Log("System language: " + locale);

            // Since we have a locale mapped.
            if (locale.Contains("nb"))
            {
                // Any code containing "nb" becomes the full "nb-NO" code instead of being cut to
                // two letters.
                locale = "nb-NO";
            }
            else if (locale.Contains("-"))
            {
                // Chinese codes keep their full form ("zh-CHS" or "zh-CHT"). Other dashed codes
                // are cut to the language, e.g. "pt-BR" to "pt". Codes without a dash pass
                // unchanged.
                if (!locale.Contains("zh"))
                {
                    // Remove the first two letters
                    locale = locale.Substring(0, 2);
                }

                Debug.Log("Using base language: " + locale);
            }

            // Find culture info by locale name
            SmartCultureInfo systemLanguage = this.TryGetCultureInfo(locale);

            // If language by device found, switch to this language
            if (systemLanguage != null)
            {
                // Only codes found among the supported languages are loaded. Otherwise the manager
                // keeps the language it already had.
                this.languageManager.ChangeLanguage(locale);
                localeFallbackLoaded = true;
            }
        }

        if (!localeFallbackLoaded)
        {
            Debug.Log("System culture not identified - using default language 'en'.");
        }
    }

    /// <summary>
    /// Retrieves the SmartCultureInfo for the the given language or locale code.
    /// </summary>
    /// <param name="languageCode">The language or locale code to localize.</param>
    /// <returns>The SmartCultureInfo of the given language/locale code if found - otherwise 'null'.</returns>
    private SmartCultureInfo TryGetCultureInfo(string languageCode)
    {
        // Exact, case-sensitive match on languageCode. Returns the first match, or null when none
        // matches.
        SmartCultureInfo result = null;

        foreach (SmartCultureInfo culture in this.languageManager.GetSupportedLanguages())
        {
            if (culture.languageCode == languageCode)
            {
                result = culture;
                break;
            }
        }

        return result;
    }

    #endregion

    /// <summary>
    /// Get the local language of the android device.
    /// </summary>
    /// <param name="withRegion">Whether the script and country follow the language code, as in zh_Hant_TW or zh_HK.</param>
    /// <returns>String language code for the phone language: de, en, fn</returns>
    public static string GetLanguageLocale(bool withRegion = false)
    {
        // Any exception from the Java calls yields "Error" instead of propagating. Callers compare
        // against that string.
        try
        {
            AndroidJavaClass cls_Locale = new AndroidJavaClass("java.util.Locale");
            AndroidJavaObject obj_Locale = cls_Locale.CallStatic<AndroidJavaObject>("getDefault");
            string sCurrentLang = obj_Locale.Call<string>("getLanguage");

            if (withRegion)
            {
                string script = obj_Locale.Call<string>("getScript");
                string country = obj_Locale.Call<string>("getCountry");
                // Empty parts are skipped. Language "zh", script "Hant", country "TW" gives
                // "zh_Hant_TW", while "zh" with only country "HK" gives "zh_HK".
                sCurrentLang += (script.Length > 0 ? "_" + script : string.Empty) + (country.Length > 0 ? "_" + country : string.Empty);
            }

            return sCurrentLang;
        }
        catch (Exception)
        {
            return "Error";
        }
    }
}
