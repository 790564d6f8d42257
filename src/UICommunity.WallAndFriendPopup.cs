/*
 * Draws the community wall list and the first popup for a selected friend on each GUI pass, and
 * prepares the second popup. The wall buttons, the friend popup's buttons and OnSendMessage all
 * open the second popup the same way. Each assigns screen-scaled rects to the shared second-popup
 * fields, seeds m_szSendMessage, sets m_flagSecondPopup and calls SetPopupType. OnViewWall draws
 * only the comment rows in view inside a scroll view, and its row buttons send visit or delete
 * requests through SingleTon.MyChar. OnViewFirstPopup wraps mode-specific drawing in a group and
 * hands the friend mode to OnViewFriendFirstPopup.
 */
using UnityEngine;
using System.Collections;

public partial class UICommunity
{
	#region 내부 함수

	/// <summary>
	/// 게시판_보기
	/// </summary>
	void OnViewWall()
	{

		// The first button opens popup type 2, prefilled with the player's own title comment. The
		// title, name, input, text field and OK/Cancel rects are all reassigned here because the
		// other buttons and OnSendMessage overwrite the same fields with different values.
		if( FCGUIExtendStatic.Button( m_RectBtn3, m_ButtonStyle, StringData.GetStringData( StringData.UICommunity_29 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			// 타이틀 변경
			SetPopupType( 2 );

			// Each rect is given in reference units. x and width go through CalScreenWidth, and y
			// and height go through CalScreenHeight, so the layout scales per axis.
			m_RectSecondPopupTitle = new Rect( GlobalData.CalScreenWidth( 238 ),
																		GlobalData.CalScreenHeight( 115 ),
																		GlobalData.CalScreenWidth( 150 ),
																		GlobalData.CalScreenHeight( 25 ) );
			m_RectSecondPopupName = new Rect( GlobalData.CalScreenWidth( 256 ),
																	GlobalData.CalScreenHeight( 163 ),
																	GlobalData.CalScreenWidth( 300 ),
																	GlobalData.CalScreenHeight( 30 ) );
			m_RectSecondPopupInputName = new Rect( GlobalData.CalScreenWidth( 295 ),
																		GlobalData.CalScreenHeight( 163 ),
																		GlobalData.CalScreenWidth( 129 ),
																		GlobalData.CalScreenHeight( 30 ) );
			
			m_RectSecondPopupSendMsgTextField = new Rect( GlobalData.CalScreenWidth( 252 ),
																				GlobalData.CalScreenHeight( 195 ),
																				GlobalData.CalScreenWidth( 292 ),
																				GlobalData.CalScreenHeight( 110 ) );
			
			m_RectOKBtn = new Rect( GlobalData.CalScreenWidth( 410 ),
										GlobalData.CalScreenHeight( 325 ),
										GlobalData.CalScreenWidth( 66 ),
										GlobalData.CalScreenHeight( 33 ) );
			m_RectCancelBtn = new Rect( GlobalData.CalScreenWidth( 485 ),
										GlobalData.CalScreenHeight( 325 ),
										GlobalData.CalScreenWidth( 66 ),
										GlobalData.CalScreenHeight( 33 ) );
			m_szRecverTypeName = StringData.GetStringData( StringData.UICommunity_4 );
			m_flagSecondPopup = true;
			// Starts from the player's current title comment. A null message becomes empty, and
			// anything over 35 characters is cut to its first 35, so a 50-character comment keeps
			// characters 0 to 34.
			m_szSendMessage = SingleTon.MyChar.m_CommentMgr.m_TitleComment.m_szMessage;
			if( m_szSendMessage == null )
				m_szSendMessage = string.Empty;

			if( m_szSendMessage != null && m_szSendMessage.Length > 35 )
				m_szSendMessage = m_szSendMessage.Substring( 0, 35 );
		}

		// The second button resets only the title rect and clears the text. The name, text field
		// and OK/Cancel rects keep whatever an earlier setup left in them before popup type 0 is
		// selected.
		if( FCGUIExtendStatic.Button( m_RectBtn1, m_ButtonStyle, StringData.GetStringData( StringData.UIBrotherDisplay_39 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			m_RectSecondPopupTitle = new Rect( GlobalData.CalScreenWidth( 238 ),
																		GlobalData.CalScreenHeight( 115 ),
																		GlobalData.CalScreenWidth( 150 ),
																		GlobalData.CalScreenHeight( 25 ) );
			m_flagSecondPopup = true;
			m_szSendMessage = string.Empty;
			SetPopupType( 0 );
		}

		// The third button uses the first button's layout, except for a 100-wide name input and
		// larger OK/Cancel buttons at y 320. It then seeds the text from a fixed string and
		// selects popup type 1.
		if( FCGUIExtendStatic.Button( m_RectBtn2, m_ButtonStyle, StringData.GetStringData( StringData.UICommunity_30 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			m_RectSecondPopupTitle = new Rect( GlobalData.CalScreenWidth( 238 ),
																		GlobalData.CalScreenHeight( 115 ),
																		GlobalData.CalScreenWidth( 150 ),
																		GlobalData.CalScreenHeight( 25 ) );
			m_RectSecondPopupName = new Rect( GlobalData.CalScreenWidth( 256 ),
																	GlobalData.CalScreenHeight( 163 ),
																	GlobalData.CalScreenWidth( 300 ),
																	GlobalData.CalScreenHeight( 30 ) );
			m_RectSecondPopupInputName = new Rect( GlobalData.CalScreenWidth( 295 ),
																		GlobalData.CalScreenHeight( 163 ),
																		GlobalData.CalScreenWidth( 100 ),
																		GlobalData.CalScreenHeight( 30 ) );

			m_RectSecondPopupSendMsgTextField = new Rect( GlobalData.CalScreenWidth( 252 ),
																				GlobalData.CalScreenHeight( 195 ),
																				GlobalData.CalScreenWidth( 292 ),
																				GlobalData.CalScreenHeight( 110 ) );

			m_RectOKBtn = new Rect( GlobalData.CalScreenWidth( 370 ),
										GlobalData.CalScreenHeight( 320 ),
										GlobalData.CalScreenWidth( 86 ),
										GlobalData.CalScreenHeight( 43 ) );
			
			m_RectCancelBtn = new Rect( GlobalData.CalScreenWidth( 466 ),
										GlobalData.CalScreenHeight( 320 ),
										GlobalData.CalScreenWidth( 86 ),
										GlobalData.CalScreenHeight( 43 ) );
			m_szRecverTypeName = StringData.GetStringData( StringData.UICommunity_4 );
			m_flagSecondPopup = true;
			m_szSendMessage = StringData.GetStringData( StringData.UICommunity_31 );
			SetPopupType( 1 );
		}
		
		// The comment list is fetched once per pass. Its Count drives both the scroll content size
		// and the clamp on the visible row range below.
		System.Collections.ArrayList DataList = SingleTon.MyChar.m_CommentMgr.GetList();
		// m_nWallCount and m_RectScrollView are passed by ref so OnCheckChangeCount can update
		// them against the current list size. m_nWallCount then decides between the empty message
		// and the row drawing.
		OnCheckChangeCount( ref m_nWallCount, m_RectWallListScroll, ref m_RectScrollView, DataList.Count );
		
		GUI.Label( m_RectWallMyWriting, m_szMyComment, GlobalData.GetGUIStyle( eGUIStyle.TextField_CM_BW ) );
		
		// The scroll position persists across passes in m_WallListScrollPos. Everything until
		// EndScrollView is drawn inside the scroll view, so EndScrollView must be reached on every
		// path.
		m_WallListScrollPos = FCGUIExtendStatic.BeginScrollView( m_RectWallListScroll, m_WallListScrollPos, m_RectScrollView );
		
		// Only rows in view are drawn. The first row is the scroll offset divided by the scaled
		// 67-unit row height, truncated toward zero. With a scale of 1, y 140 gives 140 / 67 =
		// 2.08, so the start is row 2.
		m_nVisibleListCnt = (int)( m_WallListScrollPos.y / GlobalData.CalScreenHeight( 67f ) );
		m_nStartList = m_nVisibleListCnt;

		// A negative offset, such as an overscroll of -70, truncates to -1 and is clamped to row
		// 0.
		if( m_nStartList < 0 )
			m_nStartList = 0;

		// The end index is exclusive, sitting four rows past the start and clamped to the list
		// size. With start 2 it is 6, so rows 2 to 5 are drawn; with only 3 comments it becomes 3,
		// so only row 2 is drawn.
		m_nEndList = ( m_nVisibleListCnt * 1 ) + 4;

		if( m_nEndList > DataList.Count )
			m_nEndList = DataList.Count;

		
		// A count of zero or less shows the empty-wall message in place of the rows.
		if( m_nWallCount <= 0 )
		{
			// 댓글리스트 비었을 경우
			GUI.Label( m_RectWallEmptyMsg, StringData.GetStringData( StringData.UICommunity_32 ), GlobalData.GetGUIStyle( eGUIStyle.Text1 ) );
		}
		else
		{
			// OnViewEmptyList receives the same list before the loop. The end index is clamped
			// again after that call, so the loop never reads past DataList.Count.
			OnViewEmptyList( DataList );

			if( m_nEndList > DataList.Count )
				m_nEndList = DataList.Count;

			// 댓글 그리기
			for( int i = m_nStartList; i < m_nEndList; i++ )
			{
				m_flagShowVisitBtn = true;
                Comment Data = (Comment)DataList[i];

                // A row whose list rect still has zero width is treated as not laid out. Setting
                // m_nWallCount to -1 makes it differ from any list size, and OnCheckChangeCount is
                // called again with the same arguments as above before this row is drawn.
                if (Data.m_RectList.width == 0)
                {
					m_nWallCount = -1;
					OnCheckChangeCount( ref m_nWallCount, m_RectWallListScroll, ref m_RectScrollView, DataList.Count );
                }
				FCGUIExtendStatic.DrawTexture( Data.m_RectList, m_AlphaStyle.normal );
				// The click area copies the row rect but is widened to a scaled width of 509,
				// keeping the row's position and height.
				Rect btnRect = Data.m_RectList;
				btnRect.width = GlobalData.CalScreenWidth(509);
				FCGUIExtendStatic.Button(btnRect, m_AlphaStyle, null);
				GUI.Label( Data.m_RectTime, Data.m_szCreateDate, GlobalData.GetGUIStyle( eGUIStyle.Text1 ) );
				FCGUIExtendStatic.DrawTexture( Data.m_RectDiv1, m_TexDivide );
				GUI.Label( Data.m_RectWriterName, Data.m_szWriterName, GlobalData.GetGUIStyle( eGUIStyle.Text1 ) );
				FCGUIExtendStatic.DrawTexture( Data.m_RectDiv2, m_TexDivide );
				GUI.Label( Data.m_RectMessage, Data.m_szMessage, GlobalData.GetGUIStyle( eGUIStyle.Text16 ) );
				if( m_flagShowVisitBtn )
					FCGUIExtendStatic.DrawTexture( Data.m_RectDiv3, m_TexDivide );
				
				FCGUIExtendStatic.DrawTexture( Data.m_RectDiv4, m_TexDivide );

				// 댓글의 주인이 내가 아닐때만 view button 출력

				if( Data.m_dwWriterID != SingleTon.MyChar.m_dwObjectID ) // 내가 아니면
				{
					// 상대로부터 받은 Comment일 경우에만 버튼 활성화
					if( FCGUIExtendStatic.Button( Data.m_RectReply, m_ButtonStyle, StringData.GetStringData( StringData.UICommunity_1 ) ) )
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
						ArrayList FriendList = SingleTon.MyChar.m_FriendMgr.GetList();
						// Clears any previous visit target first. If a hostile record exists for
						// the writer, a popup message is shown and no request is sent; otherwise a
						// visit request is sent with the writer's ID.
						SingleTon.MyChar.m_pVisitFriend = null;
						// 적대하고 있는 중일 경우 Visit시도 안하게. 중복 처리 
						if( SingleTon.MyChar.m_HostileMgr.GetHostile( Data.m_dwWriterID ) != null )
						{
							SingleTon.MyChar.OnPopupMessage( StringData.GetStringData( StringData.UICommunity_8 ) );
						}
						else
						{
							SingleTon.MyChar.VisitFakeFriendReq(Data.m_dwWriterID);
						}
					}
				}
				else
				{
					// 자신이 쓴 Comment일 경우에 visit버튼 비활성
					m_flagShowVisitBtn = false;
				}
					

				
				// Every drawn row gets a delete button, whoever wrote it. A click sends the
				// comment's m_dwID through OnSendDeleteComment; the row is not removed from the
				// list here.
				if( FCGUIExtendStatic.Button( Data.m_RectDelBtn, m_ButtonStyle, StringData.GetStringData( StringData.Message_59 ) ) )
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
					SingleTon.MyChar.OnSendDeleteComment( Data.m_dwID );
				}
				
			}
		}

		
		// Closes the scroll view opened above, and both the empty and non-empty branches reach it.
		FCGUIExtendStatic.EndScrollView();
	}

    /// <summary>
    /// 첫번째 팝업창_보기
    /// </summary>
    void OnViewFirstPopup()
    {
        // GUI.enabled is forced on only while no second popup is open. While one is open, the
        // enabled state set before this call is left as it is and applies to everything the first
        // popup draws.
        if( !m_flagSecondPopup )
            GUI.enabled = true;

		// Every mode draws between BeginGroup and EndGroup, including modes with no case in the
		// switch, so the pair always stays matched.
		FCGUIExtendStatic.BeginGroup( m_RectFirstPopupArea );
		switch( m_eUIMode )
		{
			// FRIEND, HOSTILE and HONOR each draw the popup background and the same two black
			// frames: the middle one at y 85 with height 135, and the lower one at y 230 with
			// height 165. Only FRIEND and HOSTILE then add content. WALL draws nothing, and any
			// other mode value passes through the switch with nothing drawn.
			case UICommunityMode.FRIEND:
				{
					FCGUIExtendStatic.DrawTexture( m_RectFirstPopup, m_TexPopup );
					
					// 가운데 프레임
                    FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(250),
						                                    GlobalData.CalScreenHeight(85),
						                                    GlobalData.CalScreenWidth(301),
						                                    GlobalData.CalScreenHeight(135)), m_TexBlackFrame);
					// 하단 프레임
                    FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(250),
                                                            GlobalData.CalScreenHeight(230),
						                                    GlobalData.CalScreenWidth(301),
                                                            GlobalData.CalScreenHeight(165)), m_TexBlackFrame);

					OnViewFriendFirstPopup();
					break;
				}
			case UICommunityMode.HOSTILE:
				{
					FCGUIExtendStatic.DrawTexture( m_RectFirstPopup, m_TexPopup );

					// 가운데 프레임
					FCGUIExtendStatic.DrawTexture( new Rect( GlobalData.CalScreenWidth( 250 ),
																GlobalData.CalScreenHeight( 85 ),
																GlobalData.CalScreenWidth( 301 ),
																GlobalData.CalScreenHeight( 135 ) ), m_TexBlackFrame );
					// 하단 프레임
					FCGUIExtendStatic.DrawTexture( new Rect( GlobalData.CalScreenWidth( 250 ),
																GlobalData.CalScreenHeight( 230 ),
																GlobalData.CalScreenWidth( 301 ),
																GlobalData.CalScreenHeight( 165 ) ), m_TexBlackFrame );
					
					OnViewHostileFirstPopup();
					break;
				}
			case UICommunityMode.HONOR:
				{
					FCGUIExtendStatic.DrawTexture( m_RectFirstPopup, m_TexPopup );

					// 가운데 프레임
					FCGUIExtendStatic.DrawTexture( new Rect( GlobalData.CalScreenWidth( 250 ),
																GlobalData.CalScreenHeight( 85 ),
																GlobalData.CalScreenWidth( 301 ),
																GlobalData.CalScreenHeight( 135 ) ), m_TexBlackFrame );
					// 하단 프레임
					FCGUIExtendStatic.DrawTexture( new Rect( GlobalData.CalScreenWidth( 250 ),
																GlobalData.CalScreenHeight( 230 ),
																GlobalData.CalScreenWidth( 301 ),
																GlobalData.CalScreenHeight( 165 ) ), m_TexBlackFrame );
					break;
				}
			
			case UICommunityMode.WALL:
				{
					break;
				}
				
		}
		FCGUIExtendStatic.EndGroup();
    }

