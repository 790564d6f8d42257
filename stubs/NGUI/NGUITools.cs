// Replacement for the NGUI plugin (NGUITools, NGUIMath), written from the game's callers.
using System.Linq;
using UnityEngine;

public static class NGUITools
{
	// Activates or deactivates the whole hierarchy, as NGUI 2.x does on Unity 3.5.
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActiveRecursively(state);
	}

	// Instantiates the prefab (keeping its "(Clone)" name) under the parent with a reset local transform and the parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) Attach(go, parent);
		return go;
	}

	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		if (parent != null) Attach(go, parent);
		return go.AddComponent<T>();
	}

	static void Attach(GameObject go, GameObject parent)
	{
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null) Object.DestroyImmediate(obj);
	}

	// The first camera whose culling mask holds the layer.
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => (c.cullingMask & mask) != 0);
	}

	// No sound is played.
	public static void PlaySound(AudioClip clip, float volume)
	{
	}
}

public static class NGUIMath
{
	// Pixel rect (y down) to texture coordinates (0..1, y up).
	public static Rect ConvertToTexCoords(Rect rect, int width, int height)
	{
		Rect r = rect;
		if (width != 0 && height != 0)
		{
			r.xMin = rect.xMin / width;
			r.xMax = rect.xMax / width;
			r.yMin = 1f - rect.yMax / height;
			r.yMax = 1f - rect.yMin / height;
		}
		return r;
	}

	// Texture coordinates back to a pixel rect.
	public static Rect ConvertToPixels(Rect rect, int width, int height, bool round)
	{
		Rect r = rect;
		r.xMin = rect.xMin * width;
		r.xMax = rect.xMax * width;
		r.yMin = (1f - rect.yMax) * height;
		r.yMax = (1f - rect.yMin) * height;
		if (round)
		{
			r.xMin = Mathf.RoundToInt(r.xMin);
			r.xMax = Mathf.RoundToInt(r.xMax);
			r.yMin = Mathf.RoundToInt(r.yMin);
			r.yMax = Mathf.RoundToInt(r.yMax);
		}
		return r;
	}

	// The half-pixel shift applies to Direct3D 9 only; the platform here is Android, so the position is kept.
	public static Vector3 ApplyHalfPixelOffset(Vector3 pos)
	{
		return pos;
	}
}
