/*
 * Runs one shared tooltip built from a prefab placed under the "Panel" object. ShowItem calls
 * CreatePopUp, moves the tooltip to the first touch and sets mTarget to 1; a target of 0 hides it.
 * Update then eases mCurrent toward mTarget, driving widget alpha and, when scalingTransitions is
 * on, a scale and slide. CreatePopUp sets mTrans, mWidgets, mPos and mSize, which SetPosition and
 * Update rely on.
 */
using UnityEngine;

public class UIItemTooltip : MonoBehaviour
{
	private static UIItemTooltip		mInstance;
	public float appearSpeed = 10f;
    public bool scalingTransitions = true;
	private static GameObject			prefabToolTip;

	public Camera				uiCamera;

	public UILabel						labelItemName;
    public UILabel						labelItemClass;
	public UILabel						labelItemAmount;
	public UILabel						labelItemOption;

	public UILabel						labelItemStat;
	
	// costume panel
	public UISprite						spriteCostumeIcon;

	public UILabel						labelCostumeName;
	public UILabel						labelCostumeOption;
	
	public UISlicedSprite				background;

	Transform							mTrans;
	/// <summary>
	/// mTarget is the wanted visibility, 0 or 1; mCurrent trails it inside that range.
	/// </summary>
	float								mTarget = 0f;
	float								mCurrent = 0f;
	Vector3								mPos;
	Vector3								mSize;
	UIWidget[]							mWidgets;

	void Awake () 
	{
	}
	
	void OnDestroy ()
	{ 
		// Clearing the static lets the next CreatePopUp build a fresh copy.
		mInstance = null;
	}

	void Start ()
	{

	}

	void Update ()
	{
		if (mCurrent != mTarget)
		{
			// Covers a fixed fraction of the remaining gap each frame: with appearSpeed 10 and a
			// 0.016 s frame, that is 16%. The snap below ends the easing once the gap is under
			// 0.001.
			mCurrent = Mathf.Lerp(mCurrent, mTarget, Time.deltaTime * appearSpeed);
			if (Mathf.Abs(mCurrent - mTarget) < 0.001f) mCurrent = mTarget;
			// Squaring keeps the fade slow at first: halfway in, alpha is 0.25.
			SetAlpha(mCurrent * mCurrent);
			
			if (scalingTransitions)
			{
				Vector3 offset = mSize * 0.25f;
				offset.y = -offset.y;
				
				// Scale goes from 1.5 when hidden to 1.0 when shown, while the position slides in
				// from mPos shifted by a quarter of mSize.
				Vector3 size = Vector3.one * (1.5f - mCurrent * 0.5f);
				Vector3 pos = Vector3.Lerp(mPos - offset, mPos, mCurrent);

				pos = NGUIMath.ApplyHalfPixelOffset(pos);
				
				mTrans.localPosition = pos;
				mTrans.localScale = size;
			}
		}
	}

	void SetAlpha(float val)
	{
		foreach (UIWidget w in mWidgets)
		{
			Color c = w.color;
			c.a = val;
			w.color = c;
		}
	}

	void SetPosition(Touch touchInfo)
	{
		mTarget = 1f;
		mPos = new Vector3(touchInfo.position.x, touchInfo.position.y);
		if (uiCamera != null) {
						// Converts the touch to viewport units in 0..1, then clamps it so the
						// tooltip's size fits inside the right and bottom edges.
						mPos.x = Mathf.Clamp01 (mPos.x / Screen.width);
						mPos.y = Mathf.Clamp01 (mPos.y / Screen.height);

						float adjustedOffset = uiCamera.orthographicSize / mTrans.parent.lossyScale.y;
						// Screen pixels per unit of the parent's local space. Example:
						// orthographicSize 1, parent scale 1/360 and a 720-pixel screen give 1.
						float pixelSize = Screen.height * 0.5f / adjustedOffset;
						Vector2 size = new Vector2 (pixelSize * mSize.x / Screen.width, pixelSize * mSize.y / Screen.height);
						mPos.x = Mathf.Min (mPos.x, 1.0f - size.x);
						mPos.y = Mathf.Max (mPos.y, size.y);
						mTrans.position = uiCamera.ViewportToWorldPoint (mPos);
						// Reads the result back in local space, so Update's slide ends at the
						// clamped spot.
						mPos = mTrans.localPosition;
				}
				else {
						if (mPos.x + mSize.x > Screen.width)
								mPos.x = Screen.width - mSize.x;
						if (mPos.y - mSize.y < 0)
								mPos.y = mSize.y;
						// Without a camera, positions stay in pixels and are moved to an origin at
						// the screen centre.
						mPos.x -= Screen.width * 0.5f;
						mPos.y -= Screen.height * 0.5f;
				}
		mTrans.localPosition = NGUIMath.ApplyHalfPixelOffset(mPos); 
	}

	public static void CreatePopUp()
	{
		if(prefabToolTip == null)
		{
			prefabToolTip = AssetBundleModule.Load("ToolTipPrefab", typeof(GameObject)) as GameObject;
		}
		if(prefabToolTip == null)
			return;

		if (mInstance == null)
		{
			// Requires a "Panel" object and, when uiCamera is unset, a "UI 2D Camera" object in
			// the scene.
			GameObject root = GameObject.Find("Panel");
			GameObject go = NGUITools.AddChild(root, prefabToolTip);
			mInstance = go.GetComponent<UIItemTooltip>();
			mInstance.mTrans = mInstance.transform;
			mInstance.mWidgets = mInstance.GetComponentsInChildren<UIWidget>();
			mInstance.mPos = mInstance.mTrans.localPosition;
			mInstance.mSize = mInstance.mTrans.localScale;
			
			if (mInstance.uiCamera == null)
			{
				GameObject UI2DCamera = GameObject.Find("UI 2D Camera");
				mInstance.uiCamera = UI2DCamera.GetComponent<Camera>();
			}
			// Starts fully transparent so the first ShowItem fades it in.
			mInstance.SetAlpha(0.0f);
		}
	}

	public static void ShowItem(Item item)
	{
		CreatePopUp();
		// With no instance, no item or no touch, the tooltip is told to hide instead.
		if (mInstance == null || item == null || Input.touchCount <= 0)
		{
			Debug.Log("ShowItem null");
			if (mInstance != null)
				mInstance.mTarget = 0.0f;
			
			return;
		}

		mInstance.SetPosition(Input.GetTouch(0));
		mInstance.mTarget = 1.0f;
	}

}
