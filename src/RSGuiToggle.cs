/*
 * Two-state toggle shown as a GUITexture. SetUpInfo adds the texture component and shows the
 * unchecked or checked image. Unless the toggle is paused, a mouse press or a touch that begins on
 * it flips m_flagCheck, swaps the image and sends m_szCallFunction to the owner with the toggle as
 * argument.
 */
using UnityEngine;

public class RSGuiToggle :FCRSUIBaseUI
{
    public short m_wID;
    
    public GameObject m_pOwner;
    public GUITexture m_pGUITexture;
    public Texture[] m_pTexture;

    public bool m_flagCheck;

    public bool m_flagPause;
    public string m_szCallFunction = string.Empty;
    
    public void SetUpInfo(short wID, GameObject pGameObject, string szCallFunction, Rect pRect, Texture pTexture1, Texture pTexture2, bool flagCheck)
    {
        // system 셋팅
        m_wID = wID;
        m_pOwner = pGameObject;
        m_szCallFunction = szCallFunction;

        m_flagCheck = flagCheck;

        // 텍스쳐 셋팅
        m_pTexture = new Texture[2];
        // Index 0 is the unchecked image and index 1 is the checked one.
        m_pTexture[0] = pTexture1;
        m_pTexture[1] = pTexture2;
        
        // UpdateCrect, HitTest and SetGuiColor use the GUITexture added here, so SetUpInfo has to
        // run before them.
        m_pGUITexture = gameObject.AddComponent<GUITexture>();
        gameObject.layer = LayerMask.NameToLayer("RSGUI");
        if (m_flagCheck == true)
        {
            m_pGUITexture.texture = m_pTexture[1];
        }
        else
        {
            m_pGUITexture.texture = m_pTexture[0];
        }

        // 위치, 크기 셋팅
        m_pGUITexture.pixelInset = pRect;

        m_flagPause = false;
    }

    public void SetGuiColor(Color pColor)
    {
        m_pGUITexture.color = pColor;
    }

    /// <summary>
    /// 토글 텍스쳐 셋팅.
    /// </summary>
    private void SetButtonTexture()
    {
        if (m_flagCheck == true)
        {
            m_pGUITexture.texture = m_pTexture[1];
        }
        else
        {
            m_pGUITexture.texture = m_pTexture[0];
        }
    }

    /// <summary>
    /// 토글 버튼 잠정 중지.
    /// </summary>
    /// <param name="flagPause"></param>
    public void SetPause(bool flagPause)
    {
        m_flagPause = flagPause;
    }

    public virtual void OnMouseUp()
    {
        // The sound plays on mouse release whether or not the toggle is paused.
        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
    }

    public virtual void OnMouseDown()
    {
        if (m_flagPause == true) return;

        // 이미지 토글
        m_flagCheck = !m_flagCheck;
        SetButtonTexture();
        
        // function 호출
        if (m_pOwner != null && m_szCallFunction != string.Empty)
        {
            // SendMessage passes this toggle, so the receiver can read the new m_flagCheck.
            m_pOwner.SendMessage(m_szCallFunction, this);
        }
    }

    public bool HitTest(Vector2 pos)
    {
        return m_pGUITexture.HitTest(new Vector3(pos.x, pos.y, 0));
    }

    private int m_nLastTouchFrame = -1;

    void FixedUpdate()
    {
        if (m_flagPause == true) return;

        // Touch input only changes once per rendered frame.
        if (m_nLastTouchFrame == Time.frameCount) return;
        // Remembering the frame stops a touch from toggling twice when several fixed steps fall in
        // one rendered frame.
        m_nLastTouchFrame = Time.frameCount;

        int nCount = Input.touchCount;
        for (int i = 0; i < nCount; i++)
        {
            Touch pTouch = Input.GetTouch(i);

            if (HitTest(pTouch.position))
            {
                if (pTouch.phase == TouchPhase.Began)
                {
                    // 이미지 토글
                    m_flagCheck = !m_flagCheck;
                    SetButtonTexture();
                    
                    // function 호출
                    if (m_pOwner != null && m_szCallFunction != string.Empty)
                    {
                        m_pOwner.SendMessage(m_szCallFunction, this);
                    }
                }
                // Only the first touch over the toggle is considered; a touch in any other phase
                // still ends the search.
                break;
            }
        }
    }

    protected override void UpdateCrect()
    {
        if (bi != null)
        {
            // bi is set only through SetGuitextureSizeCRect, so until then the inset from
            // SetUpInfo stays.
            m_pGUITexture.pixelInset = bi.rect;
        }
    }
}
