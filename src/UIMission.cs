/*
 * Holds the state of the mission screen: general and revenge mission lists, the wanted list with
 * its paging, the revenge log, survival ranking widgets and several popups, mostly as textures,
 * layout rectangles, scroll positions and flags. The constructor builds a separate scene object
 * carrying a RectManager initialized against the player's character. It also prepares two centered
 * white text styles using the global font and allocates the wanted and revenge log lists. Static
 * fields hold mode, scroll and schedule-direct state that outlives any one instance, while
 * instance fields start over with each construction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
 * 미션
 */

public partial class UIMission
{
    /// <summary>
    /// Static, so the chosen revenge list mode is shared by every instance and keeps its value when
    /// a new UIMission is constructed; the constructor does not reset it.
    /// </summary>
    public static UIRevengeListMode m_UIRevengeListMode = UIRevengeListMode.UIRevengeListMode_General;

    private GameObject m_pMobObject;
    /// <summary>
    /// This flag and m_nScheduleDirectMissionId are static and untouched by the constructor, so
    /// values set before an instance is built are still visible to it.
    /// </summary>
    public static bool m_flagScheduleDirect = false;                        // 스케줄 직행 Flag
    public static uint m_nScheduleDirectMissionId = 0;

    // 새로운 미션 추가
    // Tab 새로운 미션
    private Rect m_RectGeneralMissionTabNew;
    private Rect m_RectRevengeMissionTabNew;
    private bool m_flagGeneralMissionTabNew = false;
    private bool m_flagRevengeMissionTabNew = false;
    private Texture2D m_TexNew;


    // 미션 Text
    private Texture2D m_TexGeneralMissionText;

    private Texture2D m_TexMoneyImg;

    // 1. 미션 List
    private Rect m_RectMissionListFrame;
    private Rect m_RectMissionText;
    private Rect m_RectMissionCount;
    private RectManager m_RectManager;

    private UIComponent _Mission_btn_LeftTap0;
    private UIComponent _Mission_btn_LeftTap1;

    // 미션 요청 버튼
    private Rect m_RectRequestBtn;

    // 현상수배
    public ArrayList m_WantedList;
    /// <summary>
    /// The wanted list above is an untyped ArrayList, so reading an entry as Wanted needs a cast,
    /// which throws InvalidCastException if any other type was added. This current entry is null
    /// until assigned.
    /// </summary>
    public Wanted m_pCurWanted;             // 현재 자세히 보고 있는 목록의 Wanted
    private string m_szWantedInfoArt;
    /// <summary>
    /// Fixed at six slots; an index outside 0 to 5 throws IndexOutOfRangeException, and slots not
    /// yet filled hold null.
    /// </summary>
    private string[] m_szWantedInfoText = new string[6];
    int m_nCompletedMissionCount;           // 완료 미션 갯수

    // 원한
    public ArrayList m_RevengeLogList;
    /// <summary>
    /// Like the wanted list, the revenge log list is an ArrayList, so entries need a cast to
    /// RevengeLog on read. This current entry starts null.
    /// </summary>
    public RevengeLog m_pCurRevengeLog;

    // 원한 Tab
    private Texture2D m_TexRevengeTab1;      // 일반미션
    private Texture2D m_TexRevengeTab2;      // 현상수배
    private Texture2D m_TexRevengeTab3;      // 원한일지
    // 선택되었을때의 탭
    private Texture2D m_TexRevengeSelTab1;   // 일반미션
    private Texture2D m_TexRevengeSelTab2;   // 현상수배
    private Texture2D m_TexRevengeSelTab3;   // 원한일지

    // 일반미션 Tab
    private Texture2D m_TexMissionListFrame;
    private Texture2D m_TexMissionLeftSelectTab1;
    private Texture2D m_TexMissionLeftSelectTab2;

