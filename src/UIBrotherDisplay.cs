using System;
using UnityEngine;

public partial class UIBrotherDisplay
{
    private Rect m_RectExit = new Rect(686f, 850f, 95f, 97f);	//나가기 버튼

    /// <summary>
    /// This holds a reference to the object this display belongs to, used by other parts of this
    /// partial class.
    /// </summary>
    private GameObject m_pGameObject;       //자기 자신

    private Texture2D m_TexExit = null;
    private GUIStyle m_ExistStyle = null;

    /// <summary>
    /// 아이템을 획득했는지를 확인하기 위함
    /// </summary>
    public bool m_flagNewItem = false;  //true 이면 아이템이 없는 것임

    Texture2D m_pTextureButtonOut = null;
    Texture2D m_pTextureButtonIn = null;


    /// <summary>
    /// These managers are created with the object, so they are never null before any other code
    /// runs. The CRect fields below start as null and must be assigned before use.
    /// </summary>
    public RSGuiManager m_pMenuListRSGuiMgr = new RSGuiManager(null);
    public RSGuiManager m_pButtonDownRsGuiMgr = new RSGuiManager(null);
    public RSGuiManager m_pResultRSGuiMgr = new RSGuiManager(null);

    #region _Rect
    protected RectManager m_pRectManager = null;

    //스케쥴 선택부분
    protected CRect m_prectEventL = null;
    protected CRect m_prectEventR = null;
    protected CRect m_prectMissionL = null;
    protected CRect m_prectMissionR = null;
    protected CRect m_prectExpL = null;
    protected CRect m_prectExpR = null;
    protected CRect m_prectMoneyL = null;
    protected CRect m_prectMoneyR = null;
    protected CRect m_prectItemL = null;
    protected CRect m_prectItemR = null;

    protected CRect m_prectRestString = null;

    //결과 부분
    protected CRect m_pScheduleResultGroupCRect_Texture = null;
    protected CRect m_pScheduleResultGroupCRect_Text = null;

    protected CRect m_rectHappyValue = null;
    protected CRect m_rectHappyBar = null;
    protected CRect m_rectAnnoyValue = null;
    protected CRect m_rectAnnoyBar = null;
    protected CRect m_rectAttackPwrValue = null;
    protected CRect m_rectAttackPwrBar = null;
    protected CRect m_rectAngelValue = null;
    protected CRect m_rectAngelBar = null;
    protected CRect m_rectDevilValue = null;
    protected CRect m_rectDevilBar = null;

    protected CRect m_rectFullAngelValue = null;
    protected CRect m_rectFullAngelBar = null;
    protected CRect m_rectFullDevilValue = null;
    protected CRect m_rectFullDevilBar = null;

    protected CRect m_rectAngelDevilWing = null;
    protected CRect m_rectAngelDevilIncreaseStat1 = null;
    protected CRect m_rectAngelDevilIncreaseStat2 = null;
    #endregion _Rect

    /// <summary>
    /// 상단에 있는 메뉴 버튼을 눌렀을 때 어떤건지 구분하기 위함
    /// </summary>
    public byte m_bMode = (int)MODE.SCHEDULE;

    //월드 맵이 열렸을 때 상단 메뉴 내리기
    bool m_flagTopMenuMove = false;
    float m_SumTopMenuPosY = 0;

    //상단의 시간 부분 내렸다가 다시 올리기
    public bool m_flagTopButtonMove = false;
    /// <summary>
    /// This is checked together with m_flagTopButtonMove. The top button should only slide down
    /// when a tab exists.
    /// </summary>
    public bool m_flagShowTopButton = true; //true : Tab이 있어내릴 수 있음, false : Tab이 없어서 내릴 수 없음
    private float m_SumTopButtonPosY = 0;

    #region 팝업들 (종료팝업,행동선택 팝업, 행동설명 팝업)

    Texture2D m_TexPopup = null;

    /// <summary>
    /// All popup areas cover the full 800x1136 reference screen, and every Rect in this class uses
    /// that coordinate space. For example, the exit popup at x 75 with width 650 leaves 75 on each
    /// side.
    /// </summary>
    Rect m_RectExitPopupArea = new Rect(0f, 0f, 800f, 1136f);
    Rect m_RectExitPopupTitle = new Rect(227f, 379f, 346f, 69f);
    Rect m_RectExitPopup = new Rect(75f, 422f, 650f, 270f);	// 팝업 출력
    Rect m_RectExitText = new Rect(127f, 513f, 546f, 117f);	// 팝업 확인, 취소 버튼
    Rect m_RectExitPopupBtn1 = new Rect(142f, 598f, 261f, 79f);	//확인버튼(취소는 언제든 가능)
    Rect m_RectExitPopupBtn2 = new Rect(445f, 634f, 220f, 166f);	//취소버튼( 취소버튼을 누르면 취소 팝업이 나오도록
    Rect m_RectExitPopupBtn3 = new Rect(90f, 787f, 234f, 74f);	//취소버튼( 취소버튼을 누르면 취소 팝업이 나오도록

