/*
 * Title screen that lists the save profiles, lets the player resume, delete or start one, and
 * hands off to ProfileLoader. Start hooks input validation, hides the name input, and shows the
 * license screen when no profile slot has a name. Choosing an empty slot swaps the profile buttons
 * for the name input. OnClickAccept then checks the name and the device performance, sometimes
 * showing a popup whose OK button leads to StartNewGame. pID holds the chosen slot between these
 * steps and is cleared on abort, and resuming or starting shows the loader and destroys this menu.
 */
using System;
using SmartLocalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class MenuTitle : MenuBase
{
	[Serializable]
	public class ProfileButton
	{
		public ProfileID Button;

		public ProfileID DeleteButton;
	}

	public tk2dTextMesh textInfo;

	public LoadingScreenMenu loaderGO;

	public PopupGenericMenu genericPopup;

	public GameObject InputProfileName;

	public CloseApplicationOnClick closeButton;

	public MenuTitle.ProfileButton[] profileButtons;

	public MenuLicense menuLicense;

	/// <summary>
	/// The slot picked for deletion; 0 means none, and DeleteProfile ignores values of 0 or below,
	/// such as the -1 from GetProfileFromItem.
	/// </summary>
	private int selectedDeleteProfileID;

	private InputField inputField;

	/// <summary>
	/// The slot chosen by the first click; while it is set, further profile clicks are ignored.
	/// </summary>
	private ProfileID pID;

	private string playerName;

	private void Start()
	{
		this.inputField = this.InputProfileName.GetComponentInChildren<InputField>();
		// += keeps any validator already attached. A combined delegate returns the result of the
		// last one invoked, which is this one.
		this.inputField.onValidateInput += (string input, int charIndex, char addedChar) => this.OnValidateInput(addedChar);
		if (this.InputProfileName.activeSelf)
		{
			this.InputProfileName.SetActive(false);
		}
		this.updateElement();
		if (DebugHelper.IsPresentationBuild)
		{
			this.closeButton.gameObject.SetActive(false);
			foreach (MenuTitle.ProfileButton profileButton in this.profileButtons)
			{
				profileButton.DeleteButton.gameObject.SetActive(false);
			}
		}
		if (DebugHelper.IsCheatsEnabled)
		{
			this.textInfo.text = "Build 7018";
		}
		else
		{
			this.textInfo.gameObject.SetActive(false);
		}
		// With three slots where only the second has a saved name, the flag becomes true and no
		// license screen is shown; if every slot is empty, the license screen is shown.
		bool anyProfileSaved = false;
		for (int j = 0; j < this.profileButtons.Length; j++)
		{
			string profileName = DataManager.Instance.CheckForProfileName(this.profileButtons[j].Button.ProfileNumber);
			anyProfileSaved |= (profileName != string.Empty);
		}
		if (!anyProfileSaved)
		{
			this.menuLicense.gameObject.SetActive(true);
		}
	}

	private void Update()
	{
		// The back press closes the topmost layer: the popup first, then the name input, otherwise
		// the app; while the license screen is active it does nothing.
		if (MenuBase.IsAndroidBackButtonPressed() && !this.menuLicense.gameObject.activeInHierarchy)
		{
			if (this.genericPopup.gameObject.activeInHierarchy)
			{
				this.genericPopup.Close();
			}
			else if (this.InputProfileName.activeInHierarchy)
			{
				this.OnClickAbortInput();
			}
			else
			{
				this.closeButton.ClickedClose();
			}
		}
	}

	private void OnClickStartGame(tk2dUIItem _item)
	{
		// Only the first profile click counts, until OnClickAbortInput clears pID.
		if (this.pID == null)
		{
			this.pID = _item.GetComponentInChildren<ProfileID>();
			if (this.pID.isNewGame)
			{
				this.ChangeProfileButtonStatus(false);
			}
			else
			{
				this.loaderGO.gameObject.SetActive(true);
				// The ProfileID is looked up again from the item rather than reused from pID; both
				// come from the same call on the same item.
				ProfileLoader.LoadProfile(_item.GetComponentInChildren<ProfileID>(), string.Empty);
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	private void OnClickDeleteGame(tk2dUIItem _item)
	{
		this.selectedDeleteProfileID = this.GetProfileFromItem(_item);
		string text = DataManager.Instance.CheckForProfileName(this.selectedDeleteProfileID);
		// Empty slots have no name, so a delete click asks for confirmation only on saved
		// profiles, with the name put into the message's {0}.
		if (text != string.Empty)
		{
			this.genericPopup.InitWithLeftRightButtons(LanguageManager.Instance.GetTextValue("Menu.TitleMenu.DeleteProfile.Title"), LanguageManager.Instance.GetTextValue("Menu.TitleMenu.DeleteProfile.Text").Replace("{0}", text), LanguageManager.Instance.GetTextValue("Button.Yes"), LanguageManager.Instance.GetTextValue("Button.No"), false);
			this.genericPopup.OnLeft = this.DeleteProfile;
			this.genericPopup.OnRight = this.genericPopup.Close;
			this.genericPopup.Open();
		}
	}

	private void DeleteProfile()
	{
		this.genericPopup.Close();
		if (this.selectedDeleteProfileID > 0)
		{
			DataManager.Instance.ResetSavegame(this.selectedDeleteProfileID);
			this.updateElement();
		}
		this.selectedDeleteProfileID = 0;
	}

	private int GetProfileFromItem(tk2dUIItem _item)
	{
		ProfileID component = _item.GetComponent<ProfileID>();
		if (component != null)
		{
			return component.ProfileNumber;
		}
		return -1;
	}

	public void OnClickAbortInput()
	{
		this.playerName = string.Empty;
		this.inputField.text = string.Empty;
		this.ChangeProfileButtonStatus(true);
		this.updateElement();
		// pID is cleared last so that the slot buttons accept a new first click.
		this.pID = null;
	}

	public void OnClickAccept()
	{
		this.playerName = this.inputField.text;
		if (this.playerName.Length < 1)
		{
			// For example, empty input with no supported system language in slot 3 fills in
			// "Trucker 3" and calls this method again; the text is now not empty, so the second
			// call takes the device-check path.
			if (LanguageManager.Instance.GetSupportedSystemLanguage() == null)
			{
				string text = "Trucker " + this.pID.ProfileNumber;
				this.inputField.text = text;
				this.OnClickAccept();
			}
			else
			{
				this.ForgetNameNotificationTitle();
			}
		}
		else
		{
			// Insufficient and low devices get the downgrade popup, and high devices not set to
			// High quality get the upgrade popup; each popup's OK and each remaining case end in
			// StartNewGame.
			switch (DeviceSpecs.GetSystemSpec())
			{
			case DeviceSpecs.DevicePerformance.insufficient:
				this.GraphicsDowngradeNotification(true);
				break;
			case DeviceSpecs.DevicePerformance.low:
				this.GraphicsDowngradeNotification(false);
				break;
			case DeviceSpecs.DevicePerformance.high:
				if (DataManager.Instance.settings.graphicQuality != SettingData.GraphicQuality.High)
				{
					this.GraphicsUpgradeNotification();
				}
				else
				{
					this.StartNewGame();
				}
				break;
			default:
				this.StartNewGame();
				break;
			}
		}
	}

	private void StartNewGame()
	{
		this.loaderGO.gameObject.SetActive(true);
		ProfileLoader.LoadProfile(this.pID, this.playerName);
		this.playerName = string.Empty;
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void ForgetNameNotificationTitle()
	{
		this.genericPopup.InitWithCenterButton(LanguageManager.Instance.GetTextValue("Notification.ForgotToInsertName.Headline"), LanguageManager.Instance.GetTextValue("Notification.ForgotToInsertName.Message"), LanguageManager.Instance.GetTextValue("Button.Ok"), false);
		this.genericPopup.Open();
		// The handler is attached after Open and only closes the popup, leaving the name input
		// visible for another try.
		this.genericPopup.OnCenter += this.OnCloseForgetName;
	}

	private void OnCloseForgetName()
	{
		this.genericPopup.Close();
	}

	private void AutomaticNameNotification(string name)
	{
		this.genericPopup.InitWithCenterButton(LanguageManager.Instance.GetTextValue("Notification.AutomaticName.Headline"), string.Format(LanguageManager.Instance.GetTextValue("Notification.AutomaticName.Message"), name), LanguageManager.Instance.GetTextValue("Button.Ok"), false);
		this.genericPopup.Open();
		this.genericPopup.OnCenter += this.genericPopup.Close;
	}

	private void LanguageNotSupportedNotification()
	{
		this.genericPopup.InitWithLeftRightButtons(LanguageManager.Instance.GetTextValue("Notification.LanguageNotSupported.Headline"), LanguageManager.Instance.GetTextValue("Notification.LanguageNotSupported.Message"), LanguageManager.Instance.GetTextValue("Button.Ok"), LanguageManager.Instance.GetTextValue("Menu.InGameMainMenu.FAQ.Label"), false);
		// Both buttons close the popup; the right one then also opens the help page, because
		// handlers run in the order they were added.
		this.genericPopup.OnLeft += this.genericPopup.Close;
		this.genericPopup.OnRight += this.genericPopup.Close;
		this.genericPopup.OnRight += this.OpenHelpWebsite;
		this.genericPopup.Open();
	}

	private void GraphicsDowngradeNotification(bool block = false)
	{
		// block only chooses the message text; in both cases OK starts the new game.
		if (block)
		{
			this.genericPopup.InitWithCenterButton(LanguageManager.Instance.GetTextValue("Notification.GraphicsDowngrade.Headline"), LanguageManager.Instance.GetTextValue("Notification.GraphicsDowngrade.YouShallNotPass"), LanguageManager.Instance.GetTextValue("Button.Ok"), false);
		}
		else
		{
			this.genericPopup.InitWithCenterButton(LanguageManager.Instance.GetTextValue("Notification.GraphicsDowngrade.Headline"), LanguageManager.Instance.GetTextValue("Notification.GraphicsDowngrade.Text"), LanguageManager.Instance.GetTextValue("Button.Ok"), false);
		}
		this.genericPopup.OnCenter += this.StartNewGame;
		this.genericPopup.Open();
	}

	private void GraphicsUpgradeNotification()
	{
		this.genericPopup.InitWithCenterButton(LanguageManager.Instance.GetTextValue("Notification.GraphicsUpgrade.Headline"), LanguageManager.Instance.GetTextValue("Notification.GraphicsUpgrade.Text"), LanguageManager.Instance.GetTextValue("Button.Ok"), false);
		this.genericPopup.OnCenter += this.StartNewGame;
		this.genericPopup.Open();
	}

	public void OnInputChange(tk2dUITextInput _input)
	{
		this.playerName = _input.inputLabel.text;
		// Each text change updates the accept button through the input's TitleMenuInputField.
		this.InputProfileName.GetComponent<TitleMenuInputField>().ChangeStatusAcceptButton();
	}

	public void ChangeProfileButtonStatus(bool active)
	{
		// The name input is shown exactly when the profile buttons are hidden.
		this.InputProfileName.SetActive(!active);
		foreach (MenuTitle.ProfileButton profileButton in this.profileButtons)
		{
			profileButton.Button.gameObject.SetActive(active);
			profileButton.DeleteButton.gameObject.SetActive(active);
		}
	}

	public void OpenGooglePlayServices()
	{
		OSServicesManager.Inst.ScoreManager.ShowAchievementsGUI();
		Debug.Log("OpenGooglePlayServices() called");
	}

	public override void updateElement()
	{
		base.updateElement();
		for (int i = 0; i < this.profileButtons.Length; i++)
		{
			// Each slot is redrawn from its saved name: a non-empty name makes it a resume button
			// with a visible delete button, and an empty one resets both.
			string text = DataManager.Instance.CheckForProfileName(this.profileButtons[i].Button.ProfileNumber);
			if (text != string.Empty)
			{
				this.profileButtons[i].Button.SetAsResumeButton(true, text);
				this.profileButtons[i].DeleteButton.gameObject.SetActive(true);
			}
			else
			{
				this.profileButtons[i].Button.SetAsResumeButton(false, null);
				this.profileButtons[i].DeleteButton.gameObject.SetActive(false);
			}
		}
	}

	private void OpenHelpWebsite()
	{
		// Opens a fixed help page through Application.OpenURL.
		Application.OpenURL("http://www.game-help.example/lang_support.html");
	}

	private char OnValidateInput(char charToValidate)
	{
		string input = charToValidate.ToString();
		// Each typed character is checked on its own: one that falls in any of the pattern's
		// ranges becomes a space, and others pass unchanged. The Regex is built anew on every
		// keystroke.
		Regex regex = new Regex("[ὠ-ὤ]|[✂-➰]|[Ὠ-Ὤ]|[ἰ-ὰ]|[☀-⛿]");
		Match match = regex.Match(input);
		if (match.Success)
		{
			return ' ';
		}
		return charToValidate;
	}
}
