// Stand-in for the Unity engine (UnityEngine), written from the game's callers: Component and its shortcuts.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject?.transform; } }
		public override string name { get { return m_GameObject?.name; } set { if (m_GameObject != null) m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public bool active { get { return m_GameObject.active; } set { m_GameObject.active = value; } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type t) { return m_GameObject.GetComponent(t); }
		public T[] GetComponents<T>() where T : Component { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(); }

		public void SendMessage(string m) { m_GameObject.SendMessage(m); }
		public void SendMessage(string m, object v) { m_GameObject.SendMessage(m, v); }
		public void SendMessage(string m, SendMessageOptions o) { m_GameObject.SendMessage(m, o); }
		public void SendMessage(string m, object v, SendMessageOptions o) { m_GameObject.SendMessage(m, v, o); }

		public Camera camera { get { return m_GameObject.GetComponent<Camera>(); } }
		public Animation animation { get { return m_GameObject.animation; } }
		public GUIText guiText { get { return m_GameObject.GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return m_GameObject.GetComponent<GUITexture>(); } }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; Loop.EnabledChanged(this); }
		}
		internal void SetEnabledQuiet(bool value) { m_Enabled = value; }
	}
}
