/*
 * Makes a clickable IMGUI element from atlas sprites. OnGUI hit-tests the mouse against the
 * rectangle, draws the Normal or Hover sprite, and returns true when the GUI.Button placed on it
 * reports a click. The constructor or Init looks up one normal and one hover sprite by name;
 * setArNormal and setArHover can instead install frame arrays that the getters step through over
 * time. Both getters share one frame index and timer, and the timer advances per read of Normal,
 * not per frame.
 */
using System;
using UnityEngine;


public class VALRERENStyle
{
    /// <summary>
    /// Indexes into m_arSprite; eST_None's slot is never assigned and eST_Max is the array length.
    /// </summary>
    protected enum eStyleType
    {
        eST_None = 0,
        eST_Normal = 1,
        eST_Hover = 2,
        eST_Max = 3,
    };

    private VALRERENAtlasManager.eVALRERENAtlasName m_eAtlasName = VALRERENAtlasManager.eVALRERENAtlasName.eS_Unknown;
    protected VALRERENSprite[] m_arSprite; 
    private string m_szText = null;

    #region _SPEED_CHANGE_TEXTURE
    private float SPEED_CHANGE_TEXTURE = 0.25f;

    public float _SPEED_CHANGE_TEXTURE
    {
        set
        {
            SPEED_CHANGE_TEXTURE = value;
        }
        get
        {
            return SPEED_CHANGE_TEXTURE;
        }
    }
    #endregion _SPEED_CHANGE_TEXTURE

    #region _szText
    public string _szText
    {
        set
        {
            m_szText = value;
        }
        get
        {
            return m_szText;
        }
    }
    #endregion _szText

    /// <summary>
    /// Time since the last frame step and the current frame index, shared by the normal and hover
    /// frame arrays.
    /// </summary>
    private float DOING_CHANGE_TEXTURE = 0.0f;
    private int SHOWING_TEXTURE_NUM = 0;

    /// <summary>
    /// When set, these frames take precedence over the single sprites in m_arSprite.
    /// </summary>
    protected VALRERENSprite[] m_arNormalSprite;
    protected VALRERENSprite[] m_arHoverSprite;

