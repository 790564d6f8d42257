/*
 * Draws the honor screen of the community window, which has three leaderboards: ranking, fame and
 * notoriety. The chosen leaderboard's rows come from the shared list m_pList. Each mode fills a
 * scroll view with only the rows in view and gives each other player Visit, Add Friend or
 * hostile-list actions. It then draws paging controls outside the scroll area. Page numbers, the
 * "my standing" flags and the entry counts are fields of the partial class that persist between
 * calls. The buttons in this file send list requests through SingleTon.MyChar and change those
 * fields.
 */
using UnityEngine;

public partial class UICommunity
{
    /// <summary>
    /// Redraws the active leaderboard each time it is called, so every label, texture and button is
    /// drawn again on each call. A button's branch runs only on the call where
    /// FCGUIExtendStatic.Button returns true. Row state such as friend or hostile status is read
    /// again on every call, so the rows follow changes in the friend and hostile managers without
    /// any explicit refresh.
    /// </summary>
    private void OnViewHonor()
    {
        // Without a list, no mode can index rows, so the method draws nothing at all, not even the
        // paging buttons.
        if (m_pList == null) return;

        // Each case follows the same layout, and m_UIHonorMode picks the data source, counters and
        // request methods. The switch has no default case, so any other mode value draws nothing.
        switch (m_UIHonorMode)
        {
            case UIHonorMode.RANKING:
                // Everything drawn until EndScrollView lies inside the scroll area. The returned
                // position is stored back into ScrollPos so the user's scrolling is kept for the
                // next call.
                ScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectScroll, ScrollPos, m_RectScrollView);
                // Turns the scroll offset into the index of the first row in view. For example, if
                // CalScreenHeight(67) returns 67 and ScrollPos.y is 140, then 140 / 67 = 2.09,
                // which truncates to 2.
                m_nVisibleListCnt = (int)(ScrollPos.y / GlobalData.CalScreenHeight(67));
                m_nStartList = m_nVisibleListCnt;
                // Keeps the start index from going negative, in case the scroll offset is below
                // zero.
                if (m_nStartList < 0) m_nStartList = 0;
                // Only five rows from the start index are drawn. For example, with a start of 2
                // and a list of 4 rows, the end of 7 is clamped to 4, so rows 2 and 3 are drawn.
                m_nEndList = m_nVisibleListCnt + 5;
                if (m_nEndList > m_pList.Count) m_nEndList = m_pList.Count;

                // The empty message depends on m_nRankingCount and not on m_pList.Count. If the
                // counter is zero or below, no rows are drawn even when the list still holds
                // entries.
                if (m_nRankingCount <= 0)
                    GUI.Label(m_RectEmptyMessage, StringData.GetStringData(StringData.UICommunity_20), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                else
                {
                    OnViewEmptyList(m_pList);
                    
					if( m_nEndList > m_pList.Count)
						m_nEndList = m_pList.Count;

                    // Only the slice [m_nStartList, m_nEndList) is drawn. Rows outside it are not
                    // drawn at all on this call.
                    for (int i = m_nStartList; i < m_nEndList; i++)
                    {
                        // Every element of m_pList must be a UserInfo. Any other type makes this
                        // cast throw an InvalidCastException, which stops the whole draw.
                        UserInfo pUserInfo = (UserInfo)m_pList[i];
                        if (pUserInfo.m_dwAccountID == SingleTon.MyChar.m_dwObjectID)
                        {
                            GUI.Label(pUserInfo.m_RectAddBtn, "-", GlobalData.GetGUIStyle(eGUIStyle.Text1));
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectCheck, m_TexCheck);
                        }

                        // Draws the row background from the normal state of m_AlphaStyle. The same
                        // style is then given to the row-wide button below.
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectList, m_AlphaStyle.normal);

                        // Rect is a value type, so this is a copy. Narrowing its width to
                        // CalScreenWidth(509) changes only the click area, not
                        // pUserInfo.m_RectList. The Visit and Add Friend buttons on the right can
                        // then take their own clicks.
                        Rect pRectListBtn = pUserInfo.m_RectList;
                        pRectListBtn.width = GlobalData.CalScreenWidth(509);
                        // Clicking a row always makes that row m_pCurUserInfo. The message name is
                        // set and OnSendMessage(2) is called only when the row is not the local
                        // character. Clicking your own row selects it and does nothing else.
                        if (FCGUIExtendStatic.Button(pRectListBtn, m_AlphaStyle))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                            m_pCurUserInfo = pUserInfo;
                            if (m_pCurUserInfo.m_dwAccountID != SingleTon.MyChar.m_dwObjectID)
                            {
                                m_szRcvName = pUserInfo.m_szName;
                                OnSendMessage(2);
                            }
                        }

                        // In top-100 mode the rank comes from the row position and the page: (i +
                        // 1) + 10 × (page − 1). For example, row index 4 on page 3 shows 5 + 20 =
                        // 25. When m_flagMyRanking is set, the rank sent by the server in m_dwRank
                        // is shown instead.
                        uint nrank = (uint)pUserInfo.m_dwRank;
                        if (!m_flagMyRanking)
                            nrank = (uint)(i + 1) + 10u * (m_nRankingPage - 1u);
                        GUI.Label(pUserInfo.m_RectRank, nrank.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv1, m_TexDivide);
                        // The columns are drawn in a fixed order, each followed by a divider
                        // texture: rank, level with an "Lv" suffix, achievement title, name, then
                        // the mode's score.
                        GUI.Label(pUserInfo.m_RectLevel, pUserInfo.m_wLevel + "Lv", GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv2, m_TexDivide);
                        GlobalData.g_AchievementTemplateMgr.OnDrawTitle(pUserInfo.m_wTitleID, pUserInfo.m_RectAchievement, TextAnchor.MiddleLeft);
                        GUI.Label(pUserInfo.m_RectName, pUserInfo.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv3, m_TexDivide);
                        // The ranking board's score column is m_wRankPoint.
                        GUI.Label(pUserInfo.m_RectValue, pUserInfo.m_wRankPoint.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv4, m_TexDivide);
                        // The action column has exactly one outcome per row. The local character
                        // gets a dash and a check mark. A player who is neither a friend nor
                        // hostile gets Visit and Add Friend buttons. A friend gets the
                        // UICommunity_10 label, and a hostile player gets the UICommunity_11
                        // label.
                        if (pUserInfo.m_dwAccountID == SingleTon.MyChar.m_dwObjectID)
                        {
                            GUI.Label(pUserInfo.m_RectAddBtn, "-", GlobalData.GetGUIStyle(eGUIStyle.Text1));
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectCheck, m_TexCheck);
                        }
                        else if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) == null &&
                            SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) == null)
                        {
                            if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) == null &&
                            SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) == null)
                            {
                                // Visit sends a visit request for the row's account ID through
                                // VisitFakeFriendReq.
                                if (FCGUIExtendStatic.Button(pUserInfo.m_RectBtnVisit, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_1)))
                                {
                                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                                    SingleTon.MyChar.VisitFakeFriendReq(pUserInfo.m_dwAccountID);
                                }

                                // At click time the friend and hostile managers are checked again.
                                // A popup (UICommunity_7 or UICommunity_8) replaces the request if
                                // the player has become a friend or hostile. Otherwise a friend
                                // request is sent with the row's ID, its name and the
                                // UICommunity_9 text.
                                if (FCGUIExtendStatic.Button(pUserInfo.m_RectBtnAddFriend, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_21)))
                                {
                                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                                    if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) != null)
                                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_7));
                                    else if (SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) != null)
                                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_8));
                                    else
                                        SingleTon.MyChar.OnSendRequestFriend(pUserInfo.m_dwAccountID, pUserInfo.m_szName, StringData.GetStringData(StringData.UICommunity_9));
                                }
                            }
                        }
                        else if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) != null)
                            GUI.Label(pUserInfo.m_RectAddBtn, StringData.GetStringData(StringData.UICommunity_10), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        else if (SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) != null)
                            GUI.Label(pUserInfo.m_RectAddBtn, StringData.GetStringData(StringData.UICommunity_11), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    }
                }
                // Closes the scroll view opened above on both paths, with rows or with the empty
                // message. The paging buttons that follow are therefore drawn at fixed screen
                // positions and do not scroll.
                FCGUIExtendStatic.EndScrollView();

                // The first-page button returns to the top-100 view. It sets page 1, requests that
                // page and clears m_flagMyRanking so the arrows and the computed ranks come back.
                // This request is sent without checking IsReqSendData.
                if (FCGUIExtendStatic.Button(m_RectFirstBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_22)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nRankingPage = 1;
                    SingleTon.MyChar.SendCS_IF_RANKLIST_REQ(m_nRankingPage);
                    m_flagMyRanking = false;
                    m_nRankingCount = m_nRankingCount - 1;
                }
                // The arrows and page counter appear only in top-100 mode. They are hidden while
                // the player's own standing is shown.
                if (!m_flagMyRanking)
                {
                    if (FCGUIExtendStatic.Button(m_RectLeftArrow, m_LeftArrowStyle))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        // A page change happens only when IsReqSendData returns true. Otherwise
                        // the click plays its sound and m_nRankingPage stays the same.
                        if (SingleTon.MyChar.m_Top100RankMgr.IsReqSendData())
                        {
                            m_nRankingPage--;
                            // The page is clamped to 1 after it is decremented. On page 1 a left
                            // click keeps page 1 and still sends a request for page 1.
                            if (m_nRankingPage < 1) m_nRankingPage = 1;
                            SingleTon.MyChar.SendCS_IF_RANKLIST_REQ(m_nRankingPage);
                        }
                    }
                    // Shows the current page over a fixed total of 100, for example "7/100".
                    GUI.Label(m_RectPageNumber, m_nRankingPage + "/100", GlobalData.GetGUIStyle(eGUIStyle.Text46));
                    if (FCGUIExtendStatic.Button(m_RectRightArrow, m_RightArrowStyle))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        if (SingleTon.MyChar.m_Top100RankMgr.IsReqSendData())
                        {
                            m_nRankingPage++;
                            // The page is clamped to 100 after it is incremented. On page 100 a
                            // right click keeps page 100 and still sends a request for it.
                            if (m_nRankingPage > 100) m_nRankingPage = 100;
                            SingleTon.MyChar.SendCS_IF_RANKLIST_REQ(m_nRankingPage);
                        }
                    }
                }
                // The "my ranking" button sets m_MyRankMgr.m_fDelayTime to 3.0 before checking
                // IsReqSendData. The delay is written even on clicks where no request is sent.
                if (FCGUIExtendStatic.Button(m_RectMyBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_23)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    SingleTon.MyChar.m_MyRankMgr.m_fDelayTime = 3.0f;

                    if (SingleTon.MyChar.m_MyRankMgr.IsReqSendData())
                    {

                        // When the request goes out, the page resets to 1 and m_flagMyRanking
                        // becomes true. This hides the arrows and makes each row show the server's
                        // m_dwRank. The first-page button is the only way back in this file.
                        m_nRankingPage = 1;
                        SingleTon.MyChar.SendCS_MY_RANKLIST_REQ();
                        m_flagMyRanking = true;
                    }
                }
                break;

            // Fame mode repeats the ranking layout with four differences. Its score is m_wFame, it
            // adds an online-status column, and it uses m_nFameCount, m_nFamePage, m_flagMyFame,
            // m_Top100HonorMgr and m_MyHonorMgr.
            case UIHonorMode.FAME:
                ScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectScroll, ScrollPos, m_RectScrollView);
                m_nVisibleListCnt = (int)(ScrollPos.y / GlobalData.CalScreenHeight(67));
                m_nStartList = m_nVisibleListCnt;
                if (m_nStartList < 0) m_nStartList = 0;
                m_nEndList = m_nVisibleListCnt + 5;
                if (m_nEndList > m_pList.Count) m_nEndList = m_pList.Count;

                // A fame count of zero or below shows the UICommunity_24 empty message and skips
                // the rows.
                if (m_nFameCount <= 0)
                    GUI.Label(m_RectEmptyMessage, StringData.GetStringData(StringData.UICommunity_24), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                else
                {
                    OnViewEmptyList(m_pList);
                    // The same five-row window as the ranking mode is drawn from m_pList.
                    for (int i = m_nStartList; i < m_nEndList; i++)
                    {
                        UserInfo pUserInfo = (UserInfo)m_pList[i];
                        if (pUserInfo.m_dwAccountID == SingleTon.MyChar.m_dwObjectID)
                        {
                            GUI.Label(pUserInfo.m_RectAddBtn, "-", GlobalData.GetGUIStyle(eGUIStyle.Text1));
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectCheck, m_TexCheck);
                        }
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectList, m_AlphaStyle.normal);

                        Rect pRectListBtn = pUserInfo.m_RectList;
                        pRectListBtn.width = GlobalData.CalScreenWidth(509);
                        // Selecting a row works as in ranking mode. Every click sets
                        // m_pCurUserInfo, and OnSendMessage(2) is called only for other players.
                        if (FCGUIExtendStatic.Button(pRectListBtn, m_AlphaStyle))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                            m_pCurUserInfo = pUserInfo;
                            if (m_pCurUserInfo.m_dwAccountID != SingleTon.MyChar.m_dwObjectID)
                            {
                                m_szRcvName = pUserInfo.m_szName;
                                OnSendMessage(2);
                            }
                        }

                        // The rank is computed as in ranking mode but uses m_nFamePage. For
                        // example, row index 0 on page 2 shows 11. When m_flagMyFame is set,
                        // m_dwRank is shown instead.
                        uint nrank = (uint)pUserInfo.m_dwRank;
                        if (!m_flagMyFame)
                            nrank = (uint)(i + 1) + 10u * (m_nFamePage - 1u);
                        GUI.Label(pUserInfo.m_RectRank, nrank.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv1, m_TexDivide);
                        GUI.Label(pUserInfo.m_RectLevel, pUserInfo.m_wLevel + "Lv", GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv2, m_TexDivide);
                        GlobalData.g_AchievementTemplateMgr.OnDrawTitle(pUserInfo.m_wTitleID, pUserInfo.m_RectAchievement, TextAnchor.MiddleLeft);
                        GUI.Label(pUserInfo.m_RectName, pUserInfo.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv3, m_TexDivide);
                        // The fame board's score column is m_wFame.
                        GUI.Label(pUserInfo.m_RectValue, pUserInfo.m_wFame.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv4, m_TexDivide);
                        // A connection status of exactly 0 draws the offline texture. Any other
                        // value draws the online texture.
                        if (pUserInfo.m_bconnectStatus == 0)
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectStatus, m_TexOffline);
                        else
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectStatus, m_TexOnline);
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv5, m_TexDivide);

                        // The three-way action column is the same as in ranking mode: the local
                        // character, neither friend nor hostile, friend, or hostile. Here the
                        // neither-friend-nor-hostile test is done once.
                        if (pUserInfo.m_dwAccountID == SingleTon.MyChar.m_dwObjectID)
                        {
                            GUI.Label(pUserInfo.m_RectAddBtn, "-", GlobalData.GetGUIStyle(eGUIStyle.Text1));
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectCheck, m_TexCheck);
                        }
                        else if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) == null &&
                            SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) == null)
                        {
                            // Visit sends VisitFakeFriendReq with the row's account ID.
                            if (FCGUIExtendStatic.Button(pUserInfo.m_RectBtnVisit, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_1)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                                SingleTon.MyChar.VisitFakeFriendReq(pUserInfo.m_dwAccountID);
                            }

                            // Add Friend checks the friend and hostile managers again when
                            // clicked. It shows the matching popup, or sends the friend request
                            // with the UICommunity_9 text.
                            if (FCGUIExtendStatic.Button(pUserInfo.m_RectBtnAddFriend, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_21)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                                if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) != null)
                                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_7));
                                else if (SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) != null)
                                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_8));
                                else
                                    SingleTon.MyChar.OnSendRequestFriend(pUserInfo.m_dwAccountID, pUserInfo.m_szName, StringData.GetStringData(StringData.UICommunity_9));
                            }
                        }
                        else if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) != null)
                            GUI.Label(pUserInfo.m_RectAddBtn, StringData.GetStringData(StringData.UICommunity_10), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        else if (SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) != null)
                            GUI.Label(pUserInfo.m_RectAddBtn, StringData.GetStringData(StringData.UICommunity_11), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    }
                }
                // Closes the fame scroll view so the paging controls below stay fixed on screen.
                FCGUIExtendStatic.EndScrollView();

                // Resets to page 1 of the fame top 100 and sends the request without a gate check.
                // It also clears m_flagMyFame so the arrows and computed ranks come back.
                if (FCGUIExtendStatic.Button(m_RectFirstBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_22)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nFamePage = 1;
                    SingleTon.MyChar.SendCS_IF_HONORLIST_REQ(m_nFamePage);
                    m_flagMyFame = false;
                    m_nFameCount = m_nFameCount - 1;
                }
                // The fame arrows and page counter are shown only while the player's own fame is
                // not on screen.
                if (!m_flagMyFame)
                {
                    if (FCGUIExtendStatic.Button(m_RectLeftArrow, m_LeftArrowStyle))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        // The left arrow is gated by m_Top100HonorMgr.IsReqSendData. When it
                        // returns false the page does not change.
                        if (SingleTon.MyChar.m_Top100HonorMgr.IsReqSendData())
                        {
                            m_nFamePage--;
                            if (m_nFamePage < 1) m_nFamePage = 1;
                            SingleTon.MyChar.SendCS_IF_HONORLIST_REQ(m_nFamePage);
                        }
                    }
                    // Shows the current fame page over the fixed total of 100.
                    GUI.Label(m_RectPageNumber, m_nFamePage + "/100", GlobalData.GetGUIStyle(eGUIStyle.Text46));
                    if (FCGUIExtendStatic.Button(m_RectRightArrow, m_RightArrowStyle))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        // The right arrow uses the same gate. The page is clamped at 100, and a
                        // request is still sent at the cap.
                        if (SingleTon.MyChar.m_Top100HonorMgr.IsReqSendData())
                        {
                            m_nFamePage++;
                            if (m_nFamePage > 100) m_nFamePage = 100;
                            SingleTon.MyChar.SendCS_IF_HONORLIST_REQ(m_nFamePage);
                        }
                    }
                }
                // The "my fame" button sets m_MyHonorMgr.m_fDelayTime to 3.0 before its gate
                // check, whether or not the request is then sent.
                if (FCGUIExtendStatic.Button(m_RectMyBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_25)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    SingleTon.MyChar.m_MyHonorMgr.m_fDelayTime = 3.0f;

                    // When the gate allows it, the page resets to 1, the player's own fame list is
                    // requested, and m_flagMyFame switches the rows to server-sent ranks.
                    if (SingleTon.MyChar.m_MyHonorMgr.IsReqSendData())
                    {
                        m_nFamePage = 1;
                        SingleTon.MyChar.SendCS_MY_HONORLIST_REQ();
                        m_flagMyFame = true;
                    }
                }
                break;

            // Notoriety mode uses m_wNotorious as its score and the m_nNotoriousCount,
            // m_nNotoriousPage, m_flagMyNotorious and Top100/My notorious managers. Its action is
            // one UICommunity_27 button at m_RectAddBtn instead of Visit and Add Friend.
            case UIHonorMode.NOTORIOUS:
                ScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectScroll, ScrollPos, m_RectScrollView);
                m_nVisibleListCnt = (int)(ScrollPos.y / GlobalData.CalScreenHeight(67));
                m_nStartList = m_nVisibleListCnt;
                if (m_nStartList < 0) m_nStartList = 0;
                m_nEndList = m_nVisibleListCnt + 5;
                if (m_nEndList > m_pList.Count) m_nEndList = m_pList.Count;
                // A notoriety count of zero or below shows the UICommunity_26 empty message and
                // skips the rows.
                if (m_nNotoriousCount <= 0)
                    GUI.Label(m_RectEmptyMessage, StringData.GetStringData(StringData.UICommunity_26), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                else
                {
                    OnViewEmptyList(m_pList);
                    for (int i = m_nStartList; i < m_nEndList; i++)
                    {
                        UserInfo pUserInfo = (UserInfo)m_pList[i];

                        // In this mode the action column is drawn before the row background and
                        // the row-wide button, so the clickable action is set up first in each
                        // row.
                        if (pUserInfo.m_dwAccountID == SingleTon.MyChar.m_dwObjectID)
                        {
                            GUI.Label(pUserInfo.m_RectAddBtn, "-", GlobalData.GetGUIStyle(eGUIStyle.Text1));
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectCheck, m_TexCheck);
                        }
                        else if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) == null &&
                            SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) == null)
                        {

                            // The action button is offered only to players who are neither friends
                            // nor hostile. Its click checks both managers again and calls
                            // OnSendMakeHostile with 0 and the row's name.
                            if (FCGUIExtendStatic.Button(pUserInfo.m_RectAddBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_27)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                                if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) != null)
                                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_7));
                                else if (SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) != null)
                                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_8));

                                SingleTon.MyChar.OnSendMakeHostile(0, pUserInfo.m_szName);
                            }
                        }

                        // The background and the narrowed row button come after the action, using
                        // the same 509-wide copy of the row rect as in the other modes.
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectList, m_AlphaStyle.normal);

                        Rect pRectListBtn = pUserInfo.m_RectList;
                        pRectListBtn.width = GlobalData.CalScreenWidth(509);
                        // Clicking a row selects it. For other players it also stores the name and
                        // calls OnSendMessage(2).
                        if (FCGUIExtendStatic.Button(pRectListBtn, m_AlphaStyle))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                            m_pCurUserInfo = pUserInfo;
                            if (m_pCurUserInfo.m_dwAccountID != SingleTon.MyChar.m_dwObjectID)
                            {
                                m_szRcvName = pUserInfo.m_szName;
                                OnSendMessage(2);
                            }
                        }

                        // The rank uses m_nNotoriousPage. For example, row index 9 on page 1 shows
                        // 10. When m_flagMyNotorious is set, m_dwRank is shown instead.
                        uint nrank = (uint)pUserInfo.m_dwRank;
                        if (!m_flagMyNotorious)
                            nrank = (uint)(i + 1) + 10u * (m_nNotoriousPage - 1u);
                        GUI.Label(pUserInfo.m_RectRank, nrank.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv1, m_TexDivide);
                        GUI.Label(pUserInfo.m_RectLevel, pUserInfo.m_wLevel + "Lv", GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv2, m_TexDivide);
                        GlobalData.g_AchievementTemplateMgr.OnDrawTitle(pUserInfo.m_wTitleID, pUserInfo.m_RectAchievement, TextAnchor.MiddleLeft);
                        GUI.Label(pUserInfo.m_RectName, pUserInfo.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv3, m_TexDivide);
                        // The notoriety board's score column is m_wNotorious.
                        GUI.Label(pUserInfo.m_RectValue, pUserInfo.m_wNotorious.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv4, m_TexDivide);
                        // As in fame mode, 0 means offline and any other status value means
                        // online.
                        if (pUserInfo.m_bconnectStatus == 0)
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectStatus, m_TexOffline);
                        else
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectStatus, m_TexOnline);
                        FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectDiv5, m_TexDivide);

                        // The action column is drawn a second time for the same row with the same
                        // conditions. The friend and hostile labels are drawn only here.
                        if (pUserInfo.m_dwAccountID == SingleTon.MyChar.m_dwObjectID)
                        {
                            GUI.Label(pUserInfo.m_RectAddBtn, "-", GlobalData.GetGUIStyle(eGUIStyle.Text1));
                            FCGUIExtendStatic.DrawTexture(pUserInfo.m_RectCheck, m_TexCheck);
                        }
                        else if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) == null &&
                            SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) == null)
                        {
                            FCGUIExtendStatic.Button(pUserInfo.m_RectAddBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_27));
                        }
                        else if (SingleTon.MyChar.m_FriendMgr.GetFriend(pUserInfo.m_dwAccountID) != null)
                            GUI.Label(pUserInfo.m_RectAddBtn, StringData.GetStringData(StringData.UICommunity_10), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        else if (SingleTon.MyChar.m_HostileMgr.GetHostile(pUserInfo.m_dwAccountID) != null)
                            GUI.Label(pUserInfo.m_RectAddBtn, StringData.GetStringData(StringData.UICommunity_11), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    }
                }
                // Closes the notoriety scroll view before the fixed paging controls.
                FCGUIExtendStatic.EndScrollView();

                // Unlike the other two modes, the first-page button is gated here.
                // m_nNotoriousPage is set to 1 on every click, but the request is sent and
                // m_flagMyNotorious is cleared only when m_Top100NotoriousMgr.IsReqSendData
                // returns true.
                if (FCGUIExtendStatic.Button(m_RectFirstBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_22)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nNotoriousPage = 1;
                    if (SingleTon.MyChar.m_Top100NotoriousMgr.IsReqSendData())
                    {
                        SingleTon.MyChar.SendCS_IF_NOTORIOUSLIST_REQ(m_nNotoriousPage);
                        m_flagMyNotorious = false;
                        m_nNotoriousCount = m_nNotoriousCount - 1;
                    }
                }
                // The notoriety arrows are hidden while the player's own notoriety is shown.
                if (!m_flagMyNotorious)
                {
                    if (FCGUIExtendStatic.Button(m_RectLeftArrow, m_LeftArrowStyle))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        // The left arrow is gated by the notoriety top-100 manager. The page is
                        // clamped at 1, and page 1 is requested again when already there.
                        if (SingleTon.MyChar.m_Top100NotoriousMgr.IsReqSendData())
                        {
                            m_nNotoriousPage--;
                            if (m_nNotoriousPage < 1) m_nNotoriousPage = 1;
                            SingleTon.MyChar.SendCS_IF_NOTORIOUSLIST_REQ(m_nNotoriousPage);
                        }
                    }
                    // Shows the current notoriety page over the fixed total of 100.
                    GUI.Label(m_RectPageNumber, m_nNotoriousPage + "/100", GlobalData.GetGUIStyle(eGUIStyle.Text46));
                    if (FCGUIExtendStatic.Button(m_RectRightArrow, m_RightArrowStyle))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        // The right arrow is gated the same way. The page is clamped at 100 before
                        // the request.
                        if (SingleTon.MyChar.m_Top100NotoriousMgr.IsReqSendData())
                        {
                            m_nNotoriousPage++;
                            if (m_nNotoriousPage > 100) m_nNotoriousPage = 100;
                            SingleTon.MyChar.SendCS_IF_NOTORIOUSLIST_REQ(m_nNotoriousPage);
                        }
                    }

                }
                // The "my notoriety" button sets m_MyNotoriousMgr.m_fDelayTime to 3.0 before
                // checking whether a request may be sent.
                if (FCGUIExtendStatic.Button(m_RectMyBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_28)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    SingleTon.MyChar.m_MyNotoriousMgr.m_fDelayTime = 3.0f;

                    // When the gate passes, the page resets to 1, the player's own list is
                    // requested, and m_flagMyNotorious switches the rows to the server's m_dwRank
                    // and hides the arrows.
                    if (SingleTon.MyChar.m_MyNotoriousMgr.IsReqSendData())
                    {
                        m_nNotoriousPage = 1;
                        SingleTon.MyChar.SendCS_MY_NOTORIOUSLIST_REQ();
                        m_flagMyNotorious = true;
                    }
                }
                break;
        }
    }
}
