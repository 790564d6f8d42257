/*
 * Draws one atlas sprite through Unity's IMGUI. Atlas and Sprite hold weak references, and setting
 * Sprite computes the normalized coordinates of the sprite's inner rectangle and clears the
 * padding flag. OnGUI works only on repaint: it reloads a missing atlas or sprite through
 * VALRERENAtlasManager, computes padding once with setRenderValue, and draws the padded rectangle
 * and an optional label.
 */
using UnityEngine;
using System;

public class VALRERENSprite
{
    private Rect m_pCollisionRect = new Rect(0, 0, 0, 0);
    private Vector2 pMousePosition = new Vector2(0, 0);

    /// <summary>
    /// While the targets are collected or set to null, the getters return null and OnGUI reloads
    /// them by name.
    /// </summary>
    protected WeakReference m_pAtlas;
    protected WeakReference m_pSprite;
    private Rect m_rtCoords;
    /// <summary>
    /// Reused on each repaint; VALRERENSlicedSprite uses it as its top-left tile.
    /// </summary>
    protected Rect rtLeftTop;
    protected float m_fPaddingLeft = 0.0f;
    protected float m_fPaddingRight = 0.0f;
    protected float m_fPaddingTop = 0.0f;
    protected float m_fPaddingBottom = 0.0f;
    protected bool m_bPaddingSetting = false;

    private eGUIStyle m_eGUIStyle;

    protected VALRERENAtlasManager.eVALRERENAtlasName m_eVALRERENAtlasName = VALRERENAtlasManager.eVALRERENAtlasName.eS_Unknown;

    private string m_szSpriteName;



    public Rect RtCoords
    {
        get
        {
            return m_rtCoords;
        }
        set
        {
            m_rtCoords = value;            
        }
    }

    public VALRERENAtlasManager.eVALRERENAtlasName VALRERENAtlasName
    {
        get
        {
            return m_eVALRERENAtlasName;
        }
        set
        {
            m_eVALRERENAtlasName = value;
        }
    }
    public string szSpriteName
    {
        get
        {
            return m_szSpriteName;
        }
        set
        {
            m_szSpriteName = value;
        }
    }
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
    public virtual UIAtlas.Sprite Sprite
    {
        get
        {
            return m_pSprite.Target as UIAtlas.Sprite;
        }
        set
        {
            m_pSprite = new WeakReference(value);
            // Atlas must resolve here, since normalizing needs the texture size; clearing the flag
            // makes the next OnGUI recompute padding for the new sprite.
            m_rtCoords = NGUIMath.ConvertToTexCoords(Sprite.inner, Atlas.texture.width, Atlas.texture.height);    // sprite texCoords for drawing

            m_bPaddingSetting = false;
        }
    }
    public UIAtlas Atlas
    {
        get
        {
            return m_pAtlas.Target as UIAtlas;
        }
        set
        {
            m_pAtlas = new WeakReference(value);
        }
    }

    public void setRenderValue(ref Rect pRect)
    {
        m_bPaddingSetting = true;
        // Each padding fraction p becomes p / (1 + p) of the rect size, and right and bottom add
        // the left and top values: paddingLeft and paddingRight of 0.25 on width 100 give 20 and
        // 40.
        m_fPaddingLeft = Sprite.paddingLeft / (1f + Sprite.paddingLeft) * pRect.width;
        m_fPaddingRight = Sprite.paddingRight / (1f + Sprite.paddingRight) * pRect.width + m_fPaddingLeft;
        m_fPaddingTop = Sprite.paddingTop / (1f + Sprite.paddingTop) * pRect.height;
        m_fPaddingBottom = Sprite.paddingBottom / (1f + Sprite.paddingBottom) * pRect.height + m_fPaddingTop;
    }

    public virtual void OnGUI(ref Rect pRect, string szText = null)           
    {
        if (!Event.current.type.Equals(EventType.repaint))
            return;
        
        
        UIAtlas atlas = Atlas;
        UIAtlas.Sprite tempSprite = Sprite;
        // The atlas is reloaded before the sprite because the Sprite setter reads Atlas.texture;
        // if it stays null, a message is logged and nothing is drawn.
        if (atlas == null || tempSprite == null)
        {
            Atlas = VALRERENAtlasManager.Instance.getAtlas(ref m_eVALRERENAtlasName);
            atlas = Atlas;
            if (Atlas == null)
            {
                Debug.Log(StringData.GetStringData(StringData.VALRERENSprite_0, m_eVALRERENAtlasName.ToString()));
                return;
            }
        }
        if (tempSprite == null)
        {
            VALRERENSprite sprite = VALRERENAtlasManager.Instance.getVALRERENSprite(szSpriteName, m_eVALRERENAtlasName);
            Sprite = sprite.Sprite;
            tempSprite = Sprite;
        }

        if (!m_bPaddingSetting)
        {
            setRenderValue(ref pRect);
        }

        rtLeftTop.x = pRect.x + m_fPaddingLeft;
        rtLeftTop.y = pRect.y + m_fPaddingTop;
        // With the 20 and 40 from setRenderValue's example, a width of 100 draws 60 wide starting
        // 20 in from pRect.x.
        rtLeftTop.width = pRect.width - m_fPaddingRight;
        rtLeftTop.height = pRect.height - m_fPaddingBottom;

        if (FCGUIExtendStatic.m_nBeginScrollCount == 0)
        {
            Graphics.DrawTexture(rtLeftTop, atlas.texture,
                                        m_rtCoords,
                                        0, 0, 0,
                                        0);
        }
        else
        {
            GUI.DrawTextureWithTexCoords(rtLeftTop, atlas.texture, m_rtCoords);
        }

        if(szText != null)
        {
            if(m_eGUIStyle != eGUIStyle.None)
            {
                GUI.Label(pRect, szText, GlobalData.GetGUIStyle(m_eGUIStyle));
            }
            else
            {
                GUI.Label(pRect, szText, GlobalData.GetGUIStyle(eGUIStyle.Text1));
            }            
        }
    }
}
