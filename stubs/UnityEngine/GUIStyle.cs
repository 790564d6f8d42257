// Stand-in for the Unity engine (UnityEngine), written from the game's callers: GUI styles and skins (held values, estimated sizes).
namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState();
		public Font font;
		public TextAnchor alignment;
		public static GUIStyle none { get { return new GUIStyle(); } }

		// Sizes are estimates for a 16 px font: 0.6 of the size per character, 1.2 per line.
		public Vector2 CalcSize(GUIContent c)
		{
			string[] lines = (c?.text ?? "").Split('\n');
			int w = 0; foreach (string l in lines) if (l.Length > w) w = l.Length;
			return new Vector2(w * 9.6f, lines.Length * 19.2f);
		}
		public float CalcHeight(GUIContent c, float width)
		{
			int perLine = Mathf.Max(1, (int)(width / 9.6f)), n = 0;
			foreach (string l in (c?.text ?? "").Split('\n')) n += Mathf.Max(1, (l.Length + perLine - 1) / perLine);
			return n * 19.2f;
		}
	}

	public class GUISkin : Object
	{
		public Font font;
	}
}
