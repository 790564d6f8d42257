/*
 * Runs the mission dialog's lifecycle: releasing its texture and layout references, choosing the
 * mode and current mission on start, updating scroll and animation state each frame, and drawing
 * with Unity's immediate-mode GUI. OnStart loads mission sound and builds the UI before picking
 * the current mission and branching on m_UIMode. OnOnGUI draws the info panel and mission list
 * first, then each popup whose flag is set, so later popups appear on top. While the survival
 * confirmation popup is open it clears the global GUI flag, and closing it through either button
 * sets the flag again.
 */
using System;
using UnityEngine;

// UI_Mission 다이얼로그 출력 클래스.
public partial class UIMission
{
	//===========================================
	// Resource Management
	//===========================================
	public void finalizeGUI()
	{
		m_TexNew				= null;
		m_TexMoneyImg			= null;
		m_TexRevengeTab1		= null;
		m_TexRevengeTab2		= null;
		m_TexRevengeTab3		= null;
		m_TexRevengeSelTab1		= null;
		m_TexRevengeSelTab2		= null;
		m_TexRevengeSelTab3		= null;
		m_TexMissionListFrame	= null;
		m_TexMissionLeftSelectTab1	= null;
		m_TexMissionLeftSelectTab2	= null;
		m_TexGeneralMissionText	= null;
		m_TexMissionFinish		= null;
		m_TexMissionDefeat		= null;
		m_TexMissionItem		= null;
		m_TexMissionBattle		= null;
        m_TexMissionNotBattle = null;
        m_TexMissionRequest = null;
        m_TexMissionTalks = null;
        m_TexMissionNew = null;
        // Elements 0 to 4 are cleared one by one, but the array itself stays assigned, so it must
        // have at least five slots or this throws.
        m_TexLevelGapIcon[0] =null;
		m_TexLevelGapIcon[1] =null;
		m_TexLevelGapIcon[2] =null;
		m_TexLevelGapIcon[3] =null;
		m_TexLevelGapIcon[4] =null;
		
		_Mission_btn_LeftTap0 = null;
		_Mission_btn_LeftTap1 = null;
		_Survival_img_title = null;

		_Mission_style_LeftTap2	= null;
		_Mission_btn_LeftTap2 = null;
		m_TexMissionLeftSelectTab3			= null;

		_SurvivalRank_rectScrollViewRect = null;
		_SurvivalRank_rectScroll = null;
		_SurvivalRank_btnList = null;
		_SurvivalRank_btnList_img_background = null;
		_SurvivalRank_btnList_txt_rank = null;
		_SurvivalRank_btnList_txt_name = null;
		_SurvivalRank_btnList_txt_wincount = null;
		_SurvivalRank_btnList_img_separator = null;
		_SurvivalRank_btnList_rect_separator0 = null;
		_SurvivalRank_btnList_rect_separator1 = null;
		_SurvivalRank_upper_txt_description = null;
		_SurvivalRank_upper_txt_winreward_count = null;
		_SurvivalRank_upper_txt_winreward_item = null;
		_SurvivalRank_down_txt_myInfo = null;
		_SurvivalRank_down_txt_userAchive = null;
		_SurvivalRank_down_txt_userName = null;
		_SurvivalRank_down_txt_userLevel = null;
		_SurvivalRank_down_txt_userGuild = null;
		_SurvivalRank_down_txt_userNowRank = null;
		_SurvivalRank_down_txt_userBestWinCount = null;
		_SurvivalRank_down_txt_userBestWinCountDate = null;
		
		m_TexInfoFrame			= null;
		m_TexInfoFrameText		= null;
		m_TexInfoCharFrame		= null;

		texButtonEffect1		= null;
		texButtonEffect2		= null;

		m_TexWanted				= null;
		
		m_TexTutorialBtn1		= null;
		m_TexTutorialBtn2		= null;
		
		m_TexPopup				= null;
		m_TexPopupPersuadeText	= null;
		m_TexPopupThreatText	= null;
		m_TexPopupBattleText	= null;
		m_TexPopupDirectText	= null;
		
		m_TexPopupPersuade		= null;
		m_TexPopupThreat		= null;
		m_TexPopupDirect		= null;
		// The eight clock frames are cleared one by one, and then the array reference itself is
		// dropped, so any later indexing of m_TexClockAni throws until it is assigned again.
		m_TexClockAni[0]		= null;
		m_TexClockAni[1]		= null;
		m_TexClockAni[2]		= null;
		m_TexClockAni[3]		= null;
		m_TexClockAni[4]		= null;
		m_TexClockAni[5]		= null;
		m_TexClockAni[6]		= null;
		m_TexClockAni[7]		= null;
		m_TexClockAni			= null;

		// Only the normal-state background of m_GUIStyle is cleared; the style object itself
		// stays.
		m_GUIStyle.normal.background = null;
		m_TexMissionProceeded	= null;
		m_TexCursor				= null;
		
		m_TexRequestPopup		= null;
		m_TexRequestInnerFrame	= null;
		
		_NormalPopUp_img_background = null;
		_NormalPopUp_txt_title = null;
		_NormalPopUp_txt_expression = null;
		_NormalPopUp_btn0 = null;
		_NormalPopUp_btn1 = null;

		m_TexItemInfoPopup			= null;
	}

