/*
 * Single-line text or password input drawn with immediate-mode GUI. One SetUpInfo overload takes a
 * CRect and leaves the field hidden; the other builds the rect from the transform position and
 * shows the field. OnGUI edits m_szText in place. Hovering over the field, or a touch that begins
 * on it, clears the placeholder text and plays a sound, and SetPause blocks that input handling.
 */
using UnityEngine;

public class RSGuiTextField : FCRSUIBaseUI
{
    public short m_wID;
    
    public GameObject m_pOwner;
    public string m_szText;

    public byte m_bType;

    public float m_fWidth;
    public float m_fHeight;

    public RSSound m_pRSSound;

    public bool m_flagPause;
    
    #region IUnique Method
    
    public void SetUpInfo(short wID, byte bType, GameObject pGameObject, string szText, CRect rect, Texture pTexture)
    {
        // system 셋팅
        m_wID = wID;
        m_pOwner = pGameObject;
        
        // type 셋팅 - 일반
        m_bType = bType;
        
        // 셋팅
        m_szText = szText;

        // 위치, 크기 셋팅
		SetGuitextureSizeCRect(rect);

        // 사운드 초기화
        m_pRSSound = null;

        // This overload stores the rect without showing the field, so OnShow has to be called
        // before OnGUI draws it.
        m_bShow = false;
    }

    /// <summary>
    /// 인터페이스 셋팅.
    /// </summary>
    /// <param name="pGameObject">오너 게임 오브젝트</param>
    /// <param name="szText">셋팅할 텍스트</param>
    /// <param name="pTexture">기본 버튼 텍스쳐</param>
    public void SetUpInfo(short wID, byte bType, GameObject pGameObject, string szText, float fWidth, float fHeight, Texture pTexture = null)
	{
        // system 셋팅
        m_wID = wID;
        m_pOwner = pGameObject;

        // type 셋팅 - 일반
        m_bType = bType;

        // 셋팅
        m_szText = szText;

        m_fWidth = fWidth;
        m_fHeight = fHeight;

        // 위치, 크기 셋팅
        // rect
        bi = new CRect();
        // The position is read as screen fractions with y measured from the bottom and converted
        // to a top-left GUI rect: on 1280x720 at (0.25, 0.5) with height 40, the rect starts at
        // (320, 320).
        bi.Init(gameObject.transform.position.x * Screen.width,
                Screen.height - gameObject.transform.position.y * Screen.height - m_fHeight,
                m_fWidth, m_fHeight);
        
        gameObject.layer = LayerMask.NameToLayer("RSGUI");

        // 사운드 초기화
        m_pRSSound = null;

        // 보여주기
        m_bShow = true;
    }

    #endregion

    /// <summary>
    /// 초기화.
    /// </summary>
    void Start()
    {

    }

    void Update()
    {
        
    }

    public bool m_bShow;

    void OnGUI()
    {
        if (SingleTon.MyChar.CheckGUIVisible() == false) return;

        if( !Event.current.type.Equals(EventType.Repaint) &&
            !Event.current.type.Equals(EventType.MouseDown) &&
            !Event.current.type.Equals(EventType.MouseUp) &&
            !Event.current.type.Equals(EventType.MouseDrag) &&
            !Event.current.type.Equals(EventType.ScrollWheel) ) return;


        // The skin is set even when the field is hidden, because this assignment comes before the
        // visibility check.
        GUI.skin = GlobalData.GetGUISkin();

        if (m_bShow == false)
            return;

        // FCPopUpUI clears g_flagGUIEnabled while a popup is open, which disables the field for
        // that time.
        GUI.enabled = GlobalData.g_flagGUIEnabled;

        if (GlobalData.g_SystemInfo.IsPcFlatform() == true)
        {
            Color pColor = GUI.color;
            // Type 0 is a plain text field and any other type masks input with '*'; both cap the
            // text at 15 characters.
            if (m_bType == 0)
            {
                m_szText = GUI.TextField(bi.rect, m_szText, 15);
            }
            else
            {
                m_szText = GUI.PasswordField(bi.rect, m_szText, '*', 15);
            }
            // On this path, the colour saved before the controls is restored afterwards.
            GUI.color = pColor;
        }
        else
        {
            if (m_bType == 0)
            {
                m_szText = GUI.TextField(bi.rect, m_szText, 15, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
            }
            else
            {
                m_szText = GUI.PasswordField(bi.rect, m_szText, '*', 15, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
            }
        }
    }

    public void OnSoundPlay()
    {
        if (m_pRSSound != null)
        {
            if (!m_pRSSound.IsPlaying())
            {
                // A sound plays only when one is assigned, is not already playing and the effect
                // volume option equals 1. Both SetUpInfo overloads set the sound to null.
                if (SingleTon.MyChar.m_NewMyOption.m_bEnableEffectVolume != 1)
                {
                    return;
                }

                m_pRSSound.OnPlay(1.0f, 1.0f);
            }
        }
    }

    public void SetPause(bool flagPause)
    {
        m_flagPause = flagPause;
    }

    public virtual void OnMouseEnter()
    {
        if (m_flagPause == true) return;

        if (m_bType == 0)
        {
            // Hovering clears the "ID" or "PassWord" placeholder, so typing starts from an empty
            // field.
            if (m_szText == "ID")
            {
                m_szText = string.Empty;
            }
        }
        else
        {
            if (m_szText == "PassWord")
            {
                m_szText = string.Empty;
            }
        }

        OnSoundPlay();
    }

    public virtual void OnMouseExit()
    {

    }

    public bool HitTest(Vector2 pos)
    {
        return bi.rect.Contains(new Vector3(pos.x, pos.y, 0));
    }

    public void OnHide()
    {
        m_bShow = false;
    }

    public void OnShow()
    {
        m_bShow = true;
    }

    private int m_nLastTouchFrame = -1;

    void FixedUpdate()
    {
        if (m_flagPause == true) return;

        // Touch input only changes once per rendered frame.
        if (m_nLastTouchFrame == Time.frameCount) return;
        // Remembering the frame keeps one Began touch from being handled more than once when
        // several fixed steps share a frame.
        m_nLastTouchFrame = Time.frameCount;

        int nCount = Input.touchCount;
        for (int i = 0; i < nCount; i++)
        {
            Touch pTouch = Input.GetTouch(i);

            if (HitTest(pTouch.position))
            {
                if (pTouch.phase == TouchPhase.Began)
                {
                    if (m_bType == 0)
                    {
                        if (m_szText == "ID")
                        {
                            m_szText = string.Empty;
                        }
                    }
                    else
                    {
                        if (m_szText == "PassWord")
                        {
                            m_szText = string.Empty;
                        }
                    }
                    
                    OnSoundPlay();
                }
                // Only the first touch over the field is considered, whatever its phase.
                break;
            }
        }
    }
    public override void SetGuitextureSizeCRect(CRect cRect)
    {
        base.SetGuitextureSizeCRect(cRect);
    }

    protected override void UpdateCrect()
    {

    }
}
