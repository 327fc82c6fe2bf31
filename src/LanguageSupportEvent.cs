using SmartLocalization;
using UnityEngine;

/// <summary>
/// Launches an Unity event when a specific language is supported or not.
/// </summary>
public class LanguageSupportEvent : MonoBehaviour
{
    /// <summary>
    /// Holds the Unity Event that is dispatched when the system language is supported.
    /// </summary>
    [SerializeField]
    private UnityEngine.Events.UnityEvent onSystemLanguageSupported;

    /// <summary>
    /// Holds the Unity Event that is dispatched when the system language is not supported.
    /// </summary>
    [SerializeField]
    private UnityEngine.Events.UnityEvent onSystemLanguageNotSupported;

    /// <summary>
    /// Unity start method.
    /// </summary>
    void Start()
    {
        // A locale containing "zh" counts as supported even when the manager finds no system
        // language. LocalizationInitializer maps those codes itself. The "Error" fallback contains
        // no "zh", so it counts as unsupported.
        if (LanguageManager.Instance.GetSupportedSystemLanguage() == null &&
            !LocalizationInitializer.GetLanguageLocale().Contains("zh"))
        {
            this.onSystemLanguageNotSupported.Invoke();
        }
        else
        {
            this.onSystemLanguageSupported.Invoke();
        }
    }
}
