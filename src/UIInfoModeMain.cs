/*
 * Keeps one active UI mode as a byte and routes view, hide and per-frame calls to the screen
 * object for that mode. OnView first hides the current mode's screen when the request differs from
 * the mode remembered on SingleTon.MyChar. OnViewFirstCall then stores the new mode and reports
 * whether it changed; only a change, or bImmediately, shows the new screen and records it.
 * OnUpdate, OnFixedUpdate, OnLateUpdate and OnGUI forward to the screen matching UIMode, and every
 * entry point does nothing until UIManager.UILoaded is true. Schedule and Mission screens are
 * driven through FCNGUIManager rather than the wrappers held here.
 */
using UnityEngine;
using System;

public class UIInfoModeMain
{
	public GameObject m_pGameObject;
	public RSGuiManager m_pRSGuiMgr;
	
	public UIBrotherDisplay		m_pBrotherDisplay;
	public UIViewMission		m_pViewMission;
	public UIMakeSchedule		m_pMakeShedule;
	public UIViewBrotherStatus	m_pBrotherStatus;
	public UIViewShop			m_pShop;
	public UIViewMessage		m_pMessage;
	public UIViewRelation		m_pRelation;
	public UIViewGuild			m_pGuild;
	public UIViewAreaInfo		m_pAreaInfo;

	/// <summary>
	/// Starts at NONE, so the first OnView with any other mode counts as a change.
	/// </summary>
	private byte m_bUIMode = (byte)eUIMM_Mode.NONE;
	public byte UIMode
	{
		get{ return m_bUIMode;}
		// Writes only on change and mirrors the value into SingleTon.MyChar.UIModeWithScene, which
		// OnCheckSisterImageTalkMove polls.
		set
		{
			if(m_bUIMode!= value )
			{
                m_bUIMode = value;

				if(SingleTon.MyChar.UIModeWithScene != value )
				{
					SingleTon.MyChar.UIModeWithScene = value;					
				}
			}
		}
	}

	Rect	m_RectShowTopMenu;
	public bool m_bVisibleSwitchingBtn;

	/// <summary>
	/// Pending quick-menu talk template; OnCheckSisterImageTalkMove clears it once the scene mode
	/// reaches the entry's target value.
	/// </summary>
	private SisterImageTalkTemplate m_pSisterImageTalkTemplate;
	public SisterImageTalkTemplate SisterImageTalkTemplateForMoveCheck
	{
		get{ return m_pSisterImageTalkTemplate;}
		set{ m_pSisterImageTalkTemplate= value;}
	}
	
	/// <summary>
	/// Every screen wrapper and the GUI manager are built on the same GameObject, so all of them
	/// exist before any mode is shown.
	/// </summary>
	public UIInfoModeMain(GameObject pGameObject)
	{
		this.m_bVisibleSwitchingBtn = true;

		m_pGameObject = pGameObject;
		
		m_pBrotherDisplay = new UIBrotherDisplay(pGameObject);
		m_pViewMission = new UIViewMission(pGameObject);
		m_pMakeShedule = new UIMakeSchedule(pGameObject);
		m_pBrotherStatus = new UIViewBrotherStatus(pGameObject);
		m_pShop = new UIViewShop(pGameObject);
		m_pMessage = new UIViewMessage(pGameObject);
		m_pRelation = new UIViewRelation(pGameObject);
		m_pGuild = new UIViewGuild(pGameObject);
        m_pAreaInfo = new UIViewAreaInfo(pGameObject);

		m_pRSGuiMgr = new RSGuiManager(pGameObject);
		
		// Converts design coordinates through GlobalData.CalScreenWidth and CalScreenHeight, the
		// same conversion UILoadingImg uses for its 800 by 480 full-screen inset; this rect is 63
		// by 63 at x 732, y 0.
		m_RectShowTopMenu = new Rect(GlobalData.CalScreenWidth(732), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(63));
	}