    // 목록에서 미션 상태를 나타낼 Texture
    private Texture2D m_TexMissionFinish;       // 끝난 미션
    private Texture2D m_TexMissionProceeded;    // 완료한 미션
    private Texture2D m_TexMissionDefeat;       // 실패한 미션
    private Texture2D m_TexMissionItem;         // 아이템 미션
    private Texture2D m_TexMissionBattle;       // 전투를 했는가?
    private Texture2D m_TexMissionRequest;      // 의뢰를 받았는가?
    private Texture2D m_TexMissionTalks;
    private Texture2D m_TexMissionNotBattle;

    private Texture2D m_TexMissionNew;
    private Texture2D m_TexMission_Angel;
    private Texture2D m_TexMission_Devil;

    // 원한 탭
    private Rect m_RectRevengeListTab;
    private Rect m_RectRevengeWantedTab;
    private Rect m_RectRevengeLogTab;

    // 현상수배 추가
    private Rect m_RectRevengeAddWnatedBtn;

    private Rect m_RectScroll;
    private Rect m_RectScrollView;
    /// <summary>
    /// Static, unlike m_InfoScrollPos and m_WantedInfoScrollPos, so this scroll offset is shared
    /// across instances and survives rebuilding the screen, while the other two restart at (0, 0).
    /// </summary>
    private static Vector2 m_ScrollPos = new Vector2(0f, 0f);
    private float m_fGeneralPosY;
    private float m_fRevengePosY;

    private bool m_flagProcPop = false;
    private bool m_flagGiveupPop = false;
    private bool m_flagPersuadePop = false;
    private bool m_flagThreatPop = false;
    private bool m_flagDirectResultPop = false;
    private bool m_flagPersuade = false;
    private bool m_flagThreat = false;
    private bool m_flagDirectResult = false;
    private bool m_flagChangeScreen = false;
    private bool m_flagGoMissionPerform = false;    // 리스트에서 미션 진행으로 갈때 Flag

    public GuiMissionData m_pCurGuiMissionData;

    // 2. 미션 정보
    private Texture2D[] m_TexLevelGapIcon = new Texture2D[5];
    private Texture2D m_TexInfoFrame;
    private Texture2D m_TexInfoFrameText;
    private Texture2D m_TexInfoCharFrame;

    private Texture2D texButtonEffect1;                     // 옆에 효과 텍스쳐
    private Texture2D texButtonEffect2;                     // 중간 효과 텍스쳐

    // 현상수배 정보
    private Texture2D m_TexWanted;

    // 미션 진행중이 아닐 시, 왼쪽에 나타나는 텍스트
    private Rect m_RectIsNotSchedulingText;
    private Rect m_RectIsNotSchedulingBtn;

    // Selected Mission Info
    private Rect m_RectInfoFrame;
    private Rect m_RectInfoText;
    private Rect m_RectInfoCharFrame;
    private Rect m_RectInfoName;
    private Rect m_RectInfoDes1;
    private Rect m_RectInfoDes2;
    private Rect m_RectChar;
    private Rect m_RectAchievement;

    // 일반미션, 원한일지는 사용
    private Rect m_RectGeneralName;
    private Rect m_RectGeneralLevel;


    // 원한일지 전용 영역
    private Rect m_RectRevengeName;
    private Rect m_RectRevengeLevel;
    private Rect m_RectRevengeGuild;

    private Rect[] m_RectInfoDifficulty = new Rect[3];
    /// <summary>
    /// The art and text rect arrays both have length five, so a single index in 0 to 4 can address
    /// both; the difficulty array above has only three slots.
    /// </summary>
    private Rect[] m_RectInfoRevengeDesArt = new Rect[5];
    private Rect[] m_RectInfoRevengeDesText = new Rect[5];

    private Rect m_RectInfoArt;

    private Rect m_RectInfoItem1;
    private Rect[] m_RectInfoStatText = new Rect[3];
    private Rect m_RectPersuadeBtn;
    private Rect m_RectThreatBtn;
    private Rect m_ProcBtnRect;
    private Rect m_GiveupBtnRect;
    private Rect m_DirectBtnRect;

