/*
 * Shows a modal popup drawn with immediate-mode GUI: a plain message box with an OK or text
 * button, a self-closing loading spinner, or mission and survival result screens whose digits fly
 * in through SpringTexture before settling into a static number. Callers add the component and
 * then call a SetUpInfo variant, plus SetUpMissionSuccess, SetHeight or SetStartCenter where
 * needed, before Start runs, because Start builds the whole layout from _PUS_Type and the stored
 * digit textures. LateUpdate then drives the m_nPopupStatus cycle: slide the group down into
 * place, wait for an OK click or, for popups without OK, a three second timer, slide back up,
 * message the owner and destroy the GameObject. While the popup lives it keeps the brother display
 * and friend info UI paused and GlobalData.g_flagGUIEnabled false. OnGUI also hides it whenever
 * the lucky card, the sister image talk UI or the beginner tooltip is showing.
 */
using UnityEngine;
using System;


public class RSGuiPopUp : FCPopUpUI
{
    /// <summary>
    /// Chooses the layout Start builds and the branches LateUpdate and OnGUI take; the survival
    /// styles need the successive-count SetUpInfo overload, MissionSuccess needs
    /// SetUpMissionSuccess, and WaitForSecond is created by SetUpInfoWaitForSecond.
    /// </summary>
    public enum ePopUpStyle
    {
        ePUS_Default = 0,
        ePUS_MissionSuccess,
        ePUS_MissionFailed,
        ePUS_SurvivalSuccess,
        ePUS_SurvivalFailed,
        ePUS_WaitForSecond
    }

    public ePopUpStyle _PUS_Type = ePopUpStyle.ePUS_Default;

    Texture2D m_TexBg;
    public VALRERENSprite m_sptTexBg;
    /// <summary>
    /// Inner frame drawn over m_sptTexBg; the Default style draws it at m_RectPopupInner, while the
    /// result styles draw it at m_RectResultInBox.
    /// </summary>
    public VALRERENSprite m_sptTexBgInner;
    /// <summary>
    /// Set only by the Default branch of Start, and shifted down by m_fHeight when SetHeight was
    /// called.
    /// </summary>
    public Rect m_RectPopupInner;

    /// <summary>
    /// Built in Start only for Default, as the button background, and for WaitForSecond, as eight
    /// loading frames; the other styles draw their OK with GUI.Button and leave this null.
    /// </summary>
    VALRERENStyle m_styButton = null;

    /// <summary>
    /// When true, clicking OK in the Default style also calls SingleTon.MyChar.OnPreLoad at the
    /// moment of the click.
    /// </summary>
    public bool m_bIsServerDisconnectPopup = false;

    public short m_wID = 0;
    /// <summary>
    /// Receives the m_szCallFunction message through SendMessage once the slide-out ends; when null
    /// the message is skipped and only a log line is written.
    /// </summary>
    public GameObject m_pOwner = null;
    public GUITexture m_pGUITexture = null;
    /// <summary>
    /// Group rectangle that every draw call in OnGUI is relative to, so changing its y slides the
    /// whole popup; it starts at CalScreenHeight(-480) unless m_flagCenter is set, and LateUpdate
    /// animates it between there and 0.
    /// </summary>
    public Rect m_RectArea = new Rect();
    public Rect m_RectPopup = new Rect();
    public Rect m_RectText = new Rect();
    /// <summary>
    /// OK or text button area; several SetUpInfo overloads assign it, and Start assigns it again
    /// for every style except WaitForSecond.
    /// </summary>
    public Rect m_RectOK = new Rect();
    public float m_fWidth = 0.0f;
    /// <summary>
    /// Vertical offset added to the values passed to CalScreenHeight in the Default layout when
    /// m_flagHeight is set through SetHeight.
    /// </summary>
    public float m_fHeight = 0.0f;
    /// <summary>
    /// Once true, LateUpdate resumes the paused UIs each frame and returns before any animation;
    /// the slide-out sets it just before destroying the GameObject.
    /// </summary>
    public bool m_flagDestroy = false;
    /// <summary>
    /// Method name sent to m_pOwner after the slide-out; an empty string sends nothing.
    /// </summary>
    public string m_szCallFunction = string.Empty;
    public Texture m_PopupBgTexture = null;
    /// <summary>
    /// False makes the Default and WaitForSecond styles close themselves after three seconds and
    /// hides the Default OK button; it also lets a text change through _szText restart the popup.
    /// </summary>
    public bool m_flagOk = true;
    /// <summary>
    /// In the Default style the text becomes the caption of a wide button instead of a label.
    /// </summary>
    public bool m_flagTextBtn = false;
    /// <summary>
    /// Makes Start place m_RectArea at y 0, so the status 0 slide finishes on the first LateUpdate.
    /// </summary>
    public bool m_flagCenter = false;
    public bool m_flagHeight = false;

    /// <summary>
    /// Positions of the experience digits, money digits and item icon, filled only by the
    /// MissionSuccess branch of Start; m_RectItem is also the hover or touch area for the item
    /// tooltip.
    /// </summary>
    public Rect m_RectExp = Rect.zero;
    public Rect m_RectMoney = Rect.zero;
    public Rect m_RectItem = Rect.zero;

    //========================================
    ///** @brief	연승 정산 팝업 UI의 가운데 내용.
    //*/
    UIComponent _SuccesiveType_img_CenterTexture;
    ///** @brief	연승 숫자 Display 위치.
    //*/
    CRect _SuccesiveType_rectSuccesiveCount;
    ///** @brief	연승 하단 내용.
    //*/
    UIComponent _SuccesiveType_img_SuccesiveTexture;
    ///** @brief	나만의 PopupUI.
    //*/
    RectManager _rectManager;
    ///** @brief	나의 연승 값.
    //*/
    uint _nSuccessiveCount = 0;
    //========================================

    CRect m_RectResultTitle;
    /// <summary>
    /// These result-screen rects are registered in Init with UIManager.CommonUIRectManager under
    /// the "RSGuiPopUp" group and read back through .rect in OnGUI.
    /// </summary>
    CRect m_RectResultInBox;
    CRect m_RectResultEXP_GOLD;
    CRect m_RectResultBottomText;
    CRect m_RectResultHeart;
    CRect m_RectResultSisterImage;

    /// <summary>
    /// Result-screen sprites chosen in Start per style and per whether the brother is eADT_Devil;
    /// sprites a style does not set stay null.
    /// </summary>
    public VALRERENSprite m_sptTexResultTitle;
    public VALRERENSprite m_sptTexResultEXP_GOLD;
    public VALRERENSprite m_sptTexResultBottomText;
    public VALRERENSprite m_sptTexResultHeart;
    public VALRERENSprite m_sptTexResultSisterImage;

    public bool m_flagMissionFailPopup = false;
    /// <summary>
    /// Item icon set by SetUpMissionSuccess; when non-null, LateUpdate runs the tooltip hover and
    /// animation logic.
    /// </summary>
    public VALRERENSprite m_TexItem = null;
    /// <summary>
    /// Digit textures from GlobalData.g_NumberTexture; the successive-count SetUpInfo overload
    /// stores the streak count digits here, and SetUpMissionSuccess stores the experience digits.
    /// </summary>
    public Texture2D[] m_ExpTexture = null;
    public Texture2D[] m_MoneyTexture = null;

