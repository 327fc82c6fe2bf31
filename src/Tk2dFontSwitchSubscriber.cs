using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the font from the FontSwitcher singleton.
/// </summary>
public class Tk2dFontSwitchSubscriber : MonoBehaviour
{
    /// <summary>
    /// Determines if the Unity UI font should be set instead the default one.
    /// </summary>
    public bool useUnityUI;

    /// <summary>
    /// Sets the font, if suitable.
    /// </summary>
    void Awake()
    {
        // useUnityUI chooses which component gets the font. The other kind is left alone even if
        // present.
        if (this.useUnityUI)
        {
            Text label = this.GetComponent<Text>();
            if (label != null && FontSwitcher.Instance != null)
            {
                Font font = FontSwitcher.Instance.UnityUIFont;

                // Check exist font
                if (font != null)
                {
                    label.font = font;
                }
            }
        }
        else
        {
            tk2dTextMesh label = this.GetComponent<tk2dTextMesh>();
            if (label != null && FontSwitcher.Instance != null)
            {
                tk2dFontData font = FontSwitcher.Instance.FontData;

                // Check exist font
                if (font != null)
                {
                    // The tk2d font also multiplies the mesh scale by textScale: 1.0 with
                    // textScale 0.8 gives 0.8. Unity UI text gets only the font.
                    label.font = font;
                    UnityEngine.Vector3 scaleVec = label.scale;
                    scaleVec *= FontSwitcher.Instance.textScale;
                    label.scale = scaleVec;
                }
            }
        }
    }
}