	//===========================================
	// UI Update Event.
	//===========================================
	
	public void OnStart()
	{
		GlobalData.OnLoadMissionSound();

		SetUI();
			
		// The tutorial forces the first general mission. A pending scheduled mission id can still
		// replace that choice in OnSetCurMission.
		m_pCurGuiMissionData = null;
		if(SingleTon.MyChar.m_flagTutorialMode)
		{
			m_pCurGuiMissionData = GetGeneralMissionData(0);
		}

		OnSetCurMission(m_nScheduleDirectMissionId);
		
		m_pCurWanted	= null;
		m_InfoScrollPos		= new Vector2(0.0f, 0.0f);
		
		switch( m_UIMode )
		{
		case UIMissionMode.GENERAL:
			m_pCurWanted	= null;
			if(m_UIMode == UIMissionMode.REVENGE)	m_pCurGuiMissionData = null;
			m_UIMode		= UIMissionMode.GENERAL;
			
			RefreshMissionList();
			SetScrollView();
			
			break;
			
		case UIMissionMode.REVENGE:
			RefreshMissionList();
						
			// In tutorial mode the revenge list is refreshed, but only a message pops up and
			// SetScrollView is skipped.
			if(SingleTon.MyChar.m_flagTutorialMode)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_2));
			}
			else
			{
				if(m_UIMode == UIMissionMode.GENERAL)		m_pCurGuiMissionData = null;
				m_UIMode		= UIMissionMode.REVENGE;
				SetScrollView();
			}
			
			break;
		case UIMissionMode.SURVIVAL :
			// The rank list request and the tooltip come before the tutorial check, so both happen
			// even in tutorial mode.
			SingleTon.MyChar.SendCS_IF_SURVIVALRANKLIST_REQ();
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMission_44));
			if(SingleTon.MyChar.m_flagTutorialMode)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_2));
			}
			else
			{
				m_UIMode		= UIMissionMode.SURVIVAL;
				SetScrollView();
			}
			break;
		}

		m_nPopupStatus = 0;
	}

	/// <summary>
	/// Only runs while m_flagScheduleDirect is set. It looks for dwID in the general list first,
	/// then in the revenge list, skipping null entries. The first match becomes current and clears
	/// the flag, so later calls do nothing. If nothing matches, the flag stays set and the current
	/// mission is left unchanged.
	/// </summary>
	void OnSetCurMission( uint dwID )
	{
		if(m_flagScheduleDirect)
		{
			for( int ii = 0 ; ii < m_GeneralMissionData.Count ; ++ii )
			{
				if(GetGeneralMissionData(ii) != null)
				{
					if(dwID == GetGeneralMissionData(ii).m_pMission.m_dwID )
					{
						m_pCurGuiMissionData = GetGeneralMissionData(ii);
						m_flagScheduleDirect = false;
						break;
					}
				}
			}
			
			if(m_flagScheduleDirect)
			{
				for( int ii = 0 ; ii < m_RevengeMissionData.Count ; ++ii )
				{
					if(GetRevengeMissionData(ii) != null)
					{
						if(dwID == GetRevengeMissionData(ii).m_pMission.m_dwID )
						{
							m_pCurGuiMissionData = GetRevengeMissionData(ii);
							m_flagScheduleDirect = false;
							break;
						}
					}
				}
			}
		}
	}
	
	public void OnUpdate()
	{
		// Recomputes the visible row range for the main list and for the request popup from their
		// scroll offsets, using the same layout arguments for both.
		SetShowList( ref m_nStartList, ref m_nEndList, m_ScrollPos, 2, 1, 10, 54, true );	
		SetShowList( ref m_nStartList2, ref m_nEndList2, m_PosRequestPopupScroll, 2, 1, 10, 54, true );
	}
	
	//===========================================
	// Handling Action per Frame.
	//===========================================
	public void OnFixedUpdate()
	{
		// The drag scroll is handled before the popup animation, and the item info animation only
		// advances while that popup is shown.
		OnDragScroll();
		OnAnimationPopup();
		if(m_flagItemInfoPopup)
		{
			OnAnimationItemInfoPopup();
		}
	}
	
	//===========================================
	// UI Process.
	//===========================================
	public void OnOnGUI()
	{
		// Copying the global flag each frame lets an open modal popup disable every control drawn
		// here.
		GUI.enabled = GlobalData.g_flagGUIEnabled;
		OnViewInfo();
		
		GUI.DrawTexture( m_RectMissionListFrame, m_TexMissionListFrame );
		OnViewMissiontList();
		
		if(m_flagProcPop)
		{
			OnViewProcPopup();
		}

		if(m_flagGiveupPop)
		{
			OnViewGiveupPopup();
		}

		if(m_flagPersuadePop)
		{
			OnViewPersuadePopup();
		}

		if(m_flagThreatPop)
		{
			OnViewThreatPopup();
		}

		if(m_flagDirectResultPop)
		{
			OnViewDirectResultPopup();
		}

		if(m_flagWantedPopup)
		{
			OnViewWantedPopup();
		}
		
		// Unlike the other popups, the item info popup is hidden entirely while global GUI input
		// is disabled.
		if(m_flagItemInfoPopup && GlobalData.g_flagGUIEnabled)
		{
			OnViewItemInfoPopup();
		}

		if(m_flagRequestPopup)
		{
			OnViewRequestPopup();
		}
		// Called every frame, and it draws nothing unless _eSPU is the confirmation state.
		OnViewSurvivalPopUp();
	}

	protected void OnViewSurvivalPopUp()
	{
		switch( _eSPU )
		{
		case eSurvivalPopUp.eSPU_ReallyWantToPlaySurvival :
			// --------------------------- background
			if(!GUI.enabled)	GUI.enabled = true;
			GUI.DrawTexture(_NormalPopUp_img_background.rect(), _NormalPopUp_img_background.texture());
			
			// Inside the group, the title, text and button rects are relative to the background
			// rect.
			GUI.BeginGroup(_NormalPopUp_img_background.rect());
			
				GUI.Label(_NormalPopUp_txt_title.rect(), StringData.GetStringData(StringData.UIMission_42), _NormalPopUp_txt_title.style());
			
				GUI.Label(_NormalPopUp_txt_expression.rect(), StringData.GetStringData(StringData.UIMission_43), GlobalData.GetGUIStyle(eGUIStyle.Text3));
				
				if( GUI.Button( _NormalPopUp_btn0.rect(), StringData.GetStringData(StringData.LoginMain_17), _NormalPopUp_btn0.style() ) )	
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					// Confirming sends the survival attack request, then closes the popup and
					// restores global input.
					SingleTon.MyChar.SendCS_BT_SURVIVALATTACK_REQ();
					_eSPU = eSurvivalPopUp.eSPU_None;
					if(!GlobalData.g_flagGUIEnabled)	GlobalData.g_flagGUIEnabled = true;
				}
								
				if( GUI.Button( _NormalPopUp_btn1.rect(), StringData.GetStringData(StringData.LoginMain_20), _NormalPopUp_btn1.style() ) )	
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					_eSPU = eSurvivalPopUp.eSPU_None;
					if(!GlobalData.g_flagGUIEnabled)	GlobalData.g_flagGUIEnabled = true;
				}
					
			GUI.EndGroup();
			
			// While the popup stays open the global flag is cleared, so on the next frame OnOnGUI
			// disables every control drawn before this popup.
			if(_eSPU != eSurvivalPopUp.eSPU_None)		if(GlobalData.g_flagGUIEnabled)		GlobalData.g_flagGUIEnabled = false;
			
			break;
		}
	}

}