	/// <summary>
	/// Returns true only when bUIMode differs from UIMode, after storing it; an unchanged mode
	/// returns false and leaves state alone.
	/// </summary>
	protected bool OnViewFirstCall(byte bUIMode)
	{
		if(false == UIManager.UILoaded)
			return false;

		if(bUIMode != this.UIMode)
		{
			this.UIMode = bUIMode;

			eUIMM_Mode eMode = (eUIMM_Mode)this.UIMode;
			switch(eMode)
			{
			case eUIMM_Mode.BASIC:
				break;
			case eUIMM_Mode.INFO:
				break;
			case eUIMM_Mode.SCHEDULE:
				break;
			case eUIMM_Mode.MISSION:
				break;
			case eUIMM_Mode.MESSAGE:
				break;
			case eUIMM_Mode.CUMMNITY:
				break;
			case eUIMM_Mode.SHOP:
				break;
			case eUIMM_Mode.GUILD:
				// No guild object, or a guild with ID 0, counts as not in a guild. The result goes
				// to GlobalData.BInGuild, which UIViewGuild.OnView copies into the guild UI;
				// OnView calls this before m_pGuild.OnView, so the flag is current.
				bool bIsInGuild = false;

				if(SingleTon.MyChar.m_MyGuild != null)
				{
					if(0 == SingleTon.MyChar.m_MyGuild.m_dwID)
					{
						bIsInGuild = false;
					}
					else
						bIsInGuild = true;
				}
				else
					bIsInGuild = false;

				GlobalData.BInGuild = bIsInGuild;
				break;
            case eUIMM_Mode.AREA_INFO:

                break;
			}
			return true;
		}

		return false;
	}

	/// <summary>
	/// bUIMode is an eUIMM_Mode value cast to byte. The talk menu is closed on every call, whether
	/// or not the mode changes.
	/// </summary>
	public void OnView(byte bUIMode, bool bImmediately = false)
	{
		if(false == UIManager.UILoaded)
			return;
		
		// Re-enables GUI input; OnGUI copies this flag into GUI.enabled on each pass.
		GlobalData.g_flagGUIEnabled = true;


		m_pBrotherDisplay.OnCloseTalkMenu();
		
		// Compares against the remembered scene mode rather than UIMode, and hides the screen of
		// the mode still held in UIMode before it is replaced.
		if(bUIMode != SingleTon.MyChar.UIModeMemoriedScene)
		{
			m_pBrotherDisplay.OnCloseTalkMenu();
			OnHide(this.UIMode);
		}

		bool bFirst = OnViewFirstCall(bUIMode);

		// bImmediately re-runs the show step even when OnViewFirstCall reported no change; the
		// hide above still depends only on the remembered mode.
		if(bImmediately == true)
			bFirst = true;

		if(false == bFirst)
			return;

		SingleTon.MyChar.UIModeMemoriedScene = this.UIMode;
		
		// Every mode except BASIC and INFO hides the brother object after its screen is shown.
		switch(this.UIMode)
		{
		case (byte)eUIMM_Mode.BASIC:
			m_pBrotherDisplay.OnView();
			break;
		case (byte)eUIMM_Mode.INFO:
			m_pBrotherStatus.OnView();
			break;
		case (byte)eUIMM_Mode.SCHEDULE:
			// The schedule screen is shown only if FCNGUIManager already holds it, and its list
			// setup runs only if that object carries an FCNGUISchedule component.
			FCNGUIBase pScheduleUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
			
			if(null != pScheduleUI)
			{
				FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_Schedule);
				
				FCNGUISchedule pSchedule = pScheduleUI.GetComponent<FCNGUISchedule>();
				
				if(null != pSchedule)
				{
					// At tutorial step 6 the schedule list is not built, and the place list opens
					// as a pop-up instead.
					if(SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.TutorialStep == 6)
					{
						pSchedule.CreatePlaceList();
						pSchedule.NormalView();
						pSchedule.PlaceListView();
						pSchedule.PlaceListPopUp();
					}
					else
					{
						pSchedule.CreatePlaceList();
						pSchedule.CreateScheduleList();
						pSchedule.NormalView();
					}
				}
			}
			
			
			SingleTon.Brother.OnHideBrotherObject();
			break;
		case (byte)eUIMM_Mode.MISSION:
			
			// Same pattern as the schedule screen: show through FCNGUIManager, then build the
			// mission list, pass null to MissionInfo, and refresh the view and statuses in that
			// order.
			FCNGUIBase pMissionUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
			
			if(null != pMissionUI)
			{
				FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_Mission);
				
				FCNGUIMission pMission = pMissionUI.GetComponent<FCNGUIMission>();
				
				if(null != pMission)
				{
					pMission.CreateMissionListIEnum();
					pMission.MissionInfo(null);
					pMission.ViewMission();
					pMission.MissionStatusSettingEnimerator();
				}
			}
			
