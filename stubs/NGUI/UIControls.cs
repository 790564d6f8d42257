// Replacement for the NGUI plugin (buttons, scroll bar, slider, input, grid, panel, camera, tweener), written from the game's callers.
using System.Collections.Generic;
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
}

public class UIButton : MonoBehaviour
{
}

// Shifts the button while pressed or hovered.
public class UIButtonOffset : MonoBehaviour
{
	public Vector3 hover = Vector3.zero;
	public Vector3 pressed = new Vector3(2f, -2f, 0f);
	Vector3 mPos;
	bool mStarted;

	/// <summary>
	/// The position is set at once, where NGUI's UIButtonOffset tweens it over a short duration.
	/// </summary>
	public void OnPress(bool isPressed) { Apply(isPressed ? pressed : Vector3.zero); }
	public void OnHover(bool isOver) { Apply(isOver ? hover : Vector3.zero); }

	void Apply(Vector3 offset)
	{
		if (!mStarted) { mStarted = true; mPos = transform.localPosition; }
		transform.localPosition = mPos + offset;
	}
}

// Scales the button while pressed or hovered.
public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	Vector3 mScale;
	bool mStarted;

	/// <summary>
	/// The scale is set at once, where NGUI's UIButtonScale tweens it.
	/// </summary>
	public void OnPress(bool isPressed) { Apply(isPressed ? pressed : Vector3.one); }
	public void OnHover(bool isOver) { Apply(isOver ? hover : Vector3.one); }

	void Apply(Vector3 f)
	{
		if (!mStarted) { mStarted = true; mScale = transform.localScale; }
		transform.localScale = new Vector3(mScale.x * f.x, mScale.y * f.y, mScale.z * f.z);
	}
}

public class UIScrollBar : MonoBehaviour
{
	public float alpha = 1f;
	float mScroll;

	/// <summary>
	/// This only clamps and stores the value, while NGUI's scroll bar also redraws its thumb and
	/// raises its change event.
	/// </summary>
	public float scrollValue
	{
		get { return mScroll; }
		set { mScroll = Mathf.Clamp01(value); }
	}
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
}

// Lays its active children out in cells, in child order or by name when sorted.
public class UIGrid : MonoBehaviour
{
	public bool vertical;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;
	public bool repositionNow;

	void Start() { Reposition(); }

	void LateUpdate()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.active) list.Add(t);
		}
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = vertical ? new Vector3(cellWidth * y, -cellHeight * x, z) : new Vector3(cellWidth * x, -cellHeight * y, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;

	public Transform cachedTransform { get { return transform; } }
}

public class UICamera : MonoBehaviour
{
}

// Tweens are not run; Reset has nothing to restart.
public class UITweener : MonoBehaviour
{
	public void Reset()
	{
	}
}