    /// <summary>
    /// Awake runs as soon as the component is added, before any SetUpInfo call, so the result rects
    /// exist by Start; DontDestroyOnLoad keeps the popup through scene loads until LateUpdate
    /// destroys it.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        Init();
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Registers the six result-screen rects in the shared CommonUIRectManager so OnGUI can read
    /// their positions for the mission and survival styles.
    /// </summary>
    void Init()
    {
        m_RectResultTitle = UIManager.CommonUIRectManager.RegisterRect("RSGuiPopUp", "m_RectResultTitle", 0f, 0f, 0f, 0f);
        m_RectResultInBox = UIManager.CommonUIRectManager.RegisterRect("RSGuiPopUp", "m_RectResultInBox", 0f, 0f, 0f, 0f);
        m_RectResultEXP_GOLD = UIManager.CommonUIRectManager.RegisterRect("RSGuiPopUp", "m_RectResultEXP_GOLD", 0f, 0f, 0f, 0f);
        m_RectResultBottomText = UIManager.CommonUIRectManager.RegisterRect("RSGuiPopUp", "m_RectResultBottomText", 0f, 0f, 0f, 0f);
        m_RectResultHeart = UIManager.CommonUIRectManager.RegisterRect("RSGuiPopUp", "m_RectResultHeart", 0f, 0f, 0f, 0f);
        m_RectResultSisterImage = UIManager.CommonUIRectManager.RegisterRect("RSGuiPopUp", "m_RectResultSisterImage", 0f, 0f, 0f, 0f);


    }

    string m_szText = string.Empty;
    /// <summary>
    /// The setter acts only on a changed value; for a popup without OK it also rewinds status to 0
    /// and clears the timer and m_flagDestroy, so a live auto-closing popup given new text slides
    /// back in if needed and gets a fresh three seconds. Assigning the same text does nothing.
    /// </summary>
    public string _szText
    {
        get
        {
            return m_szText;
        }
        set
        {
            if (this.m_szText != value)
            {
                // m_flagOk is read here, so callers assign it before the text, as every SetUpInfo
                // variant does.
                if (false == m_flagOk)
                {
                    m_flagKeep = false;
                    m_fShowPopupTime = 0.0f;
                    m_nPopupStatus = 0;
                    m_flagDestroy = false;
                }
                this.m_szText = value;
            }
        }
    }


    /// <summary>
    /// Plain message setup with the OnRSGuiResume callback; _PUS_Type is left as it is, which is
    /// ePUS_Default unless changed.
    /// </summary>
    public void SetUpInfo(short wID, GameObject pGameObject, string szText, bool flagOk)
    {
        m_wID = wID;
        m_pOwner = pGameObject;
        m_flagOk = flagOk;
        _szText = szText;
        m_szCallFunction = "OnRSGuiResume";
    }

    /// <summary>
    /// Shows the spinner popup or extends the one already showing. FindObjectOfType returns a
    /// single instance, so only that instance's name decides: when it is missing or named
    /// differently, a new GameObject with the wait name is created and set up as a centered,
    /// self-closing WaitForSecond popup that owns itself and sends no callback; otherwise its
    /// timer, status and destroy flag are reset.
    /// </summary>
    public static void SetUpInfoWaitForSecond()
    {
        RSGuiPopUp guiPopUpInst = (RSGuiPopUp)GameObject.FindObjectOfType(typeof(RSGuiPopUp));

        if (guiPopUpInst == null || ((guiPopUpInst != null) && (guiPopUpInst.name != @"Message_UIPopUp_WaitForSecond")) )
        {
            GameObject pGameObject = new GameObject(@"Message_UIPopUp_WaitForSecond");
            RSGuiPopUp guiPopupUI = pGameObject.gameObject.AddComponent<RSGuiPopUp>();
            guiPopupUI._PUS_Type = RSGuiPopUp.ePopUpStyle.ePUS_WaitForSecond;
            guiPopupUI.m_wID = 1004;
            guiPopupUI.m_pOwner = pGameObject;
            guiPopupUI._szText = string.Empty;
            guiPopupUI.m_flagKeep = true;
            guiPopupUI.m_flagCenter = true;
            // m_flagOk false is what lets LateUpdate close the spinner after three seconds; this
            // style never draws a button.
            guiPopupUI.m_flagOk = false;
            guiPopupUI.m_szCallFunction = string.Empty;
        }
        else
        {
            // With the popup already at y 0, status 0 turns into status 1 on the next LateUpdate,
            // so this mainly restarts the three second countdown; a spinner in mid slide-out
            // slides back down instead.
            guiPopUpInst.m_fShowPopupTime = 0.0f;
            guiPopUpInst.m_nPopupStatus = 0;
            guiPopUpInst.m_flagDestroy = false;
        }
    }

    /// <summary>
    /// Same as the four-argument SetUpInfo but with an empty callback, so closing the popup sends
    /// no message to pGameObject.
    /// </summary>
    public void SetUpInfoNoCallFunc(short wID, GameObject pGameObject, string szText, bool flagOk)
    {
        m_wID = wID;
        m_pOwner = pGameObject;
        m_flagOk = flagOk;
        _szText = szText;
        m_szCallFunction = string.Empty;
    }

    /// <summary>
    /// OK is forced on and m_bIsServerDisconnectPopup is set, so in the Default style the OK click
    /// also calls SingleTon.MyChar.OnPreLoad before the slide-out and the OnRSGuiResume message.
    /// </summary>
    public void SetUpInfoServerDisconnectPopUp(short wID, GameObject pGameObject, string szText )
    {
        m_wID = wID;
        m_pOwner = pGameObject;
        m_flagOk = true;
        _szText = szText;
        m_szCallFunction = "OnRSGuiResume";
        m_flagKeep = true;

        m_bIsServerDisconnectPopup = true;
    }

    /// <summary>
    /// Text-button variant; when Start runs after this call it replaces m_RectOK with the Default
    /// layout's own rect chosen from m_flagTextBtn.
    /// </summary>
    public void SetUpInfo(short wID, GameObject pGameObject, string szText, bool flagOk, bool flagTextBtn)
    {
        m_wID = wID;
        m_pOwner = pGameObject;
        m_flagOk = flagOk;
        _szText = szText;
        m_flagTextBtn = flagTextBtn;
        m_szCallFunction = "OnRSGuiResume";
        m_RectOK = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
    }

    /**<
    \brief	연승 정산을 위한 SetUpInfo.
    \param	wID	            	Popup identifier.
    \param [in,out]	pGameObject	If non-null, the game object.
    \param	szCenterTexture	    The center texture.
    \param	nSuccessiveCount	Number of successives.
    \param	szBottonTexture	    The botton texture.
    */
    public void SetUpInfo(short wID, GameObject pGameObject, string szCenterTexture, uint nSuccessiveCount,
                          string szBottonTexture, ePopUpStyle eType, string szCallBackFuntionName)
    {
        // Result-screen setup for the survival styles: OK is always on, and a null callback name
        // falls back to OnRSGuiResume.
        m_wID = wID;
        m_pOwner = pGameObject;
        m_flagOk = true;

        if (szCallBackFuntionName == null)
        {
            m_szCallFunction = "OnRSGuiResume";
        }
        else
        {
            m_szCallFunction = szCallBackFuntionName;
        }

        _PUS_Type = eType;
        // The two UIComponents below resolve their rects through _rectManager, so it must exist
        // before they are constructed; every call creates a new RectManager GameObject.
        initRecManagerRect();
        _SuccesiveType_img_CenterTexture = new UIComponent("Common/RSPopUp/Successive",
                                                           "_SuccesiveType_img_CenterTexture",
                                                           UIComponent.UIType.RECT_TEXTURE,
                                                           szCenterTexture, _rectManager);

        // Start's survival branches lay the flying digits out from this rect's top-left corner,
        // and OnGUI draws the settled number inside it.
        _SuccesiveType_rectSuccesiveCount = _rectManager.RegisterRect("Common/RSPopUp/Successive",
                                                                      "_SuccesiveType_rectSuccesiveCount", 0f, 0f, 0f, 0f);

        _SuccesiveType_img_SuccesiveTexture = new UIComponent("Common/RSPopUp/Successive", 
                                                              "_SuccesiveType_img_SuccesiveTexture",
                                                              UIComponent.UIType.RECT_TEXTURE,
                                                              szBottonTexture, _rectManager);
        _nSuccessiveCount = nSuccessiveCount;
        // The streak count digits go into m_ExpTexture because Start and OnGUI read that array for
        // the survival styles too.
        m_ExpTexture = GlobalData.g_NumberTexture.GetTexture(_nSuccessiveCount, false);

        // The survival styles have no case here; Start sets their m_RectOK.
        switch (_PUS_Type)
        {
            case RSGuiPopUp.ePopUpStyle.ePUS_MissionSuccess:
                {
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
                }
                break;
            case RSGuiPopUp.ePopUpStyle.ePUS_MissionFailed:
                {
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
                }
                break;
            case RSGuiPopUp.ePopUpStyle.ePUS_Default:
                {
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
                }
                break;
        }
    }


