// Replacement for the NGUI plugin (UIAtlas, UIFont, BMFont, ActiveAnimation), written from the game's callers.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[Serializable]
	public class Sprite
	{
		public string name;
		public Rect outer;
		public Rect inner;
		public float paddingLeft;
		public float paddingRight;
		public float paddingTop;
		public float paddingBottom;
	}

	public List<Sprite> spriteList = new List<Sprite>();
	public Texture texture;
	public float pixelSize = 1f;
	public UIAtlas replacement;

	// The named sprite, from the replacement atlas when one is set; null when missing.
	public Sprite GetSprite(string name)
	{
		if (replacement != null) return replacement.GetSprite(name);
		return spriteList.Find(s => s.name == name);
	}
}

public class UIFont : MonoBehaviour
{
	public BMFont bmFont = new BMFont();
}

public class BMFont
{
	readonly Dictionary<int, BMGlyph> mGlyphs = new Dictionary<int, BMGlyph>();

	public BMGlyph GetGlyph(int index, bool createIfMissing)
	{
		BMGlyph glyph;
		if (!mGlyphs.TryGetValue(index, out glyph) && createIfMissing)
		{
			glyph = new BMGlyph { index = index };
			mGlyphs[index] = glyph;
		}
		return glyph;
	}
}

public class BMGlyph
{
	public int index;
}

// Plays an animation forward, in reverse, or toggled from the last direction. Takes the game's AnimationOrTween.Direction as an Enum.
public class ActiveAnimation : MonoBehaviour
{
	int mLastDirection;

	public static ActiveAnimation Play(Animation anim, Enum playDirection)
	{
		ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
		if (aa == null) aa = anim.gameObject.AddComponent<ActiveAnimation>();
		int dir = Convert.ToInt32(playDirection);
		if (dir == 0) dir = aa.mLastDirection == 1 ? -1 : 1;
		aa.mLastDirection = dir;
		anim.Play();
		return aa;
	}
}
