using UnityEngine;

/// <summary>
/// Keep the widget anchored to the edge of the parent panel or an arbitrary camera.
/// </summary>

[AddComponentMenu("NGUI/UI/Anchor - Stretch")]
[ExecuteInEditMode]
public class UIAnchorStretch : MonoBehaviour
{
	public enum Side
	{
		Top,
		Bottom,
		Left,
		Right,
		Center
	}
	/// <summary>
	/// Camera used to determine the anchor bounds. Set automatically if no camera is specified.
	/// </summary>

	public Camera uiCamera;

	/// <summary>
	/// UI side to place the object on, referencing the specified camera's viewport.
	/// </summary>

	public UIAnchorStretch.Side side = UIAnchorStretch.Side.Top;

	/// <summary>
	/// Converted to a world distance along local forward, keeping its sign.
	/// </summary>
	public float depthOffset = 0.0f;
	/// <summary>
	/// when side true , the padding using stretch width,height
	/// </summary>
	public bool  stretchToFill = true;
	public float paddingLeftRight = 0.0f;
	public float paddingTopBottom = 0.0f;

	/// <summary>
	/// When true, this will offset the final position on Windows to correctly never get into sub-pixel space.
	/// </summary>

	public bool halfPixelOffset = true;

	Transform mTrans;
	bool mIsWindows;

	/// <summary>
	/// Automatically set the centering if needed.
	/// </summary>
	void ChangeWidgetPivot()
	{
		// Bottom uses BottomLeft and Right uses TopRight; every other side uses TopLeft. Without a
		// UIWidget nothing changes.
		UIWidget widget = GetComponent<UIWidget>();
		UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
		switch (side)
		{
		case Side.Top:
			pivot = UIWidget.Pivot.TopLeft;
			break;
		case Side.Bottom:
			pivot = UIWidget.Pivot.BottomLeft;
			break;
		case Side.Left:
			pivot = UIWidget.Pivot.TopLeft;
			break;
		case Side.Right:
			pivot = UIWidget.Pivot.TopRight;
			break;
		case Side.Center:
			pivot = UIWidget.Pivot.TopLeft;
			break;
		default:
			break;
		}
		if (widget != null)
		{
			widget.pivot = pivot;
		}
	}
	void Start() 
	{
		// Forces stretchToFill on, whatever the inspector value.
		stretchToFill = true;
		ChangeWidgetPivot();
	}
	void OnEnable ()
	{
		mTrans = transform;
		// Only used for the half-pixel shift below.
		mIsWindows = (Application.platform == RuntimePlatform.WindowsPlayer ||
			Application.platform == RuntimePlatform.WindowsEditor ||
			Application.platform == RuntimePlatform.WindowsWebPlayer);

		if (uiCamera == null)
			uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
	}

	public void Update ()
	{
		if(uiCamera != null)
		{
			// The pivot is reapplied every frame, so changing side at runtime takes effect.
			ChangeWidgetPivot();

			// Screen position
			Vector3 v = new Vector3 (Screen.width, Screen.height, 0f);

			// x is the viewport's right edge for Right and its left edge otherwise. y is the top
			// edge except for Bottom. For a full-screen camera at 1280x720, Right gives (1280,
			// 720) and Bottom gives (0, 0).
			if (this.side == UIAnchorStretch.Side.Right)
			{
				v.x *= uiCamera.rect.xMax;
			}
			else
			{
				v.x *= uiCamera.rect.xMin;
			}

			if(this.side == UIAnchorStretch.Side.Top || 
			   this.side == UIAnchorStretch.Side.Left || 
			   this.side == UIAnchorStretch.Side.Right ||
			   this.side == UIAnchorStretch.Side.Center)
			{
				v.y *= uiCamera.rect.yMax;
			}
			else
			{
				v.y *= uiCamera.rect.yMin;
			}


			// Z position is always at the near clip plane
			v.z = (mTrans.TransformPoint(Vector3.forward * depthOffset) - mTrans.TransformPoint(Vector3.zero)).magnitude * Mathf.Sign(depthOffset);

			// For orthographic cameras z ends midway between the near and far clip planes, plus
			// the depth offset.
			if (uiCamera.orthographic)
			{
				// Orthographic camera
				v.z += (uiCamera.nearClipPlane + uiCamera.farClipPlane) * 0.5f;

				// Fix incorrectly applied half-pixel offset
				if (halfPixelOffset && mIsWindows)
				{
					// Shifts half a pixel left and up in screen space.
					v.x -= 0.5f;
					v.y += 0.5f;
				}
			}

			// Calculate the new position
			Vector3 newPos = uiCamera.ScreenToWorldPoint(v);
			
			// Update the position if it changed
			Vector3 oldPos = mTrans.position;
			// With nonzero padding, the stored position carries last frame's padding and differs
			// from newPos. It is rewritten each frame, so padding does not accumulate.
			if (newPos != oldPos) mTrans.position = newPos;

			// Update the scale if need be
			float lsx = mTrans.localScale.x;
			float lsy = mTrans.localScale.y;
			
			//AddPadding
			mTrans.localPosition = new Vector3 (mTrans.localPosition.x + paddingLeftRight, mTrans.localPosition.y + paddingTopBottom, mTrans.localPosition.z);
			
			/// StretchSide !!!
			Vector3 local_pos = mTrans.localPosition;
			
			// Scale is twice the distance from the parent origin on the stretched axis. For
			// example, a Top anchor at local x -640 gives an x scale of 1280. Top and Bottom
			// stretch x, Left and Right stretch y, and Center stretches both. The other axis keeps
			// its scale and z is set to 1.
			switch (this.side)
			{
			case UIAnchorStretch.Side.Top:
				lsx = Mathf.Abs (local_pos.x) * 2.0f;
				break;
			case UIAnchorStretch.Side.Bottom:
				lsx = Mathf.Abs (local_pos.x) * 2.0f;
				break;
			case UIAnchorStretch.Side.Left:
				lsy = Mathf.Abs (local_pos.y) * 2.0f;
				break;
			case UIAnchorStretch.Side.Right:
				lsy = Mathf.Abs (local_pos.y) * 2.0f;
				break;
			case UIAnchorStretch.Side.Center:
				lsx = Mathf.Abs (local_pos.x) * 2.0f;
				lsy = Mathf.Abs (local_pos.y) * 2.0f;
				break;
			default:
				break;
			}

			Vector3 newScale = new Vector3 (lsx, lsy, 1.0f);
			
			if (mTrans.localScale != newScale)
				mTrans.localScale = newScale;
		}
	}
}