			SingleTon.Brother.OnHideBrotherObject();
			break;
		case (byte)eUIMM_Mode.MESSAGE:
			m_pMessage.OnView();
			SingleTon.Brother.OnHideBrotherObject();
			break;
		case (byte)eUIMM_Mode.CUMMNITY:
			m_pRelation.OnView();
			SingleTon.Brother.OnHideBrotherObject();
			break;
		case (byte)eUIMM_Mode.SHOP:
			m_pShop.OnView();
			SingleTon.Brother.OnHideBrotherObject();
			break;
		case (byte)eUIMM_Mode.GUILD:
			m_pGuild.OnView();
			SingleTon.Brother.OnHideBrotherObject();
			break;
        case (byte)eUIMM_Mode.AREA_INFO:
            m_pAreaInfo.OnView();
            SingleTon.Brother.OnHideBrotherObject();
            break;
		}
	}

	/// <summary>
	/// BASIC, SELECTING_BROTHER and NONE all close the brother display. Schedule and Mission are
	/// hidden through FCNGUIManager only when their UI object exists, and a mode with no case is
	/// ignored.
	/// </summary>
	public void OnHide(byte bUIMode)
	{
		if(false == UIManager.UILoaded)
			return;

		switch(bUIMode)
		{
		case (byte)eUIMM_Mode.BASIC:
		case (byte)eUIMM_Mode.SELECTING_BROTHER:
		case (byte)eUIMM_Mode.NONE:
		    m_pBrotherDisplay.OnHide();
		    break;
		case (byte)eUIMM_Mode.INFO:
			m_pBrotherStatus.OnHide();
			break;
		case (byte)eUIMM_Mode.SCHEDULE:
            FCNGUIBase pScheduleUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);

            if (null != pScheduleUI)
            {
                FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_Schedule);
            }

			break;
		case (byte)eUIMM_Mode.MISSION:
            FCNGUIBase pMissionUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);

            if (null != pMissionUI)
            {
                FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_Mission);
            }

			break;
		case (byte)eUIMM_Mode.MESSAGE:
			m_pMessage.OnHide();
			break;
		case (byte)eUIMM_Mode.CUMMNITY:
			m_pRelation.OnHide();
			break;
		case (byte)eUIMM_Mode.SHOP:
			m_pShop.OnHide();
			break;
		case (byte)eUIMM_Mode.GUILD:
			m_pGuild.OnHide();
			break;
        case (byte)eUIMM_Mode.AREA_INFO:
            m_pAreaInfo.OnHide();
            break;

		}		
	}
	
	/// <summary>
	/// BASIC and SCHEDULE get no per-frame update here. MISSION forwards to m_pViewMission, whose
	/// own m_flagView decides whether anything runs.
	/// </summary>
	public void OnUpdate(float fDelTime)
	{
		if(false == UIManager.UILoaded)
			return;
		
		switch(this.UIMode)
		{
		case (byte)eUIMM_Mode.INFO:
			m_pBrotherStatus.OnUpdate(fDelTime);
			break;
		case (byte)eUIMM_Mode.MISSION:
			m_pViewMission.OnUpdate(fDelTime);
			break;
		case (byte)eUIMM_Mode.MESSAGE:
			m_pMessage.OnUpdate(fDelTime);
			break;
		case (byte)eUIMM_Mode.CUMMNITY:
			m_pRelation.OnUpdate(fDelTime);
			break;
		case (byte)eUIMM_Mode.SHOP:
			m_pShop.OnUpdate(fDelTime);
			break;
		case (byte)eUIMM_Mode.GUILD:
			m_pGuild.OnUpdate(fDelTime);
			break;
        case (byte)eUIMM_Mode.AREA_INFO:
            m_pAreaInfo.OnUpdate(fDelTime);
            break;
		}
	}

    /// <summary>
    /// Unlike OnUpdate, BASIC is forwarded here, to the brother display.
    /// </summary>
    public void OnFixedUpdate(float fDelTime)
    {
        if(false == UIManager.UILoaded)
            return;

        switch(this.UIMode)
        {
        case (byte)eUIMM_Mode.BASIC:
            m_pBrotherDisplay.OnFixedUpdate(fDelTime);
            break;
        case (byte)eUIMM_Mode.INFO:
            m_pBrotherStatus.OnFixedUpdate(fDelTime);
            break;
        case (byte)eUIMM_Mode.SCHEDULE:
            break;
        case (byte)eUIMM_Mode.MISSION:
            break;
        case (byte)eUIMM_Mode.MESSAGE:
            m_pMessage.OnFixedUpdate(fDelTime);
            break;
        case (byte)eUIMM_Mode.CUMMNITY:
            m_pRelation.OnFixedUpdate(fDelTime);
            break;
        case (byte)eUIMM_Mode.SHOP:
            m_pShop.OnFixedUpdate(fDelTime);
            break;
        case (byte)eUIMM_Mode.GUILD:
            m_pGuild.OnFixedUpdate(fDelTime);
            break;
        case (byte)eUIMM_Mode.AREA_INFO:
            m_pAreaInfo.OnFixedUpdate(fDelTime);
            break;
        }
    }

	/// <summary>
	/// Only INFO and SCHEDULE receive late updates; the talk-move check runs afterwards in every
	/// mode.
	/// </summary>
	public void OnLateUpdate(float fDelTime)
	{
		if(false == UIManager.UILoaded)
			return;
		
		switch(this.UIMode)
		{
		case (byte)eUIMM_Mode.INFO:
			m_pBrotherStatus.OnLateUpdate(fDelTime);
			break;
		case (byte)eUIMM_Mode.SCHEDULE:
			m_pMakeShedule.OnLateUpdate(fDelTime);
			break;
		}

		OnCheckSisterImageTalkMove();
	}

	/// <summary>
	/// Skips everything when CheckGUIVisible is false, before the event type is even looked at.
	/// </summary>
	public void OnGUI()
	{
		if(false == SingleTon.MyChar.CheckGUIVisible())
			return;

		// Only Repaint, MouseDown, MouseUp, KeyDown and Layout events reach the screens; other
		// events, such as KeyUp, MouseDrag or ScrollWheel, return here.
		if (!Event.current.type.Equals(EventType.Repaint)
			&& !Event.current.type.Equals(EventType.MouseDown)
			&& !Event.current.type.Equals(EventType.MouseUp)
			&& !Event.current.type.Equals(EventType.KeyDown)
			&& !Event.current.type.Equals(EventType.Layout) 
			)
			return;
		
		if(false == UIManager.UILoaded)
			return;
		
		

		GUI.enabled = GlobalData.g_flagGUIEnabled;
		
		switch(this.UIMode)
		{
		case (byte)eUIMM_Mode.BASIC:
			m_pBrotherDisplay.OnOnGUI();
			break;
		case (byte)eUIMM_Mode.INFO:
			m_pBrotherStatus.OnOnGUI();
			break;
		case (byte)eUIMM_Mode.SCHEDULE:
			break;
		case (byte)eUIMM_Mode.MISSION:
			break;
		case (byte)eUIMM_Mode.MESSAGE:
			m_pMessage.OnOnGUI();
			break;
		case (byte)eUIMM_Mode.CUMMNITY:
			m_pRelation.OnOnGUI();
			break;
		case (byte)eUIMM_Mode.SHOP:
			m_pShop.OnOnGUI();
			break;
		case (byte)eUIMM_Mode.GUILD:
			m_pGuild.OnOnGUI();
			break;
        case (byte)eUIMM_Mode.AREA_INFO:
            m_pAreaInfo.OnOnGUI();
			break;
		}
	}

    /// <summary>
    /// Acts only when a template is pending and its m_bAutoSomthing is 1. Each quick-menu entry
    /// waits for UIModeWithScene to equal its own fixed value. On the frame it does, the brother
    /// display's buttons resume, that entry's button effect is turned off, and the template is
    /// cleared so this runs once. BASIC and SHOP use effect slot 0; the rest use slot 1.
    /// </summary>
    protected void OnCheckSisterImageTalkMove()
    {
        if (SisterImageTalkTemplateForMoveCheck != null && m_pBrotherDisplay != null)
        {
            if (SisterImageTalkTemplateForMoveCheck.m_bAutoSomthing == 1)
            {
                switch (SisterImageTalkTemplateForMoveCheck.m_wTapData1)
                {
                    case (ushort)aSisterImageTalkQuickMenuEnum.BASIC:
                        if (SingleTon.MyChar.UIModeWithScene == 10)
                        {
                            m_pBrotherDisplay.OnRSGuiButtonResume(false);
                            m_pBrotherDisplay.SetButtonEffect(0, (int)eRSGUIImage.BASICBUTTON, false);
                            SisterImageTalkTemplateForMoveCheck = null;
                        }
                        break;
                    case (ushort)aSisterImageTalkQuickMenuEnum.SHOP:
                        if (SingleTon.MyChar.UIModeWithScene == 6)
                        {
                            m_pBrotherDisplay.OnRSGuiButtonResume(false);
                            m_pBrotherDisplay.SetButtonEffect(0, (int)eRSGUIImage.SHOPBUTTON, false);
                            SisterImageTalkTemplateForMoveCheck = null;
                        }
                        break;
                    case (ushort)aSisterImageTalkQuickMenuEnum.STATUS:
                        if (SingleTon.MyChar.UIModeWithScene == 1)
                        {
                            m_pBrotherDisplay.OnRSGuiButtonResume(false);
                            m_pBrotherDisplay.SetButtonEffect(1, (int)eRSGUIImage.STATUSBUTTON, false);
                            SisterImageTalkTemplateForMoveCheck = null;
                        }
                        break;
                    case (ushort)aSisterImageTalkQuickMenuEnum.SCHEDULE:
                        if (SingleTon.MyChar.UIModeWithScene == 2)
                        {
                            m_pBrotherDisplay.OnRSGuiButtonResume(false);
                            m_pBrotherDisplay.SetButtonEffect(1, (int)eRSGUIImage.SCHEDULEBUTTON, false);
                            SisterImageTalkTemplateForMoveCheck = null;
                        }
                        break;
                    case (ushort)aSisterImageTalkQuickMenuEnum.MISSION:
                        if (SingleTon.MyChar.UIModeWithScene == 3)
                        {
                            m_pBrotherDisplay.OnRSGuiButtonResume(false);
                            m_pBrotherDisplay.SetButtonEffect(1, (int)eRSGUIImage.MISSIONBUTTON, false);
                            SisterImageTalkTemplateForMoveCheck = null;
                        }
                        break;
                    case (ushort)aSisterImageTalkQuickMenuEnum.MESSAGE:
                        if (SingleTon.MyChar.UIModeWithScene == 4)
                        {
                            m_pBrotherDisplay.OnRSGuiButtonResume(false);
                            m_pBrotherDisplay.SetButtonEffect(1, (int)eRSGUIImage.MESSAGEBUTTON, false);
                            SisterImageTalkTemplateForMoveCheck = null;
                        }
                        break;
                    case (ushort)aSisterImageTalkQuickMenuEnum.COMMUNITY:
                        if (SingleTon.MyChar.UIModeWithScene == 5)
                        {
                            m_pBrotherDisplay.OnRSGuiButtonResume(false);
                            m_pBrotherDisplay.SetButtonEffect(1, (int)eRSGUIImage.COMMUNITYBUTTON, false);
                            SisterImageTalkTemplateForMoveCheck = null;
                        }
                        break;
                    case (ushort)aSisterImageTalkQuickMenuEnum.GUILD:
                        if (SingleTon.MyChar.UIModeWithScene == 7)
                        {
                            m_pBrotherDisplay.OnRSGuiButtonResume(false);
                            m_pBrotherDisplay.SetButtonEffect(1, (int)eRSGUIImage.GUILDBUTTON, false);
                            SisterImageTalkTemplateForMoveCheck = null;
                        }
                        break;
                    case (ushort)aSisterImageTalkQuickMenuEnum.MAP:
                        if (SingleTon.MyChar.UIModeWithScene == 8)
                        {
                            m_pBrotherDisplay.OnRSGuiButtonResume(false);
                            m_pBrotherDisplay.SetButtonEffect(1, (int)eRSGUIImage.MAPBUTTON, false);
                            SisterImageTalkTemplateForMoveCheck = null;
                        }
                        break;
                }
            }
        }
    }
}
