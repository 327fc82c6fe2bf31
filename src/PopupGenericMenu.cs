/// <summary>
/// A popup with a headline, a text and either one (center) or two (left and right) buttons. A
/// button runs its callback, or closes the popup when it has none. Works with and without a
/// MenuManager.
/// </summary>
public class PopupGenericMenu : MenuBase
{
	/// <summary>
	/// Called when a button of the popup is clicked.
	/// </summary>
	public delegate void PopupCallback();

	/// <summary>
	/// The headline.
	/// </summary>
	public tk2dTextMesh headline;

	/// <summary>
	/// The text.
	/// </summary>
	public tk2dTextMesh text;

	/// <summary>
	/// The label of the center button.
	/// </summary>
	public tk2dTextMesh centerLabel;

	/// <summary>
	/// The label of the left button.
	/// </summary>
	public tk2dTextMesh leftLabel;

	/// <summary>
	/// The label of the right button.
	/// </summary>
	public tk2dTextMesh rightLabel;

	/// <summary>
	/// The center button, shown alone.
	/// </summary>
	public tk2dUIItem centerButton;

	/// <summary>
	/// The left button, shown with the right one.
	/// </summary>
	public tk2dUIItem leftButton;

	/// <summary>
	/// The right button, shown with the left one.
	/// </summary>
	public tk2dUIItem rightButton;

	/// <summary>
	/// Runs when the center button is clicked.
	/// </summary>
	public PopupCallback OnCenter;

	/// <summary>
	/// Runs when the left button is clicked.
	/// </summary>
	public PopupCallback OnLeft;

	/// <summary>
	/// Runs when the right button is clicked.
	/// </summary>
	public PopupCallback OnRight;

	/// <summary>
	/// Wires the buttons.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		this.menuState = MenuManager.MenuState.POPUP_GENERIC;
		this.centerButton.OnClick += this.ClickedCenter;
		this.leftButton.OnClick += this.ClickedLeft;
		this.rightButton.OnClick += this.ClickedRight;
	}

	/// <summary>
	/// Sets up the popup with one button and clears the callbacks.
	/// </summary>
	/// <param name="headline">The headline.</param>
	/// <param name="text">The text.</param>
	/// <param name="button">The label of the button.</param>
	/// <param name="reserved">Kept for the callers, which pass <c>false</c>; it changes nothing.</param>
	public void InitWithCenterButton(string headline, string text, string button, bool reserved)
	{
		this.SetTexts(headline, text);
		this.centerLabel.text = button;
		this.centerLabel.Commit();
		this.centerButton.gameObject.SetActive(true);
		this.leftButton.gameObject.SetActive(false);
		this.rightButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Sets up the popup with a left and a right button and clears the callbacks.
	/// </summary>
	/// <param name="headline">The headline.</param>
	/// <param name="text">The text.</param>
	/// <param name="left">The label of the left button.</param>
	/// <param name="right">The label of the right button.</param>
	/// <param name="reserved">Kept for the callers, which pass <c>false</c>; it changes nothing.</param>
	public void InitWithLeftRightButtons(string headline, string text, string left, string right, bool reserved)
	{
		this.SetTexts(headline, text);
		this.leftLabel.text = left;
		this.leftLabel.Commit();
		this.rightLabel.text = right;
		this.rightLabel.Commit();
		this.centerButton.gameObject.SetActive(false);
		this.leftButton.gameObject.SetActive(true);
		this.rightButton.gameObject.SetActive(true);
	}

	/// <summary>
	/// Sets the headline and the text and clears the callbacks.
	/// </summary>
	/// <param name="headline">The headline.</param>
	/// <param name="text">The text.</param>
	private void SetTexts(string headline, string text)
	{
		this.headline.text = headline;
		this.headline.Commit();
		this.text.text = text;
		this.text.Commit();
		this.OnCenter = null;
		this.OnLeft = null;
		this.OnRight = null;
	}

	/// <summary>
	/// Runs the center callback, or closes the popup.
	/// </summary>
	private void ClickedCenter()
	{
		this.Run(this.OnCenter);
	}

	/// <summary>
	/// Runs the left callback, or closes the popup.
	/// </summary>
	private void ClickedLeft()
	{
		this.Run(this.OnLeft);
	}

	/// <summary>
	/// Runs the right callback, or closes the popup.
	/// </summary>
	private void ClickedRight()
	{
		this.Run(this.OnRight);
	}

	/// <summary>
	/// Runs a button's callback, or closes the popup when none is set.
	/// </summary>
	/// <param name="callback">The button's callback.</param>
	private void Run(PopupCallback callback)
	{
		if (callback != null)
		{
			callback();
		}
		else
		{
			this.Close();
		}
	}
}
