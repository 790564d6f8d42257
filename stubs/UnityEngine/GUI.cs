// Stand-in for the Unity engine (UnityEngine), written from the game's callers: immediate-mode GUI that records what is drawn and answers scripted clicks.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		internal static string s_Typed;
		static Rect? s_Focus, s_Hot;
		static readonly Stack<(Vector2 offset, Rect clip)> s_Stack = new Stack<(Vector2, Rect)>();
		static Vector2 s_Offset;
		/// <summary>
		/// The screen is taken as a fixed 800 by 480, while Unity clips to the real screen size.
		/// </summary>
		static Rect s_Clip = new Rect(0, 0, 800, 480);
		static GUISkin s_Skin;
		public static Color color = Color.white;
		public static int depth;
		public static bool enabled = true;
		public static GUISkin skin { get { return s_Skin ?? (s_Skin = new GUISkin()); } set { s_Skin = value; } }

		internal static void BeginCall()
		{
			s_Stack.Clear(); s_Offset = Vector2.zero; s_Clip = new Rect(0, 0, 800, 480);
			enabled = true; color = Color.white;
		}
		internal static void Reset() { s_Typed = null; s_Focus = s_Hot = null; s_Skin = null; depth = 0; BeginCall(); }

		static Rect Abs(Rect r) { return new Rect(r.x + s_Offset.x, r.y + s_Offset.y, r.width, r.height); }
		static bool Hit(Rect abs) { Vector2 p = Event.current.mousePosition; return abs.Contains(p) && s_Clip.Contains(p); }
		internal static void Record(string kind, Rect r, string text, Texture tex, GUIStyle style)
		{
			if (Event.current.type != EventType.Repaint) return;
			if (tex == null && style != null) tex = style.normal.background;
			StandIn.s_Current.Add(new DrawnControl { Kind = kind, Rect = Abs(r), Text = text, Texture = tex?.name });
		}
		static bool Press(Rect r, bool repeat)
		{
			Event e = Event.current; Rect a = Abs(r);
			if (!enabled) return false;
			if (e.type == EventType.MouseDown && Hit(a)) { s_Hot = a; e.Use(); return repeat; }
			if (e.type == EventType.MouseUp && s_Hot == a) { s_Hot = null; e.Use(); return !repeat && Hit(a); }
			return false;
		}
		/// <summary>
		/// Text placed in s_Typed replaces the focused field's whole text in one call, then is cut
		/// to max characters when max is positive, where Unity edits it key by key.
		/// </summary>
		static string Field(Rect r, string text, int max)
		{
			Event e = Event.current; Rect a = Abs(r);
			if (enabled && e.type == EventType.MouseDown && Hit(a)) { s_Focus = a; e.Use(); }
			if (s_Typed != null && s_Focus == a)
			{
				text = s_Typed; s_Typed = null;
				if (max > 0 && text.Length > max) text = text.Substring(0, max);
			}
			return text;
		}

		public static void Label(Rect r, string text, GUIStyle style) { Record("Label", r, text, null, style); }
		public static void Label(Rect r, Texture image, GUIStyle style) { Record("Label", r, null, image, style); }
		public static void Label(Rect r, GUIContent c, GUIStyle style) { Record("Label", r, c?.text, c?.image, style); }
		public static void Box(Rect r, string text) { Record("Box", r, text, null, null); }
		public static void DrawTexture(Rect r, Texture image) { Record("Texture", r, null, image, null); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode) { Record("Texture", r, null, image, null); }
		public static void DrawTextureWithTexCoords(Rect r, Texture image, Rect texCoords) { Record("Texture", r, null, image, null); }

		public static bool Button(Rect r, string text) { Record("Button", r, text, null, null); return Press(r, false); }
		public static bool Button(Rect r, string text, GUIStyle style) { Record("Button", r, text, null, style); return Press(r, false); }
		public static bool Button(Rect r, Texture image) { Record("Button", r, null, image, null); return Press(r, false); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { Record("Button", r, null, image, style); return Press(r, false); }
		public static bool Button(Rect r, GUIContent c, GUIStyle style) { Record("Button", r, c?.text, c?.image, style); return Press(r, false); }
		public static bool RepeatButton(Rect r, string text, GUIStyle style) { Record("RepeatButton", r, text, null, style); return Press(r, true); }

		public static string TextField(Rect r, string text) { return TextField(r, text, -1, null); }
		public static string TextField(Rect r, string text, int maxLength) { return TextField(r, text, maxLength, null); }
		public static string TextField(Rect r, string text, GUIStyle style) { return TextField(r, text, -1, style); }
		public static string TextField(Rect r, string text, int maxLength, GUIStyle style)
		{
			text = Field(r, text, maxLength); Record("TextField", r, text, null, style); return text;
		}
		public static string PasswordField(Rect r, string text, char mask) { return PasswordField(r, text, mask, -1, null); }
		public static string PasswordField(Rect r, string text, char mask, GUIStyle style) { return PasswordField(r, text, mask, -1, style); }
		public static string PasswordField(Rect r, string text, char mask, int maxLength) { return PasswordField(r, text, mask, maxLength, null); }
		public static string PasswordField(Rect r, string text, char mask, int maxLength, GUIStyle style)
		{
			text = Field(r, text, maxLength); Record("PasswordField", r, new string(mask, text?.Length ?? 0), null, style); return text;
		}
		public static string TextArea(Rect r, string text) { return TextArea(r, text, -1, null); }
		public static string TextArea(Rect r, string text, int maxLength) { return TextArea(r, text, maxLength, null); }
		public static string TextArea(Rect r, string text, GUIStyle style) { return TextArea(r, text, -1, style); }
		public static string TextArea(Rect r, string text, int maxLength, GUIStyle style)
		{
			text = Field(r, text, maxLength); Record("TextArea", r, text, null, style); return text;
		}

		static void Push(Vector2 offset, Rect clipAbs)
		{
			s_Stack.Push((s_Offset, s_Clip));
			s_Offset = offset;
			float x0 = Mathf.Max(s_Clip.x, clipAbs.x), y0 = Mathf.Max(s_Clip.y, clipAbs.y);
			float x1 = Mathf.Min(s_Clip.xMax, clipAbs.xMax), y1 = Mathf.Min(s_Clip.yMax, clipAbs.yMax);
			s_Clip = new Rect(x0, y0, Mathf.Max(0, x1 - x0), Mathf.Max(0, y1 - y0));
		}
		static void Pop() { if (s_Stack.Count > 0) (s_Offset, s_Clip) = s_Stack.Pop(); }
		public static void BeginGroup(Rect r) { Rect a = Abs(r); Push(new Vector2(a.x, a.y), a); }
		public static void EndGroup() { Pop(); }
		/// <summary>
		/// No scroll bars are drawn and no drag or wheel moves the view, so the position changes
		/// only through the value passed in, unlike Unity, which returns the position the user
		/// scrolled to.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scroll, Rect view)
		{
			Record("ScrollView", position, null, null, null);
			// as Unity, the position stays within the content (no scrolling past its end)
			scroll = new Vector2(Mathf.Clamp(scroll.x, 0, Mathf.Max(0, view.width - position.width)), Mathf.Clamp(scroll.y, 0, Mathf.Max(0, view.height - position.height)));
			Rect a = Abs(position); Push(new Vector2(a.x - scroll.x, a.y - scroll.y), a);
			return scroll;
		}
		public static void EndScrollView() { Pop(); }
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Nothing is scaled in this stub, unlike Unity, which changes GUI.matrix, so recorded
		/// rects keep their unscaled size.
		/// </summary>
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { }
	}

	public static class GUILayout
	{
		static float s_X, s_Y;
		static bool s_Row;
		static float s_RowH;
		/// <summary>
		/// Each control gets a fixed 22-pixel height, and a width of 100 unless Width is given,
		/// with no spacing, while Unity's layout sizes controls from their style and content, with
		/// margins.
		/// </summary>
		static Rect Next(float w, float h)
		{
			Rect r = new Rect(s_X, s_Y, w, h);
			if (s_Row) { s_X += w; s_RowH = Mathf.Max(s_RowH, h); } else s_Y += h;
			return r;
		}
		static float Width(GUILayoutOption[] o, float def)
		{
			foreach (GUILayoutOption x in o) if (x != null) return x.m_Width;
			return def;
		}
		public static GUILayoutOption Width(float w) { return new GUILayoutOption { m_Width = w }; }
		/// <summary>
		/// The layout cursor is reset and not saved, so a nested area leaves its parent's cursor at
		/// the nested position, unlike Unity's nesting layout.
		/// </summary>
		public static void BeginArea(Rect r) { GUI.BeginGroup(r); s_X = s_Y = 0; s_Row = false; }
		public static void EndArea() { GUI.EndGroup(); }
		public static void BeginHorizontal(params GUILayoutOption[] o) { s_Row = true; s_RowH = 0; }
		public static void EndHorizontal() { s_Row = false; s_X = 0; s_Y += s_RowH; }
		public static void Box(string text, params GUILayoutOption[] o) { GUI.Box(Next(Width(o, 100), 22), text); }
		public static bool Button(string text, params GUILayoutOption[] o) { return GUI.Button(Next(Width(o, 100), 22), text); }
		public static string TextField(string text, params GUILayoutOption[] o) { return GUI.TextField(Next(Width(o, 100), 22), text); }
	}

	public sealed class GUILayoutOption { internal float m_Width; }

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}
}
