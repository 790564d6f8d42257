/*
 * Runs the home scene. Awake requests UI atlases, works out two camera poses and spawns the room
 * and a decoration. Start builds the UIInfoModeMain, restores the remembered UI mode and applies
 * the background effect. FixedUpdate runs timers for the background effect, tutorial notices and
 * music, forwards updates to the UI and handles Escape. LateUpdate eases the camera toward the
 * pose chosen through eCameraPosition. Button handlers pass brother-display ids through tutorial
 * gating into view changes, and the popup helpers share one message object found by the name
 * Message_UIPopUp, while most state lives on SingleTon.MyChar and GlobalData.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public partial class InfoMain : MonoBehaviour
{
	/// <summary>
	/// Seconds between background-effect rechecks in FixedUpdate; the accumulated timer must
	/// strictly exceed it before CheckBackGroundEffect runs and the timer returns to zero.
	/// </summary>
	private const float m_pOftenUpdateConst = 10.0f;

	public UIInfoModeMain	m_pUI	=	null;
	private Light			m_pLight=	null;

	private float			m_pOftenUpdateTime	=	 0.0f;

	/// <summary>
	/// Snow effect component on the common UI root; non-null only between its creation and
	/// destruction in CheckBackGroundEffect.
	/// </summary>
	private EffectPrefab    m_pBackGroundEffect = null;

	private GameObject  m_pObjRoom = null;
    private GameObject  m_pObjFunctionDeco = null;
    /// <summary>
    /// Stays null until makePresentBox spawns the box; LateUpdate then turns it on or off by UI
    /// mode.
    /// </summary>
    public GameObject m_pObjPresentBox = null;

    /// <summary>
    /// Pose captured in Awake and targeted by LateUpdate while the state is eCS_Original.
    /// </summary>
    private Vector3 m_v3Original;
    private Quaternion m_qtOriginal;

    /// <summary>
    /// Zoomed pose derived in Awake and targeted while the state is eCS_Expansion.
    /// </summary>
    private Vector3 m_v3Expansion;
    private Quaternion m_qtExpansion;

    /// <summary>
    /// Multiplied by deltaTime to form the Lerp factor in LateUpdate.
    /// </summary>
    private float m_fLerpSpeed;
    /// <summary>
    /// Distance below which LateUpdate snaps the camera onto its target and ends the move.
    /// </summary>
    private float m_fElapsePosLength;
    private float m_fElapseRotLength;
    /// <summary>
    /// eCS_None means LateUpdate leaves the camera alone; the other two values make it ease toward
    /// the matching pose.
    /// </summary>
    private eCameraState m_eCameraState;

    private GameObject m_pCameraGameObject;
    private Camera m_pCamera;

    /// <summary>
    /// Seconds waited before music starts or restarts; FixedUpdate sets it to -1 after the music
    /// runs out, which lengthens the next wait.
    /// </summary>
    private float m_fStartBMGTime;
    /// <summary>
    /// True once OnStartBGM has run and FixedUpdate is updating the music manager.
    /// </summary>
    private bool  m_flagStartBMG;

    public enum eCameraState
    {
        eCS_None,
        eCS_Original,
        eCS_Expansion
    }

    /// <summary>
    /// Setting a pose here starts a camera move on the next LateUpdate, which sets it back to
    /// eCS_None after snapping.
    /// </summary>
    public eCameraState eCameraPosition
    {
        get { return m_eCameraState; }
        set { m_eCameraState = value;  }
    }

    /// <summary>
    /// Seconds since the last tutorial reminder, advanced by TutorialUpdate.
    /// </summary>
    private float m_fTutialTime;
    /// <summary>
    /// Interval between repeated tutorial reminders.
    /// </summary>
    private float m_fTutialTimeConst = 5.0f;

	/// <summary>
	/// Runs before Start: prepares the UI and memory, requests the atlases, derives both camera
	/// poses and spawns the room scenery, so Start and LateUpdate can rely on the camera fields.
	/// </summary>
	void Awake()
	{
        UIManager.OnInstall();
        GlobalData.GabageCollect();
        GlobalData.UnLoadUnusedAssets();

        // getAtlas takes the name by ref, so one variable is reassigned before each request below.
        VALRERENAtlasManager.eVALRERENAtlasName atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon;
        UIAtlas atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_CommonAtlas;
        atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community;
        atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message;
        atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild;
        atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo;
        atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Schedule;
        atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement;
        atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop;
        atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus;
        atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

		//UI 단 Icon은 무조건 사용 Atlas를 고정 시키고, Icon 정보를 확보하자.
		atlasName = VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option;
		atlas = VALRERENAtlasManager.Instance.getAtlas(ref atlasName);

        // Find returns null when no active object has this name, and the next line would then
        // throw, so the scene needs an active Main Camera.
        m_pCameraGameObject = GameObject.Find("Main Camera");
        m_pCamera = m_pCameraGameObject.GetComponent<Camera>();
        // The original pose is written as absolute values so it can be read back into m_v3Original
        // and m_qtOriginal.
        m_pCameraGameObject.transform.position = new Vector3(-0.000947846f, 1.15551f, -2.490468f);
        Quaternion rot = Quaternion.Euler(6.043385f, 0.0717515f, 359.9702f);
        m_pCameraGameObject.transform.rotation = rot;

        //확대된 카메라 값 초기화
        m_v3Original = m_pCameraGameObject.transform.position;
        m_qtOriginal = m_pCameraGameObject.transform.rotation;

        // The position is absolute, but Rotate applies its Euler offset on top of the current
        // rotation, so m_qtExpansion is the original rotation combined with this offset, not these
        // angles alone.
        m_pCameraGameObject.transform.position = new Vector3(0.0006010898f, 1.296759f, -1.354022f);
        m_pCameraGameObject.transform.Rotate(new Vector3(1.563106f, 0.07331706f, 359.9685f));

        m_v3Expansion = m_pCameraGameObject.transform.position;
        m_qtExpansion = m_pCameraGameObject.transform.rotation;

        // The camera goes back to the original pose; the zoomed pose was applied only so it could
        // be captured.
        m_pCameraGameObject.transform.position = m_v3Original;
        m_pCameraGameObject.transform.rotation = m_qtOriginal;

        // Example: at 60 frames per second deltaTime is about 0.0167, giving a factor near 0.12,
        // so each frame covers roughly 12% of the remaining distance.
        m_fLerpSpeed = 7.2936770f;
        m_fElapsePosLength = 0.0001f;

        // The loaded asset is instantiated and cast to GameObject; an asset that is not a
        // GameObject would leave pGameObj null and the next line would throw.
        Object Obj = AssetBundleModule.Load("Object/Test_Room/room01/room01");
        Object pObj = Instantiate(Obj) as Object;
        GameObject pGameObj = pObj as GameObject;
        pGameObj.name = "SisterRoom";
        pGameObj.transform.position = new Vector3(0.0000004188117f, 0.000000f, 1.285324f);
        pGameObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        m_pObjRoom = pGameObj;

        Object FDObj = AssetBundleModule.Load("Object/Deco_Object/FD0001/FD0001");
        Object FDpObj = Instantiate(FDObj) as Object;
        GameObject pFDGameObj = FDpObj as GameObject;
        pFDGameObj.name = "Sister_FD_CAT";
        // Uses the legacy animation component, so the decoration prefab must carry one or this
        // line throws.
        pFDGameObj.animation.wrapMode = WrapMode.Loop;
        pFDGameObj.transform.position = new Vector3(-0.8367858f, 0.1017188f, 0.212132f);
        pFDGameObj.transform.Rotate(new Vector3(0f, 141.4012f, 0f));

        m_pObjFunctionDeco = pFDGameObj;
	}

    /// <summary>
    /// Spawns the box only when the lucky-card flag equals 1 and tutorial mode is off, and only
    /// while m_pObjPresentBox is null, so calling it again adds no second box.
    /// </summary>
    public void makePresentBox()
    {
        if (SingleTon.MyChar.m_bCanGetLuckyCard == 1 && !SingleTon.MyChar.m_flagTutorialMode)
        {
            if (m_pObjPresentBox == null)
            {
                Object Obj = AssetBundleModule.Load("Object/Etc_Object/present_box/present_box");
                Object pObj = Instantiate(Obj) as Object;
                GameObject pGameObj = pObj as GameObject;
                pGameObj.name = "PresentBoxObject";

                pGameObj.animation.wrapMode = WrapMode.Loop;
                pGameObj.transform.position = new Vector3(-0.9430322f, 0.1017188f, -0.1839877f);
                pGameObj.transform.Rotate(new Vector3(0f, 141.4012f, 0f));

                // Adds PresentBoxObject only when the prefab lacks it, which avoids a duplicate
                // component.
                if (pGameObj.GetComponent<PresentBoxObject>() == null)
                {
                    pGameObj.AddComponent<PresentBoxObject>();
                }

                m_pObjPresentBox = pGameObj;
            }
        }
    }

    void Start()
    {
        makePresentBox();

		// Frees the texture and prefab of the NPC template looked up by the character's battle id;
		// a missing template is skipped.
		NpcTemplate tmptemplate = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(SingleTon.MyChar.m_wBattleRefID);
		if(tmptemplate != null)
		{
			tmptemplate.UnloadTexture();
			tmptemplate.UnloadPrefab();
		}

        // The spot light is made at most once, and only when the reported shader level is exactly
        // 6; other levels get no extra light.
        if (m_pLight == null && SystemInfo.graphicsShaderLevel == 6)
        {
            GameObject LightObj = (GameObject)Object.Instantiate(new GameObject());
            m_pLight = LightObj.AddComponent<Light>();
            m_pLight.type = LightType.Spot;
            m_pLight.transform.position = new Vector3(-0.49f, 2.51f, -12.26f);
            m_pLight.transform.Rotate(new Vector3(22f, 0f, 0f));
            m_pLight.intensity = 6f;
        }

        // The UI must exist before the brother display and OnView calls below.
        m_pUI = new UIInfoModeMain(gameObject);

        // When the player is not coming back from a visit and a level-up check is pending, the
        // remembered mode is forced to 0 before OnView restores it; the visit and wall flags are
        // then cleared for the next entry.
        if (!SingleTon.MyChar.m_flagOtherVisited)
        {
            if (SingleTon.MyChar.m_flagElderLevelUpCheck || SingleTon.MyChar.m_flagBrotherLevelUpCheck)
            {
                SingleTon.MyChar.UIModeMemoriedScene = 0;
            }
        }

        SingleTon.MyChar.m_flagOtherVisited = false;

        SingleTon.MyChar.m_flagOtherWall = false;

        // With a brother display, the top menu is shown if it is registered and the display is
        // hidden; without one, only a log line is written.
        if (m_pUI.m_pBrotherDisplay != null)
        {
            FCNGUIBase sampleUI234 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
            if (sampleUI234 != null)
            {
                FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
            }
            m_pUI.m_pBrotherDisplay.OnHide();
        }
        else
        {
            UnityEngine.Debug.Log(StringData.GetStringData(StringData.InfoMain_10));
        }
        // Reopens the remembered UI mode, which is 0 after the level-up reset above.
        m_pUI.OnView(SingleTon.MyChar.UIModeMemoriedScene, false);
        SingleTon.MyChar.SetGuiMode(2, gameObject);

        if (SingleTon.MyChar.m_flagOtherBrotherRunaway)
        {
            SingleTon.MyChar.m_flagOtherBrotherRunaway = false;
        }
        // Applies the background effect at once instead of waiting for the first 10-second check
        // in FixedUpdate.
        CheckBackGroundEffect();
        
		SingleTon.MyChar.BattleView = false;

		GlobalData.gGameMode = 4;
    }

    /// <summary>
    /// Stops and clears any current music, binds the music manager to this object, registers the
    /// main track under table index 4000 with fade type 1, then plays that index; the two 4000
    /// values must match.
    /// </summary>
    public void OnStartBGM()
    {
        if (GlobalData.g_GBMSoungMgr != null)
        {
            GlobalData.g_GBMSoungMgr.AllStop();
            GlobalData.g_GBMSoungMgr.RemoveAll();
        }
        GlobalData.SetBGMSoundMgr(gameObject);
        SoundTemplate pSoundTemplate = null;
        RSSound pSound = null;

                                        // Table Index 4000

        pSoundTemplate = GlobalData.g_SoundTemplateMgr.CreateSoundTemplate(4000, 1, "Sound/BGM/Main_BGM");
        pSound = GlobalData.g_GBMSoungMgr.CreateRSSound(pSoundTemplate);
        pSound.m_bFadeInOutType = 1;

        ushort wTableIndex = 4000;
        GlobalData.g_GBMSoungMgr.OnBGMSoundPlay(wTableIndex);
    }


    /// <summary>
    /// The snow effect stays only when the optimization flag is true, the background-effect event
    /// exists, its m_dwData1 is 2 or 3 and its state is eState_Start; every other path destroys it
    /// and clears the field. When kept, it is created once and afterwards only replayed, so the
    /// 10-second rechecks never stack effects.
    /// </summary>
    public void CheckBackGroundEffect()
    {
        if (GlobalData.g_flagOptimization == true)
        {
            SystemEvent pEvent = GlobalData.g_SystemEventMgr.getEventState(SystemEvent.eEventType.eEventType_BackGroundEffect);
            if (pEvent != null)
            {
                if (pEvent.m_dwData1 == 2 || pEvent.m_dwData1 == 3)
                {
                    // m_bState is cast straight to eState, so its numeric value must match an
                    // eState member.
                    SystemEvent.eState eState = (SystemEvent.eState)pEvent.m_bState;
                    if (eState == SystemEvent.eState.eState_Start)
                    {
                        if (m_pBackGroundEffect == null)
                        {
                            m_pBackGroundEffect = UIManager.CommonUIRectRoot.gameObject.AddComponent<EffectPrefab>();
                            m_pBackGroundEffect.setEffect("Effect_snow", true);
                            m_pBackGroundEffect.Play();
                        }
                        else
                        {
                            m_pBackGroundEffect.Play();
                        }
                    }
                    else
                    {
                        if (m_pBackGroundEffect != null)
                        {
                            m_pBackGroundEffect.DestroyPrefab();
                            m_pBackGroundEffect = null;
                        }
                    }
                }
                else
                {
                    if (m_pBackGroundEffect != null)
                    {
                        m_pBackGroundEffect.DestroyPrefab();
                        m_pBackGroundEffect = null;
                    }
                }
            }
            else
            {
                if (m_pBackGroundEffect != null)
                {
                    m_pBackGroundEffect.DestroyPrefab();
                    m_pBackGroundEffect = null;
                }
            }
        }
        else
        {
            if (m_pBackGroundEffect != null)
            {
                m_pBackGroundEffect.DestroyPrefab();
                m_pBackGroundEffect = null;
            }
        }
    }
    
    /// <summary>
    /// Called each fixed step in tutorial mode. After more than 5 seconds it shows a reminder for
    /// step 1, 2 or 6 through the InfoMain held on MyChar and resets the timer. Other steps also
    /// reset the timer, so the reminder repeats about every 5 seconds.
    /// </summary>
    public void TutorialUpdate()
    {
        if (m_fTutialTimeConst < m_fTutialTime)
        {
            switch (SingleTon.MyChar.TutorialStep)
            {
                case 1:
                    if (SingleTon.MyChar.m_pInfoMain != null)
                    {
                        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(StringData.GetStringData(StringData.InfoMain_2), true);
                    }
                    break;
                case 2:
                    if (SingleTon.MyChar.m_pInfoMain != null)
                    {
                        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(StringData.GetStringData(StringData.InfoMain_7), true);
                    }
                    break;
                case 6:
                    if (SingleTon.MyChar.m_pInfoMain != null)
                    {
                        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(StringData.GetStringData(StringData.InfoMain_8), true);
                    }
                    break;
            }
            m_fTutialTime = 0.0f;
        }
        else
        {
            m_fTutialTime += Time.deltaTime;
        }
    }

	/// <summary>
	/// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed timestep, so every timer here
	/// advances per physics step, not per rendered frame.
	/// </summary>
	void FixedUpdate()
	{
        m_pOftenUpdateTime += Time.deltaTime;

        if (InfoMain.m_pOftenUpdateConst < m_pOftenUpdateTime)
        {
            m_pOftenUpdateTime = 0f;

            CheckBackGroundEffect();
        }

        if (SingleTon.MyChar.m_flagTutorialMode)
        {
            TutorialUpdate();
        }

		m_pUI.OnFixedUpdate(Time.deltaTime);

        GlobalData.g_FXSoundMgr.OnUpdate(Time.deltaTime);

        // Music starts once m_fStartBMGTime passes 1 second. When the manager reports no sounds,
        // the flag drops and the timer goes to -1, so a restart needs 2 more seconds (from -1 to
        // above 1).
        if (SingleTon.MyChar.m_NewMyOption.m_bEnableBgmVolume == 1)
        {
            if (m_flagStartBMG == false)
            {
                m_fStartBMGTime += Time.deltaTime;
                if (m_fStartBMGTime > 1.0f)
                {
                    m_fStartBMGTime = 0.0f;
                    m_flagStartBMG = true;

                    OnStartBGM();
                }
            }
            else
            {
                GlobalData.g_GBMSoungMgr.OnUpdate(Time.deltaTime);
                if (GlobalData.g_GBMSoungMgr.GetCount() == 0)
                {
                    m_flagStartBMG = false;
                    m_fStartBMGTime = -1.0f;
                }
            }
        }
        else
        {
            // Turning music off in the options stops and clears it once; the flag keeps this from
            // repeating every step.
            if (m_flagStartBMG == true)
            {
                GlobalData.g_GBMSoungMgr.AllStop();
                GlobalData.g_GBMSoungMgr.RemoveAll();
                m_flagStartBMG = false;
            }
        }


		m_pUI.OnUpdate(Time.deltaTime);
		
		// GetKey stays true for every step the key is held, so this block repeats while Escape is
		// down; tutorial mode, disabled GUI and UI mode 0 each skip it.
		if (Input.GetKey(KeyCode.Escape))
		{
			if( SingleTon.MyChar.m_flagTutorialMode == true )
			{
				return;
			}
            if (GlobalData.g_flagGUIEnabled == false)
            {
                return;
            }
            if (SingleTon.MyChar.UIModeMemoriedScene == 0)
            {
                return;
            }

            bool ringMessage = false;

            // The popup opened here is closed at the end of the same block, so it lasts no longer
            // than this step.
            if (!GlobalData.CheckLoadCharTemplate(1))
            {
                OnPopUpMessage(StringData.GetStringData(StringData.InfoMain_0), false);
                ringMessage = true;
            }

            // With scene mode 1, a brother status screen in any visibility state other than
            // eMV_VisibleOn_None is switched to eMV_VisibleOn; only eMV_VisibleOn_None falls back
            // to mode 0.
            if (SingleTon.MyChar.UIModeWithScene == 1)
            {
                if (UIManager.m_UIBrotherStatus != null)
                {
                    if (UIManager.m_UIBrotherStatus.EMoveVisivleUI != UIBrotherStatus.eMoveVisivle.eMV_VisibleOn_None)
                    {
                        UIManager.m_UIBrotherStatus.EMoveVisivleUI = UIBrotherStatus.eMoveVisivle.eMV_VisibleOn;
                    }
                    else
                    {
                        m_pUI.OnView(0, false);
                    }
                }
                else
                {
                    Debug.Log( StringData.GetStringData(StringData.InfoMain_11) );
                }
            }
            else
            {
                m_pUI.OnView(0, false);
            }

            if (ringMessage)
            {
                OnPopUpMessageClose();
            }

            // A hidden top menu gets both move flags raised, as in OnShowTopButton; the display
            // then resumes its buttons and GUI input is switched back on.
            if( !m_pUI.m_pBrotherDisplay.FlagShowTopMenu )
            {
                m_pUI.m_pBrotherDisplay.FlagTopMenuMove = true;
                m_pUI.m_pBrotherDisplay.m_flagTopButtonMove = true;
            }

            m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
            GlobalData.g_flagGUIEnabled = true;
        }
	}
	
	void LateUpdate()
	{
		if (null != m_pUI)
		{
			m_pUI.OnLateUpdate(Time.deltaTime);

            // The present box is active only while the UI is in mode 0.
            if (m_pObjPresentBox != null)
            {
                if (m_pUI.UIMode == 0)
                {
                    m_pObjPresentBox.SetActiveRecursively(true);
                }
                else
                {
                    m_pObjPresentBox.SetActiveRecursively(false);
                }
            }
		}

        // Lerp eases in ever smaller steps, so the move ends by snapping once the camera is within
        // 0.0001. Rotation snaps at the same moment, judged by position alone. Lerp clamps its
        // factor at 1, so a frame longer than about 0.137 s (1 / 7.29) jumps straight to the
        // target.
        if (m_eCameraState == InfoMain.eCameraState.eCS_Original)
        {
            m_pCameraGameObject.transform.position = Vector3.Lerp(m_pCameraGameObject.transform.position, m_v3Original, m_fLerpSpeed * Time.deltaTime);
            m_pCameraGameObject.transform.rotation = Quaternion.Lerp(m_pCameraGameObject.transform.rotation, m_qtOriginal, m_fLerpSpeed * Time.deltaTime);

            if (Vector3.Distance(m_pCameraGameObject.transform.position, m_v3Original) < m_fElapsePosLength)
            {
                m_pCameraGameObject.transform.position = m_v3Original;
                m_pCameraGameObject.transform.rotation = m_qtOriginal;
                m_eCameraState = InfoMain.eCameraState.eCS_None;
            }
        }
        else if (m_eCameraState == InfoMain.eCameraState.eCS_Expansion)
        {
            m_pCameraGameObject.transform.position = Vector3.Lerp(m_pCameraGameObject.transform.position, m_v3Expansion, m_fLerpSpeed * Time.deltaTime);
            m_pCameraGameObject.transform.rotation = Quaternion.Lerp(m_pCameraGameObject.transform.rotation, m_qtExpansion, m_fLerpSpeed * Time.deltaTime);

            if (Vector3.Distance(m_pCameraGameObject.transform.position, m_v3Expansion) < m_fElapsePosLength)
            {
                m_pCameraGameObject.transform.position = m_v3Expansion;
                m_pCameraGameObject.transform.rotation = m_qtExpansion;
                m_eCameraState = InfoMain.eCameraState.eCS_None;
            }
        }
	}

	void OnGUI()
	{
		if (!SingleTon.MyChar.CheckGUIVisible())
		{
			return;
		}

		// OnGUI runs once per event; only repaint, layout, mouse down, mouse up and key down get
		// through, so drags, scrolls and other events are ignored here.
		if (Event.current.type.Equals(EventType.Repaint) == false && 
			Event.current.type.Equals(EventType.MouseDown) == false && 
			Event.current.type.Equals(EventType.MouseUp) == false && 
			Event.current.type.Equals(EventType.KeyDown) == false && 
			Event.current.type.Equals(EventType.Layout) == false)
		{
			return;;
		}

		GUI.skin = GlobalData.GetGUISkin();

		if (m_pUI != null)
		{
			m_pUI.OnGUI();
		}

		// The chat notice is drawn only in UI mode 0.
		if (m_pUI.UIMode == 0)
		{
			GlobalData.g_NoticeMgr.OnNoticeChatDisplay();
		}
	}

	#region UIInfoModeMainScene Anim Event Fuction


	/// <summary>
	/// Shows a message popup, then requests the BattleMode scene.
	/// </summary>
	public void OnNextButtonClick()
	{
        OnPopUpMessage(StringData.GetStringData(StringData.InfoMain_1), false);
		Application.LoadLevel("BattleMode");
	}
	#endregion

	#region UIInfoModeMainScene UI Event Function

	/// <summary>
	/// Reuses any RSGuiPopUp it finds, changing only its text and forcing m_flagOk to true whatever
	/// flagOk says. Otherwise it creates one on a new object named Message_UIPopUp, the name
	/// OnPopUpMessageClose looks for, and records OnPopUpMessageClose as its callback name.
	/// </summary>
	public void OnPopUpMessage(string szMessage, bool flagOk)
	{
		RSGuiPopUp ui = (RSGuiPopUp)FindObjectOfType(typeof(RSGuiPopUp));

		if (ui == null)
		{
			GameObject msgbox = new GameObject("Message_UIPopUp");
			ui = msgbox.gameObject.AddComponent<RSGuiPopUp>();
			ui.SetUpInfo(3, this.gameObject, szMessage, flagOk);
			ui.m_szCallFunction = "OnPopUpMessageClose";
		}
		else
		{
            if (ui.m_flagOk == false)
            {
                ui.m_flagOk = true;
            }
			ui._szText = szMessage;
		}
	}

	/// <summary>
	/// Destroys the popup found by name only while its m_flagDestroy is false; Find sees active
	/// objects only, so an inactive popup is left in place.
	/// </summary>
	public void OnPopUpMessageClose()
	{
		GameObject popup = GameObject.Find("Message_UIPopUp");
		if(popup != null)
		{
			if(popup.GetComponent<RSGuiPopUp>().m_flagDestroy == false)
				GameObject.Destroy(popup);
		}
	}

	public void OnScheduleUIEvent(UIMission pUI)
	{
		bool ringMessage = false;
		
		// As with the Escape key, the popup opened for an unloaded template is closed again before
		// this call returns.
		if (!GlobalData.CheckLoadCharTemplate(1))
		{
			OnPopUpMessage(StringData.GetStringData(StringData.InfoMain_0), false);
			ringMessage = true;
		}
		
		if (ringMessage)
		{
			OnPopUpMessageClose();
		}
	}

    /// <summary>
    /// Raises both move flags only when the top menu's current visibility differs from bShow, so a
    /// request matching the current state does nothing.
    /// </summary>
    public void OnShowTopButton(bool bShow)
    {
        if (m_pUI != null && m_pUI.m_pBrotherDisplay != null)
        {
            if (m_pUI.m_pBrotherDisplay.FlagShowTopMenu != bShow)
            {
                m_pUI.m_pBrotherDisplay.FlagTopMenuMove = true;
                m_pUI.m_pBrotherDisplay.m_flagTopButtonMove = true;
            }
        }
    }

    /// <summary>
    /// Maps a button id to a UI change: 33 opens view 2 and clears that button's effect, 39 opens
    /// view 3 unless the schedule check blocks it, 42 closes the talk menu, and 41 or any other id
    /// does nothing.
    /// </summary>
    public void OnMovePanel(short eButtonID, bool bTopMenuMove = true)
    {
        switch (eButtonID)
        {
            case 33:
                m_pUI.OnView(2, false);
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.SetButtonEffect(1, 33, false);
                break;

            case 39:
                // Blocked when the brother's status is non-zero and the current schedule's
                // template type is 2; with no current schedule the view opens.
                if (SingleTon.Brother.m_BrotherInfo.m_wStatus != 0 &&
                        SingleTon.Brother.m_ScheduleMgr.m_pCurSchedule != null &&
                        SingleTon.Brother.m_ScheduleMgr.m_pCurSchedule.m_pScheduleTemplate.m_bType == 2)
                {
                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_115));
                }
                else
                {
                    m_pUI.OnView(3, false);
                }
                break;

            case 41:
                break;

            case 42:
                m_pUI.m_pBrotherDisplay.OnCloseTalkMenu();
                break;

            default:
                break;
        }
    }

	public void OnBrotherDisplayMouseUpEvent(RSGuiButton pRSGuiButton)
	{
		pRSGuiButton.OnMouseExit();

		// Any button except 30 closes the brother's self chat first.
		if (pRSGuiButton.m_wID != 30)
		{
			SingleTon.Brother.OnCloseSelfChatting();
		}

        // 임시 키 처리 로직
        if (SingleTon.MyChar.UIModeMemoriedScene != 0 && pRSGuiButton.m_wID == 39)
        {
            return;
        }

        // Each tutorial step accepts only some ids (step 2: 34 or 39, steps 3 to 5: 32, step 6:
        // 33, step 7: 30). Any other id shows that step's hint and returns before OnMovePanel;
        // steps not listed let every id through.
        if (SingleTon.MyChar.m_flagTutorialMode)
        {
            if (SingleTon.MyChar.TutorialStep == 2 &&
                pRSGuiButton.m_wID != 34 &&
                pRSGuiButton.m_wID != 39)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_2));
                return;
            }
            else if (SingleTon.MyChar.TutorialStep == 3 || 
                SingleTon.MyChar.TutorialStep == 4 ||
                SingleTon.MyChar.TutorialStep == 5)
            {
                if (pRSGuiButton.m_wID != 32)
                {
                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_9));
                    return;
                }
            }
            else if (SingleTon.MyChar.TutorialStep == 6 && pRSGuiButton.m_wID != 33)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_3));
                return;
            }
            else if (SingleTon.MyChar.TutorialStep == 7 && pRSGuiButton.m_wID != 30)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_4));
                return;
            }
        }

        OnMovePanel(pRSGuiButton.m_wID, true);
	}

    /// <summary>
    /// Shows the same tutorial hints as the mouse-up handler but does not return after them, so the
    /// switch below still runs for an id the step does not allow.
    /// </summary>
    public void OnBrotherDisplayEvent(short wId)
    {
        if (wId != 30)
        {
            SingleTon.Brother.OnCloseSelfChatting();
        }

        if (SingleTon.MyChar.m_flagTutorialMode)
        {
            if (SingleTon.MyChar.TutorialStep == 2 && 
                wId != 34 && 
                wId != 39)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_2));
            }
            else if (SingleTon.MyChar.TutorialStep == 3 ||
                    SingleTon.MyChar.TutorialStep == 4 ||
                    SingleTon.MyChar.TutorialStep == 5)
            {
                if (wId != 32)
                {
                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_9));
                }
            }
            else if (SingleTon.MyChar.TutorialStep == 6 && wId != 33)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_3));
            }
            else if (SingleTon.MyChar.TutorialStep == 7 && wId != 30)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_4));
            }
        }

        switch (wId)
        {
            // Each case acts only while neither move flag is set, so a click during a top-menu
            // move is ignored; after the view changes, a shown top menu gets both flags raised to
            // start its move.
            case 33:
                if (m_pUI.m_pBrotherDisplay.FlagTopMenuMove == false &&
                    m_pUI.m_pBrotherDisplay.m_flagTopButtonMove == false)
                {
                    m_pUI.OnView(2, false);
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.SetButtonEffect(1, 33, false);


                    if (m_pUI.m_pBrotherDisplay.FlagShowTopMenu)
                    {
                        m_pUI.m_pBrotherDisplay.FlagTopMenuMove = true;
                        m_pUI.m_pBrotherDisplay.m_flagTopButtonMove = true;
                    }
                    
                }
                break;

            case 34:
                if (m_pUI.m_pBrotherDisplay.FlagTopMenuMove == false &&
                    m_pUI.m_pBrotherDisplay.m_flagTopButtonMove == false)
                {
                    // The same schedule block as OnMovePanel's case 39, but here it returns from
                    // the whole method.
                    if (SingleTon.Brother.m_BrotherInfo.m_wStatus != 0 &&
                        SingleTon.Brother.m_ScheduleMgr.m_pCurSchedule != null &&
                        SingleTon.Brother.m_ScheduleMgr.m_pCurSchedule.m_pScheduleTemplate.m_bType == 2)
                    {
                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_115));
                        return;
                    }

                    m_pUI.OnView(3, false);
                    if (m_pUI.m_pBrotherDisplay.FlagShowTopMenu)
                    {
                        m_pUI.m_pBrotherDisplay.FlagTopMenuMove = true;
                        m_pUI.m_pBrotherDisplay.m_flagTopButtonMove = true;
                    }
                }
                break;

            case 35:
                if (m_pUI.m_pBrotherDisplay.FlagTopMenuMove == false &&
                    m_pUI.m_pBrotherDisplay.m_flagTopButtonMove == false)
                {
                    m_pUI.OnView(4, false);
                    if (m_pUI.m_pBrotherDisplay.FlagShowTopMenu)
                    {
                        m_pUI.m_pBrotherDisplay.FlagTopMenuMove = true;
                        m_pUI.m_pBrotherDisplay.m_flagTopButtonMove = true;
                    }
                }
                break;
        }
    }
	#endregion

    private void OnApplicationPause()
    {
        // Flips g_flagInGame each time Unity calls this, without reading whether the app is
        // pausing or resuming.
        GlobalData.g_flagInGame = !GlobalData.g_flagInGame;
    }
}
