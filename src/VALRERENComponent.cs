/*
 * A VALRERENStyle subclass that ties the base's sprite states to a named rect registered in a
 * RectManager, plus an optional eGUIStyle for text. Each constructor registers its rect, alone or
 * under a parent, with all four values zero. Constructors given a style also copy it onto the
 * hover and active sprites. Button draws through the base OnGUI and, when that returns false,
 * draws the text as a label. Label draws text alone, with Text1 standing in for eGUIStyle.None.
 */
using UnityEngine;


public class VALRERENComponent : VALRERENStyle
{
    private CRect m_pCrect;
    private eGUIStyle m_eGUIStyle;

    #region constructor
    public VALRERENComponent(string szRectParent, string szRectName, RectManager pRectManager, VALRERENAtlasManager.eVALRERENAtlasName eAtlaName, string szNormal = "", string szHover = "")
        : base(eAtlaName, szNormal, szHover)
    {
        m_pCrect = pRectManager.RegisterRect(szRectParent, szRectName, 0, 0, 0, 0);
    }
    public VALRERENComponent(string szRectName, RectManager pRectManager, VALRERENAtlasManager.eVALRERENAtlasName eAtlaName, string szNormal = "", string szHover = "")
        : base(eAtlaName, szNormal, szHover)
    {
        m_pCrect = pRectManager.RegisterRect(szRectName, 0, 0, 0, 0);
    }

    public VALRERENComponent(string szRectName, RectManager pRectManager, eGUIStyle eStyle, VALRERENAtlasManager.eVALRERENAtlasName eAtlaName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string szNormal = "", string szHover = "")
        : base(eAtlaName, szNormal, szHover)
    {
        m_eGUIStyle = eStyle;
        m_pCrect = pRectManager.RegisterRect(szRectName, 0, 0, 0, 0);
        initGuiStyle(eStyle);
    }

    public VALRERENComponent(string szRectParent, string szRectName, RectManager pRectManager, eGUIStyle eStyle, VALRERENAtlasManager.eVALRERENAtlasName eAtlaName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string szNormal = "", string szHover = "")
        : base(eAtlaName, szNormal, szHover)
    {
        m_eGUIStyle = eStyle;
        m_pCrect = pRectManager.RegisterRect(szRectParent, szRectName, 0, 0, 0, 0);
        initGuiStyle(eStyle);
    }
    #endregion


    public eGUIStyle _eGUIStyle
    {
        get
        {
            return m_eGUIStyle;
        }
        set
        {
            m_eGUIStyle = value;
        }
    }
    public GUIStyle style()
    {
        return GlobalData.GetGUIStyle(m_eGUIStyle);
    }

    /// <summary>
    /// Only the hover and active sprites take the style; nothing happens while the base sprite
    /// array is null.
    /// </summary>
    private void initGuiStyle(eGUIStyle eStyle)
    {
        if (m_arSprite != null)
        {
            m_arSprite[(int)eVALRERENStyleState.eFNSS_Hover]._eGUIStyle = eStyle;
            m_arSprite[(int)eVALRERENStyleState.eFNSS_Active]._eGUIStyle = eStyle;
        }
    }

    public Rect rect()
    {
        // A missing rect yields the empty rect instead of throwing.
        if (m_pCrect == null)
        {
            Debug.Log(StringData.GetStringData(StringData.VALRERENComponent_0));
            return FCGUIExtendStatic.RtEmpty;
        }
        return m_pCrect._rect;
    }

    protected bool OnGUI(string szText = null)
    {
        bool bFlag = base.OnGUI(ref m_pCrect._rect, szText);

        // The text label is drawn only when the base draw returns false and text was given.
        if (bFlag == false && szText != null)
        {
            if( m_eGUIStyle != eGUIStyle.None )
            {
                GUI.Label(m_pCrect._rect, szText, GlobalData.GetGUIStyle(m_eGUIStyle));
            }
            else
            {
                GUI.Label(m_pCrect._rect, szText, GlobalData.GetGUIStyle(eGUIStyle.Text1));
            }
        }
        return bFlag;
    }

    public bool Button(string szText = null)
    {
        bool bFlag = OnGUI(szText);
        return bFlag;
    }

    public void Label(string szText)
    {
        if (szText != null)
        {
            if (m_eGUIStyle != eGUIStyle.None)
            {
                GUI.Label(m_pCrect._rect, szText, GlobalData.GetGUIStyle(m_eGUIStyle));
            }
            else
            {
                GUI.Label(m_pCrect._rect, szText, GlobalData.GetGUIStyle(eGUIStyle.Text1));
            }
        }
    }
}
