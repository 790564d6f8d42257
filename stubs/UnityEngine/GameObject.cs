// Stand-in for the Unity engine (UnityEngine), written from the game's callers: GameObject.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// CreatePrimitive always adds a BoxCollider here, whatever the type; Unity gives a sphere a
	/// SphereCollider, a capsule a CapsuleCollider, and a plane or quad a MeshCollider.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true, m_InScene = true, m_Keep;
		Transform m_Transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_InScene = inScene;
			m_Transform = new Transform { m_GameObject = this };
			m_Components.Add(m_Transform);
			if (inScene) Loop.Register(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool active { get { return m_Active; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			m_Active = value;
			Loop.ActiveChanged(this);
		}
		public void SetActiveRecursively(bool value)
		{
			SetActive(value);
			foreach (Transform c in transform.m_Children.ToArray()) c.gameObject.SetActiveRecursively(value);
		}
		/// <summary>
		/// Only this object's own flag counts, so a child under an inactive parent stays live here
		/// and keeps getting Update and OnGUI; Unity stops every behaviour beneath an inactive
		/// parent.
		/// </summary>
		internal bool Live { get { return m_Active && m_InScene && !m_Destroyed && !m_Doomed; } }
		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform c in transform.m_Children.ToArray())
				foreach (GameObject g in c.gameObject.Hierarchy()) yield return g;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { Type t = Loop.FindType(className); return t == null ? null : AddComponent(t); }
		public Component AddComponent(Type t)
		{
			if (t == typeof(Transform)) return m_Transform;
			Component c = (Component)Activator.CreateInstance(t, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Loop.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type t) { return m_Components.FirstOrDefault(c => !c.m_Destroyed && t.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() where T : Component { return m_Components.Where(c => !c.m_Destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		/// <summary>
		/// With includeInactive false, an active child under an inactive parent is still included
		/// here; Unity leaves out everything that is inactive in the hierarchy.
		/// </summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return Hierarchy().Where(g => includeInactive || g.m_Active).SelectMany(g => g.m_Components).Where(c => !c.m_Destroyed).OfType<T>().ToArray();
		}

		public void SendMessage(string m) { SendMessage(m, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string m, object v) { SendMessage(m, v, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string m, SendMessageOptions o) { SendMessage(m, null, o); }
		public void SendMessage(string m, object v, SendMessageOptions o)
		{
			if (!Deliver(this, m, v) && o == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + m + " has no receiver!");
		}
		static bool Deliver(GameObject g, string m, object v)
		{
			bool any = false;
			foreach (MonoBehaviour b in g.m_Components.OfType<MonoBehaviour>().ToArray())
			{
				if (b.m_Destroyed) continue;
				MethodInfo mi = Loop.FindMethod(b.GetType(), m, v == null ? 0 : 1);
				if (mi == null) mi = Loop.FindMethod(b.GetType(), m, v == null ? 1 : 0);
				if (mi == null) continue;
				any = true;
				Loop.Call(b, mi, mi.GetParameters().Length == 0 ? null : new[] { v });
			}
			return any;
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject g in Loop.Objects.ToArray())
			{
				if (!g.m_Active || g.m_Destroyed || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform; int i = parts.Length - 1;
				while (i > 0 && t.parent != null && t.parent.name == parts[i - 1]) { t = t.parent; i--; }
				if (i == 0 && (!path.StartsWith("/") || t.parent == null)) return g;
			}
			return null;
		}
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			return new GameObject(type.ToString(), typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider));
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}
}