    /// <summary>
    /// The status numbers of each popup are separate state machines. Reset the matching status to 0
    /// when a popup is closed, so it reopens on its first screen.
    /// </summary>
    int m_nPopupStatus1 = 0;            //0:확신/취소 버튼, 1:취소 예, 2:취소 아니오
    bool m_flagExitPopup = false;       //Popup을 띄우는지 구분하기 위해

    Rect m_RectActionPopupArea = new Rect(0f, 0f, 800f, 1136f);
    Rect m_RectActionPopupTitle = new Rect(226f, 323f, 346f, 69f);
    Rect m_RectActionPopup = new Rect(71f, 566f, 650f, 270f);	// 팝업 출력
    Rect m_RectActionPopupBtn1 = new Rect(95f, 660f, 261f, 93f);	//확인버튼(실행은 이동후 가능)
    Rect m_RectActionPopupBtn2 = new Rect(436f, 645f, 237f, 155f);	//취소버튼( 취소버튼을 누르면 취소 팝업이 나오도록
    Rect m_RectActionPopupBtn3 = new Rect(85f, 739f, 252f, 85f);	//확인버튼(실행은 이동후 가능)

    /// <summary>
    /// The talk and cancel buttons share a size of 637x81 and differ by one pixel in y, so a layout
    /// change to one should be mirrored in the other.
    /// </summary>
    Rect m_RectActionPopupTalkBtn = new Rect(84f, 760f, 637f, 81f);	// 대화를 하는 버튼을 눌렀을 때 UI
    Rect m_RectActionCancelBtn = new Rect(84f, 761f, 637f, 81f);	// 대화에서 취소버튼을 눌렀을 때 UI

    int m_nPopupStatus2 = 0;            //0:확신/취소, 1:확신화면 2:취소화면
    bool m_flagActionPopup = false;     // Popup 띄우는지 확인하는 용도
    /// <summary>
    /// 0 means sleep and 1 to 3 are food types, so 0 must never be used as a food type.
    /// </summary>
    int m_nActionType       = 0;        // 재우기(int sleep(0) ,먹이기(int foodType(1-3));
    Rect m_RectAction2PopupArea = new Rect(0f, 0f, 800f, 1136f);
    Rect m_RectAction2Popup = new Rect(74f, 566f, 650f, 270f);	// 팝업 출력
    Rect m_RectAction2Text = new Rect(126f, 657f, 550f, 117f);
    Rect m_RectAction2PopupBtn1 = new Rect(142f, 741f, 261f, 68f);	//확인버튼(취소는 언제든 가능)
    Rect m_RectAction2PopupBtn2 = new Rect(445f, 777f, 220f, 129f);	//취소버튼( 취소버튼을 누르면 취소 팝업이 나오도록

    int m_nPopupStatus3     = 0;
    int m_nPopupStatus4     = 0;

    string m_szAction2Text = null;

    bool m_flagAction2Popup     = false;

    string m_szTutorialText = null;
    Texture2D m_TexTutorialBtn1;    //숲에 내려줌
    Texture2D m_TexTutorialBtn2;    //다른 스케쥴도 해볼래?
    bool m_flagBtnStatus   = false;
    float m_fTutorialBtnDelay = 0.0f;

    #endregion 팝업들 (종료팝업,행동선택 팝업, 행동설명 팝업)

    Texture2D m_TextBuffRemainIcon;

    #region LevelUpItem
    Texture2D m_TexQuestionMarkItem;
    Texture2D m_TexItemCursor;
    Texture2D m_TexLevelUpItemPopupTitle;

    Rect m_RectLevelUpItemPopupArea = new Rect(0f, 0f, 800f, 1136f);
    Rect m_RectLevelUpItemPopup = new Rect(75f, 400f, 650f, 704f);	// 팝업 출력
    Rect m_RectLevelUpItemPopupTitle = new Rect(226f, 306f, 346f, 69f);
    Rect m_RectLevelUpItemText = new Rect(134f, 510f, 528f, 354f);

    Rect m_RectLevelUpItemPopupBtn1 = new Rect(142f, 1004f, 261f, 79f);	//확인버튼(취소는 언제든 가능)
    Rect m_RectLevelUpItemPopupBtn2 = new Rect(445f, 1040f, 220f, 129f);	//취소버튼( 취소버튼을 누르면 취소 팝업이 나오도록
    Rect m_RectLevelUpItemPopupBtn3 = new Rect(91f, 1036f, 234f, 74f);
    Rect m_RectLevelUpItemPopupBtn4 = new Rect(349f, 1036f, 233f, 74f);

