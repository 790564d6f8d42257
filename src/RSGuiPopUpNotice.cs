/*
 * Timed notice window drawn with immediate-mode GUI. SetUpInfo stores the notice and sizes the
 * window, and Start places it from the transform position. FixedUpdate counts display time and
 * slides the window in from the left, and OnGUI draws the background, title and content.
 * FixedUpdate and OnGUI both read m_pNotice, so SetUpInfo has to run before the first frame.
 */
using UnityEngine;

public class RSGuiPopUpNotice : MonoBehaviour
{
    public Notice m_pNotice;
    public GameObject m_pOwner;
    public GUITexture m_pGUITexture;
    public Rect m_Rect;
    public Rect m_RectTexture;
    public Rect m_RectText;
    public Rect m_RectTitle;
    public Rect m_RectOK;

    public float m_fWidth;
    public float m_fHeight;

    public bool m_flagDestroy;

    /// <summary>
    /// This field is static, so a texture set by any popup replaces the background of every
    /// RSGuiPopUpNotice.
    /// </summary>
    public static Texture m_PopupBgTexture;
	public bool m_flagOk;
    public string m_szCallFunction = string.Empty;

	/// <summary>
	/// 윈도우에 필요한 정보를 셋팅하는 함수.
	/// </summary>
    public void SetUpInfo(Notice pNotice, GameObject pGameObject, Texture pTexture, bool flagOk)
	{
        m_pNotice = pNotice;
        m_pOwner = pGameObject;
        
        m_Rect = new Rect(0, 0, GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(100));
        m_fWidth = m_Rect.width;
        m_fHeight = m_Rect.height;

        // The text area spans the whole window and the title area takes its top 30 units, both
        // relative to the group that OnGUI opens at m_Rect.
        m_RectText = new Rect(0, 0, m_fWidth, m_fHeight);
        m_RectTitle = new Rect(0, 0, m_fWidth, GlobalData.CalScreenHeight(30));
        m_RectOK = new Rect(GlobalData.CalScreenWidth(130), 0, GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(30));
        
		m_flagOk = flagOk;
        m_szCallFunction = string.Empty;
        
        // 텍스쳐 셋팅
		m_PopupBgTexture = pTexture;
        // 디폴트 셋팅
        if (m_PopupBgTexture == null)
        {
            m_PopupBgTexture = (Texture)AssetBundleModule.Load("UI/Frame_Bg_alpha_2", typeof(Texture));
        }
	}

    public void SetUpInfo(Notice pNotice, GameObject pGameObject, string szText, Texture pTexture, Rect pRect, bool flagOk, string szCallFunction)
    {
        m_pNotice = pNotice;
        m_pOwner = pGameObject;

        m_Rect = pRect;
        m_fWidth = m_Rect.width;
        m_fHeight = m_Rect.height;
        
        // Like the other overload, the text and title areas use the given rect size as it is.
        m_RectText = new Rect(0, 0, m_fWidth, m_fHeight);
        m_RectTitle = new Rect(0, 0, 
                               m_fWidth,
                               GlobalData.CalScreenHeight(30));
        m_RectOK = new Rect(GlobalData.CalScreenWidth(130), 0, 
                            GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(30));

        m_flagOk = flagOk;
        m_szCallFunction = szCallFunction;

        // 텍스쳐 셋팅
        m_PopupBgTexture = pTexture;
        // 디폴트 셋팅
        if (m_PopupBgTexture == null)
        {
            m_PopupBgTexture = (Texture)AssetBundleModule.Load("UI/Frame_Bg_alpha_2", typeof(Texture));
        }
    }

	/// <summary>
	/// 초기화.
	/// </summary>
	void Awake()
	{
        // Keeps the popup across scene loads.
        DontDestroyOnLoad(this);
	}
	
    /// <summary>
    /// 셋팅.
    /// </summary>
	void Start()
	{
        // texture 계산
        m_RectTexture = new Rect(0, 0, GlobalData.CalScreenWidth(512),
                                       GlobalData.CalScreenHeight(256));

        // 반드시 한정되어 표시
        m_Rect = new Rect(transform.position.x * Screen.width,
                          Screen.height - transform.position.y * Screen.height - m_fHeight,
                          m_fWidth, m_fHeight);

        m_flagDestroy = false;

        // 디폴트 셋팅
        if (m_PopupBgTexture == null)
        {
            m_PopupBgTexture = (Texture)AssetBundleModule.Load("UI/Frame_Bg_alpha_2", typeof(Texture));
        }
	}
	
	void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so m_fCurTime accumulates
        // fixed-step time.
        m_pNotice.m_fCurTime += Time.deltaTime;

        if (m_pNotice.m_fDisplayTime < m_pNotice.m_fCurTime)
        {
            // Once the display time has passed, removal goes through the notice manager by ID, and
            // the position update is skipped for this step.
            GlobalData.g_NoticeMgr.RemoveNotice(m_pNotice.m_dwID);
            return;
        }

        // While x is below 0.0002, the window moves right by the step time on each fixed update
        // and m_Rect is rebuilt. The position is read as screen fractions with y measured from the
        // bottom: on 1280x720 at (0.5, 0.5) with height 100, the top-left corner is (640, 260).
        // Starting at x = -0.1 with a 0.02 step, the window moves 6 times and stops near 0.02.
        if (transform.position.x < 0.0002f)
        {
            Vector3 pVec = this.transform.position;
            pVec.x += Time.deltaTime;
            transform.position = pVec;

            // 반드시 한정되어 표시
            m_Rect = new Rect(transform.position.x * Screen.width,
                              Screen.height - transform.position.y * Screen.height - m_fHeight,
                              m_fWidth, m_fHeight);
        }
	}

    void OnGUI()
    {
        if (SingleTon.MyChar.CheckGUIVisible() == false) return;
        
        // Only repaint and mouse events draw; layout, keyboard and other events return early.
        if ( !Event.current.type.Equals(EventType.Repaint) &&
            !Event.current.type.Equals(EventType.MouseDown) &&
            !Event.current.type.Equals(EventType.MouseUp) &&
            !Event.current.type.Equals(EventType.MouseDrag) &&
            !Event.current.type.Equals(EventType.ScrollWheel) ) return;

        GUI.depth = 0;

        GUI.BeginGroup(m_Rect);

        GUI.DrawTexture(m_RectTexture, m_PopupBgTexture);
        GUI.Label(m_RectTitle, m_pNotice.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text8));
        GUI.Label(m_RectText, m_pNotice.m_szContent, GlobalData.GetGUIStyle(eGUIStyle.Text3));

        GUI.EndGroup();
    }

}
