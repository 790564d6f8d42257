/*
 * Runs the community window's frame cycle. initGUITap and the left and top tab buttons pick a mode
 * (friend, hostile, honor, wall) and a sub-mode, clear cached counts and ask the server for list
 * data when the list manager allows it. OnUpdate puts the current mode's list into m_pList and
 * raises m_flagUpdateBeforeOnGui. OnOnGUI draws the frame, the tabs, the active view and any
 * popups, then runs SetAchievementUI once after a mode reset, to lay out each row's title and name
 * rects. OnViewCPU draws the confirm popup for deleting a hostile, holding the global GUI flag off
 * while the popup is open.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class UICommunity
{
	/// <summary>
	/// Selects the modal confirmation that OnViewCPU draws, stored in _eCPU; eCPU_None means no
	/// popup, and eCPU_ReallyDeleteHostile is the only value OnViewCPU draws anything for.
	/// </summary>
	public enum eCommuntyPopUp : byte
	{
		eCPU_None = 0,
		eCPU_ReallyDeleteHostile,
	}

	//==============================
	//::: InitGUI 관련 코드
	//==============================:
	public void initGUITap ()
	{
		// Resets per-mode state for whatever m_eUIMode already holds; it does not change the mode
		// itself. A count set to -1 can never equal a list Count, which UpdatePlayerList passes to
		// OnCheckChangeCount alongside it.
		switch ( m_eUIMode )
		{
		case UICommunityMode.FRIEND:		// 친구
			m_TexFrameText	= m_TexFirendText;
			m_nFriendCount = -1;
			m_nRecommendCount = -1;
			m_nSearchCount = -1;
			// Clearing this flag lets OnOnGUI run SetAchievementUI again once the next OnUpdate
			// has run.
			m_flagSetAchievementOnce = false;

			m_GUIStyle.normal = m_TexFriendTopTab1;

			switch ( m_UIFriendMode )
			{
			case UIFriendMode.FRIENDLIST:
				m_nFriendCount = -1;
				break;

			case UIFriendMode.RECOMMEND:
				m_nRecommendCount = -1;
				// Refreshes the recommend list and requests page 1 of match data without checking
				// IsReqSendData, unlike the recommend top tab in OnOnGUI.
				OnUpdateRecommendList();
				SingleTon.MyChar.SendCS_IF_MATCHFRIEND_REQ( 1 );

				break;

			case UIFriendMode.SEARCH:
				OnUpdateSearchlist();
				m_nSearchCount = -1;
				break;
			}

			break;

		case UICommunityMode.HOSTILE:		// 적대세력
			m_TexFrameText	= m_TexHostileText;
			m_nHostileCount = -1;
			m_flagSetAchievementOnce = false;
			break;

		case UICommunityMode.HONOR:			// 명예 명성 악명
			m_TexFrameText	= m_TexHonorText;
			m_nRankingCount = -1;
			m_nFameCount	= -1;
			m_nNotoriousCount = -1;

			// With this false, UpdatePlayerList and SetAchievementUI read the Top100 rank list
			// instead of the player's own rank list.
			m_flagMyRanking = false;
			
			switch ( m_UIHonorMode )
			{
			case UIHonorMode.RANKING:
				OnUpdateRankList();
				// The request is sent only when the manager reports it may be; otherwise the list
				// already held by the manager is shown.
				if(SingleTon.MyChar.m_Top100RankMgr.IsReqSendData())
				{
					m_flagMyRanking = false;
					SingleTon.MyChar.SendCS_IF_RANKLIST_REQ(m_nRankingPage);
				}
				break;

			case UIHonorMode.FAME:
				OnUpdateFameList();
				if(SingleTon.MyChar.m_Top100HonorMgr.IsReqSendData())
				{
					m_flagMyFame = false;
					SingleTon.MyChar.SendCS_IF_HONORLIST_REQ(m_nFamePage);
				}
				break;

			case UIHonorMode.NOTORIOUS:
				OnUpdateNotoriousList();
				if(SingleTon.MyChar.m_Top100NotoriousMgr.IsReqSendData())
				{
					m_flagMyNotorious = false;
					OnUpdateNotoriousList();
					SingleTon.MyChar.SendCS_IF_NOTORIOUSLIST_REQ(m_nNotoriousPage);
				}
				break;
			}
			
			break;

		case UICommunityMode.WALL:			// 내벽
			m_TexFrameText	= m_TexWallText;
			m_nWallCount = -1;

			// Entering wall mode loads the player's own comment; no list is requested here.
			OnSetMyComment();

			break;
		}
	}

	//==============================
	//::: FinalizeGUI 관련 코드 (Common)
	//==============================	
	public void finalizeGUI ()
	{
		// Drops the window's texture and item-list references. initGUITap copies m_TexFrameText
		// from the per-mode text textures, so those must be assigned again before the window is
		// reinitialised and drawn.
		m_TexFrame = null;
		m_TexDivide			= null;
		m_TexFrameText		= null;
		m_TexOnline			= null;
		m_TexOffline		= null;

		m_TexRelationBar		= null;
		m_TexRelationBarBG		= null;

		m_TexFirendText		= null;

		m_TexFriendTopTab1		= null;
		m_TexFriendTopTab2		= null;
		m_TexFriendTopTab3		= null;
		m_TexFriendTopSelTab1	= null;
		m_TexFriendTopSelTab2	= null;
		m_TexFriendTopSelTab3	= null;

		m_TexFriendElderTitle		= null;
		m_TexFriendElderRelBarBg	= null;
		m_TexFriendElderRelBar		= null;

		m_TexHostileText		= null;

		m_TexHostileElderTitle		= null;
		m_TexHostileElderRelBarBg	= null;
		m_TexHostileElderRelBar		= null;

		m_TexHonorTopTab1		= null;
		m_TexHonorTopTab2		= null;
		m_TexHonorTopTab3		= null;
		m_TexHonorTopSelTab1	= null;
		m_TexHonorTopSelTab2	= null;
		m_TexHonorTopSelTab3	= null;

		m_TexHonorText			= null;
		m_TexCheck				= null;

		m_TexWallText			= null;

		m_TexRadioOn			= null;
		
		m_TexPopup				= null;
		m_TexItemSlotCursor 	= null;

		m_pPostItemList		= null;
		m_pNotUseItem		= null;
	}

	//==============================
	//::: OnStart 관련 코드
	//==============================

	public void OnStart()
	{
		// Loads the inventory items used when writing on the wall, then copies the write option
		// and the achievement layout flag from global state.
		OnSetInventoryItem ();	// 내벽 글쓰기 인벤토리 아이템 초기화
		m_bWriteOption = SingleTon.MyChar.m_NewMyOption.m_bWrite;
		m_flagSetAchievementOnce = GlobalData.FlagSetAchievementOnce;
	}

	//==============================
	//::: Update 관련 코드
	//==============================
	public void OnUpdate()
	{
		// Raising this flag after each list refresh is what lets OnOnGUI run SetAchievementUI;
		// OnOnGUI lowers it once the layout is done.
		UpdatePlayerList();
		m_flagUpdateBeforeOnGui = true;
	}

	public	void	UpdatePlayerList()
	{
		// Chooses m_pList for the current mode. Friend and hostile lists also go through
		// OnCheckChangeCount with the scroll rects; honor lists do not, and WALL leaves m_pList
		// unchanged. m_flagHostile is true only in HOSTILE mode.
		switch ( m_eUIMode )
		{
		case UICommunityMode.FRIEND:
			{
				switch( m_UIFriendMode )
				{
				case UIFriendMode.FRIENDLIST:
					m_pList = SingleTon.MyChar.m_FriendMgr.GetList();
					OnCheckChangeCount( ref m_nFriendCount, m_RectScroll, ref m_RectScrollView, m_pList.Count );

					break;
				case UIFriendMode.RECOMMEND:
					m_pList = SingleTon.MyChar.m_MatchFriendMgr.GetList();
					OnCheckChangeCount( ref m_nRecommendCount, m_RectScroll, ref m_RectScrollView, m_pList.Count );

					break;
				case UIFriendMode.SEARCH:
					m_pList = SingleTon.MyChar.m_SearchFriendMgr.GetList();
					OnCheckChangeCount( ref m_nSearchCount, m_RectScroll, ref m_RectScrollView, m_pList.Count );
					break;
				}

				
				m_flagHostile = false;
				break;
			}
		case UICommunityMode.HOSTILE:
			{

				m_pList = SingleTon.MyChar.m_HostileMgr.GetList();
				OnCheckChangeCount( ref m_nHostileCount, m_RectScroll, ref m_RectScrollView, m_pList.Count );

				m_flagHostile = true;
				break;
			}
		case UICommunityMode.HONOR:
			{
				switch( m_UIHonorMode )
				{
				case UIHonorMode.RANKING:
					// Each honor sub-mode has a My flag that switches between the Top100 manager
					// and the player's own entry manager.
					if(false == m_flagMyRanking)
					{
						m_pList = SingleTon.MyChar.m_Top100RankMgr.GetList();
					}
					else
					{
						m_pList = SingleTon.MyChar.m_MyRankMgr.GetList();
					}
					break;
				case UIHonorMode.FAME:
					if(false == m_flagMyFame)
					{
						m_pList = SingleTon.MyChar.m_Top100HonorMgr.GetList();
					}
					else
					{
						m_pList = SingleTon.MyChar.m_MyHonorMgr.GetList();
					}
					break;
				case UIHonorMode.NOTORIOUS:
					if(false == m_flagMyNotorious)
					{
						m_pList = SingleTon.MyChar.m_Top100NotoriousMgr.GetList();
					}
					else
					{
						m_pList = SingleTon.MyChar.m_MyNotoriousMgr.GetList();
					}
					break;
				}
				
				m_flagHostile = false;
				
				break;
			}
		case UICommunityMode.WALL:
			{
				m_flagHostile = false;
				break;
			}
		}
	}
	
	//==============================
	// FixdUpdate
	//==============================
	public void OnFixedUpdate()
	{		
		// Runs on the fixed step: scroll dragging first, then popup animation.
		OnDragScroll();

		// 팝업 관련
		OnAnimationPopup ();
	}
	
	//==============================
	//이벤트 통과해야하는 곳
	//OnGUI 관련 코드
	//==============================
	//=================================
	// OnGUI
	//=================================
	public void OnOnGUI ()
	{
		// GUI.enabled is copied from the global flag every frame, so while OnViewCPU holds that
		// flag false, everything drawn before the popup is inactive.
		GUI.enabled	= GlobalData.g_flagGUIEnabled;		
		
		// 뒷 배경 프레임
		FCGUIExtendStatic.DrawTexture (m_RectFrame, m_TexFrame);
		// 블랙 프레임
		if(m_eUIMode == UICommunityMode.WALL)
		{
			// Wall mode uses its own black frame rect, while the other three modes share
			// m_RectBlackFrame.
			FCGUIExtendStatic.DrawTexture (m_RectWallBlackFrame, m_TexBlackFrame);
		}
		else
		{
			FCGUIExtendStatic.DrawTexture (m_RectBlackFrame, m_TexBlackFrame);
		}

		// 프레임 텍스트
		FCGUIExtendStatic.DrawTexture (m_RectFrameText, m_TexFrameText);
		
		// 좌측 탭 텍스쳐
		if (FCGUIExtendStatic.Button (m_RectLeftTap1, m_LeftTapStyle1, null))
		{
			// FXSound Play
			GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
			// The left tab handlers repeat initGUITap's resets inline. The friend tab keeps the
			// last m_UIFriendMode, so the previous friend sub-tab stays selected.
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UICommunity_10));

			m_TexFrameText	= m_TexFirendText;
			m_nFriendCount = -1;
			m_nRecommendCount = -1;
			m_nSearchCount = -1;

			m_eUIMode = UICommunityMode.FRIEND;
			m_flagSetAchievementOnce = false;
		}

		if (FCGUIExtendStatic.Button (m_RectLeftTap2, m_LeftTapStyle2, null))
		{
			// FXSound Play
			GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UICommunity_11));

			m_TexFrameText	= m_TexHostileText;
			m_nHostileCount = -1;

			m_eUIMode = UICommunityMode.HOSTILE;
			m_flagSetAchievementOnce = false;
		}

		if (FCGUIExtendStatic.Button (m_RectLeftTap3, m_LeftTapStyle3, null))
		{
			// FXSound Play
			GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UICommunity_81));

			// The honor tab switches mode only when the rank manager allows a request; otherwise
			// the click plays a sound and shows a tooltip, and the mode stays as it was.
			if(SingleTon.MyChar.m_Top100RankMgr.IsReqSendData())
			{
				m_TexFrameText	= m_TexHonorText;
				m_nRankingCount = -1;
				m_nFameCount	= -1;
				m_nNotoriousCount = -1;
				
				m_flagMyRanking = false;
				SingleTon.MyChar.SendCS_IF_RANKLIST_REQ(m_nRankingPage);
				
				// Entering honor from the left tab always lands on RANKING, whichever honor
				// sub-tab was open before.
				m_eUIMode		= UICommunityMode.HONOR;
				m_UIHonorMode	= UIHonorMode.RANKING;
			}
		}

		if (FCGUIExtendStatic.Button (m_RectLeftTap4, m_LeftTapStyle4, null))
		{
			// FXSound Play
			GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIOtherHome_3));

			m_TexFrameText	= m_TexWallText;
			m_nWallCount = -1;
			
			m_eUIMode = UICommunityMode.WALL;

			// Unlike the friend and hostile tabs, the wall and honor tabs do not clear
			// m_flagSetAchievementOnce.
			OnSetMyComment();
		}

		switch ( m_eUIMode )
		{
		case UICommunityMode.FRIEND:
			{
				// A single m_GUIStyle serves all three top tabs, so normal and hover are set again
				// before each button is drawn.
				m_GUIStyle.normal = m_TexFriendTopTab1;
				m_GUIStyle.hover = m_TexFriendTopSelTab1;
				if ( FCGUIExtendStatic.Button (m_RectTopTab1, m_GUIStyle, null ) )
				{
					// FXSound Play
					GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
					// 유저 툴팁
					UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UICommunity_82));

					// Switching friend sub-tabs clears the matching count but not
					// m_flagSetAchievementOnce, so the row rects are not laid out again.
					m_nFriendCount = -1;
					m_UIFriendMode = UIFriendMode.FRIENDLIST;
				}
				
				m_GUIStyle.normal = m_TexFriendTopTab2;
				m_GUIStyle.hover = m_TexFriendTopSelTab2;
				if ( FCGUIExtendStatic.Button (m_RectTopTab2, m_GUIStyle, null ) )
				{
					// FXSound Play
					GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
					// 유저 툴팁
					UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UICommunity_83));

					m_UIFriendMode = UIFriendMode.RECOMMEND;

					m_nRecommendCount = -1;
					// Here the match request goes out only when the manager allows it, so a quick
					// return to this tab can reuse the list already held.
					if(SingleTon.MyChar.m_MatchFriendMgr.IsReqSendData())
					{
						SingleTon.MyChar.SendCS_IF_MATCHFRIEND_REQ( 1 );
					}

				}
				
				m_GUIStyle.normal = m_TexFriendTopTab3;
				m_GUIStyle.hover = m_TexFriendTopSelTab3;
				if ( FCGUIExtendStatic.Button (m_RectTopTab3, m_GUIStyle, null ) )
				{
					// FXSound Play
					GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
					// 유저 툴팁
					UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_0));

					OnUpdateSearchlist();
					m_nSearchCount = -1;
					m_UIFriendMode = UIFriendMode.SEARCH;
				}

				// The selected texture is drawn over the active top tab after the buttons, which
				// marks it as chosen.
				switch ( m_UIFriendMode )
				{
				case UIFriendMode.FRIENDLIST:
					FCGUIExtendStatic.DrawTexture (m_RectTopTab1, m_TexFriendTopSelTab1);
					break;

				case UIFriendMode.RECOMMEND:
					FCGUIExtendStatic.DrawTexture (m_RectTopTab2, m_TexFriendTopSelTab2);
					break;
					
				case UIFriendMode.SEARCH:
					FCGUIExtendStatic.DrawTexture (m_RectTopTab3, m_TexFriendTopSelTab3);
					break;
				}

				// The active left tab is drawn in its hover state to show which mode is open.
				FCGUIExtendStatic.DrawTexture (m_RectLeftTap1, m_LeftTapStyle1.hover);
				OnViewFriend ();

				break;
			}
		case UICommunityMode.HOSTILE:
			{
				OnViewHostile ();
				
				FCGUIExtendStatic.DrawTexture (m_RectLeftTap2, m_LeftTapStyle2.hover);
				break;
			}
		case UICommunityMode.HONOR:
			{
				m_GUIStyle.normal = m_TexHonorTopTab1;
				m_GUIStyle.hover = m_TexHonorTopSelTab1;
				if ( FCGUIExtendStatic.Button (m_RectTopTab1, m_GUIStyle, null ) )
				{
					// FXSound Play
					GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
					// 유저 툴팁
					UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UICommunity_84));
					
					// Each honor sub-tab changes m_UIHonorMode only when its manager allows a new
					// request, so a refused click leaves the current sub-tab showing.
					if(SingleTon.MyChar.m_Top100RankMgr.IsReqSendData())
					{
						m_flagMyRanking = false;
						SingleTon.MyChar.SendCS_IF_RANKLIST_REQ(m_nRankingPage);
	
						m_UIHonorMode = UIHonorMode.RANKING;
					}
				}
				
				m_GUIStyle.normal = m_TexHonorTopTab2;
				m_GUIStyle.hover = m_TexHonorTopSelTab2;
				if ( FCGUIExtendStatic.Button (m_RectTopTab2, m_GUIStyle, null ) )
				{
					// FXSound Play
					GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
					// 유저 툴팁
					UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIBrotherStatus_43));

					if(SingleTon.MyChar.m_Top100HonorMgr.IsReqSendData())
					{
						m_flagMyFame = false;
						SingleTon.MyChar.SendCS_IF_HONORLIST_REQ(m_nFamePage);

						m_UIHonorMode	= UIHonorMode.FAME;
					}
				}
				
				m_GUIStyle.normal = m_TexHonorTopTab3;
				m_GUIStyle.hover = m_TexHonorTopSelTab3;
				if ( FCGUIExtendStatic.Button (m_RectTopTab3, m_GUIStyle, null ) )
				{
					// FXSound Play
					GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1005);
					// 유저 툴팁
					UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UICommunity_35));

					if(SingleTon.MyChar.m_Top100NotoriousMgr.IsReqSendData())
					{
						m_flagMyNotorious = false;
						SingleTon.MyChar.SendCS_IF_NOTORIOUSLIST_REQ(m_nNotoriousPage);

						m_UIHonorMode	= UIHonorMode.NOTORIOUS;
					}

				}

				// Highlights the honor sub-tab that matches m_UIHonorMode, whatever the buttons
				// above did this frame.
				switch ( m_UIHonorMode )
				{
				case UIHonorMode.RANKING:
					FCGUIExtendStatic.DrawTexture (m_RectTopTab1, m_TexHonorTopSelTab1);
					break;

				case UIHonorMode.FAME:
					FCGUIExtendStatic.DrawTexture (m_RectTopTab2, m_TexHonorTopSelTab2);
					break;

				case UIHonorMode.NOTORIOUS:
					FCGUIExtendStatic.DrawTexture (m_RectTopTab3, m_TexHonorTopSelTab3);
					break;
				}

				OnViewHonor ();
				FCGUIExtendStatic.DrawTexture (m_RectLeftTap3, m_LeftTapStyle3.hover);
				break;
			}
		case UICommunityMode.WALL:
			{
				OnViewWall ();
				FCGUIExtendStatic.DrawTexture (m_RectLeftTap4, m_LeftTapStyle4.hover);
				break;
			}
		}

		// 팝업 관련
		if ( m_flagFirstPopup )
		{
			// Popups are drawn after the mode view so that they appear on top of it.
			OnViewFirstPopup ();
		}

		if ( m_flagSecondPopup )
		{
			OnViewSecondPopup ();
		}

		if ( m_flagWantedPopup )
		{
			OnViewWantedPopup ();
		}

		// Layout runs once per reset, and only after an OnUpdate has followed it; this way the
		// list managers have been read at least once before rows are given rects.
		if ( false == m_flagSetAchievementOnce && true == m_flagUpdateBeforeOnGui )
		{
			SetAchievementUI ();
			m_flagSetAchievementOnce = true;
			m_flagUpdateBeforeOnGui = false;
		}

		// Drawn last, so the delete-hostile confirmation covers everything else in the window.
		OnViewCPU();
	}

	public void OnViewCPU()
	{
		// While a popup is open, the global flag is held false, so GUI.enabled is raised here;
		// without this the popup's own buttons could not be clicked.
		if(eCommuntyPopUp.eCPU_None != _eCPU && !GUI.enabled)
		{
			GUI.enabled = true;
		}

		switch (_eCPU)
		{
		case eCommuntyPopUp.eCPU_ReallyDeleteHostile:
			// If no hostile is selected, the popup closes itself and GUI input comes back on, so
			// the window cannot stay locked.
			if ( _pCurrentHostile != null )
			{
				FCGUIExtendStatic.DrawTexture( m_RectPopupBack, m_TexPopup );
				// The inner black frame uses fixed design coordinates, which CalScreenWidth and
				// CalScreenHeight scale to the screen.
				FCGUIExtendStatic.DrawTexture (new Rect( GlobalData.CalScreenWidth(261), GlobalData.CalScreenHeight(142),
				                                        GlobalData.CalScreenWidth(339), GlobalData.CalScreenHeight(160)), m_TexBlackFrame);

				// Rects used inside the group are relative to m_RectPopupBack, up to the EndGroup
				// call.
				FCGUIExtendStatic.BeginGroup( m_RectPopupBack );
				
				//팝업 타이틀
				GUI.Label( m_RectPopupTxtTitle, StringData.GetStringData(StringData.UICommunity_85), GlobalData.GetGUIStyle( eGUIStyle.TEXT_WHITE_CM ) );

				// 설명
				string szOldSceneName = _pCurrentHostile.m_szName;
				// The selected hostile's name is put into the confirmation text through
				// StringData.
				GUI.Label( m_RectPopupTxtExpression, StringData.GetStringData(StringData.UICommunity_86,szOldSceneName.ToString()), GlobalData.GetGUIStyle( eGUIStyle.Text3) );

				if (FCGUIExtendStatic.Button (m_RectPopupBtn0, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1000);
					// Confirming sends the remove request by object ID and closes the popup; this
					// method does not edit the hostile list itself.
					SingleTon.MyChar.OnSendRemoveHostile(_pCurrentHostile.m_dwObjectID);
					_eCPU = eCommuntyPopUp.eCPU_None;
					if (GlobalData.g_flagGUIEnabled == false)
					{
						GlobalData.g_flagGUIEnabled	= true;
					}
				}

				// Cancel closes the popup and turns GUI input back on without sending anything.
				if (FCGUIExtendStatic.Button (m_RectPopupBtn1, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay ((ushort)1000);
					_eCPU = eCommuntyPopUp.eCPU_None;
					if (GlobalData.g_flagGUIEnabled == false)
					{
						GlobalData.g_flagGUIEnabled	= true;
					}
				}

				FCGUIExtendStatic.EndGroup();
			}
			else
			{
				_eCPU = eCommuntyPopUp.eCPU_None;
				if (GlobalData.g_flagGUIEnabled == false)
				{
					GlobalData.g_flagGUIEnabled	= true;
				}
			}
			// While the popup remains open, the global flag is turned off so that next frame's
			// OnOnGUI draws the window behind it as disabled.
			if(_eCPU != eCommuntyPopUp.eCPU_None && GlobalData.g_flagGUIEnabled == true)
			{
				GlobalData.g_flagGUIEnabled	= false;
			}
			break;
		}
	}

	void	SetAchievementUI()
	{
		// Gives each row of the active list its UI data and two rects. Rows sit 67 design units
		// apart: row 3 gets y 201 before CalScreenHeight scales it. WALL has no rows.
		ArrayList	list = new ArrayList();
		
		switch ( m_eUIMode )
		{
		case UICommunityMode.FRIEND:
			{
				switch( m_UIFriendMode )
				{
				case UIFriendMode.FRIENDLIST:
					list = SingleTon.MyChar.m_FriendMgr.GetList();
					for ( int i = 0; i < list.Count; i ++ )
					{
						float fYPos = ( i * 67 );
						Friend	pFriend = (Friend)list[i];
						
						pFriend.SetUIData( fYPos );
						
						////////////
						// 대표 업적 아이디 가져오기
						////////////
						ushort	nAchievementID = pFriend.m_pBrotherInfo.m_wTitleID;
						// A friend's title comes from its brother info first, falling back to the
						// friend's own m_wTitleID when that ID is 0.
						if ( nAchievementID == 0 )
						{
							nAchievementID = pFriend.m_wTitleID;
						}
						
						// An ID with no template leaves the title empty.
						AchievementTemplate	pTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate( nAchievementID );
						string	szTemp = string.Empty;
						if ( pTemplate != null )
						{
							szTemp = pTemplate.m_szTitleName;
						}
						
						GUIContent content = new GUIContent (szTemp);
						// An empty title measures 0 wide and gets no gap. A title 80 wide becomes
						// 85, which shifts the name rect to x 102 plus 85 in screen units.
						float titleWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						if(titleWidth != 0) titleWidth += 5;
						
						pFriend.m_RectAchievement = new Rect( GlobalData.CalScreenWidth( 102 ),
						                                     GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
						
						pFriend.m_RectName = new Rect(GlobalData.CalScreenWidth(102) + titleWidth,
						                                GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
					}

					break;

				case UIFriendMode.RECOMMEND:
					list = SingleTon.MyChar.m_MatchFriendMgr.GetList();
					for ( int i = 0; i < list.Count; i ++ )
					{
						float fYPos = ( i * 67 );
						Friend	pFriend = (Friend)list[i];
						
						pFriend.SetUIData( fYPos );
						
						////////////
						// 대표 업적 아이디 가져오기
						////////////
						ushort	nAchievementID = pFriend.m_pBrotherInfo.m_wTitleID;
						if ( nAchievementID == 0 )
						{
							nAchievementID = pFriend.m_wTitleID;
						}
						
						AchievementTemplate	pTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate( nAchievementID );
						string	szTemp = string.Empty;
						if ( pTemplate != null )
						{
							szTemp = pTemplate.m_szTitleName;
						}

						GUIContent content = new GUIContent (szTemp);
						float titleWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						if(titleWidth != 0) titleWidth += 5;
						
						pFriend.m_RectAchievement = new Rect( GlobalData.CalScreenWidth( 102 ),
						                                     GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
						
						pFriend.m_RectName = new Rect(GlobalData.CalScreenWidth(102) + titleWidth,
						                                GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
					}

					break;

				case UIFriendMode.SEARCH:
					list = SingleTon.MyChar.m_SearchFriendMgr.GetList();
					for ( int i = 0; i < list.Count; i ++ )
					{
						float fYPos = ( i * 67 );
						Friend	pFriend = (Friend)list[i];
						
						pFriend.SetUIData( fYPos );
						
						////////////
						// 대표 업적 아이디 가져오기
						////////////
						ushort	nAchievementID = pFriend.m_pBrotherInfo.m_wTitleID;
						if ( nAchievementID == 0 )
						{
							nAchievementID = pFriend.m_wTitleID;
						}
						
						AchievementTemplate	pTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate( nAchievementID );
						string	szTemp = string.Empty;
						if ( pTemplate != null )
						{
							szTemp = pTemplate.m_szTitleName;
						}

						GUIContent content = new GUIContent (szTemp);
						float titleWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						if(titleWidth != 0) titleWidth += 5;

						pFriend.m_RectAchievement = new Rect( GlobalData.CalScreenWidth( 102 ),
						                                     GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );

						pFriend.m_RectName = new Rect(GlobalData.CalScreenWidth(102) + titleWidth,
						                                GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
					}

					break;
				}				
				break;
			}

		case UICommunityMode.HOSTILE:
			{
				list = SingleTon.MyChar.m_HostileMgr.GetList();
				for ( int i = 0; i < list.Count; i ++ )
				{
					float fYPos = ( i * 67 );
					Hostile	pHostile = (Hostile)list[i];
					
					pHostile.SetUIData( fYPos );
					
					////////////
					// 대표 업적 아이디 가져오기
					////////////
					ushort	nAchievementID = pHostile.m_pBrotherInfo.m_wTitleID;
					
					// Hostiles use only the brother info's title ID, with no fallback when it is
					// 0.
					AchievementTemplate	pTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate( nAchievementID );
					string	szTemp = string.Empty;
					if ( pTemplate != null )
					{
						szTemp = pTemplate.m_szTitleName;
					}

					GUIContent content = new GUIContent (szTemp);
					float titleWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
					if(titleWidth != 0) titleWidth += 5;
					
					pHostile.m_RectAchievement = new Rect( GlobalData.CalScreenWidth( 102 ),
					                                     GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
					
					pHostile.m_RectName = new Rect(GlobalData.CalScreenWidth(102) + titleWidth,
					                                GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
				}
				
				break;
			}

		case UICommunityMode.HONOR:
			{
				switch( m_UIHonorMode )
				{
				// Uses the same My-or-Top100 choice as UpdatePlayerList, so the rects are laid out
				// on the list that is actually drawn.
				case UIHonorMode.RANKING:
					if(false == m_flagMyRanking)
					{
						list = SingleTon.MyChar.m_Top100RankMgr.GetList();
					}
					else
					{
						list = SingleTon.MyChar.m_MyRankMgr.GetList();
					}
					
					for ( int i = 0; i < list.Count; i ++ )
					{
						float fYPos = ( i * 67 );
						UserInfo	pUserInfo = (UserInfo)list[i];

						pUserInfo.SetUIData (fYPos);
						
						// Honor rows read the title ID directly from UserInfo.
						AchievementTemplate	pTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate( pUserInfo.m_wTitleID );
						string	szTemp = string.Empty;
						if ( pTemplate != null )
						{
							szTemp = pTemplate.m_szTitleName;
						}

						GUIContent content = new GUIContent (szTemp);
						float titleWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						if(titleWidth != 0) titleWidth += 5;
						
						// Honor rows start at x 162 instead of 102; the name rect is offset by the
						// measured title width in the same way.
						pUserInfo.m_RectAchievement = new Rect( GlobalData.CalScreenWidth( 162 ),
						                                     GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
						
						pUserInfo.m_RectName = new Rect(GlobalData.CalScreenWidth(162) + titleWidth,
						                                GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
					}
					
					break;
				
				case UIHonorMode.FAME:
					if(false == m_flagMyFame)
					{
						list = SingleTon.MyChar.m_Top100HonorMgr.GetList();
					}
					else
					{
						list = SingleTon.MyChar.m_MyHonorMgr.GetList();
					}
					
					for ( int i = 0; i < list.Count; i ++ )
					{
						float fYPos = ( i * 67 );
						UserInfo	pUserInfo = (UserInfo)list[i];
						
						pUserInfo.SetUIData (fYPos);
						
						AchievementTemplate	pTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate( pUserInfo.m_wTitleID );
						string	szTemp = string.Empty;
						if ( pTemplate != null )
						{
							szTemp = pTemplate.m_szTitleName;
						}

						GUIContent content = new GUIContent (szTemp);
						float titleWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						if(titleWidth != 0) titleWidth += 5;
						
						pUserInfo.m_RectAchievement = new Rect( GlobalData.CalScreenWidth( 162 ),
						                                     GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
						
						pUserInfo.m_RectName = new Rect(GlobalData.CalScreenWidth(162) + titleWidth,
						                                GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
					}
					
					break;
				
				case UIHonorMode.NOTORIOUS:
					if(false == m_flagMyNotorious)
					{
						list = SingleTon.MyChar.m_Top100NotoriousMgr.GetList();
					}
					else
					{
						list = SingleTon.MyChar.m_MyNotoriousMgr.GetList();
					}
					
					for ( int i = 0; i < list.Count; i ++ )
					{
						float fYPos = ( i * 67 );
						UserInfo	pUserInfo = (UserInfo)list[i];
						
						pUserInfo.SetUIData (fYPos);
						
						AchievementTemplate	pTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate( pUserInfo.m_wTitleID );
						string	szTemp = string.Empty;
						if ( pTemplate != null )
						{
							szTemp = pTemplate.m_szTitleName;
						}

						GUIContent content = new GUIContent (szTemp);
						float titleWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						if(titleWidth != 0) titleWidth += 5;
						
						pUserInfo.m_RectAchievement = new Rect( GlobalData.CalScreenWidth( 162 ),
						                                     GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
						
						pUserInfo.m_RectName = new Rect(GlobalData.CalScreenWidth(162) + titleWidth,
						                                GlobalData.CalScreenHeight( fYPos ), GlobalData.CalScreenWidth( 250 ), GlobalData.CalScreenHeight( 56 ) );
					}
					
					break;
				}
				
				
				break;
			}

		// Wall mode has no player rows to lay out.
		case UICommunityMode.WALL:
			{
				break;
			}
		}
	}
}
