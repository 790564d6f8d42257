// Stand-in for the Unity engine (UnityEngine): builds prefab templates from *.prefab.json and clones object hierarchies (Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class Prefab
	{
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// The template stays out of the scene: no messages, not found by Find; Instantiate clones it.
		internal static GameObject Build(string json)
		{
			using JsonDocument doc = JsonDocument.Parse(json);
			var pending = new List<(Component, JsonElement)>();
			GameObject root = Make(doc.RootElement, null, pending);
			foreach (var (c, fields) in pending)
				foreach (JsonProperty f in fields.EnumerateObject()) SetMember(c, f.Name, f.Value, root);
			return root;
		}
		static GameObject Make(JsonElement e, Transform parent, List<(Component, JsonElement)> pending)
		{
			GameObject g = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject", false);
			if (e.TryGetProperty("active", out JsonElement a)) g.m_Active = a.GetBoolean();
			if (e.TryGetProperty("tag", out JsonElement t)) g.tag = t.GetString();
			if (e.TryGetProperty("layer", out JsonElement l)) g.layer = l.GetInt32();
			if (parent != null) g.transform.SetParent(parent, false);
			if (e.TryGetProperty("components", out JsonElement comps))
				foreach (JsonProperty c in comps.EnumerateObject())
				{
					Type type = Loop.FindType(c.Name);
					if (type == null || !typeof(Component).IsAssignableFrom(type)) throw new Exception("unknown component " + c.Name);
					pending.Add((g.AddComponent(type), c.Value.Clone()));
				}
			if (e.TryGetProperty("children", out JsonElement kids))
				foreach (JsonElement k in kids.EnumerateArray()) Make(k, g.transform, pending);
			return g;
		}
		static void SetMember(object target, string name, JsonElement v, GameObject root)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Inst | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, Convert(v, f.FieldType, root)); return; }
				PropertyInfo p = t.GetProperty(name, Inst | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(target, Convert(v, p.PropertyType, root)); return; }
			}
			throw new Exception(target.GetType().Name + " has no field " + name);
		}
		static object Convert(JsonElement v, Type type, GameObject root)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (v.ValueKind == JsonValueKind.String && typeof(Object).IsAssignableFrom(type))
			{
				string s = v.GetString();
				if (!s.StartsWith("@")) return Resources.Load(s, type);
				Transform t = s.Length == 1 ? root.transform : root.transform.Find(s.Substring(1));
				if (t == null) throw new Exception("no object at " + s);
				if (type == typeof(GameObject)) return t.gameObject;
				if (type == typeof(Transform)) return t;
				return t.gameObject.GetComponent(type);
			}
			if (type.IsEnum)
				return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
			if (type.IsArray)
			{
				Type et = type.GetElementType();
				JsonElement[] items = v.EnumerateArray().ToArray();
				Array arr = Array.CreateInstance(et, items.Length);
				for (int i = 0; i < items.Length; i++) arr.SetValue(Convert(items[i], et, root), i);
				return arr;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement i in v.EnumerateArray()) list.Add(Convert(i, type.GetGenericArguments()[0], root));
				return list;
			}
			if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (type == typeof(bool)) return v.GetBoolean();
			if (type.IsPrimitive || type == typeof(decimal))
				return System.Convert.ChangeType(v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText(), type, CultureInfo.InvariantCulture);
			if (v.ValueKind == JsonValueKind.Object || v.ValueKind == JsonValueKind.Array)
			{
				object o = Activator.CreateInstance(type, true);
				if (v.ValueKind == JsonValueKind.Object)
					foreach (JsonProperty p in v.EnumerateObject()) o = SetBoxed(o, type.GetField(p.Name, Inst), p.Value, root);
				else
				{
					FieldInfo[] fs = type.GetFields(Inst).Where(f => !f.IsStatic).ToArray();
					int i = 0;
					foreach (JsonElement item in v.EnumerateArray()) o = SetBoxed(o, fs[i++], item, root);
				}
				return o;
			}
			return JsonSerializer.Deserialize(v.GetRawText(), type, new JsonSerializerOptions { IncludeFields = true });
		}
		static object SetBoxed(object o, FieldInfo f, JsonElement v, GameObject root)
		{
			if (f == null) throw new Exception(o.GetType().Name + " has no such field");
			f.SetValue(o, Convert(v, f.FieldType, root));
			return o;
		}
	}

	internal static class Cloner
	{
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object o)
		{
			if (o == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (o is GameObject g) return Hierarchy(g, null);
			if (o is Component c)
			{
				var map = new Dictionary<Object, Object>();
				Hierarchy(c.gameObject, map);
				return map[c];
			}
			// A clone of a plain asset keeps its source's name unchanged. Unity's Instantiate
			// appends (Clone) to the name of every Object it copies.
			return o.CloneAsset();
		}

		static GameObject Hierarchy(GameObject src, Dictionary<Object, Object> map)
		{
			map ??= new Dictionary<Object, Object>();
			var made = new List<GameObject>();
			GameObject dst = Copy(src, null, map, made);
			dst.name = src.name + "(Clone)";
			foreach (var pair in map.ToArray())
				if (pair.Key is Component sc && !(sc is Transform)) Fields(sc, (Component)pair.Value, map);
			foreach (GameObject g in made) { g.m_InScene = true; Loop.Register(g); }
			foreach (GameObject g in made)
				foreach (Component c in g.m_Components.ToArray()) Loop.ComponentAdded(c);
			return dst;
		}
		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject g = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, m_Active = src.m_Active };
			made.Add(g);
			map[src] = g; map[src.transform] = g.transform;
			Transform t = g.transform, st = src.transform;
			if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.m_GameObject = g;
				g.m_Components.Add(d);
				map[c] = d;
				if (c is Behaviour b) ((Behaviour)d).SetEnabledQuiet(b.enabled);
			}
			foreach (Transform k in st.m_Children) if (!k.m_Destroyed) Copy(k.gameObject, t, map, made);
			return g;
		}
		static void Fields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Inst))
				{
					if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					// As Unity serializes a script: the game's private fields (it marks none [SerializeField]) are not copied.
					if (!f.IsPublic && t.Assembly.GetName().Name == "Game") continue;
					object v = f.GetValue(src);
					f.SetValue(dst, Value(v, f.GetValue(dst), map));
				}
		}
		static object Value(object v, object mine, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case string _: return v;
				case Array a:
					Array na = (Array)a.Clone();
					for (int i = 0; i < na.Length; i++) na.SetValue(Value(a.GetValue(i), null, map), i);
					return na;
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					IList nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (object i in l) nl.Add(Value(i, null, map));
					return nl;
			}
			// A reference value that is not a UnityEngine Object, string, array or List is not
			// copied. The clone keeps the instance its own constructor made, or shares the
			// source's instance when that is null. Unity instead copies a serializable class's
			// values into a new instance. For example, a field initialised to a new settings
			// object keeps the clone's fresh defaults and loses the source's values.
			return v.GetType().IsValueType || mine == null ? v : mine;
		}
	}
}
