// Stand-in for the Unity engine (UnityEngine), written from the game's callers: the player loop's bookkeeping (objects, messages, destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Loop
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<(Object obj, float at)> s_Destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		internal static bool InFrame;

		internal static void Register(GameObject g) { Objects.Add(g); }

		internal static void Clear()
		{
			foreach (GameObject g in Objects.ToArray()) DestroyNow(g);
			Objects.Clear(); s_Behaviours.Clear(); s_Destroys.Clear();
		}

		// ---- reflection
		static bool s_AllLoaded;
		// By name in the loaded assemblies; on a miss the assemblies beside the program are loaded once (the game's may not be yet).
		internal static Type FindType(string name)
		{
			lock (s_Types)
			{
				if (s_Types.TryGetValue(name, out Type t)) return t;
				t = Search(name);
				if (t == null && !s_AllLoaded)
				{
					s_AllLoaded = true;
					foreach (string f in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
						try { Assembly.Load(AssemblyName.GetAssemblyName(f)); } catch (Exception) { }
					t = Search(name);
				}
				if (t != null) s_Types[name] = t;
				return t;
			}
		}
		static Type Search(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
				Type t = types.FirstOrDefault(x => x.FullName == name) ?? types.FirstOrDefault(x => x.Name == name);
				if (t != null) return t;
			}
			return null;
		}
		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			if (s_Methods.TryGetValue(key, out MethodInfo mi)) return mi;
			for (Type t = type; t != null && mi == null; t = t.BaseType)
				mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition);
			return s_Methods[key] = mi;
		}
		internal static object Call(object target, MethodInfo mi, object[] args)
		{
			try { return mi.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}
		internal static void Message(MonoBehaviour b, string name)
		{
			MethodInfo mi = FindMethod(b.GetType(), name, 0);
			if (mi == null) return;
			if (Call(b, mi, null) is IEnumerator e && !b.m_Destroyed) b.StartCoroutine(e);
		}

		// ---- life of components
		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour b) || !c.gameObject.m_InScene) return;
			s_Behaviours.Add(b);
			if (c.gameObject.m_Active) Awake(b);
		}
		static void Awake(MonoBehaviour b)
		{
			if (b.m_Awoken) return;
			b.m_Awoken = true;
			Message(b, "Awake");
			if (b.enabled && b.gameObject.Live && !b.m_Destroyed) Message(b, "OnEnable");
		}
		/// <summary>
		/// Only the behaviours on this object itself get OnEnable or OnDisable here; Unity also
		/// sends them to the active children beneath it.
		/// </summary>
		internal static void ActiveChanged(GameObject g)
		{
			if (!g.m_InScene) return;
			foreach (MonoBehaviour b in g.m_Components.OfType<MonoBehaviour>().ToArray())
			{
				if (b.m_Destroyed) continue;
				if (g.m_Active) { if (!b.m_Awoken) Awake(b); else if (b.enabled) Message(b, "OnEnable"); }
				else if (b.m_Awoken) { b.StopAllCoroutines(); if (b.enabled) Message(b, "OnDisable"); }
			}
		}
		internal static void EnabledChanged(Behaviour c)
		{
			if (c is MonoBehaviour b && b.m_Awoken && b.gameObject.Live) Message(b, b.enabled ? "OnEnable" : "OnDisable");
		}
		internal static IEnumerable<Object> FindAll(Type t)
		{
			foreach (GameObject g in Objects.ToArray())
			{
				if (!g.Live) continue;
				if (t.IsInstanceOfType(g)) yield return g;
				foreach (Component c in g.m_Components.ToArray()) if (!c.m_Destroyed && t.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- destroying
		internal static void ScheduleDestroy(Object o, float t)
		{
			if (!InFrame && t <= 0) { DestroyNow(o); return; }
			s_Destroys.Add((o, Time.time + t));
			if (t > 0) return;
			o.m_Doomed = true;
			if (o is GameObject g) foreach (GameObject c in g.Hierarchy()) c.m_Doomed = true;
		}
		internal static void RunDestroys()
		{
			foreach (var d in s_Destroys.ToArray())
				if (d.at <= Time.time) { s_Destroys.Remove(d); DestroyNow(d.obj); }
		}
		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.m_Destroyed) return;
			if (o is GameObject g)
			{
				foreach (GameObject c in g.Hierarchy().Reverse().ToArray()) DestroyOne(c);
				g.transform.m_Parent?.m_Children.Remove(g.transform);
			}
			else if (o is Transform t) DestroyNow(t.gameObject);
			else if (o is Component c) { RemoveComponent(c); c.gameObject?.m_Components.Remove(c); }
			else o.m_Destroyed = true;
		}
		static void DestroyOne(GameObject g)
		{
			foreach (Component c in g.m_Components.ToArray()) if (!(c is Transform)) RemoveComponent(c);
			g.transform.m_Destroyed = true;
			g.m_Destroyed = true;
			Objects.Remove(g);
		}
		static void RemoveComponent(Component c)
		{
			if (c.m_Destroyed) return;
			if (c is MonoBehaviour b)
			{
				b.StopAllCoroutines();
				if (b.m_Awoken)
				{
					if (b.enabled && b.gameObject.Live) Message(b, "OnDisable");
					c.m_Destroyed = true;
					Message(b, "OnDestroy");
				}
				s_Behaviours.Remove(b);
			}
			c.m_Destroyed = true;
		}

		// ---- one frame
		static MonoBehaviour[] Running()
		{
			return s_Behaviours.Where(b => !b.m_Destroyed && !b.m_Doomed && b.m_Started && b.enabled && b.gameObject.Live).ToArray();
		}
		static void Pass(string name)
		{
			foreach (MonoBehaviour b in Running()) if (!b.m_Destroyed && !b.m_Doomed && b.enabled && b.gameObject.Live) Message(b, name);
		}
		internal static void Frame()
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && !b.m_Started && b.m_Awoken && b.enabled && b.gameObject.Live) { b.m_Started = true; Message(b, "Start"); }
			// Runs exactly once per frame here; Unity runs FixedUpdate on its fixed time step,
			// which can be zero, one or several times in a frame.
			Pass("FixedUpdate");
			Pass("Update");
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				foreach (Coroutine c in b.m_Coroutines.ToArray())
					if (c.m_Frame != Time.frameCount && !b.m_Destroyed && b.gameObject.Live) c.Step();
			Pass("LateUpdate");
			// As Unity: OnGUI by the GUI.depth each script set in its last OnGUI, repaint (and layout) from the highest depth
			// down, input from the lowest (the one on top) up, and an input event once used goes to no one below.
			foreach (EventType t in Input.GuiEvents())
			{
				Event.Begin(t);
				List<MonoBehaviour> order = Running().Where(b => FindMethod(b.GetType(), "OnGUI", 0) != null).OrderByDescending(b => b.m_GuiDepth).ToList();
				if (t != EventType.Layout && t != EventType.Repaint) order.Reverse();
				foreach (MonoBehaviour b in order)
				{
					if (Event.current.type == EventType.Used) break;
					if (b.m_Destroyed || b.m_Doomed || !b.enabled || !b.gameObject.Live) continue;
					GUI.BeginCall();
					GUI.depth = b.m_GuiDepth;
					Call(b, FindMethod(b.GetType(), "OnGUI", 0), null);
					b.m_GuiDepth = GUI.depth;
				}
			}
			RunDestroys();
			foreach (GUIElement e in FindAll(typeof(GUIElement)).Cast<GUIElement>().ToArray())
			{
				if (!e.enabled) continue;
				Vector3 p = e.transform.position;
				if (e is GUITexture gt)
				{
					Rect r = gt.GetScreenRect();
					StandIn.s_Current.Add(new DrawnControl { Kind = "GUITexture", Rect = new Rect(r.x, Screen.height - r.yMax, r.width, r.height), Texture = gt.texture?.name });
				}
				else if (e is GUIText tx)
					StandIn.s_Current.Add(new DrawnControl { Kind = "GUIText", Rect = new Rect(p.x * Screen.width + tx.pixelOffset.x, Screen.height - (p.y * Screen.height + tx.pixelOffset.y), 0, 0), Text = tx.text });
			}
		}
	}
}
