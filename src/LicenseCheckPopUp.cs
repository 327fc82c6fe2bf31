using UnityEngine;

/// <summary>
/// The panel shown while the licence is being checked. MenuLicense shows and hides its object.
/// </summary>
public class LicenseCheckPopUp : MonoBehaviour
{
}
