/*
 * Shows a loading screen and progress bar while asset bundles download, then prepares game data
 * and UI before the additive load of the "Login" scene. Awake applies minimal quality, timing and
 * application settings and creates the shared CRSXmlDataLoader. Start begins the bundle download
 * and builds the bar from three textured parts plus a full-screen image. Update polls the download
 * every frame: it raises a popup on error, maps download progress onto the first 80% of the bar,
 * and starts OnLoad once textures are done. OnLoad works through its setup steps one frame at a
 * time, then raises m_flagNextScene, which makes Update switch scenes and destroy this object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime;

using UnityEngine;

/// <summary>
/// PreLoadData Class
/// : Preloads game data and UI before the login scene
/// </summary>
public class PreLoadData : MonoBehaviour {
    #region Private Variable
    FadeInOut m_Fade = new FadeInOut();

    Texture2D m_TexLoading;  // Loadng 화면

    /// <summary>
    /// Update switches scenes only when both this flag (set in Awake) and m_flagNextScene are true.
    /// </summary>
    bool m_flagGetPushKey;    // 키를 누를수있는가.
    /// <summary>
    /// Set at the end of OnLoad; Update reads it on the following frame.
    /// </summary>
    bool m_flagNextScene;     // 다음씬으로 넘어갈수있는가.
    /// <summary>
    /// Guards the scene switch so LoadLevelAdditive runs at most once.
    /// </summary>
    bool m_Once;
    /// <summary>
    /// Guards OnLoad so the coroutine starts once, even if Update sees the textures-done code on
    /// later frames.
    /// </summary>
    bool m_bStartLoadData = false;

    // 진행바
    RectManager m_RectManager;
    UIComponent m_imgProgressBackground;
    UIComponent m_imgProgressBar;
    UIComponent m_imgProgressBorder;
    UIProgressBar m_LoadProgressbar;
    Rect m_RectLoadImg;

    string m_szNGUIFont = "NGUI/Fonts-Bitmaps/Font-Nanum";
    #endregion

    #region UI Resource
    /// <summary>
    /// Static, so the loader outlives this component; Awake builds one only when the field is null,
    /// and Update clears it before leaving the scene.
    /// </summary>
    private static CRSXmlDataLoader m_XmlDataLoader = null;
    #endregion
    #region Public Variable
    public float m_fSceneLoadTime = 0.01f;
    #endregion
    #region Loading

    /// <summary>
    /// Creates the XML data loader and sets quality, timing and application settings.
    /// </summary>
    public void Awake()
    {
        //Create
        m_flagGetPushKey = true;

        if (m_XmlDataLoader == null)
        {
            m_XmlDataLoader = new CRSXmlDataLoader();
            m_XmlDataLoader.Awake();
        }
        //1. Set Value
        QualitySettings.SetQualityLevel(0);
        // Rendering is set to its cheapest form: full texture resolution, but no pixel lights,
        // anisotropic filtering, anti-aliasing, shadows or vsync.
        QualitySettings.masterTextureLimit = 0;
        QualitySettings.pixelLightCount = 0;
        QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        QualitySettings.antiAliasing = 0;
        QualitySettings.softVegetation = false;
        QualitySettings.shadowCascades = 0;
        QualitySettings.shadowDistance = 0;
        QualitySettings.shadowProjection = ShadowProjection.CloseFit;
        QualitySettings.blendWeights = BlendWeights.FourBones;
        QualitySettings.vSyncCount = 0;
        QualitySettings.lodBias = 0.0f;
        QualitySettings.maximumLODLevel = 0;

        if (SystemInfo.processorCount > 1)
        {
            // Physics steps at about 30 per second (0.033 s), and one frame may advance at most
            // 0.3 s of game time, so a long stall doesn't trigger a burst of catch-up steps.
            Time.fixedDeltaTime = 0.033f;
            Time.maximumDeltaTime = 0.3f;
            Time.timeScale = 1.0f;
        }
        else
        {
            Time.fixedDeltaTime = 0.033f;
            Time.maximumDeltaTime = 0.3f;
            Time.timeScale = 1.0f;
        }

        Application.backgroundLoadingPriority = ThreadPriority.Normal;
        // Keeps Update and the loading coroutine running while the app lacks focus, and keeps the
        // screen awake during a long download.
        Application.runInBackground = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// Load Resource
    /// 
    /// Starts the asset bundle download and builds the progress bar and loading screen.
    /// </summary>
    /// 
    void Start()
    {
        // Begins the bundle download that Update then advances each frame through Updateload.
        AssetBundleModule.Startload();

        SingleTon TempPart = SingleTon.Instance;
        CharacterObject myChar = SingleTon.MyChar;
        Brother brother = SingleTon.Brother;
        GlobalData.gGameMode = GLOBALENUM.NONE;
        
        // Font handed to the progress bar below; OnLoad clears it and calls OnLoadTextFont.
        GlobalData.g_RSFont = (Font)Resources.Load("Fonts/LoadingBold", typeof(Font));

        //Load Manager
        #region NGUIATLAS
        AssetBundleModule.SettingUseAssetBundle(GlobalData.ECVC);
        #endregion


        #region Progress Load
        // The RectManager lives on a separate new object named after this class, but Init is given
        // this component's own gameObject.
        GameObject mObject = new GameObject(typeof(PreLoadData).ToString());
        m_RectManager = mObject.AddComponent<RectManager>();
        m_RectManager.Init(gameObject, false);

        // Each part registers a named rect with the RectManager and loads its texture; the bar
        // takes the texture and rect of each.
        m_imgProgressBackground = new UIComponent("m_imgProgressBackground", UIComponent.UIType.RECT_TEXTURE, "UI/Frame_Loadingbar_2", m_RectManager);
        m_imgProgressBar = new UIComponent("m_imgProgressBar", UIComponent.UIType.RECT_TEXTURE, "UI/Frame_Gaugebar_01", m_RectManager);
        m_imgProgressBorder = new UIComponent("m_imgProgressBorder", UIComponent.UIType.RECT_TEXTURE, "UI/Frame_Loadingbar_1", m_RectManager);

        m_LoadProgressbar = new UIProgressBar(GlobalData.g_RSFont,
            m_imgProgressBackground.texture(), m_imgProgressBackground.crect(),
            m_imgProgressBar.texture(), m_imgProgressBar.crect(),
            m_imgProgressBorder.texture(), m_imgProgressBorder.crect());
        #endregion
        #region Progress Setting
        // Range 0–100. The download phase fills up to 80; OnLoad's IncreaseProgress calls and the
        // final SetFullProgress cover the rest.
        m_LoadProgressbar.InitProgress(100);
        // 'SetStepValue'에 들어가는 숫자는 'InitProgress'에 들어가는 숫자보다 작은 수이어야 한다.
        m_LoadProgressbar.SetStepValue(2);
        m_LoadProgressbar.SetCustomProgressText("Download data ");
        #endregion

        #region Login Screen
        m_Fade.Init(1);
        #endregion

        // The image path is the base name plus a locale postfix and a screen-size suffix, so each
        // language and resolution can ship its own loading image.
        string path = "UI/Login/LOGIN_05" + StringData.GetLocalizedFilePostFix() + StringData.GetSizeOfScreenAddTailName();
        m_TexLoading = (Texture2D)Resources.Load(path, typeof(Texture2D));
        

        // The rect is taken from the screen size once, at Start.
        m_RectLoadImg = new Rect(0, 0, Screen.width, Screen.height);
    }

    /// <summary>
    /// Loading ...
    /// </summary>
    void Update()
    {
        // Polled every frame; the returned code picks between error handling, starting OnLoad, and
        // updating the bar.
        AssetBundleModule.UpdateErrorCode iErrorcode = AssetBundleModule.Updateload();
        if( iErrorcode == AssetBundleModule.UpdateErrorCode.Error )
        {
            // error팝업창 띄우고
            RSGuiPopUp obj = FindObjectOfType(typeof(RSGuiPopUp)) as RSGuiPopUp;
            // The existing-popup check stops a new popup from being created on each frame while
            // the error persists.
            if( obj == null )
            {
                GameObject rsObject = new GameObject("Message_UIPopUp");
                RSGuiPopUp rsMsg = rsObject.AddComponent<RSGuiPopUp>();
                rsMsg.SetUpInfo((short)PopUpString.NetError, gameObject, StringData.GetStringData(StringData.PreLoadData_0), false);
                // The popup's m_flagKeep is set to true.
                rsMsg.m_flagKeep = true;
            }
            // Returning early skips the progress update and the scene switch for as long as the
            // error code comes back.
            return;
        }
        
        if (iErrorcode == AssetBundleModule.UpdateErrorCode.WWWLoadTEXTURESDONE)
        {
            if (!m_bStartLoadData)
            {
                // Clears the "Download data " caption before the data steps begin.
                m_LoadProgressbar.InitCustomProgressText();

                m_bStartLoadData = true;
                StartCoroutine(OnLoad());
            }
        }
        else
        {            
            // Download progress fills at most 80% of the bar; e.g. progress 0.5 gives 0.5 × 100 ×
            // 0.8 = 40, and the ulong cast drops any fraction.
            m_LoadProgressbar.SetCurrentValue((ulong)(AssetBundleModule.GetProgressValue() * m_LoadProgressbar.GetMaxValue() * 0.8f));
        }
        
        if (m_flagNextScene == true && m_flagGetPushKey == true)
        {
            if (m_Once == false)
            {
                // Drops the static loader so that a later PreLoadData builds a fresh one in Awake.
                m_XmlDataLoader = null;
                m_Once = true;

                //go to login scene
                Application.LoadLevelAdditive("Login");
                Destroy(gameObject);
                Destroy(this);
                return;
            }
        }
    }
    void OnGUI()
    {   
        // Drawn on every GUI pass, with the loading image first so the bar lands on top of it.
        GUI.DrawTexture(m_RectLoadImg, m_TexLoading);
        m_LoadProgressbar.DrawProgress();
    }

    /// <summary>
    /// Create Control
    /// </summary>
    protected void initAtlas( ref GameObject pObject )
    {
        // A null object or one without UIAtlasChanger is skipped, but the bar still advances one
        // step.
        if (pObject)
        {            
            UIAtlasChanger pAtlas = pObject.GetComponent<UIAtlasChanger>();
            if (pAtlas)
            {
                pAtlas.initAtlas();
                // Keeps the atlas object alive across scene loads.
                DontDestroyOnLoad(pObject);
            }            
        }
        m_LoadProgressbar.IncreaseProgress();

    }
    #region OnLoad
    /// <summary>
    /// Each step ends with IncreaseProgress and WaitForSeconds(0), which resumes on a later frame,
    /// so OnGUI redraws the bar between steps instead of freezing on one long frame.
    /// </summary>
    IEnumerator OnLoad()
    {        
        //Load Data
        GlobalData.g_RSFont = null;
        // The loading font is dropped here and replaced by whatever OnLoadTextFont sets up.
        GlobalData.OnLoadTextFont();
        
        #region XmlData Load
        m_XmlDataLoader.Start();
        #endregion
        
        m_LoadProgressbar.IncreaseProgress();

        yield return new WaitForSeconds(0);
        
        #region Other TXT Load
        // Text-file tables are read only when GameSetting.LoadXml is false.
        if (!GlobalData.GameSetting.LoadXml)
        {
            GlobalData.ReadItemListFile();
            GlobalData.ReadMissionListFile();
            GlobalData.ReadCourseFile();
            GlobalData.ReadBalanceFile();
            GlobalData.ReadAchievementFile();                               //achievement txt read
            GlobalData.ReadEventRewardListFile();
            GlobalData.ReadNpcListFile();
            GlobalData.ReadPlaceDataFile();
            GlobalData.ReadPlaceNpcFile();
            GlobalData.ReadScheduleFile();
            GlobalData.ReadEventListFile();
            GlobalData.ReadYBTalkFile();
        }
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion
        
        #region SoundTemplateData
        GlobalData.LoadSoundTemplateData();
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion
        
        #region Font
        GameObject pFontObject = Resources.Load(m_szNGUIFont, typeof(GameObject)) as GameObject;
        if (pFontObject)
        {
            UIFont pFont = pFontObject.GetComponent<UIFont>();
            if (pFont)
            {
                pFont.bmFont.GetGlyph(0, true);
                // The NGUI font prefab is kept alive across scene loads once its glyph data has
                // been touched.
                DontDestroyOnLoad(pFontObject);
            }
        }
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion
        
        #region SisterSystem SisterTalkTemplate
        GlobalData.g_SisterEmotionTalkTemplate.Init();
        yield return new WaitForSeconds(0);


        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion


        #region remove [top menu ]
        FCNGUIFactory temp = FCNGUIFactory.Instance;
        // Any existing top menu is destroyed before a new one is created below, so only one
        // instance remains.
        FCNGUIBase pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        if (pMenu != null)
        {
            Destroy(pMenu.gameObject);
        }
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion
        

        #region CreateUI
        // Created now and hidden at once, so it exists but stays invisible in the login scene.
        FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        if (pMenu != null)
        {
            FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion

        #region New Delete Loop
        if (StringData.IsNewDeleteLoop() == false)
        {
            // Built only for its constructor's effects, with a null argument; the local is not
            // used again.
            UIPopUpNew PopUpNew = new UIPopUpNew(null);
        }
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion
        
        #region Lucky Card
        if (StringData.IsNewDeleteLoop() == false)
        {
            UILuckyCard LuckyCard = new UILuckyCard(null);
        }
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion
        
        #region Sister
        if (StringData.IsNewDeleteLoop() == false)
        {
            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
            pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
            if (pMenu != null)
            {
                Debug.Log("FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);");
                FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
            }
        }
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion


        #region Mission
        // Like the top menu, the mission and schedule UIs are created here and hidden straight
        // away.
        FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_Mission);
        pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
        if (pMenu != null)
        {
            FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_Mission);
        }
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion
        
        #region Schedule
        FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_Schedule);
        pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
        if (pMenu != null)
        {
            FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_Schedule);
        }
        m_LoadProgressbar.IncreaseProgress();
        yield return new WaitForSeconds(0);
        #endregion
        
        #region CashItemShop
        // The camera is looked up every time, but used only when IsNewDeleteLoop is false.
        Camera FCNGUICamera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
        if (StringData.IsNewDeleteLoop() == false)
        {
            UICashItemList.Init(FCNGUICamera.gameObject);
        }
        #endregion

        SingleTon.VALRERENGlobalData.SetButtonSound();
        m_LoadProgressbar.SetFullProgress();
        yield return new WaitForSeconds(0);

        // On PC the full bar stays visible for one second; elsewhere the wait is a single frame.
        if (GlobalData.g_SystemInfo.IsPcFlatform())                              // PC 버전이면 대기 시간을 1초 할당
        {
            yield return new WaitForSeconds(1);
        }
        else
        {
            yield return new WaitForSeconds(0);
        }

        // Clears the local character's ids and account before the login scene fills them in.
        SingleTon.MyChar.m_dwKeyID = 0;
        SingleTon.MyChar.m_dwObjectID = 0;
        SingleTon.MyChar.m_szAccountID = string.Empty;

        // Raised before the loop below, but the loop runs in this same frame, so Update sees the
        // flag only after every place has been added.
        m_flagNextScene = true;
        GlobalData.g_flagFirstGameState = true;

        // [맵 점령 정보]
        SerializableDictionary<ushort, PlaceDataTemplate> refPlaceDataMgr = GlobalData.g_PlaceDataTemplateMgr.GetList();
        // Adds one MapOccupationInfo to the local character's occupation manager for each place
        // template.
        foreach (KeyValuePair<ushort, PlaceDataTemplate> list in refPlaceDataMgr)
        {
            PlaceDataTemplate refPlaceData = list.Value;
            MapOccupationInfo mapOccuInfoData = new MapOccupationInfo(refPlaceData);
            SingleTon.MyChar.m_MapOccupationMgr.AddData(mapOccuInfoData);
        }
	}
    #endregion
    #endregion
}
