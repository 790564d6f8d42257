/*
 * Draws the friend-list, recommendation, search and hostile tabs of the community window with
 * Unity immediate-mode GUI, so these methods run on every GUI event and a button branch runs only
 * on the event where that button is clicked. Each view takes its row count from the scroll offset,
 * clamps it to m_pList, and draws a level, title, name, closeness bar and buttons for each row.
 * The views cast m_pList entries to Friend or Hostile, so the list must hold the type that matches
 * the active view. A click either sends a request through SingleTon.MyChar or sets shared fields
 * (current target, popup flags, popup rectangles, SetPopupType) that the rest of the class reads
 * to draw popups on later frames.
 */
using System;
using UnityEngine;
using System.Xml.Schema;

public partial class UICommunity
{
	// 1. 친구 리스트 구현
	private void OnViewFriend()
	{
		// m_UIFriendMode picks the tab. Each case returns early on a null list before
		// BeginScrollView, so no scroll view is left open without its EndScrollView.
		switch(m_UIFriendMode)
		{
		// Own friends: clicking a row opens the first popup with that friend's details, and each
		// row also has visit and message buttons.
		case UIFriendMode.FRIENDLIST:
			{
				// 2. 친구 리스트 null 체크 및 리턴
				if(m_pList == null) return;
				// The returned offset is kept in ScrollPos, which the row-window calculation below
				// reads on this same pass.
				ScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectScroll, m_ScrollPos, m_RectScrollView);
				
				// 친구 리스트에 표시될 최대 인원이 초과할경우 화면에 표시될 리스트 정보 계산
				m_nVisibleListCnt   = (int)(ScrollPos.y/GlobalData.CalScreenHeight(67.0f));
				m_nStartList   		= m_nVisibleListCnt;
				if(m_nStartList < 0) 
					m_nStartList 	= 0;
				// At most five rows from the start row are drawn, clamped to the list size. With a
				// start of 2 and 4 entries, rows 2 and 3 are drawn.
				m_nEndList   		= m_nVisibleListCnt * 1 + 5;
				if( m_nEndList > m_pList.Count ) m_nEndList = m_pList.Count;
				
				// 친구 유무 확인
				if(m_nFriendCount <= 0)
				{
					// A zero or negative m_nFriendCount shows only the empty message, even when
					// m_pList has entries.
					GUI.Label(m_RectEmptyMessage, StringData.GetStringData(StringData.UICommunity_0), GlobalData.GetGUIStyle(eGUIStyle.Text1));
				}else{

					// 리스트 확인후 리스트가 없을 경우 기본 리스트 출력
					OnViewEmptyList(m_pList);
					// 리스트가 10 이하일 경우 예외처리
					if( m_nEndList > m_pList.Count ) m_nEndList = m_pList.Count;
					
					// 친구 리스트 출력
					for(int i = m_nStartList; i < m_nEndList; ++i)
					{
						// 해당 리스트 캐스팅
						Friend pFriend = (Friend)m_pList[i];
						// The row background is drawn first, so the labels and buttons drawn after
						// it for the same row appear on top.
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectList, m_AlphaStyle.normal);
						
						// 해당 리스트 버튼 좌표 조정 및 버튼 생성
						Rect RectBtn = pFriend.m_RectList;
						// The clickable area copies the row rectangle but gets a fixed scaled
						// width, which keeps the full-row button to the left part of the row.
						RectBtn.width = GlobalData.CalScreenWidth(509.0f);

						// Full-row button: it makes this friend the popup target and lays out the
						// first popup.
						if(FCGUIExtendStatic.Button(RectBtn, m_AlphaStyle, string.Empty))
						{
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							
							// Object info is requested only while the friend's m_flagLoad is
							// false, so the request is not sent again once the data has loaded.
							if( !pFriend.m_flagLoad )
							{
								SingleTon.MyChar.SendCS_IF_OBJECTINFO_REQ(1, pFriend.m_dwObjectID, 1, 0);
							}

							// The popup drawing code reads m_pCurFriend and m_szRcvName, so both
							// are set before m_flagFirstPopup is raised.
							m_pCurFriend = pFriend;
							m_szRcvName = m_pCurFriend.m_szName;

							m_flagFirstPopup = true;
							
							// GlobalData.GetLatestLogout is called only when m_bFlagConnect is 0.
							if(m_pCurFriend.m_bFlagConnect == 0)
								GlobalData.GetLatestLogout(m_pCurFriend);
							
							// The title string stays empty when there is no brother info or no
							// template for its title ID, so the name placement below gets a zero
							// width.
							string szTitle   = "";
							if( m_pCurFriend.m_pBrotherInfo != null )
							{
								AchievementTemplate pAchievementTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate(m_pCurFriend.m_pBrotherInfo.m_wTitleID);
								if( pAchievementTemplate != null )
								{
									szTitle   = pAchievementTemplate.m_szTitleName;
								}
							}
							// The title's measured width in the Text20 style shifts the name
							// rectangle right, so the name starts after the title text.
							GUIContent content = new GUIContent(szTitle);
							float fTemp = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
							// The 5-unit gap is added only when a title was measured. A 60-wide
							// title puts the name at the scaled 270 plus 65, and an empty title
							// leaves it at the scaled 270.
							if ( fTemp != 0) fTemp += 5.0f;
							m_RectFriendElderName = new Rect( (GlobalData.CalScreenWidth(270.0f) + fTemp), GlobalData.CalScreenHeight(87.0f), GlobalData.CalScreenWidth(140.0f), GlobalData.CalScreenHeight(25.0f) );
							
							// 1. 툴팁 제거
							m_RectFirstPopupBtn1      = new Rect(GlobalData.CalScreenWidth( 277.0f ), GlobalData.CalScreenHeight( 399.0f ), GlobalData.CalScreenWidth( 86.0f ), GlobalData.CalScreenHeight( 40.0f ));
							// The three first-popup buttons sit 90 scaled units apart and share
							// the same height and row.
							m_RectFirstPopupBtn2      = new Rect(GlobalData.CalScreenWidth( 367.0f ), GlobalData.CalScreenHeight( 399.0f ), GlobalData.CalScreenWidth( 86.0f ), GlobalData.CalScreenHeight( 40.0f ));
							m_RectFirstPopupBtn3      = new Rect(GlobalData.CalScreenWidth( 457.0f ), GlobalData.CalScreenHeight( 399.0f ), GlobalData.CalScreenWidth( 86.0f ), GlobalData.CalScreenHeight( 40.0f ));
						}
						GUI.Label(pFriend.m_RectLevel, "Lv." + pFriend.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text1));
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv1, m_TexDivide);
						
						// The title ID comes from brother info, and falls back to the friend's own
						// m_wTitleID when that value is 0.
						ushort wTitleID = pFriend.m_pBrotherInfo.m_wTitleID;
						if( wTitleID == 0 )
							wTitleID = pFriend.m_wTitleID;
						GlobalData.g_AchievementTemplateMgr.OnDrawTitle( wTitleID, pFriend.m_RectAchievement, TextAnchor.MiddleLeft );
						
						GUI.Label(pFriend.m_RectName, pFriend.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv2, m_TexDivide);
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectRelationValBG, m_TexRelationBarBG);
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectRelationVal, m_TexRelationBar);
						// Closeness is shown as m_wClose divided by 20, so 2000 reads as 100%.
						GUI.Label(pFriend.m_RectRelationText, (pFriend.m_wClose/20) + "%", GlobalData.GetGUIStyle(eGUIStyle.Text1));
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv3, m_TexDivide);
						
						// The online or offline icon is picked only from m_bFlagConnect, and any
						// value other than 0 counts as online.
						if(pFriend.m_bFlagConnect == 0)
							FCGUIExtendStatic.DrawTexture(pFriend.m_RectStatus, m_TexOffline);
						else
							FCGUIExtendStatic.DrawTexture(pFriend.m_RectStatus, m_TexOnline);
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv4, m_TexDivide);
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv4, m_TexDivide);
						
						// 1. 공유 팝업창 버그 수정
						if(FCGUIExtendStatic.Button(pFriend.m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_1)))
						{
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							
							// m_pVisitFriend and m_flagOtherVisited are set before the visit
							// request is sent.
							SingleTon.MyChar.m_pVisitFriend = pFriend;
							
							m_pCurFriend = pFriend;
							
							if(m_pCurFriend != null)
							{
								SingleTon.MyChar.m_flagOtherVisited = true;
								// Right after the visit request, the equipment request goes out
								// using the object ID from the brother info, not
								// pFriend.m_dwObjectID.
								SingleTon.MyChar.SendCS_RL_VISITOTHERHOME_REQ(pFriend.m_dwObjectID);
								// 장비 정보 요청
								SingleTon.MyChar.SendCS_IF_OBJECTEQUIPINFO_REQ(pFriend.m_pBrotherInfo.m_dwObjectID);
							}	
						}
						
						// Message button: it lays out the second popup with only a title and a
						// text field, makes this friend the recipient and clears any earlier
						// draft.
						if(FCGUIExtendStatic.Button(pFriend.m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_2)))
						{
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							
							m_RectSecondPopupTitle 				= new Rect(GlobalData.CalScreenWidth( 238.0f ), GlobalData.CalScreenHeight( 115.0f ), GlobalData.CalScreenWidth( 150.0f ), GlobalData.CalScreenHeight( 25.0f ));
							m_RectSecondPopupSendMsgTextField 	= new Rect(GlobalData.CalScreenWidth( 252.0f ), GlobalData.CalScreenHeight( 165.0f), GlobalData.CalScreenWidth( 292.0f ), GlobalData.CalScreenHeight( 110.0f ));
							m_RectOKBtn 						= new Rect(GlobalData.CalScreenWidth( 410.0f ), GlobalData.CalScreenHeight( 325.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 33.0f ));
							m_RectCancelBtn 					= new Rect(GlobalData.CalScreenWidth( 485.0f ), GlobalData.CalScreenHeight( 325.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 33.0f ));
							
							m_pCurFriend 	= pFriend;
							m_flagSecondPopup = true;
							
							m_szSendMessage = "";
							// Popup type 3 is the message to a single friend chosen from a row.
							// Type 4 is used by the list-level button below.
							SetPopupType( 3 );
						}
					}
				}		
				
				// The scroll view closes here, so the list-level button below is placed in window
				// coordinates and does not scroll.
				FCGUIExtendStatic.EndScrollView();
				
				// 2. 게시판 버튼에 대한 이미지 출력
				if(FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_3)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					
					// This layout adds name and name-input rectangles and moves the text field
					// down to 195, compared with the per-friend message popup.
					m_RectSecondPopupTitle 				= new Rect(GlobalData.CalScreenWidth( 238.0f ), GlobalData.CalScreenHeight( 115.0f ), GlobalData.CalScreenWidth( 150.0f ), GlobalData.CalScreenHeight( 25.0f ));
					m_RectSecondPopupName 				= new Rect(GlobalData.CalScreenWidth( 256.0f ), GlobalData.CalScreenHeight( 163.0f ), GlobalData.CalScreenWidth( 300.0f ), GlobalData.CalScreenHeight( 30.0f ));
					m_RectSecondPopupInputName 			= new Rect(GlobalData.CalScreenWidth( 295.0f ), GlobalData.CalScreenHeight( 163.0f ), GlobalData.CalScreenWidth( 100.0f ), GlobalData.CalScreenHeight( 30.0f ));
					m_RectSecondPopupSendMsgTextField 	= new Rect(GlobalData.CalScreenWidth( 252.0f ), GlobalData.CalScreenHeight( 195.0f), GlobalData.CalScreenWidth( 292.0f ), GlobalData.CalScreenHeight( 110.0f ));
					m_RectOKBtn 						= new Rect(GlobalData.CalScreenWidth( 410.0f ), GlobalData.CalScreenHeight( 325.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 33.0f ));
					m_RectCancelBtn 					= new Rect(GlobalData.CalScreenWidth( 485.0f ), GlobalData.CalScreenHeight( 325.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 33.0f ));
					
					m_szRecverTypeName 	= StringData.GetStringData(StringData.UICommunity_4);
					
					m_flagSecondPopup 	= true;
					m_szSendMessage = "";
					// The recipient label, the cleared message and popup type 4 together set up
					// the list-wide post popup.
					SetPopupType( 4 );
				}
				break;
			}
		// Recommendations reuse the same row window and row layout, but a row click calls
		// OnSendMessage(2) and the buttons depend on your existing relationship.
		case UIFriendMode.RECOMMEND:
			{
				// 2. 친구 리스트 null 체크 및 리턴
				if(m_pList == null) return;
				
				// Unlike the friend tab, this call passes ScrollPos in and writes it back.
				ScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectScroll, ScrollPos, m_RectScrollView);
				// 친구 리스트에 표시될 최대 인원이 초과할경우 화면에 표시될 리스트 정보 계산
				m_nVisibleListCnt   = (int)(ScrollPos.y/GlobalData.CalScreenHeight(67.0f));
				m_nStartList   		= m_nVisibleListCnt;
				if(m_nStartList < 0) 
					m_nStartList 	= 0;
				m_nEndList   		= m_nVisibleListCnt * 1 + 5;
				if( m_nEndList > m_pList.Count ) m_nEndList = m_pList.Count;
				
				// 친구 유무 확인
				if(m_nRecommendCount <= 0)
				{
					// A zero or negative m_nRecommendCount shows the recommendation empty message
					// in place of the rows.
					GUI.Label(m_RectEmptyMessage, StringData.GetStringData(StringData.UICommunity_5), GlobalData.GetGUIStyle(eGUIStyle.Text1));
				}else{
					// 리스트 확인후 리스트가 없을 경우 기본 리스트 출력
					OnViewEmptyList(m_pList);
					// 리스트가 10 이하일 경우 예외처리
					if( m_nEndList > m_pList.Count ) m_nEndList = m_pList.Count;
					
					// 친구 리스트 출력
					for(int i = m_nStartList; i < m_nEndList; ++i)
					{
						// 해당 리스트 캐스팅
						Friend pFriend = (Friend)m_pList[i];
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectList, m_AlphaStyle.normal);
						
						
						// 해당 리스트 버튼 좌표 조정 및 버튼 생성
						Rect RectBtn = pFriend.m_RectList;
						RectBtn.width = GlobalData.CalScreenWidth(509.0f);
						// An empty-label, full-row button makes this entry the message target and
						// calls OnSendMessage(2) at once, without opening the first popup.
						if(FCGUIExtendStatic.Button(RectBtn, m_AlphaStyle, null))
						{
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							
							m_pCurFriend 	= pFriend;
							m_szRcvName = m_pCurFriend.m_szName;
							
							// m_pCurFriend and m_szRcvName are set before OnSendMessage(2) is
							// called.
							OnSendMessage(2);
						}
						GUI.Label(pFriend.m_RectLevel, "Lv." + pFriend.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text1));
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv1, m_TexDivide);
						
						// Uses the same title fallback as the friend tab: the brother-info title,
						// or the entry's own m_wTitleID when that is 0.
						ushort wTitleID = pFriend.m_pBrotherInfo.m_wTitleID;
						if( wTitleID == 0 )
							wTitleID = pFriend.m_wTitleID;
						GlobalData.g_AchievementTemplateMgr.OnDrawTitle( wTitleID, pFriend.m_RectAchievement, TextAnchor.MiddleLeft );
						
						GUI.Label(pFriend.m_RectName, pFriend.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectRelationValBG, m_TexRelationBarBG);
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectRelationVal, m_TexRelationBar);
						GUI.Label(pFriend.m_RectRelationText, (pFriend.m_wClose/20) + "%", GlobalData.GetGUIStyle(eGUIStyle.Text1));
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv3, m_TexDivide);
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv4, m_TexDivide);
						
						// 검증 - s
						if(SingleTon.MyChar.m_FriendMgr.GetFriend(pFriend.m_dwObjectID) == null && SingleTon.MyChar.m_HostileMgr.GetHostile(pFriend.m_dwObjectID) == null)
						{
							// Visit and add-friend buttons are offered only when the entry is in
							// neither the friend manager nor the hostile manager.
							if(FCGUIExtendStatic.Button(pFriend.m_RectBtnVisit, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_1)))
							{
								GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
								// Visits to someone who is not a friend go through
								// VisitFakeFriendReq, not the visit-home request used in the
								// friend tab.
								SingleTon.MyChar.VisitFakeFriendReq(pFriend.m_dwObjectID);
							}
							if(FCGUIExtendStatic.Button(pFriend.m_RectBtnAddFriend, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_21)))
							{
								GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
								
								// Friend and hostile status are checked again when the click
								// happens. An existing friend or hostile gets a popup message, and
								// only someone in neither list gets a friend request.
								if(SingleTon.MyChar.m_FriendMgr.GetFriend(pFriend.m_dwObjectID) != null)
								{
									SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_7));
								}else if(SingleTon.MyChar.m_HostileMgr.GetHostile(pFriend.m_dwObjectID) != null)
								{
									SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_8));	
								}else
								{
									SingleTon.MyChar.OnSendRequestFriend(pFriend.m_dwObjectID, pFriend.m_szName, StringData.GetStringData(StringData.UICommunity_9));
								}
								
							}
						}
						else if(SingleTon.MyChar.m_FriendMgr.GetFriend(pFriend.m_dwObjectID) != null)
						{
							// Existing friends get an alpha-styled button whose click result is
							// ignored, so it works only as a status label.
							FCGUIExtendStatic.Button(pFriend.m_RectBtn3, m_AlphaStyle, StringData.GetStringData(StringData.UICommunity_10));
						}
						else if(SingleTon.MyChar.m_HostileMgr.GetHostile(pFriend.m_dwObjectID) != null)
						{
							// Hostile entries get the same label-style button in the same slot
							// with different text.
							FCGUIExtendStatic.Button(pFriend.m_RectBtn3, m_AlphaStyle, StringData.GetStringData(StringData.UICommunity_11));
						} // 검증 - e
					}
				}
				
				FCGUIExtendStatic.EndScrollView();
				break;
			}
		// Search results come from SendCS_IF_SEARCHFRIEND_REQ, sent by the search button at the
		// bottom of this case.
		case UIFriendMode.SEARCH:
			{
				// 2. 친구 리스트 null 체크 및 리턴
				if(m_pList == null) return;
				
				ScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectScroll, ScrollPos, m_RectScrollView);
				// 친구 리스트에 표시될 최대 인원이 초과할경우 화면에 표시될 리스트 정보 계산
				m_nVisibleListCnt   = (int)(ScrollPos.y/GlobalData.CalScreenHeight(67.0f));
				m_nStartList   		= m_nVisibleListCnt;
				if(m_nStartList < 0) 
					m_nStartList 	= 0;
				m_nEndList   		= m_nVisibleListCnt * 1 + 5;
				if( m_nEndList > m_pList.Count ) m_nEndList = m_pList.Count;
				
				// 친구 유무 확인
				if(m_nSearchCount <= 0)
				{
					// A zero or negative m_nSearchCount shows the search empty message in place of
					// the rows.
					GUI.Label(m_RectEmptyMessage, StringData.GetStringData(StringData.UICommunity_12), GlobalData.GetGUIStyle(eGUIStyle.Text1));
				}else{
					// 리스트 확인후 리스트가 없을 경우 기본 리스트 출력
					OnViewEmptyList(m_pList);
					// 리스트가 10 이하일 경우 예외처리
					if( m_nEndList > m_pList.Count ) m_nEndList = m_pList.Count;
					
					// 친구 리스트 출력
					for(int i = m_nStartList; i < m_nEndList; ++i)
					{
						// 해당 리스트 캐스팅
						Friend pFriend = (Friend)m_pList[i];
						
						// The add button is drawn before the row background here, unlike the other
						// tabs, and its click repeats the friend and hostile checks before sending
						// a request.
						if(SingleTon.MyChar.m_FriendMgr.GetFriend(pFriend.m_dwObjectID) == null && SingleTon.MyChar.m_HostileMgr.GetHostile(pFriend.m_dwObjectID) == null)
						{
							if(FCGUIExtendStatic.Button(pFriend.m_RectBtn3, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_6)))
							{
								GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
								
								if(SingleTon.MyChar.m_FriendMgr.GetFriend(pFriend.m_dwObjectID) != null)
								{
									SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_7));
								}else if(SingleTon.MyChar.m_HostileMgr.GetHostile(pFriend.m_dwObjectID) != null)
								{
									SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_8));	
								}else
								{
									SingleTon.MyChar.OnSendRequestFriend(pFriend.m_dwObjectID, pFriend.m_szName, StringData.GetStringData(StringData.UICommunity_9));
								}
							}
						}
						
						// A row click sends a message to this entry through OnSendMessage(2), as
						// in the recommendation tab.
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectList, m_AlphaStyle.normal);
						
						// 해당 리스트 버튼 좌표 조정 및 버튼 생성
						Rect RectBtn = pFriend.m_RectList;
						RectBtn.width = GlobalData.CalScreenWidth(509.0f);
						if(FCGUIExtendStatic.Button(RectBtn, m_AlphaStyle, null))
						{
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							
							m_pCurFriend = pFriend;
							
							m_szRcvName = m_pCurFriend.m_szName;
							OnSendMessage(2);
						}
						
						GUI.Label(pFriend.m_RectLevel, "Lv." + pFriend.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text1));
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv1, m_TexDivide);
						
						ushort wTitleID = pFriend.m_pBrotherInfo.m_wTitleID;
						if( wTitleID == 0 )
							wTitleID = pFriend.m_wTitleID;
						GlobalData.g_AchievementTemplateMgr.OnDrawTitle( wTitleID, pFriend.m_RectAchievement, TextAnchor.MiddleLeft );
						
						GUI.Label(pFriend.m_RectName, pFriend.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectRelationValBG, m_TexRelationBarBG);
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectRelationVal, m_TexRelationBar);
						GUI.Label(pFriend.m_RectRelationText, (pFriend.m_wClose/20) + "%", GlobalData.GetGUIStyle(eGUIStyle.Text1));

						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv3, m_TexDivide);
						
						FCGUIExtendStatic.DrawTexture(pFriend.m_RectDiv4, m_TexDivide);
						
						// 검증 - s
						if(SingleTon.MyChar.m_FriendMgr.GetFriend(pFriend.m_dwObjectID) == null && SingleTon.MyChar.m_HostileMgr.GetHostile(pFriend.m_dwObjectID) == null)
						{
							// In the status block, someone in neither list gets the add-friend
							// button in the slot that holds the friend or hostile label for
							// others.
							FCGUIExtendStatic.Button(pFriend.m_RectBtn3, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_6));
						}
						else if(SingleTon.MyChar.m_FriendMgr.GetFriend(pFriend.m_dwObjectID) != null)
						{
							FCGUIExtendStatic.Button(pFriend.m_RectBtn3, m_AlphaStyle, StringData.GetStringData(StringData.UICommunity_10));
						}
						else if(SingleTon.MyChar.m_HostileMgr.GetHostile(pFriend.m_dwObjectID) != null)
						{
							FCGUIExtendStatic.Button(pFriend.m_RectBtn3, m_AlphaStyle, StringData.GetStringData(StringData.UICommunity_11));
						} // 검증 - E
					}
				}
				
				// The search label, text field and search button are drawn after the scroll view
				// closes, so they stay fixed while the results scroll.
				FCGUIExtendStatic.EndScrollView();
				
				GUI.Label(m_RectSerchID, StringData.GetStringData(StringData.UICommunity_13), GlobalData.GetGUIStyle(eGUIStyle.Text7));
				
				// 2. 웹 view 로 대체될 기존 텍스트 필드
				if(GlobalData.g_SystemInfo.IsPcFlatform())
					m_szSearchFriend = GUI.TextField(m_RectSearchFiled, m_szSearchFriend);
				else
					m_szSearchFriend = GUI.TextField(m_RectSearchFiled, m_szSearchFriend, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
				
				if(FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_14)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					// Search terms must be 2 to 8 characters long, inclusive. A 1-character or
					// 9-character term shows a popup and sends nothing.
					if( m_szSearchFriend.Length >= 2 && m_szSearchFriend.Length <= 8 )
					{
						SingleTon.MyChar.SendCS_IF_SEARCHFRIEND_REQ(1, m_szSearchFriend);
					}
					else
					{
						// Messages that fail the length check are shown through
						// MyChar.OnPopupMessage, and the typed text stays in m_szSearchFriend for
						// editing.
						string szMsgText = StringData.GetStringData(StringData.UICommunity_88);
						SingleTon.MyChar.OnPopupMessage(szMsgText);
					}
				}
				// Every case ends by drawing the entry count label below the switch.
				break;
			}
		}
		
		// 친구 총원 출력
		if(m_pList != null) GUI.Label(m_RectCountText, StringData.GetStringData(StringData.UICommunity_16, ""+m_pList.Count), GlobalData.GetGUIStyle(eGUIStyle.Text20));
	}
	
	// 원수 리스트 출력
	private void OnViewHostile()
	{
		// 2. 원수 리스트 null 체크 및 리턴
		if(!m_flagHostile || m_pList == null) return;
		
		// The hostile view draws nothing unless m_flagHostile is set, and it uses the same
		// five-row window as the friend tabs.
		ScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectScroll, ScrollPos, m_RectScrollView);
		
		// 친구 리스트에 표시될 최대 인원이 초과할경우 화면에 표시될 리스트 정보 계산
		m_nVisibleListCnt   = (int)(ScrollPos.y/GlobalData.CalScreenHeight(67.0f));
		m_nStartList   		= m_nVisibleListCnt;
		if(m_nStartList < 0) 
			m_nStartList 	= 0;
		m_nEndList   		= m_nVisibleListCnt * 1 + 5;
		if( m_nEndList > m_pList.Count ) m_nEndList = m_pList.Count;
		
		// 원수 유무 확인
		if(m_nHostileCount == 0)
		{
			// The empty message is shown only when m_nHostileCount equals 0.
			GUI.Label(m_RectEmptyMessage, StringData.GetStringData(StringData.UICommunity_17), GlobalData.GetGUIStyle(eGUIStyle.Text1));
		}else{
			// 리스트 확인후 리스트가 없을 경우 기본 리스트 출력
			OnViewEmptyList(m_pList);
			// 리스트가 10 이하일 경우 예외처리
			if( m_nEndList > m_pList.Count ) m_nEndList = m_pList.Count;
			
			// 친구 리스트 출력
			for(int i = m_nStartList; i < m_nEndList; ++i)
			{
				// 해당 리스트 캐스팅
				Hostile pHostile = (Hostile)m_pList[i];
				FCGUIExtendStatic.DrawTexture(pHostile.m_RectList, m_AlphaStyle.normal);
				
				// 해당 리스트 버튼 좌표 조정 및 버튼 생성
				Rect RectBtn = pHostile.m_RectList;
				RectBtn.width = GlobalData.CalScreenWidth(509.0f);
				// A row click makes this hostile the first-popup target, uses m_pCurHostile in
				// place of m_pCurFriend, and lays out four narrower popup buttons.
				if(FCGUIExtendStatic.Button(RectBtn, m_AlphaStyle, null))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_pCurHostile			= pHostile;
					m_szRcvName				= m_pCurHostile.m_szName;
					
					// m_flagFirstPopup is shared with the friend tab. Which target the popup shows
					// depends on the view that raised it.
					m_flagFirstPopup = true;
					
					string szTitle   = "";
					
					if( m_pCurHostile.m_pBrotherInfo != null )
					{
						AchievementTemplate pAchievementTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate(m_pCurHostile.m_pBrotherInfo.m_wTitleID);
						if( pAchievementTemplate != null )
						{
							szTitle   = pAchievementTemplate.m_szTitleName;
						}
					}
					
					GUIContent content = new GUIContent(szTitle);
					float fTemp = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
					if ( fTemp != 0) fTemp += 5.0f;
					// The hostile name offset uses the same title-width rule as the friend tab:
					// measured width plus 5, or 0 when there is no title.
					m_RectHostileElderName = new Rect( (GlobalData.CalScreenWidth(270.0f) + fTemp), GlobalData.CalScreenHeight(87.0f), GlobalData.CalScreenWidth(140.0f), GlobalData.CalScreenHeight(25.0f) );
					
					// Four buttons 66 units wide are placed 70 apart, starting at 260 scaled, so
					// four fit where the friend popup places three.
					m_RectFirstPopupBtn1      = new Rect(GlobalData.CalScreenWidth(260.0f), GlobalData.CalScreenHeight( 399.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 40.0f ));
					m_RectFirstPopupBtn2      = new Rect(GlobalData.CalScreenWidth(330.0f), GlobalData.CalScreenHeight( 399.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 40.0f ));
					m_RectFirstPopupBtn3      = new Rect(GlobalData.CalScreenWidth(400.0f), GlobalData.CalScreenHeight( 399.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 40.0f ));
					m_RectFirstPopupBtn4      = new Rect(GlobalData.CalScreenWidth(470.0f), GlobalData.CalScreenHeight( 399.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 40.0f ));
				}
				
				GUI.Label(pHostile.m_RectLevel, "Lv." + pHostile.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text1));
				
				FCGUIExtendStatic.DrawTexture(pHostile.m_RectDiv1, m_TexDivide);
				
				// Hostile rows always use the brother-info title ID, with no fallback to the
				// entry's own title.
				GlobalData.g_AchievementTemplateMgr.OnDrawTitle( pHostile.m_pBrotherInfo.m_wTitleID, pHostile.m_RectAchievement, TextAnchor.MiddleLeft );
				
				GUI.Label(pHostile.m_RectName, pHostile.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
				
				FCGUIExtendStatic.DrawTexture(pHostile.m_RectDiv2, m_TexDivide);
				
				FCGUIExtendStatic.DrawTexture(pHostile.m_RectRelationValBG, m_TexRelationBarBG);
				FCGUIExtendStatic.DrawTexture(pHostile.m_RectRelationVal, m_TexRelationBar);
				GUI.Label(pHostile.m_RectRelationText, (pHostile.m_wClose/20) + "%", GlobalData.GetGUIStyle(eGUIStyle.Text1));
				
				FCGUIExtendStatic.DrawTexture(pHostile.m_RectDiv3, m_TexDivide);
				
				FCGUIExtendStatic.DrawTexture(pHostile.m_RectDiv4, m_TexDivide);
				
				// 3. 원수 버튼 추가
				if(FCGUIExtendStatic.Button(pHostile.m_RectDitchBtn, m_ButtonStyle, StringData.GetStringData(StringData.Message_59)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					// Removal is not sent here. The hostile is stored and _eCPU is switched to the
					// confirm-delete popup, which must be answered first.
					_pCurrentHostile			= pHostile;
					_eCPU 						= eCommuntyPopUp.eCPU_ReallyDeleteHostile;
				}
				
				if(FCGUIExtendStatic.Button(pHostile.m_RectWantedBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_18)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_RectSecondPopupTitle 				= new Rect(GlobalData.CalScreenWidth( 238.0f ), GlobalData.CalScreenHeight( 115.0f ), GlobalData.CalScreenWidth( 150.0f ), GlobalData.CalScreenHeight( 25.0f ));
					
					// The bounty popup gets its title rectangle, the target and a suggested amount
					// from GetWantedMoney, using the brother level and the elder m_wNotorious
					// value.
					m_flagWantedPopup 		= true;
					m_pCurHostile			= pHostile;
					uint wSendWantedMoney = GlobalData.GetWantedMoney(pHostile.m_pBrotherInfo.m_wLevel, pHostile.m_pElderInfo.m_wNotorious);
					// The amount is stored as text in m_szWantedMoney.
					m_szWantedMoney			= wSendWantedMoney.ToString();
					
				}
			}
		}
		
		FCGUIExtendStatic.EndScrollView();
		
		// 현상금 버튼 이미지 로딩
		if(FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_19)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			// This list-wide button uses the same popup-type-4 layout and recipient label as the
			// friend tab's list button, and it sits outside the scroll view.
			m_RectSecondPopupTitle 				= new Rect(GlobalData.CalScreenWidth( 238.0f ), GlobalData.CalScreenHeight( 115.0f ), GlobalData.CalScreenWidth( 150.0f ), GlobalData.CalScreenHeight( 25.0f ));
			m_RectSecondPopupName 				= new Rect(GlobalData.CalScreenWidth( 256.0f ), GlobalData.CalScreenHeight( 163.0f ), GlobalData.CalScreenWidth( 300.0f ), GlobalData.CalScreenHeight( 30.0f ));
			m_RectSecondPopupInputName 			= new Rect(GlobalData.CalScreenWidth( 295.0f ), GlobalData.CalScreenHeight( 163.0f ), GlobalData.CalScreenWidth( 100.0f ), GlobalData.CalScreenHeight( 30.0f ));
			m_RectSecondPopupSendMsgTextField 	= new Rect(GlobalData.CalScreenWidth( 252.0f ), GlobalData.CalScreenHeight( 195.0f ), GlobalData.CalScreenWidth( 292.0f ), GlobalData.CalScreenHeight( 110.0f ));
			m_RectOKBtn 						= new Rect(GlobalData.CalScreenWidth( 410.0f ), GlobalData.CalScreenHeight( 325.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 33.0f ));
			m_RectCancelBtn 					= new Rect(GlobalData.CalScreenWidth( 485.0f ), GlobalData.CalScreenHeight( 325.0f ), GlobalData.CalScreenWidth( 66.0f ), GlobalData.CalScreenHeight( 33.0f ));
			
			m_szRecverTypeName 	= StringData.GetStringData(StringData.UICommunity_4);
			
			m_flagSecondPopup 	= true;
			m_szSendMessage = "";
			// Setting the flag, clearing the message and calling SetPopupType(4) in this order
			// matches the friend tab, so both tabs open the same popup state.
			SetPopupType( 4 );
		}
		
		// 리스트 총원 출력
		if(m_pList != null) GUI.Label(m_RectCountText, StringData.GetStringData(StringData.UICommunity_16, ""+m_pList.Count), GlobalData.GetGUIStyle(eGUIStyle.Text20));
	}
}
