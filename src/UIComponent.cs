using UnityEngine;

/// <summary>
/// A rect registered in a RectManager together with the one texture, or the GUI style and text, drawn
/// in it. Style names are eGUIStyle member names.
/// </summary>
public class UIComponent
{
	public enum UIType
	{
		RECT_TEXTURE,
		RECT_STYLE,
	}

	private CRect		m_pCRect;
	private Texture2D	m_pTexture;
	private GUIStyle	m_pStyle;
	private string		m_szText;

	/// <summary>
	/// RECT_TEXTURE loads szData as a texture path; RECT_STYLE takes it as a style name.
	/// </summary>
	public UIComponent(string szRectParent, string szRectName, UIType eType, string szData, RectManager pRectManager)
	{
		m_pCRect = pRectManager.RegisterRect(szRectParent, szRectName, 0, 0, 0, 0);
		SetData(eType, szData);
	}

	public UIComponent(string szRectName, UIType eType, string szData, RectManager pRectManager)
	{
		m_pCRect = pRectManager.RegisterRect(szRectName, 0, 0, 0, 0);
		SetData(eType, szData);
	}

	public UIComponent(string szRectParent, string szRectName, string szText, string szStyle, RectManager pRectManager)
	{
		m_pCRect = pRectManager.RegisterRect(szRectParent, szRectName, 0, 0, 0, 0);
		m_szText = szText;
		m_pStyle = GlobalData.GetGUIStyle(szStyle);
	}

	public UIComponent(string szRectName, GUIStyle pStyle, RectManager pRectManager)
	{
		m_pCRect = pRectManager.RegisterRect(szRectName, 0, 0, 0, 0);
		m_pStyle = pStyle;
	}

	/// <summary>
	/// x and y are the start position used when the layout data has no entry for the name.
	/// </summary>
	public UIComponent(string szRectName, int x, int y, string szText, string szStyle, RectManager pRectManager)
	{
		m_pCRect = pRectManager.RegisterRect(szRectName, x, y, 0, 0);
		m_szText = szText;
		m_pStyle = GlobalData.GetGUIStyle(szStyle);
	}

	private void SetData(UIType eType, string szData)
	{
		if (eType == UIType.RECT_TEXTURE)
			m_pTexture = AssetBundleModule.Load(szData, typeof(Texture2D)) as Texture2D;
		else
			m_pStyle = GlobalData.GetGUIStyle(szData);
	}

	public Rect rect()
	{
		return m_pCRect.rect;
	}

	public CRect crect()
	{
		return m_pCRect;
	}

	public GUIStyle style()
	{
		return m_pStyle;
	}

	public Texture2D texture()
	{
		return m_pTexture;
	}

	public string str()
	{
		return m_szText;
	}
}