    public VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName eAtlasName, string szNormal = null, string szHover = null, string szText = null)
    {
        Init(eAtlasName, szNormal, szHover);
        if (szText != null)
        {
            m_szText = szText;
        }
    }

    // ===========================================
    // 초기화==
    public void Init(VALRERENAtlasManager.eVALRERENAtlasName eAtlasName, string szNormal, string szHover)
    {
        // With an unknown atlas name nothing changes. Otherwise an existing array is reused and
        // both slots are replaced; a failed normal lookup discards the array, so OnGUI draws
        // nothing and returns false.
        m_eAtlasName = eAtlasName;
        if (m_eAtlasName != VALRERENAtlasManager.eVALRERENAtlasName.eS_Unknown)
        {
            if (m_arSprite == null)
            {
                m_arSprite = new VALRERENSprite[(int)eStyleType.eST_Max];
            }
            m_arSprite[(int)eStyleType.eST_Normal] = VALRERENAtlasManager.Instance.getVALRERENSprite(szNormal, eAtlasName);
            m_arSprite[(int)eStyleType.eST_Hover] = VALRERENAtlasManager.Instance.getVALRERENSprite(szHover, eAtlasName);

            if (m_arSprite[(int)eStyleType.eST_Normal] == null)
            {
                m_arSprite = null;
            }
        }
        else
        {
        }
    }

    /// <summary>
    /// Normal 변화가 있는 Texture의 배열
    /// </summary>
    public void setArNormal(VALRERENAtlasManager.eVALRERENAtlasName eAtlasName, params string[] args)
    {
        // An empty list only logs a message and keeps any earlier frames.
        int iLength = args.Length;
        if (iLength != 0)
        {
            m_arNormalSprite = new VALRERENSprite[iLength];
            for (int i = 0; i < iLength; i++)
            {
                m_arNormalSprite[i] = VALRERENAtlasManager.Instance.getVALRERENSprite(args[i], eAtlasName);
            }
        }
        else
        {
            Debug.Log(StringData.GetStringData(StringData.VALRERENStyle_0));
        }
    }

    /// <summary>
    /// Hover 변화가 있는 Texture의 배열
    /// </summary>
    public void setArHover(VALRERENAtlasManager.eVALRERENAtlasName eAtlasName, params string[] args)
    {
        // Same as setArNormal, but for the hover frames.
        int iLength = args.Length;
        if (iLength != 0)
        {
            m_arHoverSprite = new VALRERENSprite[iLength];
            for (int i = 0; i < iLength; i++)
            {
                m_arHoverSprite[i] = VALRERENAtlasManager.Instance.getVALRERENSprite(args[i], eAtlasName);
            }
        }
        else
        {
            Debug.Log(StringData.GetStringData(StringData.VALRERENStyle_1));
        }
    }


    public VALRERENSprite Normal
    {
        get
        {
            if (m_arNormalSprite == null)
            {
                if (m_arSprite != null && m_arSprite[(int)eStyleType.eST_Normal] != null)
                {
                    return m_arSprite[(int)eStyleType.eST_Normal];
                }
                else
                {
                    return null;
                }
            }

            // Each read checks the timer and then adds Time.deltaTime. At 60 frames per second
            // with one read per frame, the total passes 0.25 after about 16 reads; the next read
            // steps the index, wrapping past the last frame to 0, and restarts the timer.
            if (DOING_CHANGE_TEXTURE > SPEED_CHANGE_TEXTURE)
            {
                if (++SHOWING_TEXTURE_NUM >= m_arNormalSprite.Length)
                {
                    SHOWING_TEXTURE_NUM = 0;
                }
                DOING_CHANGE_TEXTURE = 0.0f;
            }

            DOING_CHANGE_TEXTURE += Time.deltaTime;
            return m_arNormalSprite[SHOWING_TEXTURE_NUM];
        }

        // A sprite set here is ignored by the getter while m_arNormalSprite is set.
        set
        {
            if (m_arSprite == null)
            {
                m_arSprite = new VALRERENSprite[(int)eStyleType.eST_Max];
            }
            if (m_arSprite[(int)eStyleType.eST_Normal] != value)
            {
                m_arSprite[(int)eStyleType.eST_Normal] = value;
            }
        }
    }

    /// <summary>
    /// Works on the same fields as Normal, so reading both in one frame advances the shared timer
    /// twice.
    /// </summary>
    public VALRERENSprite normal
    {
        get
        {
            if (m_arNormalSprite == null)
            {
                if (m_arSprite != null && m_arSprite[(int)eStyleType.eST_Normal] != null)
                {
                    return m_arSprite[(int)eStyleType.eST_Normal];
                }
                else
                {
                    return null;
                }
            }

            if (DOING_CHANGE_TEXTURE > SPEED_CHANGE_TEXTURE)
            {
                if (++SHOWING_TEXTURE_NUM >= m_arNormalSprite.Length)
                {
                    SHOWING_TEXTURE_NUM = 0;
                }
                DOING_CHANGE_TEXTURE = 0.0f;
            }
            
            DOING_CHANGE_TEXTURE += Time.deltaTime;
            return m_arNormalSprite[SHOWING_TEXTURE_NUM];
        }

        set
        {
            if (m_arSprite == null)
            {
                m_arSprite = new VALRERENSprite[(int)eStyleType.eST_Max];
            }
            if (m_arSprite[(int)eStyleType.eST_Normal] != value)
            {
                m_arSprite[(int)eStyleType.eST_Normal] = value;
            }
        }
    }
    ////////
    // hover
    public VALRERENSprite Hover
    {
        get
        {
            if (m_arHoverSprite == null)
            {
                if (m_arSprite != null && m_arSprite[(int)eStyleType.eST_Hover] != null)
                {
                    return m_arSprite[(int)eStyleType.eST_Hover];
                }
                else
                {
                    // Returns null only when Normal does, and this read also advances the Normal
                    // timer.
                    return Normal;
                }
            }

            // The timer is only compared here; the Normal getter resets and advances it, so the
            // hover index steps on every read made while it is above SPEED_CHANGE_TEXTURE.
            if (DOING_CHANGE_TEXTURE > SPEED_CHANGE_TEXTURE)
            {
                // SHOWING_TEXTURE_NUM is shared with the normal frames and is only checked against
                // the hover length. It is wrapped to the hover length when read below.
                if (++SHOWING_TEXTURE_NUM >= m_arHoverSprite.Length)
                {
                    SHOWING_TEXTURE_NUM = 0;
                }
            }

            return m_arHoverSprite[SHOWING_TEXTURE_NUM % m_arHoverSprite.Length];
        }

        set
        {
            // Unlike the Normal setter, this one does not create m_arSprite, so it needs the array
            // from an earlier Init or Normal assignment.
            if (m_arSprite[(int)eStyleType.eST_Hover] != value)
            {
                m_arSprite[(int)eStyleType.eST_Hover] = value;
            }
        }
    }

    public VALRERENSprite hover
    {
        get
        {
            if (m_arHoverSprite == null)
            {
                if (m_arSprite != null && m_arSprite[(int)eStyleType.eST_Hover] != null)
                {
                    return m_arSprite[(int)eStyleType.eST_Hover];
                }
                else
                {
                    return Normal;
                }
            }

            if (DOING_CHANGE_TEXTURE > SPEED_CHANGE_TEXTURE)
            {
                if (++SHOWING_TEXTURE_NUM >= m_arHoverSprite.Length)
                {
                    SHOWING_TEXTURE_NUM = 0;
                }
            }

            return m_arHoverSprite[SHOWING_TEXTURE_NUM % m_arHoverSprite.Length];
        }

        set
        {
            if (m_arSprite[(int)eStyleType.eST_Hover] != value)
            {
                m_arSprite[(int)eStyleType.eST_Hover] = value;
            }
        }
    }

    private Rect m_pCollisionRect = new Rect(0, 0, 0, 0);
    private Vector2 pMousePosition = new Vector2(0, 0);

    /// <summary>
    /// Returns true only on a call where the mouse is inside, IsEnableClicked is true and
    /// GUI.Button reports a click.
    /// </summary>
    public virtual bool OnGUI(ref Rect pRect, string szText = null)
    {
        bool isTrue = false;
        if (m_arSprite != null)
        {
            // The stored caption persists for later calls that pass null.
            if (szText != null)
            {
                m_szText = szText;
            }
            // Only the hit rectangle is shifted by AddedValue; drawing and GUI.Button use the
            // unshifted pRect.
            m_pCollisionRect.x = FCGUIExtendStatic.AddedValue.x + pRect.x;
            m_pCollisionRect.y = FCGUIExtendStatic.AddedValue.y + pRect.y;
            m_pCollisionRect.width = pRect.width;
            m_pCollisionRect.height = pRect.height;

            if (GUI.enabled)
            {
                pMousePosition.x = Input.mousePosition.x;
                // Input.mousePosition counts y from the screen bottom and GUI from the top, so on
                // a 720-pixel screen a mouse y of 100 becomes 620.
                pMousePosition.y = (Screen.height - Input.mousePosition.y);

                if (m_pCollisionRect.Contains(pMousePosition))
                {
                    if (Hover != null)
                    {
                        // The && short-circuits, so no button is made while IsEnableClicked is
                        // false; without a click, Normal is drawn even while the mouse is inside.
                        if (FCGUIExtendStatic.IsEnableClicked && GUI.Button(pRect, string.Empty))// hover Status
                        {
                            Hover.OnGUI(ref pRect, m_szText);
                            isTrue = true;
                        }
                        else
                        {
                            Normal.OnGUI(ref pRect, m_szText);
                        }
                    }
                    else
                    {
                        if(FCGUIExtendStatic.IsEnableClicked && GUI.Button(pRect, string.Empty))// hover Status
                        {
                            Normal.OnGUI(ref pRect, m_szText);
                            isTrue = true;
                        }
                        else
                        {
                            Normal.OnGUI(ref pRect, m_szText);
                        }
                    }
                }
                else// Normal Status
                {
                    Normal.OnGUI(ref pRect, m_szText);
                }
            }
            else
            {
                // With GUI disabled, no hit test or button is made.
                Normal.OnGUI(ref pRect, m_szText);
            }
        }
        return isTrue;
    }
}
