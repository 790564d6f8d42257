using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Screen scaling from the 800x480 design layout, the shared GUI styles and skin, drag scrolling.
/// </summary>
public static partial class GlobalData
{
	public static bool g_flagGUIEnabled = true;
	public static Font g_RSFont;

	private static Dictionary<string, GUIStyle> s_mapGUIStyle = new Dictionary<string, GUIStyle>();
	private static GUISkin s_GUISkin;
	private static VALRERENSprite[] s_arTexSpriteNumber;

	private static Dictionary<int, Vector2> s_mapDragPos = new Dictionary<int, Vector2>();

	public static float CalScreenWidth(float fX)
	{
		return fX * Screen.width / 800f;
	}

	public static float CalScreenHeight(float fY)
	{
		return fY * Screen.height / 480f;
	}

	public static void OnLoadTextFont()
	{
		g_RSFont = (Font)Resources.Load("Fonts/LoadingBold", typeof(Font));
	}

	public static GUIStyle GetGUIStyle(eGUIStyle eStyle)
	{
		return GetGUIStyle(eStyle.ToString());
	}

	/// <summary>
	/// Styles are built once per name. The colour word (WHITE, RED, ...) and the alignment code
	/// (_UL, _UR, _ML, _MR, _CM) in the name set the text colour and anchor; plain text styles are
	/// white, upper-left, and buttons, tabs and fields centred.
	/// </summary>
	public static GUIStyle GetGUIStyle(string szName)
	{
		GUIStyle pStyle;
		if (!s_mapGUIStyle.TryGetValue(szName, out pStyle))
		{
			pStyle = new GUIStyle();
			string szUpper = szName.ToUpper();
			pStyle.normal.textColor = szUpper.Contains("RED") ? Color.red : szUpper.Contains("GREEN") ? Color.green : szUpper.Contains("BLUE") ? Color.blue
				: szUpper.Contains("PURPLE") ? new Color(0.6f, 0.2f, 0.8f) : szUpper.Contains("BROWN") ? new Color(0.5f, 0.3f, 0.1f)
				: szUpper.Contains("YELLOW") ? Color.yellow : Color.white;
			pStyle.alignment = szUpper.StartsWith("TEXT") && !szUpper.StartsWith("TEXTFIELD") ? TextAnchor.UpperLeft : TextAnchor.MiddleCenter;
			foreach (string szPart in szUpper.Split('_'))
			{
				switch (szPart)
				{
				case "UL": pStyle.alignment = TextAnchor.UpperLeft; break;
				case "UR": pStyle.alignment = TextAnchor.UpperRight; break;
				case "ML": case "LEFT": pStyle.alignment = TextAnchor.MiddleLeft; break;
				case "MR": pStyle.alignment = TextAnchor.MiddleRight; break;
				case "CM": pStyle.alignment = TextAnchor.MiddleCenter; break;
				}
			}
			s_mapGUIStyle.Add(szName, pStyle);
		}
		// The font can be loaded after a style was built, so it is set on every request.
		pStyle.font = g_RSFont;
		return pStyle;
	}

	public static GUISkin GetGUISkin()
	{
		if (s_GUISkin == null)
			s_GUISkin = new GUISkin();
		s_GUISkin.font = g_RSFont;
		return s_GUISkin;
	}

	// Digit sprites 0..9, loaded on first use.
	public static VALRERENSprite[] g_TexSpriteNumber
	{
		get
		{
			if (s_arTexSpriteNumber == null)
			{
				s_arTexSpriteNumber = new VALRERENSprite[10];
				for (int i = 0; i < 10; i++)
					s_arTexSpriteNumber[i] = VALRERENAtlasManager.Instance.getVALRERENSprite("R_Number_" + i, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
			}
			return s_arTexSpriteNumber;
		}
	}

	public static string CalGoldComma(ulong biGold)
	{
		return biGold.ToString("#,##0");
	}

	/// <summary>
	/// Drag scrolling of an IMGUI scroll view. A press that starts inside rectArea grabs the list
	/// in its slot; while held, the pointer movement scrolls vScrollPos the opposite way (both axes
	/// when flagScrollX, otherwise y only). Each list uses its own slot so that several lists can be
	/// dragged independently. Positions are GUI coordinates (y down).
	/// </summary>
	public static void OnDragList(Rect rectArea, ref Vector2 vScrollPos, bool flagScrollX = false, int nSlot = 0)
	{
		bool flagDown;
		Vector2 vPos;
		if (g_SystemInfo.IsPcFlatform())
		{
			flagDown = Input.GetMouseButton(0);
			vPos = Input.mousePosition;
		}
		else
		{
			flagDown = Input.touchCount > 0;
			vPos = flagDown ? Input.GetTouch(0).position : Vector2.zero;
		}
		vPos.y = Screen.height - vPos.y;

		if (!flagDown)
		{
			s_mapDragPos.Remove(nSlot);
			return;
		}
		Vector2 vLast;
		if (s_mapDragPos.TryGetValue(nSlot, out vLast))
		{
			if (flagScrollX)
				vScrollPos.x = Mathf.Max(0f, vScrollPos.x - (vPos.x - vLast.x));
			vScrollPos.y = Mathf.Max(0f, vScrollPos.y - (vPos.y - vLast.y));
		}
		else if (!rectArea.Contains(vPos))
		{
			return;
		}
		s_mapDragPos[nSlot] = vPos;
	}

	public static string GetLatestLogout(Friend pFriend)
	{
		return pFriend.m_dateLogout.ToString();
	}
}
