/*
 * Shows an image over a fixed background texture for fShowTime seconds. OnUISplashImage reuses the
 * existing component or creates one, then loads both textures. Each setter restarts the timer, and
 * FixedUpdate destroys the object when the time runs out. The two rectangles are static, so they
 * are sized on first use and shared by later splashes.
 */
using UnityEngine;

internal partial class UISplashImage : MonoBehaviour
{
	const float fShowTime = 5.0f;
	Texture2D m_img;
	Texture2D m_imgBackGround;
	static UnityEngine.Rect m_Rect;
	static UnityEngine.Rect m_RectBackGround;

	public static void OnUISplashImage(string pathImg)
	{
		UISplashImage comp = FindObjectOfType(typeof(UISplashImage)) as UISplashImage;
		if (comp == null)
		{
			GameObject go = new GameObject("UISplashImage");
			comp = go.AddComponent<UISplashImage>();
		}
		comp.SetImage(pathImg);
		comp.SetBackGroundImage("UI/Main_UI/Popup_Enter");
	}

	float m_fPopUpTime;

	public void SetImage(string pathImg)
	{
		m_fPopUpTime = Time.time;
		
		m_img = (Texture2D)AssetBundleModule.Load(pathImg, typeof(Texture2D));
		// A zero-size static rect means none has been built yet.
		if (m_Rect.width == 0 || m_Rect.height == 0)
		{
			makeCenterImgRect(out m_Rect, 238f, 46f);
		}
	}

	public void SetBackGroundImage(string pathImg)
	{
		m_fPopUpTime = Time.time;
		
		m_imgBackGround = (Texture2D)AssetBundleModule.Load(pathImg, typeof(Texture2D));
		if (m_RectBackGround.width == 0 || m_RectBackGround.height == 0)
		{
			makeCenterImgRect(out m_RectBackGround, 360f, 96f);
		}
	}

	void OnGUI()
	{
		if (!SingleTon.MyChar.CheckGUIVisible())
			return;

		if (!Event.current.type.Equals(EventType.Layout) &&
		    !Event.current.type.Equals(EventType.Repaint) &&
		    !Event.current.type.Equals(EventType.MouseDown) &&
		    !Event.current.type.Equals(EventType.MouseUp) &&
		    !Event.current.type.Equals(EventType.Used))
			return;

		GUI.depth = -900;

		// The background is drawn only when the main image loaded. The scale comes after both
		// draws, so it does not affect them.
		if (m_img != null)
		{
			GUI.DrawTexture(m_RectBackGround, m_imgBackGround);
			GUI.DrawTexture(m_Rect, m_img);
			GUIUtility.ScaleAroundPivot(new Vector2(1.2f,1.2f),
			                            new Vector2((float)(Screen.width/2), (float)(Screen.height/2)));
		}
	}

	void FixedUpdate()
	{
		float fDelta = fShowTime;
		// Example: a splash shown at 12 s is destroyed on the first fixed step after 17 s.
		if (m_fPopUpTime + fDelta < Time.time)
		{
			Destroy (gameObject);
		}
	}
}
