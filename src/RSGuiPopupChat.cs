/*
 * Short chat bubble drawn with immediate-mode GUI. SetUpInfo stores the text and calls
 * SetWidthHeight, which breaks the text into 14-character lines and sizes the window, background,
 * text and button areas. Start schedules self-destruction after 2.5 seconds unless m_flagSelfClose
 * was cleared, FixedUpdate destroys the bubble once m_flagDestroy is set, and OnGUI draws the
 * background and the joined text.
 */
using UnityEngine;

public class RSGuiPopupChat : MonoBehaviour
{
    public string m_szCallFunction = string.Empty;
    
    public GameObject m_pOwner;
    public Rect m_Rect;
    public Rect m_RectTexture;
    public Rect m_RectText;
    public Rect m_RectTitle;
    public Rect m_RectOK;

    public float m_fWidth;
    public float m_fHeight;

    public bool m_flagDestroy;
    public bool m_flagSelfClose = true;

    public Texture m_PopupBgTexture;
    
	public string m_szText;
    public string[] m_szPrintText;
    public string m_szDisplayText;
	public bool m_flagOk;

    /// <summary>
    /// 텍스트에 따른 윈도우길이값 계산.
    /// </summary>
    public void SetWidthHeight()
    {
        int wLength = 0;
        if (m_szText != null)
        {
            wLength = m_szText.Length;
        }
        
        // count is the number of 14-character lines, rounded up, and cou is the length of a
        // shorter last line (0 when the text divides evenly).
        int count = wLength / 14;
        int cou = wLength % 14;
        if(cou>0)
            count++;

        // 길이
        if (count == 1)
        {
            // A single line is 120 wide under 8 characters and otherwise scales at 260 per 14
            // characters: 10 characters give 2600 / 14 = 185 with integer division. More lines, or
            // none, use the full 260.
            if (wLength < 8)
            {
                m_fWidth = 120;
            }
            else
            {
                m_fWidth = (260 * wLength) / 14;
            }
        }
        else
        {
            m_fWidth = 260;
        }

        // 높이
        m_fHeight = count * 30;

        // For example, 20 characters give count 2 and cou 6, so the lines are characters 0-13 and
        // 14-19, joined by one newline into m_szDisplayText.
        m_szPrintText = new string[count];
        for(int i=0 ; i<count ; i++)
        {
            if (cou == 0)
            {
                m_szPrintText[i] = m_szText.Substring(i * 14, 14);
                if (i + 1 == count)
                {
                    m_szDisplayText += m_szPrintText[i];
                }
                else
                {
                    m_szDisplayText += m_szPrintText[i] + "\n";
                }
            }
            else
            {
                if (i + 1 == count)
                {
                    m_szPrintText[i] = m_szText.Substring(i * 14, cou);
                    m_szDisplayText += m_szPrintText[i];
                }
                else
                {
                    m_szPrintText[i] = m_szText.Substring(i * 14, 14);
                    m_szDisplayText += m_szPrintText[i] + "\n";
                }
            }
        }
        // Height is 30 per line, plus 50 for zero or one line and plus 30 otherwise. So 20
        // characters give 2 × 30 + 30 = 90, and empty or null text gives 50.
        if (count < 2)
        {
            m_fHeight = m_fHeight + 50;
        }
        else
        {
            m_fHeight = m_fHeight + 30;
        }

        // All sizes above are in the units that CalScreenWidth and CalScreenHeight take; the
        // window sits at (460, 70) in those units.
        m_Rect = new Rect( GlobalData.CalScreenWidth(460), GlobalData.CalScreenHeight(70),
                            GlobalData.CalScreenWidth(m_fWidth), GlobalData.CalScreenHeight(m_fHeight));

        m_RectTexture = new Rect(0, 0, GlobalData.CalScreenWidth(m_fWidth), GlobalData.CalScreenHeight(m_fHeight));

        // The text starts 10 units in from the left, and for texts under 4 characters its width is
        // also cut by 10.
        if (wLength < 4)
        {
            m_RectText = new Rect(GlobalData.CalScreenWidth(10), 0,
                                  GlobalData.CalScreenWidth((m_fWidth - 10)), GlobalData.CalScreenHeight(m_fHeight));
        }
        else
        {
            m_RectText = new Rect(GlobalData.CalScreenWidth(10), 0,
                                  GlobalData.CalScreenWidth(m_fWidth), GlobalData.CalScreenHeight(m_fHeight));
        }

        // The OK area is 60 wide, centred horizontally and ending 5 units above the window's
        // bottom.
        m_RectOK = new Rect(GlobalData.CalScreenWidth((m_fWidth / 2) - 30), GlobalData.CalScreenHeight((m_fHeight - 35)),
                            GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(30));
    }

