using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the open menu states of a scene and opens and closes the scene's menus by state. The
/// top open state is the current one. A state without a menu in this scene (company, truck shop,
/// jobs, shop, credits, choosing the headquarter, driving) is still entered and shown as the state.
/// </summary>
public class MenuManager : MonoBehaviour
{
	/// <summary>
	/// Every menu state of the game.
	/// </summary>
	public enum MenuState
	{
		/// <summary>
		/// No menu.
		/// </summary>
		DEFAULT,

		/// <summary>
		/// The map's HUD.
		/// </summary>
		MENU_GAME,

		/// <summary>
		/// The main menu.
		/// </summary>
		MENU_MAIN_MENU,

		/// <summary>
		/// The settings.
		/// </summary>
		MENU_SETTINGS,

		/// <summary>
		/// The company menu.
		/// </summary>
		MENU_COMPANY,

		/// <summary>
		/// The truck shop.
		/// </summary>
		MENU_TRUCKSHOP,

		/// <summary>
		/// The detail page of the truck shop.
		/// </summary>
		MENU_TRUCKSHOP_DETAIL,

		/// <summary>
		/// The player's jobs.
		/// </summary>
		MENU_PLAYER,

		/// <summary>
		/// The in-app store.
		/// </summary>
		MENU_SHOP,

		/// <summary>
		/// The credits.
		/// </summary>
		MENU_CREDITS,

		/// <summary>
		/// Choosing the headquarter on the map.
		/// </summary>
		MENU_CHOOSE_HEADQUARTER,

		/// <summary>
		/// Naming the company of a new profile.
		/// </summary>
		MENU_NEW_PROFILE,

		/// <summary>
		/// A city's menu.
		/// </summary>
		MENU_CITY,

		/// <summary>
		/// The introduction of a new profile.
		/// </summary>
		MENU_INTRODUCTION,

		/// <summary>
		/// The generic popup.
		/// </summary>
		POPUP_GENERIC,

		/// <summary>
		/// Driving the truck.
		/// </summary>
		DRIVING_MODE
	}

	/// <summary>
	/// The current (top open) state; DEFAULT when none is open.
	/// </summary>
	public MenuState state;

	/// <summary>
	/// The open states, the current one last.
	/// </summary>
	public List<MenuState> menuStates = new List<MenuState>();

	/// <summary>
	/// The scene's menus. Set by the scene.
	/// </summary>
	public MenuBase[] menus;

	/// <summary>
	/// Opens a state and its menu.
	/// </summary>
	/// <param name="state">The state to open.</param>
	/// <param name="closeOthers">If set to <c>true</c> every open menu is closed first.</param>
	public virtual void OpenMenu(MenuState state, bool closeOthers)
	{
		if (closeOthers)
		{
			foreach (MenuState open in this.menuStates.ToArray())
			{
				this.CloseMenu(open, false);
			}
		}
		this.EnterState(state);
		MenuBase menu = this.GetMenu(state);
		if (menu != null)
		{
			menu.Open();
		}
	}

	/// <summary>
	/// Opens a state and its menu on top of the open ones.
	/// </summary>
	/// <param name="state">The state to open.</param>
	/// <param name="parent">The state it opens over; DEFAULT for whatever is open.</param>
	public void OpenSubMenu(MenuState state, MenuState parent)
	{
		Debug.Log("MenuManager: " + state + " opens over " + parent);
		this.OpenMenu(state, false);
	}

	/// <summary>
	/// Drops a state and closes its menu. The top remaining state becomes the current one.
	/// </summary>
	/// <param name="state">The state to close.</param>
	/// <param name="reserved">Kept for the callers, which pass <c>false</c>; it changes nothing.</param>
	public void CloseMenu(MenuState state, bool reserved)
	{
		this.menuStates.Remove(state);
		this.state = this.menuStates.Count > 0 ? this.menuStates[this.menuStates.Count - 1] : MenuState.DEFAULT;
		Debug.Log("MenuManager: closed " + state + ", state " + this.state);
		MenuBase menu = this.GetMenu(state);
		if (menu != null && menu.gameObject.activeSelf)
		{
			menu.Close();
		}
	}

	/// <summary>
	/// Makes a state the current one, on top of the open states. Used by OpenMenu and by a menu
	/// that is opened directly.
	/// </summary>
	/// <param name="state">The state to enter.</param>
	internal void EnterState(MenuState state)
	{
		this.menuStates.Remove(state);
		this.menuStates.Add(state);
		this.state = state;
		Debug.Log("MenuManager: state " + this.state);
	}

	/// <summary>
	/// The scene's menu that shows a state.
	/// </summary>
	/// <param name="state">The state.</param>
	/// <returns>The menu, or null when the scene has none for the state.</returns>
	private MenuBase GetMenu(MenuState state)
	{
		foreach (MenuBase menu in this.menus)
		{
			if (menu != null && menu.menuState == state)
			{
				return menu;
			}
		}
		return null;
	}
}
