using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the contained text of a Unity UI Text to the corresponding localized string (tag).
/// </summary>
[RequireComponent(typeof(Text))]
public class UnityUILocaleHelper : MonoBehaviour
{
    /// <summary>
    /// The locale identifier which is used to retrieve the localized string with in the language resource file.
    /// </summary>
    public string localeId;

    /// <summary>
    /// Determines how the localization system replaces the existing text value on OnEnable.
    /// </summary>
    [Tooltip("Replaces the first occurence of {0} in the string of the text mesh with the localization entry for localeId.")]
    public bool replaceMode;

    /// <summary>
    /// Performs the initialization of the text mesh on becoming enabled in the scene hierarchy.
    /// </summary>
    private void OnEnable()
    {
        // Also allow empty textmeshes if localized at runtime.
        Text textMesh = this.gameObject.GetComponent<Text>();

        // An empty localeId leaves the authored text unchanged.
        if (!string.IsNullOrEmpty(this.localeId))
        {
            var newText = LanguageManager.Instance.GetTextValue(this.localeId);
            if (newText != null)
            {
                if (this.replaceMode)
                {
                    // The component's own text is the format string: "Hi {0}" with "Ann" gives "Hi
                    // Ann". Literal braces in it must be doubled, or string.Format throws.
                    textMesh.text = string.Format(textMesh.text, newText);
                }
                else
                {
                    textMesh.text = newText;
                }
            }
            else
            {
                // A missing key only logs; the existing text stays as it is.
                Debug.LogError("UnityUILocaleHelper: translation not found for key: " + this.localeId);
            }
        }
    }
}
