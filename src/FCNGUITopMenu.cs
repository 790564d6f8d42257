/*
 * Persistent top menu that swaps between a menu panel and a status panel by toggling both panel
 * animations; the static ETMS records which panel is showing, and FCNGUITopStatus reads it to
 * decide whether to refresh. Clicks on the nine navigation buttons all go to OnClick_Button, which
 * matches the sender against each button field and opens the matching InfoMain view; the bar
 * change button has its own handler. Each LateUpdate in INFO mode with the menu showing refreshes
 * the new-item, mission, message and guild war badges. In tutorial mode, TutorialUpdate runs every
 * frame, makes one button blink and leaves only that button's click handler attached.
 */
using UnityEngine;
using System.Collections;


public class FCNGUITopMenu : FCNGUIBase
{
	public enum eTopMenuButton   // 탑메뉴에 있는 버튼
	{		
		eTMB_HOME		= 0,
		eTMB_MARKET,
		eTMB_INFO,
		eTMB_SCHEDULE,
		eTMB_MISSION,
		eTMB_MESSAGE,
		eTMB_COMMUNITY,
		eTMB_GUILD,
		eTMB_GUILDAREA,
		eTMB_BARCHANGE,
		eTMB_ALLBUTTON, // 내부에서 사용하지 않으나 툿토리얼 모드에서 IMG버튼 상태변경을 위해서 사용
		eTMB_NOBUTTON	// 내부에서 사용하지 않으나 툿토리얼 모드에서 IMG버튼 상태변경을 위해서 사용
	}

	public enum eTopMenuState 	//현재 탑메뉴 상태
	{
		eTMS_None	= 0,
		eTMS_Menu,
		eTMS_Status
	}
	/// <summary>
	/// Static, so FCNGUITopStatus can read it; it stays eTMS_None until AnimationSet sets it to
	/// eTMS_Menu.
	/// </summary>
	public static eTopMenuState m_eTMS = new eTopMenuState();
	public static eTopMenuState ETMS { get { return m_eTMS; } set { m_eTMS = value; } }

	public eTopMenuButton m_eTMB = new eTopMenuButton();	// 외부(정보모드)에서 탑메뉴 버튼변경
	public eTopMenuButton ETMB { get { return m_eTMB; } set { m_eTMB = value; } }

	public GameObject m_pHomeButton = null;
	public GameObject m_pMarketButton = null;
	public GameObject m_pInformationButton = null;
	public GameObject m_pScheduleButton = null;
	public GameObject m_pMissionButton = null;
	public GameObject m_pMessageButton = null;
	public GameObject m_pCommunityButton = null;
	public GameObject m_pGuildButton = null;
	public GameObject m_pGuildareaButton = null;
	public GameObject m_pBarchangeButton = null;

	public GameObject m_pGuildWarState = null;	// 석상전 버튼 상태
	public GameObject m_pNewItemState = null;   // 새 아이템 버튼 상태
	public GameObject m_pNewMessageState = null;	// 새  메세지 버튼 상태
	public GameObject m_pNewMissionState = null;    // 새 미션 버튼 상태

	public FCNGUIImageButtonState m_ImageButtonState = null;

	public GameObject m_pMenuPanel = null;
	public GameObject m_pStatusPanel = null;
	private Animation m_pMenuPanelAnimation = null;				// 탑메뉴가 올라가는 애니매이션
	private Animation m_pStatusPanelAnimation = null;			// 상태바가 내려가는 애니매이션

	/// <summary>
	/// Recomputed each LateUpdate only while the sack inventory is reachable; otherwise it keeps
	/// its last value.
	/// </summary>
	public bool m_flagNewItem;
	
	/// <summary>
	/// Init and AnimationSet read the serialized button and panel fields, and AnimationSet wires
	/// the click handlers once here. The FCNGUIImageButtonState added first is what TutorialUpdate
	/// uses to blink buttons, and DontDestroyOnLoad keeps the menu across scene loads.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();	

