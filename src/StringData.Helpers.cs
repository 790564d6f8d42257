using UnityEngine;

/// <summary>
/// Helpers around the string table. The fields hold the text itself (looked up by Init), so
/// GetStringData takes that text, not a key.
/// </summary>
public static partial class StringData
{
	/// <summary>
	/// Returns the text as it is, or with {0}, {1}... replaced by the arguments when any are given.
	/// A field not yet filled (null) gives an empty string.
	/// </summary>
	public static string GetStringData(string szText, params object[] args)
	{
		if (szText == null)
			return string.Empty;
		if (args == null || args.Length == 0)
			return szText;
		return string.Format(szText, args);
	}

	public static SystemLanguage GetSystemLanguage()
	{
		return Application.systemLanguage;
	}

	// Language suffix of localized resource names; the base (untranslated) resources carry none.
	public static string GetLocalizedFilePostFix()
	{
		return string.Empty;
	}

	// Screen-size suffix of texture names; the 800x480 base textures carry none.
	public static string GetSizeOfScreenAddTailName()
	{
		return string.Empty;
	}

	// High-quality atlases unless the quality option is set to low.
	public static bool IsHighQuality()
	{
		return GlobalData.g_nQualityOption == (byte)GlobalData.QualityType.QT_High;
	}

	// The reuse mode: pop-up UIs are built once and hidden on close rather than destroyed.
	public static bool IsNewDeleteLoop()
	{
		return false;
	}

	public static bool IsEnableCoroutine()
	{
		return true;
	}

	// Cuts a name to at most nLength characters to fit a slot.
	public static string GetShortString(string szText, int nLength)
	{
		if (szText == null || szText.Length <= nLength)
			return szText;
		return szText.Substring(0, nLength);
	}
}