    Rect m_RectLevelUpItem1 = new Rect(133f, 580f, 150f, 190f);
    Rect m_RectLevelUpItem2 = new Rect(317f, 580f, 150f, 190f);
    Rect m_RectLevelUpItem3 = new Rect(502f, 580f, 150f, 190f);

    Rect m_RectLevelUpItemPopupItemIcon = new Rect(140f, 609f, 132f, 127f);
    Rect m_RectLevelUpItemPopupItemInfo1 = new Rect(322f, 614f, 17f, 44f);
    Rect m_RectLevelUpItemPopupItemInfo2 = new Rect(322f, 667f, 17f, 44f);
    Rect m_RectLevelUpItemPopupItemInfo3 = new Rect(322f, 719f, 17f, 44f);
    Rect m_RectLevelUpItemPopupItemInfo4 = new Rect(322f, 771f, 250f, 44f);

    public Item m_pCurLevelUpItem = null;

    /// <summary>
    /// This is public so other parts of the game can choose between the moving display and the
    /// clicked item display.
    /// </summary>
    public int m_nPopupStatus5 = 0;    //0:이동하면서 보이게끔, 1:클릭한걸 보이게끔
    bool m_flagLevelUpItemPopup = false;
    /// <summary>
    /// The type is packed into one int: -1 is a user item, 0 is a skill element, and 1+n selects a
    /// skill. Any new kind must use a value outside these ranges.
    /// </summary>
    int m_nLevelUpItemPopupType;    //1+n : pSkill, 0 : SkillElement, -1 : userItem 
    int m_nSelect = 0;
    #endregion LevelUpItem

    int m_nAniNum = 0;
    float m_fBar = 0.0f;
    float m_fDelay = 0.0f;

    private GUIStyle m_GUIStyle1 = null;
    private GUIStyle m_GUIStyle2 = null;
    private GUIStyle m_GUIStyle3 = null;
    private GUIStyle m_GUIStyle4 = null;

    GUIStyle m_GUIGuideMission = null;

    #region Notify
    Texture2D m_TexNotifyLevelup = null;
    Texture2D m_TexNotifyBrotherAttacked = null;
    Texture2D m_TexNotifyHpCheck = null;
    Texture2D m_TexNotifyWantedCheck = null;
    Texture2D m_TexNotifyLevelupEffect = null;
    Texture2D m_TexNotifyBrotherAttackedEffect = null;
    Texture2D m_TexNotifyHpCheckEffect = null;
    Texture2D m_TexNotifyWantedCheckEffect = null;
    Texture2D m_TexNotifyMark = null;
    Texture2D m_TexNotifyMarkEffect = null;

    Texture2D m_TexGuideMissionOff = null;
    Texture2D m_TexGuideMissionOn = null;

    CRect m_CRectNotify1 = null;
    CRect m_CRectNotify2 = null;
    CRect m_CRectNotify3 = null;
    CRect m_CRectNotify4 = null;

    CRect m_CRectNotifyGuideMission = null;
    CRect m_CRectNotifyMark = null;

    float m_fNotifyIconEffectTime1 = 0.0f;
    float m_fNotifyIconEffectTime2 = 0.0f;
    float m_fNotifyIconEffectTime3 = 0.0f;
    float m_fNotifyIconEffectTime4 = 0.0f;
    float m_fNotifyMarkEffect = 0.0f;

    bool m_flagNotifyMarkEffect = false;

    bool m_flagNotifyMark = false;       //오늘 행동을 이미 했을 때 알려준다.
    #endregion Notify

    #region Schedule Progress

    /// <summary>
    /// The bar width in pixels is driven by this value together with m_nPercent, so keep the two
    /// updated together.
    /// </summary>
    private float m_fScheduleBarWidth = 0.0f;      //bar가 차오르는 비율 : 1%당 835.0f
    private Texture2D m_TexScheduleBar = null;
    private Rect m_RectScheduleBar = new Rect(300f, 176f, 176f, 26f);
    private Rect m_RectScheduleBarText = new Rect(86f, 186f, 200f, 40f);
    private int m_nPercent = 0;

    bool m_tempFirst = false;
    #endregion Schedule Progress

    #region Option
    private Texture2D m_TexOptionBtn = null;
    private Texture2D m_TexOptionBtnEffect = null;
    private Texture2D m_TexCheckBoxOn = null;
    private Texture2D m_TexCheckBoxOff = null;

    /// <summary>
    /// These coordinates are written as ints and converted to float implicitly, so the positions
    /// match the other rects.
    /// </summary>
    Rect m_RectOptionButton = new Rect(655, 66, 78, 80);

    Rect m_RectOptionPopupArea = new Rect(0f, 0f, 800f, 1136f);

    Rect m_RectOptionPopupTitle = new Rect(233f, 383f, 346f, 69f);

