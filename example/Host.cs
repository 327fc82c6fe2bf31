// The host's commands: taps, typing, the back key, frames and a view of the active objects.
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>What a player does with the device, as typed commands.</summary>
public static class Host
{
	/// <summary>Carries out one command: click NAME, type NAME TEXT, back, frames N or show.</summary>
	public static void Command(string line)
	{
		string[] parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string argument = parts.Length > 1 ? parts[1] : string.Empty;
		switch (parts[0])
		{
		case "click":
			Click(argument);
			break;
		case "type":
			Type(argument, parts.Length > 2 ? parts[2] : string.Empty);
			break;
		case "back":
			Engine.PressKey(KeyCode.Escape);
			break;
		case "frames":
			int count;
			for (int i = 0; int.TryParse(argument, out count) && i < count; i++)
			{
				Engine.RunFrame();
			}
			break;
		case "show":
			Console.Write(Show());
			break;
		default:
			Console.WriteLine("Unknown command: " + parts[0]);
			break;
		}
	}

	/// <summary>Taps the active, enabled button of that name.</summary>
	public static bool Click(string name)
	{
		tk2dUIItem item = Find<tk2dUIItem>(name);
		if (item == null || !item.enabled)
		{
			Console.WriteLine("No active button " + name);
			return false;
		}
		Transform parent = item.transform;
		while (parent != null && parent.GetComponent<PopupGenericMenu>() == null)
		{
			parent = parent.parent;
		}
		// An open popup covers the screen and takes every tap.
		if (UnityEngine.Object.FindObjectOfType<PopupGenericMenu>() != null && parent == null)
		{
			Console.WriteLine("Button " + name + " is behind the open popup");
			return false;
		}
		item.SimulateClick();
		return true;
	}

	/// <summary>Types the text into the active input of that name, each character through its validator.</summary>
	public static bool Type(string name, string text)
	{
		InputField field = Find<InputField>(name);
		if (field == null)
		{
			Console.WriteLine("No active input " + name);
			return false;
		}
		foreach (char typed in text)
		{
			char added = field.onValidateInput != null ? field.onValidateInput(field.text, field.text.Length, typed) : typed;
			if (added != '\0')
			{
				field.text += added;
			}
		}
		return true;
	}

	/// <summary>The component T on the active object of that name, else null.</summary>
	public static T Find<T>(string name) where T : Component
	{
		foreach (GameObject gameObject in Engine.AllObjects)
		{
			T component = gameObject.GetComponent<T>();
			if (gameObject.name == name && gameObject.activeInHierarchy && component != null)
			{
				return component;
			}
		}
		return null;
	}

	/// <summary>The active objects with their texts, sprites and buttons, and the menu state.</summary>
	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		foreach (GameObject gameObject in Engine.AllObjects)
		{
			if (gameObject.transform.parent == null)
			{
				Show(gameObject, 0, text);
			}
		}
		MenuManager manager = UnityEngine.Object.FindObjectOfType<MenuManager>();
		if (manager != null)
		{
			text.AppendLine("Menu state: " + manager.state + " (open: " + string.Join(", ", manager.menuStates) + ")");
		}
		return text.ToString();
	}

	/// <summary>One active object and its active children.</summary>
	private static void Show(GameObject gameObject, int depth, StringBuilder text)
	{
		if (!gameObject.activeSelf)
		{
			return;
		}
		StringBuilder line = new StringBuilder();
		tk2dUIItem item = gameObject.GetComponent<tk2dUIItem>();
		if (item != null)
		{
			line.Append(item.enabled ? " [button]" : " [button, disabled]");
		}
		tk2dTextMesh mesh = gameObject.GetComponent<tk2dTextMesh>();
		if (mesh != null)
		{
			line.Append(" \"" + mesh.text + "\"");
		}
		Text label = gameObject.GetComponent<Text>();
		if (label != null)
		{
			line.Append(" \"" + label.text + "\"");
		}
		InputField input = gameObject.GetComponent<InputField>();
		if (input != null)
		{
			line.Append(" [input \"" + input.text + "\"]");
		}
		tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
		if (sprite != null && sprite.CurrentSprite != null)
		{
			line.Append(" [sprite " + sprite.CurrentSprite + "]");
		}
		Renderer renderer = gameObject.GetComponent<Renderer>();
		if (renderer != null && !renderer.enabled)
		{
			line.Append(" [not drawn]");
		}
		if (gameObject.transform.localEulerAngles.z != 0f)
		{
			line.Append(" [turned " + gameObject.transform.localEulerAngles.z + "]");
		}
		text.AppendLine(new string(' ', depth * 2) + gameObject.name + line);
		foreach (GameObject child in Children(gameObject))
		{
			Show(child, depth + 1, text);
		}
	}

	/// <summary>The children of an object, in creation order.</summary>
	private static System.Collections.Generic.List<GameObject> Children(GameObject parent)
	{
		System.Collections.Generic.List<GameObject> children = new System.Collections.Generic.List<GameObject>();
		foreach (GameObject gameObject in Engine.AllObjects)
		{
			if (gameObject.transform.parent == parent.transform)
			{
				children.Add(gameObject);
			}
		}
		return children;
	}
}
