/*
 * Runs the login screen: it builds a scaled layout, loads textures and creates id-keyed widgets
 * through RSGuiManager, then drives sign-in, account creation, terms agreement, world selection
 * and exit. Start restores the saved world id and, when a saved ID and password exist, raises a
 * waiting popup and sets m_flagConnect; the next FixedUpdate then connects to the auth server or
 * calls OnLoginEvent. The agree, world-select and exit popups use the same pattern. Each has an
 * area rect that starts 480 design units above the screen, a phase value (0 sliding in, 1 shown, 2
 * sliding out) and a visibility flag. OnAnimationPopup animates them in FixedUpdate and OnGUI
 * draws them. While a popup is up, OnRSGuiPause and OnRSGuiResume lock and unlock the id-keyed
 * widgets. Any resume starts the game once SingleTon.MyChar.m_flagGameStart is set.
 */
using System;
using System.Collections;
using UnityEngine;

public class LoginMain : FCBaseMonoBehaviour
{

    /// <summary>
    /// States of the account-confirmation panel drawn by OnGUI. With None, OnGUI only re-enables a
    /// disabled GUI and resumes the widgets. With ReallyMakeAccount, OnGUI shows the entered ID and
    /// email with back and confirm buttons. OnNewAccountEvent enters that state, and either button
    /// in OnGUI leaves it.
    /// </summary>
    enum eLoginPopUp
    {
        eLPU_None       = 0,
        eLPU_ReallyMakeAccount = 1,
    }

    /// <summary>
    /// Group rect for the exit popup. Start places its y at scaled -480, fully above an 800x480
    /// design screen. OnAnimationPopup moves y toward 0 and back, and every child rect below is
    /// relative to it.
    /// </summary>
    Rect m_RectExitPopupArea;
    Rect m_RectExitPopupTitle;      //타이틀
    Rect m_RectExitPopup;           //팝업창영역
    Rect m_RectExitText;            //Text영역
    Rect m_RectExitPopupBtn1;       //테두리영역 YES
    Rect m_RectExitPopupBtn2;       //테두리영역 NO
    /// <summary>
    /// Phase of the exit popup: 0 slides it in, 1 holds it open, 2 slides it out. Escape forces 0,
    /// the second exit button sets 2, and the end of the slide-out returns it to 0.
    /// </summary>
    int m_nPopupStatus1 = 0;        //팝업Pop

    //Exit버튼
    Texture2D m_TexExit;
    GUIStyle m_ExistStyle;
    Rect m_RectExit;
    /// <summary>
    /// Set while Escape is held. While it is true, OnGUI disables the rest of the GUI and draws the
    /// exit popup on top, and the world picker shows only its frame. Only the end of the exit
    /// slide-out in OnAnimationPopup clears it.
    /// </summary>
    bool flagBackButtonCheck = false;

    /// <summary>
    /// Registry of widgets addressed by numeric id. Ids used here: 0 background, 1 moving logo, 100
    /// status text, 6 and 7 labels, 30-39 buttons, 40 the save toggle, 200 and 201 ID/password
    /// fields, 202 and 203 character-name fields. Start creates it before any widget.
    /// </summary>
    public RSGuiManager m_pRSGuiMgr;
    /// <summary>
    /// Status label that the connection code overwrites with the connect state and version string.
    /// Start assigns it from the id 100 text prefab.
    /// </summary>
    public RSGuiText m_pGuiTextStatus;
    public FadeInOut m_FadeIn;

    /// <summary>
    /// Whether the typed ID and password are persisted. Start sets it true, OnToggleClick
    /// overwrites it with the toggle state, and OnSaveCheckID writes it to local prefs.
    /// </summary>
    public bool m_flagSaveID = false;
    public string m_szSaveID;
    public string m_szSavePwd;
    public bool m_flagSaveWorldID = false;
    /// <summary>
    /// World id read from prefs key "SaveWorldID". OnViewServerListForm treats a nonzero value as a
    /// remembered world and skips the picker. The world picker's confirm button rewrites it.
    /// </summary>
    public int m_nSaveWorldID;


    /// <summary>
    /// Worlds shown in the picker. OnViewServerListForm replaces this list with the world manager's
    /// list and lays each entry out before the picker draws it.
    /// </summary>
    ArrayList m_pList = new ArrayList();

    /// <summary>
    /// Gates drag scrolling of the agree text in OnDragScrollView. The agree pages set it false
    /// whenever their confirm button is pressed with a required box unchecked.
    /// </summary>
    public bool m_flagAgreeScroll = true;
    Texture2D m_TexPopup;
    Texture2D m_TexCheckBoxOn;
    Texture2D m_TexCheckBoxOff;

    eLoginPopUp _eLPU_Type = eLoginPopUp.eLPU_None;
    /// <summary>
    /// The account fields entered in the new-account form are kept here between OnNewAccountEvent
    /// and the confirmation panel. OnNewAccountPopup uses them to prefill a reopened form, and the
    /// confirm button sends them.
    /// </summary>
    string _szAccountID;
    string _szAccountPass;
    string _szAccountEmail;
    /// <summary>
    /// Owner of the confirmation panel's frame, text rect and two buttons. Start creates it on a
    /// separate GameObject named after this class and initialises it with this object as parent,
    /// before the UIComponents that take it as their manager.
    /// </summary>
    RectManager _RectManager = null;
    UIComponent _LPU_img_frame      = null;
    CRect       _LPU_txt_rectTextData     = null;
    UIComponent _LPU_btn_LeftButton = null;
    UIComponent _LPU_btn_RightButton = null;

    /// <summary>
    /// Runs before Start and sets the global beginner-tooltip flag, so the check is armed before
    /// any login work begins.
    /// </summary>
    void Awake() {
        GlobalData.m_bLoginCheckBeginerToolTip = true;
    }

    /// <summary>
    /// Order matters here. The rects and textures must exist before OnGUI draws, m_pRSGuiMgr before
    /// any CreateGuiObject, m_pGuiTextStatus before FixedUpdate writes connection status, and the
    /// saved world id before the server list is shown. The closing OnRSGuiResume also starts the
    /// game at once if m_flagGameStart is already set.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        // Layout values are given in an 800x480 design space and converted by
        // CalScreenWidth/CalScreenHeight. The y of -480 keeps the popup group hidden until
        // OnAnimationPopup slides it down to 0.
        m_RectExitPopupArea = new Rect((float)GlobalData.CalScreenWidth(0f), (float)GlobalData.CalScreenHeight(-480f), (float)GlobalData.CalScreenWidth(800f), (float)GlobalData.CalScreenHeight(480f));

        m_RectExitPopup = new Rect((float)GlobalData.CalScreenWidth(222f), (float)GlobalData.CalScreenHeight(102f), (float)GlobalData.CalScreenWidth(355f), (float)GlobalData.CalScreenHeight(277f));   //object
        m_RectExitPopupTitle = new Rect((float)GlobalData.CalScreenWidth(385f), (float)GlobalData.CalScreenHeight(113f), (float)GlobalData.CalScreenWidth(150f), (float)GlobalData.CalScreenHeight(25f));
        m_RectExitText = new Rect((float)GlobalData.CalScreenWidth(234f), (float)GlobalData.CalScreenHeight(136f), (float)GlobalData.CalScreenWidth(332f), (float)GlobalData.CalScreenHeight(191f));
        m_RectExitPopupBtn1 = new Rect((float)GlobalData.CalScreenWidth(244), (float)GlobalData.CalScreenHeight(320f), (float)GlobalData.CalScreenWidth(86f), (float)GlobalData.CalScreenHeight(43f));
        m_RectExitPopupBtn2 = new Rect((float)GlobalData.CalScreenWidth(466), (float)GlobalData.CalScreenHeight(320f), (float)GlobalData.CalScreenWidth(86f), (float)GlobalData.CalScreenHeight(43f));

        // The exit button sits in the bottom-left corner, a 64x64 design-unit square. Its texture
        // is loaded next and set as the background of m_ExistStyle, which the activation panel's
        // close button also uses.
        m_RectExit = new Rect(0f, (float)GlobalData.CalScreenHeight(430), (float)GlobalData.CalScreenWidth(64f), (float)GlobalData.CalScreenHeight(64f));

        m_TexExit = (Texture2D)AssetBundleModule.Load("UI/Main_UI/main_button_exit", typeof(Texture2D));

        m_ExistStyle = new GUIStyle();
        m_ExistStyle.normal.background = m_TexExit;
        //캐릭터가 주유되어있는데 로그인시 주유를 시키기 위한 ID체크 flag
        m_flagSaveID = true;

        // The size suffix from GetSizeOfScreenAddTailName selects a texture variant for the
        // current screen size. The same suffixed path feeds the confirmation frame UIComponent
        // below.
        m_TexPopup = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Popup_01" + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));
        m_TexCheckBoxOn = (Texture2D)AssetBundleModule.Load("UI/Login/login_id_check_yes", typeof(Texture2D));
        m_TexCheckBoxOff = (Texture2D)AssetBundleModule.Load("UI/Login/login_id_check", typeof(Texture2D));

        _eLPU_Type = eLoginPopUp.eLPU_None;
        GameObject guiTextArea = new GameObject(typeof(LoginMain).ToString());
        _RectManager = guiTextArea.AddComponent<RectManager>();
        GameObject parentGO = this.gameObject;
        _RectManager.Init(parentGO, false);

        _LPU_img_frame = new UIComponent(
            "_LPU_img_frame",
            UIComponent.UIType.RECT_TEXTURE,
            "UI/Mission/Frame_Popup_01" + StringData.GetSizeOfScreenAddTailName(),
            _RectManager);

        // The text rect is registered by name with zero size. OnGUI later reads the panel geometry
        // back through .rect and rect(), not from these numbers.
        _LPU_txt_rectTextData = _RectManager.RegisterRect(
            "_LPU_txt_rectTextData",
            0.0f, 0.0f, 0.0f, 0.0f);

        _LPU_btn_LeftButton = new UIComponent(
            "_LPU_btn_LeftButton",
            GlobalData.GetGUIStyle(eGUIStyle.Btn1),
            _RectManager);

        _LPU_btn_RightButton = new UIComponent(
            "_LPU_btn_RightButton",
            GlobalData.GetGUIStyle(eGUIStyle.Btn1),
            _RectManager);