    Rect m_RectOptionPopup = new Rect(75f, 420f, 650f, 353f);	// 팝업 출력
    Rect m_RectOptionPopupOk = new Rect(228f, 758f, 344f, 60f);	//OK
    Rect m_RectSoundText = new Rect(172f, 505f, 268f, 41f);
    Rect m_RectPushText = new Rect(172f, 583f, 348f, 41f);
    Rect m_RectSoundCheckBox = new Rect(374f, 505f, 68f, 44f);
    Rect m_RectPushCheckBox = new Rect(376f, 580f, 68f, 44f);
    Rect m_RectNotYet = new Rect(100f, 527f, 607f, 550f);

    bool m_flagOptionPopup = false;
    int m_nOptionPopupStatus = 0;   //0 : text, toggle출력한 상태, 1 : ok버튼 Down
    #endregion Option

    #region Talk
    private Texture2D m_TexTalkPopup = null;

    Rect m_RectTalkPopupArea = new Rect(0f, 0f, 800f, 1136f);
    Rect m_RectTalkPopupTitle = new Rect(226f, 335f, 345f, 68f);
    Rect m_RectTalkPopup = new Rect(75f, 430f, 650f, 630f);	// 팝업 출력
    Rect m_RectTalkPopupBtn1 = new Rect(94f, 708f, 241f, 127f);	//확인버튼(이동하면 자동으로 실행)
    Rect m_RectTalkPopupBtn2 = new Rect(445f, 707f, 230f, 135f);	//취소버튼( 취소버튼을 누르면 취소 팝업이 나오도록
    Rect m_RectTalkPopupBtn3 = new Rect(85f, 927f, 323f, 85f);	//확신버튼(실행은 이동후 가능)
    Rect m_RectTalkPopupCloseBtn = new Rect(566, 349, 118, 98);		//texture90X81

    /// <summary>
    /// The values 4 to 6 are a range of per-person talk outputs, so any new status must be numbered
    /// after 6.
    /// </summary>
    int m_nTalkPopupStatus = 0;     //0 : 종합 output 1 : 긍정반응 output 2 : 부정반응 output
    //3 : 질투 질문 output 4~6 : 인물별 대화 output
    bool m_flagTalkPopup = false;
    /// <summary>
    /// This stays true only while the player has not moved. A talk menu opened after moving should
    /// see false.
    /// </summary>
    public bool m_flagTalkMenu = false; //움직이지 않았으면 true,

    int m_nTalkDepth = 1;   //대사한단계씩 뜰수 있게끔
    /// <summary>
    /// Negative values switch the evaluation and 0 to 15 pick a line. Code reading this field must
    /// keep the two ranges apart, for example by checking for negative values before using it as an
    /// index.
    /// </summary>
    int m_nFirstTalkType = 0;   //-1 : 긍정평가 전환, -2 : 부정평가 전환, 0~7 : elderBrother talk 8~15 : YoungBrother talk.
    #endregion Talk

    #region Stat Talk Type
    //피난소 형제와 대화로 스탯을 높이는 구조
    ushort m_wHappy = 0;       //즐거움(스케줄 성공시간에 비례)
    ushort m_wCompetitive = 0;     //시기(스케줄 실패비례)
    ushort m_wActive = 0;      //공격력(스케줄 성공비례)
    ushort m_wFear = 0;        //안전(오늘 돌아옴 여부)
    ushort m_wStress = 0;      //스트레스(스케줄 실패에 비례)
    ushort m_wHunger = 0;      //등급(오늘 휴식, 약물시 0이 됨)
    #endregion Stat Talk Type

    #region textBoxElderAndBrother

    RSGuiText _pGuiTextElder;
    RSGuiText _pGuiTextBrother;

    #endregion textBoxElderAndBrother

    #region MiniNotice

    Texture2D m_TexMiniNoticeBg = null;

    Rect m_RectMiniNoticeArea = new Rect(0f, 0f, 800f, 1136f);
    Rect m_RectMiniNoticeBg = new Rect(0, 143, 640, 44);
    Rect m_RectMiniNoticeImg = new Rect(21, 157, 81, 82);
    Rect m_RectMiniNoticeText = new Rect(125, 157, 503, 82);

    /// <summary>
    /// new on an enum yields its zero value, so the mini notice starts as STOP. The
    /// first member must stay at zero, or this default changes.
    /// </summary>
    eMiniNoticeStatus m_eShowMiniNotice = new eMiniNoticeStatus();
    bool m_flagMiniNoticeShow = false;

    bool m_flagMiniNotice = false;
    string m_szMiniNotice = null;
    #endregion MiniNotice

    #region UI song
    private string m_szTalkSel1 = null;
    private string m_szTalkSel2 = null;
    private string m_szTalkSel3 = null;
    private float m_fDelay2 = 0.0f;
    private int m_AniNum = 0;
    #endregion UI song

}
