using UnityEngine;

/// <summary>
/// Base of every menu. A menu is a scene object that the MenuManager opens and closes by its
/// state. Without a MenuManager (the title scene) a menu opens and closes on its own.
/// </summary>
public class MenuBase : MonoBehaviour
{
	/// <summary>
	/// Where a menu sits on the screen.
	/// </summary>
	public enum MenuType
	{
		/// <summary>
		/// A full menu.
		/// </summary>
		DEFAULT,

		/// <summary>
		/// A menu on the right side of the screen, beside the map.
		/// </summary>
		RIGHTSIDE
	}

	/// <summary>
	/// The state this menu shows. Set by the scene.
	/// </summary>
	public MenuManager.MenuState menuState;

	/// <summary>
	/// Where this menu sits on the screen.
	/// </summary>
	public MenuType menuType;

	/// <summary>
	/// The button that starts driving, if the menu has one.
	/// </summary>
	public tk2dUIItem driveButton;

	/// <summary>
	/// The scene's menu manager; null in a scene without one.
	/// </summary>
	protected MenuManager menuManager;

	/// <summary>
	/// The scene's map; null in a scene without one.
	/// </summary>
	protected MapMenu mapViewer;

	/// <summary>
	/// Called when the menu opens or closes.
	/// </summary>
	public delegate void MenuCallback();

	/// <summary>
	/// Raised when the menu has opened.
	/// </summary>
	public event MenuCallback OnOpen;

	/// <summary>
	/// Raised when the menu has closed.
	/// </summary>
	public event MenuCallback OnClose;

	/// <summary>
	/// True in the frame the Android back key (Escape) was pressed.
	/// </summary>
	/// <returns><c>true</c> if the back key was pressed.</returns>
	public static bool IsAndroidBackButtonPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	/// <summary>
	/// Runs Init once, when Unity first wakes the menu.
	/// </summary>
	private void Awake()
	{
		this.Init();
	}

	/// <summary>
	/// Closes the menu on the back key while it is the manager's state. Menus that declare their
	/// own Update handle the back key themselves.
	/// </summary>
	private void Update()
	{
		if (MenuBase.IsAndroidBackButtonPressed() && this.menuManager != null && this.menuManager.state == this.menuState)
		{
			this.ClickBack();
		}
	}

	/// <summary>
	/// Finds the menu manager and the map, and wires the drive button.
	/// </summary>
	protected virtual void Init()
	{
		this.menuManager = Object.FindObjectOfType<MenuManager>();
		this.mapViewer = Object.FindObjectOfType<MapMenu>();
		if (this.driveButton != null)
		{
			this.driveButton.OnClick += this.ClickDrive;
		}
	}

	/// <summary>
	/// Shows the menu. A menu opened directly enters its state in the manager.
	/// </summary>
	public virtual void Open()
	{
		this.gameObject.SetActive(true);
		if (this.menuManager != null && !this.menuManager.menuStates.Contains(this.menuState))
		{
			this.menuManager.EnterState(this.menuState);
		}
		if (this.OnOpen != null)
		{
			this.OnOpen();
		}
	}

	/// <summary>
	/// Hides the menu. A state the manager still holds is dropped there.
	/// </summary>
	public virtual void Close()
	{
		this.gameObject.SetActive(false);
		if (this.OnClose != null)
		{
			this.OnClose();
		}
		if (this.menuManager != null && this.menuManager.menuStates.Contains(this.menuState))
		{
			this.menuManager.CloseMenu(this.menuState, false);
		}
	}

	/// <summary>
	/// Closes this menu; Close drops its state in the manager where there is one.
	/// </summary>
	protected virtual void ClickBack()
	{
		this.Close();
	}

	/// <summary>
	/// Enters the driving mode.
	/// </summary>
	protected virtual void ClickDrive()
	{
		this.menuManager.OpenMenu(MenuManager.MenuState.DRIVING_MODE, true);
	}

	/// <summary>
	/// Updates the elements displayed in the menu.
	/// </summary>
	public virtual void updateElement()
	{
	}
}
