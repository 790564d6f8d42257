/*
 * Shows a short text message in a box in the middle of the screen for about 0.65 s. OnTooltipPopUp
 * reuses the existing component or creates one. SetMessage stores the text, restarts the timer and
 * builds the shared background, rectangle and style on first use. FixedUpdate destroys the object
 * once the time runs out.
 */
using UnityEngine;

internal class UIPopUpTooltip : MonoBehaviour
{
	private string m_strMsg = null;
	static UnityEngine.Rect m_Rect;
	static Texture2D m_Background = null;

	static GUIStyle m_DisplayStyle;

	public static void OnTooltipPopUp(string strMsg)
	{
		UIPopUpTooltip comp = FindObjectOfType(typeof(UIPopUpTooltip)) as UIPopUpTooltip;
		if (comp == null)
		{
			GameObject go = new GameObject("UIPopUpTooltip");
			comp = go.AddComponent<UIPopUpTooltip>();
		}
		comp.SetMessage(strMsg);
	}

	float m_fPopUpTime;
	public void SetMessage(string strMsg)
	{
		m_strMsg = strMsg;
		m_fPopUpTime = Time.time;

		if(m_Background == null)
			m_Background = (Texture2D)AssetBundleModule.Load("UI/Main_UI/Popup_Enter",typeof(Texture2D));
		// The rectangle is static and built once from a 300x80 size scaled by GlobalData, so later
		// popups keep the size computed first.
		if (m_Rect.width == 0 || m_Rect.height == 0)
		{
			m_Rect = new Rect(Screen.width / 2 - GlobalData.CalScreenWidth(300f) / 2,
			                  Screen.height / 2 - GlobalData.CalScreenHeight(80f) / 2,
			                  GlobalData.CalScreenWidth(300f), GlobalData.CalScreenHeight(80f));
		}

		if (m_DisplayStyle == null)
		{
			m_DisplayStyle = new GUIStyle();
			m_DisplayStyle.font = GlobalData.g_RSFont;
			m_DisplayStyle.alignment = TextAnchor.MiddleCenter;
			m_DisplayStyle.normal.textColor = Color.white;

		}

	}

	void OnGUI()
	{
		if (!SingleTon.MyChar.CheckGUIVisible())
		return;

		// Draws only for these event types; any other event returns without drawing.
		if (!Event.current.type.Equals(EventType.Layout) &&
		    !Event.current.type.Equals(EventType.Repaint) &&
		    !Event.current.type.Equals(EventType.MouseDown) &&
		    !Event.current.type.Equals(EventType.MouseUp) &&
		    !Event.current.type.Equals(EventType.Used))
			return;

		GUI.depth = -900;
	
		if (m_strMsg == null)
			return;
		if (m_strMsg.Length == 0)
			return;

		GUI.DrawTexture(m_Rect, m_Background);
		// The scale around the screen centre applies to the label drawn after it, not to the
		// background already drawn.
		GUIUtility.ScaleAroundPivot(new Vector2(1.2f,1.2f),
		                            new Vector2((float)(Screen.width/2), (float)(Screen.height/2)));

		GUI.Label(m_Rect, m_strMsg, m_DisplayStyle);
		GUIUtility.ScaleAroundPivot(new Vector2(1.0f,1.0f),
		                            new Vector2((float)(Screen.width/2), (float)(Screen.height/2)));
	}

	void FixedUpdate()
	{
		float fDelta = 0.65f;
		// Each new message pushes the deadline to 0.65 s after its own time.
		if (m_fPopUpTime + fDelta < Time.time)
		{
			Destroy (gameObject);
		}
	}
}