    // 수배리스트에서 만 표시되는 항목
    private Rect m_RectWante1dBtn;
    private Rect m_RectWante2dBtn;

    private Rect m_InfoScrollRect;
    private Rect m_InfoScrollViewRect;
    private Vector2 m_InfoScrollPos = new Vector2(0f, 0f);

    // 3. 현상수배 정보
    private Rect m_RectWantedlevel;
    private Rect m_RectWantedTotalMoney;
    private Rect m_RectWantedInfoDes;

    /// <summary>
    /// Six rects, the same length as m_szWantedInfoText, so one index from 0 to 5 is valid for both
    /// arrays.
    /// </summary>
    private Rect[] m_RectWantedInfoStatText = new Rect[6];

    private Rect m_RectWantedInfoScroll;
    private Rect m_RectWantedInfoScrollView;
    private Vector2 m_WantedInfoScrollPos = new Vector2(0f, 0f);

    // 최종 종료 보상 돈
    private string m_szWantedMoney = "0";

    // 4. 현상수배 List 버튼
    private Rect m_RectWantedLeftArrow;      // 좌측 화살표
    private Rect m_RectWantedPageNumber;     // 페이지 번호
    private Rect m_RectWantedRightArrow;     // 우측 화살표
    private Rect m_RectWantedListBtn;        // 리스트로 가는 버튼

    public int m_nWantedMaxPage;
    /// <summary>
    /// Defaults to 0 and is private, while m_nWantedMaxPage is public; keeping the page within that
    /// maximum is up to the code that changes either value.
    /// </summary>
    private int m_nWantedPage;
    private float m_fButtonEffect = 0f;
    private bool m_flagMyWantedList;

    private int m_nWantedCount = 0;
    private int m_nRevengeLogCount = 0;
    public int m_nPopupType;

    // 5. 일반미션 진행중 뜨는 Popup
    private Texture2D m_TexPopup;
    private Texture2D m_TexPopupPersuadeText;
    private Texture2D m_TexPopupThreatText;
    private Texture2D m_TexPopupDirectText;
    private Texture2D m_TexPopupBattleText;
    private Texture2D m_TexPopupPersuade;
    private Texture2D m_TexPopupThreat;
    private Texture2D m_TexPopupDirect;
    /// <summary>
    /// Declared without an array, so it stays null until one is assigned; indexing it before then
    /// throws NullReferenceException.
    /// </summary>
    private Texture2D[] m_TexClockAni;

    private Rect m_RectPopupIngText;
    private Rect m_RectPopupArea;
    private Rect m_RectPopupTitle;
    private Rect m_RectPopupTextImg;
    private Rect m_RectPopupDes1;
    private Rect m_RectPopupDes2;
    private Rect m_RectPopupDes3;
    private Rect m_RectPopupDes4;
    private Rect m_RectPopupDes5;
    private Rect m_RectPopupDes6;
    private Rect m_RectPopupDes7;
    private Rect m_RectPopup;

    private UIComponent m_compPopHealing;

    private Rect m_RectPopupOkBtn;
    private Rect m_RectPopupNoBtn;
    private Rect m_RectPopupClockAni;

    private string m_szPopupTitle;
    /// <summary>
    /// Each popup section keeps its own status integer (this one, m_nPopupStatus3 and
    /// m_nPopupStatus4), all starting at 0, so changing one does not reset the others.
    /// </summary>
    private int m_nPopupStatus = 0;
    private int m_nAniNum = 0;
    private float m_fBar = 0.0f;
	private float m_fDelay = 0.0f;

    private bool m_flagProcess = false;

    /// <summary>
    /// Typed as Texture rather than Texture2D, so it accepts any texture kind, including render
    /// textures.
    /// </summary>
    private Texture m_TexCursor;

