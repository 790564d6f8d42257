/*
 * Holds the state of the player's own character as a Unity component that persists across scenes:
 * account identity, the two sockets, and the many list managers for inventory, missions, friends,
 * guilds, rankings and more, all built fresh by SetUpInfo. Awake keeps the object alive across
 * scene loads, and Start prepares the loading-screen rectangles and the guide-mission updater.
 * SetGuiMode records which scene main component is active and drops references that do not belong
 * to that mode. A count of open NGUI views drives CheckGUIVisible, which switches legacy GUI and
 * the main camera's GUI layer on and off. Several property setters turn state changes into side
 * effects, such as server requests or tutorial dialogues.
 */
using UnityEngine;
using System;

public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
    private Vector2        m_vSmallSize    = new Vector2(.0001f, .0001f);
    private Vector2        m_vOriginalSize = new Vector2(1f, 1f);

    private const float    CHECK_AUTH_PACKET_UPDATE                       = .1f;
    private const float    CHECK_AUTH_SERVICE_CLOSE                       = 1f;

    private const float    CHECK_SESSION_PACKET_UPDATE                    = .1f;
    /// <summary>
    /// Besides any use elsewhere, SetUpInfo copies this value into the match-friend manager as its
    /// delay.
    /// </summary>
    private const float    CHECK_PINGINFO_UPDATE                          = 10f;
    private const float    CHECK_PING_UPDATE                              = 30f;

    private const uint     DISCONNECT_NETWORK_BAD                         = 7;
    private const uint     CHECK_HACKINGTOOL_UPDATE                       = 7;

    private const float    CHECK_NEW_UPDATE                               = 3f;
    private const float    CHECK_DELETEMISSION_UPDATE                     = 5f;
    private const float    CHECK_GUIDEMISSION_UPDATE                      = 1f;

    private int                     m_nCallMemoryPopUp               = 0;
    public byte                     m_bCanGetLuckyCard               = 0;

    /// <summary>
    /// Set whenever the NGUI count changes, so CheckGUIVisible reconfigures the main camera once
    /// per change rather than on every call.
    /// </summary>
    bool                            m_bNeedScaleChange = false;
    /// <summary>
    /// Number of NGUI views currently reported open; any nonzero value makes CheckGUIVisible hide
    /// legacy GUI.
    /// </summary>
    int                             m_nShowNGUICount   = 0;

    // 중복 로그인이냐 아니냐
    public bool                     m_flagObjectType                = false; // false : master    true : slave
    /// <summary>
    /// Compared with the guild master ID in IsGuildMaster; SetUpInfo resets it to 0.
    /// </summary>
    public uint                     m_dwObjectID;
    public uint                     m_dwKeyID;
    public byte                      m_bType;

    public string                   m_szAccountID;  // 계정이름
    public string                   m_szName;       // 케릭터이름

    public Texture2D                m_TexureMyImage = null;
    public string                   m_szDownLoadString;

    // 서버 관련
    public RSSocket                 m_AuthSock;
    public RSSocket                 m_Sock;

    // 인벤 관련
    public InventoryMgr             m_InventoryMgr;
    // 시큐어 인포 관련
    public GameObjectInfo           m_ObjectInfo;
    // 동료 관련
    public BrotherObjectListMgr     m_BrotherObjectMgr;

    // 핵 툴 검사
    public float                    m_fCheckHackToolUpdateTime = 0f;
    public bool                     m_bFindHackTool = false;

    // 서버에서 체계적으로(?) 나오지 않은 종료인지 검사
    public bool                     m_bNotNormalServerDisconnect = false;

    // 핸드폰 메모리 테스트
    public uint                     m_dwLowMemoryWarningCount = 0;

    public float                    m_fLastSendPingTime = 0f;
    public float                    m_fLastRecvPingTime = 0f;

    // 미션 관련
    public MissionMgr               m_MissionMgr;

    // 일정 관련
    public ScheduleMgr              m_ScheduleMgr;

    // 에피소드 달성정보 관련
    public EpisodeMgr               m_EpisodeMgr;

    // 달성정보 관련
    public AchievementList          m_AchievementList;

    // UI모드                       // 1 : 로그인                 2 : 로비        3 : 배틀
    public byte                     m_bGuiMode;

    /// <summary>
    /// Only the main component matching m_bGuiMode is kept; SetGuiMode nulls the other main
    /// components on every mode switch.
    /// </summary>
    public LoginMain                m_pLoginMain;
    public InfoMain                 m_pInfoMain;
    public GameMain                 m_pGameMain;
    public FriendInfoMain           m_pFriendInfoMain;

    // 로비 트랜스폼
    private byte                    m_bUIModeWithoutScene;

    // 씬 Lobby Or NPC 에 따른 로비UI 트랜스폼
    private byte                    m_bUIModeWithScene;


    /// <summary>
    /// Cleared when entering login, info, friend-info or an unknown mode, but kept through battle
    /// mode; SetElderObject assigns it directly.
    /// </summary>
    public ElderObject              m_pElderObject;

    // 배틀모드
    public bool                     m_flagGameStart = false;
    private eGameMainType           m_eGameMainType;
    // 현재 수행 미션 정보
    public Mission                  m_pCurrentMission;
    public GuildMission             m_pCurrentGuildMission;
    public GuildChallenge           m_pCurrentGuildChallenge;
    public SurvivalSinglePlay       m_pCurrentSurvivalSinglePlay;

    // 중복접속 확인창
    public bool                     m_flagServerConnect = false;


    // 인증서버 CLOSE 확인
    public WWW                      m_www;
    public float                    m_fAuthServerClose = 0f;

    // 배틀모드 선택
    public byte                     m_bBattleModeType;
    public ushort                   m_wBattleRefID;
    public ushort                   m_wBattleLevel;
    /// <summary>
    /// Backing field of the m_pBattleBrother property; assign through the property so that the
    /// positive-effect request is sent.
    /// </summary>
    private BrotherObjectInfo       m_pBattleBrother2;
    public ushort                   m_wBattleBrotherHp;


    public ScheduleResult           m_ScheduleResult;
    public int                      m_nBattleCount; // 같은 모드로 하기 버튼 눌렀을때 강제 카운팅

    public FriendMgr                m_SearchFriendMgr;
    public FriendMgr                m_MatchFriendMgr;

    // 쪽지 관련
    public MessageMgr               m_MessageMgr;
    // 친구 관련
    public FriendMgr                m_FriendMgr;
    // 원수 관련
    public HostileMgr               m_HostileMgr;

    public GiftMgr                  m_RecvGiftMgr;              // MyInfo-Gifts
    public PostMgr                  m_SendPostMgr, m_RecvPostMgr;               // MyInfo-Hostiles
    public PraiseMgr                m_PraiseMgr;                // MyInfo-Praise
    public EscortMgr                m_TotalEscortMgr;           // GameMainUI-Escort 전체목록
    public EscortMgr                m_EscortMgr;                // GameMainUI 등록 전체목록
    public EscortMgr                m_MyRegistEscortMgr;
    public EscortMgr                m_RegistEscortMgr;          // MyInfo-EscortHistory
    public CommentMgr               m_CommentMgr;
    public PositiveEffectMgr        m_PositiveEffectMgr;        // 힘 지혜 source 출처

    // 방문중인 친구
    public Friend                   m_pVisitFriend;
    public Hostile                  m_pHostile;

    // 현상수배자
    public bool                     m_flagWanted;
    public WantedMgr                m_WantedMgr;                // Wanted 매니저
    public Wanted                   m_pCurWanted;               // Wanted

    public uint                     m_dwWantedRewardMoney;      // Wanted Reward
    public uint                     m_dwWanredRewardExp;

    public MyOption                 m_MyOption;
    public NewMyOption              m_NewMyOption;

    // 새아이디
    public bool                     m_flagNew;

    // 시설물 업그레이드 가능 확인
    public bool                     m_flagElderLevelUpCheck;
    public bool                     m_flagBrotherLevelUpCheck;
    public float                    m_fElderLevelUpCheckTime;
    public float                    m_fBrotherLevelUpCheckTime;
    /// <summary>
    /// Records which check was opened last, 1 for elder or 2 for brother; the End methods leave it
    /// unchanged.
    /// </summary>
    public byte                     m_bLevelUpObjectType = 1;

    // 공격받았는지 체크
    public bool                     m_flagBrotherAttacked;
    public string                   m_szAttackerName = string.Empty;

    // Hp 낮은거 체크
    public bool                     m_flagHpCheck;
    public bool                     m_flagBrotherHpCheck;

    // 현상수배자 체크
    public bool                     m_flagWantedCheck;
    /// <summary>
    /// Seconds accumulated by CheckWanted since the wanted check began; the check lapses once this
    /// passes 120.
    /// </summary>
    public float                    m_fWantedCheckTime;



    // 동료 가출
    public bool                     m_flagOtherBrotherRunaway = false;

    public bool                     m_flagVersionCheck = false;

    // 신규 계정 체크
    public bool                     m_flagNewAccount = false;    // 인증성공후 도착한 Acc 과 비교

    public bool                     m_flagAuthServerConnect = false;

    // 공격받은 사람org 정보
    public byte                     m_bAttackerType;
    public uint                     m_dwAttackerID;

    public uint                     m_dwLostMoney;
    public byte                     m_bLostItemCount;

    public string                       m_szC2DMId = string.Empty;
    public string                       m_szPhoneNumber = string.Empty;

    public RevengeLogMgr                m_RevengeLogMgr;

    // TOP100랭킹
    public UserInfoMgr                  m_Top100HonorMgr;
    public UserInfoMgr                  m_Top100NotoriousMgr;
    public UserInfoMgr                  m_Top100RankMgr;

    // 내 랭킹
    public UserInfoMgr                  m_MyRankMgr;
    public UserInfoMgr                  m_MyNotoriousMgr;
    public UserInfoMgr                  m_MyHonorMgr;

    // 로딩이미지 표시
    private Texture2D                   m_TexLoading;
    private Rect                        m_RectLoading;
    private Rect                        m_RectLoadingText;
    public bool                         m_flagLoadBattleModeScreen;
    public bool                         m_flagLoadBattleMode;
    private string                      m_szLoadingText;
    private float                       m_fDelayTime;

    // 튜토리얼
    public bool                         m_flagTutorialMode;
    private byte                        m_bTutorialStep;
    public byte                         m_bBeforeStep;

    // 서버 응답 받은시
    public float                        m_fRecvServerTick;

    public NumberCountDisplay           m_NumberCountDisplay;

    public TradeMarketMgr               m_TradeMarketMgr;

    public WorldMgr                     m_WorldMgr;

    public GuildInfo                    m_MyGuild;

    public GuildChallengeResult         m_MyGuildChallengeResult;

    public GuildInfoMgr                 m_GuildMgr;

    public GuildCommentMgr              m_GuildCommentMgr;

    public GuildRankMgr                 m_GuildRankMgr;

    public MapOccupationInfoMgr         m_MapOccupationMgr;

    public GuildBattleInfoMgr           m_GuildBattleInfoMgr;

    // 현재 배틀이 모험모드인지 길드모드인지 체크.
    public bool                         m_flagGuildMission = false;

    /// <summary>
    /// Created in Start, so it is still null if read before Start has run.
    /// </summary>
    public GuideMissionUpdater          m_pGuideMissionUpdater;

    private uint                        m_dwRowNetworkCount = 0;

    private float                       m_fNewCheck = 0f;
    private float                       m_fPingTime = 35f;
    private float                       m_fPingCheckTime = 0f;
    private float                       m_fCheckDeleteMission = 0f;
    private float                       m_fCheckGuideMission = 0f;
    private float                       m_fCheckAuthPacket = 0f;

    // Session Keep Alive Packet
    private float                       m_fCheckSessionPacket = 0f;

    // temp flag
    private bool                        m_flagBattleMode = false;
    private bool                        m_bBattleView = false;

    public bool                         m_flagMissionSuccess;

    public bool                         m_flagOtherVisited = false;
    public bool                         m_flagOtherWall = false;

    // Memory Web에서 호출
    public void IncreaseNGUICount()
    {
        // Each call should be paired with a DecreaseNGUICount call; the count returns to zero only
        // once every view counted here has been released.
        m_nShowNGUICount++;
        m_bNeedScaleChange = true;
    }

    public void DecreaseNGUICount()
    {
        // Clamping at zero stops an extra decrease from leaving the count negative, which would
        // keep CheckGUIVisible reporting hidden. Example: two decreases from 2 give 1 and then 0;
        // a third decrease yields -1, which is reset to 0.
        m_nShowNGUICount--;
        if (m_nShowNGUICount < 0)
            m_nShowNGUICount = 0;

        m_bNeedScaleChange = true;
    }

    // Scene update()가 아닌 곳에서 NGUI 호출을 막기위한
    // GUI Enable 확인.
    public bool CheckGUIVisible()
    {
        // Any open NGUI view takes precedence: legacy GUI is disabled and false is returned, so
        // callers skip their immediate-mode drawing.
        if (m_nShowNGUICount != 0)
        {
            GUI.enabled = false;

            // The flag is cleared even when there is no main camera, so a camera that is missing
            // at this moment is not revisited until the count changes again.
            if (m_bNeedScaleChange)
            {
                m_bNeedScaleChange = false;

                // Without a main camera, only GUI.enabled changes.
                if (Camera.mainCamera != null)
                {
                    Camera.mainCamera.GetComponent<GUILayer>().enabled = false;
                    // A mask of 1 has only bit 0 set, so the camera renders layer 0 alone while
                    // NGUI views are shown.
                    Camera.mainCamera.cullingMask = 1;
                }
            }
            return false;
        }
        else
        {
            // With no counted views, legacy GUI is enabled again and the method returns true.
            GUI.enabled = true;

            if (m_bNeedScaleChange)
            {
                m_bNeedScaleChange = false;

                if (Camera.mainCamera != null)
                {
                    Camera.mainCamera.GetComponent<GUILayer>().enabled = true;
                    // int.MaxValue sets bits 0 through 30, so every layer except 31 is rendered
                    // again.
                    Camera.mainCamera.cullingMask = int.MaxValue;
                }
            }
        }
        return true;
    }



    // ******************************[getter , setter] start ****************************
    // *********************************************************************************
    public byte UIModeWithScene
    {
        get
        { 
            return m_bUIModeWithScene; 
        } 
        set
        {
            // Assigning the current value does nothing, so no UI update is pushed.
            if (m_bUIModeWithScene != value)
            {
                m_bUIModeWithScene = value;
                // The update goes through the SingleTon.MyChar instance rather than this one. It
                // happens only when the info main and its UI both exist and the UI holds a
                // different mode.
                if (SingleTon.MyChar.m_pInfoMain != null && SingleTon.MyChar.m_pInfoMain.m_pUI != null)
                if (SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode != m_bUIModeWithScene)
                    SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode = value;
            }
        }
    }

    // 튜토리얼중 Dialog UI memory
    public byte UIModeMemoriedScene
    {
        get
        {
            return m_bUIModeWithoutScene;
        }
        set
        {
            // Unlike UIModeWithScene, this setter stores the value without comparing it or
            // notifying any UI.
            m_bUIModeWithoutScene = value;
        }
    }

    public eGameMainType EGameMainType
    {
        get { return m_eGameMainType; }
        set { m_eGameMainType = value; }
    }

    public BrotherObjectInfo m_pBattleBrother
    {
        get
        {
            return m_pBattleBrother2;
        }
        set
        {
            // Every non-null assignment sends a positive-effect request of type 2 with that
            // brother's object ID, even when the same brother is assigned again. Assigning null
            // sends nothing, so the clears in SetGuiMode cause no request.
            m_pBattleBrother2 = value;
            if (m_pBattleBrother2 != null)
                SendCS_IF_OBJECTPOSITIVEEFFECT_REQ(2, m_pBattleBrother2.m_dwObjectID);
        }
    }

    public byte TutorialStep
    {
        get
        {
            return m_bTutorialStep;
        }
        set
        {
            // Repeating the current step is ignored, so the log, the before-step record and any
            // dialogue happen only on an actual change.
            if (m_bTutorialStep != value)
            {
                Debug.Log("m_bTutorialStep : " + m_bTutorialStep + " From Server : " + value);
                byte beforeStep = m_bTutorialStep;
                m_bBeforeStep = beforeStep;
                m_bTutorialStep = value;
				
				// Steps below 10 count as tutorial; 10 and above leave tutorial mode. Example:
				// step 9 sets the flag and step 10 clears it.
				if(m_bTutorialStep < 10)
				    m_flagTutorialMode = true;      // 튜토리얼 모드면 미션 적용 제외
                else
                    m_flagTutorialMode = false;

                
                // Dialogues and the end-of-tutorial actions fire only when the previous step was 0
                // or 8; any other transition updates just the step and the mode flag. Example:
                // going from 0 to 5 opens the talk with template 17, while going from 4 to 5 opens
                // nothing.
                if(beforeStep == 0 || beforeStep == 8)
                {
                    switch (m_bTutorialStep)
                    {
                        case 0:
                        case 1:
                            // Each dialogue case creates the sister talk UI and fetches it back
                            // from the manager. If it is found, the case sets the memories
                            // template whose ID it passes.
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
                            VALRERENSisterTalkUI kNextTemplateUI0 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;

                            if (kNextTemplateUI0 != null)
                                kNextTemplateUI0.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(100);
                            break;
                        case 2:
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
                            VALRERENSisterTalkUI kNextTemplateUI3 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;

                            if (kNextTemplateUI3 != null)
                                kNextTemplateUI3.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(12);
                            break;
                        case 3:
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
                            VALRERENSisterTalkUI kNextTemplateUI4 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;

                            if (kNextTemplateUI4 != null)
                                kNextTemplateUI4.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(14);
                            break;
                        case 4:
                            if(beforeStep != 3)
                            {
                                FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
                                VALRERENSisterTalkUI kNextTemplateUI5 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;

                                if (kNextTemplateUI5 != null)
                                    kNextTemplateUI5.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(15);
                            }
                            break;
                        case 5:
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
                            VALRERENSisterTalkUI kNextTemplateUI2 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;

                            if (kNextTemplateUI2 != null)
                                kNextTemplateUI2.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(17);
                            break;
                        case 6:
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
                            VALRERENSisterTalkUI kNextTemplateUI1 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;

                            if (kNextTemplateUI1 != null)
                                kNextTemplateUI1.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(19);
                            break;
                        case 7:
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
                            VALRERENSisterTalkUI kNextTemplateUI6 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;

                            if (kNextTemplateUI6 != null)
                                kNextTemplateUI6.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(21);
                            break;
                        case 8:
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
                            VALRERENSisterTalkUI kNextTemplateUI7 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;

                            if (kNextTemplateUI7 != null)
                                kNextTemplateUI7.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(23);
                            break;
                        case 9:
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
                            VALRERENSisterTalkUI kNextTemplateUI8 = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;

                            if (kNextTemplateUI8 != null)
                                kNextTemplateUI8.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(22);
                            break;
                        case 10:
                            // Reaching step 10 reports that step back to the server through the
                            // tutorial update request.
                            SendCS_MY_UPDATETUTORIALNEW_REQ(10);       // 튜토리얼 끝
                            break;
                        case 11:
                            // The object is looked up by name, so nothing happens unless an object
                            // called InfoModeUI carrying an InfoMain is loaded.
                            GameObject obj = GameObject.Find("InfoModeUI");
                            if (obj != null)
                            {
                                InfoMain inMain = obj.GetComponent<InfoMain>();
                                if (inMain != null)
                                {
                                    inMain.makePresentBox();
                                }
                            }
                            break;
                    }
                }
            }
        }
    }

    
    public void OnDisplayCheckElderLevelUp()
    {
        // Opening the elder check restarts its timer and marks elder, type 1, as the last opened
        // check; the brother check writes 2 to the same shared field.
        m_flagElderLevelUpCheck = true;
        m_fElderLevelUpCheckTime = 0f;
        m_bLevelUpObjectType = 1;
    }

    public void OnDisplayCheckBrotherLevelUp()
    {
        m_flagBrotherLevelUpCheck = true;
        m_fBrotherLevelUpCheckTime = 0f;
        m_bLevelUpObjectType = 2;
    }

    public void EndCheckElderLevelUp()
    {
        // Leaves m_bLevelUpObjectType at whatever value the last opening set.
        m_flagElderLevelUpCheck = false;
        m_fElderLevelUpCheckTime = 0f;
    }

    public void EndCheckBrotherLevelUp()
    {
        m_flagBrotherLevelUpCheck = false;
        m_fBrotherLevelUpCheckTime = 0f;
    }

    public void OnDisplayCheckWanted()
    {
        // Restarts the 120-second window tracked by CheckWanted.
        m_flagWantedCheck = true;
        m_fWantedCheckTime = 0f;
    }

    public void CheckWanted()
    {
        if (m_flagWantedCheck == false)
            return;

        // Adds the last frame's elapsed time, so the window is measured in seconds only when this
        // is called once per frame. Example: at 60 frames per second, the check lapses after
        // roughly 7200 calls.
        m_fWantedCheckTime += Time.deltaTime;
        if (m_fWantedCheckTime > 120f)
        {
            m_flagWantedCheck = false;
            m_fWantedCheckTime = 0f;
        }
    }

    public void EndCheckWanted()
    {
        m_flagWantedCheck = false;
        m_fWantedCheckTime = 0f;
    }

    public void OnDisplayCheckHp(bool flagBrother)
    {
        // The argument picks which of the two independent HP flags is set; the other flag is left
        // untouched.
        if (flagBrother)
            m_flagBrotherHpCheck = true;
        else
            m_flagHpCheck = true;
    }

    public void EndCheckHp(bool flagBrother)
    {
        // Clears only the flag chosen by the argument, mirroring OnDisplayCheckHp.
        if (flagBrother)
            m_flagBrotherHpCheck = false;
        else
            m_flagHpCheck = false;
    }

    public void OnDisplayCheckBrotherAttacked()
    {
        m_flagBrotherAttacked = true;

        #region [공격 알림 사운드]
        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1007);
        #endregion

        // The alarm component lives on the common UI root and is added only the first time, so
        // later alerts reuse the same instance.
        AttackedAlarmUI attackui = UIManager.CommonUIRectRoot.gameObject.GetComponent<AttackedAlarmUI>();

        if (attackui == null)
        {
            attackui = UIManager.CommonUIRectRoot.gameObject.AddComponent<AttackedAlarmUI>();
        }

        if (attackui != null)
        {
            attackui.OnPopUp();
        }
    }

    public void EndCheckBrotherAttacked()
    {
        m_flagBrotherAttacked = false;
    }
    // *********************************************************************************
    // ******************************[getter , setter] end ******************************








    // 인포설정
    public GameObjectInfo GetObjectInfo()
    {
        // Returns the instance created by SetUpInfo, or null if SetUpInfo has not run.
        return m_ObjectInfo;
    }

    public void SetGuiMode(byte bGuiMode, GameObject pGameObject)
    {
        // Mode values follow the case comments: 1 login, 2 info, 3 battle, 4 friend info. Any
        // other value clears only the four main components and the elder object.
        m_bGuiMode = bGuiMode;

        switch (m_bGuiMode)
        {
            case 1:
                {                            // login 
                    // GetComponent yields null when the given object lacks that component, leaving
                    // no main component set for the mode.
                    m_pLoginMain = pGameObject.GetComponent<LoginMain>();
                    m_pInfoMain = null;
                    m_pGameMain = null;
                    m_pElderObject = null;
                    m_pFriendInfoMain = null;
                    m_pVisitFriend = null;
                    // Assigned through the property, which sends no request for null.
                    m_pBattleBrother = null;
                    m_pHostile = null;
                }
                break;
            case 2:
                {                            // 정보
                    m_pInfoMain = pGameObject.GetComponent<InfoMain>();
                    m_pLoginMain = null;
                    m_pGameMain = null;
                    m_pElderObject = null;
                    m_pFriendInfoMain = null;
                    m_pBattleBrother = null;
                    m_pVisitFriend = null;
                    m_pHostile = null;
                }
                break;
            case 3:
                {                            // 전투
                    // Battle mode keeps the elder object, the battle brother and the hostile,
                    // which the login, info and friend-info modes clear.
                    m_pGameMain = pGameObject.GetComponent<GameMain>();
                    m_pInfoMain = null;
                    m_pLoginMain = null;
                    m_pFriendInfoMain = null;
                    m_pVisitFriend = null;
                }
                break;
            case 4:
                {                            // 친구 정보
                    // Friend-info mode keeps m_pVisitFriend, while still clearing the battle
                    // brother and hostile.
                    m_pFriendInfoMain = pGameObject.GetComponent<FriendInfoMain>();
                    m_pLoginMain = null;
                    m_pInfoMain = null;
                    m_pGameMain = null;
                    m_pElderObject = null;
                    m_pBattleBrother = null;
                    m_pHostile = null;
                }
                break;
            default:
                {
                    m_pLoginMain = null;
                    m_pInfoMain = null;
                    m_pGameMain = null;
                    m_pElderObject = null;
                    m_pFriendInfoMain = null;
                }
                break;
        }
    }

    public void SetElderObject(ElderObject pElderObject)
    {
        m_pElderObject = pElderObject;
    }

    public bool IsHaveGuild()
    {
        // A guild counts as held whenever m_MyGuild is set; SetUpInfo clears it.
        if (m_MyGuild == null)
            return false;

        return true;
    }

    public bool IsGuildMaster()
    {
        if (IsHaveGuild() == true)
        {
            // Master status is an ID comparison between the guild's master ID and this character's
            // object ID.
            if (m_MyGuild.m_dwGuildMasterID == m_dwObjectID)
                return true;
        }

        return false;
    }

    // 계정데이터 셋팅
    public void SetUpInfo()
    {
        // Each call resets the identity fields and rebuilds every manager and both sockets,
        // discarding whatever the previous instances held.
        m_dwWantedRewardMoney = 0;
        m_dwWanredRewardExp = 0;
        m_dwObjectID = 0;
        m_szAccountID = string.Empty;
        m_dwKeyID = 0;
        m_bType = 0;
        m_szName = string.Empty;

        m_InventoryMgr = new InventoryMgr();                    // 인벤토리
        m_AuthSock = new RSSocket();                            // 로그인 소켓
        m_Sock = new RSSocket();                                // 서버 소켓
        m_ObjectInfo = new GameObjectInfo();                    // 유아이 벤트리 스코어 정보
        m_BrotherObjectMgr = new BrotherObjectListMgr();        // 동료 리스트
        m_MissionMgr = new MissionMgr();                        // 미션 매니져
        m_ScheduleMgr = new ScheduleMgr();                      // 일정 매니져
        m_EpisodeMgr = new EpisodeMgr();                        // 에피소드 매니져
        m_flagGameStart = false;                                // 게임시작 플래그
        m_AchievementList = new AchievementList();              // 달성정보

        m_pElderObject = null;      // 급사장님 오브젝트
        // Uses the property, which stores the value without touching any UI.
        UIModeMemoriedScene = 0;    // 로비 트랜스폼 인덱스

        // 쪽지 관련
        m_MessageMgr = new MessageMgr();                        // 쪽지 매니져
        m_FriendMgr = new FriendMgr();
        m_HostileMgr = new HostileMgr();

        m_RecvGiftMgr = new GiftMgr();
        m_SendPostMgr = new PostMgr();
        m_RecvPostMgr = new PostMgr();            // MyInfo-Hostiles
        m_TotalEscortMgr = new EscortMgr();       // GameMainUI-Escort 전체목록
        m_EscortMgr = new EscortMgr();            // GameMainUI 등록 전체목록
        m_RegistEscortMgr = new EscortMgr();
        m_MyRegistEscortMgr = new EscortMgr();      // MyInfo Escort History
        m_PraiseMgr = new PraiseMgr();            // MyInfo-Praise
        m_CommentMgr = new CommentMgr();            // Friend Page(Comment)
        m_MyOption = new MyOption();
        m_NewMyOption = new NewMyOption();
        m_PositiveEffectMgr = new PositiveEffectMgr();
        m_ScheduleResult = new ScheduleResult();

        m_WantedMgr = new WantedMgr();
        m_SearchFriendMgr = new FriendMgr();
        m_MatchFriendMgr = new FriendMgr();
        // The match-friend list gets CHECK_PINGINFO_UPDATE as its delay; the search list and the
        // main friend list are left at their own defaults.
        m_MatchFriendMgr.m_fDelayTime = CHECK_PINGINFO_UPDATE;

        m_flagWanted = false;
        m_pCurWanted = null;

        m_RevengeLogMgr = new RevengeLogMgr();             // 친구 또는 원수 와의 이벤트 로그

        #region [Top 100 유저관리 매니저 생성 시점]
        m_Top100HonorMgr = new UserInfoMgr();
        m_Top100NotoriousMgr = new UserInfoMgr();
        m_Top100RankMgr = new UserInfoMgr();
        #endregion

        #region [My Player 유저관리 매니저 생성 시점]
        m_MyRankMgr = new UserInfoMgr();
        m_MyNotoriousMgr = new UserInfoMgr();
        m_MyHonorMgr = new UserInfoMgr();
        #endregion

        m_NumberCountDisplay = new NumberCountDisplay();
        m_TradeMarketMgr = new TradeMarketMgr();
        m_WorldMgr = new WorldMgr();

        // The guild and challenge result start empty, so IsHaveGuild and IsGuildMaster return
        // false until a guild is set again.
        m_MyGuild = null;
        m_MyGuildChallengeResult = null;
        m_GuildMgr = new GuildInfoMgr();

        // Unlike the other managers, the guild comment manager is cleared here rather than
        // created.
        m_GuildCommentMgr = null;

        m_GuildRankMgr = new GuildRankMgr();

        m_MapOccupationMgr = new MapOccupationInfoMgr();

        // The guild battle manager is created only when missing, so it alone keeps its contents
        // across a repeated SetUpInfo.
        if (m_GuildBattleInfoMgr == null)
            m_GuildBattleInfoMgr = new GuildBattleInfoMgr();
    }

    void Start()
    {
        m_fDelayTime = 0f;

        // Time.time is in seconds, so the stored tick is in milliseconds.
        m_fRecvServerTick = Time.time * 1000f; //제일 처음에 현재 틱을 넣어서 오류를 막는다.

        // The loading image rectangle uses the screen size read at Start; the text box is sized
        // through GlobalData's screen helpers.
        m_RectLoading = new Rect(0, 0, Screen.width, Screen.height);
        m_RectLoadingText = new Rect(GlobalData.CalScreenWidth(20), GlobalData.CalScreenHeight(400), GlobalData.CalScreenWidth(380), GlobalData.CalScreenHeight(80));

        // Built here rather than in SetUpInfo, so it exists once per component regardless of how
        // often account data is reset.
        m_pGuideMissionUpdater = new GuideMissionUpdater();
    }

    void Awake()
    {
        // Keeping this object across scene loads lets its sockets and managers outlive each scene
        // that SetGuiMode switches between.
        DontDestroyOnLoad(this);
        // Configures the analytics helper once, when this component wakes.
        GoogleAnalyticsHelper.Instance.Settings("UA-00000000-0", "game.example");
    }
}
