using UnityEngine;

/// <summary>
/// Sprite button that can be hovered over and pressed.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Image Button - Selected")]
public class UIImageButtonSelected : MonoBehaviour
{
	/// <summary>
	/// While selected, the hover sprite is forced each FixedUpdate, overriding the button's own
	/// sprite changes. Deselecting restores the normal sprite once.
	/// </summary>
	bool selected = false;
	public UIImageButton target;

	void Start ()
	{
		if(target == null)
			target = gameObject.GetComponent<UIImageButton>();
	}
	
	// NOTE : Fixed 된것을 위해서 FixedUpdate 로 변경하였음.
	void FixedUpdate ()
	{
		if(target != null && target.target != null && selected)
		{
			target.target.spriteName = target.hoverSprite;
			target.target.MakePixelPerfect();
		}
	}

	public void SetSelect(bool bSelect)
	{
		// Selecting does not change the sprite here; the hover sprite appears at the next
		// FixedUpdate.
		selected = bSelect;
		if(target != null && target.target != null && !selected)
		{
			target.target.spriteName = target.normalSprite;
			target.target.MakePixelPerfect();
		}
	}

}
