/*
 * Draws the community screen's popups with Unity's immediate-mode GUI: a hostile player's detail
 * card, a second popup, and a popup that posts a bounty on a hostile. The second popup composes a
 * message, confirms a wanted message, or builds a post with money and item attachments. Each view
 * method runs on every GUI pass and reads and writes UICommunity fields such as m_pCurHostile, the
 * input strings and the slot lists. Each view ends by setting m_nPopupStatus1, m_nPopupStatus2 or
 * m_nPopupStatus3 to 2. The first popup's third button fills in the rectangles, title and cleared
 * message that the second popup later reads. OK paths hand off to OnSendBottonClick or send
 * requests through SingleTon.MyChar, and the update methods at the end react to ranking-list count
 * changes.
 */
using System;
using UnityEngine;

public partial class UICommunity
{
    /// <summary>
    /// Draws the hostile player's card and four action buttons: name, level, title, relationship,
    /// rank, fame, notoriety, the linked brother and any guild. It runs on every GUI pass, so each
    /// button's block runs on the pass where the click is reported.
    /// </summary>
    private void OnViewHostileFirstPopup()
    {
        // The bar width scales m_wClose against a full value of 2000 over 140 reference units. For
        // m_wClose 1000 the width is 0.5 × 140 = 70 units, and CalScreenWidth then converts that
        // to screen size. It is recomputed each pass so the bar follows the current hostile.
        m_RectHostileElderRelBar.width = GlobalData.CalScreenWidth((m_pCurHostile.m_wClose / 2000.0f) * 140);
        // Keeps the same fill ratio as a plain fraction; m_wClose 1000 gives 0.5.
        m_fHostileElderRelBarWidth = m_pCurHostile.m_wClose / 2000.0f;

        FCGUIExtendStatic.DrawTexture(m_RectHostileElderTitle, m_TexHostileElderTitle);
        // The name and level are joined as in "Name[Lv.12]".
        GUI.Label(m_RectHostileElderName, m_pCurHostile.m_szName + "[Lv." + m_pCurHostile.m_wLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text30));
        GlobalData.g_AchievementTemplateMgr.OnDrawTitle(m_pCurHostile.m_pBrotherInfo.m_wTitleID, m_RectHostileElderAchievement, TextAnchor.MiddleLeft);
        GUI.Label(m_RectHostileElderRel, StringData.GetStringData(StringData.UICommunity_48), GlobalData.GetGUIStyle(eGUIStyle.Text30));
        FCGUIExtendStatic.DrawTexture(m_RectHostileElderRelBarBG, m_TexHostileElderRelBarBg);
        // The filled bar is drawn only during Repaint events, while the background and labels are
        // issued on every event.
        if (Event.current.type == EventType.Repaint)
        {
            FCGUIExtendStatic.DrawTexture(m_RectHostileElderRelBar, m_TexHostileElderRelBar);
        }
        // The percentage uses the same 2000 scale as the bar: m_wClose / 20 turns 2000 into 100%
        // and 1000 into 50%.
        GUI.Label(m_RectHostileElderRelText, (m_pCurHostile.m_wClose / 20).ToString() + "%", GlobalData.GetGUIStyle(eGUIStyle.Text30));
        GUI.Label(m_RectHostileElderRanking, StringData.GetStringData(StringData.UICommunity_34), GlobalData.GetGUIStyle(eGUIStyle.Text30));
        GUI.Label(m_RectHostileElderRankingText, m_pCurHostile.m_pElderInfo.m_dwRank.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text30));
        GUI.Label(m_RectHostileElderFame, StringData.GetStringData(StringData.UIBrotherStatus_43), GlobalData.GetGUIStyle(eGUIStyle.Text30));
        GUI.Label(m_RectHostileElderFameText, m_pCurHostile.m_pElderInfo.m_wFame.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text30));
        GUI.Label(m_RectHostileElderNotorious, StringData.GetStringData(StringData.UICommunity_35), GlobalData.GetGUIStyle(eGUIStyle.Text30));
        GUI.Label(m_RectHostileElderNotoriousText, m_pCurHostile.m_pElderInfo.m_wNotorious.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text30));
        
        GUI.Label(m_RectHostileBrotherTitle, StringData.GetStringData(StringData.GlobalData_7), GlobalData.GetGUIStyle(eGUIStyle.Text30));
        GUI.Label(m_RectHostileBrotherName, m_pCurHostile.m_pBrotherInfo.m_szName + "[Lv." + m_pCurHostile.m_pBrotherInfo.m_wLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text30));
        
        // Guild rows are shown only for a non-zero guild ID, with the guild name wrapped in angle
        // brackets.
        if (m_pCurHostile.m_dwGuildID != 0)
        {
            GUI.Label(m_RectHostileElderGuild, StringData.GetStringData(StringData.UICommunity_36), GlobalData.GetGUIStyle(eGUIStyle.Text30));
            GUI.Label(m_RectHostileElderGuildText, "<" + m_pCurHostile.m_szGuildName + ">", GlobalData.GetGUIStyle(eGUIStyle.Text44));
        }
        
        // Sends message type 5 through OnSendMessage.
        if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_45)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            OnSendMessage(5);
        }
        if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn2, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_49)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

            // Any current mission is cleared before the AP check, so it is dropped even when the
            // attack is refused.
            if (m_pCurHostile != null)
            {
                if (SingleTon.MyChar.m_pCurrentMission != null)
                {
                    SingleTon.MyChar.m_pCurrentMission = null;
                }

                // The AP cost comes from the brother's level, not the hostile's own level. When
                // the player's AP is below wAp, a popup shows the required amount and no request
                // is sent.
                ushort wAp = SingleTon.MyChar.OnGetApForRevengeAttack(m_pCurHostile.m_pBrotherInfo.m_wLevel);
                if (SingleTon.MyChar.m_ObjectInfo.m_wAP < wAp)
                {
                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_277, wAp.ToString()));
                }
                else
                {
                    // m_pHostile is assigned first because the request reads the target brother's
                    // object ID through it.
                    SingleTon.MyChar.m_pHostile = m_pCurHostile;
                    SingleTon.MyChar.SendCS_BT_REVENGEATTACK_REQ((byte)COUNTER.eCOUNTER_BATTLE_HOSREVENG, SingleTon.MyChar.m_pHostile.m_pBrotherInfo.m_dwObjectID);
                }

                // Both outcomes set m_nPopupStatus1 to 2, the same value the cancel button sets.
                m_nPopupStatus1 = 2;
            }
        }
        // Prepares the message form that OnViewSecondPopup's general branch draws. Its rectangles
        // are built here from reference coordinates converted by CalScreenWidth and
        // CalScreenHeight, and they stay in fields for later passes.
        if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn3, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_50)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

            m_RectSecondPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(115), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));

            m_RectSecondPopupName = new Rect(GlobalData.CalScreenWidth(256), GlobalData.CalScreenHeight(163), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(30));
            m_RectSecondPopupInputName = new Rect(GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(163), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(30));
            
            // 보낼 메시지.
            m_RectSecondPopupSendMsgTextField = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(195), GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(110));

            // 화해금.
            m_RectSecondPopupReconcileMoney = new Rect(GlobalData.CalScreenWidth(405), GlobalData.CalScreenHeight(163), GlobalData.CalScreenWidth(50), GlobalData.CalScreenHeight(30));
            m_RectSecondPopupReconcileInputMoney = new Rect(GlobalData.CalScreenWidth(445), GlobalData.CalScreenHeight(163), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(30));

            m_RectOKBtn = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
            m_RectCancelBtn = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
            
            // The receiver label and title come from string data, and the message is cleared so an
            // earlier draft does not carry over.
            m_szRecverTypeName = StringData.GetStringData(StringData.UICommunity_4);
            m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_50);

            // m_flagSecondPopup and SetPopupType(2) come after every field the second popup reads
            // has been filled in.
            m_flagSecondPopup = true;
            m_szSendMessage = string.Empty;

            SetPopupType(2);
        }
        if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn4, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

            m_nPopupStatus1 = 2;
        }
    }

    /// <summary>
    /// Picks a view from m_eUIMode and m_bButtonType. Button type 1 in hostile or wanted mode draws
    /// the post and item composer, and type 0 in wall mode draws the wall view. Type 3 in wanted
    /// mode draws a confirmation, and every other combination draws the general name-and-message
    /// form. All of these are drawn inside the m_RectSecondPopupArea group.
    /// </summary>
    private void OnViewSecondPopup()
    {
        // GUI.enabled is forced on so the popup's controls take input even if an earlier draw left
        // the GUI disabled.
        GUI.enabled = true;

        FCGUIExtendStatic.BeginGroup(m_RectSecondPopupArea);
        {
            if ((m_eUIMode == UICommunityMode.HOSTILE || m_eUIMode == UICommunityMode.WANTED) && m_bButtonType == 1)
            {
                OnViewSendPostPopup();
            }
            else if (m_eUIMode == UICommunityMode.WALL && m_bButtonType == 0)
            {
                OnViewSetWall();
            }
            else if (m_eUIMode == UICommunityMode.WANTED && m_bButtonType == 3)
            {
                // The confirmation shows m_pCurFriend's name in a fixed sentence. OK ends the
                // popup and calls OnSendBottonClick with no further checks.
                FCGUIExtendStatic.DrawTexture(m_RectSendMsgPopup, m_TexPopup);
                FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(321), GlobalData.CalScreenHeight(160)), m_TexBlackFrame);
            
                Rect rRectSecondPopupTitle = new Rect(GlobalData.CalScreenWidth(280), GlobalData.CalScreenHeight(115), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
                GUI.Label(rRectSecondPopupTitle, m_szPopupTitle, GlobalData.GetGUIStyle(eGUIStyle.Text40));
            
                GUI.Label(m_RectSecondPopupSendMsgTextField, StringData.GetStringData(StringData.UICommunity_51, m_pCurFriend.m_szName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text1));
            
                if (FCGUIExtendStatic.Button(m_RectOKBtn, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    m_nPopupStatus2 = 2;
                    OnSendBottonClick();
                }

                if (FCGUIExtendStatic.Button(m_RectCancelBtn, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    m_nPopupStatus2 = 2;
                }
            }
            else
            {
                FCGUIExtendStatic.DrawTexture(m_RectSendMsgPopup, m_TexPopup);
                FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(321), GlobalData.CalScreenHeight(160)), m_TexBlackFrame);

                Rect rRectSecondPopupTitle = new Rect(GlobalData.CalScreenWidth(228), GlobalData.CalScreenHeight(110), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(25));
                GUI.Label(rRectSecondPopupTitle, m_szPopupTitle, GlobalData.GetGUIStyle(eGUIStyle.Text1));

                GUI.Label(m_RectSecondPopupName, m_szRecverTypeName, GlobalData.GetGUIStyle(eGUIStyle.Text30));

                // The PC platform uses the default skins and other platforms use the TextField2
                // and TextField3 styles. The receiver name is passed a 15-character limit.
                if (GlobalData.g_SystemInfo.IsPcFlatform())
                {
                    m_szRcvName = GUI.TextField(m_RectSecondPopupInputName, m_szRcvName, 15);
                    m_szSendMessage = GUI.TextArea(m_RectSecondPopupSendMsgTextField, m_szSendMessage);
                }
                else
                {
                    m_szRcvName = GUI.TextField(m_RectSecondPopupInputName, m_szRcvName, 15, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
                    m_szSendMessage = GUI.TextArea(m_RectSecondPopupSendMsgTextField, m_szSendMessage, GlobalData.GetGUIStyle(eGUIStyle.TextField3));
                }

                // The reconciliation money field appears only in hostile mode with button type 2,
                // and it is capped at 15 characters like the name.
                if (m_eUIMode == UICommunityMode.HOSTILE && m_bButtonType == 2)
                {
                    GUI.Label(m_RectSecondPopupReconcileMoney, StringData.GetStringData(StringData.UICommunity_52), GlobalData.GetGUIStyle(eGUIStyle.Text30));

                    if (GlobalData.g_SystemInfo.IsPcFlatform())
                        m_szReconcileMoney = GUI.TextField(m_RectSecondPopupReconcileInputMoney, m_szReconcileMoney, 15);
                    else
                        m_szReconcileMoney = GUI.TextField(m_RectSecondPopupReconcileInputMoney, m_szReconcileMoney, 15, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
                }

                if (FCGUIExtendStatic.Button(m_RectOKBtn, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                    // UNITY에서는 제한된 숫자를 입력해도 초과하여 입력됨
                    if (m_szRcvName.Length > 15)
                    {
                        // Each early return closes the group first so BeginGroup and EndGroup stay
                        // paired. Returning without EndGroup would leave the group open for the
                        // rest of the GUI pass.
                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_54));
                        FCGUIExtendStatic.EndGroup();
                        return;
                    }

                    // Wall messages with button type 2 allow 35 characters; other wall types and
                    // all other modes allow 100. A 36-character wall type-2 message shows
                    // UICommunity_55 and nothing is sent.
                    if (m_eUIMode == UICommunityMode.WALL)
                    {
                        switch (m_bButtonType)
                        {
                            case 2:
                            {
                                if (m_szSendMessage.Length > 35)
                                {
                                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_55));
                                    FCGUIExtendStatic.EndGroup();
                                    return;
                                }
                            }
                            break;

                            default:
                            {
                                if (m_szSendMessage.Length > 100)
                                {
                                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_56));
                                    FCGUIExtendStatic.EndGroup();
                                    return;
                                }
                            }
                            break;
                        }
                    }
                    else
                    {
                        if (m_szSendMessage.Length > 100)
                        {
                            SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_56));
                            FCGUIExtendStatic.EndGroup();
                            return;
                        }
                    }

                    // Newlines from the text area become single spaces before sending, so
                    // "hi\nthere" becomes "hi there". The swap is one-for-one, so the length
                    // checked above does not change.
                    m_szSendMessage = m_szSendMessage.Replace("\n", " ");

                    // The popup state is set in the same pass that triggers the send.
                    m_nPopupStatus2 = 2;
                    OnSendBottonClick();
                }

                if (FCGUIExtendStatic.Button(m_RectCancelBtn, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    m_nPopupStatus2 = 2;
                }
            }
        }
        FCGUIExtendStatic.EndGroup();
    }

    /// <summary>
    /// Draws the post composer in two panels. The left panel holds the fixed receiver name, a money
    /// field, the attachment slots and a message area. The right panel lists m_pPostItemList as a
    /// scrollable list of buttons. Clicking a postable item adds it to m_pSlotItem and its row
    /// rectangle to m_pRectCursor, and the two lists are kept at matching indexes.
    /// </summary>
    private void OnViewSendPostPopup()
    {
        FCGUIExtendStatic.DrawTexture(m_RectSecondPopup, m_TexPopup);
        FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(155), GlobalData.CalScreenHeight(75), GlobalData.CalScreenWidth(301), GlobalData.CalScreenHeight(300)), m_TexBlackFrame);

        Rect rRectSecondPopupTitle = new Rect(GlobalData.CalScreenWidth(195), GlobalData.CalScreenHeight(30), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        GUI.Label(rRectSecondPopupTitle, m_szPopupTitle, GlobalData.GetGUIStyle(eGUIStyle.Text40));

        Rect rRectItemPopupTextField = new Rect(GlobalData.CalScreenWidth(246), GlobalData.CalScreenHeight(75), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(30));
        GUI.Label(rRectItemPopupTextField, StringData.GetStringData(StringData.UICommunity_57), GlobalData.GetGUIStyle(eGUIStyle.Text18));

        // The receiver name is drawn as a label here, so it cannot be edited in this popup.
        GUI.Label(m_RectSecondPopupInputName, m_szRcvName, GlobalData.GetGUIStyle(eGUIStyle.TextField2));

        GUI.Label(m_RectItemPopupMoneyText, StringData.GetStringData(StringData.UICommunity_58), GlobalData.GetGUIStyle(eGUIStyle.Text31));
        if (GlobalData.g_SystemInfo.IsPcFlatform())
        {
            m_szItempopupMoney = GUI.TextField(m_RectItemPopupInputMoney, m_szItempopupMoney);
        }
        else
        {
            m_szItempopupMoney = GUI.TextField(m_RectItemPopupInputMoney, m_szItempopupMoney, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
        }

        // Empty slot backgrounds are drawn for every slot rectangle, and filled slots are drawn
        // over them at the end of the method.
        for (int i = 0; i < m_RectItemPopupSlot.Length; ++i)
        {
            FCGUIExtendStatic.DrawTexture(m_RectItemPopupSlot[i], m_TexEmptySlot);
        }

        GUI.Label(m_RectItemPopupMessageText, StringData.GetStringData(StringData.UICommunity_45), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        if (GlobalData.g_SystemInfo.IsPcFlatform())
            m_szSendMessage = GUI.TextArea(m_RectSecondPopupSendMsgTextField, m_szSendMessage);
        else
            m_szSendMessage = GUI.TextArea(m_RectSecondPopupSendMsgTextField, m_szSendMessage, GlobalData.GetGUIStyle(eGUIStyle.TextField3));
        
        if (FCGUIExtendStatic.Button(m_RectOKBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_59)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

            // Every character must pass Char.IsNumber. A single failing character marks the whole
            // value invalid, which shows UICommunity_60 and sends nothing.
            bool bIsAllDigit = true;
            for (int i = 0; i < m_szItempopupMoney.Length; ++i)
            {
                if (!Char.IsNumber(m_szItempopupMoney[i]))
                {
                    bIsAllDigit = false;
                }
            }

            // An empty money field passes the digit check because there is nothing to fail, and it
            // is replaced by "0", so a post with no money still sends.
            if (m_szItempopupMoney.Length == 0)
            {
                m_szItempopupMoney = "0";
            }

            if (bIsAllDigit)
            {
                m_nPopupStatus2 = 2;
                OnSendBottonClick();
            }
            else
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_60));
            }
        }

        // Cancel resets the money text to "0" and empties both slot lists, so the next composer
        // starts with no attachments.
        if (FCGUIExtendStatic.Button(m_RectCancelBtn, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_nPopupStatus2 = 2;
            m_szItempopupMoney = "0";

            m_pSlotItem.Clear();
            m_pRectCursor.Clear();
        }


        FCGUIExtendStatic.DrawTexture(m_RectItemPopupFrame, m_TexPopup);
        FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(495), GlobalData.CalScreenHeight(70), GlobalData.CalScreenWidth(202), GlobalData.CalScreenHeight(224)), m_TexBlackFrame);

        Rect rRectItempopupTitle = new Rect(GlobalData.CalScreenWidth(470), GlobalData.CalScreenHeight(35), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        GUI.Label(rRectItempopupTitle, StringData.GetStringData(StringData.UICommunity_61), GlobalData.GetGUIStyle(eGUIStyle.Text40));
        
        

        // The item list is virtualized: only rows with an index in the range from m_nStartList up
        // to (but not including) m_nEndList are processed and drawn.
        m_ItemPopupScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectItemPopupScroll, m_ItemPopupScrollPos, m_RectItemPopupScrollView);
        // The slot button style is rebuilt each pass, and its normal texture is replaced per slot
        // when the slots are drawn.
        m_ItemPopupStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, null, null, null);

        // The first visible row is the scroll offset divided by a 45-unit row height. At scale 1
        // with y = 135, rows 3 to 8 are handled: the end is 3 + 6, clamped to the list count. A
        // negative offset is clamped to row 0.
        m_nVisibleListCnt = (int)(m_ItemPopupScrollPos.y / GlobalData.CalScreenHeight(45));
        m_nStartList = m_nVisibleListCnt;
        if (m_nStartList < 0)
        {
            m_nStartList = 0;
        }

        m_nEndList = m_nVisibleListCnt + 6 ;
        if (m_nEndList > m_pPostItemList.Count)
        {
            m_nEndList = m_pPostItemList.Count;
        }

        for (int i = m_nStartList; i < m_nEndList; ++i)
        {
            Item pItem = (Item)m_pPostItemList[i];
            ItemTemplate pItemTemplate = pItem.m_pItemTemplate;

            // Rows are handled in two passes. This loop processes clicks, the highlights are drawn
            // next, and the second loop draws icons and text on top of them.
            if (FCGUIExtendStatic.Button(pItem.m_RectItemPopupList, m_LongButtonStyle, null))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                m_pCurItem = pItem;

                bool bCheckSlotFlag = false;
                // Only templates with m_bCanPost equal to 1 can be attached. With no slot item the
                // click always adds it, and with exactly one it adds only if its m_dwID differs.
                // With two held, the click just selects the item for the detail panel. So at most
                // two items are attached and one ID cannot fill both slots.
                if(pItemTemplate.m_bCanPost == 1)
                {
                    if (m_pSlotItem.Count > 0 && m_pSlotItem.Count < 2)
                    {
                        for (int j = 0; j < m_pSlotItem.Count; ++j)
                        {
                            if (m_pSlotItem[j].m_dwID == m_pCurItem.m_dwID)
                            {
                                bCheckSlotFlag = false;
                            }
                            else
                            {
                                bCheckSlotFlag = true;
                            }
                        }
                        
                        if (bCheckSlotFlag)
                        {
                            m_pRectCursor.Add(pItem.m_RectItemPopupList);
                            m_pSlotItem.Add(m_pCurItem);
                        }
                    }
                    else if (m_pSlotItem.Count <= 0)
                    {
                        m_pRectCursor.Add(pItem.m_RectItemPopupList);
                        m_pSlotItem.Add(m_pCurItem);
                    }
                }
            }
        }

        // Highlights every selected row with the long button's hover texture, using the rectangle
        // stored when the row was picked.
        for (int i = 0; i < m_pRectCursor.Count; ++i)
        {
            FCGUIExtendStatic.DrawTexture(m_pRectCursor[i], m_LongButtonStyle.hover);
        }
        
        for (int i = m_nStartList; i < m_nEndList; ++i)
        {
            ushort wItemAmount;
            Item pItem = (Item)m_pPostItemList[i];
            ItemTemplate pItemTemplate = pItem.m_pItemTemplate;

            // 아이콘이 로드되지 않았으면 여기서 로드
            if (pItemTemplate.m_sptIconTexture == null)
            {
                pItemTemplate.OnIconLoad(pItemTemplate.m_szIconName);
            }

            FCGUIExtendStatic.DrawTexture(pItem.m_RectItemPopupIcon, pItemTemplate.m_sptIconTexture);
            // Items that cannot be posted get the m_pNotUseItem overlay over their icon.
            if(pItemTemplate.m_bCanPost != 1)
            {
                FCGUIExtendStatic.DrawTexture(pItem.m_RectItemPopupIcon, m_pNotUseItem);
            }
            
            GUI.Label(pItem.m_RectItemPopupLevel, "Lv." + pItemTemplate.m_wLevel.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text10));
            wItemAmount = pItem.m_wAmount;
            // An amount of 0 is shown as 1.
            if (wItemAmount == 0) { wItemAmount = 1; }
            GUI.Label(pItem.m_RectItemAmount, wItemAmount.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text16));
            if (pItem.m_nEnhanceGrade > 0)
            {
                GUI.Label(pItem.m_RectItemPopupEnhanceGrade, "+" + pItem.m_nEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text36));
            }
            GUI.Label(pItem.m_RectItemPopupName, pItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text10));

            // The selection cursor is drawn at m_pCurItem's icon rectangle, whichever row is being
            // drawn.
            if (m_pCurItem != null)
            {
                FCGUIExtendStatic.DrawTexture(m_pCurItem.m_RectItemPopupIcon, m_TexItemSlotCursor);
            }
        }
        FCGUIExtendStatic.EndScrollView();

        // The detail panel appears only after an item has been clicked and at least one slot is
        // filled. The first byte of m_bData picks the name style: green, blue and purple grades
        // have their own styles, and any other value uses Text20. A null m_bData leaves a default
        // GUIStyle.
        if (m_pCurItem != null && m_pSlotItem.Count > 0)
        {
            GUIStyle itemStyle = new GUIStyle();
            if (m_pCurItem.m_bData != null)
            {
                if (m_pCurItem.m_bData[0] == (byte)eItemGrade.eItemGrade_Green)
                {
                    itemStyle = GlobalData.GetGUIStyle(eGUIStyle.Text21);
                }
                else if (m_pCurItem.m_bData[0] == (byte)eItemGrade.eItemGrade_Blue)
                {
                    itemStyle = GlobalData.GetGUIStyle(eGUIStyle.Text4);
                }
                else if (m_pCurItem.m_bData[0] == (byte)eItemGrade.eItemGrade_Purple)
                {
                    itemStyle = GlobalData.GetGUIStyle(eGUIStyle.Text42);
                }
                else
                {
                    itemStyle = GlobalData.GetGUIStyle(eGUIStyle.Text20);
                }
            }

            // Enhanced items read like "Sword+3[Lv.20]", and others read like "Sword  [Lv.20]"
            // with two spaces.
            if (m_pCurItem.m_nEnhanceGrade > 0)
            {
                GUI.Label(m_RectItemName, m_pCurItem.m_szName + "+" + m_pCurItem.m_nEnhanceGrade + "[Lv." + m_pCurItem.m_pItemTemplate.m_wLevel + "]", itemStyle);
            }
            else
            {
                GUI.Label(m_RectItemName, m_pCurItem.m_szName + "  [Lv." + m_pCurItem.m_pItemTemplate.m_wLevel + "]", itemStyle);
            }

            GUI.Label(m_RectItemClass, m_pCurItem.m_pItemTemplate.m_szClassString, m_pCurItem.m_pItemTemplate.m_ClassStyle);

            GUI.Label(m_RectItemStat1, m_pCurItem.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
            GUI.Label(m_RectItemStat2, m_pCurItem.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text32));
        }
        
        // Each filled slot is a button showing its item's icon. Clicking it removes the item and
        // the highlight rectangle at the same index, keeping the two lists aligned.
        for(int i = 0; i < m_pSlotItem.Count; ++i)
        {
            m_ItemPopupStyle.normal = m_pSlotItem[i].m_pItemTemplate.m_sptIconTexture;
            if(FCGUIExtendStatic.Button(m_RectItemPopupSlot[i], m_ItemPopupStyle, null))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                m_pSlotItem.RemoveAt(i);
                m_pRectCursor.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Draws the bounty popup for m_pCurHostile: the amount typed into m_szWantedMoney is checked
    /// and then sent with SendCS_IF_MAKEWANTED_REQ.
    /// </summary>
    private void OnViewWantedPopup()
    {
        GUI.enabled = true;
        
        FCGUIExtendStatic.BeginGroup(m_RectWantedPopupArea);
        {
            FCGUIExtendStatic.DrawTexture(m_RectSendMsgPopup, m_TexPopup);
            FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(321), GlobalData.CalScreenHeight(160)), m_TexBlackFrame);
        
            Rect rRectSecondPopupTitle = new Rect(GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(115), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
            GUI.Label(rRectSecondPopupTitle, StringData.GetStringData(StringData.UICommunity_62), GlobalData.GetGUIStyle(eGUIStyle.Text40));
        
            GUI.Label(m_RectWantedName, StringData.GetStringData(StringData.UICommunity_63, m_pCurHostile.m_szName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text1));
        
            GUI.Label(m_RectWnatedMoneyText, StringData.GetStringData(StringData.UICommunity_64), GlobalData.GetGUIStyle(eGUIStyle.Text1));
            if(GlobalData.g_SystemInfo.IsPcFlatform())
                m_szWantedMoney = GUI.TextField(m_RectWantedMoney, m_szWantedMoney);
            else
                m_szWantedMoney = GUI.TextField(m_RectWantedMoney, m_szWantedMoney, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
        
            if (FCGUIExtendStatic.Button(m_RectWantedOKBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_65)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                // The status is set before any check, so the popup ends on every OK click,
                // including ones that only show an error.
                m_nPopupStatus3 = 2;
                // An empty field shows UICommunity_66 without attempting a conversion.
                if (m_szWantedMoney.Length == 0)
                {
                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_66));
                }
                else
                {
                    try
                    {
                        // Convert.ToUInt32 throws FormatException for non-numeric text and
                        // OverflowException for out-of-range values, and both are caught here. A
                        // value of 0 sends nothing and shows no message.
                        uint dwWantedMoneyAmount = System.Convert.ToUInt32(m_szWantedMoney);
                        if (dwWantedMoneyAmount > 0)
                        {
                            // The amount must not exceed the player's m_biMoney, and the target
                            // must not be the player's own object. Each failure shows its own
                            // message and sends nothing; with 500 money, an amount of 600 shows
                            // UICommunity_67.
                            if (dwWantedMoneyAmount > SingleTon.MyChar.m_ObjectInfo.m_biMoney)
                            {
                                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_67));
                            }
                            else if (m_pCurHostile.m_dwObjectID == SingleTon.MyChar.m_dwObjectID)
                            {
                                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_104));
                            }
                            else
                            {
                                SingleTon.MyChar.SendCS_IF_MAKEWANTED_REQ(m_pCurHostile.m_dwObjectID, dwWantedMoneyAmount);
                            }
                        }
                    }
                    catch (System.FormatException)
                    {
                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_68));
                    }
                    catch (System.OverflowException)
                    {
                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_68));
                    }
                }
            }
        
            if (FCGUIExtendStatic.Button(m_RectWantedCancelBtn, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                m_nPopupStatus3 = 2;
            }
        }
        FCGUIExtendStatic.EndGroup();
    }

    #region ※ 순위별 정보를 보여줄 때 count 수 바뀌면 스크롤이 다시 셋팅되도록

    /// <summary>
    /// Each of the five update methods clears m_flagSetAchievementOnce and passes its own counter
    /// by reference to OnCheckChangeCount. All of them pass the shared m_RectScroll and
    /// m_RectScrollView, so the lists use one scroll area and differ only in which counter is
    /// compared.
    /// </summary>
    public void OnUpdateSearchlist()
    {
        m_flagSetAchievementOnce = false;
        OnCheckChangeCount(ref m_nSearchCount, m_RectScroll, ref m_RectScrollView);
    }
    public void OnUpdateRecommendList()
    {
        m_flagSetAchievementOnce = false;
        OnCheckChangeCount(ref m_nRecommendCount, m_RectScroll, ref m_RectScrollView);
    }
    public void OnUpdateFameList()
    {
        m_flagSetAchievementOnce = false;
        OnCheckChangeCount(ref m_nFameCount, m_RectScroll, ref m_RectScrollView);
    }
    public void OnUpdateNotoriousList()
    {
        m_flagSetAchievementOnce = false;
        OnCheckChangeCount(ref m_nNotoriousCount, m_RectScroll, ref m_RectScrollView);
    }
    public void OnUpdateRankList()
    {
        m_flagSetAchievementOnce = false;
        OnCheckChangeCount(ref m_nRankingCount, m_RectScroll, ref m_RectScrollView);
    }
    #endregion

}
