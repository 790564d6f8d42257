/*
 * Draws the brother screen's action popups with Unity's immediate-mode GUI, so these methods only
 * work when called during an OnGUI pass and redraw every frame. OnViewActionPopup picks which
 * buttons to show from the brother's HP and four check flags on SingleTon.MyChar. A click stores a
 * confirmation text in m_szAction2Text and a code in m_nActionType, then raises m_flagAction2Popup
 * or m_flagLevelUpItemPopup. OnViewAction2Popup later reads m_nActionType on confirm to send the
 * matching request. Each popup reports being done by setting its own status field to 2:
 * m_nPopupStatus2 for the first popup and m_nPopupStatus3 for the second.
 */
using UnityEngine;

public partial class UIBrotherDisplay
{
    /// <summary>
    /// Shows the first-level action menu inside m_RectActionPopupArea. It never sends a request
    /// itself; it only stages a choice for OnViewAction2Popup or the level-up item popup. The
    /// Cancel button at the end is drawn in every case.
    /// </summary>
    void OnViewActionPopup()
    {
        // In Unity a lower GUI.depth is drawn above higher ones, so -1000 keeps this popup on top
        // of other OnGUI windows.
        GUI.depth = -1000;
        // Clears the shared global flag while re-enabling GUI for this pass, so the popup's own
        // buttons stay clickable.
        GlobalData.g_flagGUIEnabled = false;
        GUI.enabled = true;

        // All rectangles up to EndGroup are relative to the group's top-left corner. BeginGroup
        // and EndGroup must stay paired or later GUI calls are offset.
        GUI.BeginGroup(m_RectActionPopupArea);
        GUI.DrawTexture(m_RectActionPopup, m_TexPopup);
        // A brother at zero HP skips the flag checks and gets only the heal offer.
        // m_flagNotifyMark is not consulted in this branch.
        if (SingleTon.Brother.m_BrotherInfo.m_wHp == 0)
        {
            if (GUI.Button(m_RectActionPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_13), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                // Status 2 marks this menu as finished. The same pattern appears on every button
                // below.
                m_nPopupStatus2 = 2;
                m_nPopupStatus2 = 2;
                // The displayed cost is the missing HP, one gold per point. For example, HpMax 500
                // and Hp 0 give 500, which CalGoldComma formats for the text.
                ushort wGold = (ushort)(SingleTon.Brother.m_BrotherInfo.m_wHpMax - SingleTon.Brother.m_BrotherInfo.m_wHp);
                // A level-1 brother is shown a cost of 0 whatever his missing HP is.
                if (SingleTon.Brother.m_BrotherInfo.m_wLevel == 1)
                    wGold = 0;                
                m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_14, GlobalData.CalGoldComma(wGold).ToString());
                // Code 0 tells OnViewAction2Popup to heal the brother.
                m_nActionType = 0;
                m_flagAction2Popup = true;
            }
        }
        else if (SingleTon.Brother.m_BrotherInfo.m_wHp > 0 && m_flagNotifyMark == true)
        {
            // Case: a level-up is pending and neither heal flag is set, so only one button
            // appears. The else-if chain below covers the other combinations. With all four flags
            // false, only Cancel is drawn.
            if ((SingleTon.MyChar.m_flagElderLevelUpCheck == true || SingleTon.MyChar.m_flagBrotherLevelUpCheck == true) &&
                SingleTon.MyChar.m_flagHpCheck == false && SingleTon.MyChar.m_flagBrotherHpCheck == false)
            {
                // If both level-up flags are true, the elder one wins and the brother level-up
                // button is not shown.
                if (SingleTon.MyChar.m_flagElderLevelUpCheck == true)
                {
                    if (GUI.Button(m_RectActionPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_18), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_19);
                        m_nPopupStatus2 = 2;
                        // This path opens the level-up item popup instead of m_flagAction2Popup,
                        // and m_nActionType is left unchanged.
                        m_flagLevelUpItemPopup = true;
                        // At character levels 9 and 15 the item popup lays out two items instead
                        // of three. In that case Btn3 and Item3 are not reassigned and keep
                        // whatever rectangles they held before.
                        if (SingleTon.MyChar.m_ObjectInfo.m_wLevel != 9 && SingleTon.MyChar.m_ObjectInfo.m_wLevel != 15)
                        {
                            // Positions are given in a reference layout and scaled by
                            // CalScreenWidth and CalScreenHeight. Buttons sit at y 325 under
                            // 64-pixel item slots at y 220.
                            m_RectLevelUpItemPopupBtn1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItemPopupBtn2 = new Rect(GlobalData.CalScreenWidth(367), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItemPopupBtn3 = new Rect(GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItem1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                            m_RectLevelUpItem2 = new Rect(GlobalData.CalScreenWidth(368), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                            m_RectLevelUpItem3 = new Rect(GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                        }
                        else
                        {
                            // The two-item layout spreads the slots at x 292 and 449 instead of
                            // 272, 367 or 368, and 469.
                            m_RectLevelUpItemPopupBtn1 = new Rect(GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItemPopupBtn2 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItem1 = new Rect(GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                            m_RectLevelUpItem2 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                        }
                    }
                }
                else if (SingleTon.MyChar.m_flagBrotherLevelUpCheck == true)
                {
                    if (GUI.Button(m_RectActionPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_21);
                        m_nPopupStatus2 = 2;
                        // Code 2 makes OnViewAction2Popup send the level-up gift request.
                        m_nActionType = 2;
                        m_flagAction2Popup = true;
                    }
                }
            }
            else if (SingleTon.MyChar.m_flagElderLevelUpCheck == false && SingleTon.MyChar.m_flagBrotherLevelUpCheck == false &&
                SingleTon.MyChar.m_flagHpCheck == false && SingleTon.MyChar.m_flagBrotherHpCheck == true)
            {
                if (GUI.Button(m_RectActionPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_13), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nPopupStatus2 = 2;
                    ushort wGold = (ushort)(SingleTon.Brother.m_BrotherInfo.m_wHpMax - SingleTon.Brother.m_BrotherInfo.m_wHp);
                    if (SingleTon.Brother.m_BrotherInfo.m_wLevel == 1)
                        wGold = 0;
                    m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_14, GlobalData.CalGoldComma(wGold).ToString());
                    m_nActionType = 0;
                    m_flagAction2Popup = true;
                }
            }
            else if (SingleTon.MyChar.m_flagElderLevelUpCheck == false && SingleTon.MyChar.m_flagBrotherLevelUpCheck == false &&
                SingleTon.MyChar.m_flagHpCheck == true && SingleTon.MyChar.m_flagBrotherHpCheck == false)
            {
                if (GUI.Button(m_RectActionPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_22), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nPopupStatus2 = 2;
                    // The cost uses the player's own missing HP. Unlike the brother heal, there is
                    // no level-1 exemption here.
                    ushort wGold = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wHpMax - SingleTon.MyChar.m_ObjectInfo.m_wHp);
                    m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_23, GlobalData.CalGoldComma(wGold).ToString());
                    // Code 1 makes OnViewAction2Popup heal the player's own character.
                    m_nActionType = 1;
                    m_flagAction2Popup = true;
                }
            }
            else if ((SingleTon.MyChar.m_flagElderLevelUpCheck == true || SingleTon.MyChar.m_flagBrotherLevelUpCheck == true) &&
                (SingleTon.MyChar.m_flagHpCheck ^ SingleTon.MyChar.m_flagBrotherHpCheck) == true)
            {
                // When XOR holds, only one of these two flags is true, so at most one of the inner
                // branches draws a button.
                if (SingleTon.MyChar.m_flagBrotherHpCheck == true)
                {
                    if (GUI.Button(m_RectActionPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_13), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        m_nPopupStatus2 = 2;
                        ushort wGold = (ushort)(SingleTon.Brother.m_BrotherInfo.m_wHpMax - SingleTon.Brother.m_BrotherInfo.m_wHp);
                        if (SingleTon.Brother.m_BrotherInfo.m_wLevel == 1)
                            wGold = 0;
                        m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_14, GlobalData.CalGoldComma(wGold).ToString());
                        m_nActionType = 0;
                        m_flagAction2Popup = true;
                    }
                }
                else if (SingleTon.MyChar.m_flagHpCheck == true)
                {
                    if (GUI.Button(m_RectActionPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_22), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                        m_nPopupStatus2 = 2;
                        ushort wGold = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wHpMax - SingleTon.MyChar.m_ObjectInfo.m_wHp);
                        m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_23, GlobalData.CalGoldComma(wGold).ToString());
                        m_nActionType = 1;
                        m_flagAction2Popup = true;
                    }
                }

                // Slot 2 offers the level-up in this mixed case. It repeats the single level-up
                // logic, except that the brother path uses text 25 rather than 21.
                if (GUI.Button(m_RectActionPopupBtn2, StringData.GetStringData(StringData.UIBrotherDisplay_24), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    // The elder level-up again takes precedence over the brother level-up when
                    // both flags are set.
                    if (SingleTon.MyChar.m_flagElderLevelUpCheck == true)
                    {
                        m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_19);
                        m_nPopupStatus2 = 2;
                        m_flagLevelUpItemPopup = true;
                        if (SingleTon.MyChar.m_ObjectInfo.m_wLevel != 9 && SingleTon.MyChar.m_ObjectInfo.m_wLevel != 15)
                        {
                            m_RectLevelUpItemPopupBtn1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItemPopupBtn2 = new Rect(GlobalData.CalScreenWidth(367), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItemPopupBtn3 = new Rect(GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItem1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                            m_RectLevelUpItem2 = new Rect(GlobalData.CalScreenWidth(368), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                            m_RectLevelUpItem3 = new Rect(GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                        }
                        else
                        {
                            m_RectLevelUpItemPopupBtn1 = new Rect(GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItemPopupBtn2 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItem1 = new Rect(GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                            m_RectLevelUpItem2 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                        }
                    }
                    else if (SingleTon.MyChar.m_flagBrotherLevelUpCheck == true)
                    {
                        m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_25);
                        m_nPopupStatus2 = 2;
                        m_nActionType = 2;
                        m_flagAction2Popup = true;
                    }
                }
            }
            else if (SingleTon.MyChar.m_flagElderLevelUpCheck == false && SingleTon.MyChar.m_flagBrotherLevelUpCheck == false &&
                SingleTon.MyChar.m_flagHpCheck == true && SingleTon.MyChar.m_flagBrotherHpCheck == true)
            {
                if (GUI.Button(m_RectActionPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_13), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nPopupStatus2 = 2;
                    ushort wGold = (ushort)(SingleTon.Brother.m_BrotherInfo.m_wHpMax - SingleTon.Brother.m_BrotherInfo.m_wHp);
                    if (SingleTon.Brother.m_BrotherInfo.m_wLevel == 1)
                        wGold = 0;
                    m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_14, GlobalData.CalGoldComma(wGold).ToString());
                    m_nActionType = 0;
                    m_flagAction2Popup = true;
                }
                // Both buttons are tested in the same pass. Each writes the same fields, so
                // m_nActionType only reflects whichever was clicked; a single mouse event normally
                // triggers at most one.
                if (GUI.Button(m_RectActionPopupBtn2, StringData.GetStringData(StringData.UIBrotherDisplay_22), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nPopupStatus2 = 2;
                    ushort wGold = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wHpMax - SingleTon.MyChar.m_ObjectInfo.m_wHp);
                    m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_23, GlobalData.CalGoldComma(wGold).ToString());
                    m_nActionType = 1;
                    m_flagAction2Popup = true;
                }
            }
            else if ((SingleTon.MyChar.m_flagElderLevelUpCheck == true || SingleTon.MyChar.m_flagBrotherLevelUpCheck == true) &&
                (SingleTon.MyChar.m_flagHpCheck == true && SingleTon.MyChar.m_flagBrotherHpCheck == true))
            {
                if (GUI.Button(m_RectActionPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_13), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nPopupStatus2 = 2;
                    ushort wGold = (ushort)(SingleTon.Brother.m_BrotherInfo.m_wHpMax - SingleTon.Brother.m_BrotherInfo.m_wHp);
                    if (SingleTon.Brother.m_BrotherInfo.m_wLevel == 1)
                        wGold = 0;
                    m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_14, GlobalData.CalGoldComma(wGold).ToString());
                    m_nActionType = 0;
                    m_flagAction2Popup = true;
                }
                if (GUI.Button(m_RectActionPopupBtn2, StringData.GetStringData(StringData.UIBrotherDisplay_22), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nPopupStatus2 = 2;
                    ushort wGold = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wHpMax - SingleTon.MyChar.m_ObjectInfo.m_wHp);
                    m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_23, GlobalData.CalGoldComma(wGold).ToString());
                    m_nActionType = 1;
                    m_flagAction2Popup = true;
                }
                // Slot 3 uses m_RectActionPopupBtn3, which is only needed in this three-button
                // layout.
                if (GUI.Button(m_RectActionPopupBtn3, StringData.GetStringData(StringData.UIBrotherDisplay_24), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    if (SingleTon.MyChar.m_flagElderLevelUpCheck == true)
                    {
                        m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_19);
                        m_nPopupStatus2 = 2;
                        m_flagLevelUpItemPopup = true;
                        if (SingleTon.MyChar.m_ObjectInfo.m_wLevel != 9 && SingleTon.MyChar.m_ObjectInfo.m_wLevel != 15)
                        {
                            m_RectLevelUpItemPopupBtn1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItemPopupBtn2 = new Rect(GlobalData.CalScreenWidth(367), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItemPopupBtn3 = new Rect(GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItem1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                            m_RectLevelUpItem2 = new Rect(GlobalData.CalScreenWidth(368), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                            m_RectLevelUpItem3 = new Rect(GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                        }
                        else
                        {
                            m_RectLevelUpItemPopupBtn1 = new Rect(GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItemPopupBtn2 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
                            m_RectLevelUpItem1 = new Rect(GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                            m_RectLevelUpItem2 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
                        }
                    }
                    else if (SingleTon.MyChar.m_flagBrotherLevelUpCheck == true)
                    {
                        m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_25);
                        m_nPopupStatus2 = 2;
                        m_nActionType = 2;
                        m_flagAction2Popup = true;
                    }
                }
            }
        }

        // Cancel closes the menu without staging any action or touching m_nActionType.
        if (GUI.Button(m_RectActionCancelBtn, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            m_nPopupStatus2 = 2;
        }
        // Closes the group opened at the top of the method and must run on every path.
        GUI.EndGroup();
    }

    /// <summary>
    /// Confirmation dialog showing m_szAction2Text. On OK it sends the request that m_nActionType
    /// selects. Unlike OnViewActionPopup, it does not set GUI.depth.
    /// </summary>
    void OnViewAction2Popup()
    {
        GlobalData.g_flagGUIEnabled = false;
        GUI.enabled = true;

        GUI.BeginGroup(m_RectAction2PopupArea);
        GUI.DrawTexture(m_RectAction2Popup, m_TexPopup);
        // The text was filled in by OnViewActionPopup, including any formatted gold cost.
        GUI.Label(m_RectAction2Text, m_szAction2Text, GlobalData.GetGUIStyle(eGUIStyle.Text1));
        if (GUI.Button(m_RectAction2PopupBtn1, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            // The HP values are read again at confirm time rather than reused from when the text
            // was built. This means a heal that already happened sends nothing.
            if (m_nActionType == 0)
            {
                // A heal is only requested while the brother is below max HP. The first argument,
                // 2, goes with the brother's object ID, and the target value is HpMax.
                if (SingleTon.Brother.m_BrotherInfo.m_wHpMax > SingleTon.Brother.m_BrotherInfo.m_wHp)
                {
                    SingleTon.MyChar.SendCS_IF_OBJECTLIFE_REQ(2, SingleTon.Brother.m_BrotherInfo.m_dwObjectID, SingleTon.Brother.m_BrotherInfo.m_wHpMax);
                }
            }
            else if (m_nActionType == 1)
            {
                // The same check for the player's own character, using 1 and the character's own
                // object ID.
                if (SingleTon.MyChar.m_ObjectInfo.m_wHpMax > SingleTon.MyChar.m_ObjectInfo.m_wHp)
                {
                    SingleTon.MyChar.SendCS_IF_OBJECTLIFE_REQ(1, SingleTon.MyChar.m_dwObjectID, SingleTon.MyChar.m_ObjectInfo.m_wHpMax);
                }
            }
            else if (m_nActionType == 2)
            {
                // Sends the gift request with fixed arguments 2 and 1. No state is checked first.
                SingleTon.MyChar.SendCS_IF_LEVELUPGIFT_REQ((int)2, (int)1);
            }
            else if (m_nActionType == 3)
            {
                // For code 3, a non-zero brother status sends a schedule-cancel request. A zero
                // status ends the brother-attacked check locally instead.
                if (SingleTon.Brother.m_BrotherInfo.m_wStatus != 0)
                {
                    SingleTon.MyChar.SendCS_MY_CANCELSCHEDULE_REQ();
                }
                else
                {
                    SingleTon.MyChar.EndCheckBrotherAttacked();
                }
            }
            // The dialog is marked finished after OK whether or not a request was actually sent.
            m_nPopupStatus3 = 2;
        }
        // The second button closes the dialog without sending anything.
        if (GUI.Button(m_RectAction2PopupBtn2, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            m_nPopupStatus3 = 2;
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Only resets the GUI enable state: it draws nothing and has no buttons, so it never changes
    /// any popup status.
    /// </summary>
    void OnViewTutorialPopup()
    {
        GlobalData.g_flagGUIEnabled = false;
        GUI.enabled = true;
    }
}