		m_ImageButtonState = gameObject.AddComponent(typeof(FCNGUIImageButtonState)) as FCNGUIImageButtonState;

		DontDestroyOnLoad(this);		

		Init();
		AnimationSet();
	}

	protected override void LateUpdate()
	{
		base.LateUpdate();

		// 버튼에 뜰 새로운 정보들 업데이트
		if(GlobalData.gGameMode == (int)GameMode.INFO
			&& FCNGUITopMenu.ETMS == eTopMenuState.eTMS_Menu)
		{
			if(SingleTon.MyChar.m_InventoryMgr != null && SingleTon.MyChar.m_InventoryMgr.m_pSackInventory != null)
			{
				System.Collections.ArrayList pSack = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();

				// Reset before the scan so the badge clears once no sack item is flagged new; the
				// loop stops at the first flagged item.
				m_flagNewItem = false;
				for(int i=0; i<pSack.Count; i++)
				{
					Item pItem = (Item)pSack[i];
					if(pItem.m_flagNew == true)
					{
						m_flagNewItem = true;
						break;
					}
				}
			}

			// 새 아이템
			if(m_flagNewItem == true)
			{
				NGUITools.SetActive(m_pNewItemState.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(m_pNewItemState.gameObject, false);
			}

			// 새 미션
			if(SingleTon.Brother.m_MissionMgr.m_flagNew == true)
			{
				NGUITools.SetActive(m_pNewMissionState.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(m_pNewMissionState.gameObject, false);
			}

			// 새 메세지
			if(SingleTon.MyChar.m_MessageMgr.m_flagNew == true
				|| SingleTon.MyChar.m_RecvPostMgr.m_flagNew == true)
			{
				NGUITools.SetActive(m_pNewMessageState.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(m_pNewMessageState.gameObject, false);
			}

			// 석상전 상태
			if(SingleTon.MyChar.m_GuildBattleInfoMgr != null
				&& SingleTon.MyChar.m_GuildBattleInfoMgr.BGuildWar == true)
			{
				NGUITools.SetActive(m_pGuildWarState.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(m_pGuildWarState.gameObject, false);
			}			
		}
		
		// Runs every frame regardless of game mode, so the tutorial button state is reapplied
		// continuously.
		if(SingleTon.MyChar.m_flagTutorialMode == true)
		{
			TutorialUpdate();
		}
		
		// 생성투로 화면에서는 HomeUI와 TopMenuUI를 숨긴다.
		GameObject pObject = GameObject.Find("SelectAngelDevil(Clone)");
		if(null != pObject)
		{
			FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
		}
	}
	
	// 초기화
	public void Init()
	{
		// All ten buttons start visible and all four badges hidden; LateUpdate then drives the
		// badges.
		NGUITools.SetActive(m_pHomeButton.gameObject, true);
		NGUITools.SetActive(m_pMarketButton.gameObject, true);
		NGUITools.SetActive(m_pInformationButton.gameObject, true);
		NGUITools.SetActive(m_pScheduleButton.gameObject, true);
		NGUITools.SetActive(m_pMissionButton.gameObject, true);
		NGUITools.SetActive(m_pMessageButton.gameObject, true);
		NGUITools.SetActive(m_pCommunityButton.gameObject, true);		
		NGUITools.SetActive(m_pGuildButton.gameObject, true);		
		NGUITools.SetActive(m_pGuildareaButton.gameObject, true);	
		NGUITools.SetActive(m_pBarchangeButton.gameObject, true);	
	

		NGUITools.SetActive(m_pGuildWarState.gameObject, false);
		NGUITools.SetActive(m_pNewItemState.gameObject, false);
		NGUITools.SetActive(m_pNewMessageState.gameObject, false);
		NGUITools.SetActive(m_pNewMissionState.gameObject, false);
	}

	// 애니매이션 설정
	private void AnimationSet()
	{
		// Caches both Animation components for PlayTopMenuAnimation and sets ETMS to the menu
		// state, which later toggles flip from.
		m_pStatusPanelAnimation = m_pStatusPanel.animation;
		m_pMenuPanelAnimation = m_pMenuPanel.animation;
		
		ETMS = eTopMenuState.eTMS_Menu;

		// 화살표 버튼 클릭시만 상태바가 올라가고 메뉴바가 내려간다.
		UIEventListener.Get(m_pBarchangeButton.gameObject).onClick += OnClick_BarChangeButton;

		// The bar change button was subscribed separately above and is left out of finalize, so
		// tutorial blocking never detaches it.
		AddOnClick_Button();
	}

	
	// 상태바와 메뉴바 애니매이션
	private void PlayTopMenuAnimation()
	{
		// Both panel animations reverse together and ETMS flips to match, e.g. Menu becomes
		// Status; if ETMS is eTMS_None, the animations still play but the state is left unchanged.
		ActiveAnimation pStatusAni = ActiveAnimation.Play(m_pStatusPanelAnimation , AnimationOrTween.Direction.Toggle);
		ActiveAnimation pMenuAni = ActiveAnimation.Play(m_pMenuPanelAnimation , AnimationOrTween.Direction.Toggle);
		
		switch(ETMS)	// 애니메이션 상태변경
		{
		case eTopMenuState.eTMS_Menu:
			ETMS = eTopMenuState.eTMS_Status;
			break;

		case eTopMenuState.eTMS_Status:
			ETMS = eTopMenuState.eTMS_Menu;
			break;
		}
	}

	/// <summary>
	/// Re-enabling in tutorial mode forces the menu panel into view; MenuView toggles only when the
	/// status bar is showing.
	/// </summary>
	private void OnEnable()
	{
		if(SingleTon.MyChar.m_flagTutorialMode == true)
		{
			MenuView();
		}
	}

	// 튜토리얼 업데이트
	private void TutorialUpdate()
	{
		// Steps 1-2 and 8 single out the mission button, 3-5 the information button, 6 schedule
		// and 7 home. Step 9 reopens the home view every frame. Other steps change nothing here,
		// leaving the previous handler state in place.
		switch(SingleTon.MyChar.TutorialStep)
		{
		case 1:	// 미션 버튼을 누르라는 메세지가 나옴
		case 2:
			m_ImageButtonState.ButtonState(m_pMissionButton, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
			BlockButton(m_pMissionButton);
			break;

		case 3:	// 정보 버튼을 누르라는 메세지가 나옴
		case 4:
		case 5:
			m_ImageButtonState.ButtonState(m_pInformationButton, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
			BlockButton(m_pInformationButton);
			break;

		case 6:	// 동생 스케줄을 창을 열라는 메시지가 나옴 - 팝업메시지 닫기를 누르면 해제
			m_ImageButtonState.ButtonState(m_pScheduleButton, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
			BlockButton(m_pScheduleButton);
			break;

		case 7:	// 홈 버튼을 누르라는 메시지가 나옴
			m_ImageButtonState.ButtonState(m_pHomeButton, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
			BlockButton(m_pHomeButton);
			break;

		case 8:	// 미션 깜빡임
			m_ImageButtonState.ButtonState(m_pMissionButton, FCNGUIImageButtonState.eButtonState.eBS_Blink, true);
			BlockButton(m_pMissionButton);
			break;

		case 9: // 방 보여주기
			SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_HOME);
			break;

		// 나머지는 동시출동 튜토리얼
		default:
			break;
		}
	}

	// 특정 버튼만 블럭을..
	public void BlockButton(GameObject pNoBlockButtonObject = null, string szNoBlock = null)
	{
		// Only the exact strings "NOBLOCK" or "noblock" restore all nine handlers. Any other
		// value, including null, strips them all and reattaches OnClick_Button to the given button
		// alone, so a null button blocks every navigation button. Because finalize runs first,
		// calling this every frame keeps one subscription per button rather than piling them up.
		if(szNoBlock == "NOBLOCK"
			|| szNoBlock == "noblock")
		{
			finalize();
			AddOnClick_Button();
		}
		else
		{
			// 미션버튼
			finalize();
			
			if(pNoBlockButtonObject != null)
			{
				UIEventListener.Get(pNoBlockButtonObject.gameObject).onClick += OnClick_Button;
			}
		}
	}

	// 메뉴바 보여주기
	public void MenuView()
	{
		// 상태중이면 메뉴로
		if(ETMS == eTopMenuState.eTMS_Status)
		{
			// Toggles only from the status state, so calling it while the menu already shows does
			// nothing.
			PlayTopMenuAnimation();
		}
	}

	// 상태바 보여주기
	public void StatusView()
	{
		// 메뉴중이면 상태로
		if(ETMS == eTopMenuState.eTMS_Menu)
		{
			// Mirror of MenuView: toggles only from the menu state.
			PlayTopMenuAnimation();
		}
	}	

	// 버튼 클릭
	private void OnClick_Button(GameObject pObject)
	{				
		// Each button is tested separately; the sound at the end plays after whichever handler
		// ran, and also for a sender that matches none of them.
		if(pObject == m_pHomeButton.gameObject)
		{
			OnClick_HomeButton(pObject);
		}

		if(pObject == m_pMarketButton.gameObject)
		{
			OnClick_MarketButton(pObject);
		}

		if(pObject == m_pInformationButton.gameObject)
		{
			OnClick_InformationButton(pObject);
		}

		if(pObject == m_pScheduleButton.gameObject)
		{
			OnClick_ScheduleButton(pObject);
		}

		if(pObject == m_pMissionButton.gameObject)
		{
			OnClick_MissionButton(pObject);
		}
		
		if(pObject == m_pMessageButton.gameObject)
		{
			OnClick_MessageButton(pObject);
		}

		if(pObject == m_pCommunityButton.gameObject)
		{
			OnClick_CommunityButton(pObject);
		}

		if(pObject == m_pGuildButton.gameObject)
		{
			OnClick_GuildButton(pObject);
		}

		if(pObject == m_pGuildareaButton.gameObject)
		{
			OnClick_GuildAreaButton(pObject);
		}

		if(GlobalData.g_flagEnableEffectVolume == true
			&& SingleTon.VALRERENGlobalData != null)
		{
			SingleTon.VALRERENGlobalData.SoundPlay(VALRERENGlobalData.eSoundType.eST_Button);
		}	
	}

	// 홈 버튼 클릭	
	private void OnClick_HomeButton(GameObject pObject)
	{
		// 튜토리얼 모드일경우 상단 메뉴 애니메이션 금지
		if(SingleTon.MyChar.m_flagTutorialMode == false)
		{
			// Runs before the early return below, so outside tutorial mode clicking home while
			// already home still switches to the status bar.
			StatusView();
		}

		// 현재 방 모습이면 다른 곳에서 클릭해도 그대로 방의 모습
		if(SingleTon.MyChar.UIModeMemoriedScene == (int)InfoMain.INFO_TYPE.INFO_TYPE_HOME)
		{
			return;
		}		

		bool flagPopUp = false;

		// When CheckLoadCharTemplate(1) fails, a popup stays up only for the duration of the
		// OnView call and is closed right after it.
		if(GlobalData.CheckLoadCharTemplate(1) == false)
		{
			SingleTon.MyChar.m_pInfoMain.OnPopUpMessage(StringData.GetStringData(StringData.InfoMain_0), false);

			flagPopUp = true;
		}

		// 홈 버튼
		SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_HOME);

		if(flagPopUp == true)
		{
			SingleTon.MyChar.m_pInfoMain.OnPopUpMessageClose();
		}
	}

	// 상점 버튼 클릭
	private void OnClick_MarketButton(GameObject pObject)
	{		
		SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_MARKET);
	}

	// 정보 버튼 클릭
	private void OnClick_InformationButton(GameObject pObject)
	{
		SingleTon.Brother.IsBrotherInInvenWindow = true;
		SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_INVEN);
	}

	// 스케줄 버튼 클릭
	private void OnClick_ScheduleButton(GameObject pObject)
	{
		SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_SCHEDULE);

		SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.SetButtonEffect(1, 33, false);
	}

	// 미션 버튼 클릭
	private void OnClick_MissionButton(GameObject pObject)
	{
		// 생활 스케줄 중일경우
		if(SingleTon.Brother.m_BrotherInfo.m_wStatus != 0)
		{
			// A non-zero brother status with a current schedule of the life type shows a popup and
			// refuses to open the mission view; a null current schedule falls through and the view
			// opens.
			if(SingleTon.Brother.m_ScheduleMgr.m_pCurSchedule != null
				&& SingleTon.Brother.m_ScheduleMgr.m_pCurSchedule.m_pScheduleTemplate.m_bType == (byte)ProtoTypeDef.eScheduleType.eSchedule_Life)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_115));
				return;
			}
		}

		// 미션 버튼
		SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_MISSION);
	}

	// 메세지 버튼 클릭
	private void OnClick_MessageButton(GameObject pObject)
	{
		// 메세지 버튼
		SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_MESSAGE);
	}

	// 커뮤니티 버튼 클릭
	private void OnClick_CommunityButton(GameObject pObject)
	{
		// 커뮤니티 버튼
		SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_COMMUNITY);
	}

	// 길드 버튼 클릭
	private void OnClick_GuildButton(GameObject pObject)
	{
		// 길드 버튼
		SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_GUILD);
	}

	// 길드지역 버튼 클릭
	private void OnClick_GuildAreaButton(GameObject pObject)	
	{
		// 길드지역 버튼
		SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMain.INFO_TYPE.INFO_TYPE_GUILD_AREA);
	}

	// 상단바 클릭
	private void OnClick_BarChangeButton(GameObject pObject)
	{		
		// The sound plays even in tutorial mode, where the panels themselves are not toggled.
		if(GlobalData.g_flagEnableEffectVolume == true
			&& SingleTon.VALRERENGlobalData != null)
		{
			SingleTon.VALRERENGlobalData.SoundPlay(VALRERENGlobalData.eSoundType.eST_Button);
		}

		// 튜토리얼 모드일경우 상단 메뉴 애니메이션 금지
		if(SingleTon.MyChar.m_flagTutorialMode == false)
		{
			PlayTopMenuAnimation();
		}
	}

	// 튜토리얼 중 버튼 잠금
	private void OnClick_BlockButton(GameObject pObject)
	{
		SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_2));	// 튜토리얼 중에는 클릭할 수 없습니다.
	}

	// 이벤트 소멸
	public void finalize()
	{
		// Removes OnClick_Button from the same nine buttons AddOnClick_Button fills; removing a
		// handler that is not attached leaves the delegate unchanged.
		UIEventListener.Get(m_pHomeButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMarketButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pInformationButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pScheduleButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMissionButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pMessageButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pCommunityButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pGuildButton.gameObject).onClick -= OnClick_Button;
		UIEventListener.Get(m_pGuildareaButton.gameObject).onClick -= OnClick_Button;
	}

	// 이벤트 더하기
	public void AddOnClick_Button()
	{
		// Adds without checking, so two calls with no finalize between them attach the handler
		// twice and each click then runs twice; BlockButton calls finalize first for this reason.
		UIEventListener.Get(m_pHomeButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMarketButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pInformationButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pScheduleButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMissionButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pMessageButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pCommunityButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pGuildButton.gameObject).onClick += OnClick_Button;
		UIEventListener.Get(m_pGuildareaButton.gameObject).onClick += OnClick_Button;
	}

	// 상위 활성
	public override void SetActive(bool bActive)
	{
		// Only changes the GameObject's active state; unlike the base version it never touches the
		// MyChar NGUI counter or eNGUICount.
		if(bActive == true)
		{
			if(gameObject.active == false)
			{
				NGUITools.SetActive(gameObject, true);
			}
		}
		else
		{
			if(gameObject.active == true)
			{
				NGUITools.SetActive(gameObject, false);
			}
		}
	}
}