    // 6. 현상수배 진행중 Popup
    private Rect m_RectWantedPopupArea;
    private Rect m_RectWantedPopupTitle;
    private Rect m_RectWantedPopup;
    private Rect m_RectWantedName;
    private Rect m_RectWnatedMoneyText;
    private Rect m_RectWantedMoney;
    private Rect m_RectWantedOKBtn;
    private Rect m_RectWantedCancelBtn;

    private int m_nPopupStatus3 = 0;

    private bool m_flagWantedPopup = false;
	
	private bool m_flagThisWanted = false;

    // 7. 튜토리얼 보기 버튼
    private Rect m_RectTutorialBtn;
    private Texture2D m_TexTutorialBtn1;
    private Texture2D m_TexTutorialBtn2;
    private bool m_flagBtnStatus;                       // 튜토리얼 버튼 불빛 점멸 Status
    private float m_fTutorialBtnDelay;

    // 8. 아이템 보상 정보창
    private Texture2D m_TexItemInfoPopup;

    private Rect m_RectItemInfoArea;
    private Rect m_RectItemInfoBg;

    private Rect m_RectItemInfoName;
    private Rect m_RectItemInfoLevel;
    private Rect m_RectItemInfoClass;
    private Rect m_RectItemInfoStat1;
    private Rect m_RectItemInfoStat2;

    private bool m_flagItemInfoPopup = false;
    private bool m_flagItemInfoPopupAni1 = false;
    private bool m_flagItemInfoPopupAni2 = false;
    private bool m_flagItemInfoPopupClickOnce1 = false;
    private bool m_flagItemInfoPopupClickOnce2 = false;

    // 9. 원한 추가 팝업
    private Texture2D m_TexRequestPopup;
    private Texture2D m_TexRequestInnerFrame;

    private Rect m_RectRequestPopupArea;
    private Rect m_RectRequestPopupTitle;
    private Rect m_RectRequestPopup;
    private Rect m_RectRequestPopupInnerFrame;
    private Rect m_RectRequestPopupScroll;
    private Rect m_RectRequestPopupScrollView;
    private Vector2 m_PosRequestPopupScroll = new Vector2(0f, 0f);

    private Rect m_RectRequestOKBtn;
    private Rect m_RectRequestCancelBtn;

    private int m_nPopupStatus4 = 0;

    private bool m_flagRequestPopup = false;

    /// <summary>
    /// Two separate GUIStyle instances; the constructor gives both the same settings, but changing
    /// one later leaves the other unchanged.
    /// </summary>
    GUIStyle m_GUIStyle = new GUIStyle();

    GUIStyle m_GUIStyle2 = new GUIStyle();

    /// <summary>
    /// These typed lists are allocated by their initializers, so they are never null on a new
    /// instance and need no cast, unlike the ArrayList fields.
    /// </summary>
    List<GuiMissionData> m_GeneralMissionData = new List<GuiMissionData>();             // 일반미션 List
    List<GuiMissionData> m_RevengeMissionData = new List<GuiMissionData>();             // 원한미션 List

    /// <summary>
    /// Two independent start and end pairs, both starting at 0; nothing ties this pair to
    /// m_nStartList2 and m_nEndList2.
    /// </summary>
    int m_nStartList = 0;
    int m_nEndList = 0;

    int m_nStartList2 = 0;
    int m_nEndList2 = 0;

    // 목록의 유저가 요청을 받았을때 가는 팝업
    Friend m_pRequestFriend;                                // 요청을 받은 미션

    /// <summary>
    /// 서바이벌 관련.
    /// </summary>
    