    /// <summary>
    /// Mission-flag variant: the fail flag is applied after the success flag, so when both are true
    /// the style is MissionFailed, and when neither is true _PUS_Type keeps its earlier value.
    /// </summary>
    public void SetUpInfo(short wID, GameObject pGameObject, string szText, bool flagOk, bool flagTextBtn, bool flagMissionSuccess, bool flagMissionFail)
    {
        m_wID = wID;
        m_pOwner = pGameObject;
        m_flagOk = flagOk;
        _szText = szText;
        m_flagTextBtn = flagTextBtn;
        m_szCallFunction = "OnRSGuiResume";

        if (flagMissionSuccess == true)
        {
            _PUS_Type = ePopUpStyle.ePUS_MissionSuccess;
        }

        if (flagMissionFail == true)
        {
            _PUS_Type = ePopUpStyle.ePUS_MissionFailed;
        }

        m_flagMissionFailPopup = flagMissionFail;

        switch (_PUS_Type)
        {
            case RSGuiPopUp.ePopUpStyle.ePUS_MissionSuccess:
                {
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
                }
                break;
            case RSGuiPopUp.ePopUpStyle.ePUS_MissionFailed:
                {
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
                }
                break;
            case RSGuiPopUp.ePopUpStyle.ePUS_Default:
                {
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
                }
                break;
        }
    }

