// Stand-in for the Unity engine (UnityEngine): the host API through which the start and the tests drive the player loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class StandIn
	{
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "standin-persistent");
		public static event Action<string> LogWritten;
		static readonly List<(string name, Action build)> s_Scenes = new List<(string, Action)>();
		static readonly List<(string name, bool additive, AsyncOperation op)> s_Loads = new List<(string, bool, AsyncOperation)>();
		static List<DrawnControl> s_Last = new List<DrawnControl>();
		internal static List<DrawnControl> s_Current = new List<DrawnControl>();
		internal static bool s_Quit;
		internal static string s_Level = "";

		public static void RegisterScene(string name, Action build)
		{
			s_Scenes.RemoveAll(s => s.name == name);
			s_Scenes.Add((name, build));
		}
		public static void LoadScene(string name) { RequestLoad(name, false, null); }
		internal static void RequestLoad(string name, bool additive, AsyncOperation op)
		{
			if (!Loop.InFrame) Load(name, additive, op);
			else { if (!additive) s_Loads.RemoveAll(l => !l.additive); s_Loads.Add((name, additive, op)); }
		}
		static void Load(string name, bool additive, AsyncOperation op)
		{
			int i = s_Scenes.FindIndex(s => s.name == name);
			if (i < 0) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
			if (!additive)
			{
				foreach (GameObject g in Loop.Objects.ToArray())
					if (g.transform.m_Parent == null && !g.m_Keep) Loop.DestroyNow(g);
				s_Level = name;
			}
			try { s_Scenes[i].build(); } catch (Exception e) { Debug.LogException(e); }
			Write("[scene] " + name + (additive ? " (additive)" : "") + " at frame " + Time.frameCount);
			if (op != null) op.m_Done = true;
		}

		public static void RunFrame()
		{
			Time.Advance();
			Input.BeginFrame();
			s_Current = new List<DrawnControl>();
			Loop.InFrame = true;
			try { Loop.Frame(); }
			finally { Loop.InFrame = false; }
			while (s_Loads.Count > 0) { var l = s_Loads[0]; s_Loads.RemoveAt(0); Load(l.name, l.additive, l.op); }
			s_Last = s_Current;
		}

		public static void Click(float x, float y) { Input.ScriptClick(x, y); }
		public static void Type(string text) { GUI.s_Typed = text; }
		public static void Key(KeyCode key) { Input.ScriptKey(key); }
		public static List<DrawnControl> LastFrameControls { get { return s_Last; } }
		public static int FrameCount { get { return Time.frameCount; } }
		public static bool QuitRequested { get { return s_Quit; } }
		public static string LoadedLevelName { get { return s_Level; } }

		internal static void Write(string line)
		{
			Console.WriteLine(line);
			LogWritten?.Invoke(line);
		}

		public static void Reset()
		{
			Loop.Clear();
			s_Scenes.Clear(); s_Loads.Clear();
			s_Last = new List<DrawnControl>(); s_Current = new List<DrawnControl>();
			s_Quit = false; s_Level = "";
			Time.Reset(); Input.Reset(); GUI.Reset(); Resources.Reset(); PlayerPrefs.Reset();
		}
	}

	public class DrawnControl
	{
		public string Kind;
		public Rect Rect;
		public string Text;
		public string Texture;
		public override string ToString()
		{
			return Kind + " (" + Rect.x + "," + Rect.y + " " + Rect.width + "x" + Rect.height + ")"
				+ (string.IsNullOrEmpty(Text) ? "" : " \"" + Text + "\"") + (string.IsNullOrEmpty(Texture) ? "" : " [" + Texture + "]");
		}
	}

	public static class Time
	{
		static float s_Time;
		static int s_Frame;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 0.3333333f;
		/// <summary>
		/// Every frame counts as a fixed thirtieth of a second scaled by timeScale, where Unity
		/// measures the real time between frames and caps it with maximumDeltaTime.
		/// </summary>
		public static float deltaTime { get { return timeScale / 30f; } }
		public static float time { get { return s_Time; } }
		public static int frameCount { get { return s_Frame; } }
		internal static void Advance() { if (s_Frame > 0) s_Time += deltaTime; s_Frame++; }
		internal static void Reset() { s_Time = 0; s_Frame = 0; timeScale = 1f; fixedDeltaTime = 0.02f; maximumDeltaTime = 0.3333333f; }
	}

	public static class Debug
	{
		public static void Log(object message) { StandIn.Write("[Log] " + message); }
		public static void LogError(object message) { StandIn.Write("[Error] " + message); }
		public static void LogException(Exception e)
		{
			var lines = e.ToString().Replace("\r", "").Split('\n').Where(l => !l.Contains("System.Reflection") && !l.Contains("InvokeStub_"));
			StandIn.Write("[Exception] " + string.Join(" |", lines));
		}
	}

	public static class Application
	{
		/// <summary>
		/// Always Android here, whatever machine runs the code, where Unity reports the platform it
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static bool runInBackground;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;
		public static string persistentDataPath { get { Directory.CreateDirectory(StandIn.PersistentDataPath); return StandIn.PersistentDataPath; } }
		public static string dataPath { get { return Path.GetDirectoryName(Path.GetFullPath(StandIn.ResourcesRoot).TrimEnd('/', '\\')); } }
		public static string loadedLevelName { get { return StandIn.s_Level; } }
		public static void LoadLevel(string name) { StandIn.RequestLoad(name, false, null); }
		public static void LoadLevelAdditive(string name) { StandIn.RequestLoad(name, true, null); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			StandIn.RequestLoad(name, true, op);
			return op;
		}
		/// <summary>
		/// Only sets a flag and logs, where a Unity player ends the application.
		/// </summary>
		public static void Quit() { StandIn.s_Quit = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is always 800 by 480, where Unity reports the real display size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}
}

namespace UnityEngine.SceneManagement
{
	// Named by the game's using directives only.
	public static class SceneManager
	{
	}
}
