/*
 * Draws and drives part of an immediate-mode status window: the item-use confirmation popups, the
 * left-side Elder/Brother/WareHouse tabs with their stat panels, and the per-frame bookkeeping
 * behind them. _UPT selects which popup is shown; while one is open, GUI.enabled is forced on and
 * GlobalData.g_flagGUIEnabled is cleared, and every button that closes a popup sets that flag
 * back. OnUpdate turns scroll positions into index windows for the inventory and enhance lists.
 * OnFixedUpdate runs animation, drag and stat updates, steers tutorial steps, then calls
 * setRightTopMenu, which rebuilds the item list only when m_eVisibleTopMenu differs from the
 * applied m_UIInvenTopTab. Tab switching and top-tab changes both clear the current item
 * selection.
 */
using UnityEngine;

public partial class UIBrotherStatus
{
    /// <summary>
    /// Draws the popup chosen by _UPT and handles its confirm and cancel buttons; does nothing for
    /// eUPT_None. Confirm actions read m_pSackInventory and m_pCurInvenItem, so both must be set
    /// whenever a popup that sends a request is opened.
    /// </summary>
    protected void OnViewUseItemPopUp()
    {
        // Forces Unity's GUI.enabled on so the popup's text fields and buttons stay usable even if
        // the caller disabled GUI for the rest of the window. The method does not restore the
        // previous value.
        if (this._UPT != UIBrotherStatus.eUsePopType.eUPT_None && !GUI.enabled)
        {
            GUI.enabled = true;
        }
        switch (this._UPT)
        {
            // Rename popup: the larger type0 layout with two text fields. Both fields keep their
            // text in fields of this class between frames.
            case UIBrotherStatus.eUsePopType.eUPT_ChangeNickName:
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type0_img_background.rect(), this._UseItemPopUp_type0_img_background.Normal);
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type0_img_backgroundInner.rect, this.m_TexInvenInfoFrame);
                FCGUIExtendStatic.BeginGroup(this._UseItemPopUp_type0_img_background.rect());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type0_txt_title.rect(), StringData.GetStringData(StringData.UIBrotherStatus_47), this._UseItemPopUp_type0_txt_title.style());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type0_txt_expression.rect(), StringData.GetStringData(StringData.UIBrotherStatus_48), this._UseItemPopUp_type0_txt_expression.style());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type0_txt_input0_static.rect(), StringData.GetStringData(StringData.UIBrotherStatus_49), this._UseItemPopUp_type0_txt_title.style());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type0_txt_input1_static.rect(), StringData.GetStringData(StringData.UIBrotherStatus_50), this._UseItemPopUp_type0_txt_title.style());
                // PC builds use Unity's default TextArea style; other platforms use the control's
                // own style. In both branches the third argument caps input at 14 characters.
                if (GlobalData.g_SystemInfo.IsPcFlatform())
                {
                    this.szUseItemPopUp_type0_txt_input0 = GUI.TextArea(this._UseItemPopUp_type0_txt_input0.rect(), this.szUseItemPopUp_type0_txt_input0, 14);
                }
                else
                {
                    this.szUseItemPopUp_type0_txt_input0 = GUI.TextArea(this._UseItemPopUp_type0_txt_input0.rect(), this.szUseItemPopUp_type0_txt_input0, 14, this._UseItemPopUp_type0_txt_input0.style());
                }
                if (GlobalData.g_SystemInfo.IsPcFlatform())
                {
                    this.szUseItemPopUp_type0_txt_input1 = GUI.TextArea(this._UseItemPopUp_type0_txt_input1.rect(), this.szUseItemPopUp_type0_txt_input1, 14);
                }
                else
                {
                    this.szUseItemPopUp_type0_txt_input1 = GUI.TextArea(this._UseItemPopUp_type0_txt_input1.rect(), this.szUseItemPopUp_type0_txt_input1, 14, this._UseItemPopUp_type0_txt_input1.style());
                }
                // Confirm sends both typed strings with the sack id, the item's id and its
                // inventory position, then closes the popup. The strings go out as typed; no
                // length or emptiness check is made here.
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type0_btn0.rect(), this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    SingleTon.MyChar.SendCS_MY_MYCHANGENAME_REQ(this.m_pSackInventory.m_dwID, this.m_pCurInvenItem.m_dwID, this.m_pCurInvenItem.BInventoryPos, this.szUseItemPopUp_type0_txt_input0, this.szUseItemPopUp_type0_txt_input1);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    // Closing re-enables the global GUI flag. Because _UPT is already eUPT_None at
                    // this point, the check after EndGroup will not clear the flag again in the
                    // same frame.
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type0_btn1.rect(), this._UseItemPopUp_type0_btn1, StringData.GetStringData(StringData.LoginMain_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                // EndGroup must match BeginGroup on every path; no branch in this case returns
                // before it, so the GUI group stack stays balanced.
                FCGUIExtendStatic.EndGroup();
                // While the popup is still open after this frame's buttons, the global flag is
                // held false. Example: with no click, _UPT stays eUPT_ChangeNickName and the flag
                // is cleared; on the frame Cancel is clicked, _UPT is eUPT_None and the flag stays
                // true.
                if (this._UPT != UIBrotherStatus.eUsePopType.eUPT_None && GlobalData.g_flagGUIEnabled)
                {
                    GlobalData.g_flagGUIEnabled = false;
                }
                break;
            // Inventory-increase popup: the smaller type1 layout with no text input, though the
            // title and body text reuse the type0 label styles.
            case UIBrotherStatus.eUsePopType.eUPT_INcraseInventpry:
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type1_img_background.rect(), this._UseItemPopUp_type0_img_background.Normal);
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type1_img_backgroundInner.rect, this.m_TexInvenInfoFrame);
                FCGUIExtendStatic.BeginGroup(this._UseItemPopUp_type1_img_background.rect());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type1_txt_title.rect(), StringData.GetStringData(StringData.UIBrotherStatus_51), this._UseItemPopUp_type0_txt_title.style());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type1_txt_expression.rect(), StringData.GetStringData(StringData.UIBrotherStatus_52), this._UseItemPopUp_type0_txt_expression.style());
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type1_btn0.rect(), this._UseItemPopUp_type1_btn0, StringData.GetStringData(StringData.LoginMain_17)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    // Confirm uses the cash-item request, passing only the sack id, the item id
                    // and the inventory position.
                    SingleTon.MyChar.SendCS_IM_USECASHITEM_REQ(this.m_pSackInventory.m_dwID, this.m_pCurInvenItem.m_dwID, this.m_pCurInvenItem.BInventoryPos);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type1_btn1.rect(), this._UseItemPopUp_type1_btn0, StringData.GetStringData(StringData.LoginMain_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                FCGUIExtendStatic.EndGroup();
                if (this._UPT != UIBrotherStatus.eUsePopType.eUPT_None && GlobalData.g_flagGUIEnabled)
                {
                    GlobalData.g_flagGUIEnabled = false;
                }
                break;
            // Enchant confirmation: confirm sends no request of its own but hands off to the
            // enhance flow through m_nPopupStatus = 2 and the enhance flags, which other code acts
            // on.
            case UIBrotherStatus.eUsePopType.eUPT_ReallyEnchantPurpleSubItem:
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type1_img_background.rect(), this._UseItemPopUp_type0_img_background.Normal);
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type1_img_backgroundInner.rect, this.m_TexInvenInfoFrame);
                FCGUIExtendStatic.BeginGroup(this._UseItemPopUp_type1_img_background.rect());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type1_txt_title.rect(), StringData.GetStringData(StringData.UIBrotherStatus_45), this._UseItemPopUp_type0_txt_title.style());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type1_txt_expression.rect(), StringData.GetStringData(StringData.UIBrotherStatus_46), this._UseItemPopUp_type0_txt_expression.style());
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type1_btn0.rect(), this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
                {
                    // Confirm plays sound 1008 instead of the 1000 used by every other popup
                    // button in this method.
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1008);
                    this.m_nPopupStatus = 2;
                    this.m_flagEnhancePopup2 = true;
                    this.m_flagEnhanceReq = false;
                    // m_flagEnhanceReq is cleared while m_flagEnhancePopup2 and m_flagProcess are
                    // set, so the enhance state restarts from the second popup stage without a
                    // request already marked as pending.
                    this.m_flagProcess = true;
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type1_btn1.rect(), this._UseItemPopUp_type0_btn1, StringData.GetStringData(StringData.LoginMain_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    // Cancel also sets m_nPopupStatus to 2 but leaves all three enhance flags
                    // untouched, so only the popup status moves, not the enhance process.
                    this.m_nPopupStatus = 2;
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                FCGUIExtendStatic.EndGroup();
                if (this._UPT != UIBrotherStatus.eUsePopType.eUPT_None && GlobalData.g_flagGUIEnabled)
                {
                    GlobalData.g_flagGUIEnabled = false;
                }
                break;
            // Guild member limit popup: confirm uses the generic use-item request with use type 1
            // and the player's own object id as the target.
            case UIBrotherStatus.eUsePopType.eUPT_IncreaseGuildMemberMaximun:
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type1_img_background.rect(), this._UseItemPopUp_type0_img_background.Normal);
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type1_img_backgroundInner.rect, this.m_TexInvenInfoFrame);
                FCGUIExtendStatic.BeginGroup(this._UseItemPopUp_type1_img_background.rect());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type1_txt_title.rect(), StringData.GetStringData(StringData.UIBrotherStatus_53), this._UseItemPopUp_type0_txt_title.style());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type1_txt_expression.rect(), StringData.GetStringData(StringData.UIBrotherStatus_54), this._UseItemPopUp_type0_txt_expression.style());
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type1_btn0.rect(), this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    byte itemuseType2 = 1;
                    uint item_UseOnID = SingleTon.MyChar.m_dwObjectID;
                    SingleTon.MyChar.SendCS_IM_USEITEM_REQ(this.m_pSackInventory.m_dwID, this.m_pCurInvenItem.m_dwID, this.m_pCurInvenItem.BInventoryPos, itemuseType2, item_UseOnID);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type1_btn1.rect(), this._UseItemPopUp_type0_btn1, StringData.GetStringData(StringData.LoginMain_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                FCGUIExtendStatic.EndGroup();
                if (this._UPT != UIBrotherStatus.eUsePopType.eUPT_None && GlobalData.g_flagGUIEnabled)
                {
                    GlobalData.g_flagGUIEnabled = false;
                }
                break;
            // Notice to all online users: a type0 layout with one wide text field capped at 64
            // characters.
            case UIBrotherStatus.eUsePopType.eUPT_NoticeToAllOnlineUser:
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type0_img_background.rect(), this._UseItemPopUp_type0_img_background.Normal);
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type0_img_backgroundInner.rect, this.m_TexInvenInfoFrame);
                FCGUIExtendStatic.BeginGroup(this._UseItemPopUp_type0_img_background.rect());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type0_txt_title.rect(), StringData.GetStringData(StringData.UIBrotherStatus_55), this._UseItemPopUp_type0_txt_title.style());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type0_txt_expression.rect(), StringData.GetStringData(StringData.UIBrotherStatus_56), this._UseItemPopUp_type0_txt_expression.style());
                if (GlobalData.g_SystemInfo.IsPcFlatform())
                {
                    this.szUseItemPopUp_type0_txt_input_Wide = GUI.TextArea(this._UseItemPopUp_type0_txt_input_Wide.rect(), this.szUseItemPopUp_type0_txt_input_Wide, 64);
                }
                else
                {
                    this.szUseItemPopUp_type0_txt_input_Wide = GUI.TextArea(this._UseItemPopUp_type0_txt_input_Wide.rect(), this.szUseItemPopUp_type0_txt_input_Wide, 64, this._UseItemPopUp_type0_txt_input_Wide.style());
                }
                // The && chain short-circuits, so while the text is null or empty the Button call
                // never runs and no confirm button is drawn at all. Example: with an empty field
                // only Cancel appears; after typing one character, confirm shows up on the next
                // repaint.
                if (this.szUseItemPopUp_type0_txt_input_Wide != null && this.szUseItemPopUp_type0_txt_input_Wide.Length > 0 && FCGUIExtendStatic.Button(this._UseItemPopUp_type0_btn0.rect(), this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    byte itemuseType3 = 1;
                    uint item_UseOnID2 = SingleTon.MyChar.m_dwObjectID;
                    // The typed message travels with the usual sack, item and position ids, use
                    // type 1 and the player's own object id as the target.
                    SingleTon.MyChar.SendCS_IM_USEITEM_SENDMESSAGE_REQ(this.m_pSackInventory.m_dwID, this.m_pCurInvenItem.m_dwID, this.m_pCurInvenItem.BInventoryPos, itemuseType3, item_UseOnID2, this.szUseItemPopUp_type0_txt_input_Wide);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type0_btn1.rect(), this._UseItemPopUp_type0_btn1, StringData.GetStringData(StringData.LoginMain_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                FCGUIExtendStatic.EndGroup();
                if (this._UPT != UIBrotherStatus.eUsePopType.eUPT_None && GlobalData.g_flagGUIEnabled)
                {
                    GlobalData.g_flagGUIEnabled = false;
                }
                break;
            // Guild notice: same flow and request as the all-user notice, only the title and body
            // strings differ. Both cases share szUseItemPopUp_type0_txt_input_Wide, and neither
            // confirm path clears it, so text typed in one can still be there when either popup
            // opens next.
            case UIBrotherStatus.eUsePopType.eUPT_NoticeToGuildMember:
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type0_img_background.rect(), this._UseItemPopUp_type0_img_background.Normal);
                FCGUIExtendStatic.DrawTexture(this._UseItemPopUp_type0_img_backgroundInner.rect, this.m_TexInvenInfoFrame);
                FCGUIExtendStatic.BeginGroup(this._UseItemPopUp_type0_img_background.rect());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type0_txt_title.rect(), StringData.GetStringData(StringData.UIBrotherStatus_57), this._UseItemPopUp_type0_txt_title.style());
                FCGUIExtendStatic.Label(this._UseItemPopUp_type0_txt_expression.rect(), StringData.GetStringData(StringData.UIBrotherStatus_58), this._UseItemPopUp_type0_txt_expression.style());
                if (GlobalData.g_SystemInfo.IsPcFlatform())
                {
                    this.szUseItemPopUp_type0_txt_input_Wide = GUI.TextArea(this._UseItemPopUp_type0_txt_input_Wide.rect(), this.szUseItemPopUp_type0_txt_input_Wide, 64);
                }
                else
                {
                    this.szUseItemPopUp_type0_txt_input_Wide = GUI.TextArea(this._UseItemPopUp_type0_txt_input_Wide.rect(), this.szUseItemPopUp_type0_txt_input_Wide, 64, this._UseItemPopUp_type0_txt_input_Wide.style());
                }
                if (this.szUseItemPopUp_type0_txt_input_Wide != null && this.szUseItemPopUp_type0_txt_input_Wide.Length > 0 && FCGUIExtendStatic.Button(this._UseItemPopUp_type0_btn0.rect(), this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    byte itemuseType4 = 1;
                    uint item_UseOnID3 = SingleTon.MyChar.m_dwObjectID;
                    SingleTon.MyChar.SendCS_IM_USEITEM_SENDMESSAGE_REQ(this.m_pSackInventory.m_dwID, this.m_pCurInvenItem.m_dwID, this.m_pCurInvenItem.BInventoryPos, itemuseType4, item_UseOnID3, this.szUseItemPopUp_type0_txt_input_Wide);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                if (FCGUIExtendStatic.Button(this._UseItemPopUp_type0_btn1.rect(), this._UseItemPopUp_type0_btn1, StringData.GetStringData(StringData.LoginMain_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    this._UPT = UIBrotherStatus.eUsePopType.eUPT_None;
                    if (!GlobalData.g_flagGUIEnabled)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                    }
                }
                FCGUIExtendStatic.EndGroup();
                if (this._UPT != UIBrotherStatus.eUsePopType.eUPT_None && GlobalData.g_flagGUIEnabled)
                {
                    GlobalData.g_flagGUIEnabled = false;
                }
                break;
        }
    }

    /// <summary>
    /// Turns the current scroll offsets into index windows so the list drawing can skip rows far
    /// off screen. The start index is clamped at 0; the end index is not clamped to any list length
    /// here.
    /// </summary>
    public void OnUpdate()
    {
        // First visible inventory slot is the horizontal scroll offset divided by one slot width
        // (102, scaled by CalScreenWidth), truncated. Example: if the scaled width is 102 and x is
        // 510, the visible index is 5, the start is 3 and the end is 10.
        this.m_nInvenVisibleListCnt = (int)(this.m_InvenScrollPos.x / GlobalData.CalScreenWidth(102f));
        this.m_nInvenStartList = this.m_nInvenVisibleListCnt - 2;
        if (this.m_nInvenStartList < 0)
        {
            this.m_nInvenStartList = 0;
        }
        this.m_nInvenEndList = this.m_nInvenVisibleListCnt + 5;
        // Same idea vertically for the enhance list with a row height of 45 and a wider margin
        // after the visible row. Example: y = 90 at a scaled height of 45 gives index 2, start
        // max(0, 0) = 0 and end 12.
        this.m_nEnhanceVisibleListCnt = (int)(this.m_EnhanceItemScrollPos.y / GlobalData.CalScreenHeight(45f));
        this.m_nEnhanceStartList = this.m_nEnhanceVisibleListCnt - 2;
        if (this.m_nEnhanceStartList < 0)
        {
            this.m_nEnhanceStartList = 0;
        }
        this.m_nEnhanceEndList = this.m_nEnhanceVisibleListCnt + 10;
    }

    /// <summary>
    /// Per-tick driver. Tutorial steps may change m_eVisibleTopMenu and the selected item before
    /// setRightTopMenu applies the top tab at the end of each call.
    /// </summary>
    public void OnFixedUpdate()
    {
        this.OnAnimationPopup();
        this.OnDragScroll();
        // UpdateStatInvenUI receives Time.deltaTime as its step.
        this.UpdateStatInvenUI(Time.deltaTime);
        if (SingleTon.MyChar.m_flagTutorialMode)
        {
            // Only tutorial steps 4 and 5 are handled; every other step leaves the tabs and
            // selection alone.
            switch (SingleTon.MyChar.TutorialStep)
            {
                case 4:
                    // Steps 4 and 5 both force the Brother tab; OnClickBrotherTab does nothing if
                    // that tab is already active, so calling it on every tick is harmless.
                    if (this.UILeftTab == UISideTwoTab.Elder)
                    {
                        this.OnClickBrotherTab();
                    }
                    this.m_eVisibleTopMenu = eUITopTab.TopTap2;
                    GuideMissionUpdater guideMissionUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
                    if (guideMissionUpdater != null && guideMissionUpdater.CurrentGuideMission != null)
                    {
                        // Selects the first shown item whose template reference id equals the
                        // current mission's m_dwMissionClearData2. The list searched is the one
                        // built for the previously applied top tab; if setRightTopMenu below
                        // switches tabs, it rebuilds the list and clears m_pCurInvenItem, and the
                        // next tick selects again from the new list.
                        for (int i = 0; i < this.m_pShowInvenItemList.Count; i++)
                        {
                            Item item = this.m_pShowInvenItemList[i];
                            if (item.m_pItemTemplate.m_wRefID == guideMissionUpdater.CurrentGuideMission.m_dwMissionClearData2)
                            {
                                this.m_pCurInvenItem = item;
                                break;
                            }
                            Debug.Log(StringData.GetStringData(StringData.UIBrotherStatus_64, guideMissionUpdater.CurrentGuideMission.m_wRefID.ToString()));
                            Debug.Log(StringData.GetStringData(StringData.UIBrotherStatus_65, guideMissionUpdater.CurrentGuideMission.m_dwMissionClearData2.ToString(), item.m_pItemTemplate.m_wRefID.ToString()));
                        }
                    }
                    break;
                // Step 5 repeats step 4 with top tab 5, without the debug logging.
                case 5:
                    if (this.UILeftTab == UISideTwoTab.Elder)
                    {
                        this.OnClickBrotherTab();
                    }
                    this.m_eVisibleTopMenu = eUITopTab.TopTap5;
                    GuideMissionUpdater guideMissionUpdater2 = SingleTon.MyChar.m_pGuideMissionUpdater;
                    if (guideMissionUpdater2 != null && guideMissionUpdater2.CurrentGuideMission != null)
                    {
                        for (int j = 0; j < this.m_pShowInvenItemList.Count; j++)
                        {
                            Item item2 = this.m_pShowInvenItemList[j];
                            if (item2.m_pItemTemplate.m_wRefID == guideMissionUpdater2.CurrentGuideMission.m_dwMissionClearData2)
                            {
                                this.m_pCurInvenItem = item2;
                                break;
                            }
                        }
                    }
                    break;
            }
        }
        // Called every tick; it only does work when the requested top tab differs from the applied
        // one.
        this.setRightTopMenu(this.m_eVisibleTopMenu);
    }

    /// <summary>
    /// Latches m_flagOnce to true on the first frame the left mouse button is released. Nothing in
    /// this method resets it.
    /// </summary>
    public void OnLateUpdate()
    {
        if (!this.m_flagOnce && Input.GetKeyUp(KeyCode.Mouse0))
        {
            this.m_flagOnce = true;
        }
    }

    /// <summary>
    /// Switches the left panel to the Elder side, only if it is not already showing.
    /// </summary>
    private void OnClickElderTab()
    {
        if (this.UILeftTab != UISideTwoTab.Elder)
        {
            // Drops the cached previous equip inventory and marks the current one dirty so its
            // contents are rebuilt for the newly chosen side.
            this.m_pPreEquipInventory = null;
            if (this.m_pEquipInventory != null)
            {
                this.m_pEquipInventory.m_bIsDirty = true;
            }
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIBrotherStatus_44));
            // UILeftTab must be set before SetLeftTabPos, which switches on it to clear the item
            // selection.
            this.UILeftTab = UISideTwoTab.Elder;
            this.SetLeftTabPos();
            this.OnChaneEquip();
            // Hides the brother model, since the Elder tab does not show it.
            SingleTon.Brother.OnHideBrotherObject();
        }
    }

    /// <summary>
    /// Switches the left panel to the Brother side and makes sure the brother model is present and
    /// placed in the room position.
    /// </summary>
    private void OnClickBrotherTab()
    {
        if (this.UILeftTab != UISideTwoTab.Brother)
        {
            this.m_pPreEquipInventory = null;
            this.UILeftTab = UISideTwoTab.Brother;
            if (this.m_pEquipInventory != null)
            {
                this.m_pEquipInventory.m_bIsDirty = true;
            }
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.GlobalData_7));
            this.SetLeftTabPos();
            this.OnChaneEquip();
            // With no brother object yet, the model comes from the "LoadBrother" scene loaded
            // additively; the weapon flag and the in-inventory flag are set first, and a centered
            // message shows the brother's name.
            if (SingleTon.Brother.m_pBrotherObject == null)
            {
                SingleTon.Brother.m_flagEquipWeapon = true;
                SingleTon.MyChar.OnPopupMessageCenter(StringData.GetStringData(StringData.FriendInfoMain_0, SingleTon.Brother.m_BrotherInfo.m_szName.ToString()));
                SingleTon.Brother.IsBrotherInInvenWindow = true;
                Application.LoadLevelAdditive("LoadBrother");
                SingleTon.Brother.OnSetBrotherPosition(Brother.eBrotherPosition.eBP_MyRoom);
            }
            else
            {
                // With an object already loaded, it is simply shown again and moved to the room
                // position.
                SingleTon.Brother.IsBrotherInInvenWindow = true;
                SingleTon.Brother.OnShowBrotherObject(true);
                SingleTon.Brother.OnSetBrotherPosition(Brother.eBrotherPosition.eBP_MyRoom);
            }
        }
    }

    /// <summary>
    /// Draws the left tab buttons, the selected-tab highlight, the stat panel for the active tab,
    /// and the tab's action button.
    /// </summary>
    private void OnViewStat()
    {
        if (FCGUIExtendStatic.Button(this._BrotherStatus_btn_LeftTap0.rect(), this._BrotherStatus_btn_LeftTap0, null))
        {
            // In tutorial mode, a click on any of the three tab buttons returns from the whole
            // method, so the stat panel and the buttons below are not drawn on that frame.
            if (SingleTon.MyChar.m_flagTutorialMode)
            {
                return;
            }
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
            this.OnClickElderTab();
        }
        if (FCGUIExtendStatic.Button(this._BrotherStatus_btn_LeftTap1.rect(), this._BrotherStatus_btn_LeftTap1, null))
        {
            if (SingleTon.MyChar.m_flagTutorialMode)
            {
                return;
            }
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
            this.OnClickBrotherTab();
        }
        // The warehouse button switches tabs directly rather than through a helper: it hides the
        // brother model, clears both item selections and the warehouse focus itself.
        if (this.m_WareHouseSide_Btn.Button(null))
        {
            if (SingleTon.MyChar.m_flagTutorialMode)
            {
                return;
            }
            SingleTon.Brother.OnHideBrotherObject();
            string stringData = StringData.GetStringData(StringData.UIBrotherStatus_66);
            UIPopUpTooltip.OnTooltipPopUp(stringData);
            this.UILeftTab = UISideTwoTab.WareHouse;
            this.m_pCurInvenItem = null;
            this.m_pCurEquipItem = null;
            this.m_WareHouse.FocusClear();
        }
        // Overlays the highlight texture on the selected tab. On the Elder tab the portrait is
        // also an invisible button that opens the info popup.
        switch (this.UILeftTab)
        {
            case UISideTwoTab.Elder:
                FCGUIExtendStatic.DrawTexture(this._BrotherStatus_btn_LeftTap0.rect(), this.m_TexLeftSelectTab1);
                FCGUIExtendStatic.DrawTexture(this.m_CRectElder.rect, this.m_TexElderImg);
                if (GUI.Button(this.m_RectElder, string.Empty))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    this.m_flagPopup = true;
                    this.SetUpInfo();
                }
                break;
            case UISideTwoTab.Brother:
                FCGUIExtendStatic.DrawTexture(this._BrotherStatus_btn_LeftTap1.rect(), this.m_TexLeftSelectTab2);
                break;
            case UISideTwoTab.WareHouse:
                FCGUIExtendStatic.DrawTexture(this.m_WareHouseSide_Btn.rect(), this.m_texWareHouseSide_Btn_effect);
                break;
        }
        FCGUIExtendStatic.DrawTexture(this.m_RectStatFrame, this.m_TexStatFrame);
        // Elder and Brother draw the same stat layout from their own stat data. Both format the
        // stat-art string together with the brother info's today and total visitor counts, then
        // draw their set-item effects and equipped items. WareHouse hands drawing to the warehouse
        // panel.
        switch (this.UILeftTab)
        {
            case UISideTwoTab.Elder:
                GUI.Label(this.m_RectStatArt, StringData.GetStringData(StringData.UIBrotherStatus_0, this.m_ElderStatAndItem.m_szStatArt.ToString(), SingleTon.Brother.m_BrotherInfo.m_dwTodayVisitorCount.ToString(), SingleTon.Brother.m_BrotherInfo.m_dwTotalVisitorCount.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text31));
                GUI.Label(this.m_RectStatText, this.m_ElderStatAndItem.m_szStatText, GlobalData.GetGUIStyle(eGUIStyle.Text31));
                GlobalData.m_pElderSetItemEffectAbility.OnOnGUI();
                this.OnViewEquippedItem();
                break;
            case UISideTwoTab.Brother:
                GUI.Label(this.m_RectStatArt, StringData.GetStringData(StringData.UIBrotherStatus_0, this.m_BrotherStatAndItem.m_szStatArt.ToString(), SingleTon.Brother.m_BrotherInfo.m_dwTodayVisitorCount.ToString(), SingleTon.Brother.m_BrotherInfo.m_dwTotalVisitorCount.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text31));
                GUI.Label(this.m_RectStatText, this.m_BrotherStatAndItem.m_szStatText, GlobalData.GetGUIStyle(eGUIStyle.Text31));
                GlobalData.m_pBrotherSetItemEffectAbility.OnOnGUI();
                this.OnViewEquippedItem();
                break;
            case UISideTwoTab.WareHouse:
                this.m_WareHouse.OnOnGUI();
                break;
        }
        // The same button rectangle serves both sides: on Elder it requests the achievement list
        // from the server and flags the achievement popup; on Brother it opens the info popup.
        // WareHouse draws no button here.
        if (this.UILeftTab == UISideTwoTab.Elder)
        {
            if (FCGUIExtendStatic.Button(this.m_RectChangeBtn, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_1)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                SingleTon.MyChar.SendCS_MY_ACHIEVEMENTLIST_REQ();
                this.m_bShowAchievementPopUp = true;
            }
        }
        else if (this.UILeftTab == UISideTwoTab.Brother)
        {
            if (FCGUIExtendStatic.Button(this.m_RectChangeBtn, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_2)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                this.m_flagPopup = true;
                this.SetUpInfo();
            }
        }
    }

    /// <summary>
    /// Clears both the inventory and equipped-item selections for the Elder and Brother tabs; the
    /// WareHouse tab is left untouched.
    /// </summary>
    private void SetLeftTabPos()
    {
        switch (this.UILeftTab)
        {
            case UISideTwoTab.Elder:
                this.m_pCurInvenItem = null;
                this.m_pCurEquipItem = null;
                break;
            case UISideTwoTab.Brother:
                this.m_pCurInvenItem = null;
                this.m_pCurEquipItem = null;
                break;
        }
    }

    /// <summary>
    /// Applies a new top inventory tab. Each of the five cases does the same thing: store the tab,
    /// rebuild the shown item list, then clear the selection. The tab is stored before
    /// OnSetInvenItemList runs. A value outside the five leaves m_UIInvenTopTab unchanged, so the
    /// same request is checked again on every call.
    /// </summary>
    private void setRightTopMenu(eUITopTab eTap)
    {
        if (this.m_UIInvenTopTab != eTap)
        {
            switch (eTap)
            {
                case eUITopTab.TopTap1:
                    this.m_UIInvenTopTab = eTap;
                    this.OnSetInvenItemList();
                    this.m_pCurInvenItem = null;
                    break;
                case eUITopTab.TopTap2:
                    this.m_UIInvenTopTab = eTap;
                    this.OnSetInvenItemList();
                    this.m_pCurInvenItem = null;
                    break;
                case eUITopTab.TopTap3:
                    this.m_UIInvenTopTab = eTap;
                    this.OnSetInvenItemList();
                    this.m_pCurInvenItem = null;
                    break;
                case eUITopTab.TopTap4:
                    this.m_UIInvenTopTab = eTap;
                    this.OnSetInvenItemList();
                    this.m_pCurInvenItem = null;
                    break;
                case eUITopTab.TopTap5:
                    this.m_UIInvenTopTab = eTap;
                    this.OnSetInvenItemList();
                    this.m_pCurInvenItem = null;
                    break;
            }
        }
    }
}
