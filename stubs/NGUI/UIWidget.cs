// Replacement for the NGUI plugin (UIWidget, UISprite, UISlicedSprite, UILabel), written from the game's callers.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, TopRight, BottomLeft }

	public Color color = Color.white;
	public Pivot pivot;

	public Transform cachedTransform { get { return transform; } }

	public virtual void MakePixelPerfect()
	{
	}
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	// Scales the widget to its sprite's size in the atlas, when the atlas holds it.
	public override void MakePixelPerfect()
	{
		UIAtlas.Sprite sp = (atlas != null && spriteName != null) ? atlas.GetSprite(spriteName) : null;
		if (sp == null) return;
		Vector3 scale = transform.localScale;
		scale.x = sp.outer.width;
		scale.y = sp.outer.height;
		transform.localScale = scale;
	}
}

public class UISlicedSprite : UISprite
{
}

public class UILabel : UIWidget
{
	string mText = "";

	// Holds the text as given, NGUI colour codes such as "[ff0000]" included.
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
