/*
 * Draws the mission screen's info panel on each GUI pass. The layout depends on m_UIMode. In
 * survival mode it shows the player's own survival rank record and a play button. In every other
 * mode it shows, in priority order, the selected mission in m_pCurGuiMissionData, otherwise the
 * wanted entry in m_pCurWanted, otherwise an empty schedule view. Name and level labels are
 * coloured by comparing a target's level with the player's level on a five-step scale. The buttons
 * mostly set state fields such as _eSPU, m_flagGiveupPop and m_flagWantedPopup for other code to
 * act on, or call the OnClickMission handlers; the wanted-attack button sends its request
 * directly.
 */
using UnityEngine;

public partial class UIMission
{
	/// <summary>
	/// Takes no arguments and returns nothing. Everything it reads comes from UIMission fields,
	/// SingleTon or GlobalData, so its only effects are drawing, sounds, field changes and calls to
	/// the click handlers.
	/// </summary>
	private void OnViewInfo()
	{
        // Both background textures are drawn first in every mode because IMGUI paints in call
        // order, so every later label and button lands on top of them.
        GUI.DrawTexture(m_RectInfoFrame, m_TexInfoFrame);
        GUI.DrawTexture(m_RectInfoText, m_TexInfoFrameText);
		
		
		// Only SURVIVAL has its own layout. Every other mode, REVENGE included, falls into default
		// and shares the mission, wanted and empty-state layouts.
		switch(m_UIMode)
		{
		case UIMissionMode.SURVIVAL:
			// 내 정보
			GUI.Label(_SurvivalRank_upper_txt_description.rect(), StringData.GetStringData(StringData.UIMission_46), _SurvivalRank_upper_txt_description.style());
			
			// Without a rank record only the heading and the play button appear; all of the
			// player's own rows need _MySurvivalRankInfo.
			if(_MySurvivalRankInfo != null)
			{
				GUI.Label(_SurvivalRank_down_txt_myInfo.rect(), StringData.GetStringData(StringData.UIMission_47), _SurvivalRank_down_txt_myInfo.style());
				// The title drawn here comes from SingleTon.Brother's m_wTitleID, not from the
				// rank record, while the name and level below come from _MySurvivalRankInfo.
				GlobalData.g_AchievementTemplateMgr.OnDrawTitle(SingleTon.Brother.m_BrotherInfo.m_wTitleID, _SurvivalRank_down_txt_userAchive.rect(), TextAnchor.MiddleLeft);
				GUI.Label(_SurvivalRank_down_txt_userName.rect(), _MySurvivalRankInfo.SzName, _SurvivalRank_down_txt_userName.style());
				// The level is built by plain concatenation, so a WLevel of 7 shows as "Level 7".
				GUI.Label(_SurvivalRank_down_txt_userLevel.rect(), "Level " + _MySurvivalRankInfo.WLevel, _SurvivalRank_down_txt_userLevel.style());
				// The guild row uses the player's own guild, not the rank record, and is skipped
				// when m_MyGuild is null; a guild name is wrapped in angle brackets.
				if( SingleTon.MyChar.m_MyGuild != null)
				{
					GuildInfo pGuildInfo = SingleTon.MyChar.m_MyGuild;
					GUI.Label(_SurvivalRank_down_txt_userGuild.rect(), "<"+pGuildInfo.m_szName+">", _SurvivalRank_down_txt_userGuild.style());
				}
				// A rank of 0 shows the UIMission_49 string instead of a number. A rank of 15 is
				// formatted into UIMission_48 as "15".
				if(_MySurvivalRankInfo.DwRank != 0)
				{
					GUI.Label(_SurvivalRank_down_txt_userNowRank.rect(), StringData.GetStringData(StringData.UIMission_48, _MySurvivalRankInfo.DwRank.ToString()),_SurvivalRank_down_txt_userNowRank.style());
				}
				else
				{
					GUI.Label(_SurvivalRank_down_txt_userNowRank.rect(), StringData.GetStringData(StringData.UIMission_49), _SurvivalRank_down_txt_userNowRank.style());
				}

				// With a DwWinCount of 0, both the best-win row and its date row are skipped.
				// Otherwise the DateUpdate year, month and day are passed to UIMission_51 as three
				// separate strings.
				if(_MySurvivalRankInfo.DwWinCount != 0)
				{
					GUI.Label(_SurvivalRank_down_txt_userBestWinCount.rect(), StringData.GetStringData(StringData.UIMission_50, _MySurvivalRankInfo.DwWinCount.ToString()), _SurvivalRank_down_txt_userBestWinCount.style());
					GUI.Label(_SurvivalRank_down_txt_userBestWinCountDate.rect(), StringData.GetStringData(StringData.UIMission_51, _MySurvivalRankInfo.DateUpdate.m_wYear.ToString(), _MySurvivalRankInfo.DateUpdate.m_wMonth.ToString(), _MySurvivalRankInfo.DateUpdate.m_wDay.ToString()), _SurvivalRank_down_txt_userBestWinCountDate.style());
				}
			}
			
			
			// UIButton / Right_Down / PlaySurvival Button
			Rect btn_PlaySurvival = new Rect(GlobalData.CalScreenWidth(660f), GlobalData.CalScreenHeight(433f), GlobalData.CalScreenWidth(70f), GlobalData.CalScreenHeight(40f));
			// GUI.Button returns true only on the pass that handles the click. The handler plays
			// sound 1000 and sets _eSPU, so the survival popup is shown by whatever code reads
			// _eSPU, not here.
			if(GUI.Button(btn_PlaySurvival, StringData.GetStringData(StringData.UIMission_52),GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				
				//서바이벌 안내창 표시.
				_eSPU = eSurvivalPopUp.eSPU_ReallyWantToPlaySurvival;
				
			}
			break;
		default:
			// The three sources are checked in priority order: a selected mission wins over
			// m_pCurWanted, which wins over the empty state.
			if(m_pCurGuiMissionData != null)
			{
				GUI.DrawTexture(m_RectInfoCharFrame, m_TexInfoCharFrame);
				
				// 대화상대와 레벨비교한 정보
				int iLevelSection = m_pCurGuiMissionData.m_pMission.m_wLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;
				// iLevelSection is the mission level minus the player's level. Both ushorts
				// promote to int, so the difference can be negative. The five branches cover every
				// integer, so exactly one label is drawn. Mission 12 against player 10 gives 2 and
				// Text45, 9 against 10 gives -1 and Text34, and 3 against 10 gives -7 and Text16.
				if(iLevelSection <= -2)
				{
					GUI.Label(m_RectInfoName, m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text16));	
				}
				else if(iLevelSection == -1)
				{
					GUI.Label(m_RectInfoName, m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text34));	
				}
				else if(iLevelSection == 0)
				{
					GUI.Label(m_RectInfoName, m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text22));	
				}
				else if(iLevelSection == 1)
				{
					GUI.Label(m_RectInfoName, m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text44));	
				}
				else if(iLevelSection >= 2)
				{
					GUI.Label(m_RectInfoName, m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text45));
				}
				
				// The portrait is optional; with a null m_CharTexture, only the frame drawn above
				// is shown.
				if(m_pCurGuiMissionData.m_CharTexture != null)
				{
					GUI.DrawTexture(m_RectChar, m_pCurGuiMissionData.m_CharTexture);	
				}
				
				// Name, Level, Quest Title
				string szName = string.Empty;
				// The revenge values keep these defaults unless the target type is 1 or 2. For
				// other types, wRevengeTitle stays 0 and szRevengeName stays empty when the later
				// branches use them.
				string szLevel = string.Empty;
				string szRevengeName = string.Empty;
				ushort wRevengeLevel = 0;
				ushort wRevengeTitle = 0;
				
				// Target types 1 and 2 take the names from the mission's elder and brother objects
				// and build the level text here in the form " [Lv.N]". Every other type uses text
				// already stored on m_pCurGuiMissionData.
				if(m_pCurGuiMissionData.m_pMission.m_bTargetType == 1 || m_pCurGuiMissionData.m_pMission.m_bTargetType == 2)
				{
					szName = m_pCurGuiMissionData.m_pMission.m_pElderObject.m_szName;
					szLevel = " [Lv." + m_pCurGuiMissionData.m_pMission.m_pElderObject.m_wLevel + "]";
					szRevengeName = m_pCurGuiMissionData.m_pMission.m_pBrotherObject.m_szName;
					wRevengeLevel = m_pCurGuiMissionData.m_pMission.m_pBrotherObject.m_wLevel;
					wRevengeTitle = m_pCurGuiMissionData.m_pMission.m_pBrotherObject.m_wTitleID;
				}
				else //Target_Type == 기타
				{
					szName = m_pCurGuiMissionData.m_szName;
					szLevel = m_pCurGuiMissionData.m_szLevel;
				}
	
				// 의뢰인이 있을경우
				if(m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_wRefID != 10000)
				{
					// 이름
	                GUI.Label(m_RectGeneralName, szName, GlobalData.GetGUIStyle(eGUIStyle.Text30));
	
					// 레벨
	                if(iLevelSection <= -2)
					{
	                    // The colour follows iLevelSection, which was computed from the mission
	                    // level rather than the number inside szLevel, so this label always gets
	                    // the same style as the mission name.
	                    GUI.Label(m_RectGeneralLevel, szLevel, GlobalData.GetGUIStyle(eGUIStyle.Text16));		
					}
					else if(iLevelSection == -1)
					{
	                    GUI.Label(m_RectGeneralLevel, szLevel, GlobalData.GetGUIStyle(eGUIStyle.Text34));		
					}
					else if(iLevelSection == 0)
					{
	                    GUI.Label(m_RectGeneralLevel, szLevel, GlobalData.GetGUIStyle(eGUIStyle.Text22));		
					}
					else if(iLevelSection == 1)
					{
	                    GUI.Label(m_RectGeneralLevel, szLevel, GlobalData.GetGUIStyle(eGUIStyle.Text44));		
					}
					else if(iLevelSection >= 2)
					{
	                    GUI.Label(m_RectGeneralLevel, szLevel, GlobalData.GetGUIStyle(eGUIStyle.Text45));		
					}
				}
				else
				{
					// When m_wRefID is 10000, the revenge layout is used instead. The achievement
					// title, name, level and guild go to m_RectAchievement and the m_RectRevenge
					// rects.
					GlobalData.g_AchievementTemplateMgr.OnDrawTitle(wRevengeTitle, m_RectAchievement, TextAnchor.MiddleLeft);


					GUI.Label(m_RectRevengeName, szName, GlobalData.GetGUIStyle(eGUIStyle.Text30));
	                // This is the same five-step colour scale as the other layout, drawn into
	                // m_RectRevengeLevel instead of m_RectGeneralLevel.
	                if(iLevelSection <= -2)
					{
	                    GUI.Label(m_RectRevengeLevel, szLevel,GlobalData.GetGUIStyle(eGUIStyle.Text16));		
					}
					else if(iLevelSection == -1)
					{
	                    GUI.Label(m_RectRevengeLevel, szLevel, GlobalData.GetGUIStyle(eGUIStyle.Text34));		
					}
					else if(iLevelSection == 0)
					{
	                    GUI.Label(m_RectRevengeLevel, szLevel, GlobalData.GetGUIStyle(eGUIStyle.Text22));		
					}
					else if(iLevelSection == 1)
					{
	                    GUI.Label(m_RectRevengeLevel, szLevel, GlobalData.GetGUIStyle(eGUIStyle.Text44));		
					}
					else if(iLevelSection >= 2)
					{
	                    GUI.Label(m_RectRevengeLevel, szLevel, GlobalData.GetGUIStyle(eGUIStyle.Text45));		
					}
					
					// Each link is null-checked before the guild name is read. An empty guild name
					// draws nothing, so no bare "<>" label appears.
					if(  m_pCurGuiMissionData != null
						&& m_pCurGuiMissionData.m_pMission != null
						&& m_pCurGuiMissionData.m_pMission.m_pElderObject != null
						&& m_pCurGuiMissionData.m_pMission.m_pElderObject.m_szGuildName != string.Empty
						)
					{
						GUI.Label(m_RectRevengeGuild, "<"+m_pCurGuiMissionData.m_pMission.m_pElderObject.m_szGuildName +">", GlobalData.GetGUIStyle(eGUIStyle.Text44));
					}
				}
				
				// 설명(Art)
				GUI.Label(m_RectInfoArt, m_pCurGuiMissionData.m_szInfoArt, GlobalData.GetGUIStyle(eGUIStyle.Text23));
				
				// 경험치획득량
				GUI.Label(m_RectInfoStatText[0], m_pCurGuiMissionData.m_szInfoText[0], GlobalData.GetGUIStyle(eGUIStyle.Text35));
				
				// 금전획득량
				GUI.Label(m_RectInfoStatText[1], "\n"+ m_pCurGuiMissionData.m_szInfoText[1], GlobalData.GetGUIStyle(eGUIStyle.Text36));
				
				// 아이템획득량
				GUI.Label(m_RectInfoStatText[2], "\n\n"+ m_pCurGuiMissionData.m_szInfoText[2], GlobalData.GetGUIStyle(eGUIStyle.Text36));
				
				// 아이템 아이콘 표시
				if(m_pCurGuiMissionData.m_pMission.m_wRefItemID > 0)
				{
					// A template is looked up only for a positive m_wRefItemID; 0 means the
					// mission shows no item icon.
					ItemTemplate IT = GlobalData.g_ItemTemplateMgr.GetItemTemplate(m_pCurGuiMissionData.m_pMission.m_wRefItemID);
					if(IT != null)
					{
						// The icon is loaded on first use and stays on the template, so later
						// passes skip OnIconLoad.
						if(IT.m_sptIconTexture == null)
						{
							IT.OnIconLoad(IT.m_szIconName);
						}
						// MoveItemInfoPopup runs only after an icon has been drawn, that is, only
						// when a template was found.
						FCGUIExtendStatic.DrawTexture(m_RectInfoItem1, IT.m_sptIconTexture);
						
						// 아이템 팝업
						MoveItemInfoPopup();
					}
					else
					{
						// A missing template only logs the item ID through UIMission_53; the rest
						// of the panel is still drawn.
						Debug.Log(StringData.GetStringData(StringData.UIMission_53,m_pCurGuiMissionData.m_pMission.m_wRefItemID.ToString()));
					}
				}
				
				// 의뢰인이 있을경우
				if(m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_wRefID != 10000)
				{
					// 내용
					m_InfoScrollPos = GUI.BeginScrollView(m_InfoScrollRect, m_InfoScrollPos, m_InfoScrollViewRect);
			        
					// BeginScrollView's return value was written back to m_InfoScrollPos on the
					// line above, which keeps the scroll position between passes. The event
					// description is drawn inside the view, between Begin and EndScrollView.
					ushort wEventID = m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_wEventID;
					EventTemplate ET = GlobalData.GetEventTemplate( wEventID);
					if(ET != null)
					{
						if(ET != null)
						{
			                GUI.Label(m_RectInfoDes1, ET.m_szDescription, GlobalData.GetGUIStyle(eGUIStyle.Text20));
						}
					}
					
					// EndScrollView is called whenever BeginScrollView was, even when no event
					// template was found, so the IMGUI clip stack stays paired.
					GUI.EndScrollView();
					
					// 내용
			        GUI.Label(m_RectInfoDes2, m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_szDescription, GlobalData.GetGUIStyle(eGUIStyle.Text21));
				}
				else
				{
					// In this block, indexes 0 to 4 of m_RectInfoRevengeDesArt and
					// m_RectInfoRevengeDesText pair a caption with its value.
					Mission data = m_pCurGuiMissionData.m_pMission;
					
					// 브라더 레벨
					GUI.Label(m_RectInfoRevengeDesArt[0], StringData.GetStringData(StringData.UIMission_6, szRevengeName.ToString() ), GlobalData.GetGUIStyle(eGUIStyle.Text20));
					// iLevelSection is recomputed here from the brother object's level, so this
					// row compares the brother, not the mission, with the player. For example,
					// brother 11 against player 10 gives 1 and Text44.
					iLevelSection = m_pCurGuiMissionData.m_pMission.m_pBrotherObject.m_wLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;
					if(iLevelSection <= -2)
					{
						GUI.Label(m_RectInfoRevengeDesText[0], " [Lv." + wRevengeLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text16));
					}
					else if(iLevelSection == -1)
					{
						GUI.Label(m_RectInfoRevengeDesText[0], " [Lv." + wRevengeLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text34));
					}
					else if(iLevelSection == 0)
					{
						GUI.Label(m_RectInfoRevengeDesText[0], " [Lv." + wRevengeLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text22));
					}
					else if(iLevelSection == 1)
					{
						GUI.Label(m_RectInfoRevengeDesText[0], " [Lv." + wRevengeLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text44));
					}
					else if(iLevelSection >= 2)
					{
						GUI.Label(m_RectInfoRevengeDesText[0], " [Lv." + wRevengeLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text45));
					}
					
					// 엘더 실력
					GUI.Label(m_RectInfoRevengeDesArt[1], StringData.GetStringData(StringData.UICommunity_34), GlobalData.GetGUIStyle(eGUIStyle.Text20));
					// The elder's rank, fame and notoriety are shown as plain numbers through
					// ToString, with no grouping.
					GUI.Label(m_RectInfoRevengeDesText[1], data.m_pElderObject.m_dwRank.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text20));

					// 엘더 유명도
					GUI.Label(m_RectInfoRevengeDesArt[2], StringData.GetStringData(StringData.UIBrotherStatus_43), GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectInfoRevengeDesText[2], data.m_pElderObject.m_wFame.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text20));

					// 엘더 악명
					GUI.Label(m_RectInfoRevengeDesArt[3], StringData.GetStringData(StringData.UICommunity_35), GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectInfoRevengeDesText[3], data.m_pElderObject.m_wNotorious.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text20));
					
					// 친구
					if(data.m_bStatus == 6)
					{
						//  친구
						GUI.Label(m_RectInfoRevengeDesArt[4], StringData.GetStringData(StringData.UIMission_14), GlobalData.GetGUIStyle(eGUIStyle.Text9));
						// The friend row appears only when the mission status is 6; otherwise
						// index 4 stays empty.
						GUI.Label(m_RectInfoRevengeDesText[4], data.m_szFriendName, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					}
				}
				// 의뢰중인 경우
				if(m_pCurGuiMissionData.m_pMission.m_bStatus < 9)
				{
					// 설복Button 표시조건
					if(m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bBattleType == 3) // 설득, 협박
					{
						// 설복
	                    if(GUI.Button(m_RectPersuadeBtn, StringData.GetStringData(StringData.UIMission_15), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
						{
							// Each action button below repeats the same gate. When EADT is 0, and
							// the template's m_bAngelDevilType is 1 with m_wAngel above 130 or 2
							// with m_wDevil above 130, an alert is shown instead of running the
							// action; otherwise the handler runs at once. A gauge of 131 blocks
							// the action, while 130 lets it through.
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

							// A nonzero EADT skips the gauge check entirely and calls the handler
							// directly.
							if(SingleTon.Brother.m_BrotherInfo.EADT == 0)
							{
								if (m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == 1
									&& SingleTon.Brother.m_BrotherInfo.m_wAngel > 130)
								{
									// The alert is an AngelDevilGageAlertUI added to
									// UIManager.CommonUIRectRoot. If one is already attached, the
									// click does nothing more, so at most one alert exists.
									// m_nType records which action was blocked: 0 persuade, 1
									// threat, 2 proceed, 3 duel.
									AngelDevilGageAlertUI angelDevilGageAlertUI =  UIManager.CommonUIRectRoot.gameObject.GetComponent<AngelDevilGageAlertUI>();
									if (angelDevilGageAlertUI == null)
									{
										angelDevilGageAlertUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<AngelDevilGageAlertUI>();
										angelDevilGageAlertUI.m_szText = StringData.GetStringData(StringData.UIMission_54);
										angelDevilGageAlertUI.m_nType = 0;
									}
								}
								else if (m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == 2
									&& SingleTon.Brother.m_BrotherInfo.m_wDevil > 130)
								{
									AngelDevilGageAlertUI angelDevilGageAlertUI =  UIManager.CommonUIRectRoot.gameObject.GetComponent<AngelDevilGageAlertUI>();
									if (angelDevilGageAlertUI == null)
									{
										angelDevilGageAlertUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<AngelDevilGageAlertUI>();
										angelDevilGageAlertUI.m_szText = StringData.GetStringData(StringData.UIMission_55);
										angelDevilGageAlertUI.m_nType = 0;
									}
								}
								else
								{
									OnClickMissionPersuade();	
								}
							}
							else
							{
								OnClickMissionPersuade();	
							}
						}
						
						// 협박
	                    if(GUI.Button(m_RectThreatBtn, StringData.GetStringData(StringData.UIMission_16), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
						{
							// Threat goes through the same gate as persuade; the only differences
							// are m_nType 1 and the call to OnClickMissionThreat.
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							
							if(SingleTon.Brother.m_BrotherInfo.EADT == 0)
							{
								if (m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == 1
									&& SingleTon.Brother.m_BrotherInfo.m_wAngel > 130)
								{
									AngelDevilGageAlertUI angelDevilGageAlertUI =  UIManager.CommonUIRectRoot.gameObject.GetComponent<AngelDevilGageAlertUI>();
									if (angelDevilGageAlertUI == null)
									{
										angelDevilGageAlertUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<AngelDevilGageAlertUI>();
										angelDevilGageAlertUI.m_szText = StringData.GetStringData(StringData.UIMission_54);
										angelDevilGageAlertUI.m_nType = 1;
									}
								}
								else if (m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == 2
									&& SingleTon.Brother.m_BrotherInfo.m_wDevil > 130)
								{
									AngelDevilGageAlertUI angelDevilGageAlertUI =  UIManager.CommonUIRectRoot.gameObject.GetComponent<AngelDevilGageAlertUI>();
									if (angelDevilGageAlertUI == null)
									{
										angelDevilGageAlertUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<AngelDevilGageAlertUI>();
										angelDevilGageAlertUI.m_szText = StringData.GetStringData(StringData.UIMission_55);
										angelDevilGageAlertUI.m_nType = 1;
									}
								}
								else
								{
									OnClickMissionThreat();	
								}
							}
							else
							{
								OnClickMissionThreat();	
							}
						}
					}
					
					// 결투Button 표시 조건
					else if(m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bBattleType == 2)
					{
						// 결투
	                    if(GUI.Button(m_DirectBtnRect, StringData.GetStringData(StringData.UIMission_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
						{
							// Battle type 2 offers only the duel button here, while type 3 offered
							// persuade and threat above.
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							
							if(SingleTon.Brother.m_BrotherInfo.EADT == 0)
							{
								if (m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == 1
									&& SingleTon.Brother.m_BrotherInfo.m_wAngel > 130)
								{
									AngelDevilGageAlertUI angelDevilGageAlertUI =  UIManager.CommonUIRectRoot.gameObject.GetComponent<AngelDevilGageAlertUI>();
									if (angelDevilGageAlertUI == null)
									{
										angelDevilGageAlertUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<AngelDevilGageAlertUI>();
										angelDevilGageAlertUI.m_szText = StringData.GetStringData(StringData.UIMission_54);
										angelDevilGageAlertUI.m_nType = 3;
									}
								}
								else if (m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == 2
									&& SingleTon.Brother.m_BrotherInfo.m_wDevil > 130)
								{
									AngelDevilGageAlertUI angelDevilGageAlertUI =  UIManager.CommonUIRectRoot.gameObject.GetComponent<AngelDevilGageAlertUI>();
									if (angelDevilGageAlertUI == null)
									{
										angelDevilGageAlertUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<AngelDevilGageAlertUI>();
										angelDevilGageAlertUI.m_szText = StringData.GetStringData(StringData.UIMission_55);
										angelDevilGageAlertUI.m_nType = 3;
									}
								}
								else
								{
									OnClickMissionDirect();	
								}
							}
							else
							{
								OnClickMissionDirect();	
							}
						}
					}

					// 진행
					if(m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bBattleType != 2)
					{
	                    // Proceed appears for every battle type except 2, so type 3 shows
	                    // persuade, threat and proceed together.
	                    if(GUI.Button(m_ProcBtnRect, StringData.GetStringData(StringData.UIMission_18), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
						{
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							
							if(SingleTon.Brother.m_BrotherInfo.EADT == 0)
							{
								if (m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == 1
									&& SingleTon.Brother.m_BrotherInfo.m_wAngel > 130)
								{
									AngelDevilGageAlertUI angelDevilGageAlertUI =  UIManager.CommonUIRectRoot.gameObject.GetComponent<AngelDevilGageAlertUI>();
									if (angelDevilGageAlertUI == null)
									{
										angelDevilGageAlertUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<AngelDevilGageAlertUI>();
										angelDevilGageAlertUI.m_szText = StringData.GetStringData(StringData.UIMission_54);
										angelDevilGageAlertUI.m_nType = 2;
									}
								}
								else if (m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_bAngelDevilType == 2
									&& SingleTon.Brother.m_BrotherInfo.m_wDevil > 130)
								{
									AngelDevilGageAlertUI angelDevilGageAlertUI =  UIManager.CommonUIRectRoot.gameObject.GetComponent<AngelDevilGageAlertUI>();
									if (angelDevilGageAlertUI == null)
									{
										angelDevilGageAlertUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<AngelDevilGageAlertUI>();
										angelDevilGageAlertUI.m_szText = StringData.GetStringData(StringData.UIMission_55);
										angelDevilGageAlertUI.m_nType = 2;
									}
								}
								else
								{
									OnClickMissionProc();	
								}
							}
							else
							{
								OnClickMissionProc();	
							}
						}
					}
					
					// 포기
                    if(GUI.Button(m_GiveupBtnRect, StringData.GetStringData(StringData.UIMission_19), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
					{
						// Give up is offered for every status below 9, whatever the battle type.
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

						// In tutorial mode giving up is refused, and the UIMission_20 message is
						// shown instead.
						if(SingleTon.MyChar.m_flagTutorialMode == true)
						{
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_20));
						}
						else
						{
							// Outside the tutorial, OnRSGuiButtonPause(false) is called and
							// m_flagGiveupPop is set; no mission is abandoned inside this method.
							SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
							m_flagGiveupPop = true;
						}
					}

					// 튜토리얼 의뢰시 사용자 조작 유도
					if(SingleTon.MyChar.m_flagTutorialMode == true)
					{
						// The hint is drawn only at tutorial step 2, over m_RectTutorialBtn.
						if(SingleTon.MyChar.TutorialStep == 2)
						{
							// m_fTutorialBtnDelay accumulates Time.deltaTime until it reaches 0.5,
							// then resets and flips m_flagBtnStatus, so the two hint textures
							// alternate about every half second.
							if(m_fTutorialBtnDelay < 0.5f)
							{
								m_fTutorialBtnDelay += Time.deltaTime;
							}
							else
							{
								m_fTutorialBtnDelay = 0f;
								m_flagBtnStatus = !m_flagBtnStatus;
							}
							
							// 조작버튼
							if(m_flagBtnStatus == true)
							{
								GUI.DrawTexture(m_RectTutorialBtn, m_TexTutorialBtn1);
							}
							else
							{
								GUI.DrawTexture(m_RectTutorialBtn, m_TexTutorialBtn2);
							}
						}
					}
				}// End Of  if(m_pCurGuiMissionData.m_pMission.m_bStatus < 9)
				
	            // 현상 수배에서 자신의 일이 나오는 경우
				if(m_UIMode == UIMissionMode.REVENGE && m_UIRevengeListMode == UIRevengeListMode.REVENGELIST)
				{
					// This button shows only in REVENGE mode with the revenge list open. Status 9
					// with target type 1 uses m_RectWante2dBtn. Any other status except
					// REVENGESTATUS_LIMIT, again with target type 1, uses m_RectWante1dBtn. Both
					// buttons act the same.
					if(m_pCurGuiMissionData.m_pMission.m_bStatus == 9 && m_pCurGuiMissionData.m_pMission.m_bTargetType == 1)
					{
						if(GUI.Button(m_RectWante2dBtn, StringData.GetStringData(StringData.UICommunity_18), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
						{
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
							
							// The popup amount comes from GetWantedMoney, using the brother's
							// level and the elder's notoriety, and is kept as a string in
							// m_szWantedMoney.
							uint Money = GlobalData.GetWantedMoney(m_pCurGuiMissionData.m_pMission.m_pBrotherObject.m_wLevel, m_pCurGuiMissionData.m_pMission.m_pElderObject.m_wNotorious);
							
							m_szWantedMoney = Money.ToString();
							
							m_flagWantedPopup = true;
							// m_flagThisWanted set to true marks the popup as opened from a
							// mission; the add-bounty button further down sets it to false
							// instead.
							m_flagThisWanted = true;
						}
					}
					else if(m_pCurGuiMissionData.m_pMission.m_bStatus != (byte)eREVENGESTATUS.REVENGESTATUS_LIMIT)
					{
						if(m_pCurGuiMissionData.m_pMission.m_bTargetType == 1)
						{
							if(GUI.Button(m_RectWante1dBtn, StringData.GetStringData(StringData.UICommunity_18), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
							{
								GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
								
								uint Money = GlobalData.GetWantedMoney(m_pCurGuiMissionData.m_pMission.m_pBrotherObject.m_wLevel, m_pCurGuiMissionData.m_pMission.m_pElderObject.m_wNotorious);
								
								m_szWantedMoney = Money.ToString();
								
								m_flagWantedPopup = true;
								m_flagThisWanted = true;
							}
						}
					}
				}
		
				// 레벨에 따른 난이도
				OnViewDifficultyStar();
			}
			else if(m_pCurWanted != null)
			{
				//현상수배
				GUI.DrawTexture(m_RectChar, m_TexWanted);
				
				//수배글
				GUI.Label(m_RectWantedInfoStatText[0], m_szWantedInfoText[0], GlobalData.GetGUIStyle(eGUIStyle.Text16));
				
				
				// 대화상대와 레벨비교한 정보
				int iLevelSection = m_pCurWanted.m_pBrotherInfo.m_wLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;
				// The wanted level uses the same five-step scale, comparing the brother info's
				// level with the player's level.
				if(iLevelSection <= -2)
				{
					GUI.Label(m_RectWantedlevel, "[Lv."+ m_pCurWanted.m_pBrotherInfo.m_wLevel.ToString()+ "]", GlobalData.GetGUIStyle(eGUIStyle.Text16));
				}
				else if(iLevelSection == -1)
				{
					GUI.Label(m_RectWantedlevel, "[Lv."+ m_pCurWanted.m_pBrotherInfo.m_wLevel.ToString()+ "]", GlobalData.GetGUIStyle(eGUIStyle.Text34));
				}
				else if(iLevelSection == 0)
				{
					GUI.Label(m_RectWantedlevel, "[Lv."+ m_pCurWanted.m_pBrotherInfo.m_wLevel.ToString()+ "]", GlobalData.GetGUIStyle(eGUIStyle.Text22));
				}
				else if(iLevelSection == 1)
				{
					GUI.Label(m_RectWantedlevel, "[Lv."+ m_pCurWanted.m_pBrotherInfo.m_wLevel.ToString()+ "]", GlobalData.GetGUIStyle(eGUIStyle.Text44));
				}
				else if(iLevelSection >= 2)
				{
					GUI.Label(m_RectWantedlevel, "[Lv."+ m_pCurWanted.m_pBrotherInfo.m_wLevel.ToString()+ "]", GlobalData.GetGUIStyle(eGUIStyle.Text45));
				}
				
				//현상금 획득 타입
				GUI.Label(m_RectWantedInfoStatText[1], m_szWantedInfoText[1], GlobalData.GetGUIStyle(eGUIStyle.Text16));
				//획득가능한 경험치
				GUI.Label(m_RectWantedInfoStatText[2], m_szWantedInfoText[2], GlobalData.GetGUIStyle(eGUIStyle.Text16));
				
				//예상 현상금
				GUI.Label(m_RectWantedInfoStatText[3], m_szWantedInfoText[3], GlobalData.GetGUIStyle(eGUIStyle.Text34));
				
				
				
	            //브라더 정보<Revenge Name> <Revenge Level> <Revenge Achievement>
				string szShowTargetName = m_pCurWanted.m_szName;
				// The name and level here come from m_pCurWanted itself. The level label below is
				// coloured by a second comparison, based on m_pCurWanted.m_wLevel, separate from
				// the one above.
				string szShowTargetLevel = " [Lv." + m_pCurWanted.m_wLevel + "]";
				string szShowRevengeName = m_pCurWanted.m_pBrotherInfo.m_szName;
				ushort wShowRevengeLevel = m_pCurWanted.m_pBrotherInfo.m_wLevel;
				// 대화상대와 레벨비교한 정보
				iLevelSection = m_pCurWanted.m_wLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;
				if(iLevelSection <= -2)
				{
					GUI.Label(m_RectRevengeLevel, szShowTargetLevel, GlobalData.GetGUIStyle(eGUIStyle.Text16));
				}
				else if(iLevelSection == -1)
				{
					GUI.Label(m_RectRevengeLevel, szShowTargetLevel, GlobalData.GetGUIStyle(eGUIStyle.Text34));
				}
				else if(iLevelSection == 0)
				{
					GUI.Label(m_RectRevengeLevel, szShowTargetLevel, GlobalData.GetGUIStyle(eGUIStyle.Text22));
				}
				else if(iLevelSection == 1)
				{
					GUI.Label(m_RectRevengeLevel, szShowTargetLevel, GlobalData.GetGUIStyle(eGUIStyle.Text44));
				}
				else if(iLevelSection >= 2)
				{
					GUI.Label(m_RectRevengeLevel, szShowTargetLevel, GlobalData.GetGUIStyle(eGUIStyle.Text45));
				}
				// The achievement title uses the brother info's title ID, while the name beside it
				// is the wanted entry's own name.
				GlobalData.g_AchievementTemplateMgr.OnDrawTitle(m_pCurWanted.m_pBrotherInfo.m_wTitleID, m_RectAchievement, TextAnchor.MiddleLeft);


				GUI.Label(m_RectRevengeName, szShowTargetName, GlobalData.GetGUIStyle(eGUIStyle.Text30));
				//수배자 길드 표시
				if(  m_pCurWanted.m_pElderInfo != null
					&& m_pCurWanted.m_pElderInfo.m_szGuildName != string.Empty
					)
				{
					// The guild row is drawn only when m_pElderInfo exists and its guild name is
					// not empty.
					GUI.Label(m_RectRevengeGuild, "<" + m_pCurWanted.m_pElderInfo.m_szGuildName +">", GlobalData.GetGUIStyle(eGUIStyle.Text44));
				}
				
				
				//수배 설명
				GUI.Label(m_RectInfoArt, StringData.GetStringData(StringData.UIMission_0), GlobalData.GetGUIStyle(eGUIStyle.Text23));
				
				
				//경험치 획득량 10%
				GUI.Label(m_RectInfoStatText[0], "10", GlobalData.GetGUIStyle(eGUIStyle.Text35));
				
				//다른 형제가 획득하는 경험치
				uint ObtainExp = m_pCurWanted.m_dwExp;
				// The stat rows reuse the mission rects, and the first one shows the fixed text
				// "10". The leading newlines push the second and third values one and two lines
				// down inside their rects.
				GUI.Label(m_RectInfoStatText[1], "\n"+ ObtainExp.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text36));
				
				// 예상 현상금
				GUI.Label(m_RectInfoStatText[2], "\n\n"+ GlobalData.CalGoldComma(m_pCurWanted.m_dwMoney), GlobalData.GetGUIStyle(eGUIStyle.Text36));
				
				
				// 수배자 명단
				
				m_WantedInfoScrollPos = GUI.BeginScrollView(m_RectWantedInfoScroll, m_WantedInfoScrollPos, m_RectWantedInfoScrollView);
			        
				// One label is drawn per registered entry. m_RectRegisteList must hold at least as
				// many rects as m_listRegister has entries, because both are read with the same
				// index i.
				for(int i = 0; i < m_pCurWanted.m_listRegister.Count; i++)
				{
					WantedRegister WR = m_pCurWanted.m_listRegister[i] as WantedRegister;
					
					// Each line formats the registrant's name and comma-grouped money through
					// UIMission_21.
					GUI.Label(m_pCurWanted.m_RectRegisteList[i], StringData.GetStringData(StringData.UIMission_21, WR.m_szName.ToString(),GlobalData.CalGoldComma(WR.m_dwMoney).ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text16));
				}
				
				// 스트롤뷰 종료
				GUI.EndScrollView();
				
				// 수배금
				GUI.Label(m_RectWantedTotalMoney, StringData.GetStringData(StringData.UIMission_22, GlobalData.CalGoldComma(m_pCurWanted.m_dwMoney).ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
				
				
				// 현상금 추가 버튼
				if(GUI.Button(m_RectRevengeAddWnatedBtn, StringData.GetStringData(StringData.UIMission_23),GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
				{
					// The add-bounty button computes the amount the same way as the mission path
					// but sets m_flagThisWanted to false, marking the popup as opened from a
					// wanted entry.
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					
					if(m_pCurWanted != null)
					{
						uint Money = GlobalData.GetWantedMoney(m_pCurWanted.m_pBrotherInfo.m_wLevel, m_pCurWanted.m_pElderInfo.m_wNotorious);
						m_szWantedMoney = Money.ToString();
						m_flagWantedPopup = true;
						m_flagThisWanted = false;
					}
				}
				
				// 지명 수배 받기 버튼
				if(GUI.Button(m_GiveupBtnRect, StringData.GetStringData(StringData.UIMission_24),GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					
	                // The checks run in order. Fewer than 10 AP shows UIMission_25; otherwise
	                // CheckMyRegist returning true shows UIMission_26. Only when both pass is the
	                // request sent, with m_dwObjectID and m_dwID.
	                if(SingleTon.MyChar.m_ObjectInfo.m_wAP < 10)
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_25));
					}
					else if(m_pCurWanted.CheckMyRegist())
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_26));
					}
					else
					{
						SingleTon.MyChar.SendCS_BT_WANTEDATTACK_REQ(m_pCurWanted.m_dwObjectID, m_pCurWanted.m_dwID);	
					}
				}

			}
			else if(m_pCurRevengeLog == null)//일, 수배, 로그 모두 비어있을시 
			{
				//일정이 없으면 일정표시
				if(SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
				{
					// This state is reached only when no mission and no wanted entry are selected
					// and m_pCurRevengeLog is null. OnViewIsNotScheduling runs only while the
					// brother's m_wStatus is 0, so any other status leaves just the frames drawn.
					OnViewIsNotScheduling();
				}

			}
			break;
		}
	}
}
