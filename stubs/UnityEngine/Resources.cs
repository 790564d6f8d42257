// Stand-in for the Unity engine (UnityEngine), written from the game's callers: Resources (files under StandIn.ResourcesRoot), TextAsset, PlayerPrefs, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_Bytes;
		internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }
		public string text { get { return new UTF8Encoding(false).GetString(m_Bytes).TrimStart('\uFEFF'); } }
	}

	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();
		internal static void Reset() { s_Cache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			if (s_Cache.TryGetValue((path, type), out Object o) && o) return o;
			o = Find(path, type);
			if (o != null) s_Cache[(path, type)] = o;
			return o;
		}
		static Object Find(string path, Type type)
		{
			if (path == null) return null;	// nothing found, as in Unity (OptionUI loads sprites of an atlas with no path)
			string b = Path.Combine(StandIn.ResourcesRoot, path);
			if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(b + ".prefab.json"))
			{
				try { return Prefab.Build(File.ReadAllText(b + ".prefab.json")); }
				catch (Exception e) { Debug.LogError("Prefab " + path + ": " + e.Message); return null; }
			}
			// A component type (e.g. UIAtlas) loads the prefab and answers its root's component, as Unity does.
			if (typeof(Component).IsAssignableFrom(type) && File.Exists(b + ".prefab.json"))
				return (Load(path, typeof(GameObject)) as GameObject)?.GetComponent(type);
			if (type.IsAssignableFrom(typeof(TextAsset)))
				foreach (string ext in new[] { ".txt", ".xml", ".bytes" })
					if (File.Exists(b + ext)) return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(b + ext));
			// Missing art is a blank placeholder named by its path: a texture (an untyped load too, where an empty
			// <path>.png marker says the art is a texture), a material, a font.
			if (type == typeof(Texture) || type == typeof(Texture2D) || type == typeof(Object) && File.Exists(b + ".png"))
				return new Texture2D(2, 2) { name = path };
			// A material or font path with no file still gives a new blank object named by the
			// path, where Unity's Resources.Load returns null for a path it does not find.
			if (type == typeof(Material)) return new Material((Shader)null) { name = path };
			if (type == typeof(Font)) return new Font { name = path };
			return null;
		}
		/// <summary>
		/// Runs a garbage collection and returns an operation that is already done, where Unity
		/// unloads the unused assets asynchronously.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { GC.Collect(); return new AsyncOperation { m_Done = true }; }
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return Loop.Objects.SelectMany(g => g.m_Components.Cast<Object>().Prepend(g)).Concat(s_Cache.Values)
				.Where(o => o && type.IsInstanceOfType(o)).Distinct().ToArray();
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
					s_Values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return s_Values;
			}
		}
		/// <summary>
		/// Each set writes the whole file at once, where Unity keeps changes in memory until Save
		/// or quit.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }
		internal static void Reset() { s_Values = null; }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : def; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float def)
		{
			return Values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : def;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return Values.TryGetValue(key, out string v) ? v : def; }
	}

	// Fetched at once (file:// or loopback http only), so a run does not depend on network timing.
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		readonly string m_Url;
		byte[] m_Bytes;
		string m_Error;
		Texture2D m_Texture;

		public WWW(string url)
		{
			m_Url = url;
			try
			{
				Uri u = new Uri(url);
				if (u.IsFile) m_Bytes = File.ReadAllBytes(u.LocalPath);
				else if ((u.Scheme == "http" || u.Scheme == "https") && (u.IsLoopback))
				{
					var r = s_Http.GetAsync(u).GetAwaiter().GetResult();
					if (r.IsSuccessStatusCode) m_Bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					else m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				else m_Error = "not reachable: " + url;
			}
			catch (Exception e) { m_Error = e.Message; }
		}
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		/// <summary>
		/// The fetch has already finished in the constructor, so this is always true and progress
		/// is always 1, unlike Unity's WWW, which downloads in the background.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }
		/// <summary>
		/// Gives a blank 2x2 texture named by the URL and ignores the fetched bytes, where Unity
		/// decodes the downloaded image.
		/// </summary>
		public Texture2D texture { get { return m_Texture ??= new Texture2D(2, 2) { name = m_Url }; } }
		public AssetBundle assetBundle { get { return null; } }
		public void Dispose() { m_Bytes = null; }
	}
}
