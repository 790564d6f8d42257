/*
 * Drives a three-tab NGUI screen for missions, revenge targets and survival rankings, keeping one
 * tab and one revenge sub-view visible at a time through the EVS and ERMS state values. Every
 * fixed button is wired to OnClick_Button, which compares the clicked object against each button
 * field and forwards to a handler. Handlers set action flags such as m_flagAttack; View_PopUp
 * reads those flags to build a confirmation popup, and OnClick_PopUpOkButton reads them again to
 * send the matching request through SingleTon.MyChar. Lists are rebuilt by destroying the previous
 * slots and cloning a template slot under a grid, and server replies arrive through public methods
 * such as SurvivalList, RevengeLogList, WantedList and GetWantedPage. The mission list is built by
 * a coroutine one mission per frame, and its scroll position is saved when the mission tab is left
 * and restored when the tab returns. In tutorial mode LateUpdate re-selects the first slot every
 * frame and leaves only one button clickable.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Extends the Awake and LateUpdate hooks inherited from FCNGUIBase. Awake also marks the object
/// DontDestroyOnLoad, so this instance, its slot lists and its saved scroll state survive scene
/// loads.
/// </summary>
public class FCNGUIMission : FCNGUIBase
{

	/// <summary>
	/// Selects the main tab. Assigning through the EVS property, not the field, is what saves or
	/// restores the mission list scroll position. View_PopUp and OnClick_PopUpOkButton switch on
	/// this value to pick the popup layout and the request that belong to the current tab.
	/// </summary>
	public enum eViewState {
		eVS_None = 0,
		eVS_MISSION,
		eVS_REVENGE,
		eVS_SURVIVAL,
		eVS_ATTACK
	}

	/// <summary>
	/// Backing field for EVS. Write it only through the property so the scroll save and restore
	/// side effects run.
	/// </summary>
	private FCNGUIMission.eViewState m_eVS;

	/// <summary>
	/// Selects the visible revenge sub-view. View_RevengeList, View_RevengeLogList and
	/// View_WantedList each return early when they are already in their own state. Code that must
	/// force a rebuild therefore resets this to eRMS_None first, as ViewRevenge and the bounty
	/// branch of OnClick_PopUpOkButton do.
	/// </summary>
	private enum eRevengeMenuState {
			eRMS_None = 0,
			eRMS_RevengeList,
			eRMS_RevengeLogList,
			eRMS_Wanted
	}

	private FCNGUIMission.eRevengeMenuState m_eRMS;

	//튜토리얼에 필요한 부분
	public byte m_bMissionTutorialStep;
	/// <summary>
	/// Added as a component in Awake. MissionTutorial uses it to make the one button the tutorial
	/// wants pressed blink. The byte above tracks tutorial progress inside the mission tab, and
	/// only while MyChar.TutorialStep is 2: the attack button moves it from 0 to 1, and the popup
	/// OK button moves it from 1 to 2.
	/// </summary>
	public FCNGUIImageButtonState m_ImageButtonState;

	//===메인화면

	//버튼 리스트

	public GameObject m_pMain_MissionButton; //미션버튼
	public GameObject m_pMain_MissionButtonSelected;

	public GameObject m_pMain_RevengeButton; //복수버튼
	public GameObject m_pMain_RevengeButtonSelected;

	public GameObject m_pMain_SurvivalButton; //서바이벌버튼
	public GameObject m_pMain_SurvivalButtonSelected;

	//패널 리스트
	public GameObject m_pMain_MissionPanel; //미션패널
	public GameObject m_pMain_RevengePanel; //복수패널
	public GameObject m_pMain_SurvivalPanel; //서바이벌패널

	//Revenge
	//탑버튼
	public GameObject m_pRevenge_TopRevengeListButton; //복수리스트 패널로 이동시킬 버튼
	public GameObject m_pRevenge_TopRevengeLogLisgButton; //복수로그리스트 패널로 이동시킬 버튼
	public GameObject m_pRevenge_TopRevengeWantedButton; //현상리스트 패널로 이동시킬 버튼

	//패널
	public GameObject m_pRevengeListPanel; //복수리스트
	public GameObject m_pRevengeLogListPanel; //복수로그리스트
	public GameObject m_pWantedListPanel; //현상리스트

	//팬,버튼,문구

	public UILabel m_LabelTopContent; //상단텍스트
	public UILabel m_LabelFrienListTitle;
	public UILabel m_LabelFrienListOkButton;
	public UILabel m_LabelFrienListNoButton;
	public UILabel m_LabelInfomationTitle;
	public UILabel m_LabelLastPopUpTitle;
	public UILabel m_LabelLastPopUpAngel;
	public UILabel m_LabelLastPopUpDevil;
	public UILabel m_LabelLastPopUpOkButton;
	public UILabel m_LabelLastPopUpNoButton;
	public UILabel m_LabelPopUpOkbutton;
	public UILabel m_LabelPopUpNobutton;
	public UILabel m_LabelPopUpContent;
	public UILabel m_LabelGoldText;
	public UILabel m_LabelWanterText;
	public UILabel m_LabelRevengeCenterContent;
	public UILabel m_LabelWantedText1;
	public UILabel m_LabelSurvivalBackText;
	public UILabel m_LabelBottomTitle;
	public UILabel m_LabelBottomContent;
	public UILabel m_LabelSurvivalInformationText;
	public UILabel m_LabelRevengeListInformationText;
	public UILabel m_LabelRevengeLogInformationText;
	#region Mission

	//===미션패널
	//---상단/좌우버튼

	/// 이전위치 저장
	private float fLastPosition;
	/// <summary>
	/// fLastPosition holds how far the mission list was scrolled, as a fraction of the slot count.
	/// fLastGrid holds the panel's local x at that moment. setLastPosition writes both when the tab
	/// is left or the object is disabled. SetMissionGridPosition and MissionStatusSetting read them
	/// to restore the view and to refresh outward from the visible slots.
	/// </summary>
	private float fLastGrid;

	public UIGrid m_Grid_MissionList; //미션리스트
	public GameObject m_objMissionSlotTemplate; //미션 슬롯 템플릿
	public GameObject m_pMission_InfoText; //우측 하단 정보창
	public GameObject m_pSelectMissionListSlot; //선택한 슬롯
	/// <summary>
	/// One entry per created mission slot, in creation order. CoMissionList reuses entries by
	/// position, RemoveMission deletes from the list, and OnDragList indexes it by each slot's
	/// m_nIndex.
	/// </summary>
	public List<UIMissionList> m_uimissionlist = new List<UIMissionList>(); //슬롯 리스트
	/// <summary>
	/// Currently selected mission slot, set by a slot click or by MissionTutorial. View_PopUp,
	/// View_InfoPopUp and MissionButtonReqPacket read through it. MissionInfo(null) and
	/// RemoveMission reset it to null.
	/// </summary>
	private UIMissionList m_pSelectMissionSlot; //선택한 슬롯
	public UILabel m_Label_Mission_AP; //미션정보 - AP
	public UILabel m_Label_Mission_EXP; //미션정보 - EXP
	public UILabel m_Label_Mission_GOLD; //미션정보 - GOLD
	public UILabel m_Label_Mission_Content; //미션정보 - 미션내용
	public UILabel m_Label_Mission_Count; //미션수 - 완료한 미션수/미션수
	public GameObject m_pMission_InformationButton; //미션정보 버튼
	public GameObject m_pMission_PersuadeButton; //미션 - 설득버튼
	public GameObject m_pMission_ThreatButton; //미션 - 위협버튼
	public GameObject m_pMission_AttackButton; //미션 - 공격버튼
	public GameObject m_pMission_ResultCheckButton; //미션 - 완료버튼
	public GameObject m_pMission_NaramButton; //미션 나람버튼
	public GameObject m_pMission_LeftButton; //좌측이동
	public GameObject m_pMission_RightButton; //우측이동
	/// <summary>
	/// These two counts feed the "complete/total" label written by MissionCountSetting.
	/// CoMissionList recounts them from zero. AddMission, RemoveMission, MissionStatusChange and
	/// the give-up button each adjust them by one.
	/// </summary>
	private int m_nMissionCount; //미션수
	private int m_nCompleteMissionCount; //완료한 미션수

	public UILabel m_LabelNaramButton_MissionName;
	public UILabel m_LabelNaramButton_NaramCost;


	//===미션패널
	//-하단

	//기본
	public GameObject m_pBottomToolTipImage;
	#endregion

	#region	Survival

	//===서바이벌 패널
	//_상단

	//팬,버튼,문구
	public GameObject m_pStartSurvivalButton; //서바이벌 시작 버튼

	#endregion
	public UILabel m_Label_Survival_MyNameLevel; //나의 이름 -나의 레벨
	public UILabel m_Label_Survival_MyWinCount; //나의 승리 횟수
	public UILabel m_Label_Survival_MyRanking; //나의 현 랭킹
	public UILabel m_Label_Survival_MyDay; //나의 랭킹 날짜

	//_하단
	//버튼
	public UIGrid m_Grid_SurvivalList; //서바이벌 현황판 그리드 리스트
	public GameObject m_objSurvivalSlotTemplate; //서바이벌 템플릿

	//_리스트
	List<UISurvivalList> m_uisurvivallist = new List<UISurvivalList>();

	#region Revenge
	//===복수패널
	//-하단
	//1.리벤지 리스트 패널

	//팬,버튼,문구
	public UIGrid m_Grid_RevnegeList; //복수대상 그리드 리스트
	public UIScrollBar m_Scroll_RevengeList; //복수 리스트 스크롤바
	public GameObject m_objRevengeSlotTemplate; //복수리스트 템플릿 오브젝트

	//유저정보
	public UILabel m_Label_Revenge_Achivement; //복수대상 업적
	public UILabel m_Label_Revenge_NameLevel; //복수대상 이름 - 레벨
	public UILabel m_Label_Revenge_Rank; //복수대상 종합 명성랭킹
	public UILabel m_Label_Revenge_Notrious; //복수대상 평판 명성랭킹
	public UILabel m_Label_Revenge_Fame; //복수대상 유명도 명성랭킹
	public UILabel m_Label_Revenge_GuildName; //복수대상 길드이름
	public UILabel m_Label_Revenge_SisterNameLevel; //복수대상 누나 이름 - 레벨

	//버튼

	public GameObject m_pRevenge_RevnegeRequestButton; // 도움요청 버튼
	public GameObject m_pRevenge_WantedButton; // 현상등록 버튼
	public GameObject m_pRevenge_AttackButton; //공격버튼
	public GameObject m_pRevenge_GiveUpButton; //포기버튼
	#endregion

	#region Revenge
	//3.복수 기록 리스트 패널

	//팬,버튼,문구
	public GameObject m_pRevengeInfoText; //복수대상 정보
	public UIGrid m_Grid_RevengeLogList; //복수 기록 리스트
	public GameObject m_objRevengeLogSlotTemplate; //복수 기록 리스트 슬롯 템플릿
	public GameObject m_pSelectRevengeListSlot; //선택한 복수 슬롯
	/// <summary>
	/// Revenge slot chosen in the revenge list. The attack, help-request, friend OK and give-up
	/// paths read its mission and target. View_RevengeList and the give-up confirmation set it back
	/// to null.
	/// </summary>
	UIRevengeList m_pSelectedRevengeSlot; //선택한 슬롯
	List<UIRevengeLogList> m_uirevengeloglist = new List<UIRevengeLogList>(); //복수기록 슬롯 리스트

	#endregion

	#region Revenge
	//4.현상 리스트 패널

	//팬,버튼,문구
	public GameObject m_pHealingButton;
	public GameObject m_pLastPopUpPanel;
	public GameObject m_pAngelContent;
	public GameObject m_pDevilContent;
	public GameObject m_pLastPopUpOkButton;
	public GameObject m_pLastPopUpNoButton;

	public GameObject m_pInformationPopUpPanel;
	public UILabel m_Label_InfoMissionName;
	public UILabel m_Label_InfoMissionDescription;
	public UILabel m_Label_InfoMissionText;
	public GameObject m_pInfoItemIcon;
	public GameObject m_pInfoXButton;

	#endregion
	public GameObject m_pStopWatchPanel;
	public bool m_flagWatchPopUp; //타이머 뜨는거 체크
	/// <summary>
	/// Taken from m_pStopWatchPanel in Awake. MissionButtonReqPacket starts it with the mission id
	/// and a mode of 0, 1 or 2, for persuade, threat and result check respectively.
	/// </summary>
	public UIStopWatchAnimation m_pStopWatch;
	public string m_szInformationText;
	public UIGrid m_Grid_WantedList; //현상 리스트 그리드
	public GameObject m_objWantedListSlotTemplate; //현상 리스트 템플릿
	public GameObject m_pPossibleWantedListButton; //현상 가능한 리스트 보기
	public GameObject m_pAllWantedListButton; //현상 전체 리스트 보기
	public GameObject m_pAddGoldButton; //현상금 등록
	public GameObject m_pPerformanceButton; //현상 수행
	public GameObject m_pWantedMoveLeftButton; //현상리스트 좌로 이동
	public GameObject m_pWantedMoveRightButton; //현상리스트 우로 이동

	public GameObject m_pSelectWantedListSlot; //선택한 현상슬롯
	/// <summary>
	/// Cleared on every tab and revenge sub-view switch, and whenever the wanted list is reloaded.
	/// The bounty and performance buttons therefore act only on a slot picked from the list
	/// currently shown.
	/// </summary>
	UIWantedList m_pSelectedWantedSlot; //선택한 슬롯
	List<UIWantedList> m_uiwantedlist = new List<UIWantedList>(); //현상 슬롯 리스트

	//선택한 현상 대상 정보

	//이펙트 다 꺼준 정보 창
	public UILabel m_LabelWantedBrotherStatus; //대상 동생 상태
	public UILabel m_LabelWantedSisterNameLevel; //대상 누나 이름 - 레벨
	public UILabel m_LabelWantedTime; //대상 현상수행 마감시간
	public UILabel m_LabelWantedTotalRank; //대상 캐릭터 종합 명성
	public UILabel m_LabelWantedNotriousRank; //대상 캐릭터 평판 명성
	public UILabel m_LabelWantedGold; //대상캐릭터에게 걸린 현상금

	/// <summary>
	/// Detail panel for the selected wanted slot. It is hidden whenever the list is reloaded and
	/// shown by WantedUserInfo.
	/// </summary>
	public GameObject m_pWANTEDOBJECT; //위 창에 쓰일 오브젝트

	public UILabel m_LabelWantedPage; //현상리스트 라벨
	/// <summary>
	/// m_bCurPage and m_bMaxPage hold the current and last page of the wanted list. GetWantedPage
	/// writes them from the server reply, and View_WantedList resets them to 1. The arrow handlers
	/// ask for the neighbouring page and do nothing at either end.
	/// </summary>
	byte m_bCurPage; //현상리스트 라벨
	byte m_bMaxPage; //현상리스트 라벨

	public UIScrollBar m_ScrollWanted; //현상 리스트 스크롤바

	public GameObject m_pPopUpPanel; //팝업 템플릿 패널
	public GameObject m_pNormalPopUp; //일반 팝업 템플릿
	public GameObject m_pWantedPopUp; //일반 팝업 템플릿

	public GameObject m_pPersuade_ThreatPopUp;
	public UILabel m_Label_PTPopUP_Name;
	public UILabel m_Label_PTPopUP_AP;
	public UILabel m_Label_PTPopUP_APEXPGOLD;
	public UILabel m_Label_PTPopUp_Content;

	public UILabel m_Label_PopUpTitle; //제목 라벨
	public UILabel m_Label_PopUpContent; //내용 라벨
	public UIInput m_Input_PopUpGold; //현상금 입력 필드
	public GameObject m_pPopUpOkButton; //팝업 네모버튼
	public GameObject m_pPopUpNoButton;
	/// <summary>
	/// Bounty amount. It is set from GlobalData.GetWantedMoney when a wanted or revenge slot is
	/// clicked, copied into the input field when the popup opens, and parsed back from whatever the
	/// user typed when OK is pressed.
	/// </summary>
	public uint m_dwPopUpWantedGold; //현상금 입력 필드
	public UILabel m_Label_PopUpWantedName; //현상금 입력 필드

	/// <summary>
	/// Action flags shared between the button handlers, View_PopUp and OnClick_PopUpOkButton. Most
	/// mission and revenge handlers clear the other flags before setting their own. The popup No
	/// button, the last-popup No button and MissionInfo(null) clear them as well.
	/// </summary>
	public bool m_flagThreat;
	public bool m_flagPersuade;
	public bool m_flagAttack;
	public bool m_flagBuyNaram;
	public bool m_flagMissionGiveUp;
	public bool m_flagResult;

	/// <summary>
	/// Makes View_PopUp show the give-up confirmation in the revenge list. On OK it marks the
	/// mission as success locally and asks the server to delete it.
	/// </summary>
	public bool m_flagRevenge_GiveUp;
	/// <summary>
	/// While true, OnClick_Mission_NaramButton sends no further update request.
	/// </summary>
	public bool m_flagNaramButton;
	/// <summary>
	/// Marks the open popup as the bounty entry popup. OnClick_PopUpOkButton clears it after
	/// handling the amount.
	/// </summary>
	public bool m_flagRevenge_AddNaram;

	//각 패널마다 필요한 클래스

	//---복수패널
	//---복수리스트 패널
	//복수리스트 관리 클래스
	List<UIRevengeList> m_uirevengelist = new List<UIRevengeList>();
	//---친구 리스트 팝업 패널
	//친구리스트 관리 클래스
	public GameObject m_pFriendListPopUpPanel; //복수 대상 - 친구리스트를 보여줄 팝업 패널
	public GameObject m_pFriendListPopUpOKButton;
	public GameObject m_pFriendListPopUpNOButton;
	public UIGrid m_Grid_FriendList; //친구리스트
	public GameObject m_objFriendSlotTemplate; //친구리스트 슬롯
	public GameObject m_pSelectFriendListSlot; //선택한 슬롯
	/// <summary>
	/// Friend chosen in the friend popup. OK sends nothing until this is set. CloseFriendListPopUp
	/// and View_FriendListPopUp clear it.
	/// </summary>
	UIFriendList m_pSelectFriendSlot; //선택한 슬롯
	List<UIFriendList> m_uifriendlist = new List<UIFriendList>(); //친구리스트 리스트

	/// <summary>
	/// Hides the friend popup, drops the selection and destroys its slots, so the next
	/// View_FriendListPopUp starts from an empty grid.
	/// </summary>
	public void CloseFriendListPopUp()
	{
		NGUITools.SetActive(m_pFriendListPopUpPanel.gameObject, false);

		m_pSelectFriendListSlot = null;
		m_pSelectFriendSlot = null;
		FriendListAllClear();
	}

	/// <summary>
	/// Delay in seconds between slot refresh steps in MissionStatusSettingEnumerator. Awake
	/// replaces this starting value with 0 on high quality, where each step then waits one frame,
	/// or with 0.1 otherwise.
	/// </summary>
	private float COROUTINE_TIME = 0.2f;

	//뷰를 오픈해주는 함수
	#region View

	public FCNGUIMission.eViewState EVS
	{
		get
		{
			return this.m_eVS;
		}
		// Runs on every assignment, even to the same value. Leaving the mission tab saves the
		// scroll position and stops any running status refresh; entering it moves the panel back.
		// On the first call from Init the list is empty and fLastGrid is 0, so the limit (0 - 4.2)
		// * 185 = -777 is below 0 and the panel is placed at x = 0.
		set
		{
			this.m_eVS = value;

			if(m_eVS != eViewState.eVS_MISSION)
			{
				setLastPosition();
				MissionStatusSettingEnumeratorrStop();
			}
			else
			{
				SetMissionGridPosition();
			}
		}
	}

	private FCNGUIMission.eRevengeMenuState ERMS
	{
		get
		{
			return this.m_eRMS;
		}
		set
		{
			m_eRMS = value;
		}
	}

	/// <summary>
	/// Order matters here. The stopwatch and button-state components must exist before Init, which
	/// wires the buttons and may start building the mission list. COROUTINE_TIME is chosen last
	/// because only the later status refresh uses it.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(this);

		m_pStopWatch = m_pStopWatchPanel.GetComponent<UIStopWatchAnimation>();
		m_ImageButtonState = this.gameObject.AddComponent(typeof(FCNGUIImageButtonState)) as FCNGUIImageButtonState;

		Init();

		if(StringData.IsHighQuality())
			COROUTINE_TIME = 0.0f;
		else
			COROUTINE_TIME = 0.1f;
		
	}

	protected override void LateUpdate()
	{
		base.LateUpdate();

		// In tutorial mode MissionTutorial runs every frame, so the forced selection and the
		// single enabled button are re-applied continuously rather than once.
		if(SingleTon.MyChar.m_flagTutorialMode)
		{
			MissionTutorial();
		}
	}

    /// <summary>
    /// Fills the fixed labels from StringData. It shows only the mission panel, with every
    /// sub-panel, popup and revenge or wanted button hidden, then registers OnClick_Button once.
    /// Outside tutorial mode it starts building the mission list right away.
    /// </summary>
    private void Init()
    {
		// Assigned through the property so the grid starts at its default scroll position.
		this.EVS = FCNGUIMission.eViewState.eVS_MISSION;

		m_LabelTopContent.text = StringData.GetStringData(StringData.FCNGUIMission_0);
		m_LabelFrienListTitle.text = StringData.GetStringData(StringData.UIMission_2);
		m_LabelFrienListOkButton.text = StringData.GetStringData(StringData.UIMission_38);
		m_LabelFrienListNoButton.text = StringData.GetStringData(StringData.LoginMain_20);
		m_LabelInfomationTitle.text = StringData.GetStringData(StringData.UIMission_13);
		m_LabelLastPopUpTitle.text = StringData.GetStringData(StringData.FCNGUIMission_1);
		m_LabelLastPopUpAngel.text = StringData.GetStringData(StringData.FCNGUIMission_2);
		m_LabelLastPopUpDevil.text = StringData.GetStringData(StringData.FCNGUIMission_3);
		m_LabelLastPopUpOkButton.text = StringData.GetStringData(StringData.LoginMain_17);
		m_LabelLastPopUpNoButton.text = StringData.GetStringData(StringData.UIBrotherDisplay_12);
		m_LabelPopUpOkbutton.text = StringData.GetStringData(StringData.LoginMain_17);
		m_LabelPopUpNobutton.text = StringData.GetStringData(StringData.UIBrotherDisplay_12);
		m_LabelPopUpContent.text = StringData.GetStringData(StringData.UIMission_43);
		m_LabelGoldText.text = StringData.GetStringData(StringData.UICommunity_52);
		m_LabelWanterText.text = StringData.GetStringData(StringData.UICommunity_63,string.Empty);
		m_LabelRevengeCenterContent.text = StringData.GetStringData(StringData.FCNGUIMission_4);
		m_LabelWantedText1.text = StringData.GetStringData(StringData.FCNGUIMission_5);
		m_LabelSurvivalBackText.text = StringData.GetStringData(StringData.FCNGUIMission_6);
		m_LabelBottomTitle.text = StringData.GetStringData(StringData.UIMission_47);
		m_LabelBottomContent.text = StringData.GetStringData(StringData.FCNGUIMission_7);
		m_szInformationText = StringData.GetStringData(StringData.FCNGUIMission_12);
		m_LabelSurvivalInformationText.text = m_szInformationText;
		m_LabelRevengeListInformationText.text = m_szInformationText;
		m_LabelRevengeLogInformationText.text = m_szInformationText;

		//전체 메뉴버튼이 활성화
		NGUITools.SetActive(m_pMain_MissionButton.gameObject, true);
		NGUITools.SetActive(m_pMain_RevengeButton.gameObject, true);
		NGUITools.SetActive(m_pMain_SurvivalButton.gameObject, true);

		NGUITools.SetActive(m_pMain_MissionButtonSelected.gameObject, false);
		NGUITools.SetActive(m_pMain_RevengeButtonSelected.gameObject, false);
		NGUITools.SetActive(m_pMain_SurvivalButtonSelected.gameObject, false);

		//미션 패널만 활성화
		NGUITools.SetActive(m_pMain_MissionPanel.gameObject, true);
		NGUITools.SetActive(m_pMain_RevengePanel.gameObject, false);
		NGUITools.SetActive(m_pMain_SurvivalPanel.gameObject, false);

		//복수 탑버튼과 서브 패널 비활성화
		NGUITools.SetActive(m_pRevenge_TopRevengeListButton.gameObject, false);
		NGUITools.SetActive(m_pRevenge_TopRevengeLogLisgButton.gameObject, false);
		NGUITools.SetActive(m_pRevenge_TopRevengeWantedButton.gameObject, false);
		NGUITools.SetActive(m_pRevengeListPanel.gameObject, false);
		NGUITools.SetActive(m_pRevengeLogListPanel.gameObject, false);
		NGUITools.SetActive(m_pWantedListPanel.gameObject, false);

		//예비 비활성
		NGUITools.SetActive(m_pPopUpPanel.gameObject, false);
		NGUITools.SetActive(m_pPossibleWantedListButton.gameObject, false);
		NGUITools.SetActive(m_pAllWantedListButton.gameObject, false);
		NGUITools.SetActive(m_pAddGoldButton.gameObject, false);
		NGUITools.SetActive(m_pPerformanceButton.gameObject, false);
		NGUITools.SetActive(m_pWantedMoveLeftButton.gameObject, false);
		NGUITools.SetActive(m_pWantedMoveRightButton.gameObject, false);
		NGUITools.SetActive(m_pRevenge_RevnegeRequestButton.gameObject, false);
		NGUITools.SetActive(m_pRevenge_WantedButton.gameObject, false);
		NGUITools.SetActive(m_pRevenge_AttackButton.gameObject, false);
		NGUITools.SetActive(m_pRevenge_GiveUpButton.gameObject, false);
		NGUITools.SetActive(m_pFriendListPopUpPanel.gameObject, false);
		NGUITools.SetActive(m_pFriendListPopUpOKButton.gameObject, false);
		NGUITools.SetActive(m_pFriendListPopUpNOButton.gameObject, false);
		NGUITools.SetActive(m_pLastPopUpPanel.gameObject, false);
		m_Label_Survival_MyNameLevel.text = string.Empty;
		m_Label_Survival_MyDay.text = string.Empty;
		m_Label_Survival_MyRanking.text = string.Empty;
		m_Label_Survival_MyWinCount.text = string.Empty;
		NGUITools.SetActive(m_pInformationPopUpPanel.gameObject, false);
		NGUITools.SetActive(m_pStopWatchPanel.gameObject, false);
		
		// Registered exactly once here. finalize removes these subscriptions and AddOnClick_Button
		// adds them back, so the two must stay in balance or a click would be handled twice.
		AddOnClick_Button();

		if(!SingleTon.MyChar.m_flagTutorialMode)
			CreateMissionListIEnum();
	}

	/// <summary>
	/// Shows the mission tab with every action button hidden; they come back only when a slot is
	/// clicked and MissionInfo decides which apply. The slot template is switched on here, and
	/// CoMissionList switches it off again after each step.
	/// </summary>
	public void ViewMission()
	{
		EVS = FCNGUIMission.eViewState.eVS_MISSION;

		//전체 메뉴버튼 패널 활성화
		NGUITools.SetActive(m_pMain_MissionPanel.gameObject, true);
		NGUITools.SetActive(m_pMain_RevengePanel.gameObject, false);
		NGUITools.SetActive(m_pMain_SurvivalPanel.gameObject, false);
			
		//전체 메뉴버튼 UI 활성화
		NGUITools.SetActive(m_pMain_MissionButtonSelected.gameObject, true);
		NGUITools.SetActive(m_pMain_RevengeButtonSelected.gameObject, false);
		NGUITools.SetActive(m_pMain_SurvivalButtonSelected.gameObject, false);

		//미션이 Default
		//우측하단 설정되기 전이라 비활성화
		NGUITools.SetActive(m_pMission_InfoText.gameObject, false);
		NGUITools.SetActive(m_pMission_InformationButton.gameObject, false);
		NGUITools.SetActive(m_pMission_PersuadeButton.gameObject, false);
		NGUITools.SetActive(m_pMission_ThreatButton.gameObject, false);
		NGUITools.SetActive(m_pMission_AttackButton.gameObject, false);
		NGUITools.SetActive(m_pBottomToolTipImage.gameObject, true);
		NGUITools.SetActive(m_pMission_ResultCheckButton.gameObject, false);
		NGUITools.SetActive(m_pMission_NaramButton.gameObject, false);

		NGUITools.SetActive(m_pStopWatchPanel.gameObject, false);
		NGUITools.SetActive(m_pFriendListPopUpPanel.gameObject, false);
		NGUITools.SetActive(m_pInformationPopUpPanel.gameObject, false);
		NGUITools.SetActive(m_pLastPopUpPanel.gameObject, false);
		NGUITools.SetActive(m_pPopUpPanel.gameObject, false);
		NGUITools.SetActive(m_objMissionSlotTemplate.gameObject, true);
	}

	/// <summary>
	/// Clears any mission selection and action flags through MissionInfo(null). It then resets ERMS
	/// so View_RevengeList cannot return early and always rebuilds the revenge list from the
	/// mission manager.
	/// </summary>
	public void ViewRevenge()
	{
		EVS = FCNGUIMission.eViewState.eVS_REVENGE;

		//전체 메뉴버튼 패널 활성화
		NGUITools.SetActive(m_pMain_MissionPanel.gameObject, false);
		NGUITools.SetActive(m_pMain_RevengePanel.gameObject, true);
		NGUITools.SetActive(m_pMain_SurvivalPanel.gameObject, false);

		//전체 메뉴버튼 UI 활성화
		NGUITools.SetActive(m_pMain_MissionButtonSelected.gameObject, false);
		NGUITools.SetActive(m_pMain_RevengeButtonSelected.gameObject, true);
		NGUITools.SetActive(m_pMain_SurvivalButtonSelected.gameObject, false);

		MissionInfo();//하단 이펙트 끄기

		ERMS = eRevengeMenuState.eRMS_None;
		View_RevengeList();
	}

	/// <summary>
	/// Only toggles panels. The rank request is sent by OnClick_MainSurvivalButton, and the rows
	/// arrive later through SurvivalList and Survival_MyInfoSet.
	/// </summary>
	public void ViewSurvival()
	{
		EVS = FCNGUIMission.eViewState.eVS_SURVIVAL;

		//전체 메뉴버튼 패널 활성화
		NGUITools.SetActive(m_pMain_MissionPanel.gameObject, false);
		NGUITools.SetActive(m_pMain_RevengePanel.gameObject, false);
		NGUITools.SetActive(m_pMain_SurvivalPanel.gameObject, true);
		NGUITools.SetActive(m_objSurvivalSlotTemplate.gameObject, false);

		//전체 메뉴버튼 UI 활성화
		NGUITools.SetActive(m_pMain_MissionButtonSelected.gameObject, false);
		NGUITools.SetActive(m_pMain_RevengeButtonSelected.gameObject, false);
		NGUITools.SetActive(m_pMain_SurvivalButtonSelected.gameObject, true);
	}

	/// <summary>
	/// Rebuilds the revenge slots from SingleTon.Brother's mission manager. It hides the target
	/// details and the four action buttons until RevengeUserInfo shows them for a clicked slot.
	/// </summary>
	public void View_RevengeList()
	{
		if(ERMS == eRevengeMenuState.eRMS_RevengeList)
			return;

		//서브 활성화 버튼 컨트롤
		ERMS = eRevengeMenuState.eRMS_RevengeList;

		//서브 메뉴버튼 패널 활성화
		NGUITools.SetActive(m_pRevengeListPanel.gameObject, true);
		NGUITools.SetActive(m_pRevengeLogListPanel.gameObject, false);
		NGUITools.SetActive(m_pWantedListPanel.gameObject, false);

		//각 슬롯 비활성화
		NGUITools.SetActive(m_objRevengeSlotTemplate.gameObject, false);

		m_pSelectedRevengeSlot = null;

		RevengeList();

		NGUITools.SetActive(m_pRevengeInfoText.gameObject, false);

		NGUITools.SetActive(m_pRevenge_RevnegeRequestButton.gameObject, false);
		NGUITools.SetActive(m_pRevenge_WantedButton.gameObject, false);
		NGUITools.SetActive(m_pRevenge_AttackButton.gameObject, false);
		NGUITools.SetActive(m_pRevenge_GiveUpButton.gameObject, false);

	}

	/// <summary>
	/// Asks the server for the revenge log only when the log manager reports that a request is
	/// needed. The slots themselves are built later by RevengeLogList when the reply is handled.
	/// </summary>
	public void View_RevengeLogList()
	{
		if(ERMS == eRevengeMenuState.eRMS_RevengeLogList)
			return;
		//서브 활성화 버튼 컨트롤
		ERMS = eRevengeMenuState.eRMS_RevengeLogList;

		if(SingleTon.MyChar.m_RevengeLogMgr.IsReqSendData())
		{
			SingleTon.MyChar.SendCS_IF_REVENGELOGLIST_REQ();
		}

		//서브 메뉴버튼 패널 활성화
		NGUITools.SetActive(m_pRevengeListPanel.gameObject, false);
		NGUITools.SetActive(m_pRevengeLogListPanel.gameObject, true);
		NGUITools.SetActive(m_pWantedListPanel.gameObject, false);

		//각 슬롯 비활성화
		NGUITools.SetActive(m_objRevengeLogSlotTemplate.gameObject, false);
	}

	/// <summary>
	/// Always requests the list with argument 1 and resets the page counters to 1/1 until
	/// GetWantedPage reports the real count. The detail panel stays hidden until a slot is clicked.
	/// </summary>
	public void View_WantedList()
	{
		if(ERMS == eRevengeMenuState.eRMS_Wanted)
			return;
		//서브 활성화 버튼 컨트롤
		ERMS = eRevengeMenuState.eRMS_Wanted;
		
		//선택 슬롯 초기화
		m_pSelectedWantedSlot = null;

		//통신
		SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ(1);

		m_bCurPage = 1;
		m_bMaxPage = 1;

		//서브 메뉴버튼 패널 활성화
		NGUITools.SetActive(m_pRevengeListPanel.gameObject, false);
		NGUITools.SetActive(m_pRevengeLogListPanel.gameObject, false);
		NGUITools.SetActive(m_pWantedListPanel.gameObject, true);

		//각 슬롯 비활성화
		NGUITools.SetActive(m_objWantedListSlotTemplate.gameObject, false);
		NGUITools.SetActive(m_pWANTEDOBJECT.gameObject, false);
		NGUITools.SetActive(m_pAllWantedListButton.gameObject, false);
	}
	#endregion

	/// <summary>
	/// Builds the shared popup from EVS, ERMS and the action flags. In the mission tab nothing
	/// opens unless a slot is selected and the give-up flag is clear. Persuade or threat shows "AP
	/// -8" and 30% more EXP; attack or result check shows "AP -5" and the plain EXP; the Naram flag
	/// shows the purchase prompt instead. The healing button appears only when HP is below its
	/// maximum.
	/// </summary>
	public void View_PopUp()
	{
		string szTitle = string.Empty;
		string szContent = string.Empty;

		switch(EVS)
		{
			#region 미션
			case FCNGUIMission.eViewState.eVS_MISSION:

				if(m_pSelectMissionSlot != null)
				{
					if(m_flagMissionGiveUp == false)
					{
						NGUITools.SetActive(m_pPopUpPanel.gameObject, true);
						NGUITools.SetActive(m_pWantedPopUp.gameObject, false);
						NGUITools.SetActive(m_pNormalPopUp.gameObject, false);
						NGUITools.SetActive(m_pPersuade_ThreatPopUp.gameObject, true);
						NGUITools.SetActive(m_pHealingButton.gameObject, false);

						// Three builders are used because each text is read straight from its own
						// builder after AppendFormat; sharing one builder would run the texts
						// together.
						StringBuilder sb = new StringBuilder();
						StringBuilder sb2 = new StringBuilder();
						StringBuilder sb3 = new StringBuilder();
						m_Label_PTPopUP_Name.text = sb2.AppendFormat("{0}" + "[Lv" + "{1}" + "]", 
							m_pSelectMissionSlot.m_uiData.m_pNPC.m_szName, m_pSelectMissionSlot.m_uiData.m_pMission.m_wLevel.ToString()).ToString();

						uint _dwExp = m_pSelectMissionSlot.m_uiData.m_pMission.m_dwExp;

						//설득/위협 선택시에는 경험치 획득이 30% 더 많다.
						if(m_flagThreat == true || m_flagPersuade == true)
						{
							if(m_flagThreat == true)
							{
								szTitle = StringData.GetStringData(StringData.UIMission_16);
								m_Label_PTPopUp_Content.text = sb.AppendFormat("{0}" + "\n" + "\n" + "{1}",
									StringData.GetStringData(StringData.UIMission_32), StringData.GetStringData(StringData.UIMission_33)).ToString();
							}
							else if(m_flagPersuade == true)
							{
								szTitle = StringData.GetStringData(StringData.UIMission_15);
								m_Label_PTPopUp_Content.text = sb.AppendFormat("{0}" + "\n" + "\n" + "{1}",
									StringData.GetStringData(StringData.UIMission_29), StringData.GetStringData(StringData.UIMission_30)).ToString();
							}

							m_Label_PTPopUP_AP.text = "AP -8";
							// Integer arithmetic truncates the 30% part. An EXP of 200 becomes 200
							// + 6000 / 100 = 260, and 7 becomes 7 + 210 / 100 = 9.
							_dwExp = _dwExp + ((_dwExp * 30) / 100);
							m_Label_PTPopUP_APEXPGOLD.text = sb3.AppendFormat("AP + 2"+ "\n" + "EXP + " + "{0}(30%Up)" + "\n" + "GOLD + " + "{1}",
								_dwExp.ToString(), GlobalData.CalGoldComma(m_pSelectMissionSlot.m_uiData.m_pMission.m_dwMoney)).ToString();

							if(SingleTon.MyChar.m_ObjectInfo.m_wHpMax > SingleTon.MyChar.m_ObjectInfo.m_wHp)
							{
								NGUITools.SetActive(m_pHealingButton.gameObject, true);
							}
						}
						else if(m_flagBuyNaram == true)
						{
							NGUITools.SetActive(m_pPopUpPanel.gameObject, true);
							NGUITools.SetActive(m_pNormalPopUp.gameObject, true);
							NGUITools.SetActive(m_pWantedPopUp.gameObject, false);
							NGUITools.SetActive(m_pPersuade_ThreatPopUp.gameObject, false);
							szTitle = StringData.GetStringData(StringData.FCNGUIMission_8);
							szContent = StringData.GetStringData(StringData.UIShop_31);
						}
						else
						{
							NGUITools.SetActive(m_pPopUpPanel.gameObject, true);
							NGUITools.SetActive(m_pNormalPopUp.gameObject, false);
							NGUITools.SetActive(m_pWantedPopUp.gameObject, false);
							NGUITools.SetActive(m_pPersuade_ThreatPopUp.gameObject, true);
							NGUITools.SetActive(m_pHealingButton.gameObject, false);
						
							if(m_flagAttack == true)
							{
								szTitle = StringData.GetStringData(StringData.UIMission_18);
							}
							else
							{
								szTitle = StringData.GetStringData(StringData.UIMission_17);
							}

							m_Label_PTPopUp_Content.text = sb.AppendFormat("{0}"+ "\n" + "\n" + "{1}",
								StringData.GetStringData(StringData.UIMission_34), StringData.GetStringData(StringData.UIMission_35)).ToString();
							m_Label_PTPopUP_AP.text = "AP -5";
							m_Label_PTPopUP_APEXPGOLD.text = sb3.AppendFormat("EXP + " + "{0}" + "\n" + "GOLD + " + "{1}",
								_dwExp.ToString(), GlobalData.CalGoldComma(m_pSelectMissionSlot.m_uiData.m_pMission.m_dwMoney)).ToString();
							
							if(SingleTon.MyChar.m_ObjectInfo.m_wHpMax > SingleTon.MyChar.m_ObjectInfo.m_wHp)
							{
								NGUITools.SetActive(m_pHealingButton.gameObject, true);
							}
						}
					}
				}
				break;
			#endregion

			#region 서바이벌
			case FCNGUIMission.eViewState.eVS_SURVIVAL:
				NGUITools.SetActive(m_pPopUpPanel.gameObject, true);
				NGUITools.SetActive(m_pNormalPopUp.gameObject, true);
				NGUITools.SetActive(m_pWantedPopUp.gameObject, false);
				NGUITools.SetActive(m_pPersuade_ThreatPopUp.gameObject, false);
				szTitle = StringData.GetStringData(StringData.UIMission_42);
				szContent = StringData.GetStringData(StringData.UIMission_43);
				break;
			#endregion

			#region 복수리스트
			case FCNGUIMission.eViewState.eVS_REVENGE:
				//복수를 위한 리스트
				if(ERMS == eRevengeMenuState.eRMS_Wanted)
				{
					szTitle = StringData.GetStringData(StringData.UICommunity_18);
					NGUITools.SetActive(m_pPopUpPanel.gameObject, true);
					NGUITools.SetActive(m_pWantedPopUp.gameObject, true);
					NGUITools.SetActive(m_pNormalPopUp.gameObject, false);
					NGUITools.SetActive(m_pPersuade_ThreatPopUp.gameObject, false);
					NGUITools.SetActive(m_pHealingButton.gameObject, false);
					m_Input_PopUpGold.label.text = m_dwPopUpWantedGold.ToString();
				}
				else if(ERMS == eRevengeMenuState.eRMS_RevengeList)
				{
					//포기
					if(m_flagRevenge_GiveUp == true)
					{
						NGUITools.SetActive(m_pPopUpPanel.gameObject, true);
						NGUITools.SetActive(m_pNormalPopUp.gameObject, true);
						NGUITools.SetActive(m_pWantedPopUp.gameObject, false);
						NGUITools.SetActive(m_pPersuade_ThreatPopUp.gameObject, false);
						szTitle = StringData.GetStringData(StringData.UIMission_37);
						szContent = StringData.GetStringData(StringData.UIMission_36);
					}
					//수락
					else
					{
						szTitle = StringData.GetStringData(StringData.UIMission_2);
						NGUITools.SetActive(m_pPopUpPanel.gameObject, true);
						NGUITools.SetActive(m_pWantedPopUp.gameObject, true);
						NGUITools.SetActive(m_pNormalPopUp.gameObject, false);
						NGUITools.SetActive(m_pPersuade_ThreatPopUp.gameObject, false);
						NGUITools.SetActive(m_pHealingButton.gameObject, false);
						m_Input_PopUpGold.label.text = m_dwPopUpWantedGold.ToString();
					}
				}
			break;
			#endregion
		}

		// Written for every branch. Popups that leave szContent empty, such as persuade or threat,
		// therefore clear text left from the previous popup. If no branch opened a popup, the
		// labels are still cleared.
		m_Label_PopUpTitle.text = szTitle;
		m_Label_PopUpContent.text = szContent;
	}

	/// <summary>
	/// Drops any earlier friend choice before showing the popup and rebuilding its slots from the
	/// list passed in.
	/// </summary>
	public void View_FriendListPopUp(ArrayList pList)
	{
		m_pSelectFriendSlot = null;
		NGUITools.SetActive(m_pFriendListPopUpPanel.gameObject, true);

		FriendList(pList);
	}


	/// <summary>
	/// Does nothing without a selected slot. The item icon is hidden when the mission's item id is
	/// not above 0, and nothing here switches it back on.
	/// </summary>
	public void View_InfoPopUp()
	{
		if(m_pSelectMissionSlot != null)
		{
			NGUITools.SetActive(m_pInformationPopUpPanel.gameObject, true);
			StringBuilder sb = new StringBuilder();
			m_Label_InfoMissionName.text = sb.AppendFormat("{0}",
				m_pSelectMissionSlot.m_uiData.m_pMission.m_pMissionTemplate.m_szName).ToString();
			m_Label_InfoMissionDescription.text = m_pSelectMissionSlot.m_uiData.m_pMission.m_pMissionTemplate.m_pEventTemplate.m_szDescription;
			m_Label_InfoMissionText.text = m_pSelectMissionSlot.m_uiData.m_pMission.m_pMissionTemplate.m_szDescription;

			if(m_pSelectMissionSlot.m_uiData.m_pMission.m_wRefItemID <= 0)
			{
				NGUITools.SetActive(m_pInfoItemIcon.gameObject, false);
			}
		}
	}

	/// <summary>
	/// Called when the mission's angel or devil type matches a brother value above 130. An angel
	/// mission hides the devil content and a devil mission hides the angel content. The choice is
	/// then confirmed through OnClick_LastPopUpOkButton.
	/// </summary>
	public void View_LastPopUp()
	{
		NGUITools.SetActive(m_pLastPopUpPanel.gameObject, true);

		if(m_pSelectMissionSlot.m_uiData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == (byte)eAngelDevilType.eADT_Angel && SingleTon.Brother.m_BrotherInfo.m_wAngel > 130)
		{
			NGUITools.SetActive(m_pDevilContent.gameObject, false);
		}
		else if(m_pSelectMissionSlot.m_uiData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == (byte)eAngelDevilType.eADT_Devil && SingleTon.Brother.m_BrotherInfo.m_wDevil > 130)
		{
			NGUITools.SetActive(m_pAngelContent.gameObject, false);
		}
	}

	#region OnClick
	/// <summary>
	/// Receives clicks from every button registered by AddOnClick_Button and forwards each one to
	/// the handler whose button field matches. The checks are separate ifs, not else-ifs, so every
	/// comparison runs for every click. The button sound plays afterwards only when effects are
	/// enabled and the global data object exists.
	/// </summary>
	private void OnClick_Button(GameObject pObject)
	{
		if(pObject == m_pMain_MissionButton.gameObject)
		{
			OnClick_MainMissionButton(pObject);
		}

		if(pObject == m_pMain_RevengeButton.gameObject)
		{
			OnClick_MainRevengeButton(pObject);
		}

		if(pObject == m_pMain_SurvivalButton.gameObject)
		{
			OnClick_MainSurvivalButton(pObject);
		}

		if(pObject == m_pRevenge_TopRevengeListButton.gameObject)
		{
			OnClick_Revenge_TopRevengeListButton(pObject);
		}

		if(pObject == m_pRevenge_TopRevengeLogLisgButton.gameObject)
		{
			OnClick_Revenge_TopRevengeLogListButton(pObject);
		}

		if(pObject == m_pRevenge_TopRevengeWantedButton.gameObject)
		{
			OnClick_Revenge_TopRevengeWantedButton(pObject);
		}


		if(pObject == m_pStartSurvivalButton.gameObject)
		{
			OnClick_StartSurvivalButton(pObject);
		}

		if(pObject == m_pPopUpOkButton.gameObject)
		{
			OnClick_PopUpOkButton(pObject);
		}

		if(pObject == m_pPopUpNoButton.gameObject)
		{
			OnClick_PopUpNoButton(pObject);
		}

		if(pObject == m_pHealingButton.gameObject)
		{
			OnClick_HealingButton(pObject);
		}

		if(pObject == m_pPossibleWantedListButton.gameObject)
		{
			OnClick_WantedPossibleListButton(pObject);
		}

		if(pObject == m_pAllWantedListButton.gameObject)
		{
			OnClick_WantedAllListButton(pObject);
		}

		if(pObject == m_pAddGoldButton.gameObject)
		{
			OnClick_WantedAddGoldButton(pObject);
		}

		if(pObject == m_pPerformanceButton.gameObject)
		{
			OnClick_WantedPerformanceButton(pObject);
		}

		if(pObject == m_pWantedMoveLeftButton.gameObject)
		{
			OnClick_WantedMoveLeftButton(pObject);
		}

		if(pObject == m_pWantedMoveRightButton.gameObject)
		{
			OnClick_WantedMoveRightButton(pObject);
		}

		if(pObject == m_pRevenge_RevnegeRequestButton.gameObject)
		{
			OnClick_RevengeRequestButton(pObject);
		}

		if(pObject == m_pFriendListPopUpOKButton.gameObject)
		{
			OnClick_FriendListPopUp_Ok(pObject);
		}

		if(pObject == m_pFriendListPopUpNOButton.gameObject)
		{
			OnClick_FriendListPopUp_No(pObject);
		}

		if(pObject == m_pRevenge_WantedButton.gameObject)
		{
			OnClick_Revenge_WantedButton(pObject);
		}

		if(pObject == m_pRevenge_AttackButton.gameObject)
		{
			OnClick_Revenge_AttackButton(pObject);
		}

		if(pObject == m_pRevenge_GiveUpButton.gameObject)
		{
			OnClick_Revenge_GiveUpButton(pObject);
		}

		if(pObject == m_pMission_InformationButton.gameObject)
		{
			OnClick_Mission_InfoButton(pObject);
		}

		if(pObject == m_pMission_PersuadeButton.gameObject)
		{
			OnClick_Mission_PersuadeButton(pObject);
		}

		if(pObject == m_pMission_ThreatButton.gameObject)
		{
			OnClick_Mission_ThreatButton(pObject);
		}

		if(pObject == m_pMission_AttackButton.gameObject)
		{
			OnClick_Mission_AttackButton(pObject);
		}

		if(pObject == m_pMission_ResultCheckButton.gameObject)
		{
			OnClick_Mission_ResultCheckButton(pObject);
		}

		if(pObject == m_pMission_NaramButton.gameObject)
		{
			OnClick_Mission_NaramButton(pObject);
		}

		if(pObject == m_pMission_LeftButton.gameObject)
		{
			OnClick_Mission_LeftMoveButton(pObject);
		}

		if(pObject == m_pMission_RightButton.gameObject)
		{
			OnClick_Mission_RightMoveButton(pObject);
		}

		if(pObject == m_pInfoXButton.gameObject)
		{
			OnCLick_MissionInfo_CloseButton(pObject);
		}

		if(pObject == m_pLastPopUpOkButton.gameObject)
		{
			OnClick_LastPopUpOkButton(pObject);
		}

		if(pObject == m_pLastPopUpNoButton.gameObject)
		{
			OnClick_LastPopUpNoButton(pObject);
		}


		//버튼소리
		if(GlobalData.g_flagEnableEffectVolume)
		{
			if(SingleTon.VALRERENGlobalData != null)
				SingleTon.VALRERENGlobalData.SoundPlay(VALRERENGlobalData.eSoundType.eST_Button);
		}
	}

	/// <summary>
	/// Subscribes OnClick_Button to each fixed button. This list must match finalize exactly: a
	/// button added here but not removed there would keep working while ButtonAllBlock is meant to
	/// block it.
	/// </summary>
	public void AddOnClick_Button()
	{
		UIEventListener.Get(m_pMain_MissionButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMain_RevengeButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMain_SurvivalButton.gameObject).onClick += OnClick_Button;

		UIEventListener.Get(m_pRevenge_TopRevengeListButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pRevenge_TopRevengeLogLisgButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pRevenge_TopRevengeWantedButton.gameObject).onClick += OnClick_Button;

		UIEventListener.Get(m_pStartSurvivalButton.gameObject).onClick += OnClick_Button;

		UIEventListener.Get(m_pPopUpOkButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pPopUpNoButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pHealingButton.gameObject).onClick += OnClick_Button;

		UIEventListener.Get(m_pPossibleWantedListButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pAllWantedListButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pAddGoldButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pPerformanceButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pWantedMoveLeftButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pWantedMoveRightButton.gameObject).onClick += OnClick_Button;

		UIEventListener.Get(m_pRevenge_RevnegeRequestButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pFriendListPopUpOKButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pFriendListPopUpNOButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pRevenge_WantedButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pRevenge_AttackButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pRevenge_GiveUpButton.gameObject).onClick += OnClick_Button;

		UIEventListener.Get(m_pMission_InformationButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMission_PersuadeButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMission_ThreatButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMission_AttackButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMission_ResultCheckButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMission_NaramButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMission_LeftButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMission_RightButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pInfoXButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pLastPopUpOkButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pLastPopUpNoButton.gameObject).onClick += OnClick_Button;
	}

	//전체
	//미션버튼
	private void OnClick_MainMissionButton(GameObject _pObj)
	{
		// A second click on the active tab is ignored. On switching, ViewMission resets the view,
		// and MissionStatusSettingEnimerator refreshes each slot's status display, centred on the
		// saved scroll position.
		if(this.EVS == FCNGUIMission.eViewState.eVS_MISSION)
		{
			return;
		}

		m_pSelectedWantedSlot = null;

		ViewMission();
		MissionStatusSettingEnimerator();
	}

	//복수버튼
	private void OnClick_MainRevengeButton(GameObject _pObj)
	{
		if(this.EVS == FCNGUIMission.eViewState.eVS_REVENGE)
		{
			return;
		}
		m_pSelectedWantedSlot = null;

		ViewRevenge();
	}

	//서바이벌버튼
	private void OnClick_MainSurvivalButton(GameObject _pObj)
	{
		if(this.EVS == FCNGUIMission.eViewState.eVS_SURVIVAL)
		{
			return;
		}
		m_pSelectedWantedSlot = null;

		// The request goes out before the panel switch. SurvivalList fills the rows once the reply
		// is read.
		SingleTon.MyChar.SendCS_IF_SURVIVALRANKLIST_REQ();
		ViewSurvival();
	}

	//복수 패널
	//리벤지 리스트 보기 버튼
	private void OnClick_Revenge_TopRevengeListButton(GameObject _pObj)
	{
		m_pSelectedWantedSlot = null;

		View_RevengeList();
	}

	//리벤지 기록 리스트 보기 버튼
	private void OnClick_Revenge_TopRevengeLogListButton(GameObject _pObj)
	{
		m_pSelectedWantedSlot = null;

		View_RevengeLogList();
	}
	//리벤지 현상 리스트 보기 버튼
	private void OnClick_Revenge_TopRevengeWantedButton(GameObject _pObj)
	{
		m_pSelectedWantedSlot = null;

		View_WantedList();
	}

	//서바이벌에서 서바이벌 시작버튼
	private void OnClick_StartSurvivalButton(GameObject _pObj)
	{
		// EVS is set before View_PopUp because View_PopUp chooses its layout from it. OK in that
		// popup then sends the survival attack request.
		EVS = FCNGUIMission.eViewState.eVS_SURVIVAL;
		View_PopUp();
	}

	//마지막 확인 버튼 클릭
	//아이템 사용여부 팝업
	private void OnClick_LastPopUpOkButton(GameObject _pObj)
	{
		// Sends the request chosen earlier. MissionButtonReqPacket reads the action flags, so they
		// must still be set at this point.
		MissionButtonReqPacket();
		NGUITools.SetActive(m_pLastPopUpPanel.gameObject, false);
	}
	//마지막 확인창 No
	private void OnClick_LastPopUpNoButton(GameObject _pObj)
	{
		// Cancelling clears the mission action flags but not m_flagBuyNaram, which this popup does
		// not use.
		NGUITools.SetActive(m_pLastPopUpPanel.gameObject, false);
		m_flagPersuade = false;
		m_flagThreat = false;
		m_flagMissionGiveUp = false;
		m_flagAttack = false;
		m_flagResult = false;
	}
	//팝업창 버튼 클릭시 타입체크해서 함수콜
	private void OnClick_PopUpOkButton(GameObject _pObj)
	{
		// During tutorial step 2, after the attack button has moved the mission tutorial to 1,
		// pressing OK advances it to 2.
		if((SingleTon.MyChar.m_flagTutorialMode) && (SingleTon.MyChar.TutorialStep == 2))
		{
			if(m_bMissionTutorialStep == 1)
			{
				m_bMissionTutorialStep += 1;

				Debug.Log("m_bMissionTutorialStep : " + m_bMissionTutorialStep);
			}
		}

		switch(this.EVS)
		{
			#region Mission
			case FCNGUIMission.eViewState.eVS_MISSION:
			if(m_flagMissionGiveUp == false)
			{
				//미션
				if(m_flagBuyNaram == true)
				{
					// The Naram path closes UI view 6 through m_pUI and opens the cash item list
					// on its Naram page. When that list does not exist yet and IsNewDeleteLoop
					// allows it, the list is first created on the 2D UI camera. This branch resets
					// m_flagBuyNaram itself.
					SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(6,false);

					FCNGUIBase pObject = (FCNGUIBase)FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_CashItemList);

					if(pObject != null)
					{
						UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);//나람 사기문구
					}
					else if(StringData.IsNewDeleteLoop())
					{
						Camera pCamera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
						UICashItemList.Init(pCamera.gameObject);
						UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);//나람 사기문구
					}
					
					m_flagBuyNaram = false;
				}
				else
				{
					// Required AP is 8 for persuade or threat and 5 for attack or result check.
					// The second check runs last, so 5 wins if both kinds were set. With 6 AP and
					// threat selected, 8 > 6, so a message shows, the popup closes and nothing is
					// sent. With no flag set, wAp stays 0 and MissionButtonReqPacket finds nothing
					// to send.
					ushort wAp = 0;

					if(m_flagPersuade == true || m_flagThreat == true)
					{
						wAp = 8;
					}
					if(m_flagAttack == true || m_flagResult == true)
					{
						wAp = 5;
					}

					if(wAp > SingleTon.MyChar.m_ObjectInfo.m_wAP)
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_31));
						NGUITools.SetActive(m_pPopUpPanel.gameObject, false);
						break;
					}

					// Applies only when the brother has no angel/devil type yet. An angel-type
					// mission with an angel value above 130, or a devil-type mission with a devil
					// value above 130, gets the extra confirmation from View_LastPopUp instead of
					// being sent now. Every other case sends immediately.
					if((int)SingleTon.Brother.m_BrotherInfo.EADT == (int)eAngelDevilType.eADT_None)
					{
						if(m_pSelectMissionSlot.m_uiData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == (byte)eAngelDevilType.eADT_Angel && SingleTon.Brother.m_BrotherInfo.m_wAngel > 130)
						{
							View_LastPopUp();
						}
						else if(m_pSelectMissionSlot.m_uiData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == (byte)eAngelDevilType.eADT_Devil && SingleTon.Brother.m_BrotherInfo.m_wDevil > 130)
						{
							View_LastPopUp();
						}
						else
						{
							MissionButtonReqPacket();
						}
					}
					else
					{
						MissionButtonReqPacket();
					}

					NGUITools.SetActive(m_pPopUpPanel.gameObject, false);
				}
			}
			break;
			#endregion
			
			#region Survival
		case FCNGUIMission.eViewState.eVS_SURVIVAL:
			SingleTon.MyChar.SendCS_BT_SURVIVALATTACK_REQ();
			NGUITools.SetActive(m_pPopUpPanel.gameObject, false);
			break;
			#endregion
			
			#region Revenge
		case FCNGUIMission.eViewState.eVS_REVENGE:

			// 복수 현상금 등록
			if(m_flagRevenge_AddNaram == true)
			{
				// TryParse sets the value to 0 when the text is not a valid uint. Single-digit
				// amounts are rejected: typing 7 gives the string "7" of length 1 and shows a
				// message, while 10 and above pass. The amount is then compared with the
				// character's money before the request is sent.
				uint.TryParse(m_Input_PopUpGold.label.text, out m_dwPopUpWantedGold);

				string Count = m_dwPopUpWantedGold.ToString();
				if(Count.Length <= 1)
				{
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_68));
				}
				else if(m_dwPopUpWantedGold > 0)
				{
					if(m_dwPopUpWantedGold > SingleTon.MyChar.m_ObjectInfo.m_biMoney)
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_67));
					}
					else
					{
						// The target comes from whichever sub-view the popup was opened in. ERMS
						// is reset so View_WantedList does not return early; it reloads the wanted
						// list and moves the revenge tab to the wanted view.
						if(ERMS == eRevengeMenuState.eRMS_Wanted)
						{
							SingleTon.MyChar.SendCS_IF_MAKEWANTED_REQ(m_pSelectedWantedSlot.m_uiData.m_dwObjectID, m_dwPopUpWantedGold);
							ERMS = eRevengeMenuState.eRMS_None;
							View_WantedList();
						}
						else if(ERMS == FCNGUIMission.eRevengeMenuState.eRMS_RevengeList)
						{
							SingleTon.MyChar.SendCS_IF_MAKEWANTED_REQ(m_pSelectedRevengeSlot.m_uiData.m_dwObjectID, m_dwPopUpWantedGold);
							ERMS = eRevengeMenuState.eRMS_None;
							View_WantedList();
						}
					}
				}
				else
				{
					Debug.Log(StringData.GetStringData(StringData.FCNGUIMission_9));
				}
				m_flagRevenge_AddNaram = false;
			}

			// Give-up marks the local mission as success first, so a slot rebuilt for it gets no
			// attack or give-up button from RevengeUserInfo. The order of the two view calls
			// matters: View_RevengeLogList moves ERMS away from eRMS_RevengeList, so
			// View_RevengeList does not return early and the revenge list is rebuilt.
			if(m_flagRevenge_GiveUp == true)
			{
				ArrayList _revengeList = SingleTon.Brother.m_MissionMgr.GetRevengeList();
				for(int i = 0 ; i < _revengeList.Count ; i++)
				{
					if(((Mission)_revengeList[i]).m_dwID == m_pSelectedRevengeSlot.m_uiData.m_pMission.m_dwID)
					{
						((Mission)_revengeList[i]).m_bStatus = (byte)eMISSION_RESULT_TYPE.eMRT_SUCCESS;
						break;
					}
				}

				SingleTon.MyChar.SendCS_IF_DELMISSION_REQ(m_pSelectedRevengeSlot.m_uiData.m_pMission.m_dwID);
				m_pSelectRevengeListSlot = null;
				m_pSelectedRevengeSlot = null;

				View_RevengeLogList();
			    View_RevengeList();
				
				m_flagRevenge_GiveUp = false;
			}

			NGUITools.SetActive(m_pPopUpPanel.gameObject, false);
			break;
			#endregion
		}
	}
	//팝업창 NO버튼 공통
	private void OnClick_PopUpNoButton(GameObject _pObj)
	{
		// Shared cancel for the popup. It hides the popup, clears its text and resets the mission
		// action flags; the revenge flags are left as they are.
		NGUITools.SetActive(m_pPopUpPanel.gameObject, false);
		m_Label_PopUpTitle.text = string.Empty;
		m_Label_PopUpContent.text = string.Empty;
		m_flagAttack = false;
		m_flagPersuade = false;
		m_flagMissionGiveUp = false;
		m_flagBuyNaram = false;
		m_flagResult = false;
		m_flagThreat = false;
	}
	//치유 버튼
	private void OnClick_HealingButton(GameObject _pObj)
	{
		// Clears the mission action flags and closes the popup. It then attaches ElderHealingUI to
		// the common UI root only if the root does not already have one, so repeated presses do
		// not stack components.
		m_flagAttack = false;
		m_flagPersuade = false;
		m_flagResult = false;
		m_flagThreat = false;
		
		NGUITools.SetActive(m_pPopUpPanel.gameObject, false);
		
		ElderHealingUI pHealingUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ElderHealingUI>();
		if(pHealingUI == null)
		{
			pHealingUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ElderHealingUI>();
		}
	}
	//현상리스트 슬롯 클릭
	private void OnClick_WantedListSlot(GameObject _pObj)
	{
		// Moves the highlight from the previously selected wanted slot to this one. The slot is
		// found through the UIWantedListData back reference set in WantedList. The bounty
		// suggestion is recomputed from the target's sister level and notorious rank.
		if(m_pSelectedWantedSlot != null)
		{
			NGUITools.SetActive(m_pSelectedWantedSlot.m_uiData.m_pSelected.gameObject, false);//클릭 이펙트 off
		}

		UIWantedListData _pWantedData = _pObj.GetComponent<UIWantedListData>();

		m_pSelectedWantedSlot = _pWantedData.THIS_UIWANTEDLIST;
		NGUITools.SetActive(m_pSelectedWantedSlot.m_uiData.m_pSelected.gameObject, true);

		WantedUserInfo(m_pSelectedWantedSlot);

		m_Label_PopUpWantedName.text = m_pSelectedWantedSlot.m_uiData.m_szElderName;

		m_dwPopUpWantedGold = 0;
		m_dwPopUpWantedGold = GlobalData.GetWantedMoney(m_pSelectedWantedSlot.m_uiData.m_wSisterLevel,
			m_pSelectedWantedSlot.m_uiData.m_wNotoriousRank);
	}
	//미션리스트슬롯주클
	private void OnClick_MissionListSlot(GameObject _pObj)
	{
		// Clicking another slot deselects the old one; clicking the same slot keeps it selected. A
		// mission still in WAIT status is reported back to the server as WAIT when clicked. Slot
		// clicks bypass OnClick_Button, so the button sound is played here.
		if(m_pSelectMissionSlot != null)
		{
			if(m_pSelectMissionSlot.m_pSelf.gameObject != _pObj)
			{
				m_pSelectMissionSlot.NoneSelected();
			}
		}

		UIMissionListData _pMissionData = _pObj.GetComponent<UIMissionListData>();
		m_pSelectMissionSlot = _pMissionData.THIS_UIMISSIONLIST;

		if(m_pSelectMissionSlot.m_uiData.m_pMission.m_bStatus == (byte)eMISSION_RESULT_TYPE.eMRT_WAIT)
		{
			SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_pSelectMissionSlot.m_uiData.m_pMission.m_dwID, (byte)eMISSION_RESULT_TYPE.eMRT_WAIT);
		}
		m_pSelectMissionSlot.Selected();
		MissionInfo(m_pSelectMissionSlot);//하단 이펙트 설정 보여줌

		//버튼소리
		if(GlobalData.g_flagEnableEffectVolume)
		{
			if(SingleTon.VALRERENGlobalData != null)
				SingleTon.VALRERENGlobalData.SoundPlay(VALRERENGlobalData.eSoundType.eST_Button);
		}
	}
	//미션 포기버튼
	private void OnClick_MissionGiveUpButton(GameObject _pObj)
	{
		Debug.Log("OnClick_MissionGiveUpButton");

		// The X button is a child of the slot, so the slot data is read from its parent. Status 11
		// is written both to the slot's mission and to the mission MyChar returns for the same id.
		// The delete request is then sent, and the complete count grows by one before the label is
		// redrawn.
		UIMissionListData _pMissionData = _pObj.transform.parent.gameObject.GetComponent<UIMissionListData>();

		UIMissionList uiMissionList = _pMissionData.THIS_UIMISSIONLIST;

		// The new icon is hidden only when the status is still 0 at this point, before it is
		// overwritten.
		if(uiMissionList.m_uiData.m_pMission.m_bStatus == 0)
		{
			NGUITools.SetActive(uiMissionList.m_uiData.m_pNewIcon.gameObject, false);
		}

		if(GlobalData.g_flagEnableEffectVolume)
		{
			if(SingleTon.VALRERENGlobalData != null)
				SingleTon.VALRERENGlobalData.SoundPlay(VALRERENGlobalData.eSoundType.eST_Button);
		}

		uiMissionList.m_uiData.m_pMission.m_bStatus = 11;
		Mission _pMission = SingleTon.MyChar.GetMission(uiMissionList.m_uiData.m_pMission.m_dwID);
		_pMission.m_bStatus = 11;
		SingleTon.MyChar.SendCS_IF_DELMISSION_REQ(uiMissionList.m_uiData.m_pMission.m_dwID);
		m_nCompleteMissionCount++;

		NGUITools.SetActive(m_pPopUpPanel.gameObject, false);
		uiMissionList.MissionStatusChange(_pMission.m_bStatus);
		MissionCountSetting();
	}
	//리벤지 슬롯 클릭
	private void OnClick_RevengeListSlot(GameObject _pObj)
	{
		// Walks every revenge slot, highlighting the clicked one and un-highlighting the rest. The
		// selection stays null if the clicked object is not in the list.
		m_pSelectRevengeListSlot = _pObj;
		m_pSelectedRevengeSlot = null;
		for(int i = 0; i < m_uirevengelist.Count; ++i)
		{
			if(m_uirevengelist[i].m_pSelf.gameObject == m_pSelectRevengeListSlot.gameObject)
		    {
				NGUITools.SetActive(m_uirevengelist[i].m_uiData.m_pSelected.gameObject, true);

				m_pSelectedRevengeSlot = m_uirevengelist[i];

				RevengeUserInfo(m_pSelectedRevengeSlot);

				m_Label_PopUpWantedName.text = m_pSelectedRevengeSlot.m_uiData.m_szElderName;

				m_dwPopUpWantedGold = 0;
				m_dwPopUpWantedGold = GlobalData.GetWantedMoney(m_pSelectedRevengeSlot.m_uiData.m_wSisterLevel,
					m_pSelectedRevengeSlot.m_uiData.m_wNotoriousRank);
		    }
			else
			{
				NGUITools.SetActive(m_uirevengelist[i].m_uiData.m_pSelected.gameObject, false);
			}
		}
	}

	//미션탭 정보 보기 버튼
	private void OnClick_Mission_InfoButton(GameObject _pObj)
	{
		// The info popup is suppressed in tutorial mode.
		if(!SingleTon.MyChar.m_flagTutorialMode)
		{
			View_InfoPopUp();
		}
	}
	//미션 탭 설득 버튼 
	private void OnClick_Mission_PersuadeButton(GameObject _pObj)
	{
		// Each mission action button clears the other flags, sets its own and opens the popup.
		// View_PopUp and OnClick_PopUpOkButton then act on that one flag.
		m_flagAttack = false;
		m_flagBuyNaram = false;
		m_flagMissionGiveUp = false;
		m_flagResult = false;
		m_flagRevenge_GiveUp = false;
		m_flagRevenge_AddNaram = false;
		m_flagThreat = false;

		m_flagPersuade = true;
		View_PopUp();
	}
	//미션 탭 위협 버튼
	private void OnClick_Mission_ThreatButton(GameObject _pObj)
	{
		m_flagAttack = false;
		m_flagBuyNaram = false;
		m_flagMissionGiveUp = false;
		m_flagResult = false;
		m_flagRevenge_GiveUp = false;
		m_flagRevenge_AddNaram = false;
		m_flagPersuade = false;

		m_flagThreat = true;
		View_PopUp();
	}
	//미션탭 공격 버튼
	private void OnClick_Mission_AttackButton(GameObject _pObj)
	{
		m_flagBuyNaram = false;
		m_flagMissionGiveUp = false;
		m_flagResult = false;
		m_flagRevenge_AddNaram = false;
		m_flagRevenge_GiveUp = false;
		m_flagThreat = false;
		m_flagPersuade = false;

		//튜토리얼 - 미션까기 유도
		m_flagAttack = true;

		// During tutorial step 2, pressing attack moves the mission tutorial from 0 to 1, so
		// MissionTutorial starts blinking the popup OK button instead.
		if((SingleTon.MyChar.m_flagTutorialMode) && (SingleTon.MyChar.TutorialStep == 2))
		{
			if(m_bMissionTutorialStep == 0)
			{
				m_bMissionTutorialStep += 1;

				Debug.Log("m_bMissionTutorialStep : " + m_bMissionTutorialStep);
			}
		}

		View_PopUp();
	}
	//미션탭 결과확인 버튼
	private void OnClick_Mission_ResultCheckButton(GameObject _pObj)
	{
		m_flagAttack = false;
		m_flagBuyNaram = false;
		m_flagMissionGiveUp = false;
		m_flagRevenge_GiveUp = false;
		m_flagRevenge_AddNaram = false;
		m_flagThreat = false;
		m_flagPersuade = false;

		m_flagResult = true;
		View_PopUp();
	}
	//미션탭 좌이동 버튼
	private void OnClick_Mission_LeftMoveButton(GameObject _pObj)
	{
		// Scrolls the mission grid by 740 units. The clip range and the panel position move by
		// opposite amounts so the clipped window follows the content. The panel x is clamped at 0,
		// the left end: from -1000 the result is -260, while from -500 it would be 240 and is
		// clamped to 0.
		int nConstMove = 740;

		Transform grTransform;
		UIPanel grPanel;
		
		grTransform = m_Grid_MissionList.transform.parent;
		grPanel = grTransform.GetComponent<UIPanel>();
		
		Vector4 stClip = grPanel.clipRange;
		Vector3 stPos = grPanel.cachedTransform.localPosition;
		
		stClip.x -= nConstMove;
		stPos.x += nConstMove;
		
		if(stPos.x > 0)
		{
			stClip.x = 0;
			stPos.x = 0;
		}
		
		grPanel.clipRange = stClip;
		grPanel.cachedTransform.localPosition = stPos;
	}
	//미션탭 우이동 버튼
	private void OnClick_Mission_RightMoveButton(GameObject _pObj)
	{
		int nConstMove = 740;
		
		Transform grTransform;
		UIPanel grPanel;
		
		grTransform = m_Grid_MissionList.transform.parent;
		grPanel = grTransform.GetComponent<UIPanel>();
		
		Vector4 stClip = grPanel.clipRange;
		Vector3 stPos = grPanel.cachedTransform.localPosition;
		
		stClip.x += nConstMove;
		stPos.x -= nConstMove;
		
		// The right limit is (slot count - 4.2) * -185. With 10 slots the limit is -1073: from 0
		// the panel moves to -740, and a second press would reach -1480, so it is clamped to -1073
		// with clip x 1073.
		float fMoveLimit = (m_uimissionlist.Count - 4.2f) * -185;
		
		if(stPos.x < fMoveLimit)
		{
			stClip.x = -1 * fMoveLimit;
			stPos.x = fMoveLimit;
		}
		
		grPanel.clipRange = stClip;
		grPanel.cachedTransform.localPosition = stPos;
	}
	//미션 나람버튼
	private void OnClick_Mission_NaramButton(GameObject _pObj)
	{
		// Nothing happens without a selected slot. If the Naram cost is above the character's
		// cash, the purchase popup opens instead. Otherwise the mission update with status 20 is
		// sent once, guarded by m_flagNaramButton.
		if(m_pSelectMissionSlot == null)
		{
			return;
		}

		if(m_pSelectMissionSlot.m_uiData.m_pCostTemplate.m_dwCost > SingleTon.MyChar.m_ObjectInfo.m_dwCash)
		{
			m_flagAttack = false;
			m_flagMissionGiveUp = false;
			m_flagResult = false;
			m_flagRevenge_GiveUp = false;
			m_flagRevenge_AddNaram = false;
			m_flagThreat = false;
			m_flagPersuade = false;

			m_flagBuyNaram = true;
			View_PopUp();

			return;
		}

		if(m_flagNaramButton == false)
		{
			SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_pSelectMissionSlot.m_uiData.m_pMission.m_dwID, 20);
			m_flagNaramButton = true;
		}
	}
	//친구리스트슬롯
	private void OnClick_FriendListSlot(GameObject _pObj)
	{
		// Highlights the clicked friend slot and un-highlights all others. The OK button uses the
		// friend found here.
		m_pSelectFriendListSlot = _pObj;
		m_pSelectFriendSlot = null;
		
		for(int i = 0; i < m_uifriendlist.Count; ++i)
		{
			if(m_uifriendlist[i].m_pSelf.gameObject == m_pSelectFriendListSlot.gameObject)
			{
				NGUITools.SetActive(m_uifriendlist[i].m_uiData.m_pSelected.gameObject, true);
				
				m_pSelectFriendSlot = m_uifriendlist[i];
			}
			else
			{
				NGUITools.SetActive(m_uifriendlist[i].m_uiData.m_pSelected.gameObject, false);
			}
		}
	}
	//친구리스트 팝업
	private void OnClick_FriendListPopUp_Ok(GameObject _pObj)
	{
		// Sends the help request for the selected revenge mission to the chosen friend, then
		// closes and clears the popup. Without a chosen friend, the popup stays open.
		if(m_pSelectFriendSlot != null)
		{
			SingleTon.MyChar.SendCS_BT_REQUESTMISSION_REQ(m_pSelectedRevengeSlot.m_uiData.m_pMission.m_dwID, m_pSelectFriendSlot.m_uiData.m_dwObjectID);
			CloseFriendListPopUp();
		}
	}
	//친구리스트 팝업_취소
	private void OnClick_FriendListPopUp_No(GameObject _pObj)
	{
		CloseFriendListPopUp();
	}

	//현상리스트 - 레벨대 리스트 보기
	private void OnClick_WantedPossibleListButton(GameObject _pObj)
	{
		// The possible and all buttons swap visibility, so only the button for the other view is
		// offered. Each reload drops the wanted selection and hides its detail panel.
		SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ(SingleTon.MyChar.m_ObjectInfo.m_wLevel);
		m_pSelectedWantedSlot = null;
		NGUITools.SetActive(m_pWANTEDOBJECT.gameObject, false);
		NGUITools.SetActive(m_pPossibleWantedListButton.gameObject, false);
		NGUITools.SetActive(m_pAllWantedListButton.gameObject, true);
	}
	//현상리스트 - 전체 리스트 보기
	private void OnClick_WantedAllListButton(GameObject _pObj)
	{
		SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ(1);
		NGUITools.SetActive(m_pWANTEDOBJECT.gameObject, false);
		m_pSelectedWantedSlot = null;
		NGUITools.SetActive(m_pPossibleWantedListButton.gameObject, true);
		NGUITools.SetActive(m_pAllWantedListButton.gameObject, false);
	}
	//현상금 등록 버튼
	private void OnClick_WantedAddGoldButton(GameObject _pObj)
	{
		// The flag is set even when no slot is selected or the slot's object id is the player's
		// own; the popup opens only for another character.
		m_flagRevenge_AddNaram = true;

		if(m_pSelectedWantedSlot != null)
		{
			if(m_pSelectedWantedSlot.m_uiData.m_dwObjectID == SingleTon.MyChar.m_dwObjectID)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_104));
			}
			else
			{
				View_PopUp();
			}
		}
	}
	//현상수행 버튼
	private void OnClick_WantedPerformanceButton(GameObject _pObj)
	{
		if(m_pSelectedWantedSlot != null)
		{
			// Performing a bounty needs at least 10 AP. It is refused with a message when the
			// slot's CheckMyRegist returns true.
			if(SingleTon.MyChar.m_ObjectInfo.m_wAP < 10)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_25));
			}
			else
			{
				if(m_pSelectedWantedSlot.CheckMyRegist() == true)
				{
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_26));
				}
				else
				{
					SingleTon.MyChar.SendCS_BT_WANTEDATTACK_REQ(m_pSelectedWantedSlot.m_uiData.m_dwObjectID, m_pSelectedWantedSlot.m_uiData.m_dwID);
				}
			}
		}
	}
	//현상리스트 - 좌이동
	private void OnClick_WantedMoveLeftButton(GameObject _pObj)
	{
		// The page arrows ask the server for the neighbouring page. The list and m_bCurPage change
		// only when the reply reaches WantedList and GetWantedPage.
		if(m_bCurPage == 1)
		{
			return;
		}

		SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ((byte)(m_bCurPage - 1));
	}
	//현상리스트 - 우이동
	private void OnClick_WantedMoveRightButton(GameObject _pObj)
	{
		if(m_bCurPage == m_bMaxPage)
		{
			return;
		}

		SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ((byte)(m_bCurPage + 1));
	}

	//복수 - 도움 요청 버튼
	private void OnClick_RevengeRequestButton(GameObject _pObj)
	{
		if(m_pSelectedRevengeSlot != null)
		{
			// A mission already in HELP status shows a message. Otherwise the friend popup opens
			// only when the friend list has at least one entry.
			if(m_pSelectedRevengeSlot.m_uiData.m_pMission.m_bStatus == (byte)eMISSION_RESULT_TYPE.eMRT_HELP)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_3));
			}
			else
			{
				ArrayList _list = SingleTon.MyChar.m_FriendMgr.GetList();

				if(1 <= _list.Count)
				{
					View_FriendListPopUp(_list);
				}
				else
				{
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_0));
				}
			}
		}
	}

	//복수 - 현상 버튼
	private void OnClick_Revenge_WantedButton(GameObject _pObj)
	{
		// Opens the bounty popup for the selected revenge target. Because ERMS is
		// eRMS_RevengeList, OK then reads m_pSelectedRevengeSlot.
		m_flagRevenge_AddNaram = true;

		View_PopUp();
	}
	//복수 - 공격 버튼
	private void OnClick_Revenge_AttackButton(GameObject _pObj)
	{
		// Brother targets are moved to BATTLE and every other target type to PROGRESS;
		// MissionButtonReqPacket makes the same choice for missions.
		if(m_pSelectedRevengeSlot.m_uiData.m_pMission.m_bTargetType == (byte)eTARGET_TYPE.ETT_BROTHER)
		{
			SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_pSelectedRevengeSlot.m_uiData.m_pMission.m_dwID, (byte)eMISSION_RESULT_TYPE.eMRT_BATTLE);
		}
		else
		{
			SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_pSelectedRevengeSlot.m_uiData.m_pMission.m_dwID, (byte)eMISSION_RESULT_TYPE.eMRT_PROGRESS);
		}
	}
	//복수 - 포기버튼
	private void OnClick_Revenge_GiveUpButton(GameObject _pObj)
	{
		// Clears the mission flags and the bounty flag so that View_PopUp takes the give-up branch
		// of the revenge list.
		m_flagAttack = false;
		m_flagBuyNaram = false;
		m_flagMissionGiveUp = false;
		m_flagResult = false;
		m_flagThreat = false;
		m_flagPersuade = false;

		m_flagRevenge_GiveUp = true;
		m_flagRevenge_AddNaram = false;

		View_PopUp();
	}
	//정보 끄기
	private void OnCLick_MissionInfo_CloseButton(GameObject _pObj)
	{
		NGUITools.SetActive(m_pInformationPopUpPanel.gameObject, false);
	}


	#endregion

	//@@-------------------------------------------------------
	//@@=================서바이벌 현황판 리스트==================
	public void Survival_MyInfoSet(string szMyName, ushort wMyLevel, uint dwMyRank, uint dwMYWinCount, RSTime MyDay)
	{
		// Fills the player's own survival line. A rank of 0 shows the no-rank text, and a win
		// count of 0 leaves that label empty. The year.month.day date appears only when both rank
		// and wins are non-zero.
		string szName = szMyName +
			" [Lv" + wMyLevel + "]";
		m_Label_Survival_MyNameLevel.text = szName;

		//랭킹이 없는 경우
		if(dwMyRank == 0)
		{
			m_Label_Survival_MyRanking.text = StringData.GetStringData(StringData.FCNGUIMission_10);
		}
		else
		{
			m_Label_Survival_MyRanking.text = StringData.GetStringData(StringData.UIAreaInfo_34, dwMyRank.ToString());
		}

		//승리 횟수가 없는 경우
		if(dwMYWinCount == 0)
		{
			m_Label_Survival_MyWinCount.text = string.Empty;
		}
		else
		{
			m_Label_Survival_MyWinCount.text = StringData.GetStringData(StringData.UIMission_45, dwMYWinCount.ToString());
		}

		//등록된 날짜
		ushort _nYear = MyDay.m_wYear;
		ushort _nMonth = MyDay.m_wMonth;
		ushort _nDay = MyDay.m_wDay;
		
		if(dwMyRank != 0 && dwMYWinCount != 0)
		{
			m_Label_Survival_MyDay.text = _nYear.ToString() + "." 
				+ _nMonth.ToString()+ "." + _nDay.ToString();
		}
		else
		{
			m_Label_Survival_MyDay.text = string.Empty;
		}

	}
	/// <summary>
	/// Creates wCnt hidden rows named "1" up to wCnt, so SurvivalList can find a row by rank. With
	/// wCnt 0 the grid ends empty.
	/// </summary>
	public void SurvivalListSet(ushort wCnt)
	{
		SurvivalListAllClear();

		for(ushort i = 1; i <= wCnt; ++i)
		{

			UISurvivalList liSurvival = new UISurvivalList(m_Grid_SurvivalList.gameObject, m_objSurvivalSlotTemplate);
			
			liSurvival.m_pSelf.name = i.ToString();
			
			liSurvival.SetUIData((uint)0, string.Empty, 0);
			m_uisurvivallist.Add(liSurvival);
			
			NGUITools.SetActive(liSurvival.m_pSelf.gameObject, false);
		}
		//템플릿 비활성화
		NGUITools.SetActive(m_objSurvivalSlotTemplate.gameObject, false);
	}

	public void SurvivalListAllClear()
	{
		for(int i = m_uisurvivallist.Count - 1; i >= 0; --i)
		{
			GameObject.Destroy(m_uisurvivallist[i].m_pSelf.gameObject);
		}
		m_uisurvivallist.Clear();
	}
	/// <summary>
	/// Read order must match the packet layout: a word count, then for each entry an id, name,
	/// level, rank, win count and an RSTime. Id and level are read only to advance through the
	/// packet. Each entry fills and shows the row whose name equals its rank; an entry with a rank
	/// outside 1 to count finds no row and stays hidden.
	/// </summary>
	public void SurvivalList(Packet pPacket)
	{
		ushort wCnt = pPacket.ReadWord();
		SurvivalListSet(wCnt);

		for(ushort i = 0; i < wCnt; ++i)
		{
			//내 정보들
			uint _nMyID = pPacket.ReadDWord();
			string _szMyName = pPacket.ReadString();

			ushort _wMyLevel = pPacket.ReadWord();
			uint _dwMyRank = pPacket.ReadDWord();
			uint _dwMyWin = pPacket.ReadDWord();
			RSTime _MyDay = new RSTime(pPacket);

			for(ushort k = 0; k < m_uisurvivallist.Count; ++k)
			{
				if(m_uisurvivallist[k].m_pSelf.name == _dwMyRank.ToString())
				{
					m_uisurvivallist[k].SetUIData(_dwMyRank, _szMyName, _dwMyWin);
					NGUITools.SetActive(m_uisurvivallist[k].m_pSelf.gameObject, true);
					break;
				}
			}
		}

		m_Grid_SurvivalList.repositionNow = true;
	}
	//										 END_서바이벌 리스트========
	//=======================================================


	//메뉴가 활성화 되기 전 생성을 하려고 했미나 그러지 못해서 바꿈
	public void RevengeList()
	{
		// The template is active only while cloning, so new slots start active, and is switched
		// off afterwards so the template itself does not appear in the grid.
		RevengeListAllClear();

		ArrayList list = SingleTon.Brother.m_MissionMgr.GetRevengeList();

		NGUITools.SetActive(m_objRevengeSlotTemplate.gameObject, true);

		for(int i = 0; i < list.Count; ++i)
		{
			UIRevengeList _uiRevengeList = new UIRevengeList(m_Grid_RevnegeList.gameObject, m_objRevengeSlotTemplate);

			Mission _revengeList = (Mission)list[i];

			_uiRevengeList.SetUIData(_revengeList.m_dwID, _revengeList.m_pElderObject.m_dwID,_revengeList.m_wMissionID,
				_revengeList.m_pElderObject.m_szName, _revengeList.m_pElderObject.m_wLevel, _revengeList);

			UIEventListener.Get(_uiRevengeList.m_pSelf.gameObject).onClick += OnClick_RevengeListSlot;
			m_uirevengelist.Add(_uiRevengeList);
		}
		NGUITools.SetActive(m_objRevengeSlotTemplate.gameObject, false);
		m_Grid_RevnegeList.repositionNow = true;
	}
	public void RevengeListAllClear()
	{
		// Destroying the old slots also resets the scroll bar to the top, so the rebuilt list
		// starts at its first entry.
		NGUITools.SetActive(m_objRevengeSlotTemplate.gameObject, true);

		for(int i = m_uirevengelist.Count - 1; i >= 0; --i)
		{
			GameObject.Destroy(m_uirevengelist[i].m_pSelf.gameObject);
		}

		NGUITools.SetActive(m_objRevengeSlotTemplate.gameObject, false);

		m_Grid_RevnegeList.repositionNow = true;
		m_uirevengelist.Clear();
		m_Scroll_RevengeList.scrollValue = 0;	
	}

	/// <summary>
	/// The log slots have no click handler. Each one only displays name, level, revenge type,
	/// result type and creation time.
	/// </summary>
	public void RevengeLogList(ArrayList pRevengeLogList)
	{
		RevengeLogListAllClear();

		NGUITools.SetActive(m_objRevengeLogSlotTemplate.gameObject, true);
		for(int i = 0; i < pRevengeLogList.Count; ++i)
		{
			UIRevengeLogList refRecengeLogList = new UIRevengeLogList(m_Grid_RevengeLogList.gameObject, m_objRevengeLogSlotTemplate);

			RevengeLog _uiRevengeLog = (RevengeLog)pRevengeLogList[i];

			string revengeObjectname = _uiRevengeLog.m_szName;
			ushort revengeObjectLv = _uiRevengeLog.m_wLevel;
			byte revengeType = _uiRevengeLog.m_bRevengeType;
			byte resutlType = _uiRevengeLog.m_bResultType;
			RSTime revengeTime = _uiRevengeLog.m_CreateTime;

			refRecengeLogList.SetUIData(revengeObjectname, revengeObjectLv, revengeType, resutlType, revengeTime);
			m_uirevengeloglist.Add(refRecengeLogList);
		}
		//템플릿 비활성화
		NGUITools.SetActive(m_objRevengeLogSlotTemplate.gameObject, false);
		m_Grid_RevengeLogList.repositionNow = true;
	}
	public void RevengeLogListAllClear()
	{
		// Returns without touching the template or the grid when there are no slots.
		if(m_uirevengeloglist.Count == 0)
		{
			return;
		}

		for(int i = m_uirevengeloglist.Count - 1; i >= 0; --i)
		{
			GameObject.Destroy(m_uirevengeloglist[i].m_pSelf.gameObject);
		}

		//템플릿 비활성화
		NGUITools.SetActive(m_objRevengeLogSlotTemplate.gameObject, false);

		m_Grid_RevengeLogList.repositionNow = true;
		m_uirevengeloglist.Clear();
	}

	public void WantedList(ArrayList pWantedList)
	{
		// Each slot gets a back reference to its own UIWantedList, so OnClick_WantedListSlot can
		// find it from the clicked object. One object info request is sent per target, and the
		// replies come back through WantedListAllSetting to complete the rows.
		WantedListAllClear();

		m_ScrollWanted.scrollValue = 0; 
		NGUITools.SetActive(m_objWantedListSlotTemplate.gameObject, true);
		for(int i = 0; i < pWantedList.Count; ++i)
		{
			UIWantedList refWantedList = new UIWantedList(m_Grid_WantedList.gameObject, m_objWantedListSlotTemplate);

			Wanted _WantedList = (Wanted)pWantedList[i];

			refWantedList.SetUIData(_WantedList.m_dwID, _WantedList.m_dwObjectID, _WantedList.m_wLevel,
				_WantedList.m_szName, _WantedList.m_dwMoney, _WantedList.m_wRemainMinute, _WantedList.m_listRegister);

			UIEventListener.Get(refWantedList.m_pSelf.gameObject).onClick += OnClick_WantedListSlot;
			m_uiwantedlist.Add(refWantedList);
			refWantedList.m_uiData.THIS_UIWANTEDLIST = refWantedList;
			SingleTon.MyChar.SendCS_IF_OBJECTINFO_REQ(1,  _WantedList.m_dwObjectID, 1, 0);
		}

		//템플릿 비활성화
		NGUITools.SetActive(m_objWantedListSlotTemplate.gameObject, false);
		m_Grid_WantedList.repositionNow = true;
	}
	public void WantedListAllClear()
	{
		if(m_uiwantedlist.Count == 0)
		{
			return;
		}

		//템플릿 활성화
		NGUITools.SetActive(m_objWantedListSlotTemplate.gameObject, true);

		for(int i = m_uiwantedlist.Count - 1; i >= 0; --i)
		{
			GameObject.Destroy(m_uiwantedlist[i].m_pSelf.gameObject);
		}

		//템플릿 비활성화
		NGUITools.SetActive(m_objWantedListSlotTemplate.gameObject, false);

		m_Grid_WantedList.repositionNow = true;
		m_uiwantedlist.Clear();
		
		
	}
	//현상 리스트
	public void WantedListAllSetting(BrotherObjectInfo _brotherinfo, GameObjectInfo _elderinfo)
	{
	    // Matches a reply to a row by comparing the row's name label with the elder name. Only the
	    // first matching row is updated, so a second row with the same name is not filled by this
	    // reply.
	    foreach(UIWantedList it in m_uiwantedlist)
	    {
	        if (it.m_uiData.m_LabelName.text == _elderinfo.m_szName)
	        {
	          it.GetInfo(_brotherinfo, _elderinfo);
	          break;
	        }
	    }
    }

	/// <summary>
	/// Clears the detail labels, then writes "[achievement]Name[LvN]", with the bracketed
	/// achievement only when it is not empty. It also writes the sister name and level, the
	/// remaining minutes through the localized format string, both ranks, and the gold text copied
	/// from the slot's own label.
	/// </summary>
	private void WantedUserInfo(UIWantedList _WantedUser)
	{
		m_LabelWantedBrotherStatus.text = string.Empty;
		m_LabelWantedSisterNameLevel.text = string.Empty;
		m_LabelWantedTime.text = string.Empty;
		m_LabelWantedTotalRank.text = string.Empty;
		m_LabelWantedNotriousRank.text = string.Empty;

		NGUITools.SetActive(m_pWANTEDOBJECT.gameObject, true);

		StringBuilder sb1 = new StringBuilder();
		sb1.Length = 0;

		if(_WantedUser.m_uiData.m_szElderAchivement != string.Empty)
		{
			sb1.AppendFormat("[{0}]",
				_WantedUser.m_uiData.m_szElderAchivement);
		}
		sb1.Append(_WantedUser.m_uiData.m_szElderName);
		sb1.AppendFormat("[Lv{0}]",
			_WantedUser.m_uiData.m_wElderLevel.ToString());

		m_LabelWantedBrotherStatus.text = sb1.ToString();

		StringBuilder sb2 = new StringBuilder();
		sb2.Length = 0;
		sb2.AppendFormat("{0}[Lv{1}]", _WantedUser.m_uiData.m_szSisterName, _WantedUser.m_uiData.m_wSisterLevel.ToString());

		m_LabelWantedSisterNameLevel.text = sb2.ToString();

		StringBuilder sb3 = new StringBuilder();
		sb3.Length = 0;
		sb3.AppendFormat(StringData.GetStringData(StringData.PositiveEffect_2), _WantedUser.m_uiData.m_wRemainMinute.ToString());

		m_LabelWantedTime.text = sb3.ToString();
		m_LabelWantedTotalRank.text = _WantedUser.m_uiData.m_dwTotalRank.ToString();
		m_LabelWantedNotriousRank.text = _WantedUser.m_uiData.m_wNotoriousRank.ToString();
		m_LabelWantedGold.text = _WantedUser.m_uiData.m_LabelGold.text;

		sb1.Length = 0;
		sb2.Length = 0;
		sb3.Length = 0;
	}

	/// <summary>
	/// The help and bounty buttons are always shown for a selected target. Attack and give-up are
	/// shown only while the mission status is neither SUCCESS nor FAIL.
	/// </summary>
	private void RevengeUserInfo(UIRevengeList _RevengeList)
	{
		m_Label_Revenge_Achivement.text = string.Empty;
		m_Label_Revenge_NameLevel.text = string.Empty;
		m_Label_Revenge_Rank.text = string.Empty;
		m_Label_Revenge_Notrious.text = string.Empty;
		m_Label_Revenge_Fame.text = string.Empty;
		m_Label_Revenge_GuildName.text = string.Empty;
		m_Label_Revenge_SisterNameLevel.text = string.Empty;

		m_Label_Revenge_Achivement.text = _RevengeList.m_uiData.m_szElderAchivement;

		StringBuilder sb1 = new StringBuilder();
		m_Label_Revenge_NameLevel.text =  sb1.AppendFormat("{0}[Lv{1}]", 
			_RevengeList.m_uiData.m_szElderName, _RevengeList.m_uiData.m_wElderLevel.ToString()).ToString();
		m_Label_Revenge_Rank.text = _RevengeList.m_uiData.m_dwTotalRank.ToString();
		m_Label_Revenge_Notrious.text = _RevengeList.m_uiData.m_wNotoriousRank.ToString();
		m_Label_Revenge_Fame.text = _RevengeList.m_uiData.m_wFameRank.ToString();
		m_Label_Revenge_GuildName.text = _RevengeList.m_uiData.m_szGuildName;
		
		StringBuilder sb2 = new StringBuilder();
		m_Label_Revenge_SisterNameLevel.text = sb2.AppendFormat("{0}[Lv{1}]",
			_RevengeList.m_uiData.m_szSisterName, _RevengeList.m_uiData.m_wSisterLevel.ToString()).ToString();

		//정보 전체 이펙트 활성화
		NGUITools.SetActive(m_pRevengeInfoText.gameObject, true);

		//하단 버튼 이펙트 활성화
		NGUITools.SetActive(m_pRevenge_RevnegeRequestButton.gameObject, true);
		NGUITools.SetActive(m_pRevenge_WantedButton.gameObject, true);

		if(_RevengeList.m_uiData.m_pMission.m_bStatus != (byte)eMISSION_RESULT_TYPE.eMRT_SUCCESS
			&& _RevengeList.m_uiData.m_pMission.m_bStatus != (byte)eMISSION_RESULT_TYPE.eMRT_FAIL)
		{
			NGUITools.SetActive(m_pRevenge_AttackButton.gameObject, true);
			NGUITools.SetActive(m_pRevenge_GiveUpButton.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(m_pRevenge_AttackButton.gameObject, false);
			NGUITools.SetActive(m_pRevenge_GiveUpButton.gameObject, false);
		}

		sb1.Length = 0;
		sb2.Length = 0;
	}

	/// <summary>
	/// bType 0 shows 1/1. Otherwise bCount is the current page, each page holds 15 rows, and the
	/// last page is total / 15 + 1. For example, a total of 16 gives 16 / 15 + 1 = 2 pages, and a
	/// total of 40 gives 3.
	/// </summary>
	public void GetWantedPage(byte bType, ushort wTotalCount =0, byte bCount = 0)
	{
		StringBuilder sb = new StringBuilder();

		if(bType == 0)
		{
			m_LabelWantedPage.text = "1/1";
			m_bMaxPage = 1;
			bCount = 1;
		}
		else
		{
			m_bCurPage = (byte)bCount;

			if(wTotalCount <= 15)
			{
				m_LabelWantedPage.text = sb.AppendFormat("{0}/1", bCount.ToString()).ToString();
				m_bMaxPage = 1;
			}
			else
			{
				byte maxpage = (byte)(wTotalCount/15 + 1);

				m_LabelWantedPage.text = sb.AppendFormat("{0}/{1}", bCount.ToString(), maxpage.ToString()).ToString();
				m_bMaxPage = maxpage;
			}
		}
	}
	//친구 리스트
	public void FriendList(ArrayList pFriendList)
	{
		// Same clone-from-template pattern as the other lists. Every friend slot gets
		// OnClick_FriendListSlot so a choice can be made before OK.
		FriendListAllClear();

		//템플릿 활성화
		NGUITools.SetActive(m_objFriendSlotTemplate.gameObject, true);

		for(int i = 0; i < pFriendList.Count; ++i)
		{
			UIFriendList refFriendList = new UIFriendList(m_Grid_FriendList.gameObject, m_objFriendSlotTemplate);

			Friend _friendList = (Friend)pFriendList[i];

			refFriendList.SetUIData(_friendList.m_dwObjectID, _friendList.m_wLevel, _friendList.m_szName);

			UIEventListener.Get(refFriendList.m_pSelf.gameObject).onClick += OnClick_FriendListSlot;
			m_uifriendlist.Add(refFriendList);
		}

		//템플릿 비활성화
		NGUITools.SetActive(m_objFriendSlotTemplate.gameObject, false);
		m_Grid_FriendList.repositionNow = true;
	}

	public void FriendListAllClear()
	{
		NGUITools.SetActive(m_objFriendSlotTemplate.gameObject, true);
		
		for(int i = m_uifriendlist.Count - 1; i >= 0; --i)
		{
			GameObject.Destroy(m_uifriendlist[i].m_pSelf.gameObject);
		}
		NGUITools.SetActive(m_objFriendSlotTemplate.gameObject, false);
		
		m_Grid_FriendList.repositionNow = true;
		m_uifriendlist.Clear();
	}

	#region Mission Function
	//Mission 슬롯 함수 및 드래그 관련 함수
	private void MissionCreate(ref UIMissionList refMissionList, ref Mission pMission)
	{
		// Links the slot to its mission and names its object after the mission id. The click and X
		// handlers are attached only outside tutorial mode, where MissionTutorial drives the
		// selection instead.
		refMissionList.m_uiData.m_pMission = pMission;
		refMissionList.m_pSelf.name = pMission.m_dwID.ToString();
		refMissionList.m_uiData.THIS_UIMISSIONLIST = refMissionList;

		if(!SingleTon.MyChar.m_flagTutorialMode)
		{
			UIEventListener.Get(refMissionList.m_pSelf.gameObject).onClick += OnClick_MissionListSlot;
			UIEventListener.Get(refMissionList.m_uiData.m_pXButton.gameObject).onClick += OnClick_MissionGiveUpButton;
		}
	}

	public void CreateMissionListIEnum()
	{
		// Unity can start a coroutine only on an active object, so the build is skipped while this
		// UI is hidden.
		if(this.gameObject.active)
			StartCoroutine(CoMissionList());
	}
	/// <summary>
	/// Builds or refreshes mission slots, yielding after each eligible mission. It does anything
	/// only when the manager holds more missions than there are slots. Missions with brother or
	/// monster targets get no slot. Below high quality the loop is capped at 40 counted missions.
	/// Existing slots are reused by position. Under the cap, a reused slot whose mission has
	/// reached status 9 is removed, and its position goes to the next mission.
	/// </summary>
	IEnumerator CoMissionList()
	{
		ArrayList pMissionList = SingleTon.Brother.m_MissionMgr.GetList();

		if(pMissionList.Count > m_uimissionlist.Count)
		{
			int nMissionCreateLimit = 0;
			if(!StringData.IsHighQuality())
				nMissionCreateLimit = 40;

			m_nMissionCount = 0;
			m_nCompleteMissionCount = 0;
			int m_nuiMissionCnt = 0;

			for(int nCnt = 0; nCnt < pMissionList.Count; ++nCnt)
			{
				Mission pMission = (Mission)pMissionList[nCnt];

				// 접대 미션은 리스트에 표시하지 않음
				if(pMission.m_bTargetType != (byte)eTARGET_TYPE.ETT_BROTHER 
					&& pMission.m_bTargetType != (byte)eTARGET_TYPE.ETT_MONSTER)		// 접대미션 포함하지 않음...
				{
					// m_nMissionCount counts every eligible mission seen so far, including those
					// beyond the cap, so the total in the label can exceed the number of slots.
					if(nMissionCreateLimit == 0 || m_nMissionCount < nMissionCreateLimit)
					{
						// 해결된 미션 완료 목록에 임시추가
						if(nMissionCreateLimit != 0 && pMission.m_bStatus >= 9)
						{
							m_nCompleteMissionCount++;
							continue;
						}

						UIMissionList MissionList = null;
						if(m_uimissionlist.Count <= m_nuiMissionCnt)
						{
							// The template is switched off after every step below; a clone of it must start active.
							NGUITools.SetActive(m_objMissionSlotTemplate.gameObject, true);
							MissionList = new UIMissionList(m_Grid_MissionList.gameObject, m_objMissionSlotTemplate);

							MissionCreate(ref MissionList, ref pMission);
							
							MissionList.m_uiData.m_nIndex = nCnt;
							m_uimissionlist.Add(MissionList);
							
							MissionList.SetUIData(pMission);
							
							if(MissionList.m_uiData.m_pMission.m_bStatus >= 9)
							{
								m_nCompleteMissionCount+=1;
							}
							
							FCNGUIBase pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
							
							// Slots are hidden while the mission menu is inactive; otherwise their
							// status display is applied at once.
							if(!pMenu.gameObject.active)
							{
								NGUITools.SetActive(MissionList.m_pSelf.gameObject, false);
							}
							else
							{
								MissionList.MissionStatusChange(MissionList.m_uiData.m_pMission.m_bStatus);
							}

							m_nuiMissionCnt++;
						}
						else
						{
							MissionList = m_uimissionlist[m_nuiMissionCnt];				
							m_nuiMissionCnt++;
							
							if(MissionList.m_uiData.m_pMission.m_bStatus >= 9)
							{
								m_nCompleteMissionCount+=1;
							}
							
							FCNGUIBase pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
							
							if(!pMenu.gameObject.active)
							{
								NGUITools.SetActive(MissionList.m_pSelf.gameObject, false);
							}
							else
							{
								MissionList.MissionStatusChange(MissionList.m_uiData.m_pMission.m_bStatus);
							}
							
							if(nMissionCreateLimit != 0 && MissionList.m_uiData.m_pMission.m_bStatus >= 9)
							{
								RemoveMission(MissionList.m_uiData.m_pMission);
								m_nuiMissionCnt--;
							}
						}
					}
					m_nMissionCount++;
					m_Grid_MissionList.repositionNow = true;
				}
				
				//템플릿 비활성화
				NGUITools.SetActive(m_objMissionSlotTemplate.gameObject, false);
				
				m_Grid_MissionList.repositionNow = true;
				MissionCountSetting();

				// WaitForSeconds(0) still suspends until a later frame, so slot creation is spread
				// over several frames.
				yield return new WaitForSeconds(0);
			}
		}
	}


	/// <summary>
	/// Re-applies slot data to the slots from m_nIndex - 5 up to m_nIndex + 4, clamped to the list.
	/// For index 2 in 20 slots that is 0 to 6. For index 18 it is 13 to 19, because the end of 23
	/// is clamped to 20.
	/// </summary>
	public void OnDragList(GameObject go, Vector2 delta)
	{
		if(go == null) return;

		int index = go.GetComponent<UIMissionListData>().m_nIndex;

		int nStart = index - 5;
		if(nStart < 0)
			nStart = 0;

		int nEnd = index + 5;
		if(nEnd > m_uimissionlist.Count)
			nEnd = m_uimissionlist.Count;

		for(int i = nStart; i < nEnd; i++)
		{
			m_uimissionlist[i].SetUIData(m_uimissionlist[i].m_uiData.m_pMission);
		}
	}

	/// <summary>
	/// Uses the same refresh window as OnDragList, run when a slot is dropped.
	/// </summary>
	public void OnDropList(GameObject go, GameObject go2)
	{
		if(go == null) return;

		int index = go.GetComponent<UIMissionListData>().m_nIndex;

		int nStart = index - 5;
		if(nStart < 0)
			nStart = 0;

		int nEnd = index + 5;
		if(nEnd > m_uimissionlist.Count)
			nEnd = m_uimissionlist.Count;

		for(int i = nStart; i < nEnd; i++)
		{
			m_uimissionlist[i].SetUIData(m_uimissionlist[i].m_uiData.m_pMission);
		}
	}

	/// <summary>
	/// Unlike RemoveMission, this leaves the counts and the selection untouched.
	/// </summary>
	public void MissionListAllClear()
	{
		if(m_uimissionlist.Count == 0)
		{
			return;
		}

		for(int i = m_uimissionlist.Count - 1; i >= 0; --i)
		{
			GameObject.Destroy(m_uimissionlist[i].m_pSelf.gameObject);
		}
		
		m_Grid_MissionList.repositionNow = true;
		m_uimissionlist.Clear();
	}
	/// <summary>
	/// With a slot, fills the AP, EXP, gold and description labels and chooses the action buttons.
	/// With null, deselects the current slot and hides everything. The info button also needs an
	/// active mission menu and the slot's selection marker. The Naram cost label falls back to 10
	/// when the slot has no cost template.
	/// </summary>
	public void MissionInfo(UIMissionList _UIMissionList = null)
	{
		//임시 복수 예외처리
		if(_UIMissionList != null)
		{
			NGUITools.SetActive(m_pMission_InfoText.gameObject, true);
			NGUITools.SetActive(m_pBottomToolTipImage.gameObject, false);
			m_Label_Mission_AP.text = _UIMissionList.m_uiData.m_pMission.m_wUseAp.ToString();
			m_Label_Mission_EXP.text = _UIMissionList.m_uiData.m_pMission.m_dwExp.ToString();
			m_Label_Mission_GOLD.text = GlobalData.CalGoldComma(_UIMissionList.m_uiData.m_pMission.m_dwMoney);
			m_Label_Mission_Content.text = _UIMissionList.m_uiData.m_pMission.m_pMissionTemplate.m_szDescription;

			FCNGUIBase pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);

			if(pMenu.gameObject.active && _UIMissionList.m_uiData.m_pSelected.active)
				NGUITools.SetActive(m_pMission_InformationButton.gameObject, true);
			
			
			//나람 기능 새로 추가(나라을 구매함에 따라 진행하는 작업들)
			m_LabelNaramButton_MissionName.text = _UIMissionList.m_uiData.m_pMission.m_pMissionTemplate.m_szName;			
			if ((_UIMissionList.m_uiData != null) && 
				(_UIMissionList.m_uiData.m_pCostTemplate != null))
			{
				m_LabelNaramButton_NaramCost.text = _UIMissionList.m_uiData.m_pCostTemplate.m_dwCost.ToString();
			}
			else
			{
				m_LabelNaramButton_NaramCost.text = "10";
			}

			// In tutorial mode the Naram button appears only from TutorialStep 4; outside tutorial
			// mode it is always shown before the status checks below.
			if(SingleTon.MyChar.m_flagTutorialMode)
			{
				if(SingleTon.MyChar.TutorialStep < 4)
				{
					NGUITools.SetActive(m_pMission_NaramButton.gameObject, false);
				}
				else
				{
					NGUITools.SetActive(m_pMission_NaramButton.gameObject, true);
				}
			}
			else
			{
				NGUITools.SetActive(m_pMission_NaramButton.gameObject, true);
			}

			//중지/완료/실패 된 미션임
			if(_UIMissionList.m_uiData.m_pMission.m_bStatus == (byte)eMISSION_RESULT_TYPE.eMRT_SUCCESS
				|| _UIMissionList.m_uiData.m_pMission.m_bStatus == (byte)eMISSION_RESULT_TYPE.eMRT_FAIL
				|| _UIMissionList.m_uiData.m_pMission.m_bStatus == (byte)eMISSION_RESULT_TYPE.eMRT_GIVEUP) 
			{
				//우측하단 텍스트 비활성화
				NGUITools.SetActive(m_pMission_InfoText.gameObject, false);
				// Finished missions (success, fail or give-up) lose the info text and every action
				// button, including the Naram button that was just shown above.
				NGUITools.SetActive(m_pMission_ResultCheckButton.gameObject, false);
				NGUITools.SetActive(m_pMission_NaramButton.gameObject, false);
				NGUITools.SetActive(m_pMission_PersuadeButton.gameObject, false);
				NGUITools.SetActive(m_pMission_ThreatButton.gameObject, false);
				NGUITools.SetActive(m_pMission_AttackButton.gameObject, false);
			}
			else if(_UIMissionList.m_uiData.m_pMission.m_pMissionTemplate.m_bBattleType == (byte)eBATTLE_TYPE.eBT_RESULTCHECK)
			{
				// Result-check missions offer only the result button. Special missions offer
				// persuade, threat and attack. All others offer attack alone.
				NGUITools.SetActive(m_pMission_ResultCheckButton.gameObject, true);
				NGUITools.SetActive(m_pMission_PersuadeButton.gameObject, false);
				NGUITools.SetActive(m_pMission_ThreatButton.gameObject, false);
				NGUITools.SetActive(m_pMission_AttackButton.gameObject, false);
			}
			else if((_UIMissionList.m_uiData.m_pMission.m_pMissionTemplate.m_bBattleType == (byte)eBATTLE_TYPE.eBT_SPECIAL))
			{
				NGUITools.SetActive(m_pMission_ResultCheckButton.gameObject, false);
				
				NGUITools.SetActive(m_pMission_PersuadeButton.gameObject, true);
				NGUITools.SetActive(m_pMission_ThreatButton.gameObject, true);
				NGUITools.SetActive(m_pMission_AttackButton.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(m_pMission_ResultCheckButton.gameObject, false);
				NGUITools.SetActive(m_pMission_PersuadeButton.gameObject, false);
				NGUITools.SetActive(m_pMission_ThreatButton.gameObject, false);
				NGUITools.SetActive(m_pMission_AttackButton.gameObject, true);
			}
		}
		else
		{
			//선택되어 있던 미션 슬롯은 선택 해제
			if(m_pSelectMissionSlot != null)
			{
				// The slot is unmarked only when the manager still holds a mission with that id.
				Mission _mission = SingleTon.Brother.m_MissionMgr.GetMission(m_pSelectMissionSlot.m_uiData.m_pMission.m_dwID);
				if(null != _mission)
				{
					m_pSelectMissionSlot.NoneSelected();
				}
			}

			m_pSelectMissionListSlot = null;
			m_pSelectMissionSlot = null;
			NGUITools.SetActive(m_pBottomToolTipImage.gameObject, true);
			NGUITools.SetActive(m_pMission_InformationButton.gameObject, false);
			NGUITools.SetActive(m_pMission_NaramButton.gameObject, false);

			//텍스트 설정될 정보창
			NGUITools.SetActive(m_pMission_InfoText.gameObject, false);
			NGUITools.SetActive(m_pMission_ResultCheckButton.gameObject, false);
			NGUITools.SetActive(m_pMission_NaramButton.gameObject, false);
			NGUITools.SetActive(m_pMission_PersuadeButton.gameObject, false);
			NGUITools.SetActive(m_pMission_ThreatButton.gameObject, false);
			NGUITools.SetActive(m_pMission_AttackButton.gameObject, false);

			// Clearing every flag here means that leaving the mission tab or losing the selection
			// cancels any pending popup action.
			m_flagAttack = false;
			m_flagBuyNaram = false;
			m_flagMissionGiveUp = false;
			m_flagPersuade = false;
			m_flagResult = false;
			m_flagRevenge_GiveUp = false;
			m_flagRevenge_AddNaram = false;
			m_flagThreat = false;
		}
	}
	//미션을 위한 버튼을 눌렀을때 AP, 보상에 대해 감소 증가시켜주는 부분
	public void MissionButtonReqPacket()
	{		
		//설득시
		if(m_flagPersuade != false)
		{
			// 대기 팝업
			NGUITools.SetActive(m_pStopWatchPanel.gameObject, true);
			m_pStopWatch.StartWatch(0, m_pSelectMissionSlot.m_uiData.m_pMission.m_dwID);
		}
		
		//위협시
		if(m_flagThreat != false)
		{
			NGUITools.SetActive(m_pStopWatchPanel.gameObject, true);
			m_pStopWatch.StartWatch(1, m_pSelectMissionSlot.m_uiData.m_pMission.m_dwID);
		}
		
		//공격시
		if(m_flagAttack != false)
		{		
			//업데이트 미션 정보
			if(m_pSelectMissionSlot.m_uiData.m_pMission.m_bTargetType == (byte)eTARGET_TYPE.ETT_BROTHER)
			{
				SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_pSelectMissionSlot.m_uiData.m_pMission.m_dwID, (byte)eMISSION_RESULT_TYPE.eMRT_BATTLE);
			}
			else
			{
				SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_pSelectMissionSlot.m_uiData.m_pMission.m_dwID, (byte)eMISSION_RESULT_TYPE.eMRT_PROGRESS);
			}

			if(m_pSelectMissionSlot.m_uiData.m_pMission.m_bTargetType == (byte)eTARGET_TYPE.ETT_BROTHER 
				|| m_pSelectMissionSlot.m_uiData.m_pMission.m_bTargetType == (byte)eTARGET_TYPE.ETT_MONSTER)
			{
				SingleTon.MyChar.m_pBattleBrother = m_pSelectMissionSlot.m_uiData.m_pMission.m_pBrotherObject;
			}
			else
			{
				SingleTon.MyChar.m_pBattleBrother = null;
			}
	
			m_flagAttack = false;
		}
		
		//결과확인
		if(m_flagResult != false)
		{
			NGUITools.SetActive(m_pStopWatchPanel.gameObject, true);
			m_pStopWatch.StartWatch(2, m_pSelectMissionSlot.m_uiData.m_pMission.m_dwID);
		}
	}

	/// <summary>
	/// Finds the slot by mission reference and updates its display. It counts the slot as complete
	/// when the new status is SUCCESS or above, and refreshes the details when that slot is
	/// selected.
	/// </summary>
	public void MissionStatusChange(Mission _pMissoin, byte _bStatus)
	{
		for(int i = 0; i < m_uimissionlist.Count; ++i)
		{
			if(m_uimissionlist[i].m_uiData.m_pMission == _pMissoin)
			{
				m_uimissionlist[i].MissionStatusChange(_bStatus);
				if(m_uimissionlist[i].m_uiData.m_pMission.m_bStatus >= (byte)eMISSION_RESULT_TYPE.eMRT_SUCCESS)
				{
					m_nCompleteMissionCount++;
				}
				
				if(m_uimissionlist[i].m_uiData.m_flagIsSelected)
				{
					MissionInfo(m_uimissionlist[i]);
				}
				break;
			}
		}
		MissionCountSetting();
	}

	/// <summary>
	/// Holds the name of the running refresh coroutine. Unity's StopCoroutine(string) stops only
	/// coroutines that were started with the same string, so the refresh is started by name.
	/// </summary>
	private string m_szCoroutineName = null;
	//--리스트 상태 바꿔주기
	public void MissionStatusSettingEnumeratorrStop()
	{
		// Also removes the wait indicator, because a stopped coroutine never reaches its own
		// DeleteWaitViewPopUp.
		if(m_szCoroutineName != null)
		{
			FCWaitViewCircle.DeleteWaitViewPopUp();
			StopCoroutine(m_szCoroutineName);
			m_szCoroutineName = null;
		}
	}

	public void MissionStatusSettingEnimerator()
	{
		// Falls back to the synchronous MissionStatusSetting when the object is inactive or
		// StringData disables coroutines.
		if(gameObject.active && StringData.IsEnableCoroutine())
		{
			m_szCoroutineName = "MissionStatusSettingEnumerator";
			StartCoroutine("MissionStatusSettingEnumerator");
		}
		else
		{
			MissionStatusSetting();
		}
	}

	//눈에 보이는 부분 이벤트
	void MissionStatusSettingEach(int nCnt)
	{
		// An index outside the list, or an empty entry, is ignored, so callers can pass positions
		// past either end.
		if(m_uimissionlist.Count > nCnt)
		{
			if(m_uimissionlist[nCnt] != null)
			{
				m_uimissionlist[nCnt].MissionStatusChange(m_uimissionlist[nCnt].m_uiData.m_pMission.m_bStatus);
			}
		}
	}
	/// <summary>
	/// Refreshes slots around the saved scroll position first, then outward. With 20 slots and
	/// fLastPosition 0.5 the centre is 10, so slots 8 to 11 go first, then 7 and 12, then 6 and 13,
	/// and so on for the remaining 16 steps.
	/// </summary>
	void MissionStatusSetting()
	{
		FCWaitViewCircle.ShowWaitViewPopUp();

		if(m_uimissionlist != null)
		{
			if(!StringData.IsHighQuality())
				m_nCompleteMissionCount=0;

			int nCreatedUIMissionList = m_uimissionlist.Count;

			Debug.Log("fLastPosition : " + fLastPosition);
			int nCenterStartPosition = (int)(fLastPosition * nCreatedUIMissionList);
			int nStartLocate = nCenterStartPosition - 2;
			int nEndLocate = nCenterStartPosition + 2;

			if(nStartLocate < 0)
				nStartLocate = 0;
			
			if(nEndLocate > nCreatedUIMissionList)
				nEndLocate = nCreatedUIMissionList;
		
			int nSettingCount = nEndLocate - nStartLocate;

			int nSettingSideLength = 0;
			
			for(int nCnt = nStartLocate; nCnt < nEndLocate; ++nCnt)
			{
				MissionStatusSettingEach(nCnt);
			}

			while(nSettingCount < nCreatedUIMissionList)
			{
				if(nStartLocate - nSettingSideLength - 1 >= 0)
				{
					MissionStatusSettingEach(nStartLocate - nSettingSideLength - 1);
				}

				if(nEndLocate + nSettingSideLength < nCreatedUIMissionList)
				{
					MissionStatusSettingEach(nEndLocate + nSettingSideLength);
				}

				nSettingCount++;
				nSettingSideLength++;
			}
		}
		FCWaitViewCircle.DeleteWaitViewPopUp();
	}

	/// <summary>
	/// Uses the same centre-out order as MissionStatusSetting. It pauses for COROUTINE_TIME, or one
	/// frame, after the first block and after each single slot, so a long list is refreshed
	/// gradually while the wait indicator shows. Clearing m_szCoroutineName at the end tells
	/// MissionStatusSettingEnumeratorrStop that nothing is running.
	/// </summary>
	IEnumerator MissionStatusSettingEnumerator()
	{
		FCWaitViewCircle.ShowWaitViewPopUp();

		if(m_uimissionlist != null)
		{
			if(!StringData.IsHighQuality())
				m_nCompleteMissionCount=0;

			int nCreatedUIMissionList = m_uimissionlist.Count;
			int nCenterStartPosition = (int)(fLastPosition * nCreatedUIMissionList);
			int nStartLocate = nCenterStartPosition - 2;
			int nEndLocate = nCenterStartPosition + 2;
			
			if(nStartLocate < 0)
				nStartLocate = 0;
			
			if(nEndLocate > nCreatedUIMissionList)
				nEndLocate = nCreatedUIMissionList;
			
			m_nCompleteMissionCount = 0;

			for(int nCnt = nStartLocate; nCnt < nEndLocate; ++nCnt)
			{
				MissionStatusSettingEach(nCnt);
			}
			if(COROUTINE_TIME != 0.0f)
				yield return new WaitForSeconds(COROUTINE_TIME);
			else
				yield return null;
			int nSettingCount = nEndLocate - nStartLocate;
			int nSettingSideLength = 0;

			// Hides the template and re-lays out the grid once the visible block is done.
			NGUITools.SetActive(m_objMissionSlotTemplate.gameObject, false);
			m_Grid_MissionList.repositionNow = true;

			while(nSettingCount < nCreatedUIMissionList)
			{
				if(nStartLocate - nSettingSideLength - 1 >= 0)
				{
					MissionStatusSettingEach(nStartLocate - nSettingSideLength - 1);
				}
				if(COROUTINE_TIME != 0.0f)
					yield return new WaitForSeconds(COROUTINE_TIME);
				else
					yield return null;
				if(nEndLocate + nSettingSideLength < nCreatedUIMissionList)
				{
					MissionStatusSettingEach(nEndLocate + nSettingSideLength);
				}
				if(COROUTINE_TIME != 0.0f)
					yield return new WaitForSeconds(COROUTINE_TIME);
				else
					yield return null;
				nSettingCount++;
				nSettingSideLength++;
			}
		}
		if(COROUTINE_TIME != 0.0f)
			yield return new WaitForSeconds(COROUTINE_TIME);
		else
			yield return null;
		FCWaitViewCircle.DeleteWaitViewPopUp();
		m_szCoroutineName = null;
	}


	/// <summary>
	/// Converts the panel's clip x into a slot index, using a spacing of 171.3 and an offset of
	/// -12.79346, then divides by the slot count. A clip x of 845 gives |845 + 12.79346| / 171.3 =
	/// 5.007, truncated to 5; with 20 slots, fLastPosition becomes 0.25. An empty list stores 0 for
	/// both values.
	/// </summary>
	void setLastPosition()
	{
		float fConstMove = 171.3f; //기준되는이동거리 (간격)
		float fDefaultPos = -12.79346f;
		
		Transform grTransform;
		UIPanel grPanel;
		
		grTransform = m_Grid_MissionList.transform.parent;
		grPanel = grTransform.GetComponent<UIPanel>();
		
		Vector4 stClip = grPanel.clipRange;
		
		int nListFromLocate = (int)(Mathf.Abs((stClip.x - fDefaultPos)/fConstMove));

		if(m_uimissionlist.Count != 0)
		{
			fLastPosition = ((float)nListFromLocate / (float)m_uimissionlist.Count);
			fLastGrid = grPanel.cachedTransform.localPosition.x;
		}
		else
		{
			fLastPosition = 0;
			fLastGrid = 0;
		}
	}
	/// <summary>
	/// Restores the saved panel x unless it lies past the scroll limit of (slot count - 4.2) * 185.
	/// With 10 slots the limit is 1073: a saved x of -740 is restored with clip x 740, while -1480
	/// resets the panel and fLastPosition to 0.
	/// </summary>
	void SetMissionGridPosition()
	{
		int nConstMove = 185; //기준되는이동거리 (간격)
		
		Transform grTransform;
		UIPanel grPanel;

		grTransform = m_Grid_MissionList.transform.parent;
		grPanel = grTransform.GetComponent<UIPanel>();
		
		Vector4 stClip = grPanel.clipRange;
		Vector3 stPos = grPanel.cachedTransform.localPosition;

		float fMoveLimit = (m_uimissionlist.Count - 4.2f) * nConstMove;

		if(fMoveLimit < -1 * fLastGrid)
		{
			stClip.x = 0;
			stPos.x = 0;

			fLastPosition = 0;
		}
		else
		{
			stClip.x = -1 * fLastGrid;
			stPos.x = fLastGrid;
		}

		grPanel.cachedTransform.localPosition = stPos;
		grPanel.clipRange = stClip;
	}

	/// <summary>
	/// Stops the status refresh and saves the scroll position when the object is disabled. The null
	/// check uses Unity's overloaded ==, so it also skips the work when the panel object has
	/// already been destroyed.
	/// </summary>
	void OnDisable()
	{
		//Mission 패널이 생성된 상태일 때만
		if(m_pMain_MissionPanel != null)
		{
			MissionStatusSettingEnumeratorrStop();
			setLastPosition();
		}
	}

	#region AddRemove
	/// <summary>
	/// Adds one slot for a mission that arrives after the list was built, using the same
	/// target-type filter as CoMissionList. The slot is hidden while the mission menu is inactive,
	/// and the label is redrawn at once.
	/// </summary>
	public void AddMission(Mission pMission)
	{
		if(pMission.m_bTargetType != (byte)eTARGET_TYPE.ETT_BROTHER 
			&& pMission.m_bTargetType != (byte)eTARGET_TYPE.ETT_MONSTER)		// 접대미션 포함하지 않음...
		{
			m_nMissionCount++;
			
			UIMissionList _uimissionlist = new UIMissionList(m_Grid_MissionList.gameObject, m_objMissionSlotTemplate);
			
			_uimissionlist.SetUIData(pMission);
			
			_uimissionlist.m_pSelf.name = pMission.m_dwID.ToString();
			
			_uimissionlist.m_uiData.THIS_UIMISSIONLIST = _uimissionlist;

			if(!SingleTon.MyChar.m_flagTutorialMode)
			{
				UIEventListener.Get(_uimissionlist.m_pSelf.gameObject).onClick += OnClick_MissionListSlot;
				UIEventListener.Get(_uimissionlist.m_uiData.m_pXButton.gameObject).onClick += OnClick_MissionGiveUpButton;
			}
			
			m_uimissionlist.Add(_uimissionlist);
			if(_uimissionlist.m_uiData.m_pMission.m_bStatus >= (byte)eMISSION_RESULT_TYPE.eMRT_SUCCESS)
			{
				m_nCompleteMissionCount+=1;
			}
			
			FCNGUIBase pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
			
			if(!pMenu.gameObject.active)
			{
				NGUITools.SetActive(_uimissionlist.m_pSelf.gameObject, false);
			}
			
			m_Grid_MissionList.repositionNow = true;
			
			MissionCountSetting();
		}
	}

	/// <summary>
	/// Finds the slot by mission reference, searching from the end. It lowers the counts, then
	/// removes the object with DestroyImmediate so it is gone at once rather than at the end of the
	/// frame. It also clears the selection and, when the mission menu is active, resets the
	/// details.
	/// </summary>
	public void RemoveMission(Mission pMission)
	{
		for(int i = m_uimissionlist.Count - 1; i >= 0; --i)
		{
			if(m_uimissionlist[i].m_uiData.m_pMission == pMission)
			{
				if(m_uimissionlist[i].m_uiData.m_pMission.m_bStatus >= (byte)eMISSION_RESULT_TYPE.eMRT_SUCCESS)
				{
					m_nCompleteMissionCount--;
				}
				m_nMissionCount--;

				NGUITools.SetActive(m_uimissionlist[i].m_pSelf.gameObject, false);
                GameObject.DestroyImmediate(m_uimissionlist[i].m_pSelf.gameObject);
				m_uimissionlist.Remove(m_uimissionlist[i]);

				m_Grid_MissionList.repositionNow = true;

				MissionCountSetting();

				m_pSelectMissionSlot = null;

				FCNGUIBase pMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
				if(pMenu.gameObject.active)
				{
					MissionInfo(null);
				}
				break;
			}
		}
	}
	#endregion
	/// <summary>
	/// A negative complete count is raised to 0 before display. The label reads complete/total; for
	/// example, 3 completed out of 12 shows "3/12".
	/// </summary>
	public void MissionCountSetting()
	{
		if(m_nCompleteMissionCount < 0)
		{
			m_nCompleteMissionCount = 0;
		}

		m_Label_Mission_Count.text = string.Empty;
	
		StringBuilder sb = new StringBuilder();

		m_Label_Mission_Count.text = sb.AppendFormat("{0}/{1}", m_nCompleteMissionCount.ToString(), m_nMissionCount.ToString()).ToString();
	}

	#region Tutorial
	/// <summary>
	/// Called every frame by LateUpdate in tutorial mode. It reselects the first slot and leaves
	/// one button clickable and blinking: attack at mission tutorial step 0 and popup OK at step 1,
	/// both only before TutorialStep 7, and the Naram button at TutorialStep 8. At TutorialStep 7,
	/// or from 9 on, all handlers are removed and registered again, leaving each button with a
	/// single subscription.
	/// </summary>
	public void MissionTutorial()
	{
		if(m_uimissionlist.Count != 0)
		{
			m_pSelectMissionSlot = m_uimissionlist[0];
			MissionInfo(m_pSelectMissionSlot);
			m_pSelectMissionSlot.Selected();

			if(SingleTon.MyChar.m_flagTutorialMode)
			{
				if(SingleTon.MyChar.TutorialStep < 7)
				{
					if(m_bMissionTutorialStep == 0)
					{
						m_ImageButtonState.ButtonState(m_pMission_AttackButton.gameObject, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
						ButtonAllBlock(m_pMission_AttackButton.gameObject);
					}
					else if(m_bMissionTutorialStep == 1)
					{
						m_ImageButtonState.ButtonState(m_pPopUpOkButton.gameObject, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
						ButtonAllBlock(m_pPopUpOkButton.gameObject);
					}
				}
				else if(SingleTon.MyChar.TutorialStep == 8)
				{
					m_ImageButtonState.ButtonState(m_pMission_NaramButton.gameObject, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
					ButtonAllBlock(m_pMission_NaramButton.gameObject);
				}
				else
				{
					ButtonAllBlock();
					AddOnClick_Button();
				}
			}
		}
	}


	/// <summary>
	/// Removes OnClick_Button from every button through finalize, then re-adds it to the given
	/// button only. All other buttons stop responding until AddOnClick_Button runs.
	/// </summary>
	public void ButtonAllBlock(GameObject _Btn = null)
	{
		finalize();
		if(_Btn != null)
			UIEventListener.Get(_Btn.gameObject).onClick += OnClick_Button;
			
	}
	#endregion

	/// <summary>
	/// Unsubscribes OnClick_Button from the same buttons that AddOnClick_Button subscribes.
	/// Removing a delegate that is not subscribed leaves the list unchanged, so calling this twice
	/// does no harm.
	/// </summary>
	public void finalize()
	{
		UIEventListener.Get(m_pMain_MissionButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMain_RevengeButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMain_SurvivalButton.gameObject).onClick -= OnClick_Button;

		//복수
		UIEventListener.Get(m_pRevenge_TopRevengeListButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pRevenge_TopRevengeLogLisgButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pRevenge_TopRevengeWantedButton.gameObject).onClick -= OnClick_Button;

		//서바이벌
		UIEventListener.Get(m_pStartSurvivalButton.gameObject).onClick -= OnClick_Button;

		//팝업
		UIEventListener.Get(m_pPopUpOkButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pPopUpNoButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pHealingButton.gameObject).onClick -= OnClick_Button;

		//현상리스트
		UIEventListener.Get(m_pPossibleWantedListButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pAllWantedListButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pAddGoldButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pPerformanceButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pWantedMoveLeftButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pWantedMoveRightButton.gameObject).onClick -= OnClick_Button;

		//복수-도움 요청 팝업
		UIEventListener.Get(m_pRevenge_RevnegeRequestButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pFriendListPopUpOKButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pFriendListPopUpNOButton.gameObject).onClick -= OnClick_Button;

		//복수리스트
		UIEventListener.Get(m_pRevenge_WantedButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pRevenge_AttackButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pRevenge_GiveUpButton.gameObject).onClick -= OnClick_Button;

		//미션
		UIEventListener.Get(m_pMission_InformationButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMission_PersuadeButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMission_ThreatButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMission_AttackButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMission_ResultCheckButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMission_NaramButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMission_LeftButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMission_RightButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pInfoXButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pLastPopUpOkButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pLastPopUpNoButton.gameObject).onClick -= OnClick_Button;

	}
	#endregion
}