	/// <summary>
	/// Reads m_pCurFriend, its m_pBrotherInfo and its m_pElderInfo every pass without null checks,
	/// so all three must be set before the friend mode is shown.
	/// </summary>
	void OnViewFriendFirstPopup()
	{
		// 친해짐 정도에 따른 프로그레스 바 크기 설정
		m_RectFriendElderRelBar.width = GlobalData.CalScreenWidth( m_pCurFriend.m_wClose / 2000.0f * 140.0f );

		m_fFriendElderRelBarWidth = m_pCurFriend.m_wClose / 2000.0f;
		FCGUIExtendStatic.DrawTexture( m_RectFriendElderTitle, m_TexFriendElderTitle );

		// 접속 여부 및 visit에 출력해줄 문자열 설정
		if( m_pCurFriend.m_bFlagConnect == 0 )
		{
			// A connect flag of zero means offline, which shows the last-logout text from
			// GetLatestLogout and the offline image. Any other value shows the fixed online string
			// and the online image.
			m_szLatestDate = GlobalData.GetLatestLogout( m_pCurFriend );
			GUI.Label( m_RectFriendConnectDate, m_szLatestDate, GlobalData.GetGUIStyle( eGUIStyle.Text40 ) );
			FCGUIExtendStatic.DrawTexture( m_RectFriendConnectImg, m_TexOffline );
		}
		else
		{
			GUI.Label( m_RectFriendConnectDate, StringData.GetStringData( StringData.GlobalData_1 ), GlobalData.GetGUIStyle( eGUIStyle.Text40 ) );
			FCGUIExtendStatic.DrawTexture( m_RectFriendConnectImg, m_TexOnline );
		}

		GUI.Label( m_RectFriendElderName, m_pCurFriend.m_szName + "[Lv." + m_pCurFriend.m_wLevel + "]", GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );

		// The friend's title is drawn from the brother info's title ID, left-aligned and
		// vertically centred in its rect.
		GlobalData.g_AchievementTemplateMgr.OnDrawTitle(m_pCurFriend.m_pBrotherInfo.m_wTitleID, m_RectFriendElderAchievement, TextAnchor.MiddleLeft);

		GUI.Label( m_RectFriendElderRel, StringData.GetStringData( StringData.UICommunity_33 ), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		FCGUIExtendStatic.DrawTexture( m_RectFriendElderRelBarBG, m_TexFriendElderRelBarBg );
        // The filled bar is drawn only on Repaint events, while its background above is drawn on
        // every event.
        if (Event.current.type == EventType.Repaint)
        {
            FCGUIExtendStatic.DrawTexture(m_RectFriendElderRelBar, m_TexFriendElderRelBar);
        }
        // The percent text is integer m_wClose / 20, which matches the bar scale. 1000 gives 50%
        // and 2000 gives 100%, and 1019 still gives 50% because the remainder is dropped.
        GUI.Label( m_RectFriendElderRelText, (m_pCurFriend.m_wClose/20).ToString() + "%", GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		GUI.Label( m_RectFriendElderRanking, StringData.GetStringData( StringData.UICommunity_34 ), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		GUI.Label( m_RectFriendElderRankingText, m_pCurFriend.m_pElderInfo.m_dwRank.ToString(), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		GUI.Label( m_RectFriendElderFame, StringData.GetStringData( StringData.UIBrotherStatus_43 ), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		GUI.Label( m_RectFriendElderFameText, m_pCurFriend.m_pElderInfo.m_wFame.ToString(), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		GUI.Label( m_RectFriendElderNotorious, StringData.GetStringData( StringData.UICommunity_35 ), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		GUI.Label( m_RectFriendElderNotoriousText, m_pCurFriend.m_pElderInfo.m_wNotorious.ToString(), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );

		// The guild label and bracketed guild name appear only for a nonzero guild ID.
		if( m_pCurFriend.m_dwGuildID != 0 )
		{
			GUI.Label( m_RectFriendElderGuild, StringData.GetStringData( StringData.UICommunity_36 ), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
			GUI.Label( m_RectFriendElderGuildText, "<" + m_pCurFriend.m_szGuildName + ">", GlobalData.GetGUIStyle( eGUIStyle.Text44 ) );
		}
		GUI.Label( m_RectFriendBrotherTitle, StringData.GetStringData( StringData.GlobalData_7 ), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		GUI.Label( m_RectFriendBrotherName, m_pCurFriend.m_pBrotherInfo.m_szName + "[Lv." + m_pCurFriend.m_pBrotherInfo.m_wLevel + "]", GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );

		// A brother status of 0 picks one text, and any other value picks the other.
		if( m_pCurFriend.m_pBrotherInfo.m_wStatus == 0 )
			GUI.Label( m_RectFriendBrotherStatus, StringData.GetStringData( StringData.UICommunity_37 ), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		else
			GUI.Label( m_RectFriendBrotherStatus, StringData.GetStringData( StringData.UICommunity_38 ), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );

		GUI.Label( m_RectFriendBrotherHappy, StringData.GetStringData( StringData.UICommunity_39 ), GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );
		// The happiness percent is integer m_wHappy / 2, so 151 shows 75%.
		GUI.Label( m_RectFriendBrotherHappyText, ( m_pCurFriend.m_pBrotherInfo.m_wHappy / 2 ) + "%", GlobalData.GetGUIStyle( eGUIStyle.Text30 ) );

		// 버튼 그리기
		if( FCGUIExtendStatic.Button( m_RectFirstPopupBtn1, m_ButtonStyle, StringData.GetStringData( StringData.UICommunity_45 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			// The first button delegates to OnSendMessage with type 2, which builds the shared
			// message layout and opens the second popup.
			OnSendMessage( 2 );
		}

		if( FCGUIExtendStatic.Button( m_RectFirstPopupBtn2, m_ButtonStyle, StringData.GetStringData( StringData.UICommunity_46 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			// The second button switches to the item popup layout. The title, name, money, item
			// name, class and stat texts, the item frame and its scroll area, two item slots and
			// the message field are all placed before the popup opens.
			m_RectSecondPopupTitle = new Rect( GlobalData.CalScreenWidth( 157 ),
																GlobalData.CalScreenHeight( 33 ),
																GlobalData.CalScreenWidth( 150 ),
																GlobalData.CalScreenHeight( 25 ) );

			m_RectSecondPopupName = new Rect( GlobalData.CalScreenWidth( 242 ),
																	GlobalData.CalScreenHeight( 55 ),
																	GlobalData.CalScreenWidth( 100 ),
																	GlobalData.CalScreenHeight( 52 ) );
			m_RectSecondPopupInputName = new Rect( GlobalData.CalScreenWidth( 315 ),
																		GlobalData.CalScreenHeight( 79 ),
																		GlobalData.CalScreenWidth( 129 ),
																		GlobalData.CalScreenHeight( 27 ) );

			m_RectItemPopupMoneyText = new Rect( GlobalData.CalScreenWidth( 242 ),
																	GlobalData.CalScreenHeight( 385 ),
																	GlobalData.CalScreenWidth( 100 ),
																	GlobalData.CalScreenHeight( 32 ) );

			m_RectItemPopupInputMoney = new Rect( GlobalData.CalScreenWidth( 315 ),
																	GlobalData.CalScreenHeight( 377 ),
																	GlobalData.CalScreenWidth( 129 ),
																	GlobalData.CalScreenHeight( 27 ) );

			m_RectItemName = new Rect( GlobalData.CalScreenWidth( 240 ),
										GlobalData.CalScreenHeight( 237 ),
										GlobalData.CalScreenWidth( 196 ),
										GlobalData.CalScreenHeight( 25 ) );

			m_RectItemClass = new Rect( GlobalData.CalScreenWidth( 365 ),
										GlobalData.CalScreenHeight( 222 ),
										GlobalData.CalScreenWidth( 196 ),
										GlobalData.CalScreenHeight( 25 ) );
			m_RectItemStat1 = new Rect( GlobalData.CalScreenWidth( 240 ),
										GlobalData.CalScreenHeight( 258 ),
										GlobalData.CalScreenWidth( 180 ),
										GlobalData.CalScreenHeight( 110 ) );
			m_RectItemStat2 = new Rect( GlobalData.CalScreenWidth( 370 ),
										GlobalData.CalScreenHeight( 258 ),
										GlobalData.CalScreenWidth( 180 ),
										GlobalData.CalScreenHeight( 110 ) );
			m_RectItemPopupFrame = new Rect( GlobalData.CalScreenWidth( 482 ),
											GlobalData.CalScreenHeight( 19 ),
											GlobalData.CalScreenWidth( 238 ),
											GlobalData.CalScreenHeight( 296 ) );
			m_RectItemPopupFrameTitle = new Rect( GlobalData.CalScreenWidth( 489 ),
													GlobalData.CalScreenHeight( 27 ),
													GlobalData.CalScreenWidth( 150 ),
													GlobalData.CalScreenHeight( 25 ) );
			m_RectItemPopupScroll = new Rect( GlobalData.CalScreenWidth( 502 ),
												GlobalData.CalScreenHeight( 79 ),
												GlobalData.CalScreenWidth( 202 ),
												GlobalData.CalScreenHeight( 204 ) );

			m_RectItemPopupSlot[ 0 ] = new Rect( GlobalData.CalScreenWidth( 168 ),
													GlobalData.CalScreenHeight( 236 ),
													GlobalData.CalScreenWidth( 64 ),
													GlobalData.CalScreenHeight( 64 ) );

			m_RectItemPopupSlot[ 1 ] = new Rect( GlobalData.CalScreenWidth( 168 ),
													GlobalData.CalScreenHeight( 306 ),
													GlobalData.CalScreenWidth( 64 ),
													GlobalData.CalScreenHeight( 64 ) );

			m_RectItemPopupMessageText = new Rect( GlobalData.CalScreenWidth( 170 ),
													GlobalData.CalScreenHeight( 86 ),
													GlobalData.CalScreenWidth( 100 ),
													GlobalData.CalScreenHeight( 52 ) );

			m_RectSecondPopupSendMsgTextField = new Rect( GlobalData.CalScreenWidth( 163 ),
																				GlobalData.CalScreenHeight( 108 ),
																				GlobalData.CalScreenWidth( 279 ),
																				GlobalData.CalScreenHeight( 117 ) );

			m_RectOKBtn = new Rect( GlobalData.CalScreenWidth( 270 ),
										GlobalData.CalScreenHeight( 407 ),
										GlobalData.CalScreenWidth( 86 ),
										GlobalData.CalScreenHeight( 43 ) );
			
			m_RectCancelBtn = new Rect( GlobalData.CalScreenWidth( 362 ),
										GlobalData.CalScreenHeight( 407 ),
										GlobalData.CalScreenWidth( 86 ),
										GlobalData.CalScreenHeight( 43 ) );

			// The selected item, cursor rects and slot items are cleared before OnSetInventoryItem
			// runs. The item list scroll then returns to the top, so each opening starts with no
			// selection.
			m_pCurItem = null;
			m_pRectCursor.Clear();
			m_pSlotItem.Clear();

			OnSetInventoryItem();
			m_ItemPopupScrollPos.y = 0;

			m_flagSecondPopup = true;
			m_szSendMessage = string.Empty;

			SetPopupType( 1 );
		}

		if( FCGUIExtendStatic.Button( m_RectFirstPopupBtn3, m_ButtonStyle, StringData.GetStringData( StringData.LoginMain_20 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			// The third button only sets m_nPopupStatus1 to 2 and opens no second popup.
			m_nPopupStatus1 = 2;
		}
	}
	/// <summary>
	/// 0->퀘스트 확인, 1->교환, 2 -> 메시지 보내기
	/// </summary>
	void OnSendMessage( byte bBtnType )
	{
		// Lays out the message popup, including the money label and input placed beside the name
		// field. It sets the receiver label and title text, clears the message, and passes
		// bBtnType unchanged to SetPopupType.
		m_RectSecondPopupTitle = new Rect( GlobalData.CalScreenWidth( 238 ),
											GlobalData.CalScreenHeight( 115 ),
											GlobalData.CalScreenWidth( 150 ),
											GlobalData.CalScreenHeight( 25 ) );

		m_RectSecondPopupName = new Rect( GlobalData.CalScreenWidth( 256 ),
											GlobalData.CalScreenHeight( 163 ),
											GlobalData.CalScreenWidth( 300 ),
											GlobalData.CalScreenHeight( 30 ) );
		m_RectSecondPopupInputName = new Rect( GlobalData.CalScreenWidth( 295 ),
												GlobalData.CalScreenHeight( 163 ),
												GlobalData.CalScreenWidth( 100 ),
												GlobalData.CalScreenHeight( 30 ) );
		m_RectSecondPopupSendMsgTextField = new Rect( GlobalData.CalScreenWidth( 252 ),
														GlobalData.CalScreenHeight( 195 ),
														GlobalData.CalScreenWidth( 292 ),
														GlobalData.CalScreenHeight( 110 ) );
		// The money label and input start at x 395 and 435, inside the horizontal span of the
		// 300-wide name rect that begins at 256, so both share the row at y 163.
		m_RectSecondPopupReconcileMoney = new Rect( GlobalData.CalScreenWidth( 395 ),
													GlobalData.CalScreenHeight( 163 ),
													GlobalData.CalScreenWidth( 50 ),
													GlobalData.CalScreenHeight( 30 ) );
		m_RectSecondPopupReconcileInputMoney = new Rect( GlobalData.CalScreenWidth( 435 ),
                                                         GlobalData.CalScreenHeight( 163 ),
														 GlobalData.CalScreenWidth( 80 ),
														 GlobalData.CalScreenHeight( 30 ) );
		m_RectOKBtn = new Rect( GlobalData.CalScreenWidth( 370 ),
								GlobalData.CalScreenHeight( 320 ),
								GlobalData.CalScreenWidth( 86 ),
								GlobalData.CalScreenHeight( 43 ) );
		m_RectCancelBtn = new Rect( GlobalData.CalScreenWidth( 466 ),
									GlobalData.CalScreenHeight( 320 ),
									GlobalData.CalScreenWidth( 86 ),
									GlobalData.CalScreenHeight( 43 ) );

		m_szRecverTypeName = StringData.GetStringData( StringData.UICommunity_4 );
		m_szPopupTitle = StringData.GetStringData( StringData.UICommunity_47 );

		m_flagSecondPopup = true;
		m_szSendMessage = string.Empty;

		// SetPopupType comes last, after the layout, texts and flag are assigned, which is the
		// same order the other openers in this file use.
		SetPopupType( bBtnType );
	}

	#endregion
}
