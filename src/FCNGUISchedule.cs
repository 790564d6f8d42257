/*
 * Drives the schedule screen: a place list to pick from, a timed list of chosen slots, an event
 * log built from the brother's event manager, and course and hidden-course popups that fill the
 * slot list from a course template. Picking a place builds a slot through CreateSchedule, which
 * asks TimeSetting for the next time range from the shared clock m_wScheduleTime; removals rebuild
 * every remaining slot through ReflashSchedule so the times restart at 540. The Start, course and
 * hidden-course paths all end in LastPopupView, whose OK handler sends the make-schedule request
 * with course id 0 or the chosen course id. ButtonVisibleSetting, run every LateUpdate, toggles
 * the bottom buttons only when its derived state changes or a forced call asks. Init builds the
 * place list before the schedule list, because slots are matched to place slots by GameObject
 * name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class FCNGUISchedule : FCNGUIBase
{
    // For External
    public FCNGUISchedule.eScheduleState m_eSS;
    public UILabel m_LabelScheduleTitle;
    public UILabel m_LabelCoursePopUpTitle;
    public UILabel m_LabelHiddenCoursePopUpTitle;
    public UILabel m_LabelLastPopUPTitle;

    /// <summary>
    /// Tutorial progress counter for this screen, raised from 0 to 3 in order: picking the allowed
    /// place (0 to 1), pressing Start (1 to 2) and confirming the last popup (2 to 3).
    /// MissionTutorial and CreatePlaceList read it to decide which button blinks and which handlers
    /// exist.
    /// </summary>
    public byte m_bScheduleTutorialStep;

    /// <summary>
    /// Added in Awake before Init runs, because CreatePlaceList already uses it during Init to make
    /// the tutorial place button blink.
    /// </summary>
    public FCNGUIImageButtonState m_ImageButtonState;

    // For Internal
    private bool m_flagBedSchedule;
    /// <summary>
    /// Set by every Add call of TimeSetting. It is true when the chosen place would run past the
    /// day limit, or when sleep is added after other slots. CreateSchedule reads it right after the
    /// call to refuse the slot.
    /// </summary>
    public  bool m_flagOverTime;
    /// <summary>
    /// True while a sleep slot is in the list. CreateSchedule sets it when it adds the slot whose
    /// template id is 51, and RemoveSchedule clears it when it removes the slot named 0.
    /// </summary>
    public  bool m_flagSelectSleepingSchedule;
    /// <summary>
    /// Empty for a hand-built schedule, otherwise the decimal course id chosen in the course or
    /// hidden-course popup. OnClick_LastOKButton sends it as the course id. Every RemoveSchedule
    /// and RemoveAllSchedule clears it, so editing the slots drops the course choice.
    /// </summary>
    public string szCourseID;
    /// <summary>
    /// Running number shown on each slot. CreateSchedule increments it before it builds a slot and
    /// RemoveSchedule decrements it, so a full rebuild through ReflashSchedule numbers the slots
    /// from 1 again.
    /// </summary>
    public int m_nScheduleCount;
    /// <summary>
    /// End of the last slot in minutes, the clock that TimeSetting advances. It starts at 540,
    /// shown as 09:00, and ReflashSchedule resets it there before recreating the slots.
    /// </summary>
    public ushort m_wScheduleTime;

    /// <summary>
    /// Place slots in display order, each named by its schedule template id, except the sleep slot,
    /// which is named 0 instead of 51. Slot lookups in this class compare GameObject names against
    /// these.
    /// </summary>
    private List< GameObject > m_uiplacelist = new List<GameObject>();
    /// <summary>
    /// Chosen slots in order; their names copy the place slot names, and ScheduleSetting turns them
    /// into Schedule entries in the same order.
    /// </summary>
    public  List< GameObject > m_uischedulelist = new List<GameObject>();
    /// <summary>
    /// Pool of event log rows, grown and shrunk by the event list rebuild to match the brother's
    /// event count.
    /// </summary>
    public  List<UIEventLogList> m_uieventlist = new List<UIEventLogList>();
    /// <summary>
    /// Course slot objects, kept in step with the course templates in m_pCourseSchedule;
    /// CourseListReset empties both lists together.
    /// </summary>
    private List<GameObject> m_uicourselist = new List<GameObject>();
    private List<CourseSchedule> m_pCourseSchedule = new List<CourseSchedule>();

    /* UI TEMPLATE Object */
    public UIGrid m_pPlaceListGrid;
    public UIGrid m_pScheduleListGrid;
    public UIGrid m_pEventLogGrid;
    public UIGrid m_pCourseListGrid;
    public GameObject m_objPlaceSlotTemplate;
    public GameObject m_objEventSlotTemplate;
    public GameObject m_objScheduleSlotTemplate;
    public GameObject m_objCourseSlotTemplate;
    public GameObject m_pBackGroundInfoText;
    public UIScrollBar m_pScheduleScrollBar;
    /* NormalUI */
    public GameObject m_pPlaceListButton;
    public GameObject m_pEventLogButton;
    public GameObject m_pCourseButton;
    public GameObject m_pHiddenCourseButton;
    public GameObject m_pAllCancleButton;
    public GameObject m_pStartButton;
    /* Sister Image */
    public UISprite m_pSisterImageDoing = null;
    public UISprite m_pSisterImageNormal = null;
    
    /* Right Popup UI */
    public GameObject m_pRightPopupPanel = null;
    public GameObject m_pPopupCloseButton = null;
    public UILabel m_pPopupTitleTxt = null;
    public GameObject m_pPlaceGrid;
    public GameObject m_pEventGrid;
    public GameObject m_pScheduleGrid;
    public GameObject m_pCourseGrid;
    public UIScrollBar m_pEventScrollBar = null;

    /* CoursePopUp UI */ 
    public GameObject m_pCoursePopup;
    public GameObject m_pCourse;
    public GameObject m_pCourseGoodButton;
    public GameObject m_pCourseFairButton;
    public GameObject m_pCoursePoorButton;
    public GameObject m_pCourseCloseButton;
    public UIScrollBar m_pCourseScrollBar = null;
    /* ExplainPopUp UI */
    public GameObject m_pExplain;
    public GameObject m_pExplain_OKButton;
    public GameObject m_pExplain_NOButton;
    public UILabel m_pExplain_Text1;
    public UILabel m_pExplain_Title;
    public UILabel m_pExplain_Text2;
    public UISprite m_pExplain_Icon = null;

    /* Hidden CousePopUp UI */
    public GameObject m_pHidden;
    public UILabel m_pHidden_ExplainText;
    public UILabel m_pHiddenCourse_Label1;
    public UILabel m_pHiddenCourse_Label2;
    public UILabel m_pHiddenCourse_Label3;
    public GameObject m_pHidden_OKButton;
    public GameObject m_pHidden_NOButton;

    public GameObject m_pLastPopUpPannel = null;
    public UILabel m_LabelLastPopupText1 = null;
    public GameObject m_pLastPopupOKButton = null;
    public GameObject m_pLastPopupNOButton = null;
    public UILabel m_labelAP = null;

    /* Event DetailInfo UI */
    public GameObject m_pDetailInfoPopup = null;
    public UILabel m_plbInfoTitle = null;
    public UILabel m_plbInfoName = null;
    public UILabel m_plbExp = null;
    public UILabel m_plbGold = null;
    public UILabel m_plbHappy = null;
    public UILabel m_plbAnnoy = null;
    public UILabel m_plbPower = null;
    public UILabel m_plbAngel = null;
    public UILabel m_plbDevil = null;
    public UILabel m_plbDetail = null;
    public UISprite m_pSptNpc = null;
    public UIButton m_btDetailExist = null;

    /* Place Info UI */
    public GameObject m_pPlaceInfoPopUpPanel = null;
    public UILabel m_LabelPlaceArea = null;
    public UILabel m_LabelPlaceMonster = null;
    public UILabel m_LabelPlaceName = null;
    public UILabel m_LabelPlaceTime = null;
    public UILabel m_LabelPlaceInfo = null;
    public UISprite m_SpritePlaceImg = null;
    public UILabel m_LabelPlaceAreaTitle = null;
    public UILabel m_LabelPlaceTimeTitle=null;
    public UILabel m_LabelPlaceMonsterTitle=null;
    public GameObject m_pPlaceInfoPopUpCloseButton = null;

	/// <summary>
	/// Shows the event count, or an empty text when there are no events; it is visible only while
	/// the event grid is open.
	/// </summary>
	public UILabel m_LabelRecentEventCount;

    /// <summary>
    /// Name of the running event list coroutine, or null when none runs. The coroutine is started
    /// by name, so StopCoroutine can end it by the same name.
    /// </summary>
    private string m_szCoroutineName;

    /// <summary>
    /// Only a change to false does extra work: it stops the event list coroutine and removes its
    /// wait circle. Event rows built while this is false are created hidden.
    /// </summary>
    private bool m_bEventLogPopUpActive;
    public bool EventLogPopUpActive
    {
        get { return m_bEventLogPopUpActive; }
        set 
        {
            if (m_bEventLogPopUpActive != value)
            {
                m_bEventLogPopUpActive = value;
                if (!m_bEventLogPopUpActive)
                {
                    CreateEventListIEnumeratorStop();
                }
            }
        }
    }

    /// <summary>
    /// Last applied button state. ButtonVisibleSetting compares against it to skip repeated
    /// toggling, and LateUpdate uses it to pick the sister sprite.
    /// </summary>
    private eButtonScheduleButtonStatus m_eBSBS;

    /// <summary>
    /// Two-frame sprite animation shown while the brother is busy, built in Init from the schedule
    /// atlas.
    /// </summary>
    VALRERENStyle m_pDoingSchedule;

    public FCNGUISchedule.eScheduleState ESS
    {
        get { return m_eSS; }
        set { m_eSS = value; }
    }
    /* =============================================================
    *   Unity Function
    =============================================================*/
    void OnDisable()
    {
        // If the popup flag was true, the setter stops the event list coroutine and removes the
        // wait circle before the object goes inactive, and it clears m_szCoroutineName so the next
        // rebuild starts fresh.
        EventLogPopUpActive = false;
    }
    /// <summary>
    /// Base Awake runs first, then the button-state helper is added, and only then Init, which
    /// already needs that helper for the tutorial blink. DontDestroyOnLoad keeps this screen and
    /// its built lists across scene loads.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
        m_ImageButtonState = gameObject.AddComponent(typeof(FCNGUIImageButtonState)) as FCNGUIImageButtonState;
        Init();
    }
    /// <summary>
    /// Runs every frame after updates: it applies the tutorial button locks, hides the
    /// hidden-course button whenever its condition fails, refreshes the bottom buttons and swaps
    /// the sister sprite by state.
    /// </summary>
    protected override void LateUpdate()
    {
        base.LateUpdate();

        // While the player is in tutorial step 6, MissionTutorial re-applies the button locks
        // every frame, so handler changes made elsewhere are undone on the next frame.
        if (SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.TutorialStep == 6)
        {
            MissionTutorial();
        }

        // This only hides the button; showing it again is left to ButtonVisibleSetting and the
        // view methods, and the next frame hides it again if the condition still fails.
        if (IsPossibleHiddenCourse() == false)
            NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, false);

        ButtonVisibleSetting(); // 버튼들 보여줄지 안보여줄지를 처리합니다.

        // Any state other than DoingSchedule, including None, shows the plain sister sprite. Both
        // branches do nothing when the doing sprite is not assigned.
        switch (m_eBSBS)
        {
            case eButtonScheduleButtonStatus.eBSBS_DoingSchedule:
                {
                    if (m_pSisterImageDoing != null)
                    {
                        NGUITools.SetActive(m_pSisterImageNormal.gameObject, false);
                        NGUITools.SetActive(m_pSisterImageDoing.gameObject, true);
                        // The style's current frame name is copied every frame, so the two-frame
                        // doing animation plays through this sprite.
                        m_pSisterImageDoing.spriteName = m_pDoingSchedule.Normal.szSpriteName;
                    }
                }
                break;
            default:
                {
                    if (m_pSisterImageDoing != null)
                    {
                        NGUITools.SetActive(m_pSisterImageNormal.gameObject, true);
                        NGUITools.SetActive(m_pSisterImageDoing.gameObject, false);
                        m_pSisterImageNormal.spriteName = "sister_sd";
                    }
                }
                break;
        }
    }
    /* =============================================================
    *	Public Function
    =============================================================*/
    public void MakeScheduleSuccess()
    {
        // Called after a schedule is made. It only hides the data part of each event row and keeps
        // m_uieventlist intact, so the next rebuild can reuse the rows.
        RemoveAllEventLog();
    }
    /// <summary>
    /// Derives one of three states from the slot list and the brother's status: no slots, slots
    /// while the brother is busy (status not 0), or slots while idle. The buttons are toggled only
    /// when that state differs from m_eBSBS or bForce is set, so a view that hid buttons needs a
    /// forced call, as NormalView makes, to get them back under an unchanged state.
    /// </summary>
    public void ButtonVisibleSetting(bool bForce = false) // 버튼들 보여줄지 안보여줄지를 처리합니다. Brother.cs 에서 로그를 읽을때도 체크합니다.
    {
        FCNGUIBase pFCNGUISchedule = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
        // Nothing happens while the schedule UI from the manager is missing or inactive, and
        // m_eBSBS is left as it was.
        if (pFCNGUISchedule != null && pFCNGUISchedule.active == true)
        {
            Schedule pSchedule = SingleTon.Brother.GetCurrentSchedule();
            
            bool bScheduleListCount = false;
            // The state follows the visible slot list, not the schedule manager, so it changes as
            // soon as slots are added or removed in the UI.
            if (m_uischedulelist.Count != 0)
                bScheduleListCount = true;

            bool bDoingCheck = false;
            if (SingleTon.Brother.m_BrotherInfo.m_wStatus != 0)
                bDoingCheck = true;

            bool bHiddenCourseCheck = IsPossibleHiddenCourse();

            eButtonScheduleButtonStatus eBSBS = eButtonScheduleButtonStatus.eBSBS_None;

            if( bScheduleListCount )
            {
                if (bDoingCheck)
                {
                    eBSBS = eButtonScheduleButtonStatus.eBSBS_DoingSchedule;
                }
                else
                {
                    eBSBS = eButtonScheduleButtonStatus.eBSBS_HasScheduleNoDoing;
                }
            }
            else
            {
                eBSBS = eButtonScheduleButtonStatus.eBSBS_NoSchedule;
            }

            if (bForce || eBSBS != m_eBSBS) // 기존 상태와 바뀐 부분이 있으면 처리         
            {
                m_eBSBS = eBSBS;
                switch (m_eBSBS)
                {
                    case eButtonScheduleButtonStatus.eBSBS_NoSchedule: // 일정 없음 장소 목록/이벤트 로그/코스 보이고/선설정 초기화/실행 출력하지 않음 ( 이벤트로그는 켜져있어도 된다 )
                        {
                            // With the right popup closed, the list buttons come back and any
                            // event list rebuild is stopped; with it open, they stay hidden behind
                            // the popup. Clear and Start are hidden either way, since there is
                            // nothing to start.
                            if (!m_pRightPopupPanel.active)
                            {
                                CreateEventListIEnumeratorStop();
                                NGUITools.SetActive(this.m_pPlaceListButton.gameObject, true);
                                NGUITools.SetActive(this.m_pEventLogButton.gameObject, true);
                                NGUITools.SetActive(this.m_pCourseButton.gameObject, true);
                                if (bHiddenCourseCheck)
                                    NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, true);
                            }
                            else
                            {
                                NGUITools.SetActive(this.m_pPlaceListButton.gameObject, false);
                                NGUITools.SetActive(this.m_pEventLogButton.gameObject, false);
                                NGUITools.SetActive(this.m_pCourseButton.gameObject, false);
                                if (bHiddenCourseCheck)
                                    NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, false);
                            }
                            NGUITools.SetActive(this.m_pAllCancleButton.gameObject, false);
                            NGUITools.SetActive(this.m_pStartButton.gameObject, false);
                            break;
                        }
                    case eButtonScheduleButtonStatus.eBSBS_DoingSchedule: // 무언가를 하고 있다면 선설정 초기화/실행 출력하지 않음
                        {
                            // While the brother is busy only the event log and clear buttons
                            // remain; clear then sends a cancel request instead of clearing
                            // locally.
                            NGUITools.SetActive(this.m_pPlaceListButton.gameObject, false);
                            NGUITools.SetActive(this.m_pEventLogButton.gameObject, true);
                            NGUITools.SetActive(this.m_pCourseButton.gameObject, false);
                            NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, false);
                            NGUITools.SetActive(this.m_pAllCancleButton.gameObject, true);
                            NGUITools.SetActive(this.m_pStartButton.gameObject, false);
                            break;
                        }
                    case eButtonScheduleButtonStatus.eBSBS_HasScheduleNoDoing: // 선설정 있으나 하지 않은 상태
                        {
                            // Same popup rule as the no-schedule case, but clear and Start are
                            // both shown, since there is a list to run or drop.
                            if (!m_pRightPopupPanel.active)
                            {
                                CreateEventListIEnumeratorStop();
                                NGUITools.SetActive(this.m_pPlaceListButton.gameObject, true);
                                NGUITools.SetActive(this.m_pEventLogButton.gameObject, true);
                                NGUITools.SetActive(this.m_pCourseButton.gameObject, true);
                                if (bHiddenCourseCheck)
                                    NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, true);
                            }
                            else
                            {
                                NGUITools.SetActive(this.m_pPlaceListButton.gameObject, false);
                                NGUITools.SetActive(this.m_pEventLogButton.gameObject, false);
                                NGUITools.SetActive(this.m_pCourseButton.gameObject, false);
                                if (bHiddenCourseCheck)
                                    NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, false);
                            }
                            NGUITools.SetActive(this.m_pAllCancleButton.gameObject, true);
                            NGUITools.SetActive(this.m_pStartButton.gameObject, true);
                            break;
                        }
                }
            }

        }
    }

    /// <summary>
    /// Shows or hides the event detail popup together with each label and the close button, one
    /// call per object. OnClick_EventDetailInfo shows it before it fills the labels.
    /// </summary>
    public void setVisibleDetailPopup(bool bDetailVisible)
    {
        NGUITools.SetActive(m_pDetailInfoPopup, bDetailVisible);
        NGUITools.SetActive(m_plbInfoName.gameObject, bDetailVisible);
        NGUITools.SetActive(m_plbExp.gameObject, bDetailVisible);
        NGUITools.SetActive(m_plbGold.gameObject, bDetailVisible);
        NGUITools.SetActive(m_plbHappy.gameObject, bDetailVisible);
        NGUITools.SetActive(m_plbAnnoy.gameObject, bDetailVisible);
        NGUITools.SetActive(m_plbPower.gameObject, bDetailVisible);
        NGUITools.SetActive(m_plbAngel.gameObject, bDetailVisible);
        NGUITools.SetActive(m_plbDevil.gameObject, bDetailVisible);
        NGUITools.SetActive(m_plbDetail.gameObject, bDetailVisible);
        NGUITools.SetActive(m_btDetailExist.gameObject, bDetailVisible);
    }
    /* =============================================================
    *	Private Function
    =============================================================*/
    void Init()
    {
        // Init sets the static texts, resets the schedule state, hides every popup, binds the
        // handlers and builds the lists last; each later step reads what the earlier ones set.
        m_LabelPlaceAreaTitle.text = StringData.GetStringData(StringData.UISchedule_38);
        m_LabelPlaceTimeTitle.text = StringData.GetStringData(StringData.UISchedule_42);
        m_LabelPlaceMonsterTitle.text = StringData.GetStringData(StringData.UISchedule_21);

        m_LabelScheduleTitle.text = StringData.GetStringData(StringData.FCNGUISchedule_21);
        m_LabelCoursePopUpTitle.text = StringData.GetStringData(StringData.UISchedule_4);
        m_LabelHiddenCoursePopUpTitle.text = StringData.GetStringData(StringData.UISchedule_47);
        m_LabelLastPopUPTitle.text = StringData.GetStringData(StringData.UISchedule_7);

        // Two sprite names cycled by the style object; LateUpdate reads its current frame name
        // while the brother is busy.
        m_pDoingSchedule = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Schedule);
        m_pDoingSchedule.setArNormal(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Schedule, new string[] { "sdani1","sdani2" });
        m_pDoingSchedule._SPEED_CHANGE_TEXTURE = 0.3f;



        // Starts with no course, no slots and the clock at 540, which TimeSetting shows as 09:00.
        szCourseID = string.Empty;
        m_nScheduleCount = 0;
        m_wScheduleTime = 540;
        m_flagOverTime = false;
        // Every button is switched on first and ButtonVisibleSetting then hides what the current
        // state does not allow. Since m_eBSBS starts as None and the derived state is never None,
        // the first call always counts as a change when the schedule UI is active.
        NGUITools.SetActive(this.m_pPlaceListButton.gameObject, true);
        NGUITools.SetActive(this.m_pEventLogButton.gameObject, true);
        NGUITools.SetActive(this.m_pCourseButton.gameObject, true);
        NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, true);
        NGUITools.SetActive(this.m_pAllCancleButton.gameObject, true);
        NGUITools.SetActive(this.m_pStartButton.gameObject, true);
        ButtonVisibleSetting();
        NGUITools.SetActive(this.m_pRightPopupPanel.gameObject, false);
        EventLogPopUpActive = false;
        NGUITools.SetActive(this.m_pPopupCloseButton.gameObject, false);
        NGUITools.SetActive(this.m_pEventGrid.gameObject, false);
        NGUITools.SetActive(this.m_pPlaceGrid.gameObject, false);
        NGUITools.SetActive(this.m_pCourseGrid.gameObject, false);

        NGUITools.SetActive(this.m_pCoursePopup.gameObject, false);
        NGUITools.SetActive(this.m_pCourseGoodButton.gameObject, false);
        NGUITools.SetActive(this.m_pCourseFairButton.gameObject, false);
        NGUITools.SetActive(this.m_pCoursePoorButton.gameObject, false);
        NGUITools.SetActive(this.m_pCourseCloseButton.gameObject, false);

        NGUITools.SetActive(this.m_pHidden.gameObject, false);
        NGUITools.SetActive(this.m_pHidden_OKButton.gameObject, false);
        NGUITools.SetActive(this.m_pHidden_NOButton.gameObject, false);

        NGUITools.SetActive(this.m_pExplain_OKButton.gameObject, false);
        NGUITools.SetActive(this.m_pExplain_NOButton.gameObject, false);

        NGUITools.SetActive(this.m_pLastPopUpPannel.gameObject, false);
        NGUITools.SetActive(this.m_pLastPopupOKButton.gameObject, false);
        NGUITools.SetActive(this.m_pLastPopupNOButton.gameObject, false);

        // TEXT 삽입
        this.m_pCourseGoodButton.transform.GetChild(1).GetComponent<UILabel>().text = StringData.GetStringData(StringData.UISchedule_30);
        this.m_pCourseFairButton.transform.GetChild(1).GetComponent<UILabel>().text = StringData.GetStringData(StringData.UISchedule_31);
        this.m_pCoursePoorButton.transform.GetChild(1).GetComponent<UILabel>().text = StringData.GetStringData(StringData.UISchedule_46);
        this.m_pExplain_OKButton.transform.GetChild(1).GetComponent<UILabel>().text = StringData.GetStringData(StringData.LoginMain_17);
        this.m_pExplain_NOButton.transform.GetChild(1).GetComponent<UILabel>().text = StringData.GetStringData(StringData.UIBrotherDisplay_12);

        this.m_pHiddenCourse_Label1.text = StringData.GetStringData(StringData.UISchedule_49);
        this.m_pHiddenCourse_Label2.text = StringData.GetStringData(StringData.UISchedule_50);
        this.m_pHiddenCourse_Label3.text = StringData.GetStringData(StringData.UISchedule_51);
        this.m_pHidden_ExplainText.text = StringData.GetStringData(StringData.UISchedule_48);
        this.m_pHidden_OKButton.transform.GetChild(1).GetComponent<UILabel>().text = StringData.GetStringData(StringData.LoginMain_17);
        this.m_pHidden_NOButton.transform.GetChild(1).GetComponent<UILabel>().text = StringData.GetStringData(StringData.UIBrotherDisplay_12);

        this.m_pLastPopupOKButton.transform.GetChild(1).GetComponent<UILabel>().text = StringData.GetStringData(StringData.LoginMain_17);
        this.m_pLastPopupNOButton.transform.GetChild(1).GetComponent<UILabel>().text = StringData.GetStringData(StringData.UIBrotherDisplay_12);



		// 이벤트 상세 정보
        NGUITools.SetActive(this.m_pCourseGoodButton.gameObject, false);
        NGUITools.SetActive(this.m_pCourseFairButton.gameObject, false);
        NGUITools.SetActive(this.m_pCoursePoorButton.gameObject, false);
        NGUITools.SetActive(this.m_pCourseCloseButton.gameObject, false);
        m_plbInfoTitle.text = StringData.GetStringData(StringData.UIMission_13);
        setVisibleDetailPopup(false);

        // Popup buttons get their own handlers here. Only the seven main buttons go through
        // OnClick_Button, which is the set that finalize and ButtonAllBlock unbind during the
        // tutorial, so these popup handlers keep working then.
        UIEventListener.Get(m_pExplain_OKButton.gameObject).onClick += this.OnClick_StartCourse;
        UIEventListener.Get(m_pExplain_NOButton.gameObject).onClick += this.OnClick_CancleCourse;
        UIEventListener.Get(this.m_pCourseGoodButton.gameObject).onClick += this.OnClick_CourseGoodButton;
        UIEventListener.Get(this.m_pCourseFairButton.gameObject).onClick += this.OnClick_CourseFairButton;
        UIEventListener.Get(this.m_pCoursePoorButton.gameObject).onClick += this.OnClick_CoursePoorButton;

        UIEventListener.Get(this.m_pCourseCloseButton.gameObject).onClick += this.OnClick_CourseCloseButton;
        UIEventListener.Get(m_pHidden_OKButton.gameObject).onClick += this.OnClick_HiddenOKButton;
        UIEventListener.Get(m_pHidden_NOButton.gameObject).onClick += this.OnClick_HiddenNOButton;
        UIEventListener.Get(m_pLastPopupOKButton.gameObject).onClick += this.OnClick_LastOKButton;
        UIEventListener.Get(m_pLastPopupNOButton.gameObject).onClick += this.OnClick_LastNOButton;
        UIEventListener.Get(m_btDetailExist.gameObject).onClick += this.OnClick_DetailInfoCloseButton;
        // 장소 상세
        NGUITools.SetActive(m_pPlaceInfoPopUpPanel.gameObject, false);
        UIEventListener.Get(m_pPlaceInfoPopUpCloseButton.gameObject).onClick += this.OnClick_PlaceListPopUpCloseButton;


        AddOnClick_Button();



        // Place slots must exist before CreateScheduleList, which finds them by name to rebuild
        // saved slots; the event list is built last.
        CreatePlaceList();
        CreateScheduleList();
        CreateEventListIEnumerator();
    }

    /// <summary>
    /// Closes every popup and list grid, shows the list buttons, then forces ButtonVisibleSetting
    /// so the state's rules apply even when m_eBSBS did not change. The first assignment to the
    /// popup flag already stops a running event coroutine.
    /// </summary>
    public void NormalView()
    {
        NGUITools.SetActive(this.m_pRightPopupPanel.gameObject, false);
        EventLogPopUpActive = false;
        CreateEventListIEnumeratorStop();
        NGUITools.SetActive(m_pPlaceGrid.gameObject, false);
        NGUITools.SetActive(m_pEventGrid.gameObject, false);
        NGUITools.SetActive(m_pCourseGrid.gameObject, false);
        NGUITools.SetActive(this.m_pCoursePopup.gameObject, false);
        NGUITools.SetActive(this.m_pLastPopUpPannel.gameObject, false);
        NGUITools.SetActive(this.m_pPlaceListButton.gameObject, true);
        NGUITools.SetActive(this.m_pEventLogButton.gameObject, true);
        NGUITools.SetActive(this.m_pCourseButton.gameObject, true);
        NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, true);
        NGUITools.SetActive(this.m_objScheduleSlotTemplate.gameObject, false);
        NGUITools.SetActive(this.m_pPlaceInfoPopUpPanel.gameObject, false);
        m_pScheduleListGrid.repositionNow = true;
        setVisibleDetailPopup(false);
        ButtonVisibleSetting(true);
        EventLogPopUpActive = false;
    }
    /// <summary>
    /// Opens the right popup on the place grid. The popup flag is set to true here, so event rows
    /// built while this view is open are created visible. OnClick_PlaceListButton follows it with
    /// PlaceListPopUp, which hides places that already have a slot.
    /// </summary>
    public void PlaceListView()
    {
        
        NGUITools.SetActive(this.m_pRightPopupPanel.gameObject, true);
        EventLogPopUpActive = true;
        NGUITools.SetActive(m_pPlaceGrid.gameObject, true);
        NGUITools.SetActive(this.m_pPlaceListButton.gameObject, false);
        NGUITools.SetActive(this.m_pEventLogButton.gameObject, false);
        NGUITools.SetActive(this.m_pCourseButton.gameObject, false);
        NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, false);
        NGUITools.SetActive(this.m_objPlaceSlotTemplate.gameObject, false);
        NGUITools.SetActive(m_LabelRecentEventCount.gameObject, false);

        this.m_pPlaceListGrid.repositionNow = true;
        ButtonVisibleSetting();
    }
    /// <summary>
    /// Opens the right popup on the event grid; OnClick_EventLogButton then starts the rebuild,
    /// which shows the rows because the popup flag is already true.
    /// </summary>
    public void EventLogView()
    {
        NGUITools.SetActive(this.m_pRightPopupPanel.gameObject, true);
        EventLogPopUpActive = true;
        NGUITools.SetActive(m_pEventGrid.gameObject, true);
        NGUITools.SetActive(m_objEventSlotTemplate.gameObject, false);
        NGUITools.SetActive(this.m_pPlaceListButton.gameObject, false);
        NGUITools.SetActive(this.m_pEventLogButton.gameObject, false);
        NGUITools.SetActive(this.m_pCourseButton.gameObject, false);
        NGUITools.SetActive(this.m_pHiddenCourseButton.gameObject, false);
        NGUITools.SetActive(m_LabelRecentEventCount.gameObject, true);

        ButtonVisibleSetting();
    }
    /// <summary>
    /// Shows the course popup with its grid and turns off the explain and hidden panels, so only
    /// the list shows; SetCoursePopUp fills the grid afterwards.
    /// </summary>
    public void CourseView()
    {
        NGUITools.SetActive(this.m_pCoursePopup.gameObject, true);
        NGUITools.SetActive(this.m_pCourseGrid.gameObject, true);
        NGUITools.SetActive(this.m_pHidden.gameObject, false);
        NGUITools.SetActive(this.m_pExplain.gameObject, false);
        ButtonVisibleSetting();
    }
    /// <summary>
    /// Reuses the course popup but hides both the explain panel and the course list, and fixes the
    /// course id, so the OK path requests that course.
    /// </summary>
    public void HiddenCourseView()
    {
        NGUITools.SetActive(this.m_pCoursePopup.gameObject, true);
        NGUITools.SetActive(this.m_pExplain.gameObject, false);
        NGUITools.SetActive(this.m_pCourse.gameObject, false);

        // HiddenCourse를 의미합니다.
        szCourseID = "16";

        ButtonVisibleSetting();
    }
    /// <summary>
    /// Picks the confirmation text by its argument: empty for a hand-built schedule, SLEEP when the
    /// first slot is sleep, and any other value, such as a course id, for courses.
    /// </summary>
    public void LastPopupView(string szName = "") // 일정 실행 전에 마지막으로 팝업 나오는 거
    {
        NGUITools.SetActive(this.m_pExplain.gameObject, false);
        NGUITools.SetActive(this.m_pLastPopUpPannel.gameObject, true);
        m_LabelLastPopupText1.text = StringData.GetStringData(StringData.FCNGUISchedule_22);

        if (szName == string.Empty)
        {
            m_labelAP.text = StringData.GetStringData(StringData.FCNGUISchedule_0);
        }
        else if (szName == "SLEEP")
        {
            m_labelAP.text = StringData.GetStringData(StringData.FCNGUISchedule_1);
        }
        else
        {
            m_labelAP.text = StringData.GetStringData(StringData.FCNGUISchedule_2);
        }
        ButtonVisibleSetting();
    }
    /// <summary>
    /// Shown after a course is picked in OnClick_CourseSelectButton, which has already filled the
    /// slots. The explain panel is renamed to the course id and szCourseID is set, so the OK button
    /// sends that course.
    /// </summary>
    public void SelectCourseView(ushort _courseID) // 코스에서 코스를 선택하면 넘어오는 화면
    {
        NGUITools.SetActive(this.m_pCourse.gameObject, false);
        NGUITools.SetActive(m_pCourseGrid.gameObject, false);
        NGUITools.SetActive(this.m_pExplain.gameObject, true);
        this.m_pExplain.gameObject.name = _courseID.ToString();
        szCourseID = _courseID.ToString();
        Debug.Log("szCourseID : " + szCourseID );

        CourseTemplate pCourseTemplate = GlobalData.GetCourseTemplate(_courseID);
        m_pExplain_Title.text = StringData.GetStringData(StringData.FCNGUISchedule_23);

        m_pExplain_Text1.text = StringData.GetStringData(StringData.FCNGUISchedule_3, pCourseTemplate.m_szName.ToString());

        // Reward type 1 shows the exp rate, 2 the money rate, and 4 an item text chosen by
        // difficulty and item type. Any other reward type, or an item type other than 1 or 2,
        // leaves the previous text in place.
        switch (pCourseTemplate.m_bRewardType)
        {
            case 1:
                m_pExplain_Text2.text = StringData.GetStringData(StringData.UISchedule_23, pCourseTemplate.m_wExpRate.ToString());
                break;
            case 2:
                m_pExplain_Text2.text = StringData.GetStringData(StringData.UISchedule_24, pCourseTemplate.m_wMoneyRate.ToString());
                break;
            case 4:
                {
                    if (pCourseTemplate.m_bCourseDifficulty == 0)
                    {
                        m_pExplain_Text2.text = StringData.GetStringData(StringData.CharacterObject_192, StringData.GetStringData(StringData.FCNGUISchedule_4));
                    }
                    else
                    {
                        if (pCourseTemplate.m_bItemType == 2 /*Item.ItemType.ItemType_Material*/)
                            m_pExplain_Text2.text = StringData.GetStringData(StringData.CharacterObject_192, StringData.GetStringData(StringData.UISchedule_33));
                        else if (pCourseTemplate.m_bItemType == 1 /*Item.ItemType.ItemType_Cousumable*/)
                            m_pExplain_Text2.text = StringData.GetStringData(StringData.CharacterObject_192, StringData.GetStringData(StringData.UISchedule_34));
                    }
                }
                break;
        }

        // The icon uses the same choice as the course list in SetCoursePopUp; an unknown reward
        // type falls back to the random present icon.
        string szIconImage = string.Empty ;

        switch (pCourseTemplate.m_bRewardType)
        {
            case 1: //  경험치
                szIconImage = "Icon_What_001";
                break;

            case 2: // 돈
                szIconImage = "Icon_What_002";
                break;

            case 4: // 아이템
                if (pCourseTemplate.m_bCourseDifficulty == 0)
                    szIconImage = "Icon_Potion_1001"; // 임시 아이콘
                else
                    szIconImage = "Icon_RandomPresent";
                break;
            default:
                szIconImage = "Icon_RandomPresent";
                break;
        }

        m_pExplain_Icon.spriteName = szIconImage;
        ButtonVisibleSetting();
    }
    /// <summary>
    /// Single dispatcher for the seven main buttons. Each test is independent, and the button sound
    /// plays for any click that reaches here while effects are enabled.
    /// </summary>
    void OnClick_Button(GameObject pObject)
    {
        if (pObject == m_pPlaceListButton.gameObject)
        {
            OnClick_PlaceListButton(pObject);
        }
        if (pObject == m_pEventLogButton.gameObject)
        {
            OnClick_EventLogButton(pObject);
        }
        if (pObject == m_pPopupCloseButton.gameObject)
        {
            OnClick_PopupCloseButton(pObject);
        }
        if (pObject == m_pCourseButton.gameObject)
        {
            OnClick_CourseButton(pObject);
        }
        if (pObject == m_pStartButton.gameObject)
        {
            OnClick_StartSchedule(pObject);
        }
        if (pObject == m_pAllCancleButton.gameObject)
        {
            OnClick_AllClearButton(pObject);
        }
        if (pObject == m_pHiddenCourseButton.gameObject)
        {
            OnClick_HiddenCourseButton(pObject);
        }

        if (GlobalData.g_flagEnableEffectVolume && SingleTon.VALRERENGlobalData != null )
            SingleTon.VALRERENGlobalData.SoundPlay(VALRERENGlobalData.eSoundType.eST_Button);
    }

    // Click Course Select Button
    void OnClick_HiddenCourseButton(GameObject pObj)
    {
        HiddenCourseView();
    }

    void OnClick_PlaceListPopUpCloseButton(GameObject pObj)
    {
        NGUITools.SetActive(m_pPlaceInfoPopUpPanel.gameObject, false);
    }

    // 장소 목록에서 i 버튼을 누르면 나온다.
    void OnClick_PlaceListInfo(GameObject pObj)
    {
        // Place and slot objects are named by template id and the sleep slot is named 0, so 0 is
        // turned back into 51 before the lookup.
        ushort wRefID = ushort.Parse(pObj.gameObject.name);
        if (wRefID == 0)
            wRefID = 51;
        PlaceInfoSetting(wRefID);
        NGUITools.SetActive(m_pPlaceInfoPopUpPanel.gameObject, true);
    }

    void OnClick_PlaceListButton(GameObject pObject)
    {
        // The view opens first, then places that already have a slot are hidden from the list.
        PlaceListView();
        PlaceListPopUp();
    }

    /// <summary>
    /// The three difficulty buttons pass 2, 1 and 0 to SetCoursePopUp; opening the list through
    /// CourseListPopup starts at 0.
    /// </summary>
    void OnClick_CourseGoodButton(GameObject pObj)
    {
        SetCoursePopUp(2);
    }
    void OnClick_CourseFairButton(GameObject pObj)
    {
        SetCoursePopUp(1);        
        this.m_pCourseListGrid.repositionNow = true;
    }
    void OnClick_CoursePoorButton(GameObject pObj)
    {
        SetCoursePopUp(0);
        this.m_pCourseListGrid.repositionNow = true;
    }
    void OnClick_CourseCloseButton(GameObject pObj)
    {
        // Closing the popup destroys the course list, so the next open rebuilds it.
        NormalView();
        CourseListReset();
    }
    void OnClick_DetailInfoCloseButton(GameObject pObj)
    {
        this.setVisibleDetailPopup(false);
    }
    /// <summary>
    /// Advances the tutorial from step 1 to 2. Index 0 is read directly, so the slot list is
    /// expected to hold at least one slot here; a first slot named 0 is sleep and selects the sleep
    /// text.
    /// </summary>
    void OnClick_StartSchedule(GameObject _OkBtn) // 제일 처음에 나타나는 시작하지 말라고 막는 패널을 띄우는 부분입니다.
    {
        if (SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.TutorialStep == 6 && m_bScheduleTutorialStep == 1)
        {
            m_bScheduleTutorialStep++;
            Debug.Log("m_bScheduleTutorialStep : " + m_bScheduleTutorialStep);
        }

        string SleepCheck = string.Empty;
        if (((GameObject)m_uischedulelist[0]).name == "0")
            SleepCheck = "SLEEP";

        LastPopupView(SleepCheck);
    }

    /// <summary>
    /// Passing the course id makes LastPopupView show the course text rather than the plain or
    /// sleep text.
    /// </summary>
    void OnClick_StartCourse(GameObject _OkBtn)
    {
        LastPopupView(szCourseID);
    }

    /// <summary>
    /// The id here is the fixed one set by HiddenCourseView, so confirming sends that course.
    /// </summary>
    void OnClick_HiddenOKButton(GameObject _Obj)
    {
        LastPopupView(szCourseID);
    }
    void OnClick_HiddenNOButton(GameObject _Obj)
    {
        NormalView();
    }

    /// <summary>
    /// With no course, the slots are copied into the temporary schedule manager before the request
    /// goes out with course id 0. With a course, the id string is parsed and sent. The tutorial
    /// only advances on the no-course path.
    /// </summary>
    void OnClick_LastOKButton(GameObject _OkBtn)
    {
        
        if (szCourseID == string.Empty) // 코스가 없을 때
        {
            ScheduleSetting();
            SingleTon.MyChar.SendCS_MY_MAKESCHEDULE_REQ(0); // 서버로 보냄

            if (SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.TutorialStep == 6 && m_bScheduleTutorialStep == 2)
            {
                m_bScheduleTutorialStep++;
                Debug.Log("m_bScheduleTutorialStep : " + m_bScheduleTutorialStep);
            }
        }
        else // 코스가 있을 때
        {
            // The id string was made from a ushort in SelectCourseView or HiddenCourseView, so the
            // cast back keeps its value.
            int CourseID = int.Parse(szCourseID);
            
            Debug.Log(StringData.GetStringData(StringData.FCNGUISchedule_5, CourseID.ToString()));
            SingleTon.MyChar.SendCS_MY_MAKESCHEDULE_REQ( (ushort)CourseID );
        }
    }
    /// <summary>
    /// Refused during tutorial step 6, so the guided flow cannot be undone; otherwise the slots are
    /// dropped and the screen returns to normal view.
    /// </summary>
    void OnClick_LastNOButton(GameObject pObj)
    {
        if (!SingleTon.MyChar.m_flagTutorialMode || SingleTon.MyChar.TutorialStep != 6)
        {
            RemoveAllSchedule();
            NormalView();
        }
    }
    /// <summary>
    /// Idle brother (status 0): the slots are cleared from the UI and the manager locally. Busy:
    /// only a cancel request is sent and the UI is not changed here.
    /// </summary>
    void OnClick_AllClearButton(GameObject _allClear)
    {
        if (SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
        {
            RemoveAllSchedule();
            SingleTon.Brother.m_ScheduleMgr.RemoveAll();
        }
        else
        {
            SingleTon.MyChar.SendCS_MY_CANCELSCHEDULE_REQ();
        }
    }
    /// <summary>
    /// Drops the chosen course and goes back to the course list at difficulty 0.
    /// </summary>
    void OnClick_CancleCourse(GameObject _NoBtn)
    {
        szCourseID = string.Empty;
        CourseView();
        CourseListPopup();
    }
    // 미션 데이터에서 코스 미션을 선택하면 자동으로 스케줄에 추가된다. 구조는 일반 스케줄 선택과 동일하다.
    void OnClick_CourseSelectButton(GameObject _select)
    {
        // Any current slots are dropped, then for each room id of the course the place slot with
        // that name is added, in room order. The slots are then copied into the temporary manager
        // before the explain panel opens.
        RemoveAllSchedule();
        // The select button's parent is the course slot that SetCoursePopUp named by course id.
        int courseID = int.Parse((_select.transform.parent.gameObject).name);
        CourseTemplate pCourseTemplate = GlobalData.GetCourseTemplate((ushort)courseID);
        for (int i = 0; i < pCourseTemplate.m_bRoomCount; i++)
        {
            for (int j = 0; j < m_uiplacelist.Count; j++)
            {
                // Room order decides slot order, and a room id that matches no place slot, for
                // example a place not in the list at the brother's level, adds nothing.
                if (((GameObject)m_uiplacelist[j]).name == pCourseTemplate.m_wRoomID[i].ToString())
                {
                    CreateSchedule(m_uiplacelist[j], null);
                }
            }
        }
        ScheduleSetting();
        SelectCourseView((ushort)courseID);
    }
    // 장소 추가할 때 
    void OnClick_ScheduleSelectButton(GameObject _select)
    {
        // Runs only for an active select button and an idle brother. CreateSchedule builds the
        // slot and may refuse it by setting m_flagBedSchedule; only when it was not refused is a
        // matching Schedule with the template's duration added to the brother's schedule manager.
        if (_select.active) // 추가 가능할 때
        {
            if (SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
            {
                if (_select.transform.parent.gameObject != null)
                {
                    if (SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.TutorialStep == 6 && m_bScheduleTutorialStep == 0)
                    {
                        m_bScheduleTutorialStep++;
                        Debug.Log("m_bScheduleTutorialStep : " + m_bScheduleTutorialStep);
                    }

                    m_flagBedSchedule = false;
                    CreateSchedule(_select.transform.parent.gameObject, null); // 제일 처음에 선택한 장소 넘어옴

                    if (m_flagBedSchedule == false)
                    {
                        // UI에서 직접 추가
                        Schedule pSchedule = new Schedule();
                        // 잠에 대한 처리.
                        int parentName = int.Parse((_select.transform.parent.gameObject).name);
                        if (parentName == 0)
                            parentName = 51;
                        ScheduleTemplate pST = GlobalData.GetScheduleTemplate((ushort)parentName);
                        pSchedule.m_dwID = pST.m_wRefID;
                        pSchedule.m_wScheduleID = pST.m_wRefID;
                        pSchedule.m_bStatus = 0;
                        // Remaining time is the template duration in seconds, for example 90
                        // minutes gives 5400; the date fields are left at zero.
                        pSchedule.m_wRemainSecond = (ushort)(pST.m_wMinute * 60);
                        pSchedule.m_wYear = 0;
                        pSchedule.m_wMonth = 0;
                        pSchedule.m_wDay = 0;
                        pSchedule.m_wHour = 0;
                        pSchedule.m_wMinute = 0;
                        pSchedule.m_wSecond = 0;
                        pSchedule.SetScheduleTemplate(pST);
                        SingleTon.Brother.m_ScheduleMgr.AddSchedule(pSchedule);
                    }

                    // When the event scroll bar is at its end, it is moved to 0 and back to 1, so
                    // the end position is assigned again.
                    if (m_pEventScrollBar.scrollValue == 1f)
                    {
                        m_pEventScrollBar.scrollValue = 0f;
                        m_pEventScrollBar.scrollValue = 1f;
                    }
                }
            }
        }
        else
        {
            Debug.Log(StringData.GetStringData(StringData.FCNGUISchedule_6));
        }

    }
    // 장소 제거할때
    void OnClick_ScheduleCancleButton(GameObject _cancle)
    {
        // Idle brother: the slot is removed, then every schedule in the manager with the same
        // template id is removed. Busy: a cancel request is sent instead. Either way
        // ReflashSchedule rebuilds the remaining slots so the times close the gap; removing a
        // 120-minute first slot moves a following 60-minute slot from 11:00 ~ 12:00 to 09:00 ~
        // 10:00.
        if (SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
        {
            
            if (_cancle.transform.parent.gameObject != null)
            {
                RemoveSchedule(_cancle.transform.parent.gameObject);

                // UI에서 직접 제거
                ArrayList List = SingleTon.Brother.m_ScheduleMgr.GetList();
                // Every manager entry whose template id equals the slot's id is removed, so
                // repeated entries for one place go together.
                for (int i = 0; i < List.Count; i++)
                {
                    int parentName = int.Parse((_cancle.transform.parent.gameObject).name);
                    if (parentName == 0)
                        parentName = 51;
                     
                    if ( ((Schedule)(List[i])).m_pScheduleTemplate.m_wRefID == parentName )
                    {
                        SingleTon.Brother.m_ScheduleMgr.RemoveSchedule( ((Schedule)(List[i])).m_dwID );
                    }
                }
            }
        }
        else
        {
            SingleTon.MyChar.SendCS_MY_CANCELSCHEDULE_REQ();
        }

        ReflashSchedule();
        
        this.m_pScheduleListGrid.repositionNow = true;
    }
    void OnClick_EventLogButton(GameObject pObject)
    {
        EventLogView();
        EventLogButtonPopUp();
    }
    /// <summary>
    /// Wraps the text in NGUI color tags: red for negative values and gold for zero and above, so
    /// -3 gives [ff0000]text[-].
    /// </summary>
    private void StringRedYellow(ref string szOutString, int nValue)
    {
        if (nValue < 0) szOutString = "[ff0000]" + szOutString + "[-]";   //[ff0000]RED[-]
        else szOutString = "[ffd700]" + szOutString + "[-]";              //[ffd700]GOLD[-]
    }

    /// <summary>
    /// The info button was renamed to the event id by CreateEvent, so its name is parsed back to
    /// look the event up. Money and exp come from the linked mission when it exists, otherwise from
    /// the event; the other stats come from the event reward template, and each line is colored by
    /// the sign of its value.
    /// </summary>
    void OnClick_EventDetailInfo(GameObject pObject) //이벤트 세부사항 버튼
    {
        Debug.Log("OnClick_EventDetailInfo Call!");
        this.setVisibleDetailPopup(true);        
        if (pObject != null)
        {
            Debug.Log(pObject.name);
            // Convert.ToUInt32 throws on a name that is not a number, so only info buttons renamed
            // by CreateEvent can reach this lookup.
            uint dwID = System.Convert.ToUInt32(pObject.name);
            Event pEvent = SingleTon.Brother.m_EventMgr.GetEvent(dwID);
            if (pEvent != null)
            {
                EventRewardTemplate pEventRewardTemplate = GlobalData.g_EventRewardTemplateMgr.GetEventRewardTemplate(pEvent.m_wEventID);
                m_plbInfoName.text = pEvent.m_szName + "[Lv." + pEvent.m_wEventLevel + "]";
                Mission pMission = SingleTon.Brother.m_MissionMgr.GetMission(pEvent.m_dwMissionID);
                string plbExp = string.Empty;
                if (pMission != null)
                {
                    m_plbGold.text = GlobalData.CalGoldComma(pMission.m_dwMoney);
                    plbExp = "Exp+" + pMission.m_dwExp.ToString();
                }
                else
                {
                    m_plbGold.text = GlobalData.CalGoldComma(pEvent.m_dwMoney);
                    plbExp = "Exp+" + pEvent.m_dwExp.ToString();
                }
                string plbHappy = StringData.GetStringData(StringData.FCNGUISchedule_7, pEventRewardTemplate.m_wHappy.ToString());
                string plbAnnoy = StringData.GetStringData(StringData.FCNGUISchedule_8, pEventRewardTemplate.m_wAnnoy.ToString());
                string plbPower = StringData.GetStringData(StringData.FCNGUISchedule_9, pEventRewardTemplate.m_wAtkPwr.ToString());
                string plbAngel = StringData.GetStringData(StringData.FCNGUISchedule_10, pEventRewardTemplate.m_wAngel.ToString());
                string plbDevil = StringData.GetStringData(StringData.FCNGUISchedule_11, pEventRewardTemplate.m_wDevil.ToString());

                StringRedYellow(ref plbExp, (int)pEvent.m_dwExp);
                StringRedYellow(ref plbHappy, (int)pEventRewardTemplate.m_wHappy);
                StringRedYellow(ref plbAnnoy, (int)pEventRewardTemplate.m_wAnnoy);
                StringRedYellow(ref plbPower, (int)pEventRewardTemplate.m_wAtkPwr);
                StringRedYellow(ref plbAngel, (int)pEventRewardTemplate.m_wAngel);
                StringRedYellow(ref plbDevil, (int)pEventRewardTemplate.m_wDevil);

                this.m_plbExp.text = plbExp;
                this.m_plbHappy.text = plbHappy;
                this.m_plbAnnoy.text = plbAnnoy;
                this.m_plbPower.text = plbPower;
                this.m_plbAngel.text = plbAngel;
                this.m_plbDevil.text = plbDevil;
                this.m_plbDetail.text = pEvent.m_szDescription;
                ushort wNpcID = 0;
                // Event type 2, or type 1 with a kind other than 3, uses NPC 500 for the portrait;
                // other events use the template's own NPC type.
                if (pEvent.m_pEventTemplate.m_bType == 2 ||
                    (pEvent.m_pEventTemplate.m_bType == 1 && pEvent.m_pEventTemplate.m_bKind != (byte)3))
                    wNpcID = 500;
                else
                    wNpcID = pEvent.m_pEventTemplate.m_wNpcType;
                NpcTemplate pNpcTemplate = GlobalData.GetNpcTemplate(wNpcID);
                if (pNpcTemplate != null)
                {
                    Debug.Log("pNpcTemplate.m_szResource : " + pNpcTemplate.m_szResource);
                    m_pSptNpc.spriteName = pNpcTemplate.m_szResource;
                }
                else
                {
                    Debug.Log(StringData.GetStringData(StringData.FCNGUISchedule_12, pEvent.m_pEventTemplate.m_wNpcType.ToString()));
                }
            }
            else
            {
                Debug.Log(StringData.GetStringData(StringData.FCNGUISchedule_13, dwID.ToString()));
            }
        }
        else
        {
            Debug.Log(StringData.GetStringData(StringData.FCNGUISchedule_14));
        }
    }
    void OnClick_PopupCloseButton(GameObject pObject)
    {
        NormalView();
    }
    /// <summary>
    /// Courses open only from player character level 5; below that a message is shown instead.
    /// </summary>
    void OnClick_CourseButton(GameObject pObject)
    {
        if (SingleTon.MyChar.m_ObjectInfo.m_wLevel < 5)
        {
            SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.FCNGUISchedule_15));
        }
        else
        {
            CourseView();
            CourseListPopup();
        }
    }

    /// <summary>
    /// Registers the shared dispatcher on the seven main buttons; finalize removes the same seven
    /// registrations one each.
    /// </summary>
    public void AddOnClick_Button()
    {
        UIEventListener.Get(m_pPlaceListButton.gameObject).onClick += this.OnClick_Button;
        UIEventListener.Get(m_pEventLogButton.gameObject).onClick += this.OnClick_Button;
        UIEventListener.Get(m_pPopupCloseButton.gameObject).onClick += this.OnClick_Button;
        UIEventListener.Get(m_pCourseButton.gameObject).onClick += this.OnClick_Button;
        UIEventListener.Get(m_pStartButton.gameObject).onClick += this.OnClick_Button;
        UIEventListener.Get(m_pAllCancleButton.gameObject).onClick += this.OnClick_Button;
        UIEventListener.Get(m_pHiddenCourseButton.gameObject).onClick += this.OnClick_Button;
    }
    /// <summary>
    /// Rebuilds the slot list from the schedule manager. Sleep is stored as template 51, but its
    /// place slot is named 0, so the id is mapped before names are compared. The list is passed on
    /// so CreateSchedule can read each schedule's status.
    /// </summary>
    public void CreateScheduleList() // 장소 추가하는 부분
    {
        ArrayList pList = SingleTon.Brother.m_ScheduleMgr.GetList();
        // In tutorial mode the list is emptied first, so no saved schedule is rebuilt into slots.
        if (SingleTon.MyChar.m_flagTutorialMode)
        {
            pList.Clear();
        }

        RemoveAllSchedule();
        for (int i = 0; i < pList.Count; i++)
        {
            for (int j = 0; j < m_uiplacelist.Count; j++)
            {
                ushort wRefID = ((Schedule)(pList[i])).m_pScheduleTemplate.m_wRefID;
                if (wRefID == 51) // 수면은 장소 목록에서 0으로 표시된다.
                    wRefID = 0;
                if (((GameObject)m_uiplacelist[j]).name == wRefID.ToString())
                {
                    CreateSchedule(m_uiplacelist[j], pList);
                }
            }
        }
        NGUITools.SetActive(this.m_objScheduleSlotTemplate.gameObject, false);
        m_pScheduleListGrid.repositionNow = true;
        ButtonVisibleSetting();
    }

    /// <summary>
    /// Binds a row to an event: the row's visibility follows the popup flag, and the row and its
    /// info button take the event id as their name, which OnClick_EventDetailInfo parses back. The
    /// names are only rewritten when they differ.
    /// </summary>
    private void CreateEvent(ref UIEventLogList refUIEvent, ref Event refEvent)
    {
        if (EventLogPopUpActive)
        {
            NGUITools.SetActive(refUIEvent.m_pSelf, true);
        }
        else
        {
            NGUITools.SetActive(refUIEvent.m_pSelf, false);
        }
        refUIEvent._pEvent = refEvent;
        if (refUIEvent.m_pSelf.name != refEvent.m_dwID.ToString())
        {
            refUIEvent.m_pSelf.name = refEvent.m_dwID.ToString();
            refUIEvent.m_uiData.m_btnEventInfo.name = refEvent.m_dwID.ToString();
        }
    }
    // Event log OnDisabled에 들어가는 이유는 이벤트 로그를 닫은 상태로 끈경우
    public void CreateEventListIEnumeratorStop()
    {
        // A non-null name means the coroutine may still be running; the wait circle it showed is
        // removed together with stopping it.
        if (null != m_szCoroutineName)
        {
            FCWaitViewCircle.DeleteWaitViewPopUp();
            StopCoroutine(m_szCoroutineName);           
            m_szCoroutineName = null;
        }
    }
    /// <summary>
    /// The coroutine is used only while the object is active, since Unity cannot start one on an
    /// inactive object, and while StringData allows coroutines; otherwise the same rebuild runs at
    /// once in CreateEventlsitOnDisabled. An earlier coroutine run is stopped first, so two
    /// coroutine rebuilds do not overlap.
    /// </summary>
    public void CreateEventListIEnumerator()
    {
        if (gameObject.active && true == StringData.IsEnableCoroutine())
        {
            CreateEventListIEnumeratorStop();
            StartCoroutine("CreateEventlsit");
            m_szCoroutineName = "CreateEventlsit";
        }
        else
        {
            CreateEventlsitOnDisabled();
        }
    }

    /// <summary>
    /// Reconciles the pooled rows with the event manager list, yielding once per row so the work
    /// spreads over frames. With fewer events than rows, the first rows are rebound and the rest
    /// destroyed; with more, the existing rows are rebound and new ones made from the template;
    /// with equal counts every row is rebound.
    /// </summary>
    IEnumerator CreateEventlsit() // 이벤트 로그가 날아올 경우 이걸 불러서 이벤트 로그를 생성시킨다.
    {
        if (EventLogPopUpActive)
        {
            FCWaitViewCircle.ShowWaitViewPopUp();
        }
        // The counts are read once while the manager list is read by index in each step, so the
        // list is expected not to shrink while the rebuild runs.
        int nCreatedUIEventList = m_uieventlist.Count;
        ArrayList pList = SingleTon.Brother.m_EventMgr.GetList();
        int nRecvedEventCount = pList.Count;
        // No events: every row is hidden but kept for reuse, and the count label is cleared.
        if (nRecvedEventCount == 0)
        {
            for (int i = 0; i < nCreatedUIEventList; i++)
            {
                UIEventLogList pUiEventLogList = m_uieventlist[i] as UIEventLogList;
                NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
            }

            if (StringData.IsHighQuality())
            {
                m_LabelRecentEventCount.text = string.Empty;
            }
            else
            {
                m_LabelRecentEventCount.text = string.Empty;
            }

            yield return null;
        }
        else
        {
            // The scroll goes back to the top before the rows change and again after the rebuild.
            m_pEventScrollBar.scrollValue = 0f;

            // Outside high quality at most 40 events are shown. The cap changes nRecvedEventCount,
            // so every later count uses 40; for example 55 events and 50 rows leave the first 40
            // rows bound and destroy 10.
            if (StringData.IsHighQuality()==false)
            {
                if (nRecvedEventCount > 40)
                {
                    nRecvedEventCount = 40;
                    m_LabelRecentEventCount.text = StringData.GetStringData(StringData.FCNGUISchedule_16, nRecvedEventCount.ToString());
                }
                else
                {
                    m_LabelRecentEventCount.text = StringData.GetStringData(StringData.FCNGUISchedule_17, nRecvedEventCount.ToString());
                }
            }
            else
            {
                m_LabelRecentEventCount.text = StringData.GetStringData(StringData.FCNGUISchedule_17, nRecvedEventCount.ToString());
            }

            // A positive difference means rows to delete and a negative one rows to create: 5 rows
            // and 3 events give 2 to delete, 2 rows and 5 events give 3 to create.
            int nWillDeleteUIEventList = nCreatedUIEventList - nRecvedEventCount;
            int nWillCreateUIEventList = -nWillDeleteUIEventList;
            

            if (nWillDeleteUIEventList > 0)
            {
                nCreatedUIEventList = m_uieventlist.Count;
                nWillDeleteUIEventList = nCreatedUIEventList - nRecvedEventCount;
                
                //기존 만들어져 있는 EventLog UI
                for (int nAddCnt = 0; nAddCnt < nCreatedUIEventList; nAddCnt++)
                {
                    if (nAddCnt < nRecvedEventCount)
                    {
                        Event pEvent = pList[nAddCnt] as Event;
                        UIEventLogList pUiEventLogList = m_uieventlist[nAddCnt] as UIEventLogList;
                        if (EventLogPopUpActive)
                        {
                            NGUITools.SetActive(pUiEventLogList.m_pSelf, true);
                        }
                        else
                        {
                            NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                        }
                        CreateEvent(ref pUiEventLogList, ref pEvent);
                    }
                    else
                    {
                        if (pList.Count >= nAddCnt)
                            Debug.Log("nAddCnt : " + nAddCnt);

                        UIEventLogList pUiEventLogList = m_uieventlist[nAddCnt] as UIEventLogList;
                        NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                    }
                    
                    yield return null;
                }
                //현재 만들어진 EventLog UI 사이즈
                int nUIEventListCount = m_uieventlist.Count;
                // Surplus rows lose their click handler before they are destroyed, so no handler
                // stays bound to a removed row.
                for (int nDeleteCnt = nRecvedEventCount; nDeleteCnt < nCreatedUIEventList; nDeleteCnt++)
                {
                    UIEventLogList pUiEventLogList = m_uieventlist[nDeleteCnt] as UIEventLogList;
                    NGUITools.SetActive(pUiEventLogList.m_uiData.gameObject, false);
                    NGUITools.SetActive(pUiEventLogList.m_uiData.m_btnEventInfo.gameObject, false);
                    UIEventListener.Get(pUiEventLogList.m_uiData.m_btnEventInfo.gameObject).onClick -= this.OnClick_EventDetailInfo;
                    NGUITools.DestroyImmediate(pUiEventLogList.m_pSelf);

                    yield return null;
                }

                // The destroyed rows are cut from the pool in one range; 5 rows and 3 events call
                // RemoveRange(3, 2), leaving rows 0 to 2.
                m_uieventlist.RemoveRange(nRecvedEventCount, nWillDeleteUIEventList);
                yield return null;
                Debug.Log("nRecvedEventCount : " + nRecvedEventCount);
            }
            else if (nWillCreateUIEventList > 0)
            {
                //prefab으로 만들어진 UIEventLog 갯수만큼 Event UI를 만들어준다.
                for (int nAddCnt = 0; nAddCnt < nCreatedUIEventList + nWillCreateUIEventList; nAddCnt++)
                {
                    // Indices below the old row count reuse rows; the rest build new rows from the
                    // template under the event grid.
                    if (nAddCnt < nCreatedUIEventList)
                    {
                        Event pEvent = pList[nAddCnt] as Event;
                        UIEventLogList pUiEventLogList = m_uieventlist[nAddCnt] as UIEventLogList;

                        NGUITools.SetActive(m_objEventSlotTemplate.gameObject, true);
                        if (EventLogPopUpActive)
                        {
                            NGUITools.SetActive(pUiEventLogList.m_pSelf, true);
                        }
                        else
                        {
                            NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                        }
                        CreateEvent(ref pUiEventLogList, ref pEvent);
                        NGUITools.SetActive(m_objEventSlotTemplate.gameObject, false);
                    }
                    else
                    {
                        Event pEvent = pList[nAddCnt] as Event;
                        UIEventLogList pUiEventLogList = new UIEventLogList(m_pEventLogGrid.gameObject, m_objEventSlotTemplate);
                        if (EventLogPopUpActive)
                        {
                            NGUITools.SetActive(pUiEventLogList.m_pSelf, true);
                        }
                        else
                        {
                            NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                        }
                        CreateEvent(ref pUiEventLogList, ref pEvent);
                        m_uieventlist.Add(pUiEventLogList);
                        // The detail handler is added only when a row is created and removed only
                        // before it is destroyed, so a reused row keeps exactly one.
                        UIEventListener.Get(pUiEventLogList.m_uiData.m_btnEventInfo.gameObject).onClick += this.OnClick_EventDetailInfo;

                        Debug.Log(StringData.GetStringData(StringData.FCNGUISchedule_18, pEvent.m_szName.ToString()));
                    }

                    yield return null;
                }
            }
            else
            {
                for (int nAddCnt = 0; nAddCnt < nCreatedUIEventList; nAddCnt++)
                {
                    Event pEvent = pList[nAddCnt] as Event;
                    UIEventLogList pUiEventLogList = m_uieventlist[nAddCnt] as UIEventLogList;
                    if (EventLogPopUpActive)
                    {
                        NGUITools.SetActive(pUiEventLogList.m_pSelf, true);
                    }
                    else
                    {
                        NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                    }
                    CreateEvent(ref pUiEventLogList, ref pEvent);
                    
                    yield return null;
                }
            }
            // After any non-empty rebuild the scroll resets to the top, the template is hidden
            // again and the grid is told to reposition.
            m_pEventScrollBar.scrollValue = 0f;
            NGUITools.SetActive(this.m_objEventSlotTemplate.gameObject, false);
            this.m_pEventLogGrid.repositionNow = true;
            ButtonVisibleSetting();

            yield return null;
        }
        // Clearing the name marks the run finished, so a later stop call does nothing.
        if (EventLogPopUpActive)
        {
            FCWaitViewCircle.DeleteWaitViewPopUp();
        }
        m_szCoroutineName = null;
    }
    // OnDisabled가 안들어갔을 때 Ngui UI에서 Stop Coroutineg가 호출 되었으면 아래는 실행이 안됨 체크하지 말자
    void CreateEventlsitOnDisabled()
    {
        {
            // Same reconciliation as the coroutine, run in one pass without yields and without the
            // wait circle; it is used when the object is inactive or coroutines are disabled.
            int nCreatedUIEventList = m_uieventlist.Count;
            ArrayList pList = SingleTon.Brother.m_EventMgr.GetList();
            int nRecvedEventCount = pList.Count;
            if (nRecvedEventCount == 0)
            {
                for (int i = 0; i < nCreatedUIEventList; i++)
                {
                    UIEventLogList pUiEventLogList = m_uieventlist[i] as UIEventLogList;
                    NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                }
                if (StringData.IsHighQuality())
                {
                    m_LabelRecentEventCount.text = string.Empty;
                }
                else
                {
                    m_LabelRecentEventCount.text = string.Empty;
                }
                
            }
            else
            {
                if (StringData.IsHighQuality() == false)
                {
                    if (nRecvedEventCount > 40)
                    {
                        nRecvedEventCount = 40;
                        m_LabelRecentEventCount.text = StringData.GetStringData(StringData.FCNGUISchedule_16, nRecvedEventCount.ToString());
                    }
                    else
                    {
                        m_LabelRecentEventCount.text = StringData.GetStringData(StringData.FCNGUISchedule_17, nRecvedEventCount.ToString());
                    }
                }
                else
                {
                    m_LabelRecentEventCount.text = StringData.GetStringData(StringData.FCNGUISchedule_17, nRecvedEventCount.ToString());
                }

                int nWillDeleteUIEventList = nCreatedUIEventList - nRecvedEventCount;
                int nWillCreateUIEventList = -nWillDeleteUIEventList;

                if (nWillDeleteUIEventList > 0)
                {
                    nCreatedUIEventList = m_uieventlist.Count;
                    nWillDeleteUIEventList = nCreatedUIEventList - nRecvedEventCount;

                    //기존 만들어져 있는 EventLog UI
                    for (int nAddCnt = 0; nAddCnt < nCreatedUIEventList; nAddCnt++)
                    {
                        if (nAddCnt < nRecvedEventCount)
                        {
                            Event pEvent = pList[nAddCnt] as Event;
                            UIEventLogList pUiEventLogList = m_uieventlist[nAddCnt] as UIEventLogList;
                            if (EventLogPopUpActive)
                            {
                                NGUITools.SetActive(pUiEventLogList.m_pSelf, true);
                            }
                            else
                            {
                                NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                            }
                            CreateEvent(ref pUiEventLogList, ref pEvent);
                        }
                        else
                        {
                            if (pList.Count >= nAddCnt)
                                Debug.Log("nAddCnt : " + nAddCnt);

                            UIEventLogList pUiEventLogList = m_uieventlist[nAddCnt] as UIEventLogList;
                            NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                        }
                    }
                    //현재 만들어진 EventLog UI 사이즈
                    int nUIEventListCount = m_uieventlist.Count;
                    for (int nDeleteCnt = nRecvedEventCount; nDeleteCnt < nCreatedUIEventList; nDeleteCnt++)
                    {
                        UIEventLogList pUiEventLogList = m_uieventlist[nDeleteCnt] as UIEventLogList;
                        NGUITools.SetActive(pUiEventLogList.m_uiData.gameObject, false);
                        NGUITools.SetActive(pUiEventLogList.m_uiData.m_btnEventInfo.gameObject, false);
                        UIEventListener.Get(pUiEventLogList.m_uiData.m_btnEventInfo.gameObject).onClick -= this.OnClick_EventDetailInfo;
                        NGUITools.DestroyImmediate(pUiEventLogList.m_pSelf);
                    }

                    m_uieventlist.RemoveRange(nRecvedEventCount, nWillDeleteUIEventList);
                    Debug.Log("nRecvedEventCount : " + nRecvedEventCount);
                }
                else if (nWillCreateUIEventList > 0)
                {
                    // Here the template is switched on once for the whole grow step and hidden
                    // again after the rebuild.
                    NGUITools.SetActive(m_objEventSlotTemplate.gameObject, true);
                    //prefab으로 만들어진 UIEventLog 갯수만큼 Event UI를 만들어준다.
                    for (int nAddCnt = 0; nAddCnt < nCreatedUIEventList + nWillCreateUIEventList; nAddCnt++)
                    {
                        if (nAddCnt < nCreatedUIEventList)
                        {
                            Event pEvent = pList[nAddCnt] as Event;
                            UIEventLogList pUiEventLogList = m_uieventlist[nAddCnt] as UIEventLogList;

                            if (EventLogPopUpActive)
                            {
                                NGUITools.SetActive(pUiEventLogList.m_pSelf, true);
                            }
                            else
                            {
                                NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                            }
                            CreateEvent(ref pUiEventLogList, ref pEvent);
                        }
                        else
                        {
                            Event pEvent = pList[nAddCnt] as Event;
                            UIEventLogList pUiEventLogList = new UIEventLogList(m_pEventLogGrid.gameObject, m_objEventSlotTemplate);
                            if (EventLogPopUpActive)
                            {
                                NGUITools.SetActive(pUiEventLogList.m_pSelf, true);
                            }
                            else
                            {
                                NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                            }
                            CreateEvent(ref pUiEventLogList, ref pEvent);
                            m_uieventlist.Add(pUiEventLogList);
                            UIEventListener.Get(pUiEventLogList.m_uiData.m_btnEventInfo.gameObject).onClick += this.OnClick_EventDetailInfo;
                        }
                    }
                }
                else
                {
                    for (int nAddCnt = 0; nAddCnt < nCreatedUIEventList; nAddCnt++)
                    {
                        Event pEvent = pList[nAddCnt] as Event;
                        UIEventLogList pUiEventLogList = m_uieventlist[nAddCnt] as UIEventLogList;
                        if (EventLogPopUpActive)
                        {
                            NGUITools.SetActive(pUiEventLogList.m_pSelf, true);
                        }
                        else
                        {
                            NGUITools.SetActive(pUiEventLogList.m_pSelf, false);
                        }
                        CreateEvent(ref pUiEventLogList, ref pEvent);
                    }
                }
                m_pEventScrollBar.scrollValue = 0f;
                NGUITools.SetActive(this.m_objEventSlotTemplate.gameObject, false);
                this.m_pEventLogGrid.repositionNow = true;
                ButtonVisibleSetting();
            }
        }
    }
    /// <summary>
    /// Hides only the data child of each row; the rows stay in the pool and m_uieventlist keeps its
    /// count.
    /// </summary>
    void RemoveAllEventLog()
    {        
        int nCreatedUIEventList = m_uieventlist.Count;
        for (int nDeleteCnt = 0; nDeleteCnt < nCreatedUIEventList; nDeleteCnt++)
        {
            UIEventLogList pUiEventLogList = m_uieventlist[nDeleteCnt] as UIEventLogList;  
            NGUITools.SetActive(pUiEventLogList.m_uiData.gameObject, false);
        }        
    }
    /// <summary>
    /// Builds one slot for the given place slot and, when it fits, hides that place from the list.
    /// It returns without a slot during tutorial step 7, when a sleep slot already leads the list,
    /// or when TimeSetting reports over time; the last two cases show a message and set
    /// m_flagBedSchedule. When pList is null the manager's list is read, so status labels still
    /// apply.
    /// </summary>
    void CreateSchedule(GameObject _obj, ArrayList pList = null) // 장소를 선택하면 UI가 나오는 부분입니다.
    {
        if (SingleTon.MyChar.TutorialStep == 7)
        {
            return;
        }
        if( pList == null )
			pList = SingleTon.Brother.m_ScheduleMgr.GetList();

        NGUITools.SetActive(m_objScheduleSlotTemplate.gameObject, true);
        NGUITools.SetActive(m_objScheduleSlotTemplate.gameObject, false);

        // 잠을 30일치를 넣을 수가 없어서 잠 클릭 후 다른 장소를 더 넣지 못하게함.
        if (SingleTon.Brother.m_BrotherInfo.m_wLevel >= 5)
        {
            if (m_uischedulelist.Count != 0)
            {
                // Place slot 0 is the sleep slot when the brother is level 5 or more and its
                // template exists, so a first slot with the same name means sleep leads the list.
                // The message gets (1980 - 540) / 60 = 24 as its argument with schedule extension,
                // or (1260 - 540) / 60 = 12 without.
                if ((((GameObject)m_uischedulelist[0].gameObject).name) == (((GameObject)m_uiplacelist[0].gameObject).name))
                {
                    int nCalcTime = 0;
                    if (GlobalData.g_flagScheduleExtension == true)
                    {
                        nCalcTime = 1980;
                    }
                    else
                    {
                        nCalcTime = 1260;
                    }
                    string szcalctime = ((nCalcTime - 540) / 60).ToString();
                    string aa = StringData.GetStringData(StringData.UISchedule_39, szcalctime.ToString());
                    SingleTon.MyChar.OnPopupMessage(aa);
                    m_flagBedSchedule = true;
                    return;
                }
            }
        }

        ScheduleTemplate pScheduleTemplate;
        // Sleep is named 0 in the UI but its template id is 51.
        int nParentName = int.Parse((_obj).name);
        if ((_obj).name == "0") // 수면은 UI상에서 번호가 0
            nParentName = 51;
        pScheduleTemplate = GlobalData.GetScheduleTemplate((ushort)nParentName);

        // TimeSetting advances m_wScheduleTime only when the slot fits; on over time it returns an
        // empty string and leaves the clock alone.
        string _starttime = TimeSetting((ushort)(pScheduleTemplate.m_wMinute), eTimeType.Add, pScheduleTemplate);
        FCNGUIBase pFCNGUISchedule = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
        if (pFCNGUISchedule != null && pFCNGUISchedule.active == true)
        {
            // The over-time check runs only while the schedule UI is active; otherwise the slot is
            // still built, with an empty time text.
            if (m_flagOverTime)
            {
                int nCalcTime = 0;
                if (GlobalData.g_flagScheduleExtension == true)
                {
                    nCalcTime = 1980;
                }
                else
                {
                    nCalcTime = 1260;
                }
                string szcalctime = ((nCalcTime - 540) / 60).ToString();
                string aa = StringData.GetStringData(StringData.UISchedule_39, szcalctime.ToString());
                SingleTon.MyChar.OnPopupMessage(aa);
                m_flagBedSchedule = true;
                return;
            }
        }
        // The number is raised before the slot is built, so the first slot of an empty list shows
        // 1.
        m_nScheduleCount++;
        UIScheduleList ScheduleSlot = new UIScheduleList(m_pScheduleListGrid.gameObject, m_objScheduleSlotTemplate);
        ScheduleSlot.m_pSelf.name = (_obj).name;
        // Below level 9 every place slot with this name is hidden. From level 9 the slot is found
        // by index, which equals its name because the sleep slot sits at index 0 and ids 1 up to
        // the level follow in order.
        if (SingleTon.Brother.m_BrotherInfo.m_wLevel < 9)
        {
            for (int i = 0; i < m_uiplacelist.Count; i++)
            {

                if (((GameObject)m_uiplacelist[i]).name == ScheduleSlot.m_pSelf.name)
                {
                    NGUITools.SetActive(m_uiplacelist[i].gameObject, false);
                }
            }
        }
        else
        {
            NGUITools.SetActive(m_uiplacelist[int.Parse((_obj).name)].gameObject, false);
        }
        // The slot shows the running number, the template name and the time range from
        // TimeSetting.
        ScheduleSlot.SetUIData(pScheduleTemplate.m_bType, pScheduleTemplate.m_wRefID, m_nScheduleCount.ToString(), pScheduleTemplate.m_szName, _starttime);
        ScheduleSlot.m_uiData.m_labelButtonText.text = StringData.GetStringData(StringData.UIBrotherDisplay_12);
        m_uischedulelist.Add(ScheduleSlot.m_pSelf);
        if (nParentName == 51)
            m_flagSelectSleepingSchedule = true;

        NGUITools.SetActive(m_pBackGroundInfoText.gameObject, false);
        NGUITools.SetActive(ScheduleSlot.m_uiData.m_pCancleButton.gameObject, true);
        NGUITools.SetActive(ScheduleSlot.m_uiData.m_pCompleteImg.gameObject, false);

        // Outside the tutorial a click on the slot opens place info, and its cancel button works
        // only while the brother is idle.
        if (!SingleTon.MyChar.m_flagTutorialMode)
        {
            // UI에서 Drag하면 Click Callback도 같이 불려서 드래그를 하는 경우에는 Drag만 처리하도록 Drag Callback을 사용하지 않는다.
            UIEventListener.Get(ScheduleSlot.m_pSelf.gameObject).onClick += this.OnClick_PlaceListInfo;

            if (SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
                UIEventListener.Get(ScheduleSlot.m_uiData.m_pCancleButton.gameObject).onClick += this.OnClick_ScheduleCancleButton;
        }

        // For each stored schedule of this template, the status adjusts the cancel button: status
        // 0 while busy and status 1 show a text and drop the cancel handler, and status 2 while
        // busy swaps the button for the complete image. Removing a handler that was never added
        // does nothing.
        if (pList != null)
        {
            for (int i = 0; i < pList.Count; i++)
            {
                if (((Schedule)(pList[i])).m_wScheduleID == nParentName)
                {
                    switch (((Schedule)(pList[i])).m_bStatus) // 0 : BeforeStarting 1: currentrunning, 2 : beforeCompleting 3 : 완료후, 4 : Error, 5:예약중
                    {
                        case 0:
                            if (SingleTon.Brother.m_BrotherInfo.m_wStatus != 0)
                            {
                                ScheduleSlot.m_uiData.m_labelButtonText.text = StringData.GetStringData(StringData.FCNGUISchedule_19);
                                UIEventListener.Get(ScheduleSlot.m_uiData.m_pCancleButton.gameObject).onClick -= this.OnClick_ScheduleCancleButton;
                            }
                            else
                                ScheduleSlot.m_uiData.m_labelButtonText.text = StringData.GetStringData(StringData.UIBrotherDisplay_12);
                            break;
                        case 1:
                            ScheduleSlot.m_uiData.m_labelButtonText.text = StringData.GetStringData(StringData.FCNGUISchedule_20);
                            UIEventListener.Get(ScheduleSlot.m_uiData.m_pCancleButton.gameObject).onClick -= this.OnClick_ScheduleCancleButton;
                            break;
                        case 2:
                            if (SingleTon.Brother.m_BrotherInfo.m_wStatus != 0)
                            {
                                UIEventListener.Get(ScheduleSlot.m_uiData.m_pCancleButton.gameObject).onClick -= this.OnClick_ScheduleCancleButton;
                                NGUITools.SetActive(ScheduleSlot.m_uiData.m_pCancleButton.gameObject, false);
                                NGUITools.SetActive(ScheduleSlot.m_uiData.m_pCompleteImg.gameObject, true);
                            }
                            else
                                ScheduleSlot.m_uiData.m_labelButtonText.text = StringData.GetStringData(StringData.UIBrotherDisplay_12);
                            break;
                    }
                }
            }
        }
        this.m_pScheduleListGrid.repositionNow = true;
        this.m_pPlaceListGrid.repositionNow = true;
        ButtonVisibleSetting();
    }
    /// <summary>
    /// Removes slots from the last to the first. ReflashSchedule after each removal rebuilds the
    /// rest, so after the last removal the clock is back at 540 with no slots. The course id is
    /// cleared and the empty-list hint is shown again.
    /// </summary>
    public void RemoveAllSchedule() // 장소 추가 리스트를 모조리 초기화
    {
        int count = m_uischedulelist.Count - 1;
        for (int i = count; i >= 0; i--)
        {
            RemoveSchedule(m_uischedulelist[i].gameObject);
            ReflashSchedule();

            this.m_pScheduleListGrid.repositionNow = true;
        }

        m_uischedulelist.Clear();
        szCourseID = string.Empty;
        ButtonVisibleSetting();
        NGUITools.SetActive(m_pBackGroundInfoText.gameObject, true);   
    }
    /// <summary>
    /// Keeps the current slot objects, removes them all, resets the clock to 540 and recreates them
    /// in the same order, so times and numbers are recomputed from 09:00 and 1. Slots of 60, 120
    /// and 30 minutes come out as 09:00 ~ 10:00, 10:00 ~ 12:00 and 12:00 ~ 12:30.
    /// </summary>
    public void ReflashSchedule() // 장소 추가 리스트를 초기화하고 다시 세팅, ScheduleSlot에 대한 리로딩이 목표
    {
        int count = m_uischedulelist.Count - 1;
        GameObject[] m_objTemp = new GameObject[m_uischedulelist.Count];

        for (int i = count; i >= 0; i--)
        {
            // The kept objects can still be read by name after RemoveSchedule, because
            // GameObject.Destroy only takes effect at the end of the frame.
            m_objTemp[i] = m_uischedulelist[i].gameObject;
            RemoveSchedule(m_uischedulelist[i].gameObject);
            

        }
        m_uischedulelist.Clear();
        m_wScheduleTime = 540;

        for (int count2 = 0; count2 <= count; count2++)
        {
            CreateSchedule(m_objTemp[count2], null);
        }
    }
    /// <summary>
    /// Undoes one slot: clears the course id, clears the sleep flag for a slot named 0, shows the
    /// matching place slot again, then destroys the slot and drops it from the list.
    /// </summary>
    void RemoveSchedule(GameObject pObject)
    {
        string szTemp = pObject.name;
        int _temp = int.Parse(szTemp);
        szCourseID = string.Empty;
        if (_temp == 0) // UI에서는 수면 스케줄을 0으로 넣어줌
        {
            _temp = 51;
            m_flagSelectSleepingSchedule = false;
        }
        FCNGUIBase pFCNGUISchedule = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
        for (int i = 0; i < m_uiplacelist.Count; i++)
        {
            // A place slot is only shown again while the schedule screen and the place grid are
            // active; otherwise it stays hidden until CreatePlaceList rebuilds the list.
            if (((GameObject)m_uiplacelist[i]).name == pObject.name && pFCNGUISchedule != null && pFCNGUISchedule.active == true && m_pPlaceListGrid.active == true)
            {
                NGUITools.SetActive(m_uiplacelist[i].gameObject, true);
            }
        }

        NGUITools.SetActive(pObject, false);
        GameObject.Destroy(pObject);

        m_uischedulelist.Remove(pObject);
        if (m_uischedulelist.Count == 0)
        {
            NGUITools.SetActive(m_pBackGroundInfoText.gameObject, true); // "선택 된 일정이 없습니다. \n아래 장소를 선택해 주세요."세팅을 해준다.
        }
        // Kept in step with the increment in CreateSchedule, so rebuilds number the slots from 1.
        m_nScheduleCount--;
        m_pPlaceListGrid.repositionNow = true;
        m_pScheduleListGrid.repositionNow = true;

        // When the schedule scroll bar is not fully opaque, its value goes back to 0.
        if (m_pScheduleScrollBar.alpha != 1f)
            m_pScheduleScrollBar.scrollValue = 0f;
    }
    /// <summary>
    /// Rebuilds the temporary schedule manager from the slot list in display order, mapping slot
    /// name 0 to template 51. It runs after a course fills the slots and before the no-course
    /// request in OnClick_LastOKButton.
    /// </summary>
    void ScheduleSetting()
    {
        SingleTon.Brother.m_TempScheduleMgr.RemoveAll();
        for (int i = 0; i < m_uischedulelist.Count; i++)
        {
            // UI에서 직접 추가
            Schedule pSchedule = new Schedule();

            // 잠에 대한 처리.
            int parentName = int.Parse((m_uischedulelist[i].gameObject).name);
            if (parentName == 0)
                parentName = 51;

            ScheduleTemplate pST = GlobalData.GetScheduleTemplate((ushort)parentName);
            pSchedule.m_dwID = pST.m_wRefID;
            pSchedule.m_wScheduleID = pST.m_wRefID;
            pSchedule.m_bStatus = 0;
            // Remaining time is the template duration in seconds, so 120 minutes gives 7200.
            pSchedule.m_wRemainSecond = (ushort)(pST.m_wMinute * 60);
            pSchedule.m_wYear = 0;
            pSchedule.m_wMonth = 0;
            pSchedule.m_wDay = 0;
            pSchedule.m_wHour = 0;
            pSchedule.m_wMinute = 0;
            pSchedule.m_wSecond = 0;
            pSchedule.SetScheduleTemplate(pST);
            SingleTon.Brother.m_TempScheduleMgr.AddSchedule(pSchedule);
        }
    }
    /// <summary>
    /// Rebuilds the place slots by brother level, each named by its template id. From level 5 the
    /// sleep slot comes first, named 0. Below level 9 ids 1 to 8 are offered, with 1 needing level
    /// 5, 3 level 6, 4 level 7 and 5 level 8, so a level 4 brother sees 2, 6, 7 and 8; from level 9
    /// ids 1 up to the level are offered.
    /// </summary>
    public void CreatePlaceList()
    {
        PlaceListAllClear();

        NGUITools.SetActive(m_objPlaceSlotTemplate.gameObject, true);

        if (SingleTon.Brother.m_BrotherInfo.m_wLevel >= 5)
        {
            ScheduleTemplate pScheduleTemplate = GlobalData.GetScheduleTemplate(51);
            if (pScheduleTemplate != null)
            {
                UIPlaceList PlaceSlot = new UIPlaceList(m_pPlaceListGrid.gameObject, m_objPlaceSlotTemplate);
                PlaceSlot.SetUIData(pScheduleTemplate.m_bType, pScheduleTemplate.m_wRefID, pScheduleTemplate.m_szTexture, pScheduleTemplate.m_szName, string.Empty, StringData.GetStringData(StringData.UIShop_6));
                UIEventListener.Get(PlaceSlot.m_uiData.m_pSelectButton.gameObject).onClick += this.OnClick_ScheduleSelectButton;
                PlaceSlot.m_pSelf.name = "0";
                UIEventListener.Get(PlaceSlot.m_pSelf.gameObject).onClick += this.OnClick_PlaceListInfo;
                m_uiplacelist.Add(PlaceSlot.m_pSelf);
            }
        }
        if (SingleTon.Brother.m_BrotherInfo.m_wLevel < 9)
        {
            for (ushort testcount = 1; testcount <= 8; testcount++) // 처음에 가지고 있는 스케줄
            {
                if (testcount == 1 && SingleTon.Brother.m_BrotherInfo.m_wLevel < 5)
                    continue;

                if (testcount == 3 && SingleTon.Brother.m_BrotherInfo.m_wLevel < 6)
                    continue;
                if (testcount == 4 && SingleTon.Brother.m_BrotherInfo.m_wLevel < 7)
                    continue;
                if (testcount == 5 && SingleTon.Brother.m_BrotherInfo.m_wLevel < 8) 
                    continue;

                ScheduleTemplate pST = GlobalData.GetScheduleTemplate(testcount);
                UIPlaceList PlaceSlot = new UIPlaceList(m_pPlaceListGrid.gameObject, m_objPlaceSlotTemplate);

                ushort wMapCount = 1;
                string szSpotName = StringData.GetStringData(StringData.UIAreaInfo_26);
                string aa = StringData.GetStringData(StringData.PositiveEffect_2, pST.m_wMinute.ToString());

                PlaceSlot.SetUIData(pST.m_bType, pST.m_wRefID, pST.m_szTexture, pST.m_szName, szSpotName, aa);
                PlaceSlot.m_pSelf.name = pST.m_wRefID.ToString();

                // In tutorial mode only id 2 gets a select handler, and only while the tutorial is
                // at step 0, where its button also blinks; other slots get no handlers. The sleep
                // slot above is bound regardless.
                if (SingleTon.MyChar.m_flagTutorialMode)
                {
                    if (testcount == 2) // 튜토리얼 중에는 이 장소만 선택할 수 있다.
                    {
                        if (m_bScheduleTutorialStep == 0)
                        {
                            UIEventListener.Get(PlaceSlot.m_uiData.m_pSelectButton.gameObject).onClick += this.OnClick_ScheduleSelectButton;
                            m_ImageButtonState.ButtonState(PlaceSlot.m_uiData.m_pSelectButton.gameObject, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);

                        }
                    }
                }
                else
                {
                    UIEventListener.Get(PlaceSlot.m_uiData.m_pSelectButton.gameObject).onClick += this.OnClick_ScheduleSelectButton;
                    UIEventListener.Get(PlaceSlot.m_pSelf.gameObject).onClick += this.OnClick_PlaceListInfo;
                }
                m_uiplacelist.Add(PlaceSlot.m_pSelf);
            }
        }
        else
        {
            for (ushort testcount = 1; testcount <= SingleTon.Brother.m_BrotherInfo.m_wLevel; testcount++)
            {
                ScheduleTemplate pST = GlobalData.GetScheduleTemplate(testcount);
                UIPlaceList PlaceSlot = new UIPlaceList(m_pPlaceListGrid.gameObject, m_objPlaceSlotTemplate);

                // Area number by tens: ids 1 to 10 give 1, 11 to 20 give 2, and so on up to 41 to
                // 50 giving 5; higher ids keep 0.
                ushort wMapCount = 0;
                if (testcount <= 10)
                    wMapCount = 1;
                else if (testcount <= 20)
                    wMapCount = 2;
                else if (testcount <= 30)
                    wMapCount = 3;
                else if (testcount <= 40)
                    wMapCount = 4;
                else if (testcount <= 50)
                    wMapCount = 5;

                string szSpotName = StringData.GetStringData(StringData.UISchedule_37, wMapCount.ToString());
                string aa = StringData.GetStringData(StringData.PositiveEffect_2, pST.m_wMinute.ToString());
                PlaceSlot.SetUIData(pST.m_bType, pST.m_wRefID, pST.m_szTexture, pST.m_szName, szSpotName, aa);

                UIEventListener.Get(PlaceSlot.m_uiData.m_pSelectButton.gameObject).onClick += this.OnClick_ScheduleSelectButton;
                PlaceSlot.m_pSelf.name = pST.m_wRefID.ToString();
                UIEventListener.Get(PlaceSlot.m_pSelf.gameObject).onClick += this.OnClick_PlaceListInfo;

                m_uiplacelist.Add(PlaceSlot.m_pSelf);
            }
        }
        NGUITools.SetActive(m_objPlaceSlotTemplate.gameObject, false);
        this.m_pEventScrollBar.scrollValue = 0f;
        this.m_pPlaceListGrid.repositionNow = true;
    }
    /// <summary>
    /// Destroys every place slot and empties the list; the template is switched on only for this
    /// pass.
    /// </summary>
    public void PlaceListAllClear()
    {
        NGUITools.SetActive(m_objPlaceSlotTemplate.gameObject, true);
        for (int i = 0; i < m_uiplacelist.Count; i++)
        {
            GameObject.Destroy(m_uiplacelist[i].gameObject);
        }
        m_uiplacelist.Clear();
        NGUITools.SetActive(m_objPlaceSlotTemplate.gameObject, false);
        this.m_pEventScrollBar.scrollValue = 0f;
        this.m_pPlaceListGrid.repositionNow = true;
    }
    /// <summary>
    /// Hides each place that already has a slot with the same name, so the list does not offer it
    /// again.
    /// </summary>
    public void PlaceListPopUp()
    {
        m_pPopupTitleTxt.text = StringData.GetStringData(StringData.UISchedule_0);
        if (m_uiplacelist != null)
        {
            if (m_uischedulelist.Count > 0)
            {
                for (int i = 0; i <= m_uiplacelist.Count - 1; i++)
                {
                    for (int j = 0; j <= m_uischedulelist.Count - 1; j++)
                    {
                        if (((GameObject)m_uischedulelist[j]).name == ((GameObject)m_uiplacelist[i]).name)
                        {
                            NGUITools.SetActive(m_uiplacelist[i].gameObject, false);
                        }
                    }
                }
            }
        }
        NGUITools.SetActive(m_objPlaceSlotTemplate, false);
        this.m_pPlaceListGrid.repositionNow = true;
    }
    void CourseListPopup()
    {
        SetCoursePopUp(0);
    }
    void EventLogButtonPopUp()
    {
        m_pPopupTitleTxt.text = StringData.GetStringData(StringData.UISchedule_45);
        CreateEventListIEnumerator();
    }
    /// <summary>
    /// Destroys the course slots from the back and clears the template list with them; nothing
    /// happens when there are no slots.
    /// </summary>
    void CourseListReset()
    {
        int count = m_uicourselist.Count;
        if (m_uicourselist.Count > 0)
        {
            for (int i = count - 1; i >= 0; i--)
            {
                NGUITools.SetActive(m_uicourselist[i].gameObject, false);
                GameObject.Destroy(m_uicourselist[i].gameObject);
            }

            m_uicourselist.Clear();
            m_pCourseSchedule.Clear();
            this.m_pCourseListGrid.repositionNow = true;
        }
    }
    /// <summary>
    /// Lists course templates whose level is below the brother's level, strictly, so a level 10
    /// course appears from level 11, and whose difficulty matches. Each slot is named by its course
    /// id, which OnClick_CourseSelectButton reads from the select button's parent.
    /// </summary>
    void SetCoursePopUp(int nCourseDifficulty)
    {
        CourseListReset();
        NGUITools.SetActive(this.m_objCourseSlotTemplate.gameObject, true);
        ArrayList List = null;

        // The full template list is scanned each time; matches go into m_pCourseSchedule, which
        // CourseListReset emptied just before.
        List = GlobalData.g_CourseTemplateMgr.GetList();
        for( int i = 0 ; i < List.Count ; ++i )
        {
            CourseTemplate pCourseTemplate = (CourseTemplate)List[i];
            if(pCourseTemplate.m_wLevel < SingleTon.m_Brother.m_BrotherInfo.m_wLevel && 
                pCourseTemplate.m_bCourseDifficulty == (byte)nCourseDifficulty )
            {
                CourseSchedule addSchedule = new CourseSchedule();
                addSchedule.m_pCourseTemplate = pCourseTemplate;
                m_pCourseSchedule.Add(addSchedule);
            }
        }
        
        for (int i = 0; i < m_pCourseSchedule.Count; i++)
        {
            CourseTemplate pCourseTemplate = m_pCourseSchedule[i].m_pCourseTemplate;
            if (pCourseTemplate != null)
            {
                UICourseList CourseSlot = new UICourseList(m_pCourseListGrid.gameObject, m_objCourseSlotTemplate);
                CourseSlot.m_pSelf.gameObject.name = pCourseTemplate.m_wRefID.ToString();

                string szIconImage = string.Empty; 

                switch (pCourseTemplate.m_bRewardType)
                {
                    case 1: //  경험치
                        szIconImage = "Icon_What_001";
                        break;

                    case 2: // 돈
                        szIconImage = "Icon_What_002";
                        break;

                    case 4: // 아이템
                        if (pCourseTemplate.m_bCourseDifficulty == 0)
                            szIconImage = "Icon_Potion_1001";
                        else
                            szIconImage = "Icon_RandomPresent";
                        break;
                    default:
                        szIconImage = "Icon_RandomPresent";
                        break;
                }
                CourseSlot.SetUIData(m_pCourseSchedule[i].m_pCourseTemplate.m_szName, szIconImage);
                UIEventListener.Get(CourseSlot.m_uiData.m_pSelectButton.gameObject).onClick += this.OnClick_CourseSelectButton;
                m_uicourselist.Add(CourseSlot.m_pSelf.gameObject);
            }
        }
        NGUITools.SetActive(m_objCourseSlotTemplate.gameObject, false);
        this.m_pCourseScrollBar.scrollValue = 0f;
        m_pCourseListGrid.repositionNow = true;
    }
    /// <summary>
    /// Computes a slot's time range from the running clock in minutes. Add starts at
    /// m_wScheduleTime and ends wMin later: 540 plus 120 gives 09:00 ~ 11:00 and moves the clock to
    /// 660. A failure sets m_flagOverTime and returns an empty string without moving the clock.
    /// </summary>
    string TimeSetting(ushort wMin, eTimeType eTT, ScheduleTemplate _scheduletemplate) // 타임 세팅 이걸 살려야 장소마다 시간이 있는게 보임
    {
        string _starttime = string.Empty;
        ushort wScheduleMinTime = 0;
        ushort wScheduleMaxTime = 0;
        int nCalcTime = 0;
        if (GlobalData.g_flagScheduleExtension == true)
        {
            nCalcTime = 1980;
        }
        else
        {
            nCalcTime = 1260;
        }
        switch (eTT)
        {
            case eTimeType.Add:
                {
                    wScheduleMinTime = m_wScheduleTime;
                    wScheduleMaxTime = (ushort)(wScheduleMinTime + wMin);
                    if (_scheduletemplate.m_bType == 2) // 자기 자신(수면)일 경우에 
                    {
                        // A sleep template fits only as the first slot, when the clock is still at
                        // 540, and then shows 09:00 ~ 09:00 and leaves the clock at 540.
                        if (wScheduleMinTime != 540) // 일정전체시간이 9시간이 아니었을 경우
                        {
                            m_flagOverTime = true;
                            return string.Empty;
                        }
                        else
                        {
                            wScheduleMaxTime = 540;
                            m_flagOverTime = false;
                        }
                    }
                    else
                    {
                        // Ending exactly at the limit still fits: without extension a slot ending
                        // at 1260 (21:00) is accepted and one ending at 1261 is refused; with
                        // extension the limit is 1980.
                        if (wScheduleMaxTime > nCalcTime) // 그 외의 경우 일정을 추가했을 때 최대 시간이 넘어가지 않도록 설정
                        {
                            m_flagOverTime = true;
                            return string.Empty;
                        }
                        // The flag is cleared on every successful Add, sleep included.
                        m_flagOverTime = false;
                    }
                    break;
                }
            case eTimeType.Remove:
                {
                    wScheduleMinTime = (ushort)(m_wScheduleTime - wMin);
                    wScheduleMaxTime = m_wScheduleTime;
                    break;
                }
        }

        // Hours of 24 or more wrap once: 1500 minutes gives 25 and shows 01:00, and the largest
        // end, 1980, gives 33 and shows 09:00.
        int nMinHour = wScheduleMinTime / 60; // 시간
        if (nMinHour >= 24)
            nMinHour = nMinHour - 24;
        int nMinMin = wScheduleMinTime % 60; // 분

        int nMaxHour = wScheduleMaxTime / 60;
        if (nMaxHour >= 24)
            nMaxHour = nMaxHour - 24;
        int nMaxMin = wScheduleMaxTime % 60;

        string sztMinHour = nMinHour.ToString();
        string sztMinMin = nMinMin.ToString();
        string sztMaxHour = nMaxHour.ToString();
        string sztMaxMin = nMaxMin.ToString();
        _starttime = TimeAdd(sztMinHour, sztMinMin, sztMaxHour, sztMaxMin);
        // The clock moves to the end time, so the next Add starts where this slot ends.
        m_wScheduleTime = wScheduleMaxTime;
        return _starttime;
    }
    /// <summary>
    /// Pads each part to two digits and joins them as start ~ end, so 9, 0, 11, 30 gives 09:00 ~
    /// 11:30.
    /// </summary>
    string TimeAdd(string _szStartHour, string _szStartMin, string _szEndHour, string _szEndMin) // 24시를 00시로 표기 안하고 24시로 표기하던게 바뀌었다.
    {
        string szReturnTme = string.Empty;
        if (_szStartHour.Length == 1)
        {
            _szStartHour = "0" + _szStartHour;
        }
        if (_szStartMin.Length == 1)
        {
            _szStartMin = "0" + _szStartMin;
        }
        if (_szEndHour.Length == 1)
        {
            _szEndHour = "0" + _szEndHour;
        }
        if (_szEndMin.Length == 1)
        {
            _szEndMin = "0" + _szEndMin;
        }
        szReturnTme = _szStartHour + ":" + _szStartMin + " ~ " + _szEndHour + ":" + _szEndMin;
        return szReturnTme;
    }
    /// <summary>
    /// Checks only the first hidden course: the brother must reach its level and the double heart
    /// effect must be on for the player character or for the brother. With no hidden course the
    /// result is false.
    /// </summary>
    private bool IsPossibleHiddenCourse()
    {
        if (GlobalData.g_CourseTemplateMgr._listHidden.Count != 0)
        {
            CourseTemplate addSchedule = GlobalData.g_CourseTemplateMgr._listHidden[0];
            bool pc1 = SingleTon.Brother.m_BrotherInfo.m_wLevel >= addSchedule.m_wLevel;

            bool bc1 = SingleTon.MyChar.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_DOUBLE_HEART);
            bool bc2 = SingleTon.Brother.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_DOUBLE_HEART);
            bool bc = bc1 || bc2;

            bool flag = bc && pc1;
            return flag;
        }
        else
            return false;
    }

    /// <summary>
    /// Runs each frame in tutorial step 6. Step 0 unbinds all main buttons, leaving only the place
    /// select handler from CreatePlaceList; step 1 leaves only Start bound and blinking; step 2
    /// blinks the last popup OK, whose own handler finalize does not touch.
    /// </summary>
    public void MissionTutorial()
    {
        if (m_bScheduleTutorialStep == 0)
        {
            ButtonAllBlock();
        }
        else if (m_bScheduleTutorialStep == 1)
        {
           m_ImageButtonState.ButtonState(m_pStartButton.gameObject, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
            ButtonAllBlock(m_pStartButton.gameObject);
        }
        else if (m_bScheduleTutorialStep == 2)
        {
            m_ImageButtonState.ButtonState(m_pLastPopupOKButton.gameObject, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
            ButtonAllBlock();
        }

        // 임시
        if (SingleTon.MyChar.TutorialStep == 7)
        {
            ButtonAllBlock();
        }
    }

    /// <summary>
    /// finalize followed by one += leaves the kept button with a single registration, even though
    /// this runs every frame.
    /// </summary>
    public void ButtonAllBlock(GameObject _Btn = null)
    {
        finalize();
        if (_Btn != null)
        {
            UIEventListener.Get(_Btn.gameObject).onClick += this.OnClick_Button;
        }
    }
    /// <summary>
    /// Removes one OnClick_Button registration from each main button; a button with none left stays
    /// unbound until AddOnClick_Button or ButtonAllBlock adds one.
    /// </summary>
    public void finalize()
    {
        UIEventListener.Get(m_pPlaceListButton.gameObject).onClick -= this.OnClick_Button;
        UIEventListener.Get(m_pEventLogButton.gameObject).onClick -= this.OnClick_Button;
        UIEventListener.Get(m_pPopupCloseButton.gameObject).onClick -= this.OnClick_Button;
        UIEventListener.Get(m_pCourseButton.gameObject).onClick -= this.OnClick_Button;
        UIEventListener.Get(m_pStartButton.gameObject).onClick -= this.OnClick_Button;
        UIEventListener.Get(m_pAllCancleButton.gameObject).onClick -= this.OnClick_Button;
        UIEventListener.Get(m_pHiddenCourseButton.gameObject).onClick -= this.OnClick_Button;
    }

    /// <summary>
    /// Fills the place info popup from the place and place-NPC templates. The area number is the
    /// low level divided by ten plus one, so 25 gives 3; sleep (51) shows a fixed area text and a
    /// no-monster text instead.
    /// </summary>
    public void PlaceInfoSetting(ushort wRefID)
    {
        PlaceDataTemplate planceInfo = GlobalData.GetPlaceDataTemplate(wRefID);
        PlaceNpcTemplate placeNpcInfo = GlobalData.GetPlaceNpcTemplate(wRefID);

        m_LabelPlaceName.text = planceInfo.m_szName;
        m_LabelPlaceInfo.text = planceInfo.m_szDesc;

        {
            int level = planceInfo.m_wLowLevel/10+1;            
            if (wRefID == 51)
            {
                m_LabelPlaceArea.text = StringData.GetStringData(StringData.UISchedule_35);
            }
            else
            {
                m_LabelPlaceArea.text = StringData.GetStringData(StringData.UISchedule_37, level.ToString());
            }            
            // Play time in minutes splits into hours and minutes: 90 gives 1 and 30 for the
            // hour-and-minute text, while 120 gives 2 with minute 0 and uses the hours-only text.
            int hour = planceInfo.m_dwPlayTime / 60;
            int min = planceInfo.m_dwPlayTime % 60;
            if( min == 0 )
                m_LabelPlaceTime.text = StringData.GetStringData(StringData.PositiveEffect_1, hour.ToString());
            else
                m_LabelPlaceTime.text = StringData.GetStringData(StringData.RSTime_1, hour.ToString(), min.ToString());
        }

        if (wRefID != 51)
        {
            NpcTemplate npcInfo1 = GlobalData.GetNpcTemplate(placeNpcInfo.m_wNpcType1);
            NpcTemplate npcInfo2 = GlobalData.GetNpcTemplate(placeNpcInfo.m_wNpcType2);
            NpcTemplate npcInfo3 = GlobalData.GetNpcTemplate(placeNpcInfo.m_wNpcType3);
            NpcTemplate npcInfo4 = GlobalData.GetNpcTemplate(placeNpcInfo.m_wNpcType4);
            NpcTemplate npcInfo5 = GlobalData.GetNpcTemplate(placeNpcInfo.m_wNpcType5);

            StringBuilder builder = new StringBuilder();
            // All five NPC slots of the place are listed by name, comma separated.
            string Monster = builder.AppendFormat("{0}, {1}, {2}, {3}, {4}", npcInfo1.m_szName, npcInfo2.m_szName, npcInfo3.m_szName, npcInfo4.m_szName, npcInfo5.m_szName).ToString();

            m_LabelPlaceMonster.text = Monster;
        }
        else // 자는 거에 대해서는 아무런 몬스터가 없기 때문에 몬스터가 없다고 표시한다.
        {
            m_LabelPlaceMonster.text = StringData.GetStringData(StringData.StringManager_41);
        }

        m_SpritePlaceImg.spriteName = planceInfo.m_szTexture1;        
    }

    /* =============================================================
    *	Enum
    =============================================================*/
    enum eButtonScheduleButtonStatus
    {
        eBSBS_None,                 // 초기값. 혹은 NormalView 모드인데 일부 설정이 존재하지 않고 있는 중임
        eBSBS_HasScheduleNoDoing,   // 스케줄이 있으나 행동은 하지 않는 상태인 경우
        eBSBS_DoingSchedule,        // 스케줄이 있고 행동중인 상태인 경우
        eBSBS_NoSchedule,           // 스케줄이 없는 상태인 경우

    }
    public enum eScheduleState
    {
        eSS_None,
        eSS_PlaceList,
        eSS_EventLog,
        eSS_Course,
        eSS_HiddenCourse,
    }
    private enum eState
    {
        Hide,
        View,
    }
    private enum eTimeType
    {
        Add,
        Remove,
    }
}
