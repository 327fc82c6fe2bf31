using UnityEngine;

/// <summary>
/// Smoothly spins a sprite to animate the loading indicator.
/// </summary>
[RequireComponent(typeof(tk2dSprite))]
public class LoadingIndicator : MonoBehaviour
{
    private const string spriteNameAndroid = "android_loader_ring";

    /// <summary>
    /// Holds the rotational speed that has to be the same for all platforms!
    /// </summary>
    private float rotPerSec = 1;

    /// <summary>
    /// Serves as the local transform reference.
    /// </summary>
    private Transform myTransform;

    /// <summary>
    /// Holds the sprite to be rotated.
    /// </summary>
    private tk2dSprite loadingSprite;

    /// <summary>
    /// Holds the rotational state.
    /// </summary>
    private float angle;

    private void Start()
    {
        myTransform = transform;
        loadingSprite = GetComponent<tk2dSprite>();
        loadingSprite.SetSprite(spriteNameAndroid);
        StartCoroutine(StartIndication());
    }

    /// <summary>
    /// Rotates the sprite once per frame.
    /// </summary>
    private System.Collections.IEnumerator StartIndication()
    {
        // Runs until the game object is deactivated or destroyed. At rotPerSec 1 this is one turn
        // per CustomTime second. The shown angle snaps down to 40-degree steps: 85 gives
        // Floor(2.125) * -40 = -80, so there are nine positions per turn, turning clockwise.
        while (true)
        {
            // Iterate the angle in the 360 degrees frame.
            angle += 360.0f * CustomTime.Instance.deltaTime * rotPerSec;
            // Keeps angle near 0..360 so the float does not grow without bound; 370 becomes 10.
            if (angle > 360f)
            {
                angle -= 360f;
            }

            // Smoothen it to 40 degree steps.
            myTransform.localEulerAngles = new Vector3(0, 0, Mathf.Floor(angle / 40) * -40);

            yield return null;
        }
    }
}
