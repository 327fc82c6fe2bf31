using UnityEngine;

/// <summary>
/// Selects and inits the license checking for amazon
///
/// This handles the license check, uses an IntegrationClass
/// for Amazon Anticheat.
/// </summary>
public class MenuLicense : MenuBase {

	/// <summary>
	/// The verifying pup up to check the license
	/// </summary>
	public LicenseCheckPopUp licenseCheckPopUp;

	/// <summary>
	/// The abort pop up to quit in failed licensing
	/// </summary>
	public PopupGenericMenu genericPopup;

	/// <summary>
	/// The Anti Cheat Mechanism
	/// </summary>
	private LicenseIntegration licenseIntegration;

	/// <summary>
	/// Start this instance.
	/// Defines the license check callback.
	/// </summary>
	private void Start() {
		Debug.Log ("MenuLicense::Start");
		// Requires one LicenseIntegration in the scene. Otherwise this is null and InitCheck
		// throws.
		licenseIntegration = FindObjectOfType<LicenseIntegration>();
        LicenseIntegration.OnLicenseAction += this.ActionReceived;
		// InitCheck must run before ActionCheck starts the check through ActivateCheck.
		licenseIntegration.InitCheck ();
		ActionCheck ();
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	private void OnEnable() {
		Debug.Log ("MenuLicense::OnEnable");
		// The check popup follows this menu's active state: shown on enable, hidden on disable.
		this.licenseCheckPopUp.gameObject.SetActive (true);
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	private void OnDisable() {
		Debug.Log ("MenuLicense::OnDisable");
		this.licenseCheckPopUp.gameObject.SetActive (false);
	}

	/// <summary>
	/// Update this instance.
	/// This handles interactions and shows and hides the view.
	/// </summary>
	private void Update() {
		// The back button quits the application at any point during the check.
		if (MenuBase.IsAndroidBackButtonPressed()) {
			this.ActionAbort();
		}
		else if(licenseIntegration.respond != LicenseIntegration.RespondType.NONE && licenseIntegration.respond != LicenseIntegration.RespondType.QUERY) {
			// NONE and QUERY mean no result yet. LICENSED and TIMEOUT both let the player in;
			// every other result fails.
			switch (licenseIntegration.respond) {
				case LicenseIntegration.RespondType.LICENSED:
					ActionVerified ();
					break;
				case LicenseIntegration.RespondType.TIMEOUT:
					ActionVerified ();
					break;
				default:
					ActionFailed ();
					break;
			}
			// Reset to NONE so each result is handled only once.
			licenseIntegration.respond = LicenseIntegration.RespondType.NONE;
		}
	}

	/// <summary>
	/// Checks the action for the license.
	/// </summary>
	private void ActionCheck() {
		Debug.Log("MenuLicense::ActionCheck");
		// Closes any retry or failure popup before the progress popup is shown for a new check.
		this.genericPopup.Close ();
		this.licenseCheckPopUp.gameObject.SetActive (true);
		this.licenseIntegration.ActivateCheck ();
	}

	/// <summary>
	/// Actions the received.
	/// </summary>
	private void ActionReceived() {
		Debug.Log("MenuLicense::ActionReceived");
	}

	/// <summary>
	/// Actions the timeout.
	/// </summary>
	private void ActionTimeout(){
		Debug.Log("MenuLicense::ActionTimeout");
		this.licenseCheckPopUp.gameObject.SetActive (false);
        this.genericPopup.InitWithCenterButton(SmartLocalization.LanguageManager.Instance.GetTextValue("Menu.License.Retry.Header"), SmartLocalization.LanguageManager.Instance.GetTextValue("Menu.License.Retry.Text"), SmartLocalization.LanguageManager.Instance.GetTextValue("Button.Abort"), false);
        this.genericPopup.OnCenter = this.ActionAbort;
		this.genericPopup.Open ();
	}

	/// <summary>
	/// Actions the verified.
	/// </summary>
	public void ActionVerified(){
		Debug.Log("MenuLicense::ActionVerified");
		this.licenseCheckPopUp.gameObject.SetActive (false);
		this.genericPopup.gameObject.SetActive (false);
		// Deactivating this object stops Update polling, and OnDisable hides the check popup
		// again.
		this.gameObject.SetActive (false);
        OSServicesManager.Inst.ScoreManager.HackToConnect();
	}

	/// <summary>
	/// Actions the failed.
	/// </summary>
	private void ActionFailed(){
		Debug.Log("MenuLicense::ActionFailed");
		this.licenseCheckPopUp.gameObject.SetActive (false);
        this.genericPopup.InitWithCenterButton(SmartLocalization.LanguageManager.Instance.GetTextValue("Menu.License.Failed.Header"), SmartLocalization.LanguageManager.Instance.GetTextValue("Menu.License.Failed.Text"), SmartLocalization.LanguageManager.Instance.GetTextValue("Button.Quit"), false);
        // The popup's only button quits the game.
        this.genericPopup.OnCenter = this.ActionAbort;
		this.genericPopup.Open ();
	}

	/// <summary>
	/// Actions the abort. It must be called on Android to actually close the game.
	/// </summary>
	private void ActionAbort() {
		Debug.Log("MenuLicense::ActionAbort");
		this.licenseCheckPopUp.gameObject.SetActive (false);
		Debug.Log ("Application quit");
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}
}
