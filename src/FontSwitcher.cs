using System;
using UnityEngine;

/// <summary>
/// Holds the fonts per language and picks the one for the loaded language. Lives in the Title scene
/// and keeps itself across scene loads.
/// </summary>
public class FontSwitcher : MonoBehaviour
{
	/// <summary>
	/// The fonts used for one language.
	/// </summary>
	[Serializable]
	public class FontEntry
	{
		/// <summary>
		/// The language code the entry is for.
		/// </summary>
		public string languageCode;

		/// <summary>
		/// The font of the 2D Toolkit text meshes.
		/// </summary>
		public tk2dFontData fontData;

		/// <summary>
		/// The font of the Unity UI texts.
		/// </summary>
		public Font unityUIFont;

		/// <summary>
		/// The factor the text meshes are scaled by.
		/// </summary>
		public float textScale = 1f;
	}

	/// <summary>
	/// The font entries per language.
	/// </summary>
	public FontSwitcher.FontEntry[] fonts;

	/// <summary>
	/// The entry used when no entry matches the language.
	/// </summary>
	public FontSwitcher.FontEntry defaultFont;

	/// <summary>
	/// The entry picked by Init; null before.
	/// </summary>
	private FontSwitcher.FontEntry currentFont;

	/// <summary>
	/// Gets the living instance.
	/// </summary>
	public static FontSwitcher Instance { get; private set; }

	/// <summary>
	/// Gets the Unity UI font of the picked entry.
	/// </summary>
	public Font UnityUIFont
	{
		get { return this.GetEntry().unityUIFont; }
	}

	/// <summary>
	/// Gets the 2D Toolkit font of the picked entry.
	/// </summary>
	public tk2dFontData FontData
	{
		get { return this.GetEntry().fontData; }
	}

	/// <summary>
	/// Gets the text scale of the picked entry.
	/// </summary>
	public float textScale
	{
		get { return this.GetEntry().textScale; }
	}

	/// <summary>
	/// Becomes the instance and keeps itself across scene loads; a second switcher removes its own object.
	/// </summary>
	private void Awake()
	{
		if (FontSwitcher.Instance != null)
		{
			UnityEngine.Object.Destroy(this.gameObject);
			return;
		}

		FontSwitcher.Instance = this;
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Picks the entry for the language, else the default one.
	/// </summary>
	/// <param name="language">The language code.</param>
	public void Init(string language)
	{
		this.currentFont = this.defaultFont;

		foreach (FontSwitcher.FontEntry entry in this.fonts)
		{
			if (entry.languageCode == language)
			{
				this.currentFont = entry;
				break;
			}
		}

		if (this.currentFont == this.defaultFont)
		{
			Debug.Log("FontSwitcher: using the default font for language " + language);
		}
		else
		{
			Debug.Log("FontSwitcher: using the font of language " + language);
		}
	}

	/// <summary>
	/// Gets the picked entry, or the default one before Init.
	/// </summary>
	/// <returns>The entry in use.</returns>
	private FontSwitcher.FontEntry GetEntry()
	{
		if (this.currentFont == null)
		{
			return this.defaultFont;
		}

		return this.currentFont;
	}
}