        m_TexAgreePopup = (Texture2D)AssetBundleModule.Load("UI/Schedule/schedule_popup" + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));

        m_RectAgreePopupArea = new Rect((float)GlobalData.CalScreenWidth(0f), (float)GlobalData.CalScreenHeight(-480f), (float)GlobalData.CalScreenWidth(800f), (float)GlobalData.CalScreenHeight(480f));

        m_RectAgreePopup = new Rect((float)GlobalData.CalScreenWidth(80f), (float)GlobalData.CalScreenHeight(31f), (float)GlobalData.CalScreenWidth(640f), (float)GlobalData.CalScreenHeight(418f));   //object
        m_RectAgreePopupTitle = new Rect((float)GlobalData.CalScreenWidth(160f), (float)GlobalData.CalScreenHeight(42f), (float)GlobalData.CalScreenWidth(300f), (float)GlobalData.CalScreenHeight(25f));
        // The label is taller than the scroll content. Each agree page overwrites
        // m_RectAgreeScrollView.height every frame with the measured text height, so the scroll
        // range follows the actual text.
        m_RectAgreePopupText = new Rect((float)GlobalData.CalScreenWidth(0f), (float)GlobalData.CalScreenHeight(0f), (float)GlobalData.CalScreenWidth(520f), (float)GlobalData.CalScreenHeight(7850f));
        // Login Agree
        m_RectAgreePopupUseCheckBox = new Rect((float)GlobalData.CalScreenWidth(205f), (float)GlobalData.CalScreenHeight(345f), (float)GlobalData.CalScreenWidth(43f), (float)GlobalData.CalScreenHeight(53f));
        m_RectAgreePopupUseText = new Rect((float)GlobalData.CalScreenWidth(255f), (float)GlobalData.CalScreenHeight(360f), (float)GlobalData.CalScreenWidth(166f), (float)GlobalData.CalScreenHeight(33f));
        m_RectAgreePopup15CheckBox = new Rect((float)GlobalData.CalScreenWidth(430f), (float)GlobalData.CalScreenHeight(345f), (float)GlobalData.CalScreenWidth(43f), (float)GlobalData.CalScreenHeight(53f));
        m_RectAgreePopup15text = new Rect((float)GlobalData.CalScreenWidth(480f), (float)GlobalData.CalScreenHeight(360f), (float)GlobalData.CalScreenWidth(166f), (float)GlobalData.CalScreenHeight(33f));
        //Move Agree
        m_RectAgreePopupCheckBox = new Rect((float)GlobalData.CalScreenWidth(318f), (float)GlobalData.CalScreenHeight(345f), (float)GlobalData.CalScreenWidth(43f), (float)GlobalData.CalScreenHeight(53f));
        m_RectAgreePopupCheckBoxText = new Rect((float)GlobalData.CalScreenWidth(368f), (float)GlobalData.CalScreenHeight(360f), (float)GlobalData.CalScreenWidth(166f), (float)GlobalData.CalScreenHeight(33f));
        //ScrollView
        m_RectAgreeScroll = new Rect((float)GlobalData.CalScreenWidth(143f), (float)GlobalData.CalScreenHeight(91f), (float)GlobalData.CalScreenWidth(540f), (float)GlobalData.CalScreenHeight(250f));
        // Initial scroll content height only. OnViewUseAgree and the other agree pages replace the
        // height with CalcHeight of their own text before BeginScrollView.
        m_RectAgreeScrollView = new Rect(0f, 0f, (float)GlobalData.CalScreenWidth(520f), (float)GlobalData.CalScreenHeight(3850f));
        m_RectAgreePopupBtn1 = new Rect((float)GlobalData.CalScreenWidth(525f), (float)GlobalData.CalScreenHeight(405), (float)GlobalData.CalScreenWidth(66f), (float)GlobalData.CalScreenHeight(33f));       //Yes
        m_RectAgreePopupBtn2 = new Rect((float)GlobalData.CalScreenWidth(600f), (float)GlobalData.CalScreenHeight(405), (float)GlobalData.CalScreenWidth(66f), (float)GlobalData.CalScreenHeight(33f));       //No

        // 로그인 선택창
        m_TexWorldSelectBrother = (Texture2D)AssetBundleModule.Load("UI/Main_Icon", typeof(Texture2D));
        m_TexWorldSelectPopup = (Texture2D)AssetBundleModule.Load("UI/Shop/store_popup_01" + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));
        m_TexShopInnerFrame = (Texture2D)AssetBundleModule.Load("UI/store_popup_03", typeof(Texture2D));
        m_TexWorldListCursor = (Texture2D)AssetBundleModule.Load("UI/Schedule/longbutton_select", typeof(Texture2D));
        m_TexWorldListNotCursor = (Texture2D)AssetBundleModule.Load("UI/Schedule/longbutton_finish", typeof(Texture2D));

        //LoginPopup
        m_RectWorldSelectPopupArea = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(-480f), GlobalData.CalScreenWidth(800f), GlobalData.CalScreenHeight(480f));
        m_RectWorldSelectPopup = new Rect(GlobalData.CalScreenWidth(230f), GlobalData.CalScreenHeight(31f), GlobalData.CalScreenWidth(340f), GlobalData.CalScreenHeight(405f));
        m_RectWorldSelectPopupTitle = new Rect(GlobalData.CalScreenWidth(230f), GlobalData.CalScreenHeight(41f), GlobalData.CalScreenWidth(340f), GlobalData.CalScreenHeight(25f));
        m_RectWorldSelectPopupInnerFrame = new Rect(GlobalData.CalScreenWidth(254f), GlobalData.CalScreenHeight(80f), GlobalData.CalScreenWidth(288f), GlobalData.CalScreenHeight(312f));
        m_RectWorldSelectPopupScroll = new Rect(GlobalData.CalScreenWidth(258f), GlobalData.CalScreenHeight(83f), GlobalData.CalScreenWidth(298f), GlobalData.CalScreenHeight(305f));
        // m_RectWorldSelectBtn is laid out but not drawn in the shown code. The picker's confirm
        // action uses m_RectWorldCloseBtn.
        m_RectWorldSelectBtn = new Rect(GlobalData.CalScreenWidth(370f), GlobalData.CalScreenHeight(395f), GlobalData.CalScreenWidth(76f), GlobalData.CalScreenHeight(33f));
        m_RectWorldCloseBtn = new Rect(GlobalData.CalScreenWidth(460f), GlobalData.CalScreenHeight(395), GlobalData.CalScreenWidth(76f), GlobalData.CalScreenHeight(33f));

        // Game mode 1 is the mode that OnButtonClick, OnPingReq and AuthServerConnect check.
        // AuthServerConnect later sets the second argument to 1 when it connects and 2 when the
        // connection fails, and this call resets it to 0.
        SingleTon.MyChar.SetGuiMode(1, gameObject);
        GlobalData.OnChangeGameMode(1, 0);

        // Fade object started at 0. OnGUI calls Fade(0.8f) on it last in every accepted GUI event.
        m_FadeIn = new FadeInOut();
        m_FadeIn.Init(0);

        m_pRSGuiMgr = new RSGuiManager(gameObject);

        GlobalData.g_NoticeMgr = new NoticeMgr();

        //Login UI BG
        GameObject pGuiObject = m_pRSGuiMgr.CreateGuiObject(0, gameObject, "UIBG", new Vector3(0.0f, 0.0f, -1f));
        RSGuiBG pRSGuiBG = pGuiObject.AddComponent<RSGuiBG>();
        pRSGuiBG.SetUpInfo(0, gameObject, (Texture)AssetBundleModule.Load("UI/Login/login_background", typeof(Texture)), new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth(800f), GlobalData.CalScreenHeight(480f)));

        //BI
        pGuiObject = m_pRSGuiMgr.CreateGuiObject(1, gameObject, "BiTopBg", new Vector3(0.22f, 1.1f, 0.0f));
        pRSGuiBG = pGuiObject.AddComponent<RSGuiBG>();

        pRSGuiBG.SetUpInfo(1, gameObject, (Texture)AssetBundleModule.Load("UI/Login/login_bi_top" + StringData.GetLocalizedFilePostFix(), typeof(Texture)), new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth(400f), GlobalData.CalScreenHeight(200f)));

        // The status text is instantiated from a prefab and registered at id 100. SetUpInfo runs
        // only when the prefab carries an RSGuiText, but m_pGuiTextStatus is assigned either way.
        GameObject pStatusText = ( GameObject )GameObject.Instantiate( (GameObject)AssetBundleModule.Load( "UI/RSGuiTextPrefab", typeof( GameObject ) ) );
        pStatusText.name = "StatusText";
        RSGuiText pRSGuiText = pStatusText.GetComponent<RSGuiText>();
        m_pRSGuiMgr.AddRSGuiObject( 100, pStatusText );
        pStatusText.transform.position = new Vector3(0.42f, 0.1f, 0);

        if( pRSGuiText != null )
        {
            pRSGuiText.SetUpInfo(100, gameObject, StringData.GetStringData(StringData.LoginMain_0, GlobalData.g_szVersion.ToString()), null);
        }
        m_pGuiTextStatus = pRSGuiText;

        // These rects and the id/password image are registered in the shared CommonUIRectManager
        // under the group "LoginMainUI" with zero size, and are later read through their .rect
        // values.
        m_compIDPWD = new UIComponent("LoginMainUI", "m_compIDPWD", UIComponent.UIType.RECT_TEXTURE, "UI/Login/login_IDPS", UIManager.CommonUIRectManager);
        m_rectLogin = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectLogin", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rectNewAccount = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectNewAccount", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rectIDPWD = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectIDPWD", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rectCheckIDPWD = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectCheckIDPWD", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rectFindIDPWD = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectFindIDPWD", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rectTextID = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectTextID", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rectTextPWD = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectTextPWD", 0.0f, 0.0f, 0.0f, 0.0f);


        {
            // Activation-code panel geometry. Clearing both flags makes OnGUI start on the gplus
            // login button path, not the activation panel.
            m_rectActivateCode_BackGround = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectActivateCode_BackGround", 0.0f, 0.0f, 0.0f, 0.0f);
            m_rectActivateCode_InnerBackGround = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectActivateCode_InnerBackGround", 0.0f, 0.0f, 0.0f, 0.0f);
            m_rectActivateCode_TopExplainText = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectActivateCode_TopExplainText", 0.0f, 0.0f, 0.0f, 0.0f);
            m_rectActivateCode_InputTitle = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectActivateCode_InputTitle", 0.0f, 0.0f, 0.0f, 0.0f);
            m_rectActivateCode_InputArea = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectActivateCode_InputArea", 0.0f, 0.0f, 0.0f, 0.0f);
            m_rectActivateCode_Button = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectActivateCode_Button", 0.0f, 0.0f, 0.0f, 0.0f);
            m_rectActivateCode_EXITButton = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectActivateCode_EXITButton", 0.0f, 0.0f, 0.0f, 0.0f);
            m_rectActivateCode_BottomExplainText = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectActivateCode_BottomExplainText", 0.0f, 0.0f, 0.0f, 0.0f);
            m_flagActivateCodeView = false;
            m_flagGPlusLoginOK = false;
        }
        m_rectGplusLoginButton = UIManager.CommonUIRectManager.RegisterRect("LoginMainUI", "m_rectGplusLoginButton", 0.0f, 0.0f, 0.0f, 0.0f);
        m_styGPlusButton = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Ach_Are_Com_Cui_Mes_Sho_Bro_Opt, "glogin_Button_S", "glogin_Button_S_effect");

        // The world id must be loaded before OnViewServerListForm compares it. The resume makes
        // sure the freshly created widgets are not paused.
        OnLoadWorldID();
        OnViewLoginForm();
        OnRSGuiResume();

        GlobalData.g_flagGUIEnabled = true;
        
        // Auto sign-in. It requires the saved flag to be above 0 and both stored strings to be
        // non-null and non-empty. The strings are only checked here, not sent. The waiting popup
        // is kept at height 50, the widgets are paused, and m_flagConnect hands the connection to
        // the next FixedUpdate.
        string szID = GlobalData.g_LocalFile.LoadPrefsforString("szSaveID");
        string szPwd = GlobalData.g_LocalFile.LoadPrefsforString("szSavePwd");

        if( GlobalData.g_LocalFile.LoadPrefsforint("flagSaveID") > 0 && szID != null && szID.Length > 0 && szPwd != null && szPwd.Length > 0 )
        {
            Debug.Log("GlobalData.g_LocalFile.LoadPrefsforint(flagSaveID) : " + GlobalData.g_LocalFile.LoadPrefsforint("flagSaveID"));

             OnPopUpMessageHeight( StringData.GetStringData(StringData.LoginMain_6), 50f );
             OnRSGuiPause();
             m_flagConnect = true;
        }
    }


    #region OnRSGui Event
    /// <summary>
    /// Callback named in RSGuiNewAccount.SetUpInfo as "OnNewAccountEvent". If the version check has
    /// not passed, it only shows a message. On OK it stores the fields, switches OnGUI to the
    /// confirmation panel, resets the agree phase to 0 and pauses the widgets. On cancel it
    /// resumes, sets phase 2 so a shown agree popup slides out, and clears the new-account flag.
    /// </summary>
    public void OnNewAccountEvent( RSGuiNewAccount pNewAccount)
    {
        GlobalData.g_flagGUIEnabled = true;

        if (!SingleTon.MyChar.m_flagVersionCheck)
        {
            SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.LoginMain_1), true);
            return;
        }

        bool new_flagOK = pNewAccount.m_flagOk;
        if( new_flagOK ) {
            string szNewID = pNewAccount.m_szID;
            string szNewPwd = pNewAccount.m_szPwd;
            string szNewEMail = pNewAccount.m_szEMail;
            _szAccountID = szNewID;
            _szAccountPass = szNewPwd;
            _szAccountEmail = szNewEMail;
            _eLPU_Type = eLoginPopUp.eLPU_ReallyMakeAccount;
            m_nAgreePopupStatus = 0;
            OnRSGuiPause();
        }
        else {
            UnityEngine.GUI.enabled = true;
            OnRSGuiResume();
            //플래그를 다시 원상 회귀.
            m_nAgreePopupStatus = 2;
            SingleTon.MyChar.m_flagNewAccount = false;
        }
    }

    /// <summary>
    /// Saving happens only if fields 200 and 201 both exist. If either is missing, the early return
    /// skips OnSaveCheckID and nothing is persisted. When unchecked, only the flag 0 is written and
    /// the previously stored strings stay in prefs.
    /// </summary>
    public void OnToggleClick( RSGuiToggle pToggleButton )
    {
        // 체크 값이 꺼져있을 경우 ID저장 안함.
        m_flagSaveID = pToggleButton.m_flagCheck;
        if( m_flagSaveID )
        {
            // ID입력
            GameObject pGuiObject = m_pRSGuiMgr.GetRSGuiObject( 200 );
            if( pGuiObject == null ) { return; }

            RSGuiTextField pRSGuiTextField = pGuiObject.GetComponent<RSGuiTextField>();
            m_szSaveID = pRSGuiTextField.m_szText;

            // Pass 입력
            pGuiObject = m_pRSGuiMgr.GetRSGuiObject( 201 );
            if( pGuiObject == null ) { return; }

            pRSGuiTextField = pGuiObject.GetComponent<RSGuiTextField>();
            m_szSavePwd = pRSGuiTextField.m_szText;
        }
        OnSaveCheckID();    // 체크박스 값 저장
    }

    // 로그인 버튼 이벤트 발생시.
    public void OnLoginEvent()
    {
        Debug.Log("OnLoginEvent");
        RSGuiPopUp pRSGuiPopup = (RSGuiPopUp)GameObject.FindObjectOfType(typeof(RSGuiPopUp));
        if (pRSGuiPopup != null && !SingleTon.MyChar.m_flagVersionCheck) return;

        //디버그시 안탐.
        if (!SingleTon.MyChar.m_flagVersionCheck)
        {
            OnPopUpMessage(StringData.GetStringData(StringData.LoginMain_1));
            return;
        }

        if(SingleTon.MyChar.m_pLoginMain.m_strGPlusSID != "")
        {
            Debug.Log("OnLoginReqGPlus");
            OnRSGuiPause();
            OnLoginReqGPlus(SingleTon.MyChar.m_pLoginMain.m_strGPlusSID);
        }
    }
    #endregion

    #region OnClickEvent
    #region AgreePopup
    /// <summary>
    /// Opens the agree popup from a clean state: scroll at top and all three checkboxes cleared.
    /// Callers set m_nAgreePopupType right after to pick the page. The slide-in starts from
    /// whatever m_nAgreePopupStatus currently holds.
    /// </summary>
    public void OnDisplayAgree()
    {
        m_PosAgreeScrollView = new Vector2(0.0f, 0.0f);

        m_flagAgreePopup = true;

        m_flagUse = false;
        m_flag15 = false;
        m_flagCheckBox = false;

        SingleTon.MyChar.OnClosePopupMessage();
    }

    /// <summary>
    /// The popup search runs once at entry, so a popup raised by the branches below does not change
    /// the final switch. Id 123 opens an external page through Application.OpenURL, id 31 is login
    /// and id 35 is account creation.
    /// </summary>
    public void OnMouseUpEvent( RSGuiButton pButton )
    {
        RSGuiPopUp pRSGuiPopupFinder = (RSGuiPopUp)GameObject.FindObjectOfType( typeof( RSGuiPopUp ) );

        if( pButton.m_wID == 123 )
        {
            Application.OpenURL("http://account.example/mobile/findidnpw.php");
        }
        #region Login
        if( pButton.m_wID == 31 )
        {
            // After a login acknowledgement, the login button opens the agree popup as type 1,
            // which OnViewAgreePopup turns into the combined page 3 on its first draw.
            if( m_flagLoginAck )
            {
                #region original Login
                OnDisplayAgree();
                m_nAgreePopupType = 1;
                return;
                #endregion Original Login
            }
            else
            {
                // 1. 로그인 할 때 입력값 확인
                // 1-1. ID
                string szTextID = string.Empty;
                GameObject pGameObjectID = m_pRSGuiMgr.GetRSGuiObject( 200 );
                if( pGameObjectID )
                {
                    RSGuiTextField pRSGuiTextField = pGameObjectID.GetComponent<RSGuiTextField>();
                    szTextID = pRSGuiTextField.m_szText;
                }

                // 1-2. PW
                string szTextPW = string.Empty;
                GameObject pGameObjectPW = m_pRSGuiMgr.GetRSGuiObject( 201 );
                if( pGameObjectPW )
                {
                    RSGuiTextField pRSGuiTextField = pGameObjectPW.GetComponent<RSGuiTextField>();
                    szTextPW = pRSGuiTextField.m_szText;
                }

                // 2. 입력된 ID와 PW가 둘 중에 하나라도 String.Empty이면 경고창
                if( szTextID == string.Empty || szTextPW == string.Empty )
                {
                    SingleTon.MyChar.OnPopupMessage( StringData.GetStringData(StringData.LoginMain_5) );
                    return;
                }

                // 로그인 신호 한번.
                if (m_flagSendLogin) return;

                // The button does not connect directly. It shows the waiting popup, pauses the
                // widgets and sets m_flagConnect, and FixedUpdate connects or calls OnLoginEvent.
                OnPopUpMessageHeight( StringData.GetStringData(StringData.LoginMain_6), 50f );
                OnRSGuiPause();
                m_flagConnect = true;
                return;
            }
        }
        #endregion
        //Make Account
        if( pButton.m_wID == 35 )
        {
            // 로그인 대기중인 경우, OnClick를 무시.
            if( m_flagSendLogin ) return;

            // With an auth connection, an unverified version shows a message unless a popup is
            // already open. A verified version opens the agree popup at page 0. Without a
            // connection, a successful connect only marks m_flagNewAccount and falls through, so
            // the button must be pressed again to reach the agree popup.
            if( SingleTon.MyChar.m_flagAuthServerConnect )
            {
                if( !SingleTon.MyChar.m_flagVersionCheck )
                {
                    if (null != pRSGuiPopupFinder) return;
                    OnPopUpMessage( StringData.GetStringData(StringData.LoginMain_1) );
                }
                else
                {
                    OnDisplayAgree();
                    m_nAgreePopupType = 0;
                }
            }
            else
            {
                if (!AuthServerConnect())
                {
                    // On a failed connect, the status label is overwritten before the message
                    // popup, and the method returns before the final switch.
                    m_pGuiTextStatus.m_pGuiText.text = "\t\tYou Cann't Connect To Server\n\t\t\t\t" + GlobalData.g_szVersion;
                    OnPopUpMessage( StringData.GetStringData(StringData.LoginMain_7) );
                    return;
                }
                SingleTon.MyChar.m_flagNewAccount = true;
            }
        }

        // This switch runs only when no popup existed at entry. Ids 30 and 33 open a popup with
        // empty text. Ids 35 and 123 match no case.
        if( pRSGuiPopupFinder == null )
        {
            string szMessage = StringData.GetStringData(StringData.LoginMain_8);

            switch( pButton.m_wID )
            {
                case 30:
                    szMessage = string.Empty;
                    OnPopUpMessage( szMessage );
                    break;
                case 31:
                    // text false는 LoginReq에서 처리함.
                    OnPopUpMessage( szMessage );
                    break;
                case 33:
                    szMessage = string.Empty;
                    OnPopUpMessage( szMessage );
                    break;
            }
        }
    }
    #endregion

    /// <summary>
    /// Handler registered by name on the character button 37. The cases act only in the game mode
    /// they expect: 1 for 36, 3 for 37 and 38. In any other mode the click does nothing.
    /// </summary>
    public void OnButtonClick( RSGuiButton pButton )
    {
        switch( pButton.m_wID )
        {
            case 36:
            {
                if(GlobalData.gGameMode == 1)
                {
                    // Requests the game server of the global world id with server id 0, the same
                    // call the world picker makes.
                    OnGameServerInfoReq( GlobalData.g_bWorldID, 0);
                }
            }
            break;
            case 37:
            {
                if(GlobalData.gGameMode == 3)
                {
                    GameObject pGuiObject = m_pRSGuiMgr.GetRSGuiObject( 202 );
                    if( pGuiObject == null ) break;

                    RSGuiTextField pRSGuiTextField = pGuiObject.GetComponent<RSGuiTextField>();
                    string szName = pRSGuiTextField.m_szText;

                    pGuiObject = m_pRSGuiMgr.GetRSGuiObject( 203 );
                    if( pGuiObject == null ) break;

                    pRSGuiTextField = pGuiObject.GetComponent<RSGuiTextField>();
                    string szCloseName = pRSGuiTextField.m_szText;
                    // Name length is checked in bytes of Encoding.Default, which depends on the
                    // runtime. With a UTF-8 default, six three-byte characters give 18 and pass,
                    // while seven give 21 and are rejected.
                    int	nByte1	=	System.Text.Encoding.Default.GetByteCount( szName );
                    int	nByte2	=	System.Text.Encoding.Default.GetByteCount( szCloseName );

                    if( nByte1 > 18 || nByte2 > 18 )
                    {
                        OnPopUpMessage( StringData.GetStringData(StringData.LoginMain_9) );
                        break;
                    }
                    else if( nByte1 < 1 || nByte2 < 1 )
                    {
                        OnPopUpMessage( StringData.GetStringData(StringData.LoginMain_10) );
                        break;
                    }
                    // The second field (203) is passed before the first (202). On success
                    // m_flagMakeName is cleared.
                    SingleTon.MyChar.SendCS_MY_NEWCHAR_REQ(1, szCloseName, szName );
                    GlobalData.m_flagMakeName = false;
                }
            }
            break;
            case 38:
            {
                if( GlobalData.gGameMode == 3 )
                {
                        // GetChoise(0) may return null, and then no character info is requested.
                        BrotherObjectInfo pObject = SingleTon.MyChar.m_BrotherObjectMgr.GetChoise( 0 );
                        if (null == pObject) break;

                        SingleTon.MyChar.SendCS_MY_CHARINFO_REQ(pObject.m_dwObjectID);
                }
            }
            break;
        }
    }
    #region OpenGUI
    public void OnViewLoginForm()
    {
    }

    /// <summary>
    /// Switches from the login form to the world list. It destroys the login widgets, including
    /// fields 200 and 201, and lays out the worlds in the picker. Then it either shows the picker
    /// or, with a remembered world, requests that world's game server directly. The byte argument
    /// chooses the picker title.
    /// </summary>
    public void OnViewServerListForm( byte bExistNotServerSelectCashItem )
    {
        m_bExistNotServerSelectCashItem = bExistNotServerSelectCashItem;

        GameObject pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject( 5 );
        if( pGuiObject != null )
        {
            GameObject.Destroy( pGuiObject );
        }

        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject( 31 );
        if( pGuiObject != null )
        {
            GameObject.Destroy( pGuiObject );
        }

        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject( 35 );
        if( pGuiObject != null )
        {
            GameObject.Destroy( pGuiObject );
        }

        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject( 37 );
        if( pGuiObject != null )
        {
            GameObject.Destroy( pGuiObject );
        }

        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject( 38 );
        if( pGuiObject != null )
        {
            GameObject.Destroy( pGuiObject );
        }

        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject( 40 );
        if( pGuiObject != null )
        {
            GameObject.Destroy( pGuiObject );
        }

        // ID저장
        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject( 200 );
        if( pGuiObject != null )
        {
            GameObject.Destroy( pGuiObject );
        }

        // PassWord저장
        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject( 201 );
        if( pGuiObject != null )
        {
            GameObject.Destroy( pGuiObject );
        }



        m_pList = SingleTon.MyChar.m_WorldMgr.GetList();


        float fY = 0.0f;
        // Online worlds (status 1) come first and offline ones (0) follow, each row 76 design
        // units lower. For example, A online, B offline, C online gives A at 0, C at 76 and B at
        // 152, with a scroll content height of 228.
        for( int i = 0 ; i < m_pList.Count ; i++ )
        {
            World pWorld = ( World )m_pList[i];
            if( pWorld.m_bOnLineStatus == 1 )
            {
                pWorld.SetUIData( fY );
                fY += 76f;
            }
            // The saved id is cast to byte before comparing, so the remembered world is matched on
            // its low eight bits. If nothing matches, m_pCurWorld keeps its previous value.
            if( pWorld.m_bWorldID == (byte)m_nSaveWorldID )
            {
                m_pCurWorld = pWorld;
            }
        }

        for( int i = 0 ; i < m_pList.Count ; i++ )
        {
            World pWorld = ( World )m_pList[i];
            if( pWorld.m_bOnLineStatus == 0 )
            {
                pWorld.SetUIData( fY );
                fY += 76f;
            }
        }
        m_RectWorldSelectPopupScrollView = new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth(280f), GlobalData.CalScreenHeight(fY));

        // The picker flag is set before OnPopUpClose, whose resume could start the game scene.
        // OnAnimationPopup pauses the widgets again on the next tick while the picker is up.
        m_flagWorldSelectPopup = true;
        OnPopUpClose();

        // With a remembered world, the picker is hidden straight away and a kept waiting popup of
        // height 50 is attached while the game server request goes out. Nothing is animated out.
        if( m_nSaveWorldID != 0 )
        {
            Debug.Log("m_nSaveWorldID : " + m_nSaveWorldID);
            m_flagWorldSelectPopup = false;

            GameObject newLoginPopUp = UnityEngine.GameObject.Find( "LoginPopup" );
            if( newLoginPopUp == null )
            {
                newLoginPopUp = new GameObject( "LoginPopUp" );
            }
            RSGuiPopUp pRSGuiPopUp = newLoginPopUp.AddComponent<RSGuiPopUp>();
            pRSGuiPopUp.SetUpInfo( 3, gameObject, StringData.GetStringData(StringData.CharacterObject_21), false );
            pRSGuiPopUp.SetKeep( true );
            pRSGuiPopUp.SetHeight( 50f );
            OnGameServerInfoReq( ( byte )m_nSaveWorldID, 0 );
        }
    }
    /// <summary>
    /// Draws the world picker inside its sliding group. While the exit popup is active, only the
    /// frame is drawn. Rows for offline worlds can be clicked but are never selected, and they get
    /// the finished overlay.
    /// </summary>
    public void OnViewWorldSelectPopup()
    {
        GUI.enabled = true;
        GUI.BeginGroup( m_RectWorldSelectPopupArea );

        GUI.DrawTexture( m_RectWorldSelectPopup, ( Texture )m_TexWorldSelectPopup );
        if (!flagBackButtonCheck)
        {
            if (m_bExistNotServerSelectCashItem == 0)
            {
                GUI.Label(m_RectWorldSelectPopupTitle, StringData.GetStringData(StringData.LoginMain_11), GlobalData.GetGUIStyle(eGUIStyle.Text1));
            }
            else
            {
                GUI.Label(m_RectWorldSelectPopupTitle, StringData.GetStringData(StringData.LoginMain_12), GlobalData.GetGUIStyle(eGUIStyle.Text48));
            }
            GUI.DrawTexture(m_RectWorldSelectPopupInnerFrame, ( Texture )m_TexShopInnerFrame );

            m_PosWorldSelectPopupScroll = GUI.BeginScrollView(m_RectWorldSelectPopupScroll, m_PosWorldSelectPopupScroll, m_RectWorldSelectPopupScrollView );
            for( int i = 0 ; i < m_pList.Count ; i++ )
            {
                World pWorld = ( World )m_pList[i];

                // GUI.Button runs first, so the row is always drawn and handled. The && only stops
                // offline rows from becoming the selection or playing the sound.
                if( GUI.Button(pWorld.m_RectWorldSelectList, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.Menu1)) && pWorld.m_bOnLineStatus == 1 )
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
                    m_pCurWorld = pWorld;
                }
                if( m_pCurWorld != null && m_pCurWorld.m_bWorldID == pWorld.m_bWorldID )
                {
                    GUI.DrawTexture( m_pCurWorld.m_RectWorldSelectList, ( Texture )m_TexWorldListCursor );
                }
                if( pWorld.m_bOnLineStatus == 0 )
                {
                    GUI.DrawTexture( pWorld.m_RectWorldSelectList, ( Texture )m_TexWorldListNotCursor );
                }

                GUI.Label(pWorld.m_RectWorldName, pWorld.m_szWorldName, GlobalData.GetGUIStyle(eGUIStyle.Text10));
                GUI.Label(pWorld.m_RectWorldStatus, pWorld.m_szOnLineStatus, GlobalData.GetGUIStyle(eGUIStyle.Text46));
            }
            GUI.EndScrollView();

            // The confirm action needs an online selection. It saves the world id to prefs, hides
            // the picker directly without the slide-out, attaches a kept waiting popup and
            // requests the selected world's game server.
            if( GUI.Button( m_RectWorldCloseBtn, StringData.GetStringData(StringData.LoginMain_13), GlobalData.GetGUIStyle(eGUIStyle.Btn1) ) && m_pCurWorld != null && m_pCurWorld.m_bOnLineStatus == 1 )
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
                m_nSaveWorldID = m_pCurWorld.m_bWorldID;
                OnSaveWorldID();

                m_flagWorldSelectPopup = false;

                GameObject newLoginPopUp = UnityEngine.GameObject.Find( "LoginPopup" );
                if( newLoginPopUp == null )
                {
                    newLoginPopUp = new GameObject( "LoginPopUp" );
                }
                RSGuiPopUp pRSGuiPopUp = newLoginPopUp.AddComponent<RSGuiPopUp>();
                pRSGuiPopUp.SetUpInfo( 3, gameObject, StringData.GetStringData(StringData.CharacterObject_21), false );
                pRSGuiPopUp.SetKeep( true );
                pRSGuiPopUp.SetHeight( 50f );
                OnGameServerInfoReq( m_pCurWorld.m_bWorldID, 0 );
            }
        }
        GUI.EndGroup();
    }

    #region new Account Popup
    /// <summary>
    /// Creates the new-account form only if none exists. The form reports back through the callback
    /// name "OnNewAccountEvent", is prefilled from the last entered fields and starts at zero
    /// scale. Every call sets the agree phase to 2, so a shown agree popup slides out.
    /// </summary>
    public void OnNewAccountPopup()
    {
        RSGuiNewAccount pRSGuiNewAccount = (RSGuiNewAccount)GameObject.FindObjectOfType(typeof(RSGuiNewAccount));
        if (pRSGuiNewAccount == null)
        {
            GameObject newAccountPopUp = new GameObject("NewAccountPopUp");
            Texture loginPopuBackGroundTexture = (Texture)AssetBundleModule.Load("UI/Login/login_popup", typeof(Texture));
            pRSGuiNewAccount = newAccountPopUp.AddComponent<RSGuiNewAccount>();
            pRSGuiNewAccount.SetUpInfo(5, gameObject, "OnNewAccountEvent", loginPopuBackGroundTexture, GlobalData.CalScreenWidth(322f), GlobalData.CalScreenHeight(191f));
            newAccountPopUp.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            newAccountPopUp.transform.position = new Vector3(0.25f, 0.25f, 3f);
            if (_szAccountID != null) {
                pRSGuiNewAccount.m_szID = _szAccountID;
            }
            if (_szAccountPass != null) {
                pRSGuiNewAccount.m_szPwd = _szAccountPass;
            }
            if (_szAccountEmail != null) {
                pRSGuiNewAccount.m_szEMail = _szAccountEmail;
            }
            OnRSGuiPause();
        }
        m_nAgreePopupStatus = 2;
    }

    #endregion
    #region Agree
    /// <summary>
    /// Page dispatcher. Page 0 is the use terms, page 2 the individual terms, page 3 the combined
    /// terms. Page 1 is rewritten to 3 and draws nothing on that frame. The background frame is
    /// drawn for every type.
    /// </summary>
    public void OnViewAgreePopup()
    {
        GUI.enabled = true;
        GUI.BeginGroup(m_RectAgreePopupArea);
        GUI.DrawTexture(m_RectAgreePopup, (Texture)m_TexAgreePopup);

        switch (m_nAgreePopupType)
        {
            case 0: OnViewUseAgree(); break;
            case 1: m_nAgreePopupType = 3; break;
            case 2: OnViewInvidiualAgree(); break;
            case 3: OnViewUsenInvidiualAgree(); break;
        }
        GUI.EndGroup();    
    }

    /// <summary>
    /// Each frame the content height is measured for the terms text at the scroll view's width with
    /// Text20, so the scroll range matches the text. Confirm checks the use box first, then the
    /// second box, and only with both set moves to page 2 with the single checkbox cleared and the
    /// scroll at top.
    /// </summary>
    void OnViewUseAgree()
    {
        GUIContent content = new GUIContent(GlobalData.g_szAgreeText);
        float contentHeight = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcHeight(content, m_RectAgreeScrollView.width);
        m_RectAgreeScrollView.height = contentHeight;
        GUI.Label(m_RectAgreePopupTitle, StringData.GetStringData(StringData.LoginMain_14), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        m_PosAgreeScrollView = GUI.BeginScrollView(m_RectAgreeScroll, m_PosAgreeScrollView, m_RectAgreeScrollView);
        GUI.Label(m_RectAgreePopupText, GlobalData.g_szAgreeText, GlobalData.GetGUIStyle(eGUIStyle.Text20));
        GUI.EndScrollView();

        GUI.Label(m_RectAgreePopupUseText, StringData.GetStringData(StringData.LoginMain_15), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        GUI.Label(m_RectAgreePopup15text, StringData.GetStringData(StringData.LoginMain_16), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        // The shared checkbox style always draws the off texture. A set box is shown by drawing
        // the on texture over the button afterwards.
        m_GUIStyle1.normal.background = m_TexCheckBoxOff;
        if (GUI.Button(m_RectAgreePopupUseCheckBox, string.Empty, m_GUIStyle1))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_flagUse = !m_flagUse;
        }
        if (GUI.Button(m_RectAgreePopup15CheckBox, string.Empty, m_GUIStyle1))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_flag15 = !m_flag15;
        }
        if (m_flagUse)
        {
            GUI.DrawTexture(m_RectAgreePopupUseCheckBox, (Texture)m_TexCheckBoxOn);
        }
        if (m_flag15)
        {
            GUI.DrawTexture(m_RectAgreePopup15CheckBox, (Texture)m_TexCheckBoxOn);
        }

        if (GUI.Button(m_RectAgreePopupBtn1, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            if( !m_flagUse )
            {
                m_flagAgreeScroll = false;
                SingleTon.MyChar.OnPopupMessage( StringData.GetStringData(StringData.LoginMain_18) );
            }
            else if( !m_flag15 )
            {
                SingleTon.MyChar.OnPopupMessage( StringData.GetStringData(StringData.LoginMain_19) );
                m_flagAgreeScroll = false;
            }
            else
            {
                m_nAgreePopupType = 2;
                m_flagCheckBox = false;
                m_PosAgreeScrollView = new Vector2(0.0f, 0.0f);
            }
        }
        // Cancel slides the agree popup out through phase 2 and drops the new-account request
        // flag. The terms pages are left without sending anything.
        if( GUI.Button( m_RectAgreePopupBtn2, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1) ) )
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
            m_nAgreePopupStatus = 2;
            SingleTon.MyChar.m_flagNewAccount = false;
        }
    }
    void OnViewMoveAgree()
    {
        GUIContent content = new GUIContent(GlobalData.g_szAgree2Text);
        float contentHeight = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcHeight(content, m_RectAgreeScrollView.width);
        m_RectAgreeScrollView.height = contentHeight;
        GUI.Label(m_RectAgreePopupTitle, StringData.GetStringData(StringData.LoginMain_21), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        m_PosAgreeScrollView = GUI.BeginScrollView(m_RectAgreeScroll, m_PosAgreeScrollView, m_RectAgreeScrollView);

        GUI.Label(m_RectAgreePopupText, GlobalData.g_szAgree2Text, GlobalData.GetGUIStyle(eGUIStyle.Text20));
        GUI.EndScrollView();

        GUI.Label(m_RectAgreePopupCheckBoxText, StringData.GetStringData(StringData.LoginMain_22), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        m_GUIStyle1.normal.background = m_TexCheckBoxOff;
        if (GUI.Button(m_RectAgreePopupCheckBox, string.Empty, m_GUIStyle1))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_flagCheckBox = !m_flagCheckBox;
        }
        if (m_flagCheckBox)
        {
            GUI.DrawTexture(m_RectAgreePopupCheckBox, (Texture)m_TexCheckBoxOn);
        }

        if( GUI.Button(m_RectAgreePopupBtn1, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)) )
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
            if( !m_flagCheckBox )
            {
                m_flagAgreeScroll = false;
                SingleTon.MyChar.OnPopupMessage( StringData.GetStringData(StringData.LoginMain_23) );
            }
            else
            {
                m_nAgreePopupType = 3;
                m_flagUse = false;
                m_flag15 = false;
                m_flagCheckBox = false;
                m_PosAgreeScrollView = new Vector2(0.0f, 0.0f);
            }
        }
        if( GUI.Button(m_RectAgreePopupBtn2, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)) )
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
            m_nAgreePopupStatus = 2;
            SingleTon.MyChar.m_flagNewAccount = false;
        }
    }
    /// <summary>
    /// The last step of the account path. Confirm needs its single box checked, then opens the
    /// new-account form, which also sets phase 2 so the agree popup slides away. Cancel behaves as
    /// on page 0.
    /// </summary>
    void OnViewInvidiualAgree()
    {
        GUIContent content = new GUIContent(GlobalData.g_szAgree3Text);
        float contentHeight = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcHeight(content, m_RectAgreeScrollView.width);
        m_RectAgreeScrollView.height = contentHeight;
        GUI.Label(m_RectAgreePopupTitle, StringData.GetStringData(StringData.LoginMain_24), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        m_PosAgreeScrollView = GUI.BeginScrollView(m_RectAgreeScroll, m_PosAgreeScrollView, m_RectAgreeScrollView);
        GUI.Label(m_RectAgreePopupText, GlobalData.g_szAgree3Text, GlobalData.GetGUIStyle(eGUIStyle.Text20));
        GUI.EndScrollView();

        GUI.Label(m_RectAgreePopupCheckBoxText, StringData.GetStringData(StringData.LoginMain_25), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        m_GUIStyle1.normal.background = m_TexCheckBoxOff;
        if (GUI.Button(m_RectAgreePopupCheckBox, string.Empty, m_GUIStyle1))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_flagCheckBox = !m_flagCheckBox;
        }
        if (m_flagCheckBox)
        {
            GUI.DrawTexture(m_RectAgreePopupCheckBox, (Texture)m_TexCheckBoxOn);
        }

        if( GUI.Button(m_RectAgreePopupBtn1, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)) )
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
            if( !m_flagCheckBox )
            {
                m_flagAgreeScroll = false;
                SingleTon.MyChar.OnPopupMessage( StringData.GetStringData(StringData.LoginMain_26) );
            }
            else
            {
                OnNewAccountPopup();
                m_nAgreePopupStatus = 2;
            }
        }
        if( GUI.Button(m_RectAgreePopupBtn2, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)) )
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
            m_nAgreePopupStatus = 2;
            SingleTon.MyChar.m_flagNewAccount = false;
        }
    }
    /// <summary>
    /// Shows one text formatted from both terms texts and requires both boxes. Confirm slides the
    /// popup out and sends the change-accept request for the player's object id. Unlike cancel, it
    /// leaves m_flagNewAccount unchanged.
    /// </summary>
    void OnViewUsenInvidiualAgree()
    {
        GUIContent content = new GUIContent(StringData.GetStringData(StringData.LoginMain_27, GlobalData.g_szAgreeText.ToString(), GlobalData.g_szAgree3Text.ToString()));
        float contentHeight = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcHeight(content, m_RectAgreeScrollView.width);
        m_RectAgreeScrollView.height = contentHeight;
        GUI.Label(m_RectAgreePopupTitle, StringData.GetStringData(StringData.LoginMain_14), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        m_PosAgreeScrollView = GUI.BeginScrollView(m_RectAgreeScroll, m_PosAgreeScrollView, m_RectAgreeScrollView);
        GUI.Label(m_RectAgreePopupText, StringData.GetStringData(StringData.LoginMain_27, GlobalData.g_szAgreeText.ToString(), GlobalData.g_szAgree3Text.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        GUI.EndScrollView();

        GUI.Label(m_RectAgreePopupUseText, StringData.GetStringData(StringData.LoginMain_28), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        GUI.Label(m_RectAgreePopup15text, StringData.GetStringData(StringData.LoginMain_29), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        m_GUIStyle1.normal.background = m_TexCheckBoxOff;
        if (GUI.Button(m_RectAgreePopupUseCheckBox, string.Empty, m_GUIStyle1))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_flagUse = !m_flagUse;
        }
        if (GUI.Button(m_RectAgreePopup15CheckBox, string.Empty, m_GUIStyle1))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_flag15 = !m_flag15;
        }
        if (m_flagUse)
        {
            GUI.DrawTexture(m_RectAgreePopupUseCheckBox, (Texture)m_TexCheckBoxOn);
        }
        if (m_flag15)
        {
            GUI.DrawTexture(m_RectAgreePopup15CheckBox, (Texture)m_TexCheckBoxOn);
        }

        if (GUI.Button(m_RectAgreePopupBtn1, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            if (!m_flagUse) {
                m_flagAgreeScroll = false;
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.LoginMain_30));
            }
            else if (!m_flag15) {
                SingleTon.MyChar.OnPopupMessage( StringData.GetStringData(StringData.LoginMain_26) );
                m_flagAgreeScroll = false;
            }
            else {
                //유저에게 패킷을 한번 보내준다.
                m_nAgreePopupStatus = 2;
                SingleTon.MyChar.SendCS_AU_CHANGEACCEPTOK_REQ(SingleTon.MyChar.m_dwObjectID);
            }
        }
        if( GUI.Button(m_RectAgreePopupBtn2, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)) )
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
            m_nAgreePopupStatus = 2;
            SingleTon.MyChar.m_flagNewAccount = false;
        }
    }

    /// <summary>
    /// The agree popup takes priority. The world list is dragged only when the agree popup is
    /// closed or its scrolling has been turned off.
    /// </summary>
    void OnDragScrollView()
    {
        if( m_flagAgreePopup && m_flagAgreeScroll )
        {
            GlobalData.OnDragList( m_RectAgreeScroll, ref m_PosAgreeScrollView, false, 0 );
        }
        else if( m_flagWorldSelectPopup )
        {
            GlobalData.OnDragList( m_RectWorldSelectPopupScroll, ref m_PosWorldSelectPopupScroll, false, 1 );
        }
    }

    /// <summary>
    /// Called from FixedUpdate, so Time.deltaTime is the fixed step. Each step moves an area by
    /// scaled 40 × dt × 40, which is 1600 design units per second; with a 0.02 step that is 32
    /// units, so 480 units take 15 ticks. Each active popup also disables the GUI and pauses the
    /// widgets on every tick.
    /// </summary>
    void OnAnimationPopup()
    {
        if( flagBackButtonCheck )
        {
            GlobalData.g_flagGUIEnabled = false;
            OnRSGuiPause();
            if( m_nPopupStatus1 == 0 )
            {
                // The clamp runs in the same tick as the last step, so the overshoot is snapped
                // back to 0 and the phase becomes 1 (shown).
                if( m_RectExitPopupArea.y < GlobalData.CalScreenHeight(0) )
                {
                    m_RectExitPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }
                if( m_RectExitPopupArea.y >= GlobalData.CalScreenHeight(0) )
                {
                    m_RectExitPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nPopupStatus1 = 1;
                }
            }
            // Phase 2 slides up until y reaches -480. Only then is the popup flag cleared, the GUI
            // enabled, the phase reset to 0 and the widgets resumed.
            if( m_nPopupStatus1 == 2 )
            {
                if( m_RectExitPopupArea.y > GlobalData.CalScreenHeight(-480) )
                {
                    m_RectExitPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }
                else
                {
                    m_RectExitPopupArea.y = GlobalData.CalScreenHeight(-480);
                    flagBackButtonCheck = false;
                    GlobalData.g_flagGUIEnabled = true;
                    m_nPopupStatus1 = 0;
                    OnRSGuiResume();
                }
            }
        }
        if( m_flagAgreePopup )
        {
            GlobalData.g_flagGUIEnabled = false;
            OnRSGuiPause();
            if( m_nAgreePopupStatus == 0 )
            {
                if( m_RectAgreePopupArea.y < GlobalData.CalScreenHeight(0) )
                {
                    m_RectAgreePopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }
                if( m_RectAgreePopupArea.y >= GlobalData.CalScreenHeight(0) )
                {
                    m_RectAgreePopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nAgreePopupStatus = 1;
                }
            }
            if( m_nAgreePopupStatus == 2 )
            {
                if( m_RectAgreePopupArea.y > GlobalData.CalScreenHeight(-480) )
                {
                    m_RectAgreePopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }
                else
                {
                    m_RectAgreePopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagAgreePopup = false;
                    GlobalData.g_flagGUIEnabled = true;
                    m_nAgreePopupStatus = 0;
                    OnRSGuiResume();
                }
            }
        }
        if( m_flagWorldSelectPopup )
        {
            GlobalData.g_flagGUIEnabled = false;
            OnRSGuiPause();
            if( m_nWorldSelectPopupStatus == 0 )
            {
                if( m_RectWorldSelectPopupArea.y < GlobalData.CalScreenHeight(0) )
                {
                    m_RectWorldSelectPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }
                if( m_RectWorldSelectPopupArea.y >= GlobalData.CalScreenHeight(0) )
                {
                    m_RectWorldSelectPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nWorldSelectPopupStatus = 1;
                }
            }
            if( m_nWorldSelectPopupStatus == 2 )
            {
                if( m_RectWorldSelectPopupArea.y > GlobalData.CalScreenHeight(-480) )
                {
                    m_RectWorldSelectPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }
                else
                {
                    m_RectWorldSelectPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagWorldSelectPopup = false;
                    GlobalData.g_flagGUIEnabled = true;
                    m_nWorldSelectPopupStatus = 0;
                    OnRSGuiResume();
                    // The end of the world picker's slide-out also requests the game server of
                    // m_pCurWorld.
                    OnGameServerInfoReq( m_pCurWorld.m_bWorldID, 0 );
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Tears down the character-creation widgets (logout 36, button 37, fields 202 and 203, label
    /// 6). In game mode 3 it then asks for the first chosen character's info, and with no choice it
    /// returns without a request.
    /// </summary>
    public void OnCharacterForm(BrotherObjectListMgr pBrotherObjectListMgr)
    {
        GameObject pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject(36);
        if (pGuiObject != null)
        {
            GameObject.Destroy(pGuiObject);
        }
        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject(37);
        if (pGuiObject != null)
        {
            GameObject.Destroy(pGuiObject);
        }
        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject(202);
        if (pGuiObject != null)
        {
            GameObject.Destroy(pGuiObject);
        }
        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject(203);
        if (pGuiObject != null)
        {
            GameObject.Destroy(pGuiObject);
        }

        pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject(6);
        if (pGuiObject != null)
        {
            GameObject.Destroy(pGuiObject);
        }

        if (GlobalData.gGameMode == 3)
        {
            BrotherObjectInfo pObject = SingleTon.MyChar.m_BrotherObjectMgr.GetChoise(0);
            if (null == pObject) return;

	        SingleTon.MyChar.SendCS_MY_CHARINFO_REQ(pObject.m_dwObjectID);
        }
    }

    /// <summary>
    /// Builds the character-creation form: two labels at ids 6 and 7, name fields 202 and 203, and
    /// button 37. The button's click and release both route to OnButtonClick, where the byte-length
    /// check runs.
    /// </summary>
    public void OnNewCharacterForm()
    {
        // Log Out Button
        GameObject pGuiObject = m_pRSGuiMgr.RemoveRSGuiObject(36);
        if (pGuiObject != null)
        {
            GameObject.Destroy(pGuiObject);
        }

        //Label - 본인 캐릭터의 정식 명칭과 동일 명칭을 사용할 수 없으니
        GameObject pStatusText = (GameObject)GameObject.Instantiate((GameObject)AssetBundleModule.Load("UI/RSGuiTextPrefab", typeof(GameObject)));
        pStatusText.name = "MakeCharText";
        RSGuiText pRSGuiText = pStatusText.GetComponent<RSGuiText>();
        m_pRSGuiMgr.AddRSGuiObject(6, pStatusText);
        pStatusText.transform.position = new Vector3(0.345f, 0.24f, 1);

        if (pRSGuiText != null)
        {
            pRSGuiText.SetUpInfo(6, gameObject, StringData.GetStringData(StringData.LoginMain_31), null, TextAnchor.MiddleCenter, new Color());
        }

        pStatusText = (GameObject)GameObject.Instantiate((GameObject)AssetBundleModule.Load("UI/RSGuiTextPrefab", typeof(GameObject)));
        pStatusText.name = "MakeCharText2";
        pRSGuiText = pStatusText.GetComponent<RSGuiText>();
        m_pRSGuiMgr.AddRSGuiObject(7, pStatusText);
        pStatusText.transform.position = new Vector3(0.345f, 0.14f, 1);

        if (pRSGuiText != null)
        {
            pRSGuiText.SetUpInfo(7, gameObject, StringData.GetStringData(StringData.LoginMain_32), null, TextAnchor.MiddleCenter, new Color());
        }

        // 캐릭터 이름 입력창 띄우기.
        GameObject pGuiObject2 = m_pRSGuiMgr.CreateGuiObject(202, gameObject, "CharNameTextField", new Vector3( 0.4f, 0.21f, 0.0f ));
        RSGuiTextField pRSGuiTextField = pGuiObject2.AddComponent<RSGuiTextField>();
        pRSGuiTextField.SetUpInfo( 202, 0, gameObject, string.Empty, GlobalData.CalScreenWidth(152f), GlobalData.CalScreenHeight(30f) );

        pGuiObject = m_pRSGuiMgr.CreateGuiObject(37, gameObject, "CharNameButton", new Vector3( 0.6f, 0.1f, 0.0f ));
        RSGuiButton pRSGuiButton = pGuiObject.AddComponent<RSGuiButton>();

        Vector2 size = new Vector2(GlobalData.CalScreenWidth(25f), GlobalData.CalScreenHeight(30f));

        pRSGuiButton.SetUpInfoText(StringData.GetStringData(StringData.LoginMain_33), null, size);
        pRSGuiButton.SetUpInfo(37, gameObject, "OnButtonClick", "OnButtonClick", null);
        pRSGuiButton.SetGuitextureSize(GlobalData.CalScreenWidth(78), GlobalData.CalScreenHeight(42));

        Texture texture = (Texture)AssetBundleModule.Load("UI/Click_Button/button_S", typeof(Texture));
        Texture texture_mouseOn = (Texture)AssetBundleModule.Load("UI/Click_Button/button_S_effect", typeof(Texture));

        pRSGuiButton.SetTexture( texture, texture_mouseOn, texture_mouseOn );

        pGuiObject2 = m_pRSGuiMgr.CreateGuiObject(203, gameObject, "CharNameTextField2", new Vector3( 0.4f, 0.11f, 0.0f ));
        pRSGuiTextField = pGuiObject2.AddComponent<RSGuiTextField>();
        pRSGuiTextField.SetUpInfo(203, 0, gameObject, string.Empty, GlobalData.CalScreenWidth(152f), GlobalData.CalScreenHeight(30f));
    }


    #endregion

    #region Popup

    /// <summary>
    /// Destroys the first popup found, if any, then resumes the widgets. That resume can start the
    /// game scene when m_flagGameStart is set.
    /// </summary>
    public void OnPopUpClose()
    {
        RSGuiPopUp pRSGui = (RSGuiPopUp)GameObject.FindObjectOfType( typeof( RSGuiPopUp ) );
        if( pRSGui != null )
        {
            GameObject.Destroy( pRSGui.gameObject );
        }
        OnRSGuiResume();
        return;
    }

    /// <summary>
    /// Only one popup is used at a time. If one exists, its text is replaced and its OK flag forced
    /// on, but the widgets are not paused again. A new popup pauses them.
    /// </summary>
    public void OnPopUpMessage( string szMessage )
    {
        RSGuiPopUp pRSGui = (RSGuiPopUp)GameObject.FindObjectOfType( typeof( RSGuiPopUp ) );
        if( pRSGui == null )
        {
            GameObject newPopUp = new GameObject( "Message_UIPopUp" );
            pRSGui = newPopUp.AddComponent<RSGuiPopUp>();
            pRSGui.SetUpInfo( 3, gameObject, szMessage, true );
            OnRSGuiPause();
        }
        else
        {
            if( !pRSGui.m_flagOk )
            {
                pRSGui.m_flagOk = true;
            }
            pRSGui._szText = szMessage;
        }
    }
    /// <summary>
    /// A popup created with flagOk true is also kept. Reusing an existing popup overwrites its OK
    /// flag and text without touching the keep setting.
    /// </summary>
    public void OnPopUpMessage( string szMessage, bool flagOk )
    {
        RSGuiPopUp pRSGui = (RSGuiPopUp)GameObject.FindObjectOfType( typeof( RSGuiPopUp ) );
        if( pRSGui == null )
        {
            GameObject newPopUp = new GameObject( "Message_UIPopUp" );
            pRSGui = newPopUp.AddComponent<RSGuiPopUp>();
            pRSGui.SetUpInfo( 3, gameObject, szMessage, flagOk );
            if( flagOk )
            {
                pRSGui.SetKeep( true );
            }
            OnRSGuiPause();
        }
        else
        {
            pRSGui.m_flagOk = flagOk;
            pRSGui._szText = szMessage;
        }
    }
    public void OnPopUpMessage( string szMessage, bool flagOk, bool flagTextBtn )
    {
        RSGuiPopUp pRSGui = (RSGuiPopUp)GameObject.FindObjectOfType( typeof( RSGuiPopUp ) );
        if( pRSGui == null )
        {
            GameObject newPopUp = new GameObject( "Message_UIPopUp" );
            pRSGui = newPopUp.AddComponent<RSGuiPopUp>();
            pRSGui.SetUpInfo( 3, gameObject, szMessage, flagOk, flagTextBtn );
            OnRSGuiPause();
        }
        else
        {
            pRSGui.m_flagOk = flagOk;
            pRSGui._szText = szMessage;
        }
    }
    /// <summary>
    /// The centered and height variants always run SetUpInfo and SetKeep, even on an existing
    /// popup. They never pause the widgets themselves, so callers such as Start and the login
    /// button pause separately.
    /// </summary>
    public void OnPopUpMessageCenter( string szMessage )
    {
        RSGuiPopUp pRSGui = (RSGuiPopUp)GameObject.FindObjectOfType( typeof( RSGuiPopUp ) );
        if( pRSGui == null )
        {
            GameObject newPopUp = new GameObject( "Message_UIPopUp" );
            pRSGui = newPopUp.gameObject.AddComponent<RSGuiPopUp>();
            pRSGui.SetUpInfo( 3, gameObject, szMessage, false );
            pRSGui.SetKeep( true );
            pRSGui.SetStartCenter();
        }
        else
        {
            pRSGui.SetUpInfo( 3, gameObject, szMessage, false );
            pRSGui.SetStartCenter();
            pRSGui.SetKeep( true );
        }
    }
    public void OnPopUpMessageHeight( string szMessage, float fHeight )
    {
        RSGuiPopUp pRSGui = (RSGuiPopUp)GameObject.FindObjectOfType( typeof( RSGuiPopUp ) );
        if( pRSGui == null )
        {
            GameObject newPopUp = new GameObject("Message_UIPopUp");
            pRSGui = newPopUp.gameObject.AddComponent<RSGuiPopUp>();
            // The height is applied before SetUpInfo in both branches.
            pRSGui.SetHeight( fHeight );
            pRSGui.SetUpInfo( 3, gameObject, szMessage, false );
            pRSGui.SetKeep( true );
        }
        else
        {
            pRSGui.SetHeight( fHeight );
            pRSGui.SetUpInfo( 3, gameObject, szMessage, false );
            pRSGui.SetKeep( true );
        }
    }

    #endregion


    #region RS_GUI

    /// <summary>
    /// Pauses buttons 30-39, the toggle at 40 and text fields 200-202. Ids not present are skipped.
    /// Any object registered in 30-39 is assumed to carry an RSGuiButton.
    /// </summary>
    public void OnRSGuiPause()
    {
        GameObject pObject = null;
        for( short i = 30 ; i < 40 ; ++i )
        {
            pObject = m_pRSGuiMgr.GetRSGuiObject( i );
            if( pObject == null ) continue;

            RSGuiButton pRSGuiButton = pObject.GetComponent<RSGuiButton>();
            pRSGuiButton.SetPause( true );
        }

        pObject = m_pRSGuiMgr.GetRSGuiObject( 40 );
        if( pObject != null )
        {
            RSGuiToggle pRSGuiToggle = pObject.GetComponent<RSGuiToggle>();
            pRSGuiToggle.SetPause(true);
        }

        for( short i = 200 ; i < 203 ; ++i )
        {
            pObject = m_pRSGuiMgr.GetRSGuiObject( i );
            if( pObject == null ) continue;

            RSGuiTextField pRSGuiTextField = pObject.GetComponent<RSGuiTextField>();
            pRSGuiTextField.SetPause( true );
        }
    }

    /// <summary>
    /// Unpauses the same id ranges as OnRSGuiPause. Because popups, animations and OnGUI all resume
    /// through here, a set m_flagGameStart is acted on at the next resume.
    /// </summary>
    public void OnRSGuiResume()
    {
        GameObject pObject = null;
        for( short i = 30 ; i < 40 ; ++i )
        {
            pObject = m_pRSGuiMgr.GetRSGuiObject( i );
            if( pObject == null ) continue;

            RSGuiButton pRSGuiButton = pObject.GetComponent<RSGuiButton>();
            pRSGuiButton.SetPause( false );
        }

        pObject = m_pRSGuiMgr.GetRSGuiObject( 40 );
        if( pObject != null )
        {
            RSGuiToggle pRSGuiToggle = pObject.GetComponent<RSGuiToggle>();
            pRSGuiToggle.SetPause( false );
        }


        for( short i = 200 ; i < 203 ; ++i )
        {
            pObject = m_pRSGuiMgr.GetRSGuiObject( i );
            if( pObject == null ) continue;

            RSGuiTextField pRSGuiTextField = pObject.GetComponent<RSGuiTextField>();
            pRSGuiTextField.SetPause( false );
        }
        if( SingleTon.MyChar.m_flagGameStart )
        {
            OnGameStart();
        }
    }
    #endregion

    #region GameStart

    public void OnGameStart()
    {
        // Loads the scene named "EmptyLoading" by name, which replaces this login screen.
        Application.LoadLevel("EmptyLoading");
    }

    #endregion
    #endregion
    //Exit Button
    private void OnGUI()
    {
        if( !SingleTon.MyChar.CheckGUIVisible() )
        {
            return;
        }

        if( !Event.current.type.Equals( EventType.Repaint ) && !Event.current.type.Equals( EventType.MouseDown ) && !Event.current.type.Equals( EventType.MouseUp ) && !Event.current.type.Equals( EventType.KeyDown ) && !Event.current.type.Equals( EventType.Layout ) )
        {
            return;
        }

        switch (_eLPU_Type)
        {
            // Outside the confirmation panel, finding the GUI disabled here re-enables it and
            // resumes the widgets.
            case eLoginPopUp.eLPU_None:
                {
                    if (GUI.enabled == false)
                    {
                        GUI.enabled = true;
                        OnRSGuiResume();
                    }
                }
                break;
            case eLoginPopUp.eLPU_ReallyMakeAccount:
                {
                    GUI.enabled = true;
                    GUI.DrawTexture(_LPU_img_frame.rect(), _LPU_img_frame.texture());
                    
                    GUI.Label(_LPU_txt_rectTextData.rect, StringData.GetStringData(StringData.LoginMain_35, _szAccountID.ToString(), _szAccountEmail.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
                    // The left button returns to the new-account form prefilled with the same
                    // values. The right button sends the request with the email as the third
                    // argument. Both leave the panel state and resume first.
                    if (GUI.Button(_LPU_btn_LeftButton.rect(), StringData.GetStringData(StringData.LoginMain_36), _LPU_btn_LeftButton.style()))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        _eLPU_Type = eLoginPopUp.eLPU_None;
                        OnRSGuiResume();
                        OnNewAccountPopup();
                        m_nAgreePopupStatus = 2;
                    }
                    if( GUI.Button( _LPU_btn_RightButton.rect(), StringData.GetStringData(StringData.LoginMain_17), _LPU_btn_RightButton.style() ) )
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
                        OnRSGuiResume();
                        OnNewAccountReq(_szAccountID, _szAccountPass, _szAccountEmail);
                        _eLPU_Type = eLoginPopUp.eLPU_None;
                    }
                    // Keeps the rest of the panel frame disabled, but the next lines re-enable the
                    // GUI for the exit button before it follows g_flagGUIEnabled.
                    GUI.enabled = false;
                }
                break;
        }
        GUI.skin = GlobalData.GetGUISkin();
        GUI.enabled = true;

        // The exit button logs out of gplus and ends gameplus first. Then it quits through
        // Application.Quit on a PC platform and kills the current process elsewhere.
        if( GUI.Button( m_RectExit, string.Empty, m_ExistStyle ) )
        {
            RSGPlusBinding.gplus_logOut();
            gameplus.ExitGamePlus();

            GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
            
            if( GlobalData.g_SystemInfo.IsPcFlatform() )
            {
                Application.Quit();
            }
            else
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
        

        if( GUI.enabled != GlobalData.g_flagGUIEnabled )
        {
            GUI.enabled = GlobalData.g_flagGUIEnabled;
        }

        // Input.GetKey is true for every frame the key is held. Holding Escape during a slide-out
        // sets the phase back to 0 and the exit popup slides in again.
        if (Input.GetKey(KeyCode.Escape))
        {
            m_nPopupStatus1 = 0;
            flagBackButtonCheck = true;
        }

        if( m_flagAgreePopup )
        {
            OnViewAgreePopup();
        }

        if( m_flagWorldSelectPopup )
        {
            OnViewWorldSelectPopup();
        }

        // The activation-code panel replaces the gplus login button. Once m_flagGPlusLoginOK is
        // true, neither is drawn.
        if(m_flagActivateCodeView)
        {
            ActivateCodeView();
        }
        else
        {
            //GPlus로그인 안됨.
            if( m_flagGPlusLoginOK == false )
            {
                GplusLoginView();
            }
            else
            {
                //로그인OK.
            }
        }

        // The exit popup is drawn last so it sits above the other popups. The GUI is disabled
        // before it, and OnViewExitPopup turns it back on inside its own group.
        if( flagBackButtonCheck )
        {
            GUI.enabled = false;
            GlobalData.g_flagGUIEnabled = false;
            OnViewExitPopup();
        }

        if( m_FadeIn != null )
        {
            m_FadeIn.Fade( 0.8f );
        }
    }

    /// <summary>
    /// Runs in this order each fixed step: logo tween, keep-alive ping, popup animation, drag
    /// scrolling, auth timeout, then any pending m_flagConnect request.
    /// </summary>
    private void FixedUpdate()
    {
        OnMoveBI();
        OnPingReq();

        if( m_flagAgreePopup || m_flagWorldSelectPopup || flagBackButtonCheck )
        {
            OnAnimationPopup();
        }
        OnDragScrollView();

        // Timeout for an auth connection whose version was never confirmed. The timer runs only
        // during such ticks and is zeroed only when it passes 30 seconds. It then drops the
        // socket, clears the pending-login flag and resets game mode 1 to state 0.
        if( SingleTon.MyChar.m_flagAuthServerConnect && !SingleTon.MyChar.m_flagVersionCheck )
        {
            m_fConnectCheckTime += Time.deltaTime;
            if( m_fConnectCheckTime > 30f )
            {
                m_fConnectCheckTime = 0.0f;
                SingleTon.MyChar.m_AuthSock.ServerDisConnect( true );
                SingleTon.MyChar.m_AuthSock = null;
                SingleTon.MyChar.m_flagAuthServerConnect = false;
                m_flagSendLogin = false;
                GlobalData.OnChangeGameMode( 1, 0 );
            }
        }

        // One-shot request, always cleared at the end. If the auth server is already connected it
        // calls OnLoginEvent. Otherwise it tries to connect: a failure shows a message, and a
        // success only sends the version request and clears m_flagNewAccount.
        if( m_flagConnect )
        {
            m_pGuiTextStatus.m_pGuiText.text = "Can't Connect To Server\n\t\t\t\t" + GlobalData.g_szVersion;
            if( SingleTon.MyChar.m_flagAuthServerConnect )
            {
                m_pGuiTextStatus.m_pGuiText.text = "\t\tConnected To Server\n\t\t" + GlobalData.g_szVersion;
                OnLoginEvent();
            }
            else if( !AuthServerConnect() )
            {
                m_pGuiTextStatus.m_pGuiText.text = "\t\tYou Can't Connect To Server\n\t\t" + GlobalData.g_szVersion;
                OnPopUpMessage( StringData.GetStringData(StringData.LoginMain_7) );
            }
            else
            {
                SingleTon.MyChar.m_flagNewAccount = false;
            }
            m_flagConnect = false;
        }
    }

    /// <summary>
    /// Yes quits just like the exit button, without the gplus logout. The second button only sets
    /// phase 2, and OnAnimationPopup slides the popup out and clears the back-button flag.
    /// </summary>
    void OnViewExitPopup()
    {
        if( flagBackButtonCheck )
        {
            GUI.enabled = true;
            GUI.BeginGroup( m_RectExitPopupArea );
            GUI.DrawTexture( m_RectExitPopup, ( Texture )m_TexPopup );
            GUI.Label( m_RectExitPopupTitle, StringData.GetStringData(StringData.UIBrotherDisplay_11), GlobalData.GetGUIStyle(eGUIStyle.Text20) );
            GUI.Label( m_RectExitText, StringData.GetStringData(StringData.UIBrotherDisplay_10), GlobalData.GetGUIStyle(eGUIStyle.Text1) );
            if( GUI.Button( m_RectExitPopupBtn1, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1) ) )
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
                if( GlobalData.g_SystemInfo.IsPcFlatform() )
                {
                    Application.Quit();
                }
                else
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
            if( GUI.Button( m_RectExitPopupBtn2, StringData.GetStringData(StringData.UIBrotherDisplay_12), GlobalData.GetGUIStyle(eGUIStyle.Btn1) ) )
            {
                m_nPopupStatus1 = 2;
            }
            GUI.EndGroup();
        }
    }

    /// <summary>
    /// Called every fixed step. It restarts the two-second MoveTo toward y 0.57 on logo object id 1
    /// each time.
    /// </summary>
    void OnMoveBI()
    {
        if( m_pRSGuiMgr != null )
        {
            GameObject pBIObject = m_pRSGuiMgr.GetRSGuiObject( 1 );
            iTween.MoveTo( pBIObject, new Vector3( 0.22f, 0.57f ), 2f );
        }
    }

    /// <summary>
    /// On OS type 2 the device identifier is read from iPhoneSettings.uniqueIdentifier before
    /// sending. Unlike OnLoginReq, this does not set m_flagSendLogin.
    /// </summary>
    public void OnLoginReqGPlus( string sid )
    {
        if( GlobalData.g_SystemInfo.m_bOsType == 2 )
        {
            SingleTon.MyChar.m_szPhoneNumber = iPhoneSettings.uniqueIdentifier;
        }
        SingleTon.MyChar.SendCS_AU_LOGINGPLUS_REQ( sid, SingleTon.MyChar.m_szPhoneNumber, GlobalData.g_szPushKey );
    }

    /// <summary>
    /// Setting m_flagSendLogin makes the login and account buttons ignore clicks until the auth
    /// timeout clears it.
    /// </summary>
    public void OnLoginReq( string szID, string szPwd )
    {
        if( GlobalData.g_SystemInfo.m_bOsType == 2 )
        {
            SingleTon.MyChar.m_szPhoneNumber = iPhoneSettings.uniqueIdentifier;
        }
        m_flagSendLogin = true;
        SingleTon.MyChar.SendCS_AU_LOGIN_REQ( szID, szPwd, SingleTon.MyChar.m_szPhoneNumber );
    }

    /// <summary>
    /// Also copies the ID and password into the save fields so OnSaveID can persist them later. The
    /// third parameter receives the email from the confirmation panel.
    /// </summary>
    public void OnNewAccountReq( string szID, string szPwd, string szName )
    {
        if( GlobalData.g_SystemInfo.m_bOsType == 2 )
        {
            SingleTon.MyChar.m_szPhoneNumber = iPhoneSettings.uniqueIdentifier;
        }
        m_flagSendLogin = true;
        m_szSaveID = szID;
        m_szSavePwd = szPwd;
        SingleTon.MyChar.SendCS_AU_NEWACCOUNT_REQ( szID, szPwd, szName, SingleTon.MyChar.m_szPhoneNumber );
    }

    public void OnServerListReq()
    {
        SingleTon.MyChar.SendCS_AU_WORLDINFOLIST_REQ();
    }

    /// <summary>
    /// Pings only in game mode 1 with a connected auth socket. The timer accumulates fixed steps
    /// and fires once it exceeds 10 seconds; at a 0.02 step that is tick 501.
    /// </summary>
    public void OnPingReq()
    {
        if( SingleTon.MyChar.m_AuthSock == null ) return;
        if( GlobalData.gGameMode != 1 ) return;
        if( SingleTon.MyChar.m_AuthSock != null && !SingleTon.MyChar.m_AuthSock.IsConnect() ) return;

        m_fPingTime += Time.deltaTime;
        if( m_fPingTime > 10f )
        {
            m_fPingTime = 0.0f;
            SingleTon.MyChar.SendCS_AU_PING_REQ();
        }
    }

    public void OnGameServerInfoReq( byte bWorldID, ushort wServerID )
    {
        SingleTon.MyChar.SendCS_AU_GAMESERVER_REQ( bWorldID, wServerID );
    }

    /// <summary>
    /// Sets state 1 of game mode 1 before trying the configured address. Failure sets state 2 and
    /// returns false. Success sends the version request with true and updates the status label.
    /// </summary>
    public bool AuthServerConnect()
    {
        GlobalData.OnChangeGameMode( 1, 1 );
        m_pGuiTextStatus.m_pGuiText.text = "Connecting To Server!\n\t\t\t\t" + GlobalData.g_szVersion;
        if( !SingleTon.MyChar.AuthServerConnect( GlobalData.g_szAuthIPAddr, GlobalData.g_dwAuthPort ) )
        {
            GlobalData.OnChangeGameMode( 1, 2 );
            return false;
        }
        SingleTon.MyChar.SendCS_AU_VERSION_REQ( true );
        m_pGuiTextStatus.m_pGuiText.text = "Connected To Server!\n\t\t\t\t" + GlobalData.g_szVersion;
        return true;
    }

    /// <summary>
    /// Same pattern for the session server under game mode 3: state 2 and a message naming the
    /// address on failure, state 1 and a version request with false on success.
    /// </summary>
    public bool SessionServerConnect( string szIPAddr, int dwPort )
    {
        if( !SingleTon.MyChar.SessionServerConnect( szIPAddr, dwPort ) )
        {
            GlobalData.OnChangeGameMode( 3, 2 );
            m_pGuiTextStatus.m_pGuiText.text = "Cann't Connect To Server\n\t\t\t\t" + GlobalData.g_szVersion;
            OnPopUpMessage( StringData.GetStringData(StringData.LoginMain_34, szIPAddr.ToString()) );
            return false;
        }
        GlobalData.OnChangeGameMode( 3, 1 );
        SingleTon.MyChar.SendCS_AU_VERSION_REQ( false );
        return true;
    }

    void OnLoadCheckID()
    {
        if( GlobalData.g_LocalFile.LoadPrefsforint("flagSaveID") > 0 )
        {
            m_flagSaveID = true;
            m_szSaveID = GlobalData.g_LocalFile.LoadPrefsforString("szSaveID");
            m_szSavePwd = GlobalData.g_LocalFile.LoadPrefsforString("szSavePwd");
        }
        else
        {
            m_flagSaveID = false;
            m_szSaveID = string.Empty;
            m_szSavePwd = string.Empty;
        }
    }

    /// <summary>
    /// Unchecking writes only flag 0. The old ID and password strings stay stored, but the auto
    /// sign-in check in Start requires the flag to be above 0.
    /// </summary>
    public void OnSaveCheckID()
    {
        if( m_flagSaveID )
        {
            GlobalData.g_LocalFile.SavePrefsforInt("flagSaveID", 1);
            GlobalData.g_LocalFile.SavePrefsforString("szSaveID", m_szSaveID);
            GlobalData.g_LocalFile.SavePrefsforString("szSavePwd", m_szSavePwd);
        }
        else
        {
            GlobalData.g_LocalFile.SavePrefsforInt("flagSaveID", 0);
        }
    }

    /// <summary>
    /// Writes the flag and both strings regardless of m_flagSaveID.
    /// </summary>
    public void OnSaveID()
    {
        GlobalData.g_LocalFile.SavePrefsforInt("flagSaveID", 1);
        GlobalData.g_LocalFile.SavePrefsforString("szSaveID", m_szSaveID);
        GlobalData.g_LocalFile.SavePrefsforString("szSavePwd", m_szSavePwd);
    }

    void OnLoadWorldID()
    {
        m_nSaveWorldID = GlobalData.g_LocalFile.LoadPrefsforint("SaveWorldID");
    }

    /// <summary>
    /// Written when a world is confirmed in the picker. A stored 0 is treated by
    /// OnViewServerListForm as no remembered world.
    /// </summary>
    void OnSaveWorldID()
    {
        GlobalData.g_LocalFile.SavePrefsforInt("SaveWorldID", m_nSaveWorldID);
    }

    /// <summary>
    /// Flips g_flagInGame on every call instead of reading the pause state.
    /// </summary>
    void OnApplicationPause()
    {
        GlobalData.g_flagInGame = !GlobalData.g_flagInGame;
    }

    /// <summary>
    /// The backgrounds are drawn in screen space and the rest inside the background group. Input is
    /// limited to 64 characters, and non-PC platforms use the TextField2 style. Confirm sends the
    /// code only when it has more than one character, and the debug log masks the code.
    /// </summary>
    void ActivateCodeView()
    {
        if( m_flagActivateCodeView )
        {
            GUI.DrawTexture( m_rectActivateCode_BackGround.rect, ( Texture )m_TexWorldSelectPopup );
            GUI.DrawTexture( m_rectActivateCode_InnerBackGround.rect, ( Texture )m_TexShopInnerFrame );
            GUI.BeginGroup( m_rectActivateCode_BackGround.rect );

            string szTopExplain = StringData.GetStringData(StringData.LoginMain_37);
            GUI.Label( m_rectActivateCode_TopExplainText.rect, szTopExplain, GlobalData.GetGUIStyle(eGUIStyle.Text18) );
            string szInputTitle = StringData.GetStringData(StringData.LoginMain_38);
            GUI.Label( m_rectActivateCode_InputTitle.rect, szInputTitle, GlobalData.GetGUIStyle(eGUIStyle.Text16) );

            if( GlobalData.g_SystemInfo.IsPcFlatform() )
            {
                m_szActivateCode = GUI.TextArea( m_rectActivateCode_InputArea.rect, m_szActivateCode, 64 );
            }
            else
            {
                m_szActivateCode = GUI.TextArea( m_rectActivateCode_InputArea.rect, m_szActivateCode, 64, GlobalData.GetGUIStyle(eGUIStyle.TextField2) );
            }

            if( GUI.Button( m_rectActivateCode_Button.rect, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1) ) )
            {
                if( m_szActivateCode != null && m_szActivateCode.Length > 1 )
                {
                    Debug.Log( StringData.GetStringData(StringData.LoginMain_39, "***") );
                    SingleTon.MyChar.SendCS_AU_ACTIVATE_REQ( m_szActivateCode );
                }
                else
                {
                    string szMessage = StringData.GetStringData(StringData.LoginMain_40);
                    SingleTon.MyChar.OnPopupMessage( szMessage );
                }
            }

            // Closing clears the player's key id, object id and account id. It then logs gplus out
            // and launches it again, and clears m_flagGPlusLoginOK so the login button returns.
            if( GUI.Button( m_rectActivateCode_EXITButton.rect, string.Empty, m_ExistStyle ) )
            {
                m_flagActivateCodeView = false;
                SingleTon.MyChar.m_dwKeyID = 0;
                SingleTon.MyChar.m_dwObjectID = 0;
                SingleTon.MyChar.m_szAccountID = string.Empty;
                RSGPlusBinding.gplus_logOut();
                RSGPlusBinding.gplus_launch();
                m_flagGPlusLoginOK = false;
            }
            GUI.EndGroup();
        }
    }

    public void GplusLoginView()
    {
        // The && short-circuits, so the button is neither drawn nor clickable while gameplus
        // reports a login.
        if( !gameplus.IsLogin() && FCGUIExtendStatic.Button( m_rectGplusLoginButton.rect, m_styGPlusButton, null ) )
        {
            RSGPlusBinding.gplus_launch();
        }
    }

    Texture2D m_TexAgreePopup;

    Rect m_RectAgreePopupArea;
    //Popup
    Rect m_RectAgreePopup;          //팝업
    Rect m_RectAgreePopupTitle;     //타이틀
    /// <summary>
    /// Sized taller than any text so long agree texts are not clipped inside the scroll view.
    /// </summary>
    Rect m_RectAgreePopupText;      //Text
    //Use
    Rect m_RectAgreePopupUseCheckBox;
    Rect m_RectAgreePopupUseText;
    //15
    Rect m_RectAgreePopup15CheckBox;
    Rect m_RectAgreePopup15text;
    //Move
    Rect m_RectAgreePopupCheckBox;
    Rect m_RectAgreePopupCheckBoxText;


    Rect m_RectAgreeScroll;         //스크롤
    /// <summary>
    /// Scroll content rect whose height the agree pages overwrite with the measured text height
    /// every frame.
    /// </summary>
    Rect m_RectAgreeScrollView;     //스크롤View
    Vector2 m_PosAgreeScrollView;   //스크롤Pos

    Rect m_RectAgreePopupBtn1;      //테두리영역 YES
    Rect m_RectAgreePopupBtn2;      //테두리영역 NO

    /// <summary>
    /// Checkbox states: m_flagUse and m_flag15 belong to pages 0 and 3, m_flagCheckBox to the
    /// single-box page. OnDisplayAgree clears all three.
    /// </summary>
    bool m_flagUse = false;
    bool m_flag15 = false;
    bool m_flagCheckBox = false;

    bool m_flagAgreePopup = false;
    /// <summary>
    /// Agree popup phase, with 0 sliding in, 1 shown and 2 sliding out. Cancel buttons, the
    /// new-account form and OnNewAccountEvent set it to 2.
    /// </summary>
    int m_nAgreePopupStatus = 0;
    /// <summary>
    /// Page of the agree popup read by OnViewAgreePopup: 0 use terms, 1 converted to 3, 2
    /// individual terms, 3 combined.
    /// </summary>
    public int m_nAgreePopupType = 0;
    string m_szAgreeText;

    /// <summary>
    /// 로그인 서버에 로그인 요청 버튼 클릭을 하여 로그인 신호가 간 시점.(Authenticat)
    /// </summary>
    public bool m_flagSendLogin = false;

    Texture2D m_TexWorldSelectBrother;
    Texture2D m_TexWorldSelectPopup;
    Texture2D m_TexShopInnerFrame;
    Texture2D m_TexWorldListCursor;
    Texture2D m_TexWorldListNotCursor;

    Rect m_RectWorldSelectPopupArea;
    Rect m_RectWorldSelectPopup;                //팝업창영역
    Rect m_RectWorldSelectPopupInnerFrame;      //리스트테두리
    Rect m_RectWorldSelectPopupTitle;           //타이틀

    Rect m_RectWorldSelectBtn;              //테두리영역 OK버튼
    Rect m_RectWorldCloseBtn;               //테두리영역 CloseBtn

    Rect m_RectWorldSelectPopupScroll;      //리스트스크롤
    Rect m_RectWorldSelectPopupScrollView;  //스크롤안의영역
    Vector2 m_PosWorldSelectPopupScroll;    //스크롤위치

    /// <summary>
    /// Selected world. It is set from the saved id or by clicking an online row, and the picker's
    /// confirm and slide-out end read its world id.
    /// </summary>
    World m_pCurWorld = null;

    bool m_flagWorldSelectPopup = false;
    byte m_bExistNotServerSelectCashItem = 0;

    /// <summary>
    /// World picker phase, using the same 0/1/2 scheme as the other popups. The picker's confirm
    /// hides it by clearing m_flagWorldSelectPopup instead of setting 2.
    /// </summary>
    int m_nWorldSelectPopupStatus = 0;


    /// <summary>
    /// When set, the login button opens the agree popup at page 1 instead of validating fields and
    /// connecting.
    /// </summary>
    public bool m_flagLoginAck = false;


    UIComponent m_compIDPWD = null;
    CRect m_rectLogin = null;
    CRect m_rectNewAccount = null;
    CRect m_rectIDPWD = null;
    CRect m_rectCheckIDPWD = null;
    CRect m_rectTextID = null;
    CRect m_rectTextPWD = null;
    CRect m_rectFindIDPWD = null;
    CRect m_rectActivateCode_BackGround = null;
    CRect m_rectActivateCode_InnerBackGround = null;
    CRect m_rectActivateCode_TopExplainText = null;
    CRect m_rectActivateCode_InputTitle = null;
    CRect m_rectActivateCode_InputArea = null;
    CRect m_rectActivateCode_Button = null;
    CRect m_rectActivateCode_EXITButton = null;
    CRect m_rectActivateCode_BottomExplainText = null;

    CRect m_rectGplusLoginButton = null;
    VALRERENStyle m_styGPlusButton = null;

    /// <summary>
    /// Chooses in OnGUI between the activation-code panel and the gplus login button.
    /// </summary>
    public bool m_flagActivateCodeView = false; //ActivateCode Setting   

    public bool m_flagGPlusLoginOK = false;

    /// <summary>
    /// Bound to the activation text area and sent by its confirm button.
    /// </summary>
    public string m_szActivateCode; //내부 전개 ActivateCode. 저장.

    /// <summary>
    /// SID that OnLoginEvent reads through SingleTon.MyChar.m_pLoginMain. An empty string means no
    /// login request is sent.
    /// </summary>
    public string m_strGPlusSID = "";

    /// <summary>
    /// Set by Start and the login button, and consumed and cleared by the next FixedUpdate.
    /// </summary>
    public bool m_flagConnect = false;

    /// <summary>
    /// Seconds accumulated by FixedUpdate while connected but unverified. It resets to 0 only on
    /// the 30-second timeout.
    /// </summary>
    float m_fConnectCheckTime = 0.0f;
    float m_fPingTime = 0;

    /// <summary>
    /// Checkbox button style. The agree pages reset its background to the off texture before each
    /// checkbox is drawn.
    /// </summary>
    GUIStyle m_GUIStyle1 = new GUIStyle();
    GUIStyle m_GUIStyle2 = new GUIStyle();

    string m_szID = string.Empty;
}