    /// <summary>
    /// Must run before Start for ePUS_MissionSuccess, whose branch sizes m_pSpringTexture from both
    /// digit arrays; the item sprite comes from the icon atlas and the template feeds the tooltip.
    /// </summary>
    public void SetUpMissionSuccess(uint dwExp, uint dwMoney, string szItemTexture, ItemTemplate pItemTemplate)
    {
        m_ExpTexture = GlobalData.g_NumberTexture.GetTexture(dwExp, true);
        m_MoneyTexture = GlobalData.g_NumberTexture.GetTexture(dwMoney, true);
        m_TexItem = VALRERENAtlasManager.Instance.getVALRERENSprite(szItemTexture, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
        m_pItemTemplate = pItemTemplate;
    }

    /// <summary>
    /// When true, LateUpdate calls SingleTon.MyChar.OnSetLodingBattleMode after the slide-out and
    /// the owner callback.
    /// </summary>
    public void SetGoBattleMode(bool flagGoBattleMode)
    {
        m_flagGoBattleMode = flagGoBattleMode;
    }

    public void SetKeep(bool flagKeep)
    {
        m_flagKeep = flagKeep;
    }

    /// <summary>
    /// Has effect only before Start, which is where m_flagCenter is read.
    /// </summary>
    public void SetStartCenter()
    {
        m_flagCenter = true;
    }

    /// <summary>
    /// Also makes the Default style start at y 0 whatever m_flagCenter says, because that branch
    /// overwrites m_RectArea.
    /// </summary>
    public void SetHeight(float fHeight)
    {
        m_fHeight = fHeight;
        m_flagHeight = true;
    }

    /// <summary>
    /// Spawns a new GameObject named after this type that carries a RectManager initialised with
    /// this popup's GameObject; the successive-count rects are registered into it.
    /// </summary>
    void initRecManagerRect()
    {
        GameObject _GameObject = new GameObject(typeof(RSGuiPopUp).ToString());
        _rectManager = _GameObject.AddComponent<RectManager>() as RectManager;
        _rectManager.Init(gameObject, false);
    }

    /// <summary>
    /// One spring per digit texture, advanced in LateUpdate and drawn until flagMoveComplete;
    /// survival entries stay null where the digit texture was null.
    /// </summary>
    public SpringTexture[] m_pSpringTexture = null;
    public bool m_flagGoBattleMode = false;
    public bool m_flagKeep = true;

    /// <summary>
    /// Start runs before the first LateUpdate and after setup calls made right after AddComponent,
    /// so every field the layout reads must be set by then.
    /// </summary>
    void Start()
    {
        m_fShowPopupTime = 0.0f;

        // Pauses the brother display and the friend info UI and turns GlobalData.g_flagGUIEnabled
        // off; LateUpdate repeats this every frame until m_flagDestroy.
        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            GlobalData.g_flagGUIEnabled = false;
        }

        GameObject FriendInfoUI = GameObject.Find("FriendInfoUI");
        if (FriendInfoUI != null)
        {
            FriendInfoUI.GetComponent<FriendInfoMain>().m_pUI.OnRSGuiButtonPause();
            GlobalData.g_flagGUIEnabled = false;
        }

        if (m_flagCenter)
        {
            m_RectArea = new Rect(0, GlobalData.CalScreenHeight(0), Screen.width, Screen.height);
        }
        else
        {
            // Starts off-screen so the status 0 slide in LateUpdate brings the popup down to y 0.
            m_RectArea = new Rect(0, GlobalData.CalScreenHeight(-480), Screen.width, Screen.height);
        }

        // Each style loads its own sprites and rects; the result styles pick the sister image and
        // bottom text by whether the brother is eADT_Devil.
        switch (_PUS_Type)
        {
            case RSGuiPopUp.ePopUpStyle.ePUS_SurvivalFailed:   //임무 실패(생존)
                {
                    m_sptTexBg = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_sptTexBgInner = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_sptTexResultTitle = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_failedTxt", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);

                    if (SingleTon.Brother.m_BrotherInfo.EADT == eAngelDevilType.eADT_Devil)
                    {
                        m_sptTexResultSisterImage = VALRERENAtlasManager.Instance.getVALRERENSprite("devil_04", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                        m_sptTexResultBottomText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_f02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    }
                    else
                    {
                        m_sptTexResultSisterImage = VALRERENAtlasManager.Instance.getVALRERENSprite("angel_04", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                        m_sptTexResultBottomText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_f01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    }
                    	  
                    m_RectPopup = new Rect(GlobalData.CalScreenWidth(196), GlobalData.CalScreenHeight(80), GlobalData.CalScreenWidth(408), GlobalData.CalScreenHeight(292));
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(475), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

                    //연승결과 보여줄때 연승 숫자 밀리면서 보여주는 로직.
                    m_pSpringTexture = new SpringTexture[m_ExpTexture.Length];
                    // Digits are placed from the last array entry to the first, each
                    // CalScreenWidth(28) right of the previous; with three textures, entry 2 sits
                    // at xMin, entry 1 at xMin + CalScreenWidth(28) and entry 0 at xMin + 2 ×
                    // CalScreenWidth(28). Null entries are skipped without advancing x.
                    float fStartPositionX = _SuccesiveType_rectSuccesiveCount.rect.xMin;
                    float fStartPositionY = _SuccesiveType_rectSuccesiveCount.rect.yMin;

                    for (int i = m_ExpTexture.Length - 1; i > -1; i--)
                    {
                        Rect _rect = new Rect(fStartPositionX, fStartPositionY, GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
                        Texture2D texture = m_ExpTexture[i];

                        if (texture != null)
                        {
                            m_pSpringTexture[i] = new SpringTexture(texture, _rect, 3.0f, 28f, 0.75f, 0);
                            fStartPositionX += GlobalData.CalScreenWidth(28);
                        }
                    }
                }
                break;
            case RSGuiPopUp.ePopUpStyle.ePUS_SurvivalSuccess:  //임무 성공(생존)
                {

                    m_sptTexBg = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_sptTexBgInner = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_sptTexResultTitle = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_completeTxt", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    m_sptTexResultHeart = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_heart", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);

                    if (SingleTon.Brother.m_BrotherInfo.EADT == eAngelDevilType.eADT_Devil)
                    {
                        m_sptTexResultSisterImage = VALRERENAtlasManager.Instance.getVALRERENSprite("devil_03", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                        m_sptTexResultBottomText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_c02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    }
                    else
                    {
                        m_sptTexResultSisterImage = VALRERENAtlasManager.Instance.getVALRERENSprite("angel_03", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                        m_sptTexResultBottomText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_c01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    }

                    m_RectPopup = new Rect(GlobalData.CalScreenWidth(196), GlobalData.CalScreenHeight(80), GlobalData.CalScreenWidth(408), GlobalData.CalScreenHeight(292));
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(475), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

                    //연승결과 보여줄때 연승 숫자 밀리면서 보여주는 로직.
                    m_pSpringTexture = new SpringTexture[m_ExpTexture.Length];
                    // Same layout as the failed branch, starting from the streak-count rect with
                    // the last entry leftmost.
                    float fStartPositionX = _SuccesiveType_rectSuccesiveCount.rect.xMin;
                    float fStartPositionY = _SuccesiveType_rectSuccesiveCount.rect.yMin;

                    for (int i = m_ExpTexture.Length - 1; i > -1; i--)
                    {
                        Rect _rect = new Rect(fStartPositionX, fStartPositionY, GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
                        Texture2D texture = m_ExpTexture[i];

                        if (texture != null)
                        {
                            m_pSpringTexture[i] = new SpringTexture(texture, _rect, 3.0f, 28f, 0.75f, 0);
                            fStartPositionX += GlobalData.CalScreenWidth(28);
                        }
                    }
                }
                break;
            case RSGuiPopUp.ePopUpStyle.ePUS_MissionSuccess:    //임무 성공
                {


                    m_sptTexBg = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_sptTexBgInner = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_sptTexResultTitle = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_completeTxt", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    m_sptTexResultHeart = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_heart", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    m_sptTexResultEXP_GOLD = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_ExpGold", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);

                    if (SingleTon.Brother.m_BrotherInfo.EADT == eAngelDevilType.eADT_Devil)
                    {
                        m_sptTexResultSisterImage = VALRERENAtlasManager.Instance.getVALRERENSprite("devil_03", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                        m_sptTexResultBottomText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_c02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);

                    }
                    else
                    {
                        m_sptTexResultSisterImage = VALRERENAtlasManager.Instance.getVALRERENSprite("angel_02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                        m_sptTexResultBottomText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_c01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    }

                    m_RectPopup = new Rect(GlobalData.CalScreenWidth(196), GlobalData.CalScreenHeight(80), GlobalData.CalScreenWidth(408), GlobalData.CalScreenHeight(292));
                    m_RectExp = new Rect(GlobalData.CalScreenWidth(325), GlobalData.CalScreenHeight(215), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(32));
                    m_RectMoney = new Rect(GlobalData.CalScreenWidth(325), GlobalData.CalScreenHeight(275), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(32));
                    m_RectItem = new Rect(GlobalData.CalScreenWidth(487), GlobalData.CalScreenHeight(241), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(475), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

                    // Experience springs fill the first m_ExpTexture.Length slots and money
                    // springs the rest, so both sets animate and draw through one array; both
                    // arrays must already be set by SetUpMissionSuccess.
                    m_pSpringTexture = new SpringTexture[m_ExpTexture.Length + m_MoneyTexture.Length];

                    //exp enumerator
                    float fStartPositionX = m_RectExp.xMin;
                    float fStartPositionY = m_RectExp.yMin;

                    // As in the survival branches the last texture is leftmost; experience digits
                    // [a, b] put b at m_RectExp.xMin and a CalScreenWidth(28) to its right.
                    for (int i = m_ExpTexture.Length - 1; i > -1; i--)
                    {
                        Rect _rect = new Rect(fStartPositionX, fStartPositionY, GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
                        Texture2D texture = m_ExpTexture[i];
                        m_pSpringTexture[i] = new SpringTexture(texture, _rect, 3.0f, 28f, 0.75f, 0);
                        fStartPositionX += GlobalData.CalScreenWidth(28);
                    }

                    //Money enumerator
                    fStartPositionX = m_RectMoney.xMin;
                    fStartPositionY = m_RectMoney.yMin;

                    for (int i = m_MoneyTexture.Length - 1; i > -1; i--)
                    {
                        Rect _rect = new Rect(fStartPositionX, fStartPositionY, GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
                        Texture2D texture = m_MoneyTexture[i];
                        // Offset by the experience count so money digit i lands after every
                        // experience slot.
                        m_pSpringTexture[m_ExpTexture.Length + i] = new SpringTexture(texture, _rect, 3.0f, 28f, 0.75f, 0);
                        fStartPositionX += GlobalData.CalScreenWidth(28);
                    }

                    // Clears the destroy flag so LateUpdate animates this popup instead of only
                    // resuming the other UIs.
                    m_flagDestroy = false;
                }
                break;
            case RSGuiPopUp.ePopUpStyle.ePUS_MissionFailed:     //임무 실패
                {
                    m_sptTexBg = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_sptTexBgInner = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_sptTexResultTitle = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_failedTxt", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);

                    if (SingleTon.Brother.m_BrotherInfo.EADT == eAngelDevilType.eADT_Devil)
                    {
                        m_sptTexResultSisterImage = VALRERENAtlasManager.Instance.getVALRERENSprite("devil_04", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                        m_sptTexResultBottomText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_f02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    }
                    else
                    {
                        m_sptTexResultSisterImage = VALRERENAtlasManager.Instance.getVALRERENSprite("angel_04", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                        m_sptTexResultBottomText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_f01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
                    }

                    m_RectPopup = new Rect(GlobalData.CalScreenWidth(196), GlobalData.CalScreenHeight(78), GlobalData.CalScreenWidth(408), GlobalData.CalScreenHeight(292));
                    // OnGUI draws the failure message from _szText inside this rect.
                    m_RectText = new Rect(GlobalData.CalScreenWidth(115), GlobalData.CalScreenHeight(165), GlobalData.CalScreenWidth(430), GlobalData.CalScreenHeight(150));
                    m_RectOK = new Rect(GlobalData.CalScreenWidth(495), GlobalData.CalScreenHeight(310), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

                    m_flagDestroy = false;
                }
                break;
            case RSGuiPopUp.ePopUpStyle.ePUS_WaitForSecond:     //3초동만 대기
                {
                    // Only a square spinner area is laid out; this style has no background, text
                    // or button.
                    m_RectPopup = new Rect(GlobalData.CalScreenWidth(346), GlobalData.CalScreenHeight(186), GlobalData.CalScreenWidth(108), GlobalData.CalScreenHeight(108));
                    m_styButton = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, null, null, null); 
                    // The eight frames become the style's normal state, which OnGUI draws through
                    // m_styButton.Normal.
                    m_styButton.setArNormal(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, new string[] { "loading_1", "loading_2", "loading_3", "loading_4", "loading_5", "loading_6", "loading_7", "loading_8" });
                    m_styButton._SPEED_CHANGE_TEXTURE = 0.1f;
                }
                break;
            case RSGuiPopUp.ePopUpStyle.ePUS_Default:
                {
                    m_sptTexBg = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_sptTexBgInner = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
                    m_styButton = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect", null);

                    // SetHeight adds m_fHeight to every y value passed to CalScreenHeight in this
                    // layout and pins m_RectArea at y 0, so the popup appears without sliding in;
                    // m_fHeight 20 passes 122 for the popup top.
                    if (m_flagHeight)
                    {
                        m_RectArea = new Rect(0, GlobalData.CalScreenHeight(0), Screen.width, Screen.height);
                        m_RectPopup = new Rect(GlobalData.CalScreenWidth(222), GlobalData.CalScreenHeight(102 + m_fHeight), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));

                        m_RectPopupInner = new Rect(GlobalData.CalScreenWidth(248), GlobalData.CalScreenHeight(157 + m_fHeight), GlobalData.CalScreenWidth(305), GlobalData.CalScreenHeight(150));
                        m_RectText = new Rect(GlobalData.CalScreenWidth(248), GlobalData.CalScreenHeight(157 + m_fHeight), GlobalData.CalScreenWidth(305), GlobalData.CalScreenHeight(150));

                        // A text button gets a wide 195 by 42 rect; a plain OK gets 86 by 43
                        // further right.
                        if (m_flagTextBtn)
                        {
                            m_RectOK = new Rect(GlobalData.CalScreenWidth(367), GlobalData.CalScreenHeight(288 + m_fHeight), GlobalData.CalScreenWidth(195), GlobalData.CalScreenHeight(42));
                        }
                        else
                        {
                            m_RectOK = new Rect(GlobalData.CalScreenWidth(465), GlobalData.CalScreenHeight(320 + m_fHeight), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
                        }
                    }
                    else
                    {
                        m_RectPopup = new Rect(GlobalData.CalScreenWidth(222), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
                        m_RectPopupInner = new Rect(GlobalData.CalScreenWidth(248), GlobalData.CalScreenHeight(157), GlobalData.CalScreenWidth(305), GlobalData.CalScreenHeight(150));
                        m_RectText = new Rect(GlobalData.CalScreenWidth(248), GlobalData.CalScreenHeight(157), GlobalData.CalScreenWidth(305), GlobalData.CalScreenHeight(150));

                        if (m_flagTextBtn)
                        {
                            m_RectOK = new Rect(GlobalData.CalScreenWidth(367), GlobalData.CalScreenHeight(288), GlobalData.CalScreenWidth(195), GlobalData.CalScreenHeight(42));
                        }
                        else
                        {
                            m_RectOK = new Rect(GlobalData.CalScreenWidth(465), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
                        }
                        m_flagDestroy = false;
                    }
                }
                break;
        }

        // Title and text-image rects are set for every style; OnViewMissionPopup is what reads
        // them.
        m_RectPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(113), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectPopupTextImg = new Rect(GlobalData.CalScreenWidth(513), GlobalData.CalScreenHeight(108), GlobalData.CalScreenWidth(54), GlobalData.CalScreenHeight(34));

        // Loads the tooltip background and puts the tooltip area in its collapsed, zero-size
        // state.
        SetItemInfoPopup();
    }

    /// <summary>
    /// Runs the popup's life each frame: status 0 slides in, 1 waits, 2 slides out and then
    /// destroys the popup after messaging the owner; style work follows, either advancing digit
    /// springs or counting the auto-close timer.
    /// </summary>
    public void LateUpdate()
    {
        // While the popup is alive the pause of the brother display and the friend info UI is
        // applied again every frame.
        if (false == m_flagDestroy)
        {
            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
                GlobalData.g_flagGUIEnabled = false;
            }

            GameObject FriendInfoUI = GameObject.Find("FriendInfoUI");
            if (FriendInfoUI != null)
            {

                FriendInfoUI.GetComponent<FriendInfoMain>().m_pUI.OnRSGuiButtonPause();
                GlobalData.g_flagGUIEnabled = false;

            }
        }
        else
        {
            // Once m_flagDestroy is set the popup only resumes the other UIs and re-enables GUI,
            // skipping all animation below.
            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                GlobalData.g_flagGUIEnabled = true;
            }

            GameObject FriendInfoUI = GameObject.Find("FriendInfoUI");
            if (FriendInfoUI != null)
            {

                FriendInfoUI.GetComponent<FriendInfoMain>().m_pUI.OnRSGuiButtonResume();
                GlobalData.g_flagGUIEnabled = true;

            }
            return;
        }

        // Slide-in: y rises by CalScreenHeight(40) × deltaTime × 40 per frame, that is 40 ×
        // CalScreenHeight(40) per second; at deltaTime 0.02 each step is 0.8 ×
        // CalScreenHeight(40). Any overshoot is clamped to 0, which switches to status 1.
        if (m_nPopupStatus == 0)
        {
            if (m_RectArea.y < GlobalData.CalScreenHeight(0))
            {
				m_RectArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
            }
            if (m_RectArea.y >= GlobalData.CalScreenHeight(0))
            {
                m_RectArea.y = GlobalData.CalScreenHeight(0);
                m_nPopupStatus = 1;
            }
        }

        // Status 2 is set by an OK click in OnGUI or by the auto-close timer below; the area
        // slides up at the slide-in speed until it reaches CalScreenHeight(-480).
        if (m_nPopupStatus == 2)
        {
            if (m_RectArea.y > GlobalData.CalScreenHeight(-480))
            {
				m_RectArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
            }
            else
            {
                // Teardown order: flag, owner callback, optional battle mode, GUI resume, then
                // DestroyImmediate and return so nothing below touches the destroyed object.
                m_RectArea.y = GlobalData.CalScreenHeight(-480);
                m_nPopupStatus = 0;
                m_flagDestroy = true;
                if (m_szCallFunction.Length > 0)
                {
                    if (m_pOwner != null)
                    {
                        try
                        {
                            // Any exception reaching this call is caught and logged, so the rest
                            // of the teardown still runs.
                            m_pOwner.SendMessage(m_szCallFunction);
                        }
                        catch (Exception e)
                        {
                            Debug.Log("SendMessage Exception : " + e);
                        }
                    }
                    else
                    {
                        Debug.Log("not SendMessage name : " + name + ", " + m_szCallFunction);
                    }
                }

                if (m_flagGoBattleMode)
                {
                    SingleTon.MyChar.OnSetLodingBattleMode();
                }

                // Set unconditionally, so GUI comes back even when neither paused UI exists.
                GlobalData.g_flagGUIEnabled = true;

                if (SingleTon.MyChar.m_pInfoMain != null)
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                }

                GameObject FriendInfoUI = GameObject.Find("FriendInfoUI");
                if (FriendInfoUI != null)
                {

                    FriendInfoUI.GetComponent<FriendInfoMain>().m_pUI.OnRSGuiButtonResume();
                    GlobalData.g_flagGUIEnabled = true;

                }

                DestroyImmediate(gameObject);
                return;
            }
        }

        switch (_PUS_Type)
        {
            // Null springs are skipped; once spring 0 has run more than 3 seconds,
            // flagMoveComplete switches OnGUI to drawing the settled number.
            case RSGuiPopUp.ePopUpStyle.ePUS_SurvivalSuccess:
            case RSGuiPopUp.ePopUpStyle.ePUS_SurvivalFailed:
                for (int i = 0; i < m_pSpringTexture.Length; i++)
                {
                    if (m_pSpringTexture[i] != null)
                    {
                        m_pSpringTexture[i].OnMove(Time.deltaTime);
                    }
                }

                if (!flagMoveComplete && m_pSpringTexture[0].m_fCurTime > 3.0f)
                {
                    flagMoveComplete = true;
                }
                break;

            // Start fills every slot for this style, so there is no null check; the same 3 second
            // switch applies.
            case RSGuiPopUp.ePopUpStyle.ePUS_MissionSuccess:
                {
                    for (int i = 0; i < m_pSpringTexture.Length; i++)
                    {
                        m_pSpringTexture[i].OnMove(Time.deltaTime);
                    }

                    if (!flagMoveComplete && m_pSpringTexture[0].m_fCurTime > 3.0f)
                    {
                        flagMoveComplete = true;
                    }
                    break;
                }

            case RSGuiPopUp.ePopUpStyle.ePUS_MissionFailed:

                break;

            // Styles without OK count m_fShowPopupTime up to 3 seconds and then request the
            // slide-out; the timer runs from status 0, so the slide-in counts toward the three
            // seconds. Default popups with OK wait here for the click.
            case RSGuiPopUp.ePopUpStyle.ePUS_Default:
            case RSGuiPopUp.ePopUpStyle.ePUS_WaitForSecond:
                {
                    if (false == m_flagOk)
                    {
                        if (m_fShowPopupTime < 3.0f && false == m_flagDestroy)
                        {
                            m_fShowPopupTime += Time.deltaTime;
                        }
                        else
                        {
                            m_fShowPopupTime = 0.0f;
                            m_nPopupStatus = 2;

                            Debug.Log("------------ePUS_WaitForSecond close");
                        }
                    }
                }
                break;
        }      // enf of switch

        // m_TexItem is set by SetUpMissionSuccess, so the tooltip hover and animation only run
        // once an item icon exists.
        if (m_TexItem != null)
        {
            MoveItemInfoPopup();
            OnAnimationItemInfoPopup();
        }
    }

    /// <summary>
    /// 0 sliding in, 1 shown and waiting, 2 sliding out.
    /// </summary>
    int m_nPopupStatus = 0;
    /// <summary>
    /// Seconds an auto-closing popup has been shown; reset by _szText, SetUpInfoWaitForSecond and
    /// on reaching three seconds.
    /// </summary>
    float m_fShowPopupTime = 0.0f;
    /// <summary>
    /// Becomes true once the first spring has run 3 seconds and is never cleared.
    /// </summary>
    bool flagMoveComplete = false;

    Texture2D m_TexPopupPersuadeText = null;
    Texture2D m_TexPopupThreatText = null;
    Texture2D m_TexPopupDirectText = null;
    Rect m_RectPopupTitle = new Rect();
    Rect m_RectPopupTextImg = new Rect();

    ItemTemplate m_pItemTemplate = null;

    /// <summary>
    /// Tooltip background, animated area and label rects, all set in SetItemInfoPopup; the label
    /// rects are relative to m_RectItemInfoArea.
    /// </summary>
    Texture2D m_TexItemInfoPopup = null;
    Rect m_RectItemInfoArea = new Rect();
    Rect m_RectItemInfoBg = new Rect();
    Rect m_RectItemInfoName = new Rect();
    Rect m_RectItemInfoLevel = new Rect();
    Rect m_RectItemInfoStat1 = new Rect();
    Rect m_RectItemInfoStat2 = new Rect();
    /// <summary>
    /// m_flagItemInfoPopup shows the tooltip, Ani1 and Ani2 run the grow and shrink, and ClickOnce1
    /// and ClickOnce2 latch so each grow or shrink starts only once per hover or touch.
    /// </summary>
    bool m_flagItemInfoPopup = false;
    bool m_flagItemInfoPopupAni1 = false;
    bool m_flagItemInfoPopupAni2 = false;
    bool m_flagItemInfoPopupClickOnce1 = false;
    bool m_flagItemInfoPopupClickOnce2 = false;

    void OnGUI()
    {
        FCNGUIBase luckyCardComponent = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_LuckyCard);
        FCNGUIBase sisterImageComponent = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
        bool _flagVisible_LuckyCard = false;
        bool _flagVisible_SisterImageComponent = false;

        if (null != luckyCardComponent && luckyCardComponent.gameObject.active == true)
        {
            _flagVisible_LuckyCard = true;
        }

        if (null != sisterImageComponent && sisterImageComponent.gameObject.active == true)
        {
            _flagVisible_SisterImageComponent = true;
        }

        // While the lucky card, the sister image talk UI or the beginner tooltip is visible, the
        // popup draws nothing and turns popup collision off, but LateUpdate keeps animating and
        // counting.
        if (_flagVisible_LuckyCard || _flagVisible_SisterImageComponent || FCNGUIBeginnerToolTip._visible)
        {
            FCNGUIFactory.Instance.setPopUpCollision(false);
            return;
        }

        // Other event types return before collision is turned on; the kept types cover layout,
        // drawing and GUI.Button clicks.
        if (!(Event.current.type.Equals(EventType.Repaint) ||
              Event.current.type.Equals(EventType.MouseDown) ||
              Event.current.type.Equals(EventType.MouseUp) ||
              Event.current.type.Equals(EventType.KeyDown) || Event.current.type.Equals(EventType.Layout)))
        {
            return;
        }

        FCNGUIFactory.Instance.setPopUpCollision(true);

        GUI.enabled = true;
        // A lower GUI.depth draws above OnGUI scripts with a higher depth.
        GUI.depth = -999;
        // Every rect below is relative to m_RectArea, so the slide in LateUpdate moves everything
        // together.
        FCGUIExtendStatic.BeginGroup(m_RectArea);

        switch (_PUS_Type)
        {
            case RSGuiPopUp.ePopUpStyle.ePUS_SurvivalSuccess:
            case RSGuiPopUp.ePopUpStyle.ePUS_SurvivalFailed:
                {
                    FCGUIExtendStatic.DrawTexture(m_RectPopup, m_sptTexBg);
                    FCGUIExtendStatic.DrawTexture(m_RectResultInBox.rect, m_sptTexBgInner);
                    FCGUIExtendStatic.DrawTexture(m_RectResultTitle.rect, m_sptTexResultTitle);
                    FCGUIExtendStatic.DrawTexture(m_RectResultBottomText.rect, m_sptTexResultBottomText);
                    FCGUIExtendStatic.DrawTexture(m_RectResultSisterImage.rect, m_sptTexResultSisterImage);

                    if (_PUS_Type == ePopUpStyle.ePUS_SurvivalSuccess)
                    {
                        // Set on every handled GUI event while the survival success screen is
                        // drawn.
                        SingleTon.MyChar.BattleView = false;
                        FCGUIExtendStatic.DrawTexture(m_RectResultHeart.rect, m_sptTexResultHeart);
                    }

                    // Before flagMoveComplete the flying springs are drawn; after it, the static
                    // number from g_NumberTexture.
                    if (true == flagMoveComplete)
                    {
                        GlobalData.g_NumberTexture.OnGuiDisplay(m_ExpTexture, _SuccesiveType_rectSuccesiveCount.rect);
                    }
                    else
                    {
                        for (int i = 0; i < m_pSpringTexture.Length; i++)
                        {
                            if (m_pSpringTexture[i] != null)
                            {
                                m_pSpringTexture[i].OnGuiDisplay();
                            }
                        }
                    }
                     
                    GUI.DrawTexture(_SuccesiveType_img_CenterTexture.rect(), _SuccesiveType_img_CenterTexture.texture());
                    
                    // Drawn again after the center texture so the settled digits appear above it.
                    if (true == flagMoveComplete)
                    {
                        //숫자보여줌.
                        //Successive Enumerator
                        GlobalData.g_NumberTexture.OnGuiDisplay(m_ExpTexture, _SuccesiveType_rectSuccesiveCount.rect);
                    }

                    GUI.DrawTexture(_SuccesiveType_img_SuccesiveTexture.rect(), _SuccesiveType_img_SuccesiveTexture.texture());

                    // The click only requests the slide-out; the callback, the UI resume and the
                    // destroy happen later in LateUpdate.
                    if (GUI.Button(m_RectOK, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        m_nPopupStatus = 2;
                    }
                }
                break;

            case RSGuiPopUp.ePopUpStyle.ePUS_MissionSuccess:
                {
                    FCGUIExtendStatic.DrawTexture(m_RectPopup, m_sptTexBg);
                    FCGUIExtendStatic.DrawTexture(m_RectResultInBox.rect, m_sptTexBgInner);
                    FCGUIExtendStatic.DrawTexture(m_RectResultTitle.rect, m_sptTexResultTitle);
                    FCGUIExtendStatic.DrawTexture(m_RectResultBottomText.rect, m_sptTexResultBottomText);
                    FCGUIExtendStatic.DrawTexture(m_RectResultSisterImage.rect, m_sptTexResultSisterImage);
                    FCGUIExtendStatic.DrawTexture(m_RectResultEXP_GOLD.rect, m_sptTexResultEXP_GOLD);
                    FCGUIExtendStatic.DrawTexture(m_RectResultHeart.rect, m_sptTexResultHeart);

                    if (true == flagMoveComplete)
                    {
                        GlobalData.g_NumberTexture.OnGuiDisplay(m_ExpTexture, m_RectExp);
                        GlobalData.g_NumberTexture.OnGuiDisplay(m_MoneyTexture, m_RectMoney);
                    }
                    else
                    {
                        for (int i = 0; i < m_pSpringTexture.Length; i++)
                        {
                            m_pSpringTexture[i].OnGuiDisplay();
                        }
                    }

                    if (m_TexItem != null)
                    {
                        FCGUIExtendStatic.DrawTexture(m_RectItem, m_TexItem);
                    }

                    if (GUI.Button(m_RectOK, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        m_nPopupStatus = 2;
                    }
                }
                break;

            case RSGuiPopUp.ePopUpStyle.ePUS_MissionFailed:
                {
                    FCGUIExtendStatic.DrawTexture(m_RectPopup, m_sptTexBg);
                    FCGUIExtendStatic.DrawTexture(m_RectResultInBox.rect, m_sptTexBgInner);
                    FCGUIExtendStatic.DrawTexture(m_RectResultTitle.rect, m_sptTexResultTitle);
                    FCGUIExtendStatic.DrawTexture(m_RectResultBottomText.rect, m_sptTexResultBottomText);
                    FCGUIExtendStatic.DrawTexture(m_RectResultSisterImage.rect, m_sptTexResultSisterImage);
                    
                    GUI.Label(m_RectText, _szText, GlobalData.GetGUIStyle(eGUIStyle.Text1));

                    if (GUI.Button(m_RectOK, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        m_nPopupStatus = 2;
                    }
                }
                break;

            case RSGuiPopUp.ePopUpStyle.ePUS_WaitForSecond:
                {
                    // m_styButton.Normal supplies the spinner frame; there is no button, so only
                    // the timer in LateUpdate closes this style.
                    FCGUIExtendStatic.DrawTexture(m_RectPopup, m_styButton.Normal);
                }
                break;

            case RSGuiPopUp.ePopUpStyle.ePUS_Default:
                {

                    FCGUIExtendStatic.DrawTexture(m_RectPopup, m_sptTexBg);

                    FCGUIExtendStatic.DrawTexture(m_RectPopupInner, m_sptTexBgInner);

                    // In text-button mode the text appears on the button instead of as a label.
                    if (false == m_flagTextBtn)
                    {
                        GUI.Label(m_RectText, _szText, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    }

                    // Without m_flagOk no button is drawn, and LateUpdate's timer closes the
                    // popup.
                    if (true == m_flagOk)
                    {
                        if (m_flagTextBtn)
                        {
                            if (FCGUIExtendStatic.Button(m_RectOK, m_styButton, _szText))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                                m_nPopupStatus = 2;
                            }
                        }
                        else
                        {
                            if (FCGUIExtendStatic.Button(m_RectOK, m_styButton, StringData.GetStringData(StringData.LoginMain_17)))
                            {                                
                               GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

                               //퍼즐 게임 도 팝업메세지가 뜨면서 전환되는데 화면상태 OK후 나오는 애니메이션을 막기 위해서
                               if (null != SingleTon.MyChar.m_pLoginMain)
                               {
                                   SingleTon.MyChar.m_pLoginMain.m_flagAgreeScroll = true;
                               }
                                
                               m_nPopupStatus = 2;

                                // Server-disconnect popups call OnPreLoad right on the click,
                                // before the slide-out finishes.
                                if (m_bIsServerDisconnectPopup)
                                {
                                    SingleTon.MyChar.OnPreLoad();
                                }
                            }
                        }
                    }
                }
                break;
        }

        // The tooltip is drawn inside the popup group, only while shown and only with an item
        // template from SetUpMissionSuccess.
        if (m_flagItemInfoPopup)
        {
            if (m_pItemTemplate != null)
            {
                OnViewItemInfoPopup();
            }
        }

        FCGUIExtendStatic.EndGroup();
        GUI.enabled = false;
    }

	/// <summary>
	/// Draws the current mission's name and one of three text images chosen by
	/// UIManager.m_UIMission.m_nPopupType 1, 2 or 3; any other value or a missing mission template
	/// draws nothing.
	/// </summary>
	private void OnViewMissionPopup()
	{
		if (UIManager.m_UIMission.m_nPopupType == 1)
		{
			MissionTemplate MissionTemplate = GlobalData.GetMissionTemplate(GlobalData.g_wCurMissionId);
			if (MissionTemplate != null)
			{
				GUI.Label(m_RectPopupTitle, MissionTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text22));
				GUI.DrawTexture(m_RectPopupTextImg, m_TexPopupPersuadeText);
			}
		}
		else if (UIManager.m_UIMission.m_nPopupType == 2)
		{
			MissionTemplate MissionTemplate = GlobalData.GetMissionTemplate(GlobalData.g_wCurMissionId);
			if (MissionTemplate != null)
			{
				GUI.Label(m_RectPopupTitle, MissionTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text22));
				GUI.DrawTexture(m_RectPopupTextImg, m_TexPopupThreatText);
			}
		}
		else if (UIManager.m_UIMission.m_nPopupType == 3)
		{
			MissionTemplate MissionTemplate = GlobalData.GetMissionTemplate(GlobalData.g_wCurMissionId);
			if (MissionTemplate != null)
			{
				GUI.Label(m_RectPopupTitle, MissionTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text22));
				GUI.DrawTexture(m_RectPopupTextImg, m_TexPopupDirectText);
			}
		}
	}

	/// <summary>
	/// Draws the item tooltip inside m_RectItemInfoArea; the group clips to that area, so contents
	/// are cut off while it grows or shrinks.
	/// </summary>
	private void OnViewItemInfoPopup()
	{
		GUI.BeginGroup(m_RectItemInfoArea);
		GUI.DrawTexture(m_RectItemInfoBg, m_TexItemInfoPopup);
		GUI.Label(m_RectItemInfoName, m_pItemTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
		// The leading newline puts the level one text line below the name, since both labels share
		// the same rect.
		GUI.Label(m_RectItemInfoLevel, "\nLv. " + m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));

        // Stat lines by item type: 1 uses strings 0 and 1, types 2, 4 and 5 use 2 and 1, types 10
        // and 11 show only string 3; any other type shows just name and level.
        switch (m_pItemTemplate.m_bType)
        {
            case 1:
                GUI.Label(m_RectItemInfoStat1, StringData.GetStringData(StringData.RSGuiPopUp_0), GlobalData.GetGUIStyle(eGUIStyle.Text20));
                GUI.Label(m_RectItemInfoStat2, StringData.GetStringData(StringData.RSGuiPopUp_1), GlobalData.GetGUIStyle(eGUIStyle.Text4));

				break;
			case 2:
			case 4:
			case 5:
                GUI.Label(m_RectItemInfoStat1, StringData.GetStringData(StringData.RSGuiPopUp_2), GlobalData.GetGUIStyle(eGUIStyle.Text20));
                GUI.Label(m_RectItemInfoStat2, StringData.GetStringData(StringData.RSGuiPopUp_1), GlobalData.GetGUIStyle(eGUIStyle.Text4));

				break;
			case 10:
			case 11:
                GUI.Label(m_RectItemInfoStat1, StringData.GetStringData(StringData.RSGuiPopUp_3), GlobalData.GetGUIStyle(eGUIStyle.Text20));

				break;
		}

		GUI.EndGroup();
	}

	/// <summary>
	/// The tooltip area starts collapsed at the point passed as (520, 250) with zero size; the
	/// background inside it is 240 by 160.
	/// </summary>
	private void SetItemInfoPopup()
	{
		m_TexItemInfoPopup = AssetBundleModule.Load("UI/Frame_Bg_alpha", typeof(Texture2D)) as Texture2D;
		m_RectItemInfoArea = new Rect(GlobalData.CalScreenWidth(598 - 78), GlobalData.CalScreenHeight(290 - 40), GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0));
		m_RectItemInfoBg = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(160));
		m_RectItemInfoName = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
		m_RectItemInfoLevel = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
		m_RectItemInfoStat1 = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
		m_RectItemInfoStat2 = new Rect(GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
	}

	/// <summary>
	/// Grow moves x and y up-left and enlarges width and height by 26, 8, 24 and 16 per step, at 40
	/// × deltaTime steps per frame. These are one tenth of the change from collapsed (520, 250, 0,
	/// 0) to expanded (260, 170, 240, 160), so the snap once width reaches CalScreenWidth(240)
	/// lands where ten steps end.
	/// </summary>
	private void OnAnimationItemInfoPopup()
	{
		if (m_flagItemInfoPopupAni1)
		{
			if (m_RectItemInfoArea.width >= GlobalData.CalScreenWidth(240))
			{
				m_RectItemInfoArea.x = GlobalData.CalScreenWidth(598 - 338);
				m_RectItemInfoArea.y = GlobalData.CalScreenHeight(290 - 120);
				m_RectItemInfoArea.width = GlobalData.CalScreenWidth(240);
				m_RectItemInfoArea.height = GlobalData.CalScreenHeight(160);
				m_flagItemInfoPopupAni1 = false;
			}
			else
			{
				m_RectItemInfoArea.x -= GlobalData.CalScreenWidth(26) * Time.deltaTime * 40;
				m_RectItemInfoArea.y -= GlobalData.CalScreenHeight(8) * Time.deltaTime * 40;
				m_RectItemInfoArea.width += GlobalData.CalScreenWidth(24) * Time.deltaTime * 40;
				m_RectItemInfoArea.height += GlobalData.CalScreenHeight(16) * Time.deltaTime * 40;
			}
		}

		// Shrink runs the same steps in reverse until width is 0 or less, then restores the
		// collapsed rect and hides the tooltip.
		if (m_flagItemInfoPopupAni2)
		{
			if (m_RectItemInfoArea.width > GlobalData.CalScreenWidth(0))
			{
				m_RectItemInfoArea.x += GlobalData.CalScreenWidth(26) * Time.deltaTime * 40;
				m_RectItemInfoArea.y += GlobalData.CalScreenHeight(8) * Time.deltaTime * 40;
				m_RectItemInfoArea.width -= GlobalData.CalScreenWidth(24) * Time.deltaTime * 40;
				m_RectItemInfoArea.height -= GlobalData.CalScreenHeight(16) * Time.deltaTime * 40;
			}
			else
			{
				m_RectItemInfoArea.x = GlobalData.CalScreenWidth(598 - 78);
				m_RectItemInfoArea.y = GlobalData.CalScreenHeight(290 - 40);
				m_RectItemInfoArea.width = GlobalData.CalScreenWidth(0);
				m_RectItemInfoArea.height = GlobalData.CalScreenHeight(0);
				m_flagItemInfoPopupAni2 = false;
				m_flagItemInfoPopup = false;
			}
		}
	}

	/// <summary>
	/// Starts the grow once when the pointer enters the item icon and the shrink once when it
	/// leaves, using the ClickOnce latches.
	/// </summary>
	private void MoveItemInfoPopup()
	{
		if (GlobalData.g_SystemInfo.IsPcFlatform())
		{
			// Input.mousePosition counts y from the bottom while GUI rects count from the top,
			// hence Screen.height minus y; the screen point is tested against m_RectItem, which
			// matches the drawn icon once m_RectArea sits at (0, 0).
			if (m_RectItem.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
			{
				m_flagItemInfoPopup = true;

				if (m_flagItemInfoPopupClickOnce1 == false)
				{
					m_flagItemInfoPopupAni1 = true;
					m_flagItemInfoPopupClickOnce1 = true;
					m_flagItemInfoPopupClickOnce2 = false;
					m_flagItemInfoPopupAni2 = false;
				}
			}
			else
			{
				if (m_flagItemInfoPopupClickOnce1 == true && m_flagItemInfoPopupClickOnce2 == false)
				{
					m_flagItemInfoPopupClickOnce2 = true;
					m_flagItemInfoPopupAni2 = true;
					m_flagItemInfoPopupAni1 = false;
					m_flagItemInfoPopupClickOnce1 = false;
				}
			}
		}
		else
		{
			// On touch devices only touch 0 is tested; a touch outside the icon does not close the
			// tooltip, which shrinks only after all touches end.
			if (Input.touchCount > 0)
			{
				if (m_RectItem.Contains(new Vector3(Input.GetTouch(0).position.x, Screen.height - Input.GetTouch(0).position.y, 0)))
				{
					m_flagItemInfoPopup = true;

					if (m_flagItemInfoPopupClickOnce1 == false)
					{
						m_flagItemInfoPopupAni1 = true;
						m_flagItemInfoPopupClickOnce1 = true;
						m_flagItemInfoPopupClickOnce2 = false;
						m_flagItemInfoPopupAni2 = false;
					}
				}
			}
			else
			{
				if (Input.touchCount == 0 && m_flagItemInfoPopupClickOnce1 == true && m_flagItemInfoPopupClickOnce2 == false)
				{
					m_flagItemInfoPopupClickOnce2 = true;
					m_flagItemInfoPopupAni2 = true;
					m_flagItemInfoPopupAni1 = false;
					m_flagItemInfoPopupClickOnce1 = false;
				}
			}
		}
	}

    
    //============================================================================================
    public override void Destroy ()
    {
        // Popup collision is switched off here and in OnDisable, matching OnGUI, which turns it on
        // only while it draws.
        base.Destroy ();
        FCNGUIFactory.Instance.setPopUpCollision(false);
    }

    /// <summary>
    /// Unity calls OnDisable when the object is destroyed too, so DestroyImmediate in LateUpdate
    /// also turns popup collision off.
    /// </summary>
    void OnDisable()
    {

        FCNGUIFactory.Instance.setPopUpCollision(false);
    }

}