    /// <summary>
    /// 윈도우에 필요한 정보를 셋팅하는 함수.
    /// </summary>
    public void SetUpInfo(GameObject pGameObject, string szText, Texture pTexture = null, bool flagOk = true)
    {
        m_szText = szText;
        m_pOwner = pGameObject;

        // SetWidthHeight has to run first because the title width below uses the m_fWidth it
        // computes.
        SetWidthHeight();
        
        m_RectTitle = new Rect(0, 0,
                               GlobalData.CalScreenWidth(m_fWidth),
                               GlobalData.CalScreenHeight(30));

        m_flagOk = flagOk;
        m_szCallFunction = string.Empty;

        // 텍스쳐 셋팅
        m_PopupBgTexture = pTexture;
        // 디폴트 셋팅
        if (m_PopupBgTexture == null)
        {
            m_PopupBgTexture = (Texture)AssetBundleModule.Load("UI/Main_UI/word", typeof(Texture));
        }
    }

    /// <summary>
    /// 윈도우에 필요한 정보를 셋팅하는 함수.
    /// </summary>
    public void SetUpInfo(GameObject pGameObject, string szText, Texture pTexture, bool flagOk, string szCallFunction)
    {
        m_szText = szText;
        m_pOwner = pGameObject;

        SetWidthHeight();

        m_RectTitle = new Rect(0, 0,
                               GlobalData.CalScreenWidth(m_fWidth),
                               GlobalData.CalScreenHeight(30));

        m_flagOk = flagOk;
        m_szCallFunction = szCallFunction;

        // 텍스쳐 셋팅
        m_PopupBgTexture = pTexture;
        // 디폴트 셋팅
        if (m_PopupBgTexture == null)
        {
            m_PopupBgTexture = (Texture)AssetBundleModule.Load("UI/Main_UI/word", typeof(Texture));
        }

        Debug.Log("szText : " + szText);
    }

    /// <summary>
    /// 초기화.
    /// </summary>
    void Awake()
    {
    }

    /// <summary>
    /// 셋팅.
    /// </summary>
    void Start()
    {
        // m_flagSelfClose is read only here, so it has to be cleared before Start to keep the
        // bubble open.
        if (m_flagSelfClose)
        {
            Destroy(gameObject, 2.5f);
        }
    }

    void FixedUpdate()
    {
        if (m_flagDestroy)
        {
            Destroy(gameObject);
        }
    }

    void OnGUI()
    {
        if (SingleTon.MyChar.CheckGUIVisible() == false) return;

        if( !Event.current.type.Equals(EventType.Repaint) &&
            !Event.current.type.Equals(EventType.MouseDown) &&
            !Event.current.type.Equals(EventType.MouseUp) &&
            !Event.current.type.Equals(EventType.MouseDrag) &&
            !Event.current.type.Equals(EventType.ScrollWheel)) return;


        GUI.depth = 0;

        GUI.BeginGroup(m_Rect);

        GUI.DrawTexture(m_RectTexture, m_PopupBgTexture);
        GUI.Label(m_RectText, m_szDisplayText, GlobalData.GetGUIStyle(eGUIStyle.Text12));

        GUI.EndGroup();
    }

}
