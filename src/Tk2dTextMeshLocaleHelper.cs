using SmartLocalization;
using UnityEngine;

/// <summary>
/// Sets the contained text of a Tk2dTextMesh to the corresponding localized string (tag).
/// </summary>
[RequireComponent(typeof(tk2dTextMesh))]
public class Tk2dTextMeshLocaleHelper : MonoBehaviour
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
    /// Determines if the actual text must be squeezed for a specific languages.
    /// </summary>
    public string[] squeezeLanguages;

    /// <summary>
    /// On awake.
    /// </summary>
    private void Awake()
    {
        // Squeezing happens once in Awake with the language loaded at that moment. It is not
        // redone on re-enable or a later language change.
        this.ScaleMe();
    }

    /// <summary>
    /// Performs the initialization of the text mesh on becoming enabled in the scene hierarchy.
    /// </summary>
    private void OnEnable()
    {
        // Also allow empty textmeshes if localized at runtime.
        tk2dTextMesh textMesh = this.gameObject.GetComponent<tk2dTextMesh>();

        // An empty localeId leaves the authored text unchanged.
        if (!string.IsNullOrEmpty(this.localeId))
        {
            var newText = LanguageManager.Instance.GetTextValue(this.localeId);
            if (newText != null)
            {
                if (this.replaceMode)
                {
                    // The mesh's own text serves as the format string: "Level {0}" with "5" gives
                    // "Level 5". Literal braces in it must be doubled, or string.Format throws.
                    textMesh.text = string.Format(textMesh.text, newText);
                }
                else
                {
                    textMesh.text = newText;
                }
            }
            else
            {
                Debug.LogError("Tk2dTextMeshLocaleHelper: translation not found for key: " + this.localeId);
            }
        }
    }

    /// <summary>
    /// Squeezes the text mesh if suitable.
    /// </summary>
    private void ScaleMe()
    {
        tk2dTextMesh textMesh = this.gameObject.GetComponent<tk2dTextMesh>();

        if (textMesh.text != null)
        {
            foreach (string language in this.squeezeLanguages)
            {
                if (LanguageManager.Instance.LoadedLanguage == language)
                {
                    var tempScale = textMesh.scale;
                    // Only x is narrowed, to 70%: 1.0 becomes 0.7. A language listed twice is
                    // squeezed twice, to 0.49.
                    tempScale.x *= 0.7f;
                    textMesh.scale = tempScale;
                }
            }
        }
    }
}
