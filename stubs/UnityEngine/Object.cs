// Stand-in for the Unity engine (UnityEngine), written from the game's callers: base Object (life, find, clone).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		int m_Id = ++s_NextId;
		internal bool m_Destroyed, m_Doomed;
		string m_Name = "";
		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		internal Object CloneAsset() { Object c = (Object)MemberwiseClone(); c.m_Id = ++s_NextId; return c; }

		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool na = IsNull(a), nb = IsNull(b);
			if (na || nb) return na && nb;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object b ? this == b : o == null && IsNull(this); }
		public override int GetHashCode() { return m_Id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { if (!IsNull(o)) Loop.ScheduleDestroy(o, t); }
		public static void DestroyImmediate(Object o) { Loop.DestroyNow(o); }
		/// <summary>
		/// allowAssets is ignored, so the object is destroyed whether or not it is an asset. Unity
		/// refuses to destroy an asset unless allowAssets is true.
		/// </summary>
		public static void DestroyImmediate(Object o, bool allowAssets) { Loop.DestroyNow(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_Keep = true;
		}

		public static Object Instantiate(Object o) { return Cloner.Clone(o); }
		public static Object Instantiate(Object o, Vector3 position, Quaternion rotation)
		{
			Object c = Cloner.Clone(o);
			Transform t = (c as GameObject)?.transform ?? (c as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return c;
		}

		public static Object FindObjectOfType(Type t) { return Loop.FindAll(t).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type t) { return Loop.FindAll(t).ToArray(); }
		public static Object[] FindObjectsOfTypeAll(Type t) { return Resources.FindObjectsOfTypeAll(t); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Loop.FindAll(typeof(T)).Cast<T>().ToArray(); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
