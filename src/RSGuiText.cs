/*
 * Text label shown through a GUIText component. Each SetUpInfo overload records the ID, owner and
 * text and moves the text's object to the RSGUI layer. A GUIText is found or added on this object
 * only when none is passed in. UpdateCrect then moves the owner's transform to a position derived
 * from the stored CRect.
 */
using UnityEngine;

public class RSGuiText : FCRSUIBaseUI
{
    public short m_wID;
    
    public GameObject m_pOwner;
    public string m_szText;

    public GUIText m_pGuiText;

    private bool m_bIsFirst;
    
    public void SetUpInfo(short wID, GameObject pGameObject, string szText, GUIText pGuiText)
    {
        m_bIsFirst = false;

        m_wID = wID;
        m_pOwner = pGameObject;
        // With no owner given, this component's own GameObject becomes the owner that UpdateCrect
        // moves.
        if (m_pOwner == null)
        {
            m_pOwner = gameObject;
        }
        m_szText = szText;
        m_pGuiText = pGuiText;

        // A GUIText passed in keeps its own text and font; only a newly found or added one gets
        // m_szText and the shared font.
        if (m_pGuiText == null)
        {
            // component 추가
            m_pGuiText = gameObject.GetComponent<GUIText>();
            if (m_pGuiText == null)
            {
                m_pGuiText = gameObject.AddComponent<GUIText>();
            }

            // 텍스트 표시
            m_pGuiText.text = m_szText;

            // 폰트 셋팅
            m_pGuiText.font = GlobalData.g_RSFont;
        }
        
        m_pGuiText.gameObject.layer = LayerMask.NameToLayer("RSGUI");
    }

    public void SetUpInfo(short wID, GameObject pGameObject, string szText, GUIText pGuiText, Color pColor)
    {
        m_wID = wID;
        m_pOwner = pGameObject;
        if (m_pOwner == null)
        {
            m_pOwner = gameObject;
        }
        m_szText = szText;
        m_pGuiText = pGuiText;

        if (m_pGuiText == null)
        {
            // component 추가
            m_pGuiText = gameObject.GetComponent<GUIText>();
            if (m_pGuiText == null)
            {
                m_pGuiText = gameObject.AddComponent<GUIText>();
            }

            // 텍스트 표시
            m_pGuiText.text = m_szText;

            // 폰트 셋팅
            m_pGuiText.font = GlobalData.g_RSFont;

            // default(Color) is transparent black, so passing that value leaves the material
            // colour untouched, while any other colour is applied.
            if (pColor == default(Color))
            {
                pColor = Color.white;
            }
            else
            {
                m_pGuiText.material.color = pColor;
            }
        }
        m_pGuiText.gameObject.layer = LayerMask.NameToLayer("RSGUI");
    }

    public void SetUpInfo(short wID, GameObject pGameObject, string szText, GUIText pGuiText, TextAnchor pAnchor, Color pColor = default(Color))
    {
        m_wID = wID;
        m_pOwner = pGameObject;
        if (m_pOwner == null)
        {
            m_pOwner = gameObject;
        }
        m_szText = szText;
        m_pGuiText = pGuiText;

        if (m_pGuiText == null)
        {
            // component 추가
            m_pGuiText = gameObject.GetComponent<GUIText>();
            if (m_pGuiText == null)
            {
                m_pGuiText = gameObject.AddComponent<GUIText>();
            }

            // 텍스트 표시
            m_pGuiText.text = m_szText;

            // 폰트 셋팅
            m_pGuiText.font = GlobalData.g_RSFont;

            // In this overload an unset colour becomes white and a colour is always applied,
            // together with the anchor.
            if (pColor == default(Color))
            {
                pColor = Color.white;
            }
            m_pGuiText.material.color = pColor;

            if (pAnchor == TextAnchor.UpperLeft)
            {
                pAnchor = TextAnchor.UpperLeft;
            }
            m_pGuiText.anchor = pAnchor;
        }
        m_pGuiText.gameObject.layer = LayerMask.NameToLayer("RSGUI");
    }

    void FixedUpdate()
    {

    }
    protected override void UpdateCrect()
    {
        if (bi != null)
        {
            // With a rect manager, pixel values are rescaled from the current screen to the
            // manager's original size before the 0.001 factor. For example, rect.x 640 on a
            // 1280-wide screen with an original width of 1024 gives 640 / 1280 × 1024 × 0.001 =
            // 0.512. Without a manager, rect.x 640 gives 0.64 and a width of 200 gives z = 20.
            if (bi.m_pRectManager != null)
            {
                m_pOwner.transform.position = new Vector3(bi.rect.x / Screen.width * bi.m_pRectManager.originScreenWidth * 0.001f,
                                                  bi.rect.y / Screen.height * bi.m_pRectManager.originScreenHeight * 0.001f,
                                                  bi.rect.width / Screen.width * bi.m_pRectManager.originScreenWidth * 0.1f);
            }
            else
            {
                m_pOwner.transform.position = new Vector3(bi.rect.x * 0.001f,
                                                  bi.rect.y * 0.001f,
                                                  bi.rect.width * 0.1f);


            }
            // Scale is set to zero on all axes after every position update.
            m_pOwner.transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }
}
