// Stand-in for the Unity engine (UnityEngine), written from the game's callers: Input, Touch and Event fed by the scripted taps and keys.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		enum Tap { None, Down, Up }
		static readonly Queue<Vector2> s_Clicks = new Queue<Vector2>();
		static readonly Queue<KeyCode> s_Keys = new Queue<KeyCode>();
		static Tap s_Tap;
		static Vector2 s_Gui;
		static KeyCode? s_KeyDown, s_KeyUp;

		internal static void ScriptClick(float x, float y) { s_Clicks.Enqueue(new Vector2(x, y)); }
		internal static void ScriptKey(KeyCode k) { s_Keys.Enqueue(k); }
		internal static void Reset() { s_Clicks.Clear(); s_Keys.Clear(); s_Tap = Tap.None; s_KeyDown = s_KeyUp = null; s_Gui = Vector2.zero; }
		internal static void BeginFrame()
		{
			if (s_Tap == Tap.Down) s_Tap = Tap.Up;
			else if (s_Clicks.Count > 0) { s_Gui = s_Clicks.Dequeue(); s_Tap = Tap.Down; }
			else s_Tap = Tap.None;
			s_KeyUp = s_KeyDown;
			s_KeyDown = s_Keys.Count > 0 ? s_Keys.Dequeue() : (KeyCode?)null;
		}
		internal static IEnumerable<EventType> GuiEvents()
		{
			if (s_Tap == Tap.Down) { yield return EventType.MouseDown; yield return EventType.MouseUp; }
			if (s_KeyDown != null) yield return EventType.KeyDown;
			yield return EventType.Layout;
			yield return EventType.Repaint;
		}
		internal static Vector2 GuiMouse { get { return s_Gui; } }

		public static Vector3 mousePosition { get { return new Vector3(s_Gui.x, Screen.height - s_Gui.y, 0); } }
		public static bool GetMouseButton(int b) { return b == 0 && s_Tap == Tap.Down; }
		public static bool GetButton(string name) { return name == "Fire1" && s_Tap == Tap.Down; }
		/// <summary>
		/// Always 0 in this stub, where Unity returns the named axis's current value.
		/// </summary>
		public static float GetAxis(string name) { return 0f; }
		/// <summary>
		/// True only in the one frame a scripted key comes down, just as GetKeyDown is; Unity's
		/// GetKey stays true for every frame the key is held.
		/// </summary>
		public static bool GetKey(KeyCode k) { return k == KeyCode.Mouse0 ? s_Tap == Tap.Down : s_KeyDown == k; }
		public static bool GetKeyDown(KeyCode k) { return k == KeyCode.Mouse0 ? s_Tap == Tap.Down : s_KeyDown == k; }
		public static bool GetKeyUp(KeyCode k) { return k == KeyCode.Mouse0 ? s_Tap == Tap.Up : s_KeyUp == k; }
		public static int touchCount { get { return s_Tap == Tap.None ? 0 : 1; } }
		public static Touch GetTouch(int i)
		{
			return new Touch { position = new Vector2(mousePosition.x, mousePosition.y), tapCount = 1,
				phase = s_Tap == Tap.Down ? TouchPhase.Began : TouchPhase.Ended };
		}
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.LandscapeLeft; } }
	}

	public enum EventType
	{
		MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8,
		Ignore = 11, Used = 12,
		mouseDown = 0, mouseUp = 1, keyDown = 4, repaint = 7
	}

	public class Event
	{
		static readonly Event s_Current = new Event();
		public static Event current { get { return s_Current; } }
		public EventType type;
		public Vector2 mousePosition;
		public void Use() { type = EventType.Used; }
		internal static void Begin(EventType t)
		{
			s_Current.type = t;
			s_Current.mousePosition = Input.GuiMouse;
		}
	}
}
