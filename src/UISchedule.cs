using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public partial class UISchedule
{
    
    // 마감 시간
    private int m_nLimitTime = 0;
	// 배경 프레임
	private Texture2D m_TexFrame;
	private Texture2D m_TexOffBtn;
    /// <summary>
    /// Cached result of the Brother's ScheduleMgr.GetList. OnViewSchedule and SetUI reuse it and
    /// fetch again only when it is null or the manager's m_bIsDirty is set, and both clear that
    /// flag after fetching.
    /// </summary>
    private ArrayList m_pPreScheduleList = null;
	// 타이틀 1
	private Texture2D m_TexPlaceText;
	private Texture2D m_TexScheduleText;
    private Texture2D m_TexDetailInfoFrame;
	// 탭 버튼 클릭 1
	private Texture2D m_TexPlaceLeftSelectTab1;
	private Texture2D m_TexPlaceLeftSelectTab2;
	private Texture2D m_TexScheduleRightTeb;
	// 화살표
	private Texture2D m_TexMiddleLeftArrow;
	private Texture2D m_TexMiddleRightArrow;
	private Texture2D m_TexFinish;
	// 장소 리스트 위치 조절
	private Rect m_AreaRect;
	private Rect m_PlaceTextRect;
	private Rect m_RectPlaceFrame;
	private RectManager m_RectManager;
	private UIComponent _Schedule_btn_LeftTap0;
	private UIComponent _Schedule_btn_LeftTap1;
	private Rect m_RectPlaceName;
	private Rect m_RectPlaceTime;
    private Rect m_RectPlaceIcon;
    private Rect m_RectPlaceZone;
	private Rect m_RectPlaceAddBtn;
	private Rect m_RectCourseBtn;
	private Rect m_RectInfoBtn;
	// 태도 리스트 위치 조절
	private Rect m_RectScheduleFrame;
	private Rect m_RectSchduleText;
	private Rect m_RectScheduleRightTab;
	private Rect m_RectScheduleName;
	private Rect m_RectScheduleFinish;
	private Rect m_RectScheduleTime;
    private Rect m_RectScheduleIcon;
	private Rect m_RectScheduleStartBtn;
	private Rect m_RectCancelBtn;
	private Rect m_RectRemoveBtn;
	private Rect m_RectMiddleRightArrow;
	private Rect m_RectMiddleLeftArrow;
	private Rect m_RectScheduleScroll;
	private Rect m_ScheduleScrollViewRect;
	private Vector2 m_ScheduleScrollPos;
	// 상세정보 리스트 사이즈 조절
	private Rect m_RectPlaceScroll;
	private Rect m_RectPlaceScrollView;
	private Vector2 m_PlaceScrollPos;
	// 장소 정보
    private List<VALRERENSprite> m_TexIcon = new List<VALRERENSprite>();
	/// <summary>
	/// Row rect of every place, local to whichever scroll view the row currently sits in. Rows are
	/// 39 high and spaced 54 apart, and AddSchedule and RemoveSchedule rewrite the y values as rows
	/// move between panels. This list and every list down to m_pScheduleTemplateList, except
	/// m_pSendScheduleTemplateList, gets exactly one entry per place from AddList (m_szPlaceTime
	/// and m_szDetailTime through SetPlaceTime), so index i means the same place in all of them,
	/// and RemoveList clears them together.
	/// </summary>
	private List<Rect> m_ListRect = new List<Rect>();
	private List<string> m_szPlace = new List<string>();
	private List<string> m_szScheduleTime = new List<string>();
	private List<string> m_szZone = new List<string>();
	private List<string> m_szDeatilInfo = new List<string>();
	private List<string> m_szDetailTime = new List<string>();
	private List<string> m_szDetailZone = new List<string>();
	private List<string> m_szDeatilChar = new List<string>();
	private List<string> m_szPlaceTime = new List<string>();
	/// <summary>
	/// Slot of a place within the schedule panel and within m_pSendScheduleTemplateList, or -1
	/// while the place is still in the left list. RemoveSchedule uses it both for RemoveAt and to
	/// decide which later entries shift up.
	/// </summary>
	private List<int> m_nCurScheduleListNum = new List<int>();
	private List<int> m_nCurScheduleTimeNum = new List<int>();
	/// <summary>
	/// Start minute of each scheduled place, or -1 before it is added. CalScheduleTime formats the
	/// start–end text from this value and m_nDurTime.
	/// </summary>
	private List<int> m_nStartTime = new List<int>();
	/// <summary>
	/// Duration of each place in minutes, copied from the template's m_wMinute. It is added to and
	/// subtracted from the running end time as places enter and leave the schedule.
	/// </summary>
	private List<int> m_nDurTime = new List<int>();
	/// <summary>
	/// True when the place sits in the right schedule panel and false when it is in the left place
	/// list. Both draw loops and the drag start and drop logic branch on this flag.
	/// </summary>
	private List<bool> m_flagSel = new List<bool>();
    private List<ScheduleTemplate> m_pScheduleTemplateList = new List<ScheduleTemplate>();
    /// <summary>
    /// Templates in the order the player added them. This order, not the place index order, is what
    /// OnSetSchedule turns into Schedule objects.
    /// </summary>
    private List<ScheduleTemplate> m_pSendScheduleTemplateList = new List<ScheduleTemplate>();
	private Texture m_TexDetailFrame;
	private List<VALRERENSprite> m_TexDetail = new List<VALRERENSprite>();
	private Rect m_RectDetailPopupArea;
	private Rect m_RectDetailPopup;
	private Rect m_RectDetailPopupOkBtn;
	private Rect m_RectDetailText;
	private Rect m_RectDetailName;
	private Rect m_RectDetailFrame;
	private Rect m_RectDetailInfo;
	private Rect m_RectDetailImg;
	private Rect m_RectDetailTime;
	private Rect m_RectDetailZone;
	private Rect m_RectDetailZoneRelation;
	private Rect m_RectDetailCharText;
	private Rect m_RectDetailChar;
	private Rect m_RectDetailScroll;
	private Rect m_RectDetailScrollView;
	private Vector2 m_DeatilScrollPos;
	// 수면도시 체크
	public bool m_flagSelectSleepingSchedule = false;
	// 장소 상세보기 팝업
	private bool m_flagDetailPopup = false;
	// 클릭한 버튼
	private Rect m_ClickedRect;
	// 이동좌표, 시간 계산
	private int m_nCurTime = 540;
	/// <summary>
	/// Index of the selected row. In the list modes it indexes the parallel place lists, in
	/// event-log mode it indexes m_ListEventData, and -1 means nothing is selected, which keeps the
	/// info button inert.
	/// </summary>
	public int m_nCur = -1;
    /// <summary>
    /// Index of the place AddSchedule will move right. Callers set it immediately before calling
    /// AddSchedule.
    /// </summary>
    private int m_nCurPlace = 0;
    /// <summary>
    /// Index of the place RemoveSchedule will move back to the left list.
    /// </summary>
    private int m_nCurSchedule = 0;
    /// <summary>
    /// Row counts of the right and left panels. Scroll view heights are always rebuilt as 54 times
    /// these counts.
    /// </summary>
    private int m_nCurScheduleCnt = 0;
    private int m_nCurPlaceCnt = 0;
    // 스케줄 리스트 더 비었는지
    private bool m_flagEmpty = false;
    // 장소, 스케줄 이동
    private bool m_flagMoving = false;
    /// <summary>
    /// Set once a row has been held long enough to start a drag. While it is set, further presses
    /// are ignored until OnLateUpdate sees the release.
    /// </summary>
    private bool m_flagLongClick = false;
    private bool m_flagShortClick = false;
    private bool m_flagDetail = false;
    /// <summary>
    /// Seconds the current row has been held. It is accumulated from Time.deltaTime while a
    /// RepeatButton reports pressed, and reset on release or when a drag starts.
    /// </summary>
    private float m_fBtnTime = 0f;
    /// <summary>
    /// Y of the next row AddList appends. It grows by 54 per place and is reset by RemoveList.
    /// </summary>
    private float m_ListPosY = 0f;
    /// <summary>
    /// Panel a drag started from: 0 for the place list, 1 for the schedule, -1 for none. A drop
    /// only counts when it lands on the opposite panel.
    /// </summary>
    private int m_nStart = -1;
	private UIScheduleMode m_UIMode;
	private Texture m_BarTex;
	private Texture m_BarBgTex;
	// 이벤트 로그 타이틀
	private Texture2D m_TexEventText;
	private Texture2D m_TexMissionEvent;
	// 이벤트 갯수 표시
	private Rect m_RectFrame;
	private Rect m_RectEventLabel;
	private Rect m_RectEventCount;
	// 스크롤 영역
	private Rect m_ScrollRect;
	private Rect m_EveScrollViweRect;
	private Vector2 m_EveScrollPos;
	public List<GuiEventData> m_ListEventData = new List<GuiEventData>();
	/// <summary>
	/// Six reward label slots for the event detail popup, set out by initGUI in two columns and
	/// three rows, with one slot moved afterwards.
	/// </summary>
	private Rect[] m_EventDetailRewardRect3 = new Rect[6];
	// 선택한 리스트 값
	private Rect m_RectEventDetailReward;
	private Rect m_RectEventDetailGoldImg;
	private Rect m_RectEventDetailGoldText;
	// 이벤트 상세 정보 팝업
	private Rect m_InfoScrollRect;
	private Rect m_InfoScrollViewRect;
	private Vector2 m_InfoScrollPos;
    /// <summary>
    /// Position cursor used twice. initGUI uses it as the x of each reward column, and AddEvent
    /// uses it as the y of the next event-log row.
    /// </summary>
    private float m_fListPos = 380f;
	private float m_fRewardItemPos = 0f;
	private GuiEventData m_pCurGuiEventData;
	private Rect m_RectInfoName;
	private Rect m_RectInfoDes;
	private Rect m_RectInfoChar;
	private Rect m_RectCharInfoReward1;
	private Rect m_RectCharInfoReward2;
	private bool m_flagEventInfoPopup = false;  // 이벤트 팝업 확인
	private int m_nEventCount = 0;
	// 상세 정보 프레임
	private Texture2D m_TexEventPopup;
	private Texture2D m_TexGold;
	private Texture2D m_TexEventFrameText;
	private Texture2D m_TexEventCharFrame;
	private Rect m_RectEventTitle;
	private Rect m_RectEventCharFrame;
	// popup
	private Rect m_RectLongPopupArea;
	private Rect m_RectLongPopup;
	private Rect m_RectEventInfoPopupName;
	private Rect m_RectLongPopupBtn1;
	private Rect m_RectLongPopupBtn2;
	// 이벤트 캐릭터 팝업
	private NpcTemplate m_pNpcTemplate;
	private Texture2D m_TexPopup;
	private Rect m_RectPopupArea;
	private Rect m_RectPopupTitle;
	private Rect m_RectPopupDes;
	private Rect m_RectPopup;
	private Rect m_ErrorBtnRect;
	private Rect m_RectOkBtn;
	private Rect m_RectNoBtn;
	private string m_szPopupMsg;
	private bool m_flagErrorPopup = false;
	private bool m_flagSubmitPopup = false;
	/// <summary>
	/// Slide state shared by the short popups (submit, error) and the long popups (event info,
	/// place detail): 0 slides in, 1 is fully shown, 2 slides out. OnAnimationPopup returns it to 0
	/// once a popup has left the screen.
	/// </summary>
	private int m_nPopupStatus = 0;
	/// <summary>
	/// When set as the long popup finishes sliding out, OnAnimationPopup tries to jump to the
	/// event's mission.
	/// </summary>
	private bool m_flagGoMission = false;
    private Rect m_AllAreaRect;
    private Texture m_TexCursor = null;
    private Texture m_TexFinishCursor = null;
    private Rect m_RectScheduleCursor;
    private Rect m_RectPlaceCursor;
    private bool m_flagScheduleCursor = false;
    private bool m_flagPlaceCursor = false;
    // 튜토리얼 버튼
    private Rect m_RectTutorialBtn;
    private Texture2D m_TexTutorialBtn1;
    private Texture2D m_TexTutorialBtn2;
    /// <summary>
    /// Blink phase of the tutorial highlight on the start button. It flips every 0.5 seconds, timed
    /// by m_fTutorialBtnDelay.
    /// </summary>
    private bool m_flagBtnStatus = false;
    private float m_fTutorialBtnDelay = 0.0f;
	// 정규 코스
	private Rect m_RectCoursePopupArea;
	private Rect m_RectCoursePopup;
	private Rect m_RectCoursePopupTitle;
	private Rect m_RectCoursePopupText1;
	private Rect m_RectCoursePopupText2;
	private Rect m_RectCoursePopupIcon;
	private Rect m_RectCoursePopupScroll;
	private Rect m_RectCoursePopupScrollView;
	private Vector2 m_PosCoursePopupScroll;
	private Rect m_RectCoursePopupUpBtn;
	private Rect m_RectCoursePopupMiddleBtn;
	private Rect m_RectCoursePopupDownBtn;
	private Rect m_RectCoursePopupBtn1;
	private Rect m_RectCoursePopupBtn2;
	private bool m_flagCoursePopup = false;
	/// <summary>
	/// Slide state of the course popup, using the same 0/1/2 meaning as m_nPopupStatus but animated
	/// on its own.
	/// </summary>
	private int m_nCoursePopupStatus = 0;
	/// <summary>
	/// Course popup page: 0 lists courses, 1 shows the chosen course, 2 shows a message. Value 1
	/// also makes SetUI lay the course's places into the schedule and makes OnSetSchedule send the
	/// course id.
	/// </summary>
	public int m_nCoursePopupType = 0;
	private eCourseSpecialType _eCST;
	private UIComponent _UISchedule_btn_HiddenCourse = null;
	private UIComponent _UISchedule_txt_HiddenCourseTitle = null;
	private UIComponent _UISchedule_txt_HiddenDesc = null;
	private UIComponent _UISchedule_img_Present0 = null;
	private UIComponent _UISchedule_img_Present1 = null;
	private UIComponent _UISchedule_img_Present2 = null;
	private UIComponent _UISchedule_txt_Present0 = null;
	private UIComponent _UISchedule_txt_Present1 = null;
	private UIComponent _UISchedule_txt_Present2 = null;
	private UIComponent _emptyScheduleText = null;
    /// <summary>
    /// Index into m_pCourseSchedule for normal courses. The hidden-course button stores a ref id
    /// here instead, but in hidden mode the readers fetch the course from the manager and do not
    /// use this value.
    /// </summary>
    private int m_nCurCourse = 0;
    /// <summary>
    /// Whether a course is chosen. The popup's OK button does nothing without it, and
    /// SetCourseScheduleList clears it.
    /// </summary>
    private bool m_flagCourseSelect = false;
    private List<CourseSchedule> m_pCourseSchedule = new List<CourseSchedule>();

    /// <summary>
    /// Construction only prepares layout support and the starting mode. Textures and rects stay
    /// unset until initGUI runs.
    /// </summary>
    public UISchedule()
	{
        _eCST = eCourseSpecialType.eCST_Normal;
        GameObject pGameObject = SingleTon.MyChar.gameObject;
        // AddComponent needs a GameObject, so a new one named after this type is created to host
        // the RectManager used by every UIComponent below.
        GameObject rectManagerObject = new GameObject(typeof(UISchedule).ToString());
        m_RectManager = rectManagerObject.AddComponent<RectManager>();
        m_RectManager.Init(pGameObject, false);
        m_flagSelectSleepingSchedule = false;
        m_nCur = -1;

        // Starts in the place list with no row selected; OnStart may switch the mode to the event
        // log.
        m_UIMode = UIScheduleMode.PLACELIST;
	}
	
    // GUI 초기화
	public void initGUI()
	{
		// Full-screen group rect. OnOnGUI wraps all drawing in it, so every rect below is relative
		// to its origin.
		m_AllAreaRect = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), Screen.width, Screen.height);
		
		// 배경 프레임
		m_TexFrame = (Texture2D)AssetBundleModule.Load("UI/Schedule/schedule_popup" + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));
        m_TexOffBtn = (Texture2D)AssetBundleModule.Load("UI/Click_Button/button_S_effect", typeof(Texture2D));

        // 타이틀
		m_TexPlaceText	 	= (Texture2D)AssetBundleModule.Load("UI/Schedule/Frame_Top_Place list", typeof(Texture2D));
		m_TexScheduleText 	= (Texture2D)AssetBundleModule.Load("UI/Schedule/Frame_Top_Brother schadule", typeof(Texture2D));
        
		// 좌측 탭 클릭
		m_TexPlaceLeftSelectTab1 = (Texture2D)AssetBundleModule.Load("UI/SideTap/55x121/schedule_sidebutton_stagelist_effect", typeof(Texture2D));
		m_TexPlaceLeftSelectTab2 = (Texture2D)AssetBundleModule.Load("UI/SideTap/55x121/schedule_sidebutton_eventlog_effect", typeof(Texture2D));
		m_TexScheduleRightTeb = (Texture2D)AssetBundleModule.Load("UI/Schedule/schedule_sidebutton_right", typeof(Texture2D));
		
        // 화살표
		m_TexMiddleRightArrow = (Texture2D)AssetBundleModule.Load("UI/Schedule/arrow_01", typeof(Texture2D));
		m_TexMiddleLeftArrow = (Texture2D)AssetBundleModule.Load("UI/Schedule/arrow_02", typeof(Texture2D));
		// 완료
		m_TexFinish = (Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Complete", typeof(Texture2D));
		
		// Press area of one row, in row-local coordinates. It is used inside
		// GUILayout.BeginArea(m_ListRect[i]) together with the icon, name, time, zone and arrow
		// rects below.
		m_AreaRect = new Rect(    0f, 0f, GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39f) );
		m_PlaceTextRect = new Rect(GlobalData.CalScreenWidth( 75f), GlobalData.CalScreenHeight( 67f), GlobalData.CalScreenWidth(161f), GlobalData.CalScreenHeight(27f) );
		
        // 장소 리스트
		m_RectPlaceFrame = new Rect(GlobalData.CalScreenWidth( 55f), GlobalData.CalScreenHeight( 62f), GlobalData.CalScreenWidth(340f), GlobalData.CalScreenHeight(418f) );
		m_RectPlaceScroll = new Rect(GlobalData.CalScreenWidth( 95f), GlobalData.CalScreenHeight(111f), GlobalData.CalScreenWidth(282f), GlobalData.CalScreenHeight(313f) );
        _Schedule_btn_LeftTap0 = new UIComponent("_Schedule_btn_LeftTap0", UIComponent.UIType.RECT_STYLE, "ScheduleLeftTab1", m_RectManager);
        _Schedule_btn_LeftTap1 = new UIComponent("_Schedule_btn_LeftTap1", UIComponent.UIType.RECT_STYLE, "ScheduleLeftTab2", m_RectManager);

		m_RectCourseBtn  = new Rect(GlobalData.CalScreenWidth(195f), GlobalData.CalScreenHeight(437f), GlobalData.CalScreenWidth(75f), GlobalData.CalScreenHeight(35f) );
		m_RectInfoBtn    = new Rect(GlobalData.CalScreenWidth(295f), GlobalData.CalScreenHeight(437f), GlobalData.CalScreenWidth(75f), GlobalData.CalScreenHeight(35f) );
		
        // Row-local rects: icon, name, duration and zone text sit left to right, and the add arrow
        // sits at the right edge of each left-list row.
        m_RectPlaceIcon = new Rect(GlobalData.CalScreenWidth(5f), GlobalData.CalScreenHeight(3f), GlobalData.CalScreenWidth(32f), GlobalData.CalScreenHeight(32f));
        m_RectPlaceName = new Rect(GlobalData.CalScreenWidth(30f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(39f));
		m_RectPlaceTime = new Rect(GlobalData.CalScreenWidth(115f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(39f));
        m_RectPlaceZone = new Rect(GlobalData.CalScreenWidth(165f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(39f));
		
        m_RectPlaceAddBtn = new Rect(GlobalData.CalScreenWidth(223f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(37f), GlobalData.CalScreenHeight(37f));

        //좌우 화살표
		m_RectMiddleRightArrow = new Rect(GlobalData.CalScreenWidth(370f), GlobalData.CalScreenHeight(223f), GlobalData.CalScreenWidth(63f), GlobalData.CalScreenHeight(28f) );
		m_RectMiddleLeftArrow = new Rect(GlobalData.CalScreenWidth(370f), GlobalData.CalScreenHeight(264f), GlobalData.CalScreenWidth(63f), GlobalData.CalScreenHeight(28f) );
        // 튜토리얼 버튼
        m_RectTutorialBtn = new Rect(GlobalData.CalScreenWidth(535f), GlobalData.CalScreenHeight(437f), GlobalData.CalScreenWidth(92f), GlobalData.CalScreenHeight(35));
        m_TexTutorialBtn1 = (Texture2D)AssetBundleModule.Load("UI/Click_Button/button_S_effect", typeof(Texture2D));
        m_TexTutorialBtn2 = (Texture2D)AssetBundleModule.Load("UI/None", typeof(Texture2D));

        // 태도, 이벤트 로그 프레임
		m_BarTex = (Texture2D)AssetBundleModule.Load("UI/Frame_Gaugebar_01", typeof(Texture2D));
		m_BarBgTex = (Texture2D)AssetBundleModule.Load("UI/Frame_Gaugebar_02", typeof(Texture2D));
		// 이벤트 로그 타이틀
		m_TexEventText = (Texture2D)AssetBundleModule.Load("UI/Schedule/Frame_Top_Event log", typeof(Texture2D));
		m_TexMissionEvent = (Texture2D)AssetBundleModule.Load("UI/Mission/battle", typeof(Texture2D));
		
        // 오른쪽 스케줄
		m_RectEventCount = new Rect(GlobalData.CalScreenWidth( 200f), GlobalData.CalScreenHeight(  75f), GlobalData.CalScreenWidth(109f), GlobalData.CalScreenHeight(30f) );
		m_ScrollRect = new Rect(    GlobalData.CalScreenWidth(  95f), GlobalData.CalScreenHeight( 111f), GlobalData.CalScreenWidth(282f), GlobalData.CalScreenHeight(313f) );
		
		// 스케줄 리스트 타이틀
		m_RectSchduleText	= new Rect(GlobalData.CalScreenWidth(430f), GlobalData.CalScreenHeight( 67f), GlobalData.CalScreenWidth(161f), GlobalData.CalScreenHeight(27f) );
		// 태도 리스트
		m_RectScheduleFrame	= new Rect(GlobalData.CalScreenWidth(410f), GlobalData.CalScreenHeight( 62f), GlobalData.CalScreenWidth(340f), GlobalData.CalScreenHeight(418f) );
		m_RectScheduleScroll	= new Rect(GlobalData.CalScreenWidth(450f), GlobalData.CalScreenHeight(111f), GlobalData.CalScreenWidth(282f), GlobalData.CalScreenHeight(313f) );
		// 탭 버튼 클릭 4
		m_RectScheduleRightTab	= new Rect(GlobalData.CalScreenWidth(750f), GlobalData.CalScreenHeight( 79f), GlobalData.CalScreenWidth( 31f), GlobalData.CalScreenHeight(109f) );
		
		// Schedule rows mirror place rows: the remove arrow sits at the row's left edge, followed
		// by the time, icon and name.
		m_RectRemoveBtn  = new Rect(GlobalData.CalScreenWidth(  0f), GlobalData.CalScreenHeight(  0f), GlobalData.CalScreenWidth( 37f), GlobalData.CalScreenHeight( 37f) );
        m_RectScheduleTime = new Rect(GlobalData.CalScreenHeight(38f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(39f));
        m_RectScheduleIcon = new Rect(GlobalData.CalScreenWidth(130f), GlobalData.CalScreenHeight(3f), GlobalData.CalScreenWidth(32f), GlobalData.CalScreenHeight(32f));
		m_RectScheduleName	= new Rect(GlobalData.CalScreenWidth(175f), GlobalData.CalScreenHeight( -2f), GlobalData.CalScreenWidth( 75f), GlobalData.CalScreenHeight(39f) );
		m_RectScheduleFinish = new Rect(GlobalData.CalScreenWidth(110f), GlobalData.CalScreenHeight(  0f), GlobalData.CalScreenWidth( 38f), GlobalData.CalScreenHeight(38f) );
		// 좌우하단 버튼
		m_RectScheduleStartBtn	= new Rect(GlobalData.CalScreenWidth(535f), GlobalData.CalScreenHeight(437f), GlobalData.CalScreenWidth( 92f), GlobalData.CalScreenHeight(35f) );
		m_RectCancelBtn    = new Rect(GlobalData.CalScreenWidth(632f), GlobalData.CalScreenHeight(437f), GlobalData.CalScreenWidth( 92f), GlobalData.CalScreenHeight(35f) );

		// 팝업
		m_TexPopup	= (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Popup_01" + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));
		// Popup groups start one full 480-unit screen above view. OnAnimationPopup slides them
		// down to y 0 and back up to -480.
		m_RectPopupArea = new Rect(GlobalData.CalScreenWidth(  0f), GlobalData.CalScreenHeight(-480f), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480) );
		m_RectPopup 	= new Rect(GlobalData.CalScreenWidth(222f), GlobalData.CalScreenHeight( 102f), GlobalData.CalScreenWidth(355f), GlobalData.CalScreenHeight(277f) );
		m_RectPopupTitle	= new Rect(GlobalData.CalScreenWidth(222f), GlobalData.CalScreenHeight( 113f), GlobalData.CalScreenWidth(355f), GlobalData.CalScreenHeight( 25f) );
		m_RectPopupDes    = new Rect(GlobalData.CalScreenWidth(252f), GlobalData.CalScreenHeight(  93f), GlobalData.CalScreenWidth(295f), GlobalData.CalScreenHeight(250f) );
		m_ErrorBtnRect  = new Rect(GlobalData.CalScreenWidth(466f), GlobalData.CalScreenHeight( 320f), GlobalData.CalScreenWidth( 86f), GlobalData.CalScreenHeight( 43f) );
		
		m_RectOkBtn   = new Rect(GlobalData.CalScreenWidth( 370f), GlobalData.CalScreenHeight(320f), GlobalData.CalScreenWidth(  86f), GlobalData.CalScreenHeight( 43f) );
		m_RectNoBtn 	= new Rect(GlobalData.CalScreenWidth( 466f), GlobalData.CalScreenHeight(320f), GlobalData.CalScreenWidth(  86f), GlobalData.CalScreenHeight( 43f) );
		
		// 상세 정보 팝업
		m_TexEventPopup = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Popup_02" + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));
		m_TexGold		 	= (Texture2D)AssetBundleModule.Load("UI/Icon_gold", typeof(Texture2D));
		m_TexEventFrameText = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Top_Misson_notice", typeof(Texture2D));
		m_TexEventCharFrame = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Mission_Picture", typeof(Texture2D));
		m_RectLongPopupArea = new Rect(GlobalData.CalScreenWidth(  0f), GlobalData.CalScreenHeight(-480f), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480) );
		m_RectLongPopup 	= new Rect(GlobalData.CalScreenWidth(235f), GlobalData.CalScreenHeight( 30f), GlobalData.CalScreenWidth(331f), GlobalData.CalScreenHeight(419f) );
		m_RectEventTitle		= new Rect(GlobalData.CalScreenWidth(246f), GlobalData.CalScreenHeight( 35f), GlobalData.CalScreenWidth( 97f), GlobalData.CalScreenHeight( 31f) );
		m_RectEventCharFrame	= new Rect(GlobalData.CalScreenWidth(267f), GlobalData.CalScreenHeight( 83f), GlobalData.CalScreenWidth(105f), GlobalData.CalScreenHeight(105f) );
		
		m_RectEventDetailReward		= new Rect(GlobalData.CalScreenWidth(380), GlobalData.CalScreenHeight(87f), GlobalData.CalScreenWidth(395f), GlobalData.CalScreenHeight(50f) );
		m_RectEventDetailGoldImg 	= new Rect(GlobalData.CalScreenWidth(455), GlobalData.CalScreenHeight(77f), GlobalData.CalScreenWidth( 32f), GlobalData.CalScreenHeight(32f) );
		m_RectEventDetailGoldText	= new Rect(GlobalData.CalScreenWidth(490), GlobalData.CalScreenHeight(87f), GlobalData.CalScreenWidth(395f), GlobalData.CalScreenHeight(50f) );
		
		m_RectInfoName  	= new Rect(GlobalData.CalScreenWidth(350), GlobalData.CalScreenHeight( 38f), GlobalData.CalScreenWidth(235f), GlobalData.CalScreenHeight( 25f) );
		m_RectInfoDes 	= new Rect(0f, 0f, GlobalData.CalScreenWidth(270),   GlobalData.CalScreenHeight(103) );
		m_RectInfoChar	= new Rect(GlobalData.CalScreenWidth(269f), GlobalData.CalScreenHeight(  83f), GlobalData.CalScreenWidth( 99f), GlobalData.CalScreenHeight(100f) );
		m_InfoScrollRect		= new Rect(GlobalData.CalScreenWidth(265), GlobalData.CalScreenHeight(238f), GlobalData.CalScreenWidth(286 ), GlobalData.CalScreenHeight(145f) );
		m_InfoScrollViewRect	= new Rect(0f, 0f, GlobalData.CalScreenWidth(270 ), GlobalData.CalScreenHeight(200f) );
		
		m_RectLongPopupBtn1 	= new Rect(GlobalData.CalScreenWidth(360f), GlobalData.CalScreenHeight( 402f), GlobalData.CalScreenWidth( 86), GlobalData.CalScreenHeight(38f) );
		m_RectLongPopupBtn2 	= new Rect(GlobalData.CalScreenWidth(457f), GlobalData.CalScreenHeight( 402f), GlobalData.CalScreenWidth( 86), GlobalData.CalScreenHeight(38f) );
		
		// 코스 버튼
		m_RectCoursePopupArea	= new Rect(GlobalData.CalScreenWidth(  0f), GlobalData.CalScreenHeight(-480f), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480) );
		m_RectCoursePopup	= new Rect(GlobalData.CalScreenWidth(222f), GlobalData.CalScreenHeight( 102f), GlobalData.CalScreenWidth(355f), GlobalData.CalScreenHeight(277f) );
		m_RectCoursePopupTitle	= new Rect(GlobalData.CalScreenWidth(222f), GlobalData.CalScreenHeight( 115f), GlobalData.CalScreenWidth(355f), GlobalData.CalScreenHeight( 25f) );
		m_RectCoursePopupText1 	= new Rect(GlobalData.CalScreenWidth(273f), GlobalData.CalScreenHeight(180f), GlobalData.CalScreenWidth(305f), GlobalData.CalScreenHeight(150f) );
		m_RectCoursePopupText2 	= new Rect(GlobalData.CalScreenWidth(330f), GlobalData.CalScreenHeight(240f), GlobalData.CalScreenWidth(305f), GlobalData.CalScreenHeight(150f) );
		m_RectCoursePopupIcon = new Rect(GlobalData.CalScreenWidth(273f), GlobalData.CalScreenHeight(227f), GlobalData.CalScreenWidth( 50f), GlobalData.CalScreenHeight( 50f) );
		m_RectCoursePopupScroll 	= new Rect(GlobalData.CalScreenWidth(254f), GlobalData.CalScreenHeight(161f), GlobalData.CalScreenWidth(310f), GlobalData.CalScreenHeight(150f) );
		m_RectCoursePopupUpBtn 	= new Rect(GlobalData.CalScreenWidth(235f), GlobalData.CalScreenHeight(319f), GlobalData.CalScreenWidth( 44f), GlobalData.CalScreenHeight( 44f) );
		m_RectCoursePopupMiddleBtn 	= new Rect(GlobalData.CalScreenWidth(282f), GlobalData.CalScreenHeight(319f), GlobalData.CalScreenWidth( 44f), GlobalData.CalScreenHeight( 44f) );
		m_RectCoursePopupDownBtn  = new Rect(GlobalData.CalScreenWidth(329f), GlobalData.CalScreenHeight(319f), GlobalData.CalScreenWidth( 44f), GlobalData.CalScreenHeight( 44f) );
		m_RectCoursePopupBtn1   = new Rect(GlobalData.CalScreenWidth(378f), GlobalData.CalScreenHeight(320f), GlobalData.CalScreenWidth( 86), GlobalData.CalScreenHeight(43f) );
		m_RectCoursePopupBtn2   = new Rect(GlobalData.CalScreenWidth(474f), GlobalData.CalScreenHeight(320f), GlobalData.CalScreenWidth( 86), GlobalData.CalScreenHeight(43f) );
		
		// 이벤트 상세정보 보상 리스트
		m_fListPos = 380;
		
		// Fills the reward slots column by column: pass 0 puts slots 0, 2 and 4 at x 380, and pass
		// 1 puts slots 1, 3 and 5 at x 455, on rows y 138, 163 and 188.
		for( int i = 0; i < 2; ++i )
		{
			m_EventDetailRewardRect3[i] = new Rect( GlobalData.CalScreenWidth(m_fListPos), GlobalData.CalScreenHeight( 138 ), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(23f) );
			m_EventDetailRewardRect3[i + 2] = new Rect( GlobalData.CalScreenWidth(m_fListPos), GlobalData.CalScreenHeight( 163 ), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(23f) );
			m_EventDetailRewardRect3[i + 4] = new Rect( GlobalData.CalScreenWidth(m_fListPos), GlobalData.CalScreenHeight( 188 ), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(23f) );
			m_fListPos = m_fListPos + ( 75 );
		}
		
		// Moves slot 3 down to the bottom row beside slot 4. OnViewEventInfoPopup draws its last
		// two reward lines into slots 4 and 3, so they share that row.
		m_EventDetailRewardRect3[3].y = GlobalData.CalScreenHeight( 188 );
		
		// 상세정보 프레임
		m_TexDetailFrame = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Popup_02" + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));
		m_RectDetailPopup = new Rect(GlobalData.CalScreenWidth(221), GlobalData.CalScreenHeight(15), GlobalData.CalScreenWidth(361f), GlobalData.CalScreenHeight(452f) );
		m_RectDetailPopupOkBtn   = new Rect(GlobalData.CalScreenWidth(470), GlobalData.CalScreenHeight( 412f), GlobalData.CalScreenWidth(  86), GlobalData.CalScreenHeight(43f) );
		
		m_RectDetailImg 	= new Rect(GlobalData.CalScreenWidth(250f), GlobalData.CalScreenHeight(67f), GlobalData.CalScreenWidth(303f), GlobalData.CalScreenHeight(147f) );
		m_RectDetailName 	= new Rect(GlobalData.CalScreenWidth(221), GlobalData.CalScreenHeight( 29f), GlobalData.CalScreenWidth(361f), GlobalData.CalScreenHeight( 21f) );
		m_RectDetailScroll  = new Rect(GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(240f), GlobalData.CalScreenWidth(316 ), GlobalData.CalScreenHeight( 88f) );
		m_RectDetailScrollView = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(300 ), GlobalData.CalScreenHeight(142f) );
		m_RectDetailInfo = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(300f), GlobalData.CalScreenHeight(168f) );
		m_RectDetailZone   = new Rect(GlobalData.CalScreenWidth(260f), GlobalData.CalScreenHeight(337f), GlobalData.CalScreenWidth(200f), GlobalData.CalScreenHeight( 50f) );
		m_RectDetailTime  = new Rect(GlobalData.CalScreenWidth(410f), GlobalData.CalScreenHeight(337f), GlobalData.CalScreenWidth(300f), GlobalData.CalScreenHeight( 50f) );
		m_RectDetailCharText  = new Rect(GlobalData.CalScreenWidth(260f), GlobalData.CalScreenHeight(365f), GlobalData.CalScreenWidth(320f), GlobalData.CalScreenHeight( 50f) );
		m_RectDetailChar = new Rect(GlobalData.CalScreenWidth(325f), GlobalData.CalScreenHeight(365f), GlobalData.CalScreenWidth(320f), GlobalData.CalScreenHeight( 50f) );
		// 커서 이미지
		m_TexCursor = (Texture2D)AssetBundleModule.Load("UI/Schedule/longbutton_select", typeof(Texture2D));
		m_TexFinishCursor = (Texture2D)AssetBundleModule.Load("UI/Schedule/longbutton_finish", typeof(Texture2D));
		// Cursor rects start at the row origin because they are drawn inside each row's area.
		m_RectPlaceCursor = new Rect(0, 0, GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39f));
		m_RectScheduleCursor = new Rect(0, 0, GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39f));
        m_flagScheduleCursor = false;
		m_flagPlaceCursor = false;
		
		_UISchedule_btn_HiddenCourse = new UIComponent("_UISchedule_btn_HiddenCourse", UIComponent.UIType.RECT_STYLE, "Btn1", m_RectManager);
		_UISchedule_txt_HiddenDesc = new UIComponent("_UISchedule_txt_HiddenDesc", 0x00, 0x00, null, "Text20", m_RectManager);
		_UISchedule_img_Present0 = new UIComponent("_UISchedule_img_Present0", UIComponent.UIType.RECT_TEXTURE, "UI/Icon/Icon_What_001", m_RectManager);
		_UISchedule_img_Present1 = new UIComponent("_UISchedule_img_Present1", UIComponent.UIType.RECT_TEXTURE, "UI/Icon/Icon_What_002", m_RectManager);
		_UISchedule_img_Present2 = new UIComponent("_UISchedule_img_Present2", UIComponent.UIType.RECT_TEXTURE, "UI/Icon/Icon_RandomPresent", m_RectManager);
		_UISchedule_txt_Present0 = new UIComponent("_UISchedule_txt_Present0", 0x00, 0x00, null, "Text3", m_RectManager);
		_UISchedule_txt_Present1 = new UIComponent("_UISchedule_txt_Present1", 0x00, 0x00, null, "Text3", m_RectManager);
		_UISchedule_txt_Present2 = new UIComponent("_UISchedule_txt_Present2", 0x00, 0x00, null, "Text3", m_RectManager);
		
		_emptyScheduleText = new UIComponent("_emptyScheduleText", UIComponent.UIType.RECT_TEXTURE, "UI/Schedule/schedule_word", m_RectManager);
	}
	
	/// <summary>
	/// Drops the texture and component references so they can be released. Rects and list data
	/// stay, and the null UIComponents mean drawing needs initGUI again first.
	/// </summary>
	public void finalizeGUI()
	{
		m_TexFrame = null;
		m_TexOffBtn = null;
		m_TexPlaceText = null;
		m_TexScheduleText = null;
        m_TexPlaceLeftSelectTab1 = null;
		m_TexPlaceLeftSelectTab2 = null;
		m_TexScheduleRightTeb = null;
		m_TexMiddleRightArrow = null;
		m_TexMiddleLeftArrow = null;
		m_TexFinish = null;
		_Schedule_btn_LeftTap0 = null;
		_Schedule_btn_LeftTap1 = null;
		m_TexTutorialBtn1 = null;
		m_TexTutorialBtn2 = null;
		m_BarTex = null;
		m_BarBgTex = null;
		m_TexEventText = null;
		m_TexMissionEvent = null;
		m_TexPopup = null;
		m_TexEventPopup = null;
		m_TexGold = null;
		m_TexEventFrameText = null;
		m_TexEventCharFrame = null;
		
		m_TexDetailFrame = null;
		m_TexCursor = null;
		m_TexFinishCursor = null;
		_UISchedule_btn_HiddenCourse = null;
		_UISchedule_txt_HiddenDesc = null;
		_UISchedule_img_Present0 = null;
		_UISchedule_img_Present1 = null;
		_UISchedule_img_Present2 = null;
		_UISchedule_txt_Present0 = null;
		_UISchedule_txt_Present1 = null;
		_UISchedule_txt_Present2 = null;
	}
	
	/// <summary>
	/// Rebuilds the normal course list at difficulty 0 and the place and schedule panels, then
	/// opens the event log when the schedule manager refuses new schedules and the place list
	/// otherwise.
	/// </summary>
	public void OnStart()    // 로딩 끝났을 때
	{
        SetCourseScheduleList(0);
        SetUI();
		if (!SingleTon.m_Brother.m_ScheduleMgr.IsCanSchedule()) // 스케줄을 할 수 없으면
		{
			// 이벤트로그 보이게
			m_UIMode = UIScheduleMode.EVENTLOG;
		}
		else
		{
			// 초기 진입은 장소리스트
			m_UIMode = UIScheduleMode.PLACELIST;
		}
		// Closes any error popup left from an earlier visit.
		m_flagErrorPopup = false;
	}
	
    // Fixed
    public void OnFixedUpdate()
    {
        // Order matters: scrolling is handled first, then the dragged label follows the pointer,
        // then the popups advance their slide.
        OnDragScrollView();
        OnMoveClickedList();
		OnAnimationPopup();
    }	
	
    // Late
	public void OnLateUpdate()
	{
		// Everything below runs only on a frame when the Fire1 button is up, which is how release
		// is detected.
		if ( !Input.GetButton("Fire1") )
		{
			m_fBtnTime = 0;
			// 드래그 유무 //리스트에서 뗄 경우
			if(m_flagMoving)
			{
				// Input.mousePosition has its origin at the bottom left while GUI rects use the
				// top left, so y is flipped before the hit test.
				if ( m_RectScheduleScroll.Contains( new Vector3( Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0 ) ) )
				{
					// Tutorial mode blocks drag-and-drop and shows a message instead. Otherwise a
					// drag from the place list (m_nStart 0) dropped on the schedule adds the
					// place.
					if (SingleTon.MyChar.m_flagTutorialMode)
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_3));
					}
					else if (m_nStart == 0)
						AddSchedule();
				}
				else if ( m_RectPlaceScroll.Contains( new Vector3( Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0 ) ) )
				{
					if (SingleTon.MyChar.m_flagTutorialMode)
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_3));
					}
					else if (m_nStart == 1)
						RemoveSchedule();
				}
				m_flagMoving = false;
				m_flagLongClick = false;
				// Both scroll contents are resized after any drop. For example, 3 rows give a
				// height of 54 × 3 = 162 before scaling.
				m_RectPlaceScrollView = new Rect(0,0, GlobalData.CalScreenWidth(262 ), GlobalData.CalScreenHeight(54 * m_nCurPlaceCnt) );
				m_ScheduleScrollViewRect = new Rect(0,0, GlobalData.CalScreenWidth(262 ), GlobalData.CalScreenHeight(54 * m_nCurScheduleCnt) );
			}
			// 세부정보
			if(m_flagShortClick)
			{
				// A pending short click becomes the detail mode on release, which redirects
				// OnDragScrollView to the detail scroll.
				m_flagDetail = true;
				m_flagShortClick = false;
			}
		}
	}
	
    // Gui
	public void OnOnGUI()
	{
		// Popups set g_flagGUIEnabled false and GUI.enabled true for their own controls, so from
		// the next frame the panels below draw disabled while the popup stays usable.
		GUI.enabled = GlobalData.g_flagGUIEnabled;
		GUI.BeginGroup(m_AllAreaRect);
		OnViewSchedule();
		OnViewList();
		
		if(m_flagSubmitPopup)
		{
			OnViewSumitPopup();
		}
		if(m_flagErrorPopup)
		{
			OnViewErrorPopup();
		}
		if(m_flagEventInfoPopup)
		{
			OnViewEventInfoPopup();
		}
		if(m_flagDetailPopup)
		{
			OnViewPlaceDetailPopup();
		}
		if (m_flagCoursePopup)
		{
			OnViewCoursePopup();
		}
		if (m_flagMoving)
		{
			// The dragged place's name is drawn last so it appears above every panel and popup.
			GUI.Label(m_ClickedRect, m_szPlace[m_nCur], GlobalData.GetGUIStyle(eGUIStyle.Menu1));
		}
		GUI.EndGroup();
	}
	
	/// <summary>
	/// The hidden course is offered only when at least one hidden course template exists, the
	/// Brother's level is at least the first hidden course's m_wLevel, and the double-heart effect
	/// is active on either the player character or the Brother.
	/// </summary>
	private bool IsPossibleHiddenCourse()
	{
		if (GlobalData.g_CourseTemplateMgr._listHidden.Count != 0) 
		{
			CourseTemplate hidden = GlobalData.g_CourseTemplateMgr._listHidden[0];
			
			bool levelCheck = (SingleTon.Brother.m_BrotherInfo.m_wLevel >= hidden.m_wLevel);
			bool positiveEffect = (SingleTon.MyChar.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_DOUBLE_HEART)
				 || SingleTon.Brother.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_DOUBLE_HEART));
				
			return positiveEffect && levelCheck;
		}
		return false;
	}
	
    // 주요 기능 제어창
	private void OnViewList()
	{
		// Draws the left panel: two mode tabs, then either the place list or the event log. In
		// tutorial mode the tabs show a message and keep the current mode.
		GUI.DrawTexture(m_RectPlaceFrame, m_TexFrame);
		
		// Besides switching mode, the place tab resizes the place scroll to the current row count
		// and drops the selected event so its highlight does not persist.
		if (GUI.Button(_Schedule_btn_LeftTap0.rect(),string.Empty, _Schedule_btn_LeftTap0.style()))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1005_UI_CLICK );
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UISchedule_0));
			
			if (SingleTon.MyChar.m_flagTutorialMode)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_3));	
			}
			else
			{
				m_UIMode = UIScheduleMode.PLACELIST;
                
                m_RectPlaceScrollView = new Rect(0, 0, GlobalData.CalScreenWidth(262 ), GlobalData.CalScreenHeight(54 * m_nCurPlaceCnt) );
				
				m_pCurGuiEventData = null;
			}
		}
		
		if (GUI.Button(_Schedule_btn_LeftTap1.rect(), string.Empty, _Schedule_btn_LeftTap1.style()))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1005_UI_CLICK );
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UISchedule_45));
			
			if(SingleTon.MyChar.m_flagTutorialMode)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_3));
							
			}
			else
			{
				m_UIMode = UIScheduleMode.EVENTLOG;
			}
		}
		
		switch(m_UIMode)
		{
		case UIScheduleMode.PLACELIST:
		{
            GUI.DrawTexture(_Schedule_btn_LeftTap0.rect(), m_TexPlaceLeftSelectTab1);
			GUI.DrawTexture(m_PlaceTextRect, m_TexPlaceText);
			// The course buttons appear only while the schedule manager accepts new schedules.
			if (SingleTon.m_Brother.m_ScheduleMgr.IsCanSchedule())
			{
				// The && short-circuits, so the hidden-course button is not even drawn unless
				// IsPossibleHiddenCourse passes.
				if (IsPossibleHiddenCourse() && GUI.Button(_UISchedule_btn_HiddenCourse.rect(), StringData.GetStringData(StringData.UISchedule_47), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
                    // SetCourseScheduleList clears m_flagCourseSelect, so selection is set again
                    // afterwards. The popup then opens straight on the summary page (type 1),
                    // skipping the course list.
                    CourseTemplate pHidden = GlobalData.g_CourseTemplateMgr.GetHiddenCourse();
					if (pHidden != null)
					{
						m_nCurCourse = pHidden.m_wRefID;
						_eCST = eCourseSpecialType.eCST_Hidden;
						SetCourseScheduleList(0);
						m_flagCoursePopup = true;
						m_nCoursePopupType = 1;
						m_flagCourseSelect = true;
					}
				}
				
				// Opens the normal course popup with no course chosen and its list scrolled to the
				// top.
				if(GUI.Button(m_RectCourseBtn, StringData.GetStringData(StringData.UISchedule_4), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
					_eCST = eCourseSpecialType.eCST_Normal;
					m_flagCoursePopup = true;
					m_flagCourseSelect = false;
					m_PosCoursePopupScroll = new Vector2(0, 0);
				}
			}
			
			// The info button acts only when a row is selected. The description height is measured
			// at a width of 300 so the detail scroll view is exactly as tall as the text.
			if(GUI.Button(m_RectInfoBtn, StringData.GetStringData(StringData.UISchedule_5), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				if(m_nCur >= 0)
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
					m_flagDetailPopup = true;
					
					GUIContent content = new GUIContent( m_szDeatilInfo[m_nCur] );
					float fHeight = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcHeight( content, GlobalData.CalScreenWidth(300f) );
					
					m_RectDetailScrollView = new Rect(0,0,  GlobalData.CalScreenWidth(300), fHeight );
				}
			}
			
			// The place list, scroll view and arrows are drawn only when at least one place
			// exists.
			if(m_ListRect != null && m_ListRect.Count > 0)
			{
				
				m_PlaceScrollPos = FCGUIExtendStatic.BeginScrollView( m_RectPlaceScroll, m_PlaceScrollPos, m_RectPlaceScrollView );
				
				float fItemHeight = m_ListRect[0].height + 5;
				int nStartIndex = 0;
				int nStopIndex = 0;
				
				// return first scroll view height
				float fFirstScrollViewHeight = StringManager.OptimizeScrollList( ref fItemHeight, ref m_PlaceScrollPos, m_ListRect.Count, out nStartIndex, out nStopIndex, 7 );
				
				for(int i = 0; i < m_ListRect.Count; i++)
				{	
					// Only places still on the left are drawn here; OnViewSchedule draws the
					// selected ones at their schedule positions.
					if(!m_flagSel[i])
					{
						// BeginArea makes the row-local rects below relative to this row's rect
						// inside the scroll view.
						GUILayout.BeginArea(m_ListRect[i]);
						
						// GUI.Button is evaluated first, so the arrow is drawn and takes the click
						// even when the Brother's m_wStatus is not 0; only the add itself is
						// skipped.
						if(GUI.Button(m_RectPlaceAddBtn, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.ScheduleRightArrow)) && SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
						{
							GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
							if (SingleTon.MyChar.m_flagTutorialMode)
							{
								SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_3));	
							}
							else
							{
								m_nCurPlace = i;
								m_nCur = i;
								AddSchedule();
							}
						}
						
						// 리스트 영역
                        if (GUI.RepeatButton(m_AreaRect, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
						{
							// RepeatButton reports true on every frame the row is held. Time
							// accumulates until it passes 0.3 seconds; then, if the Brother's
							// m_wStatus is 0, a drag from the place list starts. Holding is
							// ignored during a drag or while the error or submit popup is open.
							if (!m_flagLongClick && !m_flagErrorPopup && !m_flagSubmitPopup)
							{
								m_flagPlaceCursor = true;
								m_nCurPlace = i;
								m_nCur = i;				
								
								// When the threshold passes but the status check fails, the timer
								// is still reset, so holding on simply repeats the check every 0.3
								// seconds.
								if ( m_fBtnTime > 0.3f)
								{
									if (SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
									{
										m_flagShortClick = false;
										m_nStart = 0;
										m_flagLongClick = true;	
									}
									m_fBtnTime = 0.0f;
								}
								else
								{
									m_fBtnTime += Time.deltaTime;
								}
							}
						}
						// The selection cursor is drawn for the current place only, and hidden
						// while the submit popup is open.
						if (m_flagSubmitPopup == false && m_flagPlaceCursor == true && m_nCurPlace == i)
						{
							GUI.DrawTexture(m_RectPlaceCursor, m_TexCursor);
						}
						
						// Drawing the arrow again after the cursor keeps it visible on top; the
						// return value of this second button is ignored.
						GUI.Button(m_RectPlaceAddBtn, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.ScheduleRightArrow));
                        FCGUIExtendStatic.DrawTexture(m_RectPlaceIcon, m_TexIcon[i]);
						GUI.Label(m_RectPlaceName, m_szPlace[i], GlobalData.GetGUIStyle(eGUIStyle.Text12));
						GUI.Label(m_RectPlaceTime, m_szPlaceTime[i], GlobalData.GetGUIStyle(eGUIStyle.Text12));
						GUI.Label(m_RectPlaceZone, m_szZone[i], GlobalData.GetGUIStyle(eGUIStyle.Text12));
						
						GUILayout.EndArea();
					}
				}
				
				FCGUIExtendStatic.EndScrollView();
				
				//좌우 화살표
				GUI.DrawTexture(m_RectMiddleRightArrow, m_TexMiddleRightArrow);
				GUI.DrawTexture(m_RectMiddleLeftArrow, m_TexMiddleLeftArrow);
			}
		}
		break;
		
		case UIScheduleMode.EVENTLOG:
		{
            GUI.DrawTexture(_Schedule_btn_LeftTap1.rect(), m_TexPlaceLeftSelectTab2);
            // The event manager's count feeds the change check, while the rows drawn below come
            // from m_ListEventData, which AddEvent fills.
            ArrayList arrList = SingleTon.Brother.m_EventMgr.GetList();

			OnCheckChangeCount(ref m_nEventCount, m_RectPlaceScroll, ref m_EveScrollViweRect, arrList.Count, false);
			
			// 로그 타이틀
			GUI.DrawTexture(m_PlaceTextRect, m_TexEventText);
			GUI.Label(m_RectEventCount, StringData.GetStringData(StringData.UISchedule_6, m_ListEventData.Count.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
			// 스크롤 뷰
			m_EveScrollPos = GUI.BeginScrollView(m_ScrollRect, m_EveScrollPos, m_EveScrollViweRect);
			if(m_nEventCount >= 0)
			{
				// Picks the rows to draw from the scroll offset: nIdx is the scroll y divided by
				// 53 scaled units, and drawing runs from nIdx - 2 to nIdx + 10, clamped to the
				// list. For example, nIdx 10 draws rows 8 to 19.
				int nIdx = (int) ( m_EveScrollPos.y / GlobalData.CalScreenHeight(53) );
				
				// 이벤트로그 화면 출력 최적화
				int nFirstIdx = nIdx - 2;
				if(nFirstIdx < 0)
					nFirstIdx = 0;
				int nLastIdx = nIdx + 10;
				if(nLastIdx > m_ListEventData.Count)
					nLastIdx = m_ListEventData.Count;
				for(int i = nFirstIdx; i < nLastIdx; i++)
				{
					// Row rects were fixed by AddEvent at 54-unit spacing, so each row's own rect
					// places it in the scroll view.
					GuiEventData guiEvent = m_ListEventData[i];
					
					// 버튼
					if (GUI.Button(guiEvent.m_RectEventList, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.Menu1) ))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
						m_nCur = i;
						m_pCurGuiEventData = guiEvent;
						m_flagEventInfoPopup = true;
						
                        ushort nNpcType = guiEvent.m_pEvent.m_pEventTemplate.m_wNpcType;
						// Events with m_bType 2, and m_bType 1 events whose m_bKind is not 3, show
						// NPC type 500 in the popup instead of the event's own NPC.
						if(guiEvent.m_pEvent.m_pEventTemplate.m_bType == 2   || (guiEvent.m_pEvent.m_pEventTemplate.m_bType == 1 && guiEvent.m_pEvent.m_pEventTemplate.m_bKind != 3) ) 
							nNpcType = 500;
						m_pNpcTemplate = GlobalData.GetNpcTemplate( nNpcType );
						if(m_pNpcTemplate == null )
							return;
							
						// Measures the description at a width of 270 so the info popup's scroll
						// view matches the text height.
						GUIContent content = new GUIContent( guiEvent.m_pEvent.m_szDescription );
						float fHeight = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcHeight( content, GlobalData.CalScreenWidth(270) );
						
						m_InfoScrollViewRect = new Rect(0,0,  GlobalData.CalScreenWidth(270), fHeight);
					}
			
					// 디테일페이지						
					// 버튼 색 넣기
                    byte bEveType = guiEvent.m_pEvent.m_pEventTemplate.m_bKind;
					// The highlight is shown only after an event has been picked, and only on that
					// row.
					if( m_pCurGuiEventData != null)
					{
						if(m_nCur == i)
						{
							GUI.DrawTexture(guiEvent.m_RectEventList, m_TexCursor);
						}
					}
					
					GUI.Label(guiEvent.m_RectEventTime, guiEvent.m_szEventTime, GlobalData.GetGUIStyle(eGUIStyle.Text12));
					// Events of kind 3 get the mission icon beside their text.
					if(bEveType == 3)
					{
						GUI.DrawTexture(guiEvent.m_RectEventType, m_TexMissionEvent);
					}
					GUI.Label(guiEvent.m_RectEventText, guiEvent.m_pEvent.m_szName + "[Lv." + guiEvent.m_pEvent.m_wEventLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text7));
				}
			}
			
			GUI.EndScrollView();
		}
		break;
		}
	}
	
	// 태도창
	private void OnViewSchedule()
	{
		// Draws the right panel: its buttons, the empty-state image and the scheduled rows. The
		// start and reset buttons appear only while the manager accepts schedules and at least one
		// place is scheduled; otherwise a cancel button sends the cancel request.
		GUI.DrawTexture(m_RectScheduleFrame, m_TexFrame);
		GUI.DrawTexture(m_RectScheduleRightTab, m_TexScheduleRightTeb);
		
        GUI.DrawTexture(m_RectSchduleText, m_TexScheduleText);
		if (SingleTon.m_Brother.m_ScheduleMgr.IsCanSchedule())
		{
            GUI.DrawTexture(m_RectSchduleText, m_TexScheduleText);
			if(m_nCurScheduleCnt > 0)
			{
				// GUI.Button is evaluated before the popup checks, so the button still draws and
				// consumes clicks while a popup is open but takes no action.
				if(GUI.Button(m_RectScheduleStartBtn, StringData.GetStringData(StringData.UISchedule_7), GlobalData.GetGUIStyle(eGUIStyle.Btn1))&& !m_flagErrorPopup && !m_flagSubmitPopup)
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
					OnButton(0);
				}
				
				if(GUI.Button(m_RectCancelBtn, StringData.GetStringData(StringData.UISchedule_8), GlobalData.GetGUIStyle(eGUIStyle.Btn1))&& !m_flagErrorPopup && !m_flagSubmitPopup)
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
					if (SingleTon.MyChar.m_flagTutorialMode)
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_9));
					}
					else
					{
						// The page is reset to 0 before resetting so the SetUI call inside
						// OnButton(2) does not lay a course's places into the schedule again.
						m_nCoursePopupType = 0;
						OnButton(2);
					}
				}

				// 튜토리얼 버튼
				GuideMissionTemplate pGuideMission = SingleTon.MyChar.m_pGuideMissionUpdater.CurrentGuideMission;
				// Blinks the start button while the current guide mission is possible and is
				// cleared by scheduling, swapping between the highlight texture and "UI/None"
				// every 0.5 seconds.
				if (pGuideMission != null && SingleTon.MyChar.m_pGuideMissionUpdater.EGuideMissionState == GuideMissionUpdater.eGuideMissionState.eGMS_Possible
					&& pGuideMission.m_wMissionClearType == (byte)GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Schedule)
				{
					if (m_fTutorialBtnDelay < 0.5f)
					{
						m_fTutorialBtnDelay += Time.deltaTime;
					}
					else
					{
						m_fTutorialBtnDelay = 0.0f;
						m_flagBtnStatus = !m_flagBtnStatus;
					}
					
					if (m_flagBtnStatus)
					{
						GUI.DrawTexture(m_RectTutorialBtn, m_TexTutorialBtn1);
					}
					else
					{
						GUI.DrawTexture(m_RectTutorialBtn, m_TexTutorialBtn2);
					}
				}
			}
		}
		else
		{
			// This path handles a schedule that can no longer be edited. OnButton(7) asks the
			// server to cancel, then rebuilds the screen.
			if(GUI.Button(m_RectCancelBtn, StringData.GetStringData(StringData.UISchedule_8), GlobalData.GetGUIStyle(eGUIStyle.Btn1))&& !m_flagErrorPopup && !m_flagSubmitPopup)
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
				if (SingleTon.MyChar.m_flagTutorialMode)
				{
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_4));
				}
				else
				{
					m_nCoursePopupType = 0;
					OnButton(7);
				}
			}
		}
		
		// The placeholder image shows while fewer than two places are scheduled.
		if (m_nCurScheduleCnt < 2) 
		{
			GUI.DrawTexture(_emptyScheduleText.rect(), _emptyScheduleText.texture());
		}
		
		m_ScheduleScrollPos = FCGUIExtendStatic.BeginScrollView( m_RectScheduleScroll, m_ScheduleScrollPos, m_ScheduleScrollViewRect );
		
		for (int i = 0; i < m_ListRect.Count; i++)
		{
			// Only places moved into the schedule are drawn here, each at its schedule-panel
			// position.
			if (m_flagSel[i])
			{
				GUILayout.BeginArea(m_ListRect[i]);
				
				// As in the place list, the remove arrow draws and takes the click first, and the
				// Brother's m_wStatus gates only the removal.
				if(GUI.Button(m_RectRemoveBtn, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.ScheduleLeftArrow)) && SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
					if (SingleTon.MyChar.m_flagTutorialMode)
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_3));
					}
					else
					{
						m_nCurSchedule = i;
						m_nCur = i;
						RemoveSchedule();
					}
				}
				
				// B 리스트 영역
				if (GUI.RepeatButton(m_AreaRect, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
				{
					// Same hold-to-drag rule as the place list, but the drag is marked as starting
					// from the schedule (m_nStart 1), so dropping it on the place list removes it.
					if (!m_flagLongClick && !m_flagErrorPopup && !m_flagSubmitPopup)
					{
						m_nCurSchedule = i;
						m_nCur = i;
                        m_flagScheduleCursor = true;
						
						if ( m_fBtnTime > 0.3f)
						{
							if (SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
							{
								m_flagLongClick = true;
								m_nStart = 1;
							}
							m_fBtnTime = 0.0f;
						}
						else
						{
							m_fBtnTime += Time.deltaTime;
						}
					}
				}
				
				// The row text starts as the place name and gains a status suffix from the
				// matching server schedule below.
				string temp = m_szPlace[i];
                ArrayList list = null;
                // Clearing m_bIsDirty here means the next SetUI call also reuses this cached list
                // rather than fetching again.
                if (m_pPreScheduleList == null || SingleTon.Brother.m_ScheduleMgr.m_bIsDirty)
                {
                    list = SingleTon.Brother.m_ScheduleMgr.GetList();
                    m_pPreScheduleList = list;
                    SingleTon.Brother.m_ScheduleMgr.m_bIsDirty = false;
                    
                }
                else
                {
                    list = m_pPreScheduleList;
                }

				for (int j = 0; j < list.Count; j++)
				{
                    // Entries are matched to server schedules by template m_wRefID. The inner
                    // break stops at the first match.
                    if (m_pScheduleTemplateList[i].m_wRefID == ((Schedule)list[j]).m_pScheduleTemplate.m_wRefID)
					{
						switch (((Schedule)list[j]).m_bStatus)
						{
						// 진행시
						case 1:
							// The source comments mark status 1 as in progress, 2 as complete and
							// 9 as waiting. Any other status leaves the plain name.
							byte bPercent = 0;

							// Progress percent in integer arithmetic: 100 - remaining × 100 /
							// (minutes × 10). For a 60-minute template with m_wRemainSecond 300
							// this is 100 - 30000 / 600 = 50, shown as "[50%]" on a second line.
							bPercent = (byte)( 100 - ( (Schedule)list[j] ).m_wRemainSecond * 100 / ( ( (Schedule)list[j] ).m_pScheduleTemplate.m_wMinute * 10 ) );
							temp += "\n[" + bPercent + "%]";
							break;
						// 완료시
						case 2:							
							// The finish cursor is drawn before the selection cursor, so a
							// selected finished row shows the selection on top.
							GUI.DrawTexture(m_RectScheduleCursor, m_TexFinishCursor);
							break;
						// 대기시
						case 9:
							temp += StringData.GetStringData(StringData.UISchedule_10);
							break;
						}
						break;
					}
				}
				
				if(m_flagSubmitPopup == false && m_flagScheduleCursor == true && m_nCurSchedule == i)
				{
					GUI.DrawTexture(m_RectScheduleCursor, m_TexCursor);
				}
				
				GUI.Button(m_RectRemoveBtn, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.ScheduleLeftArrow));
				GUI.Label(m_RectScheduleTime, m_szScheduleTime[i], GlobalData.GetGUIStyle(eGUIStyle.Text7));
                FCGUIExtendStatic.DrawTexture(m_RectScheduleIcon, m_TexIcon[i]);
				GUI.Label(m_RectScheduleName, temp, GlobalData.GetGUIStyle(eGUIStyle.Text7));
				
				// A second pass draws the completion icon after the labels so it sits above the
				// text.
				for (int j = 0; j < list.Count; j++)
				{
					if (m_pScheduleTemplateList[i].m_wRefID == ((Schedule)list[j]).m_pScheduleTemplate.m_wRefID)
					{
						if (((Schedule)list[j]).m_bStatus == 2)
						{
							GUI.DrawTexture(m_RectScheduleFinish, m_TexFinish);
						}
					}
				}

				GUILayout.EndArea();
			}
		}
		
		FCGUIExtendStatic.EndScrollView();
	}
	
	// 확인창
	private void OnViewSumitPopup()
	{
		// Confirmation dialog for sending the schedule. Yes goes to OnButton(4), which sends it,
		// and No goes to OnButton(5), which closes it and forgets the chosen course.
		GlobalData.g_flagGUIEnabled = false;
		GUI.enabled = true;
		GUI.BeginGroup(m_RectPopupArea);
		
		GUI.DrawTexture(m_RectPopup, m_TexPopup);
		GUI.Label(m_RectPopupTitle, StringData.GetStringData(StringData.UISchedule_11), GlobalData.GetGUIStyle(eGUIStyle.Text1));
		GUI.Label(m_RectPopupDes, m_szPopupMsg, GlobalData.GetGUIStyle(eGUIStyle.Text1));

		if(GUI.Button(m_RectOkBtn, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
			OnButton(4);
		}
		
		if(GUI.Button(m_RectNoBtn, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
			OnButton(5);
		}
		
		GUI.EndGroup();
	}
	
	// 에러창
	private void OnViewErrorPopup()
	{
		// Error dialog used when an added place would run past the time limit. OK only slides it
		// away through OnButton(6).
		GlobalData.g_flagGUIEnabled = false;
		GUI.enabled = true;
		GUI.BeginGroup(m_RectPopupArea);
		
		GUI.DrawTexture(m_RectPopup, m_TexPopup);
		GUI.Label(m_RectPopupTitle, StringData.GetStringData(StringData.UISchedule_12), GlobalData.GetGUIStyle(eGUIStyle.Text23));
		GUI.Label(m_RectPopupDes, m_szPopupMsg, GlobalData.GetGUIStyle(eGUIStyle.Text1));

		if(GUI.Button(m_ErrorBtnRect, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
			OnButton(6);
		}
		
		GUI.EndGroup();
	}
	
	// Event 정보팝업
	private void OnViewEventInfoPopup()
	{
		// Detail view of the event picked in the log, drawn from m_pCurGuiEventData and
		// m_pNpcTemplate, both set when the row was clicked.
		GlobalData.g_flagGUIEnabled = false;
		GUI.enabled = true;
		GUI.BeginGroup(m_RectLongPopupArea);
		
		GUI.DrawTexture(m_RectLongPopup, m_TexEventPopup);
		GUI.DrawTexture(m_RectEventTitle, m_TexEventFrameText);
		GUI.DrawTexture(m_RectEventCharFrame, m_TexEventCharFrame);
		
		// Names longer than 10 characters are cut to their first 10 plus "..."; a 13-character
		// name shows 10 characters and the ellipsis.
		string szEventName = m_pCurGuiEventData.m_pEvent.m_szName;
		if( m_pCurGuiEventData.m_pEvent.m_szName.Length > 10 )
		{
			szEventName = m_pCurGuiEventData.m_pEvent.m_szName.Substring(0, 10) + "...";
		}
		else
		{
			szEventName = m_pCurGuiEventData.m_pEvent.m_szName;
		}
		
		GUI.Label(m_RectInfoName, szEventName + "[Lv."+ m_pCurGuiEventData.m_pEvent.m_wEventLevel +"]", GlobalData.GetGUIStyle(eGUIStyle.Text22));
				
				// 스크롤 뷰
		m_InfoScrollPos = GUI.BeginScrollView(m_InfoScrollRect ,m_InfoScrollPos, m_InfoScrollViewRect);
		GUI.Label(m_RectInfoDes, m_pCurGuiEventData.m_pEvent.m_szDescription, GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.EndScrollView();
		
		// 캐릭터 프레임
		if(m_pNpcTemplate.m_pTexture != null)
		{
			GUI.DrawTexture(m_RectInfoChar, m_pNpcTemplate.m_pTexture);
		}
		
		GUI.Label(m_RectEventDetailReward, m_pCurGuiEventData.m_szEventDetailReward1, GlobalData.GetGUIStyle(eGUIStyle.Text20));
		
		GUI.DrawTexture(m_RectEventDetailGoldImg, m_TexGold);
		GUI.Label(m_RectEventDetailGoldText, m_pCurGuiEventData.m_szEventDetailReward2, GlobalData.GetGUIStyle(eGUIStyle.Text20));
		
		// The reward lines are drawn only when the event carries reward styles. They read entries
		// 0 to 4 of both m_szArrReward and m_RewardStyle.
		bool flagLisRew = (m_EventDetailRewardRect3 != null);
		bool flagLisStyle = (m_pCurGuiEventData.m_RewardStyle != null);
		
		if(flagLisRew && flagLisStyle)
		{
			GUI.Label(m_EventDetailRewardRect3[0], StringData.GetStringData(StringData.FCNGUISchedule_7, m_pCurGuiEventData.m_szArrReward[0].ToString()), m_pCurGuiEventData.m_RewardStyle[0]);
			GUI.Label(m_EventDetailRewardRect3[1], StringData.GetStringData(StringData.FCNGUISchedule_8, m_pCurGuiEventData.m_szArrReward[1].ToString()), m_pCurGuiEventData.m_RewardStyle[1]);
			GUI.Label(m_EventDetailRewardRect3[2], StringData.GetStringData(StringData.FCNGUISchedule_9, m_pCurGuiEventData.m_szArrReward[2].ToString()), m_pCurGuiEventData.m_RewardStyle[2]);
			
			// Rewards 3 and 4 go into slots 4 and 3, which initGUI placed side by side on the
			// bottom row.
			GUI.Label(m_EventDetailRewardRect3[4], StringData.GetStringData(StringData.UISchedule_52, m_pCurGuiEventData.m_szArrReward[3].ToString()), m_pCurGuiEventData.m_RewardStyle[3]);
			GUI.Label(m_EventDetailRewardRect3[3], StringData.GetStringData(StringData.UISchedule_53, m_pCurGuiEventData.m_szArrReward[4].ToString()), m_pCurGuiEventData.m_RewardStyle[4]);
		}
		
		// Only type 1, kind 3 events get a button that jumps to their mission. Every close button
		// sets status 2, and m_flagGoMission decides what happens once the slide-out ends.
		if( (m_pCurGuiEventData.m_pEvent.m_pEventTemplate.m_bType == 1) && (m_pCurGuiEventData.m_pEvent.m_pEventTemplate.m_bKind == 3))
		{
			if(GUI.Button(m_RectLongPopupBtn1, StringData.GetStringData(StringData.UISchedule_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
				m_flagGoMission = true;
				m_nPopupStatus = 2;	
			}
			
			if(GUI.Button(m_RectLongPopupBtn2, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
				m_flagGoMission = false;
				m_nPopupStatus = 2;			
			}
		}
		else
		{
			if(GUI.Button(m_RectLongPopupBtn2, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
				m_flagGoMission = false;
				m_nPopupStatus = 2;			
			}
		}
		
		GUI.EndGroup();
	}
	
	// 장소 상세정보
	private void OnViewPlaceDetailPopup()
	{
		// Every list is read at m_nCur, so the popup shows the place that was selected when the
		// info button was pressed.
		GlobalData.g_flagGUIEnabled = false;
		GUI.enabled = true;
		FCGUIExtendStatic.BeginGroup(m_RectLongPopupArea);
		
		GUI.DrawTexture(m_RectDetailPopup, m_TexDetailFrame);
		GUI.Label(m_RectDetailName, m_szPlace[m_nCur], GlobalData.GetGUIStyle(eGUIStyle.Text8));
        FCGUIExtendStatic.DrawTexture(m_RectDetailImg, m_TexDetail[m_nCur]);
		// 스크롤 뷰
		m_DeatilScrollPos = GUI.BeginScrollView(m_RectDetailScroll, m_DeatilScrollPos, m_RectDetailScrollView);
		GUI.Label(m_RectDetailInfo, m_szDeatilInfo[m_nCur], GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.EndScrollView();
		
		GUI.Label(m_RectDetailZone, m_szDetailZone[m_nCur], GlobalData.GetGUIStyle(eGUIStyle.Text32));
		GUI.Label(m_RectDetailTime, m_szDetailTime[m_nCur], GlobalData.GetGUIStyle(eGUIStyle.Text32));
		
		// The character line appears only when AddList stored NPC names, which happens only for
		// places with a non-zero block area.
		if(m_szDeatilChar[m_nCur] != null && m_szDeatilChar[m_nCur].Length != 0)
		{
			GUI.Label(m_RectDetailCharText, StringData.GetStringData(StringData.UISchedule_21), GlobalData.GetGUIStyle(eGUIStyle.Text32));
			GUI.Label(m_RectDetailChar, m_szDeatilChar[m_nCur], GlobalData.GetGUIStyle(eGUIStyle.Text32));
			
		}
		
		if(GUI.Button(m_RectDetailPopupOkBtn, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
			m_nPopupStatus = 2;			
		}
		
		FCGUIExtendStatic.EndGroup();
	}
	
	// 코스 창
	private void OnViewCoursePopup()
	{
		// Course chooser. The title follows the normal or hidden variant, the body follows
		// m_nCoursePopupType, and the OK button advances the flow from list to summary to
		// confirmation.
		GlobalData.g_flagGUIEnabled = false;
		GUI.enabled = true;
		GUI.BeginGroup(m_RectCoursePopupArea);
		
		GUI.DrawTexture(m_RectCoursePopup, m_TexPopup);
		switch (_eCST) 
		{
		case eCourseSpecialType.eCST_Normal:
			GUI.Label(m_RectCoursePopupTitle, StringData.GetStringData(StringData.UISchedule_11), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			break;
		case eCourseSpecialType.eCST_Hidden:
			GUI.Label(m_RectCoursePopupTitle, StringData.GetStringData(StringData.UISchedule_47), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			break;
		}
		
		// Page 0 lists courses (or describes the hidden one), page 1 summarises the chosen course
		// and its bonus, and page 2 shows a fixed message.
		switch(m_nCoursePopupType)
		{
		// 코스 리스트
		case 0:
			switch (_eCST) 
			{
			case eCourseSpecialType.eCST_Normal:
				// 코스들을 리스트로 보여준다...
	            m_PosCoursePopupScroll = GUI.BeginScrollView( m_RectCoursePopupScroll, m_PosCoursePopupScroll, m_RectCoursePopupScrollView );

	            // Clicking a row selects that course index. Each row shows its name and one to
	            // three bonus icons depending on m_bRewardType.
	            for(int i = 0; i < m_pCourseSchedule.Count; i++)
	            {
	                if ( GUI.Button( m_pCourseSchedule[i].m_RectCourseList, string.Empty, GlobalData.GetGUIStyle( eGUIStyle.Menu1 ) ) )
	                {
	                    GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );

	                    m_nCurCourse = i;

	                    m_flagCourseSelect = true;
	                }

	                if( m_nCurCourse == i && m_flagCourseSelect)
					GUI.DrawTexture(m_pCourseSchedule[i].m_RectCourseList, m_TexCursor);

	                GUI.Label( m_pCourseSchedule[i].m_RectCourseListName, m_pCourseSchedule[i].m_pCourseTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text12) );

	                switch (m_pCourseSchedule[i].m_pCourseTemplate.m_bRewardType)
	                {
	                    case (byte)eCOURSE_BONUS_TYPE.eCBT_EXP:
	                    case (byte)eCOURSE_BONUS_TYPE.eCBT_FEE:
	                    case (byte)eCOURSE_BONUS_TYPE.eCBT_ITEM:
	                        FCGUIExtendStatic.DrawTexture( m_pCourseSchedule[i].m_RectCourseListIcon1, m_pCourseSchedule[i].m_TexCourseIcon1);
	                        break;

	                    case (byte)eCOURSE_BONUS_TYPE.eCBT_EXP_EXP:
	                    case (byte)eCOURSE_BONUS_TYPE.eCBT_EXP_ITEM:
	                    case (byte)eCOURSE_BONUS_TYPE.eCBT_FEE_ITEM:
	                        FCGUIExtendStatic.DrawTexture( m_pCourseSchedule[i].m_RectCourseListIcon1, m_pCourseSchedule[i].m_TexCourseIcon1);
	                        FCGUIExtendStatic.DrawTexture( m_pCourseSchedule[i].m_RectCourseListIcon2, m_pCourseSchedule[i].m_TexCourseIcon2);
	                        break;

	                    case (byte)eCOURSE_BONUS_TYPE.eCBT_ALL:
	                        FCGUIExtendStatic.DrawTexture(m_pCourseSchedule[i].m_RectCourseListIcon1, m_pCourseSchedule[i].m_TexCourseIcon1);
	                        FCGUIExtendStatic.DrawTexture(m_pCourseSchedule[i].m_RectCourseListIcon2, m_pCourseSchedule[i].m_TexCourseIcon2);
	                        FCGUIExtendStatic.DrawTexture(m_pCourseSchedule[i].m_RectCourseListIcon3, m_pCourseSchedule[i].m_TexCourseIcon3);
	                        break;
	                }
	            }
				
				GUI.EndScrollView();
				break;
			
			case eCourseSpecialType.eCST_Hidden:
				GUI.Label(_UISchedule_txt_HiddenDesc.rect(), StringData.GetStringData(StringData.UISchedule_48), _UISchedule_txt_HiddenDesc.style());
				GUI.DrawTexture(_UISchedule_img_Present0.rect(), _UISchedule_img_Present0.texture());
				GUI.DrawTexture(_UISchedule_img_Present1.rect(), _UISchedule_img_Present1.texture());
				GUI.DrawTexture(_UISchedule_img_Present2.rect(), _UISchedule_img_Present2.texture());
				GUI.Label(_UISchedule_txt_Present0.rect(), StringData.GetStringData(StringData.UISchedule_49), _UISchedule_txt_Present0.style());
				GUI.Label(_UISchedule_txt_Present1.rect(), StringData.GetStringData(StringData.UISchedule_50), _UISchedule_txt_Present1.style());
				GUI.Label(_UISchedule_txt_Present2.rect(), StringData.GetStringData(StringData.UISchedule_51), _UISchedule_txt_Present2.style());
				break;
			}
		break;
			
		// 코스 클릭시
		case 1:
			switch (_eCST) 
			{
			case eCourseSpecialType.eCST_Normal:
				// The bounds check keeps a stale index from an earlier, longer course list from
				// being read.
				if(m_pCourseSchedule != null && m_pCourseSchedule.Count > m_nCurCourse)
				{
					GUI.Label(m_RectCoursePopupText1, StringData.GetStringData(StringData.UISchedule_22, m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_szName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
	
					// Single-bonus types show their own icon with one rate or item name. Combined
					// types show the cursor texture in the icon slot and several values in one
					// string.
					switch (m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_bRewardType)
					{
						case (byte)eCOURSE_BONUS_TYPE.eCBT_EXP:
						{
	                        FCGUIExtendStatic.DrawTexture( m_RectCoursePopupIcon, m_pCourseSchedule[m_nCurCourse].m_TexCourseIcon1);
							GUI.Label(m_RectCoursePopupText2, StringData.GetStringData(StringData.UISchedule_23, m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_wExpRate.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
						}
						break;
						case (byte)eCOURSE_BONUS_TYPE.eCBT_FEE:
						{
	                        FCGUIExtendStatic.DrawTexture( m_RectCoursePopupIcon, m_pCourseSchedule[m_nCurCourse].m_TexCourseIcon1);
							GUI.Label(m_RectCoursePopupText2, StringData.GetStringData(StringData.UISchedule_24, m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_wMoneyRate.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
						}
						break;
						case (byte)eCOURSE_BONUS_TYPE.eCBT_ITEM:
						{
	                        FCGUIExtendStatic.DrawTexture( m_RectCoursePopupIcon, m_pCourseSchedule[m_nCurCourse].m_TexCourseIcon1);
							GUI.Label(m_RectCoursePopupText2, StringData.GetStringData(StringData.CharacterObject_192, m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_pItemTemplate.m_szName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
						}
						break;
						case (byte)eCOURSE_BONUS_TYPE.eCBT_EXP_EXP:
						{
							GUI.DrawTexture(m_RectCoursePopupIcon, m_TexCursor);
							GUI.Label(m_RectCoursePopupText2, StringData.GetStringData(StringData.UISchedule_25, m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_wExpRate.ToString(), m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_wExpRate.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
						}
						break;
						case (byte)eCOURSE_BONUS_TYPE.eCBT_EXP_ITEM:
						{
							GUI.DrawTexture(m_RectCoursePopupIcon, m_TexCursor);
							GUI.Label(m_RectCoursePopupText2, StringData.GetStringData(StringData.UISchedule_26, m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_wExpRate.ToString(), m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_pItemTemplate.m_szName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
						}
						break;
						case (byte)eCOURSE_BONUS_TYPE.eCBT_FEE_ITEM:
						{
							GUI.DrawTexture(m_RectCoursePopupIcon, m_TexCursor);
							GUI.Label(m_RectCoursePopupText2, StringData.GetStringData(StringData.UISchedule_27, m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_wMoneyRate.ToString(),m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_pItemTemplate.m_szName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
						}
						break;
						case (byte)eCOURSE_BONUS_TYPE.eCBT_ALL:
						{
							GUI.DrawTexture(m_RectCoursePopupIcon, m_TexCursor);
							GUI.Label(m_RectCoursePopupText2, StringData.GetStringData(StringData.UISchedule_28, m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_wExpRate.ToString(), m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_wMoneyRate.ToString(), m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_pItemTemplate.m_szName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
						}
						break;
					}
				}
				break;
			case eCourseSpecialType.eCST_Hidden:
				GUI.Label(_UISchedule_txt_HiddenDesc.rect(), StringData.GetStringData(StringData.UISchedule_48), _UISchedule_txt_HiddenDesc.style());
				GUI.DrawTexture(_UISchedule_img_Present0.rect(), _UISchedule_img_Present0.texture());
				GUI.DrawTexture(_UISchedule_img_Present1.rect(), _UISchedule_img_Present1.texture());
				GUI.DrawTexture(_UISchedule_img_Present2.rect(), _UISchedule_img_Present2.texture());
				GUI.Label(_UISchedule_txt_Present0.rect(), StringData.GetStringData(StringData.UISchedule_49), _UISchedule_txt_Present0.style());
				GUI.Label(_UISchedule_txt_Present1.rect(), StringData.GetStringData(StringData.UISchedule_50), _UISchedule_txt_Present1.style());
				GUI.Label(_UISchedule_txt_Present2.rect(), StringData.GetStringData(StringData.UISchedule_51), _UISchedule_txt_Present2.style());
				break;
			}
			break;
		case 2:
			GUI.Label(m_RectCoursePopupText1, StringData.GetStringData(StringData.UISchedule_29), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			break;
		}
		
		// The three difficulty buttons, present only on the list page, rebuild the list for
		// difficulty 2, 1 and 0 and clear the current selection.
		if (m_nCoursePopupType == 0)
		{
			if(GUI.Button(m_RectCoursePopupUpBtn, StringData.GetStringData(StringData.UISchedule_30), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
				SetCourseScheduleList(2);
			}
			
			if(GUI.Button(m_RectCoursePopupMiddleBtn, StringData.GetStringData(StringData.UISchedule_31),GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
				SetCourseScheduleList(1);
			}
			
			if(GUI.Button(m_RectCoursePopupDownBtn, StringData.GetStringData(StringData.UISchedule_46), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
				SetCourseScheduleList(0);
			}
		}
		
		// 선택 버튼
		if(GUI.Button(m_RectCoursePopupBtn1, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
		{
			// OK does nothing until a course is chosen.
			if(m_flagCourseSelect)
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
				switch (m_nCoursePopupType)
				{
					case 0:
						// The page becomes 1 before OnButton(2) runs, so its SetUI call ends with
						// SetCourseSchedule and the schedule panel fills with the course's places.
						// This happens only if the Brother is in normal mode.
						m_nCoursePopupType = 1;
						OnButton(2);
						break;
					case 1:
						// From the summary page, the course popup slides away and the submit
						// confirmation opens. Confirming there sends the course id, because the
						// page is still 1.
						m_nCoursePopupStatus = 2;
						m_flagSubmitPopup = true;
						m_szPopupMsg = StringData.GetStringData(StringData.UISchedule_32);
						break;
					case 2:
						// The message page just closes the popup and returns to the list page.
						m_nCoursePopupStatus = 2;
						m_nCoursePopupType = 0;
						break;
				}
			}
		}
	
		if(GUI.Button(m_RectCoursePopupBtn2, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)SND_ENUM.FX_1000_BUTTON_N );
			// Cancel closes the popup on any page and resets to the list page, so later rebuilds
			// ignore the course.
			m_nCoursePopupStatus = 2;
			m_nCoursePopupType = 0;
		}
		
		GUI.EndGroup();
	}
	// 코스 설정
	private void SetCourseScheduleList(int nCourseDifficulty)
	{
		// Rebuilds the normal course list for one difficulty, creating placeholder item rewards
		// where templates lack them, and lays out rows 54 units apart with bonus icons right to
		// left.
		m_pCourseSchedule.Clear();
		m_flagCourseSelect = false;
		
		float y = 0;
        
		ArrayList arrList = GlobalData.g_CourseTemplateMgr.GetList();
		
		for (int i = 0; i < arrList.Count; i++)
		{
			CourseTemplate pCourseTemplate = (CourseTemplate)arrList[i];
						
			// Only courses whose m_wLevel is strictly below the Brother's level qualify. At level
			// 10 a level-9 course is listed and a level-10 course is not.
			if (pCourseTemplate.m_wLevel < SingleTon.m_Brother.m_BrotherInfo.m_wLevel && pCourseTemplate.m_bCourseDifficulty == nCourseDifficulty)
			{
				CourseSchedule pCourseList = new CourseSchedule();
	            pCourseList.m_pCourseTemplate = pCourseTemplate;
	            m_pCourseSchedule.Add(pCourseList);
			}
		}
		
		for (int i = 0; i < m_pCourseSchedule.Count; i++)
		{
            CourseTemplate pCourseTemplate = m_pCourseSchedule[i].m_pCourseTemplate;
	        if (pCourseTemplate != null)
	        {
                // Reward types between eCBT_ITEM and eCBT_ALL by numeric enum value need an item.
                // A template without one gets a placeholder whose name and icon depend on
                // m_bItemType.
                if (pCourseTemplate.m_bRewardType >= (byte)eCOURSE_BONUS_TYPE.eCBT_ITEM && pCourseTemplate.m_bRewardType <= (byte)eCOURSE_BONUS_TYPE.eCBT_ALL
					    && pCourseTemplate.m_pItemTemplate == null)
            	{
	            	// The placeholder is stored on the shared course template, so later rebuilds
	            	// find it and do not create another.
	            	pCourseTemplate.m_pItemTemplate = new ItemTemplate();

	            	if (pCourseTemplate.m_bItemType == (byte)eCOURSETIEM_BONUS_TYPE.eCIBT_GOLD) // 아이템(골드 아이콘)
	            	{
	            		pCourseTemplate.m_pItemTemplate.m_sptIconTexture = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
	            		pCourseTemplate.m_pItemTemplate.m_szName = StringData.GetStringData(StringData.UISchedule_33);
	            	}
	            	else if (pCourseTemplate.m_bItemType == (byte)eCOURSETIEM_BONUS_TYPE.eCIBT_ITEM) // 아이템(아이템 아이콘)
	            	{
	            		pCourseTemplate.m_pItemTemplate.m_sptIconTexture = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
	            		pCourseTemplate.m_pItemTemplate.m_szName = StringData.GetStringData(StringData.UISchedule_34);
	            	}
	            }
	            	
	            // Row and icon rects are stacked on y, giving 0, 54, 108 and so on. The icons sit
	            // at x 250, 215 and 180 so extra bonuses grow leftward.
	            m_pCourseSchedule[i].m_RectCourseList = new Rect( GlobalData.CalScreenWidth( 0f), GlobalData.CalScreenHeight(y), GlobalData.CalScreenWidth(290f), GlobalData.CalScreenHeight(39f) );
	            m_pCourseSchedule[i].m_RectCourseListName = new Rect( GlobalData.CalScreenWidth(  0), GlobalData.CalScreenHeight(y), GlobalData.CalScreenWidth(220f), GlobalData.CalScreenHeight(39f) );
				m_pCourseSchedule[i].m_RectCourseListIcon1 = new Rect(GlobalData.CalScreenWidth(250f), GlobalData.CalScreenHeight( y + 3), GlobalData.CalScreenWidth(32f),GlobalData.CalScreenHeight( 32f) );
				m_pCourseSchedule[i].m_RectCourseListIcon2 = new Rect(GlobalData.CalScreenWidth(215f), GlobalData.CalScreenHeight( y + 3), GlobalData.CalScreenWidth(32f),GlobalData.CalScreenHeight( 32f) );
				m_pCourseSchedule[i].m_RectCourseListIcon3 = new Rect(GlobalData.CalScreenWidth(180f), GlobalData.CalScreenHeight( y + 3), GlobalData.CalScreenWidth(32f),GlobalData.CalScreenHeight( 32f) );
	            
				VALRERENSprite valrerenSpt1 = null;
				VALRERENSprite valrerenSpt2 = null;
				VALRERENSprite valrerenSpt3 = null;
				
	            switch (pCourseTemplate.m_bRewardType)
	            {
	                case (byte)eCOURSE_BONUS_TYPE.eCBT_EXP:
	                    valrerenSpt1 = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_What_001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
						break;

	                case (byte)eCOURSE_BONUS_TYPE.eCBT_FEE:
	                    valrerenSpt1 = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_What_002", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
						break;

	                case (byte)eCOURSE_BONUS_TYPE.eCBT_ITEM:
	                    // An item icon not yet loaded is loaded by name from the item template
	                    // before use. A missing item template leaves that icon null.
	                    if (pCourseTemplate.m_pItemTemplate != null)
	                    {
	                        if (pCourseTemplate.m_pItemTemplate.m_sptIconTexture == null)
	                        {
	                            pCourseTemplate.m_pItemTemplate.OnIconLoad(pCourseTemplate.m_pItemTemplate.m_szIconName);
	                        }

	                        valrerenSpt1 = pCourseTemplate.m_pItemTemplate.m_sptIconTexture;
	                    }
						break;

	                case (byte)eCOURSE_BONUS_TYPE.eCBT_EXP_EXP:
	                    valrerenSpt1 = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_What_001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
	                    valrerenSpt2 = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_What_002", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
						break;

	                case (byte)eCOURSE_BONUS_TYPE.eCBT_EXP_ITEM:
	                    valrerenSpt1 = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_What_001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);

	                    if (pCourseTemplate.m_pItemTemplate != null)
	                    {
	                        if (pCourseTemplate.m_pItemTemplate.m_sptIconTexture == null)
	                        {
	                            pCourseTemplate.m_pItemTemplate.OnIconLoad(pCourseTemplate.m_pItemTemplate.m_szIconName);
	                        }

	                        valrerenSpt2 = pCourseTemplate.m_pItemTemplate.m_sptIconTexture;
	                    }
						break;

	                case (byte)eCOURSE_BONUS_TYPE.eCBT_FEE_ITEM:
	                    valrerenSpt1 = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_What_002", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
	                    if (pCourseTemplate.m_pItemTemplate != null)
	                    {
	                        if (pCourseTemplate.m_pItemTemplate.m_sptIconTexture == null)
	                        {
	                            pCourseTemplate.m_pItemTemplate.OnIconLoad(pCourseTemplate.m_pItemTemplate.m_szIconName);
	                        }

	                        valrerenSpt2 = pCourseTemplate.m_pItemTemplate.m_sptIconTexture;
	                    }
						break;

	                case (byte)eCOURSE_BONUS_TYPE.eCBT_ALL:
	                    valrerenSpt1 = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_What_001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
	                    valrerenSpt2 = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_What_002", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);

	                    if (pCourseTemplate.m_pItemTemplate != null)
	                    {
	                        if (pCourseTemplate.m_pItemTemplate.m_sptIconTexture == null)
	                        {
	                            pCourseTemplate.m_pItemTemplate.OnIconLoad(pCourseTemplate.m_pItemTemplate.m_szIconName);
	                        }

	                        valrerenSpt3 = pCourseTemplate.m_pItemTemplate.m_sptIconTexture;
	                    }
						break;
	            }

				m_pCourseSchedule[i].m_TexCourseIcon1 = valrerenSpt1;
				m_pCourseSchedule[i].m_TexCourseIcon2 = valrerenSpt2;
				m_pCourseSchedule[i].m_TexCourseIcon3 = valrerenSpt3;
				
				m_pCourseSchedule[i].m_pCourseTemplate = pCourseTemplate;
				
				// After the loop y equals 54 times the number of listed courses, for example 162
				// for three, which becomes the scroll content height.
				y += 54;
			}
		}
	
		m_RectCoursePopupScrollView = new Rect(GlobalData.CalScreenWidth( 0 ), GlobalData.CalScreenHeight( 0 ), GlobalData.CalScreenWidth( 288 ), GlobalData.CalScreenHeight( y ) );
	}
	
	// Course
	private void SetCourseSchedule()
	{
		// Lays the chosen course's places into the schedule. The time counter restarts at 540,
		// then for each of the course's m_bRoomCount rooms in order, every place whose template
		// has that room ID is passed to AddSchedule.
		CourseTemplate pCourseTemplate = (_eCST == eCourseSpecialType.eCST_Hidden) ? GlobalData.g_CourseTemplateMgr.GetHiddenCourse() : m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate;
        m_nCurTime = 540;
		for (int i = 0; i < pCourseTemplate.m_bRoomCount; i++)
		{
			for (int j = 0; j < m_pScheduleTemplateList.Count; j++)
			{
                if (pCourseTemplate.m_wRoomID[i] == m_pScheduleTemplateList[j].m_wRoomID)
				{
					m_nCurPlace = j;
					// AddSchedule ignores places already scheduled and opens the error popup
					// instead when the time limit would be passed.
					AddSchedule();
				}
			}
		}
	}
    
	/// <summary>
	/// Decides which schedule templates appear by the Brother's level. AddPlace looks up template
	/// number wCnt + 1, so AddPlace(0) shows template 1.
	/// </summary>
	private void AddPlaceListFirst()
	{
		// From level 5 the place for index 50 is listed first at every level.
		if (SingleTon.Brother.m_BrotherInfo.m_wLevel >= 5)	// 뒷풀이는 레벨 5부터 개방
		{
			AddPlace( 50 );	
		}

		// Up to level 8 a fixed set is used: indices 1, 5, 6 and 7 always, plus 0, 2, 3 and 4 from
		// levels 5, 6, 7 and 8. At level 7 the order is 50, 1, 5, 6, 7, 0, 2, 3.
		if( SingleTon.Brother.m_BrotherInfo.m_wLevel <= 8 )
		{
			// HARD CODING...
			AddPlace( 1 );
            AddPlace(5);
			AddPlace( 6 );
			AddPlace( 7 );
			
	        if (SingleTon.Brother.m_BrotherInfo.m_wLevel >= 5)
			{
				AddPlace( 0 );      // 음료(커피/차)
	        }

	        if (SingleTon.Brother.m_BrotherInfo.m_wLevel >= 6)
			{
	            AddPlace( 2 );      // 만화 -> 6랩 개방
	        }

	        if (SingleTon.Brother.m_BrotherInfo.m_wLevel >= 7)
			{
	            AddPlace( 3 );      // 음악 -> 7랩 개방
	        }

	        if (SingleTon.Brother.m_BrotherInfo.m_wLevel >= 8)
			{
	            AddPlace( 4 );      // 영화 -> 8랩 개방
	        }
		}
		else
		{
			// Above level 8 indices 0 up to level - 1 are added, so level 10 adds 50 then 0 to 9.
			// Both loop variables are ushort and the count is read once.
			for( ushort nCount = SingleTon.Brother.m_BrotherInfo.m_wLevel, i = 0; i < nCount; ++i )
				AddPlace( i );
		}
		
	}

	//  장소 추가하기
	private void AddPlace(ushort wCnt)
	{
		// A place is skipped when its schedule template or place NPC template is missing.
		ScheduleTemplate pScheduleTemplate = GlobalData.GetScheduleTemplate((ushort)(wCnt + 1));
		if (pScheduleTemplate == null)
			return;
        
        ushort wRoomID = pScheduleTemplate.m_wRoomID;

		PlaceNpcTemplate pPlaceNpcTemplate = GlobalData.GetPlaceNpcTemplate(wRoomID);

		PlaceDataTemplate pPlaceDataTemplate = GlobalData.GetPlaceDataTemplate(wRoomID);
				
		if (pScheduleTemplate == null || pPlaceNpcTemplate == null)
		
			return;
		
		// Places with no first NPC type get an empty character line; otherwise the names of all
		// five NPCs are joined.
		if (pPlaceNpcTemplate.m_wNpcType1 == 0)
		{
			AddList(pScheduleTemplate, pScheduleTemplate.m_sptTexture, pPlaceDataTemplate, string.Empty);
		}
		else
		{
			NpcTemplate pNpcTemplate1 = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(pPlaceNpcTemplate.m_wNpcType1);
			NpcTemplate pNpcTemplate2 = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(pPlaceNpcTemplate.m_wNpcType2);
			NpcTemplate pNpcTemplate3 = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(pPlaceNpcTemplate.m_wNpcType3);
			NpcTemplate pNpcTemplate4 = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(pPlaceNpcTemplate.m_wNpcType4);
			NpcTemplate pNpcTemplate5 = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(pPlaceNpcTemplate.m_wNpcType5);

			if (pNpcTemplate1 != null && pNpcTemplate2 != null && 
			    pNpcTemplate3 != null && pNpcTemplate4 != null && pNpcTemplate5 != null)
			{
				// Names are joined as two on the first line and three on the second. If any of the
				// five NPC templates is missing, the whole place is left out.
				AddList(pScheduleTemplate, pScheduleTemplate.m_sptTexture, pPlaceDataTemplate, pNpcTemplate1.m_szName +
		        ", " + pNpcTemplate2.m_szName +
		        "\n" + pNpcTemplate3.m_szName +
		        ", " + pNpcTemplate4.m_szName +
		        ", " + pNpcTemplate5.m_szName);
			}
		}
	}
	
	/// <summary>
	/// Appends one place to every parallel list and places its row below the previous one. The
	/// third place added gets y 108, and the place scroll view grows to m_ListPosY + 54.
	/// </summary>
	private void AddList( ScheduleTemplate pScheduleTemplate, VALRERENSprite pScheduleTexture, PlaceDataTemplate pPlaceDataTemplate, string szChar )
	{
        string szZone = pPlaceDataTemplate.m_bBlockArea.ToString();
        ushort wDur = pScheduleTemplate.m_wMinute;
		m_ListRect.Add( new Rect(0, GlobalData.CalScreenHeight(m_ListPosY), GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39)) );
        m_RectPlaceScrollView = new Rect( 0, 0, GlobalData.CalScreenWidth(262), GlobalData.CalScreenHeight( m_ListPosY + 54) );
		m_szPlace.Add(pScheduleTemplate.m_szName);
		m_flagSel.Add(false);
		// Placeholder time text until CalScheduleTime fills it when the place is scheduled.
		m_szScheduleTime.Add("0");
		m_nCurScheduleListNum.Add(-1);
		m_nCurScheduleTimeNum.Add(-1);
		m_nCurPlaceCnt++;
		
		// 시간 셋팅
		m_nDurTime.Add( Convert.ToInt32( wDur ) );
		// SetPlaceTime appends to m_szPlaceTime and m_szDetailTime, keeping them aligned with the
		// other lists.
		SetPlaceTime( Convert.ToInt32( wDur ) );
		
		if ( pPlaceDataTemplate.m_bBlockArea == 0 )
		{
			// Block area 0 uses fixed zone texts and an empty character line. Other areas put the
			// area number into the zone texts and keep the NPC names.
			m_szZone.Add(StringData.GetStringData(StringData.UISchedule_35));
			m_szDetailZone.Add(StringData.GetStringData(StringData.UISchedule_36));
			m_szDeatilChar.Add(string.Empty);
		}
		else
		{
			m_szZone.Add(StringData.GetStringData(StringData.UISchedule_37, szZone.ToString()));
			m_szDetailZone.Add(StringData.GetStringData(StringData.UISchedule_38, szZone.ToString()));
			m_szDeatilChar.Add(szChar);
		}
			
		m_TexIcon.Add(pScheduleTexture);
		m_nStartTime.Add(-1);
		m_TexDetail.Add(pPlaceDataTemplate.m_pTexture);
		m_szDeatilInfo.Add(pPlaceDataTemplate.m_szDesc);
		m_pScheduleTemplateList.Add(pScheduleTemplate);

		m_ListPosY += 54;
	}
	
	/// <summary>
	/// Resets both panels to empty and restarts the day at minute 540 before SetUI repopulates
	/// them. The cached server list and the selected index are kept.
	/// </summary>
	private void RemoveList()
	{
		m_ListRect.Clear();
		m_szPlace.Clear();
		m_flagSel.Clear();
		m_szScheduleTime.Clear();
		m_nCurScheduleListNum.Clear();
		m_nCurScheduleTimeNum.Clear();
		m_nCurPlaceCnt = 0;
		
		m_nDurTime.Clear();
		m_szPlaceTime.Clear();
		m_szDetailTime.Clear();
		
		m_szZone.Clear();
		m_TexIcon.Clear();
		m_TexDetail.Clear();
		m_szDeatilInfo.Clear();
		m_szDetailZone.Clear();
		m_szDeatilChar.Clear();
		
		m_nStartTime.Clear();
		m_pScheduleTemplateList.Clear();
		m_pSendScheduleTemplateList.Clear();
		
		m_flagSelectSleepingSchedule = false;
		
		m_ListPosY = 0;
		m_nCurTime = 540;
		m_nStart = -1;
		
		m_nCurScheduleCnt = 0;
		m_nCurPlaceCnt = 0;
		
		m_flagEmpty = false;
		m_flagMoving = false;
        m_flagLongClick = false;
		m_flagShortClick = false;
		m_flagDetail = false;
        m_fBtnTime = 0f;
        m_ListPosY = 0f;
        
	}
	
    // 스케줄 추가하기
	private void AddSchedule()
	{
		// Moves place m_nCurPlace into the schedule after checking the time limit. A place that is
		// already scheduled is left alone.
		if (m_flagSel[m_nCurPlace])
		{
			return;
		}
		// Templates with m_bType 2, or any template while g_flagScheduleExtension is set, may run
		// until minute 1980; all others stop at 1260.
		if (m_pScheduleTemplateList[m_nCurPlace].m_bType == 2)
		{
			m_nLimitTime = 1980;
		}
		else
		{
			if (GlobalData.g_flagScheduleExtension)
			{
				m_nLimitTime = 1980;
			}
			else
			{
				m_nLimitTime = 1260;
			}
		}
		// The check compares the new end time with the limit. Starting at 540, a 720-minute place
		// ends exactly at 1260 and is allowed, while one more minute fails.
		if (m_nCurTime + m_nDurTime[m_nCurPlace] > m_nLimitTime)
		{
			// The message shows the allowed span in hours: (1260 - 540) / 60 = 12, or (1980 - 540)
			// / 60 = 24.
			string szLimitTime = ( (m_nLimitTime - 540) / 60 ).ToString();
			m_szPopupMsg = StringData.GetStringData(StringData.UISchedule_39, szLimitTime.ToString());
			m_flagErrorPopup = true;
		}
		else
		{
			// Closes the gap in the left list by moving every remaining place row after this one
			// up one slot.
			for (int i = 0; i < m_ListRect.Count; i++)
			{
				if (m_flagSel[i] == false)
				{
					if (m_nCurPlace < i)
					{
						m_ListRect[i] = new Rect(0, m_ListRect[i].y - GlobalData.CalScreenHeight(54), GlobalData.CalScreenWidth(262f),GlobalData.CalScreenHeight(39));
					}
				}
			}
			m_flagSel[m_nCurPlace] = true;
			// The row goes to the end of the schedule panel. With two places already scheduled it
			// lands at y 108, and its slot number becomes 2.
			m_ListRect[m_nCurPlace] = new Rect(0, GlobalData.CalScreenHeight(54) * m_nCurScheduleCnt, GlobalData.CalScreenWidth(262f),GlobalData.CalScreenHeight(39));
			m_nCurScheduleListNum[m_nCurPlace] = m_nCurScheduleCnt;
			m_nCurScheduleTimeNum[m_nCurPlace] = m_nCurScheduleCnt;
			m_nCurScheduleCnt++;
			m_nCurPlaceCnt--;
			m_pSendScheduleTemplateList.Add(m_pScheduleTemplateList[m_nCurPlace]);
			
			if (m_pScheduleTemplateList[m_nCurPlace].m_bType == 2)
			{
				m_flagSelectSleepingSchedule = true;
			}
			
			// The place starts where the previous one ended and pushes the running end time on by
			// its own duration.
			m_nStartTime[m_nCurPlace] = m_nCurTime;
			CalScheduleTime(m_nCurPlace);
			m_nCurTime += m_nDurTime[m_nCurPlace];
		}
		// These run on both branches, so the highlight moves to the schedule side even when the
		// add is rejected.
		m_flagScheduleCursor = true;
		m_nCurSchedule = m_nCurPlace;
		m_flagPlaceCursor = false;
		m_RectPlaceScrollView = new Rect(0, 0, GlobalData.CalScreenWidth(262), GlobalData.CalScreenHeight(54 * m_nCurPlaceCnt) );
		m_ScheduleScrollViewRect = new Rect(0, 0, GlobalData.CalScreenWidth(262), GlobalData.CalScreenHeight(54 * m_nCurScheduleCnt) );
	}
	
	// 스케줄 제거하기
	private void RemoveSchedule()
	{
		// Moves place m_nCurSchedule back to the left list. It takes the place's template out of
		// the send list, pulls later scheduled places earlier in time and position, and re-inserts
		// the row among the remaining place rows in index order.
		if (m_flagSelectSleepingSchedule)
		{
			m_flagSelectSleepingSchedule = false;
		}
		
		// m_nCurScheduleListNum gives the place's slot, which is also its position in the send
		// list, because AddSchedule appended them together.
		m_pSendScheduleTemplateList.RemoveAt(m_nCurScheduleListNum[m_nCurSchedule]);
		m_nCurTime -= m_nDurTime[m_nCurSchedule];
		m_nCurScheduleCnt--;
		m_nCurPlaceCnt++;
		m_flagSel[m_nCurSchedule] = false;
		int nMove = 0;
		
		m_flagEmpty = false;
		
		// The removed place's m_flagSel is already false, so the selected branch only touches the
		// other scheduled places.
		for (int i = 0; i < m_ListRect.Count; i++)
		{
			if (m_flagSel[i])
			{
				// Entries whose slot is at or after the removed one move up 54, lose one slot
				// number, start earlier by the removed duration and have their time text rebuilt.
				if (m_nCurScheduleListNum[m_nCurSchedule] <= m_nCurScheduleListNum[i])
				{
					m_ListRect[i] = new Rect(0, m_ListRect[i].y - GlobalData.CalScreenHeight(54), GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39));
					m_nCurScheduleListNum[i]--;
					
					m_nStartTime[i] -= m_nDurTime[m_nCurSchedule];
					
					CalScheduleTime(i);
				}
				
				// nMove counts scheduled places with a lower index than the removed one. The
				// placement below uses it to turn a place index into a left-panel position.
				if (m_nCurSchedule > i)
				{
					nMove++;
				}
			}
			else if( m_nCurPlaceCnt == 1 )
			{
				// When the returned place is the only one in the left list, it goes to the top.
				m_ListRect[m_nCurSchedule] = new Rect(0, 0, GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39));
            }
			else if (m_nCurSchedule == 0)
			{
				m_ListRect[m_nCurSchedule] = new Rect(0, 0, GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39));
				m_ListRect[i] = new Rect(0, m_ListRect[i].y + GlobalData.CalScreenHeight(54), GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39));
			}
			else if (m_nCurSchedule < i)
			{
				// Remaining place rows after the returned one move down a slot to make room. If no
				// earlier place row has been met yet, the returned row takes the top slot.
				m_ListRect[i] = new Rect(0, m_ListRect[i].y + GlobalData.CalScreenHeight(54), GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39));
				
				if (m_flagEmpty == false)
				{
					m_ListRect[m_nCurSchedule] = new Rect(0, 0, GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39));
				}

			}
			else if (m_nCurSchedule > i)
			{
				// An earlier place row exists, so the returned row goes after it. With places 0 to
				// 3, place 1 scheduled and place 3 removed, it lands at 54 × (2 + 1 - 1) = 108,
				// the third slot after places 0 and 2.
				m_flagEmpty = true;
				
				m_ListRect[m_nCurSchedule] = new Rect(0, GlobalData.CalScreenHeight(54 * (i + 1 - nMove)), GlobalData.CalScreenWidth(262f),GlobalData.CalScreenHeight(39));
			}
		}
		
		// The returned place becomes the left-side selection and its cursor moves back to the
		// place list.
		m_nCurPlace = m_nCurSchedule;
		m_flagScheduleCursor = false;
		m_flagPlaceCursor = true;
		
		m_RectPlaceScrollView = new Rect(0, 0, GlobalData.CalScreenWidth(262), GlobalData.CalScreenHeight(54 * m_nCurPlaceCnt) );
		m_ScheduleScrollViewRect = new Rect(0, 0, GlobalData.CalScreenWidth(262), GlobalData.CalScreenHeight(54 * m_nCurScheduleCnt) );
	}
	
	/// <summary>
	/// Appends one event-log row below the existing rows and sets the scroll content to cover it.
	/// The fourth event gets y 162 and a content height of 216.
	/// </summary>
	public void AddEvent( Event pEvent )
	{
		m_fListPos = (float)m_ListEventData.Count * 54;
		GuiEventData guiEvent = new GuiEventData( pEvent, m_fListPos );
		m_ListEventData.Add( guiEvent );
		
		m_EveScrollViweRect = new Rect( 0, GlobalData.CalScreenHeight( 0 ), GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight( 54 + m_fListPos ) );
		
		m_fListPos += 54;
		
		m_fRewardItemPos = 390f;
		
		// Four reward item rects are laid out left to right at x 390, 444, 498 and 552, y 356.
		for( byte i = 0; i < 4; ++i )
		{
			guiEvent.SetRectRewardItem( i, new Rect( GlobalData.CalScreenWidth( m_fRewardItemPos ), GlobalData.CalScreenHeight(356), GlobalData.CalScreenWidth(54f), GlobalData.CalScreenHeight(54)) );
			m_fRewardItemPos += 54;
		}
	}
	
	/// <summary>
	/// Clears the rows and restarts the row position. The scroll content rect is kept until the
	/// next AddEvent.
	/// </summary>
	public void RemoveAllEventList()
	{
        m_ListEventData.Clear();

		m_fListPos = 0;
	}
	
    // 스케줄 기존 창 불러오기
	public void SetUI()
	{
		// Rebuilds both panels. In tutorial step 6 one of places 0 to 3 is picked at random
		// (Random.Range excludes 4) and scheduled. Otherwise every server schedule is matched by
		// template m_wRefID, in the manager's order, and its place is moved into the schedule.
		RemoveList();
		AddPlaceListFirst();
		
		if (SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.TutorialStep == 6)
        {
            m_nCurPlace = UnityEngine.Random.Range(0, 4);
            AddSchedule();
        }
		else
		{
			ArrayList list = null;
            if (m_pPreScheduleList == null || SingleTon.Brother.m_ScheduleMgr.m_bIsDirty)
            {
                list = SingleTon.Brother.m_ScheduleMgr.GetList();
                m_pPreScheduleList = list;
                SingleTon.Brother.m_ScheduleMgr.m_bIsDirty = false;
            }
            else
            {
                list = m_pPreScheduleList;
            } 

			// Server schedules are re-added in list order, so their times chain from 540 the same
			// way the player built them.
			for (int i = 0; i < list.Count; i++)
			{
				for (int j = 0; j < m_pScheduleTemplateList.Count; j++)
				{
					if (m_pScheduleTemplateList[j].m_wRefID == ((Schedule)list[i]).m_pScheduleTemplate.m_wRefID)
					{
						m_nCurPlace = j;
						AddSchedule();
						break;
					}
				}
			}
		}
		
		// A chosen course (page 1) then adds its places after whatever was re-added.
		if (m_nCoursePopupType == 1)
		{
			SetCourseSchedule();
		}
	}
	
	/// <summary>
	/// Builds the "H:MM~H:MM" text for one scheduled place. Minutes past 1440 are brought back into
	/// the day once, so start 1380 with 120 minutes gives "23:00~1:00", while an end of exactly
	/// 1440 stays "24:00".
	/// </summary>
	private void CalScheduleTime(int idx)
	{
        int nStart = m_nStartTime[idx];
        int nEnd = m_nStartTime[idx] + m_nDurTime[idx];

		if (nStart > 1440)
		{
			nStart -= 1440;
		}
		
		if (nEnd > 1440)
		{
			nEnd -= 1440;
		}
		
		// Whole hours print as ":00". Other minutes print as their number, so start 570 with 60
		// minutes gives "9:30~10:30".
		if (nStart % 60 != 0 || nEnd % 60 != 0)
		{
			if (nStart % 60 != 0 && nEnd % 60 != 0)
			{
				m_szScheduleTime[idx] = ((int)(nStart / 60)).ToString() + ":" + (nStart % 60).ToString() + "~" + ((int)(nEnd / 60)).ToString() + ":" + (nEnd % 60).ToString();
			}
			else if (nStart % 60 != 0)
			{
				m_szScheduleTime[idx] = ((int)(nStart / 60)).ToString() + ":" + (nStart % 60).ToString() + "~" + ((int)(nEnd / 60)).ToString() + ":00";
			}
			else
			{
				m_szScheduleTime[idx] = ((int)(nStart / 60)).ToString() + ":00~" + ((int)(nEnd / 60)).ToString() + ":" + (nEnd % 60).ToString();
			}
		}
		else
		{
			m_szScheduleTime[idx] = ( (int )( nStart / 60 ) ).ToString() + ":00~" + ( (int)( nEnd / 60 ) ).ToString() + ":00";
		}
	}
	
	/// <summary>
	/// Advances three independent slide animations. The short popups and the long popups share
	/// m_nPopupStatus, and the course popup uses m_nCoursePopupStatus.
	/// </summary>
	private void OnAnimationPopup()
	{
		if(m_flagErrorPopup || m_flagSubmitPopup)
		{
			if(m_nPopupStatus == 0)
			{
				if(m_RectPopupArea.y < GlobalData.CalScreenHeight(0))
				{
					// The speed is 40 × 40 scaled units per second. At a deltaTime of 0.02 each
					// step moves 32 units, so covering 480 takes 15 steps.
					m_RectPopupArea.y += GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				if(m_RectPopupArea.y >= GlobalData.CalScreenHeight(0))
				{
					// On arrival the Brother display's buttons are paused until the popup leaves,
					// when they are resumed.
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
					
					m_RectPopupArea.y = GlobalData.CalScreenHeight(0);
					m_nPopupStatus = 1;
				}
			}
			
			if(m_nPopupStatus == 2)
			{
				if (m_RectPopupArea.y > GlobalData.CalScreenHeight(-480))
				{
					m_RectPopupArea.y -= GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				else
				{
					// Once fully hidden, the popup flags are cleared and the main panels are
					// enabled again.
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
					
					m_RectPopupArea.y = GlobalData.CalScreenHeight(-480);
					m_flagErrorPopup = false;
					m_flagSubmitPopup = false;
					m_flagDetailPopup = false;
					m_nPopupStatus = 0;
					GlobalData.g_flagGUIEnabled = true;
				}
			}
		}
		
		if(m_flagEventInfoPopup || m_flagDetailPopup)
		{
			if(m_nPopupStatus == 0)
			{
				if (m_RectLongPopupArea.y < GlobalData.CalScreenHeight(0))
				{
					m_RectLongPopupArea.y += GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				if (m_RectLongPopupArea.y >= GlobalData.CalScreenHeight(0))
				{
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
					
					m_RectLongPopupArea.y = GlobalData.CalScreenHeight(0);
					m_nPopupStatus = 1;
				}
			}
			
			if(m_nPopupStatus == 2)
			{
				if (m_RectLongPopupArea.y > GlobalData.CalScreenHeight(-480))
				{
					m_RectLongPopupArea.y -= GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				else
				{
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
					
					m_RectLongPopupArea.y = GlobalData.CalScreenHeight(-480);
					m_flagEventInfoPopup = false;
					m_flagDetailPopup = false;
					m_nPopupStatus = 0;
					GlobalData.g_flagGUIEnabled = true;
					
					// The mission jump happens only after the slide-out ends. It requires a type
					// 1, kind 3 event whose mission exists and whose status is neither 9 nor 10;
					// otherwise a message is shown.
					if(m_flagGoMission)
					{
						if( (m_pCurGuiEventData.m_pEvent.m_pEventTemplate.m_bType == 1) && (m_pCurGuiEventData.m_pEvent.m_pEventTemplate.m_bKind == 3))
						{
							Mission pMission = SingleTon.MyChar.GetMission(m_pCurGuiEventData.m_pEvent.m_dwMissionID);
							if(pMission != null && pMission.m_bStatus != 9 && pMission.m_bStatus != 10)
							{
								// The static fields on UIMission tell the mission screen which
								// mission to open before event 34 is sent to InfoMain.
								UIMission.m_flagScheduleDirect = true;
								UIMission.m_nScheduleDirectMissionId = m_pCurGuiEventData.m_pEvent.m_dwMissionID;
								GameObject.Find("InfoModeUI").GetComponent<InfoMain>().OnBrotherDisplayEvent(34);
								m_flagGoMission = false;
							}
							else
							{
								SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UISchedule_40));
							}
						}
					}
				}
			}
		}
		
		if (m_flagCoursePopup)
		{
			if(m_nCoursePopupStatus == 0)
			{
				if(m_RectCoursePopupArea.y < GlobalData.CalScreenHeight(0))
				{
					m_RectCoursePopupArea.y += GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				if(m_RectCoursePopupArea.y >= GlobalData.CalScreenHeight(0))
				{
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
					
					m_RectCoursePopupArea.y = GlobalData.CalScreenHeight(0);
					m_nCoursePopupStatus = 1;
				}
			}
			
			if(m_nCoursePopupStatus == 2)
			{
				if (m_RectCoursePopupArea.y > GlobalData.CalScreenHeight(-480))
				{
					m_RectCoursePopupArea.y -= GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				else
				{
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
					
					m_RectCoursePopupArea.y = GlobalData.CalScreenHeight(-480);
					m_flagCoursePopup = false;
					
					m_nCoursePopupStatus = 0;
					GlobalData.g_flagGUIEnabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Appends the duration texts for one place. 90 minutes becomes hour "1" and minute "30" in the
	/// UISchedule_41 format, and 120 becomes hour "2" in the PositiveEffect_1 format.
	/// </summary>
	private void SetPlaceTime( int time )
	{
		string szScheduleDur;
		string szHour;
		string szMinute;
	
		if(time  % 60 != 0)
		{
			szHour = (time / 60).ToString();
			szMinute = (time % 60).ToString();
			szScheduleDur = StringData.GetStringData(StringData.UISchedule_41, szHour.ToString(), szMinute.ToString());
		}
		else
		{
			szHour = (time / 60).ToString();
			szScheduleDur = StringData.GetStringData(StringData.PositiveEffect_1, szHour.ToString());
		}
		
		// The list shows the hour form only for exactly 1440 minutes; otherwise it shows the raw
		// minute count through PositiveEffect_2. The detail popup always uses the hour form.
		if ( time == 1440 )
		{
			m_szPlaceTime.Add( szScheduleDur );
		}
		else
		{
			m_szPlaceTime.Add( StringData.GetStringData( StringData.PositiveEffect_2, time.ToString() ) );
		}
		
		m_szDetailTime.Add(StringData.GetStringData(StringData.UISchedule_42, szScheduleDur.ToString()));
	}
	
    // Drag 스크롤 창
	private void OnDragScrollView()
	{
		// While any popup is open, only the info scroll can be dragged and nothing else responds.
		if(m_flagErrorPopup || m_flagSubmitPopup || m_flagDetailPopup || m_flagEventInfoPopup || m_flagDetailPopup)
		{	
			GlobalData.OnDragList(m_InfoScrollRect, ref m_InfoScrollPos, false, 4);
		
			return;
		}
		
		// Detail mode drags the detail text. Otherwise, unless the course popup is open, the
		// active left list and the schedule list can both be dragged.
		if (m_flagDetail)
		{
			GlobalData.OnDragList(m_RectDetailScroll, ref m_DeatilScrollPos, false, 0);
		}
		else if (!m_flagCoursePopup)
		{
			if (m_UIMode == UIScheduleMode.PLACELIST)
			{
				// 장소 스크롤 뷰
				GlobalData.OnDragList(m_RectPlaceScroll, ref m_PlaceScrollPos, false, 3);
			}
			else
			{
				GlobalData.OnDragList(m_ScrollRect, ref m_EveScrollPos, false, 1);
			}
			
			// 스케줄 스크롤 뷰
			GlobalData.OnDragList(m_RectScheduleScroll, ref m_ScheduleScrollPos, false, 2);
		}
		if (m_flagCoursePopup)
		{
			GlobalData.OnDragList(m_RectCoursePopupScroll, ref m_PosCoursePopupScroll, false, 5);
		}
	}
	
    // 선택 아이템 이동 동작
	private void OnMoveClickedList()
	{
		// On the first frame after a long press, starts the drag by copying the row rect and
		// moving it from scroll-view coordinates to screen coordinates through the scroll rect's
		// origin.
		if (m_flagLongClick && !m_flagMoving)	// 이동될시 화면 수정 불가
		{
			m_flagMoving = true;

			m_ClickedRect = m_ListRect[m_nCur];
			
			if (m_flagSel[m_nCur])
			{
				m_ClickedRect.x = m_RectScheduleScroll.x;
				m_ClickedRect.y += m_RectScheduleScroll.y;
			}
			else
			{
				m_ClickedRect.x = m_RectPlaceScroll.x;
				m_ClickedRect.y += m_RectPlaceScroll.y;
			}
		}
		// During the drag the label is centred on the pointer, with y flipped from Input's
		// bottom-left origin to GUI's top-left.
		if (m_flagMoving)
		{
			m_ClickedRect.x = Input.mousePosition.x - m_ClickedRect.width / 2;
			m_ClickedRect.y = Screen.height - Input.mousePosition.y - m_ClickedRect.height / 2;
		}
	}
	
    // 스케줄 보내기 완료
	private void OnSetSchedule()
	{
		// Replaces the temporary manager's contents with READY schedules built in the order the
		// player added them, each with its full duration left in seconds (120 minutes gives 7200)
		// and zeroed date fields.
		SingleTon.Brother.m_TempScheduleMgr.RemoveAll();

		for (int i = 0; i < m_pSendScheduleTemplateList.Count; i++)
		{
            Schedule pSchedule = new Schedule();

            pSchedule.m_dwID = m_pSendScheduleTemplateList[i].m_wRefID;
            pSchedule.m_wScheduleID = m_pSendScheduleTemplateList[i].m_wRefID;
            pSchedule.m_bStatus = (byte)eScheduleState.eSCHEDULE_READY;
            pSchedule.m_wRemainSecond = (ushort)(m_pSendScheduleTemplateList[i].m_wMinute * 60);
            pSchedule.m_wYear = 0;
            pSchedule.m_wMonth = 0;
            pSchedule.m_wDay = 0;
            pSchedule.m_wHour = 0;
            pSchedule.m_wMinute = 0;
            pSchedule.m_wSecond = 0;
            pSchedule.SetScheduleTemplate(m_pSendScheduleTemplateList[i]);
            SingleTon.Brother.m_TempScheduleMgr.AddSchedule(pSchedule);
		}

		// A chosen course sends its ref id (for the hidden variant, the id from the manager);
		// without a course, 0 is sent.
		if (m_nCoursePopupType == 1)
		{
			// 코스를 보내준다...
			switch (_eCST) 
			{
			case eCourseSpecialType.eCST_Normal:
				SingleTon.MyChar.SendCS_MY_MAKESCHEDULE_REQ(m_pCourseSchedule[m_nCurCourse].m_pCourseTemplate.m_wRefID);
				break;
			case eCourseSpecialType.eCST_Hidden:
				CourseTemplate pHidden = GlobalData.g_CourseTemplateMgr.GetHiddenCourse();
				if (pHidden != null)
				{
					SingleTon.MyChar.SendCS_MY_MAKESCHEDULE_REQ(pHidden.m_wRefID);
				}
				break;
			}
		}
		else
		{
			//보낸 코스가 없는때..0
			SingleTon.MyChar.SendCS_MY_MAKESCHEDULE_REQ(0);
		}
	}
	
    // Yes / No 버튼
	private void OnButton(int nButtonId)
	{
		// Dispatches the screen's button actions by code: 0 opens the start confirmation, 2
		// resets, 3 leaves detail mode, 4 and 5 answer the confirmation, 6 closes the error, and 7
		// cancels an active schedule.
		switch(nButtonId)
		{
		// 완료
		case 0:
		{
			// The confirmation text depends on whether a sleeping schedule (m_bType 2) is among
			// the added places.
			m_flagSubmitPopup = true;
						
			if (m_flagSelectSleepingSchedule)
			{
				// "수면을 선택하지 않을경우 모험에서 위험에 처할수 있습니다.\n그래도 출발하시겠습니까?"
				m_szPopupMsg = StringData.GetStringData(StringData.UISchedule_43);
			}
			else
			{
				m_szPopupMsg = StringData.GetStringData(StringData.UISchedule_44);
			}
		}
		break;
		
		// 리셋
		case 2:
		{
			// Reset works only while the Brother's m_wStatus equals eR_NormalMode. It asks the
			// server to delete every current schedule, empties the temporary manager and rebuilds
			// the panels.
			if (SingleTon.Brother.m_BrotherInfo.m_wStatus == (byte)eRing.eR_NormalMode)
			{
				{
                    ArrayList arr = SingleTon.m_Brother.m_ScheduleMgr.GetList();
                    for (int i = 0; i < arr.Count; i++)
                    {
                        Schedule schedule = (Schedule)arr[i];
                        SingleTon.MyChar.SendCS_MY_DELSCHEDULE_REQ(schedule.m_dwID);
                    }		
					
					// The temporary manager is emptied before SetUI so the rebuild starts clean;
					// the server copy is read from the cached list, whose dirty flag governs
					// freshness.
					SingleTon.m_Brother.m_TempScheduleMgr.RemoveAll();	
			        // UI 초기화
					SetUI();
					m_nCur = -1;
				}
			}
		}
		break;
		
		// 세부모드 닫기
		case 3:
		{
			m_flagDetail = false;
		}
		break;
		
		// 완료 팝업 (Yes)
		case 4:
		{
			// Confirming slides the popup away, switches to the event log, sends the schedule, and
			// empties the place scroll content.
			m_nPopupStatus = 2;
			m_UIMode = UIScheduleMode.EVENTLOG;
			OnSetSchedule();
			
			m_RectPlaceScrollView = new Rect(0, 0, 0, 0 );
		}
		break;
		
		// 완료 팝업 (No)
		case 5:
		{
			// Declining also forgets any chosen course, so the next rebuild will not lay it out
			// again.
			m_nCoursePopupType = 0;
			m_nPopupStatus = 2;
		}
		break;
		
		// Error / 스케줄 추가 시 (Ok)
		case 6:
		{
			m_nPopupStatus = 2;
		}
		break;
		
		// 스케줄 취소
		case 7:
		{
			// After the cancel request the temporary schedule is dropped, the panels are rebuilt
			// and the place list is shown.
			SingleTon.MyChar.SendCS_MY_CANCELSCHEDULE_REQ();
			
			SingleTon.m_Brother.m_TempScheduleMgr.RemoveAll();
			SetUI();
			m_UIMode = UIScheduleMode.PLACELIST;
		}
		break;
		}
	}

	/// <summary>
	/// Selects which course popup content, course source and request id are used: the
	/// difficulty-filtered list or the single hidden course.
	/// </summary>
	private enum eCourseSpecialType
	{
		eCST_Normal = 0,
		eCST_Hidden	= 1
	}
}