    List<SurvivalRankData> _vSurvivalRankList;
    /// <summary>
    /// The rank list above has no initializer, so it stays null until assigned, and this entry
    /// likewise starts null.
    /// </summary>
    SurvivalRankData _MySurvivalRankInfo;
    UIComponent _Survival_img_title;
    GUIStyle _Mission_style_LeftTap2;
    UIComponent _Mission_btn_LeftTap2;
    Texture2D m_TexMissionLeftSelectTab3;
    CRect _SurvivalRank_rectScrollViewRect;
    CRect _SurvivalRank_rectScroll;
    Vector2 _SurvivalRank_rect_ScrollPos = new Vector2();
    UIComponent _SurvivalRank_btnList;
    UIComponent _SurvivalRank_btnList_img_background;
    UIComponent _SurvivalRank_btnList_txt_rank;
    UIComponent _SurvivalRank_btnList_txt_name;
    UIComponent _SurvivalRank_btnList_txt_wincount;
    UIComponent _SurvivalRank_btnList_img_separator;
    CRect _SurvivalRank_btnList_rect_separator0;
    CRect _SurvivalRank_btnList_rect_separator1;
    UIComponent _SurvivalRank_upper_txt_description;
    UIComponent _SurvivalRank_upper_txt_winreward_count;
    UIComponent _SurvivalRank_upper_txt_winreward_item;
    UIComponent _SurvivalRank_down_txt_myInfo;
    UIComponent _SurvivalRank_down_txt_userAchive;
    UIComponent _SurvivalRank_down_txt_userName;
    UIComponent _SurvivalRank_down_txt_userLevel;
    UIComponent _SurvivalRank_down_txt_userGuild;
    UIComponent _SurvivalRank_down_txt_userNowRank;
    UIComponent _SurvivalRank_down_txt_userBestWinCount;
    UIComponent _SurvivalRank_txt_userBestWinCountDate_static;
    UIComponent _SurvivalRank_down_txt_userBestWinCountDate;
    /// <summary>
    /// Survival popup state: none, or the popup asking whether to play survival open.
    /// </summary>
    eSurvivalPopUp _eSPU = eSurvivalPopUp.eSPU_None;

    UIComponent _NormalPopUp_img_background;
    UIComponent _NormalPopUp_txt_title;
    UIComponent _NormalPopUp_txt_expression;
    UIComponent _NormalPopUp_btn0;
    UIComponent _NormalPopUp_btn1;

    UIComponent _emptyMissionText;

    public static UIMissionMode m_UIMode = UIMissionMode.MissionList;
    /// <summary>
    /// Field initializers run before this body, so the styles, typed lists and fixed-size arrays
    /// already exist when the steps below execute.
    /// </summary>
    public UIMission()
    {
        // SingleTon.MyChar must already hold the player's character; if it is null, reading
        // gameObject throws and the instance is never built.
        GameObject playerObj = SingleTon.MyChar.gameObject;
        // typeof(UIMission).ToString() gives the type name, so each construction adds another
        // scene object named UIMission to hold this instance's RectManager.
        GameObject thisObj = new GameObject(typeof(UIMission).ToString());
        m_RectManager = thisObj.AddComponent<RectManager>();

        // The RectManager is initialized against the player's object right after it is attached,
        // with false as the second argument.
        m_RectManager.Init(playerObj, false);

        // Both styles get centered alignment, the global RS font and white text, so text drawn
        // with either looks the same until one of them is changed.
        m_GUIStyle.alignment = TextAnchor.MiddleCenter;
        m_GUIStyle.font = GlobalData.g_RSFont;
        m_GUIStyle.normal.textColor = Color.white;

        m_GUIStyle2.alignment = TextAnchor.MiddleCenter;
        m_GUIStyle2.font = GlobalData.g_RSFont;
        m_GUIStyle2.normal.textColor = Color.white;

      
        // Each construction creates fresh, empty wanted and revenge log lists. Because both fields
        // are public, outside code that keeps a reference to an earlier list does not see the new
        // ones.
        m_WantedList = new ArrayList();
        m_RevengeLogList = new ArrayList();
        // The field initializer already set eSPU_None; assigning it again here has the same
        // effect, so a new instance starts with no survival popup.
        _eSPU = eSurvivalPopUp.eSPU_None;     
    }
}
