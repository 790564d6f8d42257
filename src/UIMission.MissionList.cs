/*
 * Draws the mission window's left tabs and, on every IMGUI pass, the list for the active mode:
 * general missions, revenge content or the survival ranking. A tab click plays a sound, shows a
 * tooltip, changes m_UIMode, clears selections kept for other modes, and then calls
 * RefreshMissionList and SetScrollView where the tab needs them. Revenge mode has three sub-tabs
 * driven by m_UIRevengeListMode, and some of them send requests for the wanted list or the revenge
 * log. A clicked row becomes m_pCurGuiMissionData or m_pCurWanted, and its handler moves detail
 * rects using measured text widths. Each scroll view is opened with BeginScrollView and closed
 * with EndScrollView, and the general and revenge lists draw only the rows in the m_nStartList to
 * m_nEndList window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UIMission
{
	/// <summary>
	/// GUI.Button returns true only in the pass that handles the click, so each branch below runs
	/// once per click, while the drawing code runs on every pass.
	/// </summary>
	private void OnViewMissiontList()
	{
		// Clearing m_pCurGuiMissionData only when leaving REVENGE keeps a general-mode selection
		// when this tab is pressed again, and drops a revenge mission that is not in the general
		// list.
		if (GUI.Button(_Mission_btn_LeftTap0.rect(), string.Empty, _Mission_btn_LeftTap0.style()))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMission_39));
			m_pCurWanted = null;
			if (m_UIMode == UIMissionMode.REVENGE)
			{
				m_pCurGuiMissionData = null;
			}
			m_UIMode = UIMissionMode.GENERAL;
			RefreshMissionList();
			SetScrollView();
		}
		// RefreshMissionList runs before the tutorial check, so the list is rebuilt even when
		// tutorial mode blocks the switch and m_UIMode stays as it was.
		if (GUI.Button(_Mission_btn_LeftTap1.rect(), string.Empty, _Mission_btn_LeftTap1.style()))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMission_40));
			RefreshMissionList();
			if (SingleTon.MyChar.m_flagTutorialMode)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_2));
			}
			else
			{
				if (m_UIMode == UIMissionMode.GENERAL)
				{
					m_pCurGuiMissionData = null;
				}
				m_UIMode = UIMissionMode.REVENGE;
				SetScrollView();
			}
		}
		// The survival rank request is sent before the tutorial check, so it goes out even when
		// the popup refuses the mode switch.
		if (GUI.Button(_Mission_btn_LeftTap2.rect(), string.Empty, _Mission_style_LeftTap2))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
			SingleTon.MyChar.SendCS_IF_SURVIVALRANKLIST_REQ();
			UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMission_44));
			if (SingleTon.MyChar.m_flagTutorialMode)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.InfoMain_2));
			}
			else
			{
				m_UIMode = UIMissionMode.SURVIVAL;
				SetScrollView();
			}
		}
		// This switch draws the selected-tab highlight and the header controls for each mode. The
		// second switch further down draws the scrolling lists.
		switch (m_UIMode)
		{
		case UIMissionMode.SURVIVAL:
		{
			GUI.DrawTexture(_Mission_btn_LeftTap2.rect(), m_TexMissionLeftSelectTab3);
			GUI.DrawTexture(_Survival_img_title.rect(), _Survival_img_title.texture());
			// Reading the field once into a local means the null check, the Count and the loop all
			// use the same list reference for this pass.
			List<SurvivalRankData> vSurvivalRankList = _vSurvivalRankList;
			if (vSurvivalRankList != null)
			{
				float rowHeight = _SurvivalRank_btnList.rect().height + 5f;
				Rect rowRect = _SurvivalRank_btnList.rect();
				Rect rankRect = _SurvivalRank_btnList_txt_rank.rect();
				Rect nameRect = _SurvivalRank_btnList_txt_name.rect();
				Rect winCountRect = _SurvivalRank_btnList_txt_wincount.rect();
				Rect separatorRect = _SurvivalRank_btnList_img_separator.rect();
				Rect separator0Rect = _SurvivalRank_btnList_rect_separator0.rect;
				Rect separator1Rect = _SurvivalRank_btnList_rect_separator1.rect;
				Rect viewRect = _SurvivalRank_rectScrollViewRect.rect;
				// When the configured view rect has no width, it falls back to 100 pixels.
				if (viewRect.width == 0f)
				{
					viewRect.width = 100f;
				}
				if (viewRect.height == 0f)
				{
					viewRect.height = 100f;
				}
				// Each row takes its button height plus 5 pixels of spacing. For example, a
				// 40-pixel row with 20 ranks gives 45 * 20 = 900 pixels of scrollable content.
				viewRect.height = rowHeight * (float)vSurvivalRankList.Count;
				_SurvivalRank_rect_ScrollPos = GUI.BeginScrollView(_SurvivalRank_rectScroll.rect, _SurvivalRank_rect_ScrollPos, viewRect);
				int startIndex = 0;
				int endIndex = 0;
				// OptimizeScrollList supplies the startIndex and endIndex bounds for the loop and
				// an offset. Every row rect is shifted by that offset before drawing begins at
				// startIndex.
				float offset = StringManager.OptimizeScrollList(ref rowHeight, ref _SurvivalRank_rect_ScrollPos, vSurvivalRankList.Count, out startIndex, out endIndex, 9);
				rowRect.y += offset;
				rankRect.y += offset;
				nameRect.y += offset;
				winCountRect.y += offset;
				separatorRect.y += offset;
				separator0Rect.y += offset;
				separator1Rect.y += offset;
				for (int k = startIndex; k < endIndex; k++)
				{
					SurvivalRankData survivalRankData = vSurvivalRankList[k];
					if (survivalRankData != null)
					{
						GUI.DrawTexture(rowRect, _SurvivalRank_btnList_img_background.texture());
						GUI.Label(rankRect, StringData.GetStringData(StringData.UIAreaInfo_34, survivalRankData.DwRank.ToString()), _SurvivalRank_btnList_txt_rank.style());
						GUI.Label(nameRect, survivalRankData.SzName, _SurvivalRank_btnList_txt_name.style());
						GUI.Label(winCountRect, StringData.GetStringData(StringData.UIMission_45, survivalRankData.DwWinCount.ToString()), _SurvivalRank_btnList_txt_wincount.style());
						GUI.DrawTexture(separator0Rect, _SurvivalRank_btnList_img_separator.texture());
						GUI.DrawTexture(separator1Rect, _SurvivalRank_btnList_img_separator.texture());
						rowRect.y += rowHeight;
						rankRect.y += rowHeight;
						nameRect.y += rowHeight;
						winCountRect.y += rowHeight;
						separatorRect.y += rowHeight;
						separator0Rect.y += rowHeight;
						separator1Rect.y += rowHeight;
					}
				}
				GUI.EndScrollView();
			}
			break;
		}
		case UIMissionMode.GENERAL:
			GUI.DrawTexture(m_RectMissionText, m_TexGeneralMissionText);
			// Shows completed missions over total missions, using 0 for the total when the general
			// list is null. For example, 3 finished out of 10 gives "(3/10)".
			GUI.Label(m_RectMissionCount, "(" + m_nCompletedMissionCount + "/" + ((m_GeneralMissionData != null) ? m_GeneralMissionData.Count : 0) + ")", GlobalData.GetGUIStyle(eGUIStyle.Text20));
			GUI.DrawTexture(_Mission_btn_LeftTap0.rect(), m_TexMissionLeftSelectTab1);
			break;
		case UIMissionMode.REVENGE:
			GUI.DrawTexture(_Mission_btn_LeftTap1.rect(), m_TexMissionLeftSelectTab2);
			// One style object serves all three sub-tab buttons, so its background is reassigned
			// just before each Button call. Each assignment must stay paired with the button that
			// follows it.
			m_GUIStyle2.normal.background = m_TexRevengeTab1;
			if (GUI.Button(m_RectRevengeListTab, string.Empty, m_GUIStyle2))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
				UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIBrotherDisplay_15));
				// Returning to the revenge list clears the wanted and log selections and sets
				// REVENGELIST even if it is already active, then rebuilds the list.
				m_pCurWanted = null;
				m_pCurRevengeLog = null;
				m_UIRevengeListMode = UIRevengeListMode.REVENGELIST;
				RefreshMissionList();
				SetScrollView();
			}
			m_GUIStyle2.normal.background = m_TexRevengeTab2;
			if (GUI.Button(m_RectRevengeWantedTab, string.Empty, m_GUIStyle2))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
				UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UICommunity_18));
				// This work runs only when entering the wanted sub-tab. m_nWantedCount is set to
				// -1, which no list Count can equal, and page 1 of the wanted list is requested.
				if (m_UIRevengeListMode != UIRevengeListMode.WANTED)
				{
					m_pCurGuiMissionData = null;
					m_pCurRevengeLog = null;
					m_nWantedCount = -1;
					m_UIRevengeListMode = UIRevengeListMode.WANTED;
					SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ(1);
				}
			}
			m_GUIStyle2.normal.background = m_TexRevengeTab3;
			if (GUI.Button(m_RectRevengeLogTab, string.Empty, m_GUIStyle2))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
				UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMission_41));
				// The log request is sent only when the revenge log manager reports IsReqSendData.
				// The sub-mode switches to LOG either way.
				if (m_UIRevengeListMode != UIRevengeListMode.LOG)
				{
					m_pCurGuiMissionData = null;
					m_pCurWanted = null;
					m_nRevengeLogCount = -1;
					if (SingleTon.MyChar.m_RevengeLogMgr.IsReqSendData())
					{
						SingleTon.MyChar.SendCS_IF_REVENGELOGLIST_REQ();
					}
					m_UIRevengeListMode = UIRevengeListMode.LOG;
				}
			}
			switch (m_UIRevengeListMode)
			{
			case UIRevengeListMode.REVENGELIST:
				GUI.DrawTexture(m_RectRevengeListTab, m_TexRevengeSelTab1);
				// The request button appears only for a selected mission whose status is not 10.
				// Because && short-circuits, GUI.Button is not laid out at all otherwise.
				if (m_pCurGuiMissionData != null && m_pCurGuiMissionData.m_pMission.m_bStatus != 10 && GUI.Button(m_RectRequestBtn, StringData.GetStringData(StringData.UIMission_2), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					// A mission in status 6 gets a message popup instead of the friend request
					// popup.
					if (m_pCurGuiMissionData.m_pMission.m_bStatus == 6)
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_3));
					}
					else
					{
						m_flagRequestPopup = true;
						ArrayList list = SingleTon.MyChar.m_FriendMgr.GetList();
						float popupHeight = 0f;
						// Each friend gets a row offset 54 units below the previous one, before
						// scaling. For example, three friends get 0, 54 and 108, for a total of
						// 162, which CalScreenHeight turns into the popup's scroll content height.
						for (int m = 0; m < list.Count; m++)
						{
							Friend friend = (Friend)list[m];
							friend.SetRequestUIData(popupHeight);
							popupHeight += 54f;
						}
						m_RectRequestPopupScrollView = new Rect(0f, GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(287f), (float)GlobalData.CalScreenHeight(popupHeight));
					}
				}
				break;
			case UIRevengeListMode.WANTED:
			{
				GUI.DrawTexture(m_RectRevengeWantedTab, m_TexRevengeSelTab2);
				OnCheckChangeCount(ref m_nWantedCount, m_RectScroll, ref m_RectScrollView, m_WantedList.Count, true);
				// When m_flagMyWantedList is false, the browse controls are drawn and the break at
				// the end of this branch leaves the case. The button below is therefore drawn only
				// when the flag is true.
				if (!m_flagMyWantedList)
				{
					if (GUI.Button(m_RectWantedListBtn, StringData.GetStringData(StringData.UIMission_4), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						// Requests the wanted list with the player's own level as the argument,
						// the same call that the page arrows make with a page number.
						SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ(SingleTon.MyChar.m_ObjectInfo.m_wLevel);
						m_flagMyWantedList = true;
					}
					if (GUI.Button(m_RectWantedLeftArrow, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.ScheduleLeftArrow)))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						// The page is clamped at 1 and no request is sent in that case. From page
						// 1 the decrement gives 0, which is reset to 1 with no request; from page
						// 3 it gives 2, and page 2 is requested.
						m_nWantedPage--;
						if (m_nWantedPage < 1)
						{
							m_nWantedPage = 1;
						}
						else
						{
							SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ((byte)m_nWantedPage);
						}
					}
					GUI.Label(m_RectWantedPageNumber, m_nWantedPage.ToString() + "/" + m_nWantedMaxPage, GlobalData.GetGUIStyle(eGUIStyle.Text12));
					if (GUI.Button(m_RectWantedRightArrow, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.ScheduleRightArrow)))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						// The same clamp works against m_nWantedMaxPage. With a maximum of 3,
						// pressing at page 3 gives 4, which is put back to 3 without a request.
						m_nWantedPage++;
						if (m_nWantedPage > m_nWantedMaxPage)
						{
							m_nWantedPage = m_nWantedMaxPage;
						}
						else
						{
							SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ((byte)m_nWantedPage);
						}
					}
					break;
				}
				// This button requests page 1 and clears m_flagMyWantedList, so the browse
				// controls return on the next pass.
				if (GUI.Button(m_RectWantedListBtn, StringData.GetStringData(StringData.UIMission_5), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ(1);
					m_flagMyWantedList = false;
				}
				break;
			}
			case UIRevengeListMode.LOG:
				GUI.DrawTexture(m_RectRevengeLogTab, m_TexRevengeSelTab3);
				if (m_RevengeLogList != null)
				{
					OnCheckChangeCount(ref m_nRevengeLogCount, m_RectScroll, ref m_RectScrollView, m_RevengeLogList.Count, true);
				}
				break;
			}
			break;
		}
		// Returning here also skips the revenge lists, because all list drawing below requires the
		// general data to be present.
		if (m_GeneralMissionData == null)
		{
			return;
		}
		GuiMissionData missionData = null;
		switch (m_UIMode)
		{
		case UIMissionMode.GENERAL:
		{
			m_ScrollPos = GUI.BeginScrollView(m_RectScroll, m_ScrollPos, m_RectScrollView);
			// Clamping m_nEndList to the current count keeps the loop inside the list whenever the
			// window end is larger than the list.
			if (m_nEndList > m_GeneralMissionData.Count)
			{
				m_nEndList = m_GeneralMissionData.Count;
			}
			for (int index = m_nStartList; index < m_nEndList; index++)
			{
				missionData = GetGeneralMissionData(index);
				if (missionData == null)
				{
					continue;
				}
				if (GUI.Button(missionData.m_RectList, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					GUIContent content = new GUIContent(missionData.m_szName);
					// Measures the name in Text20 so that the level label's rect starts right
					// after the name's pixel width.
					float nameWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
					m_RectGeneralLevel.x = m_RectGeneralName.x + nameWidth;
					m_pCurGuiMissionData = missionData;
					GlobalData.g_wCurMissionId = m_pCurGuiMissionData.m_pMission.m_wMissionID;
					// The info scroll starts again at the top for each newly selected mission.
					m_InfoScrollPos = new Vector2(0f, 0f);
					// A status 0 mission sends an update request when selected. The second
					// argument is 0 here and 1 in the revenge list.
					if (m_pCurGuiMissionData.m_pMission.m_bStatus == 0)
					{
						SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_pCurGuiMissionData.m_pMission.m_dwID, 0);
					}
					ushort wEventID = missionData.m_pMission.m_pMissionTemplate.m_wEventID;
					EventTemplate eventTemplate = GlobalData.GetEventTemplate(wEventID);
					// Layout is recomputed only when the event template exists. The event
					// description's wrapped height at 270 scaled width sizes the info scroll
					// content. The mission description's height raises m_RectInfoDes2 and shrinks
					// the info scroll rect by the same amount: for example, a 40-pixel description
					// gives y = CalScreenHeight(418) - 40 and height CalScreenHeight(150) - 40.
					if (eventTemplate != null)
					{
						content = new GUIContent(eventTemplate.m_szDescription);
						float textHeight = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcHeight(content, GlobalData.CalScreenWidth(270f));
						m_InfoScrollViewRect = new Rect(0f, 0f, GlobalData.CalScreenWidth(270f), textHeight);
						content = new GUIContent(missionData.m_pMission.m_pMissionTemplate.m_szDescription);
						textHeight = GlobalData.GetGUIStyle(eGUIStyle.Text21).CalcHeight(content, GlobalData.CalScreenWidth(270f));
						m_RectInfoDes2.y = GlobalData.CalScreenHeight(418f) - textHeight;
						m_InfoScrollRect.height = GlobalData.CalScreenHeight(150f) - textHeight;
					}
				}
				// Rows in status 10 or 9 get the m_TexMissionProceeded overlay. The cursor is then
				// drawn on top if this row's m_dwID matches the selection.
				if (missionData.m_pMission.m_bStatus == 10 || missionData.m_pMission.m_bStatus == 9)
				{
					GUI.DrawTexture(missionData.m_RectList, m_TexMissionProceeded);
				}
				if (m_pCurGuiMissionData != null && m_pCurGuiMissionData.m_pMission.m_dwID == missionData.m_pMission.m_dwID)
				{
					GUI.DrawTexture(missionData.m_RectList, m_TexCursor);
				}
				string label = "Not Exit";
				// Without a cached template, the name is looked up by mission ID. If that lookup
				// also fails, the placeholder text stays.
				if (missionData.m_pMission.m_pMissionTemplate == null)
				{
					MissionTemplate missionTemplate = GlobalData.g_MissionTemplateMgr.GetMissionTemplate(missionData.m_pMission.m_wMissionID);
					if (missionTemplate != null)
					{
						label = missionTemplate.m_szName;
					}
				}
				else
				{
					label = missionData.m_pMission.m_pMissionTemplate.m_szName;
				}
				label = label + "\n [Lv." + missionData.m_pMission.m_wLevel + "]";
				// The ushort operands are promoted to int, so the gap can be negative. The icon
				// index is 0 for gaps of -2 or less; 1, 2 and 3 for gaps of -1, 0 and 1; and 4 for
				// 2 or more. For example, a level 12 mission for a level 10 player gives a gap of
				// 2 and icon 4.
				int levelGap = missionData.m_pMission.m_wLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;
				if (levelGap <= -2)
				{
					GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[0]);
				}
				else if (levelGap == -1)
				{
					GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[1]);
				}
				else if (levelGap == 0)
				{
					GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[2]);
				}
				else if (levelGap == 1)
				{
					GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[3]);
				}
				else if (levelGap >= 2)
				{
					GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[4]);
				}
				GUI.Label(missionData.m_RectName, label, GlobalData.GetGUIStyle(eGUIStyle.Text10));
				if (missionData.m_pMission.m_bStatus == 10)
				{
					GUI.DrawTexture(missionData.m_RectResult, m_TexMissionFinish);
				}
				else if (missionData.m_pMission.m_bStatus == 9)
				{
					GUI.DrawTexture(missionData.m_RectResult, m_TexMissionDefeat);
				}
				// iconCount counts the icons drawn so far, so the angel or devil marker goes to
				// getPositionRect(iconCount), after them. With a ref item and battle type 3, the
				// item uses Icon2 because talks takes Icon3, and battle takes Icon4, so the count
				// is 3. With no item and a type other than 2 or 3, only the battle icon is drawn
				// and the count is 1.
				int iconCount = 0;
				MissionTemplate pTemplate = missionData.m_pMission.m_pMissionTemplate;
				// A missing template reads as battle type 0 and angel/devil type 0. That draws the
				// plain battle icon and no marker.
				int battleType = (pTemplate != null) ? (int)pTemplate.m_bBattleType : 0;
				if (missionData.m_pMission.m_wRefItemID > 0)
				{
					if (battleType == 3)
					{
						GUI.DrawTexture(missionData.m_RectIcon2, m_TexMissionItem);
						iconCount++;
					}
					else
					{
						GUI.DrawTexture(missionData.m_RectIcon3, m_TexMissionItem);
						iconCount++;
					}
				}
				if (battleType == 2)
				{
					GUI.DrawTexture(missionData.m_RectIcon4, m_TexMissionNotBattle);
					iconCount++;
				}
				else if (battleType == 3)
				{
					GUI.DrawTexture(missionData.m_RectIcon3, m_TexMissionTalks);
					iconCount++;
					GUI.DrawTexture(missionData.m_RectIcon4, m_TexMissionBattle);
					iconCount++;
				}
				else
				{
					GUI.DrawTexture(missionData.m_RectIcon4, m_TexMissionBattle);
					iconCount++;
				}
				switch ((pTemplate != null) ? (int)pTemplate.m_bAngelDevilType : 0)
				{
				case 1:
					GUI.DrawTexture(missionData.getPositionRect(iconCount), m_TexMission_Angel);
					break;
				case 2:
					GUI.DrawTexture(missionData.getPositionRect(iconCount), m_TexMission_Devil);
					break;
				}
				if (missionData.m_pMission.m_bStatus == 0)
				{
					GUI.DrawTexture(missionData.m_RectNew, m_TexMissionNew);
				}
			}
			GUI.EndScrollView();
			// The empty-list texture is drawn after the scroll view closes, so it uses window
			// coordinates and does not scroll.
			if (m_GeneralMissionData.Count == 0)
			{
				GUI.DrawTexture(_emptyMissionText.rect(), _emptyMissionText.texture());
			}
			break;
		}
		case UIMissionMode.REVENGE:
		{
			m_ScrollPos = GUI.BeginScrollView(m_RectScroll, m_ScrollPos, m_RectScrollView);
			switch (m_UIRevengeListMode)
			{
			case UIRevengeListMode.REVENGELIST:
				// Same clamp as the general list, applied against the revenge mission count.
				if (m_nEndList > m_RevengeMissionData.Count)
				{
					m_nEndList = m_RevengeMissionData.Count;
				}
				for (int index = m_nStartList; index < m_nEndList; index++)
				{
					missionData = GetRevengeMissionData(index);
					if (missionData == null)
					{
						continue;
					}
					if (GUI.Button(missionData.m_RectList, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						GUIContent content = new GUIContent(missionData.m_szName);
						float textWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						m_RectRevengeLevel.x = m_RectRevengeName.x + textWidth;
						// The width of the formatted brother-name string is measured, plus 5
						// pixels of padding when it is non-zero. That width places
						// m_RectInfoRevengeDesText[0] just after the matching art rect.
						content = new GUIContent(StringData.GetStringData(StringData.UIMission_6, missionData.m_pMission.m_pBrotherObject.m_szName.ToString()));
						textWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						if (textWidth != 0f)
						{
							textWidth += 5f;
						}
						m_RectInfoRevengeDesText[0].x = m_RectInfoRevengeDesArt[0].x + textWidth;
						m_pCurGuiMissionData = missionData;
						m_InfoScrollPos = new Vector2(0f, 0f);
						if (m_pCurGuiMissionData.m_pMission.m_bStatus == 0)
						{
							SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(m_pCurGuiMissionData.m_pMission.m_dwID, 1);
						}
					}
					if (missionData.m_pMission.m_bStatus == 10 || missionData.m_pMission.m_bStatus == 9)
					{
						GUI.DrawTexture(missionData.m_RectList, m_TexMissionProceeded);
					}
					if (m_pCurGuiMissionData != null && m_pCurGuiMissionData.m_pMission.m_dwID == missionData.m_pMission.m_dwID)
					{
						GUI.DrawTexture(missionData.m_RectList, m_TexCursor);
					}
					string label = "Not Exit";
					// When a template is present, the label is the UIMission_7 string formatted
					// with the target name rather than the template's own name.
					if (missionData.m_pMission.m_pMissionTemplate == null)
					{
						MissionTemplate missionTemplate = GlobalData.g_MissionTemplateMgr.GetMissionTemplate(missionData.m_pMission.m_wMissionID);
						if (missionTemplate != null)
						{
							label = missionTemplate.m_szName;
						}
					}
					else
					{
						label = StringData.GetStringData(StringData.UIMission_7, missionData.m_pMission.m_szTargetName.ToString());
					}
					ushort displayLevel;
					// The level shown is the higher of the elder object's level and the mission's
					// level; for example, elder 15 over mission 12 shows 15. displayLevel also
					// drives the gap icon below.
					if (missionData.m_pMission.m_pElderObject != null)
					{
						if (missionData.m_pMission.m_pElderObject.m_wLevel > missionData.m_pMission.m_wLevel)
						{
							label = label + "\n [Lv." + missionData.m_pMission.m_pElderObject.m_wLevel + "]";
							displayLevel = missionData.m_pMission.m_pElderObject.m_wLevel;
						}
						else
						{
							label = label + "\n [Lv." + missionData.m_pMission.m_wLevel + "]";
							displayLevel = missionData.m_pMission.m_wLevel;
						}
					}
					else
					{
						label = label + "\n [Lv." + missionData.m_pMission.m_wLevel + "]";
						displayLevel = missionData.m_pMission.m_wLevel;
					}
					if (missionData.m_pMission.m_wRefItemID > 0)
					{
						label += StringData.GetStringData(StringData.UIMission_8);
					}
					GUI.Label(missionData.m_RectName, label, GlobalData.GetGUIStyle(eGUIStyle.Text7));
					int levelGap = displayLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;
					if (levelGap <= -2)
					{
						GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[0]);
					}
					else if (levelGap == -1)
					{
						GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[1]);
					}
					else if (levelGap == 0)
					{
						GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[2]);
					}
					else if (levelGap == 1)
					{
						GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[3]);
					}
					else if (levelGap >= 2)
					{
						GUI.DrawTexture(missionData.m_RectLevelGapIcon, m_TexLevelGapIcon[4]);
					}
					if (missionData.m_pMission.m_bStatus == 10)
					{
						GUI.DrawTexture(missionData.m_RectResult, m_TexMissionFinish);
					}
					else if (missionData.m_pMission.m_bStatus == 9)
					{
						GUI.DrawTexture(missionData.m_RectResult, m_TexMissionDefeat);
					}
					if (missionData.m_pMission.m_wRefItemID > 0)
					{
						GUI.DrawTexture(missionData.m_RectIcon2, m_TexMissionItem);
					}
					// Status 6 adds the request icon on Icon3. The battle icon on Icon4 is drawn
					// for every revenge row.
					if (missionData.m_pMission.m_bStatus == 6)
					{
						GUI.DrawTexture(missionData.m_RectIcon3, m_TexMissionRequest);
					}
					GUI.DrawTexture(missionData.m_RectIcon4, m_TexMissionBattle);
					if (missionData.m_pMission.m_bStatus == 0)
					{
						GUI.DrawTexture(missionData.m_RectNew, m_TexMissionNew);
					}
				}
				break;
			case UIRevengeListMode.WANTED:
			{
				// All wanted rows are drawn on each pass, with no start or end index window.
				for (int index = 0; index < m_WantedList.Count; index++)
				{
					Wanted wanted = (Wanted)m_WantedList[index];
					if (GUI.Button(wanted.m_RectList, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						GUIContent content = new GUIContent(wanted.m_szName);
						float textWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						m_RectRevengeLevel.x = m_RectRevengeName.x + textWidth;
						content = new GUIContent(StringData.GetStringData(StringData.UIMission_9, wanted.m_pBrotherInfo.m_szName.ToString()));
						textWidth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(content).x;
						if (textWidth != 0f)
						{
							textWidth += 5f;
						}
						// m_RectWantedlevel copies the first stat text rect, and its x is then
						// moved past the measured text plus padding.
						m_RectWantedlevel = m_RectWantedInfoStatText[0];
						m_RectWantedlevel.x = m_RectWantedInfoStatText[0].x + textWidth;
						m_pCurWanted = wanted;
						OnSetWantedInfo(m_pCurWanted);
					}
					if (m_pCurWanted != null && m_pCurWanted.m_dwID == wanted.m_dwID)
					{
						GUI.DrawTexture(m_pCurWanted.m_RectList, m_TexCursor);
					}
					int levelGap = wanted.m_pBrotherInfo.m_wLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;
					if (levelGap <= -2)
					{
						GUI.DrawTexture(wanted.m_RectLevelGapIcon, m_TexLevelGapIcon[0]);
					}
					else if (levelGap == -1)
					{
						GUI.DrawTexture(wanted.m_RectLevelGapIcon, m_TexLevelGapIcon[1]);
					}
					else if (levelGap == 0)
					{
						GUI.DrawTexture(wanted.m_RectLevelGapIcon, m_TexLevelGapIcon[2]);
					}
					else if (levelGap == 1)
					{
						GUI.DrawTexture(wanted.m_RectLevelGapIcon, m_TexLevelGapIcon[3]);
					}
					else if (levelGap >= 2)
					{
						GUI.DrawTexture(wanted.m_RectLevelGapIcon, m_TexLevelGapIcon[4]);
					}
					GUI.Label(wanted.m_RectName, wanted.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text1));
					GUI.Label(wanted.m_RectLevel, "Lv." + wanted.m_pBrotherInfo.m_wLevel.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
					GUI.DrawTexture(wanted.m_RectMoney, m_TexMoneyImg);
					GUI.Label(wanted.m_RectMoneyText, GlobalData.CalGoldComma(wanted.m_dwMoney), GlobalData.GetGUIStyle(eGUIStyle.Text34));
				}
				break;
			}
			case UIRevengeListMode.LOG:
				// The null check sits in the loop condition, so a null log list draws nothing
				// inside the open scroll view.
				for (int index = 0; m_RevengeLogList != null && index < m_RevengeLogList.Count; index++)
				{
					RevengeLog revengeLog = (RevengeLog)m_RevengeLogList[index];
					GUI.DrawTexture(revengeLog.m_RectList, m_TexMissionProceeded);
					GUI.Label(revengeLog.m_RectDate, revengeLog.m_szCreateDate, GlobalData.GetGUIStyle(eGUIStyle.Text10));
					GUI.Label(revengeLog.m_RectName, revengeLog.m_szName.ToString() + "\n[Lv." + revengeLog.m_wLevel.ToString() + "]", GlobalData.GetGUIStyle(eGUIStyle.Text10));
					// Revenge types 1, 2 and 3 each pick a label, and other values draw no type
					// text. Result types 1 and 2 pick the finish or defeat texture.
					if (revengeLog.m_bRevengeType == 1)
					{
						GUI.Label(revengeLog.m_RectType, StringData.GetStringData(StringData.UIMessage_6), GlobalData.GetGUIStyle(eGUIStyle.Text33));
					}
					else if (revengeLog.m_bRevengeType == 2)
					{
						GUI.Label(revengeLog.m_RectType, StringData.GetStringData(StringData.UICommunity_49), GlobalData.GetGUIStyle(eGUIStyle.Text33));
					}
					else if (revengeLog.m_bRevengeType == 3)
					{
						GUI.Label(revengeLog.m_RectType, StringData.GetStringData(StringData.UICommunity_18), GlobalData.GetGUIStyle(eGUIStyle.Text33));
					}
					if (revengeLog.m_bResultType == 1)
					{
						GUI.DrawTexture(revengeLog.m_RectResult, m_TexMissionFinish);
					}
					else if (revengeLog.m_bResultType == 2)
					{
						GUI.DrawTexture(revengeLog.m_RectResult, m_TexMissionDefeat);
					}
				}
				break;
			}
			// Closes the scroll view opened above; this is reached for every revenge sub-mode.
			GUI.EndScrollView();
			break;
		}
		}
	}
}
