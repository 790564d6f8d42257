/*
 * Draws the inventory page of the status window on each GUI pass and turns clicks into selections,
 * popup requests and server requests. Selection, scroll positions and popup flags persist between
 * passes in fields of the partial class, because each call redraws everything from those fields.
 * Control runs from top to bottom. First come the tab buttons and new badges. Next is the
 * scrolling item grid, where clicking an icon selects the item and compares it with the equipped
 * item in the same position. Then the detail panel shows the selected inventory or equipped item.
 * Last are the action buttons, chosen by the item's special use type and the active left tab. Many
 * actions only set flags or popup types, open ItemUseWarningUI or GiftSelectionUI, or call helpers
 * such as OnUseItem and OnSendEquipItem; the warehouse move sends its request directly.
 */
using UnityEngine;
using System.Collections;
public partial class UIBrotherStatus
{
    /// <summary>
    /// Immediate-mode routine meant to run on every GUI pass. A button reports a click only on the
    /// pass that handles it, so all lasting state lives in fields. Draw order matters, because
    /// later textures paint over earlier ones; the selection cursor, new badges and the not-usable
    /// overlay rely on this. The method returns early when nothing is selected, and also when the
    /// unequip button is clicked in tutorial mode.
    /// </summary>
    private void OnViewInven()
    {
        // Frames go first so every tab, icon and label drawn below lands on top of them.
        FCGUIExtendStatic.DrawTexture(m_RectInvenFrame, m_TexInvenFrame);
        FCGUIExtendStatic.DrawTexture(m_RectInvenInfoFrame, m_TexInvenInfoFrame);

        // Each of the five tab buttons follows the same pattern. It plays the open sound unless in
        // tutorial mode, shows a tooltip with the tab's own string, and records the tab in
        // m_eVisibleTopMenu. The shown list m_pShowInvenItemList is not rebuilt anywhere in this
        // method.
        if (FCGUIExtendStatic.Button(m_CRectInvenTopTab1.rect, m_styShopTopTab1, null))
        {
            // The button sound is muted while the character is in tutorial mode, but the tooltip
            // and the tab value are still set.
            if (!SingleTon.MyChar.m_flagTutorialMode)
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1005_UIBTN_OPEN);
            }
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_16));
            m_eVisibleTopMenu = eUITopTab.TopTap1;
        }

        if (FCGUIExtendStatic.Button(m_CRectInvenTopTab2.rect, m_styShopTopTab2, null))
        {
            if (!SingleTon.MyChar.m_flagTutorialMode)
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1005_UIBTN_OPEN);
            }
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_17));
            m_eVisibleTopMenu = eUITopTab.TopTap2;
        }

        if (FCGUIExtendStatic.Button(m_CRectInvenTopTab3.rect, m_styShopTopTab3, null))
        {
            if (!SingleTon.MyChar.m_flagTutorialMode)
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1005_UIBTN_OPEN);
            }
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_18));
            m_eVisibleTopMenu = eUITopTab.TopTap3;
        }

        if (FCGUIExtendStatic.Button(m_CRectInvenTopTab4.rect, m_styShopTopTab4, null))
        {
            if (!SingleTon.MyChar.m_flagTutorialMode)
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1005_UIBTN_OPEN);
            }
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_19));
            m_eVisibleTopMenu = eUITopTab.TopTap4;
        }

        // The fifth tab uses the m_AngelDevilTab style rather than a m_styShopTopTab style, and
        // its highlight below reuses that style's Hover texture instead of a separate selected
        // texture.
        if (FCGUIExtendStatic.Button(m_CRectInvenTopTab5.rect, m_AngelDevilTab, null))
        {
            if (!SingleTon.MyChar.m_flagTutorialMode)
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1005_UIBTN_OPEN);
            }
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIBrotherStatus_67));
            m_eVisibleTopMenu = eUITopTab.TopTap5;
        }

        // The highlight is picked from m_UIInvenTopTab, which this method reads but never writes,
        // rather than from m_eVisibleTopMenu set by the buttons above. Because it is drawn after
        // the buttons, the selected texture covers the chosen tab's button.
        switch (m_UIInvenTopTab)
        {
            case eUITopTab.TopTap1:
                FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTab1.rect, m_TexTopSelectTab1);
                break;

            case eUITopTab.TopTap2:
                FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTab2.rect, m_TexTopSelectTab2);
                break;

            case eUITopTab.TopTap3:
                FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTab3.rect, m_TexTopSelectTab3);
                break;

            case eUITopTab.TopTap4:
                FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTab4.rect, m_TexTopSelectTab4);
                break;

            case eUITopTab.TopTap5:
                FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTab5.rect, m_AngelDevilTab.Hover);
                break;
        }

        // Each category has its own new flag and badge rectangle, and all five share the m_TexNew
        // texture. Badges are drawn after the tab highlight so they stay visible on the selected
        // tab.
        if (m_flagWeaponNew == true)
        {
            FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTabNew1.rect, m_TexNew);
        }

        if (m_flagDefenceNew == true)
        {
            FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTabNew2.rect, m_TexNew);
        }

        if (m_flagAccessoryNew == true)
        {
            FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTabNew3.rect, m_TexNew);
        }

        if (m_flagUseNew == true)
        {
            FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTabNew4.rect, m_TexNew);
        }

        if (m_flagAngelDevilNew == true)
        {
            FCGUIExtendStatic.DrawTexture(m_CRectInvenTopTabNew5.rect, m_TexNew);
        }

        // A copy of the content rectangle is adjusted, so m_RectInvenScrollView itself keeps any
        // zero size it has. A zero width or height is replaced with 100, giving the scroll view a
        // non-empty content area; for example, a 0 by 480 rectangle is used as 100 by 480.
        Rect RectInfoScollView = m_RectInvenScrollView;

        if (RectInfoScollView.width == 0f)
        {
            RectInfoScollView.width = 100f;
        }

        if (RectInfoScollView.height == 0f)
        {
            RectInfoScollView.height = 100f;
        }

        // The count is taken before the scroll view begins and is the upper bound of the item loop
        // below.
        int ItemCount = m_pShowInvenItemList.Count;

        // This BeginScrollView is paired with exactly one EndScrollView in each branch below,
        // which keeps the GUI clip stack balanced. The returned position is stored back, so
        // dragging and the arrow buttons carry over to the next pass.
        m_InvenScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectInvenScroll, m_InvenScrollPos, RectInfoScollView);

        // Empty slot backgrounds are drawn from m_nInvenStartList up to m_nInvenEndList. The end
        // is clamped to the number of slot rectangles so the index never runs past
        // m_pInvenEmptySlotList; for example, an end of 40 with 30 rectangles draws up to index
        // 29.
        int ItemListEndPos = m_nInvenEndList;

        if (ItemListEndPos > m_pInvenEmptySlotList.Count)
        {
            ItemListEndPos = m_pInvenEmptySlotList.Count;
        }

        // Slot backgrounds come first so the item icons drawn in the next loop sit on top of them.
        for (int i = m_nInvenStartList; i < ItemListEndPos; ++i)
        {
            FCGUIExtendStatic.DrawTexture(m_pInvenEmptySlotList[i], m_TexEmptySlot);
        }

        // Items are drawn from m_nInvenStartList to the end of the shown list, not to
        // m_nInvenEndList, so the item loop and the slot loop can cover different ranges.
        if (ItemCount > 0)
        {
            for (int i = m_nInvenStartList; i < ItemCount; ++i)
            {
                // Icons are loaded lazily. A template with no texture loads it by its icon name
                // the first time the item is drawn, and later passes find the texture already set.
                if (m_pShowInvenItemList[i].m_pItemTemplate.m_sptIconTexture == null)
                {
                    m_pShowInvenItemList[i].m_pItemTemplate.OnIconLoad(m_pShowInvenItemList[i].m_pItemTemplate.m_szIconName);
                }

                // One shared style serves every icon button; each item's texture is swapped in
                // just before its button is drawn.
                m_GuiStyle.normal = m_pShowInvenItemList[i].m_pItemTemplate.m_sptIconTexture;

                Item pItem = m_pShowInvenItemList[i];

                // Items are split by class against the m_eUILeftTab field. On the Brother tab, any
                // item whose class is not 1 takes the usable branch; on the Elder tab, any item
                // whose class is not 2 does. Every other case goes to the else branch, including
                // any left tab other than these two. For example, a class 1 item on the Brother
                // tab lands in the else branch and gets the not-usable overlay.
                if ((m_eUILeftTab == UISideTwoTab.Brother
                    && pItem.m_pItemTemplate.m_bClass != 1) ||
                    (m_eUILeftTab == UISideTwoTab.Elder
                    && pItem.m_pItemTemplate.m_bClass != 2))
                {
                    // Clicking an icon selects the item and prepares its comparison with whatever
                    // is equipped in the same position, so the detail panel can show stat
                    // differences.
                    if (FCGUIExtendStatic.Button(m_pShowInvenItemList[i].m_RectIcon, m_GuiStyle, null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                        m_pCurInvenItem = m_pShowInvenItemList[i];

                        if (m_pCurInvenItem != null)
                        {
                            ArrayList BrotherEquipList = null;

                            // The equipment list is fetched from m_pEquipInventory only on first
                            // use or when that inventory is marked dirty; otherwise the cached
                            // m_pPreEquipInventory is reused. The dirty flag is cleared right
                            // after a refetch, so later clicks use the cache until the flag is set
                            // again.
                            if (m_pPreEquipInventory == null ||
                                m_pEquipInventory.m_bIsDirty)
                            {
                                BrotherEquipList = m_pEquipInventory.GetList();
                                m_pPreEquipInventory = BrotherEquipList;
                                m_pEquipInventory.m_bIsDirty = false;
                            }
                            else
                            {
                                BrotherEquipList = m_pPreEquipInventory;
                            }

                            bool flagEquip = false;

                            // The first equipped item whose position byte matches the selected
                            // item's is used for the comparison, and the search stops there. The
                            // counter is a byte, so the list must hold fewer than 256 entries.
                            for (byte j = 0; j < BrotherEquipList.Count; ++j)
                            {
                                Item pEquipItem = (Item)BrotherEquipList[j];

                                if (pEquipItem.m_pItemTemplate.m_bPos == m_pCurInvenItem.m_pItemTemplate.m_bPos)
                                {
                                    m_pCurInvenItem.SetDisplyaItemInfo(m_pCurInvenItem, pEquipItem);
                                    flagEquip = true;
                                    break;
                                }
                            }

                            // When nothing is equipped in that position, the item is compared
                            // against a blank Item built from a default ItemTemplate, so the
                            // comparison always has a second item.
                            if (flagEquip == false)
                            {
                                ItemTemplate temp = new ItemTemplate();
                                Item pTempItem = new Item(temp);
                                m_pCurInvenItem.SetDisplyaItemInfo(m_pCurInvenItem, pTempItem);
                            }

                            // SetStatGap runs after the comparison item is attached. Clearing
                            // m_pCurEquipItem and setting m_flagSelectItem makes the action
                            // buttons below take the inventory branch on later passes.
                            SetStatGap();

                            m_pCurEquipItem = null;
                            m_flagSelectItem = true;
                            // The item's new flag is cleared before OnCheckNew runs, so that call
                            // sees the item as no longer new.
                            m_pShowInvenItemList[i].m_flagNew = false;
                            OnCheckNew();
                        }
                    }
                }
                else
                {
                    // The not-usable branch repeats the same selection steps, so such items can
                    // still be inspected and compared; the only addition is the overlay drawn
                    // after the button.
                    if (FCGUIExtendStatic.Button(m_pShowInvenItemList[i].m_RectIcon, m_GuiStyle, null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                        m_pCurInvenItem = m_pShowInvenItemList[i];

                        if (m_pCurInvenItem != null)
                        {
                            ArrayList BrotherEquipList = null;

                            if (m_pPreEquipInventory == null ||
                                m_pEquipInventory.m_bIsDirty)
                            {
                                BrotherEquipList = m_pEquipInventory.GetList();
                                m_pPreEquipInventory = BrotherEquipList;
                                m_pEquipInventory.m_bIsDirty = false;
                            }
                            else
                            {
                                BrotherEquipList = m_pPreEquipInventory;
                            }

                            bool flagEquip = false;

                            for (byte j = 0; j < BrotherEquipList.Count; ++j)
                            {
                                Item pEquipItem = (Item)BrotherEquipList[j];

                                if (pEquipItem.m_pItemTemplate.m_bPos == m_pCurInvenItem.m_pItemTemplate.m_bPos)
                                {
                                    m_pCurInvenItem.SetDisplyaItemInfo(m_pCurInvenItem, pEquipItem);
                                    flagEquip = true;
                                    break;
                                }
                            }

                            if (flagEquip == false)
                            {
                                ItemTemplate temp = new ItemTemplate();
                                Item pTempItem = new Item(temp);
                                m_pCurInvenItem.SetDisplyaItemInfo(m_pCurInvenItem, pTempItem);
                            }

                            SetStatGap();

                            m_pCurEquipItem = null;
                            m_flagSelectItem = true;
                            m_pShowInvenItemList[i].m_flagNew = false;
                            OnCheckNew();
                        }
                    }

                    // The overlay check reads the UILeftTab property, while the branch choice
                    // above used the m_eUILeftTab field. No overlay is drawn on the warehouse tab.
                    if (UILeftTab != UISideTwoTab.WareHouse)
                    {
                        FCGUIExtendStatic.DrawTexture(m_pShowInvenItemList[i].m_RectIcon, m_pNotUseItem);
                    }
                }

                // Names are shortened with StringData.GetShortString and a length of 7, and
                // StringManager chooses a style for each item.
                string szName = StringData.GetShortString(m_pShowInvenItemList[i].m_szName, 7);
                GUIStyle guiStyle = StringManager.getItemGUIStyleLeft(m_pShowInvenItemList[i]);
                GUI.Label(m_pShowInvenItemList[i].m_RectName, szName, guiStyle);

                // The enhance grade is shown only when it is above zero, as a plus prefix; for
                // example, grade 3 shows "+3".
                if (m_pShowInvenItemList[i].m_nEnhanceGrade > 0)
                {
                    GUI.Label(m_pShowInvenItemList[i].m_RectEnhanceGrade, "+" + m_pShowInvenItemList[i].m_nEnhanceGrade.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text36));
                }

                // A click earlier in this same pass may already have cleared the flag, so a
                // clicked item loses its badge at once.
                if (m_pShowInvenItemList[i].m_flagNew == true)
                {
                    FCGUIExtendStatic.DrawTexture(m_pShowInvenItemList[i].m_RectNew, m_TexNew);
                }

                // The cursor frame marks the selected item by matching ID rather than by
                // reference. It is drawn last, so it covers the icon.
                if (m_pCurInvenItem != null &&
                    m_pCurInvenItem.m_dwID == m_pShowInvenItemList[i].m_dwID)
                {
                    FCGUIExtendStatic.DrawTexture(m_pShowInvenItemList[i].m_RectIcon, m_TexItemInfoCursor);
                }
            }

            // With no items, only the empty slots were drawn inside the scroll view, but it must
            // still be closed.
            FCGUIExtendStatic.EndScrollView();
        }
        else
        {
            FCGUIExtendStatic.EndScrollView();
        }

        m_GUIStyle3.normal = m_TexLeftArrow;
        m_GUIStyle4.normal = m_TexRightArrow;

        // The arrows move the horizontal scroll position by GlobalData.CalScreenWidth(306) in
        // either direction. No bound is applied here; the new value is passed to BeginScrollView
        // on the next pass.
        if (FCGUIExtendStatic.Button(m_RectInvenLeftArrow, m_GUIStyle3, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
            m_InvenScrollPos.x = m_InvenScrollPos.x - GlobalData.CalScreenWidth(306);
        }

        if (FCGUIExtendStatic.Button(m_RectInvenRightArrow, m_GUIStyle4, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
            m_InvenScrollPos.x = m_InvenScrollPos.x + GlobalData.CalScreenWidth(306);
        }

        // The detail panel shows the selected inventory item when there is one and falls back to
        // the selected equipped item otherwise. pIemInfo stays null when neither is set, and that
        // null ends the method further down.
        Item pIemInfo = null;

        if (m_pCurInvenItem != null ||
            m_pCurEquipItem != null)
        {
            if (m_pCurInvenItem != null)
            {
                pIemInfo = m_pCurInvenItem;
            }
            else if (m_pCurEquipItem != null)
            {
                pIemInfo = m_pCurEquipItem;
            }

            // The detail text sits in its own scroll view, which is closed before the slot item
            // panel is drawn.
            m_InvenInfoScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectInvenInfoScroll, m_InvenInfoScrollPos, m_RectInvenInfoScrollView);

            // The name's style depends on the first byte of m_bData: values 1, 2 and 3 each pick
            // their own style, and anything else gets Text20. When the enhance grade is above
            // zero, m_szEnhanceGrade is appended to the name.
            if (pIemInfo.m_nEnhanceGrade > 0)
            {
                if (pIemInfo.m_bData[0] == 1)
                {
                    // 사용가능
                    GUI.Label(m_RectInvenItemName, pIemInfo.m_szName + pIemInfo.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text21));
                }
                else if (pIemInfo.m_bData[0] == 2)
                {
                    // 스펠
                    GUI.Label(m_RectInvenItemName, pIemInfo.m_szName + pIemInfo.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text4));
                }
                else if (pIemInfo.m_bData[0] == 3)
                {
                    //천사 / 악마
                    GUI.Label(m_RectInvenItemName, pIemInfo.m_szName + pIemInfo.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text42));
                }
                else
                {
                    // 일반
                    GUI.Label(m_RectInvenItemName, pIemInfo.m_szName + pIemInfo.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text20));
                }
            }
            else
            {
                // Same style choice as above, with the name alone and no enhance suffix.
                if (pIemInfo.m_bData[0] == 1)
                {
                    GUI.Label(m_RectInvenItemName, pIemInfo.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
                }
                else if (pIemInfo.m_bData[0] == 2)
                {
                    GUI.Label(m_RectInvenItemName, pIemInfo.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text4));
                }
                else if (pIemInfo.m_bData[0] == 3)
                {
                    //천사 / 악마
                    GUI.Label(m_RectInvenItemName, pIemInfo.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
                }
                else
                {
                    GUI.Label(m_RectInvenItemName, pIemInfo.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text20));
                }
            }

            // The level label switches to Text9 when the relevant character is below the item's
            // required level. The Elder tab checks the main character's level and the Brother tab
            // checks the brother's. For example, a level 20 item viewed on the Brother tab with
            // the brother at level 18 uses Text9. The warehouse tab always uses Text20, and any
            // other tab draws no level at all.
            switch (UILeftTab)
            {
                case UISideTwoTab.Elder:
                    {
                        if (SingleTon.MyChar.m_ObjectInfo.m_wLevel < pIemInfo.m_pItemTemplate.m_wLevel)
                        {
                            GUI.Label(m_RectInvenItemLevel, "\nLv. " + pIemInfo.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text9));
                        }
                        else
                        {
                            GUI.Label(m_RectInvenItemLevel, "\nLv. " + pIemInfo.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
                        }

                        break;
                    }

                case UISideTwoTab.Brother:
                    {
                        if (SingleTon.Brother.m_BrotherInfo.m_wLevel < pIemInfo.m_pItemTemplate.m_wLevel)
                        {
                            GUI.Label(m_RectInvenItemLevel, "\nLv. " + pIemInfo.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text9));
                        }
                        else
                        {
                            GUI.Label(m_RectInvenItemLevel, "\nLv. " + pIemInfo.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
                        }

                        break;
                    }

                case UISideTwoTab.WareHouse:
                    {
                        GUI.Label(m_RectInvenItemLevel, "\nLv. " + pIemInfo.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
                        break;
                    }
            }

            // Class, power and stat text come from the item itself. The two leading blank lines on
            // the power text match the offset used by the power gap labels drawn below.
            GUI.Label(m_RectInvenItemClass, pIemInfo.m_pItemTemplate.m_szClassString, pIemInfo.m_pItemTemplate.m_ClassStyle);
            GUI.Label(m_RectInvenItemStat1, "\n\n" + pIemInfo.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
            GUI.Label(m_RectInvenItemStat2, pIemInfo.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text4));

             // Gap labels are drawn only for an inventory selection. Gap line i is drawn with
             // style i, so m_GUIStyleGap1 and m_GUIStyleGap2 must hold at least as many styles as
             // there are gap strings. All lines of one list share a single rectangle.
             if(m_pCurInvenItem != null)
			 {
	             for(int i = 0; i < m_pCurInvenItem.m_szItemPowerGapInfo.Count; ++i)
	             {
	                 GUI.Label(m_RectInfoItemStatGap1, "\n\n" + m_pCurInvenItem.m_szItemPowerGapInfo[i], m_GUIStyleGap1[i]);
	             }
	
	             for(int i = 0; i < m_pCurInvenItem.m_szItemStatGapInfo.Count; ++i)
	             {
	                 GUI.Label(m_RectInfoItemStatGap2, m_pCurInvenItem.m_szItemStatGapInfo[i], m_GUIStyleGap2[i]);
	             }
			 }

            // The scroll view is closed first, so the slot item panel draws outside it.
            FCGUIExtendStatic.EndScrollView();
            // The slot panel is drawn only when MakeSlotItemInfo reports success for the shown
            // item.
            bool flagMake = m_pInvenSlotItem.MakeSlotItemInfo(pIemInfo);

            if (flagMake == true)
            {
                m_pInvenSlotItem.OnOnGUI();
            }
        }

        // The sack count is drawn as count slash total, for example "37/60", and only when both
        // the inventory manager and the sack exist. It appears whether or not an item is selected.
        if (SingleTon.MyChar.m_InventoryMgr != null &&
            SingleTon.MyChar.m_InventoryMgr.m_pSackInventory != null)
        {
            GUI.Label(m_RectInvenInventoryCnt, SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetCount().ToString() + "/" + SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_bTotalSize, GlobalData.GetGUIStyle(eGUIStyle.Text7));
        }

        // Everything past this point acts on the shown item, so with no selection the method ends
        // here.
        if(pIemInfo == null)
		{
			return;
		}
		
        // When true, the buttons act on an inventory selection. When false, the shown item is
        // treated as equipment, with an unequip button or the fifth tab's action.
        if (m_flagSelectItem == true)
        {
            // Outside the warehouse, the buttons depend on the item's special use type. In the
            // warehouse, the only action is moving the item into storage.
            if (UILeftTab != UISideTwoTab.WareHouse)
            {
                switch (pIemInfo.ESUP)
                {
                    // These two special types, and map tickets below, get no button on this page.
                    case Item.eSpecialUsedType.eSUT_Item_RedistributionStat:
                    case Item.eSpecialUsedType.eSUT_Item_EnchantReset:
                        {
                            break;
                        }

                    // Several special types only set _UPT to a popup type when clicked; the popup
                    // is handled by code that reads _UPT.
                    case Item.eSpecialUsedType.eSUT_IncreaseInvetorySpace:
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                _UPT = eUsePopType.eUPT_INcraseInventpry;
                            }
                            break;
                        }

                    case Item.eSpecialUsedType.eSUT_MapOccureTicket:
                        {
                            break;
                        }

                    // The nickname popup is prefilled with the current names of the main character
                    // and the brother before _UPT opens it.
                    case Item.eSpecialUsedType.eSUT_ChangeNickName:
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                szUseItemPopUp_type0_txt_input0 = SingleTon.MyChar.m_ObjectInfo.m_szName;
                                szUseItemPopUp_type0_txt_input1 = SingleTon.Brother.m_BrotherInfo.m_szName;
                                _UPT = eUsePopType.eUPT_ChangeNickName;
                            }

                            break;
                        }

                    case Item.eSpecialUsedType.eSUT_NoticeToAllOnlineUser:
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                _UPT = eUsePopType.eUPT_NoticeToAllOnlineUser;
                            }
                            break;
                        }

                    case Item.eSpecialUsedType.eSUT_NoticeToGuildMember:
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                _UPT = eUsePopType.eUPT_NoticeToGuildMember;
                            }
                            break;
                        }

                    case Item.eSpecialUsedType.eSUT_IncreaseGuildMemberMaximun:
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                _UPT = eUsePopType.eUPT_IncreaseGuildMemberMaximun;
                            }
                            break;
                        }

                    // The guild war healing item offers its use button only while BGuildWar
                    // reports a guild war; otherwise no button is drawn.
                    case Item.eSpecialUsedType.eSUT_CashGuildWarHealing:
                        {
                            if (SingleTon.MyChar.m_GuildBattleInfoMgr.BGuildWar)
                            {
                                if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                                {
                                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                    OnUseItem();
                                }
                            }
                            break;
                        }

                    // ItemUseWarningUI is fetched from the common UI root and added only when
                    // missing, so repeated clicks reuse one component. setWarningType receives the
                    // message, a mode number and the items involved; here it uses mode 0 with no
                    // equipped item.
                    case Item.eSpecialUsedType.eSUT_GrowUpItem:
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);

                                ItemUseWarningUI pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ItemUseWarningUI>();

                                if (pItemUseWarningUI == null)
                                {
                                    pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ItemUseWarningUI>();
                                }

                                pItemUseWarningUI.setWarningType(StringData.GetStringData(StringData.ItemUseWarningUI_5), 0, null, pIemInfo);
                            }
                            break;
                        }

                    // Class change is offered only on the Brother tab.
                    case Item.eSpecialUsedType.eSUT_Item_ChangeClass:
                        {
                            if (UILeftTab == UISideTwoTab.Brother)
                            {
                                if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                                {
                                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);

                                    ItemUseWarningUI pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ItemUseWarningUI>();

                                    if (pItemUseWarningUI == null)
                                    {
                                        pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ItemUseWarningUI>();
                                    }

                                    pItemUseWarningUI.setWarningType(StringData.GetStringData(StringData.ItemUseWarningUI_1), 0, null, pIemInfo);
                                }
                            }

                            break;
                        }

                    // Animation items get a use button in the second slot. When m_bCanVictim is 1,
                    // they also get a third-slot button that raises the pray popup flag.
                    case Item.eSpecialUsedType.eSUT_Item_Animation:
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn2, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                OnUseItem();
                            }

                            if (pIemInfo.m_pItemTemplate != null)
                            {
                                if (pIemInfo.m_pItemTemplate.m_bCanVictim == 1)
                                {
                                    if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_4)))
                                    {
                                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);

                                        if (pIemInfo != null)
                                        {
                                            // m_flagAble is true only when the current top tab is
                                            // one of the first three, and false for the fourth and
                                            // fifth. m_flagPrayPopup is raised on every click,
                                            // whatever the tab.
                                            if (m_UIInvenTopTab == eUITopTab.TopTap1 ||
                                                m_UIInvenTopTab == eUITopTab.TopTap2 ||
                                                m_UIInvenTopTab == eUITopTab.TopTap3)
                                            {
                                                m_flagAble = true;
                                            }
                                            else
                                            {
                                                m_flagAble = false;
                                            }

                                            m_flagPrayPopup = true;
                                        }
                                    }
                                }
                            }

                            break;
                        }

                    case Item.eSpecialUsedType.eSUT_Item_Costume:
                        {
                            // Costume items use the same cached equipment list as the icon click
                            // above, refetched only when it is missing or dirty.
                            ArrayList tempBrotherEquip = null;

                            if (m_pPreEquipInventory == null ||
                                m_pEquipInventory.m_bIsDirty)
                            {
                                tempBrotherEquip = m_pEquipInventory.GetList();
                                m_pPreEquipInventory = tempBrotherEquip;
                                m_pEquipInventory.m_bIsDirty = false;
                            }
                            else
                            {
                                tempBrotherEquip = m_pPreEquipInventory;
                            }

                            // The costume button is restricted while a guide mission of clear type
                            // 8 is possible, or during the tutorial. It then appears only when a
                            // mission exists, the selected item's reference ID equals
                            // m_dwMissionClearData2, and something is equipped in the same
                            // position. In tutorial mode with no current mission, nothing is
                            // drawn. No pray button is offered on this path.
                            GuideMissionTemplate pMyGuideMission = SingleTon.MyChar.m_pGuideMissionUpdater.CurrentGuideMission;

                            if ((SingleTon.MyChar.m_pGuideMissionUpdater.EGuideMissionState == GuideMissionUpdater.eGuideMissionState.eGMS_Possible &&
                                 pMyGuideMission != null &&
                                 pMyGuideMission.m_wMissionClearType == 8) ||
                                 SingleTon.MyChar.m_flagTutorialMode)
                            {
                                if (m_pCurInvenItem != null &&
                                      pMyGuideMission != null)
                                {
                                    if (m_pCurInvenItem.m_pItemTemplate.m_wRefID == pMyGuideMission.m_dwMissionClearData2)
                                    {
                                        // Only the first equipped item sharing the costume's
                                        // position is used, both for the button and as the item
                                        // passed to the warning popup in mode 0.
                                        for (byte i = 0; i < tempBrotherEquip.Count; ++i)
                                        {
                                            Item pEquipItem = (Item)tempBrotherEquip[i];
                                            ItemTemplate temp = pIemInfo.m_pItemTemplate;
                                            ItemTemplate temp2 = pEquipItem.m_pItemTemplate;

                                            if (temp.m_bPos == temp2.m_bPos)
                                            {
                                                if (FCGUIExtendStatic.Button(m_RectInvenBtn2, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_68)))
                                                {
                                                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);

                                                    ItemUseWarningUI pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ItemUseWarningUI>();

                                                    if (pItemUseWarningUI == null)
                                                    {
                                                        pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ItemUseWarningUI>();
                                                    }

                                                    pItemUseWarningUI.setWarningType(StringData.GetStringData(StringData.ItemUseWarningUI_2), 0, pEquipItem, pIemInfo);
                                                }

                                                // After tutorial step 4 the button blinks. The delay
                                                // accumulates frame time until it reaches 0.5
                                                // seconds, then resets and flips m_flagBtnStatus, so
                                                // the hover texture shows for about half a second
                                                // and hides for the next half. At 60 frames per
                                                // second that is roughly 30 passes each way. The
                                                // timer advances only on passes where this code
                                                // runs.
                                                if (SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.TutorialStep > 4)
                                                {
                                                    if (m_fTutorialBtnDelay < 0.5f)
                                                    {
                                                        m_fTutorialBtnDelay += Time.deltaTime;
                                                    }
                                                    else
                                                    {
                                                        m_fTutorialBtnDelay = 0f;
                                                        m_flagBtnStatus = !m_flagBtnStatus;
                                                    }

                                                    if (m_flagBtnStatus)
                                                    {
                                                        FCGUIExtendStatic.DrawTexture(m_RectInvenBtn2, _UseItemPopUp_type0_btn0.Hover);
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Outside a guide mission or the tutorial, the costume button
                                // shows whenever an equipped item shares the position. For items
                                // with m_bCanVictim equal to 1, the pray button opens the warning
                                // popup in mode 1 rather than setting m_flagPrayPopup.
                                for (byte i = 0; i < tempBrotherEquip.Count; ++i)
                                {
                                    Item pEquipItem = (Item)tempBrotherEquip[i];
                                    ItemTemplate temp = pIemInfo.m_pItemTemplate;
                                    ItemTemplate temp2 = pEquipItem.m_pItemTemplate;

                                    if (temp.m_bPos == temp2.m_bPos)
                                    {
                                        if (FCGUIExtendStatic.Button(m_RectInvenBtn2, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_68)))
                                        {
                                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);

                                            ItemUseWarningUI pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ItemUseWarningUI>();

                                            if (pItemUseWarningUI == null)
                                            {
                                                pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ItemUseWarningUI>();
                                            }

                                            pItemUseWarningUI.setWarningType(StringData.GetStringData(StringData.ItemUseWarningUI_2), 0, pEquipItem, pIemInfo);
                                        }
                                        break;
                                    }
                                }

                                if (pIemInfo.m_pItemTemplate != null)
                                {
                                    if (pIemInfo.m_pItemTemplate.m_bCanVictim == 1)
                                    {
                                        if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_4)))
                                        {
                                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);

                                            ItemUseWarningUI pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ItemUseWarningUI>();

                                            if (pItemUseWarningUI == null)
                                            {
                                                pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ItemUseWarningUI>();
                                            }

                                            pItemUseWarningUI.setWarningType(StringData.GetStringData(StringData.ItemUseWarningUI_3), 1, null, pIemInfo);
                                        }
                                    }
                                }
                            }
                            break;
                        }

                    case Item.eSpecialUsedType.eSUT_LottoItem:
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                OnUseItem();
                            }
                            break;
                        }

                    // The default case covers every special type not listed, including ordinary
                    // equipment. Items whose template passes CanUseUpItem get use and pray
                    // buttons. Items that are neither type 100 nor kind 12 get equip, enhance and
                    // pray buttons, and all others get none.
                    default:
                        {
                            if (pIemInfo.m_pItemTemplate.CanUseUpItem() == true)
                            {
                                if (FCGUIExtendStatic.Button(m_RectInvenBtn2, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                                {
                                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                    OnUseItem();
                                }

                                if (pIemInfo.m_pItemTemplate != null)
                                {
                                    if (pIemInfo.m_pItemTemplate.m_bCanVictim == 1)
                                    {
                                        if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_4)))
                                        {
                                            // This pray button plays e1017_PRAY rather than the
                                            // common click sound.
                                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1017_PRAY);

                                            if (pIemInfo != null)
                                            {
                                                if (m_UIInvenTopTab == eUITopTab.TopTap1 ||
                                                    m_UIInvenTopTab == eUITopTab.TopTap2 ||
                                                    m_UIInvenTopTab == eUITopTab.TopTap3)
                                                {
                                                    m_flagAble = true;
                                                }
                                                else
                                                {
                                                    m_flagAble = false;
                                                }

                                                m_flagPrayPopup = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Type 100 and kind 12 items get no equip or enhance actions on
                                // this page.
                                if (pIemInfo.m_pItemTemplate.m_bType != 100 &&
                                    pIemInfo.m_pItemTemplate.m_bKind != 12)
                                {
                                    // The path narrows while a guide mission of clear type 2 is
                                    // possible, or during the tutorial. Only the equip button is
                                    // shown, and only when a mission exists and the item's
                                    // reference ID equals m_dwMissionClearData2 or
                                    // m_dwMissionClearData1 is 2. Enhance and pray buttons are
                                    // left out on this path.
                                    GuideMissionTemplate pMyGuideMission = SingleTon.MyChar.m_pGuideMissionUpdater.CurrentGuideMission;

                                    if ((pMyGuideMission != null &&
                                        SingleTon.MyChar.m_pGuideMissionUpdater.EGuideMissionState == GuideMissionUpdater.eGuideMissionState.eGMS_Possible &&
                                        pMyGuideMission.m_wMissionClearType == 2) ||
                                        SingleTon.MyChar.m_flagTutorialMode)
                                    {
                                        if (m_pCurInvenItem != null &&
                                           pMyGuideMission != null)
                                        {
                                            if (m_pCurInvenItem.m_pItemTemplate.m_wRefID == pMyGuideMission.m_dwMissionClearData2 ||
                                                pMyGuideMission.m_dwMissionClearData1 == 2) //인챈트도 허용
                                            {
                                                if (FCGUIExtendStatic.Button(m_RectInvenBtn1, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_5)))
                                                {
                                                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                                    OnSendEquipItem();
                                                }

                                                // This is the same half-second blink as the costume
                                                // button, but without a tutorial step check, so it
                                                // also blinks during an eligible guide mission
                                                // outside the tutorial. It shares
                                                // m_fTutorialBtnDelay and m_flagBtnStatus with the
                                                // costume blink.
                                                if (m_fTutorialBtnDelay < 0.5f)
                                                {
                                                    m_fTutorialBtnDelay += Time.deltaTime;
                                                }
                                                else
                                                {
                                                    m_fTutorialBtnDelay = 0f;
                                                    m_flagBtnStatus = !m_flagBtnStatus;
                                                }

                                                if (m_flagBtnStatus)
                                                {
                                                    FCGUIExtendStatic.DrawTexture(m_RectInvenBtn1, _UseItemPopUp_type0_btn0.hover);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (FCGUIExtendStatic.Button(m_RectInvenBtn1, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_5)))
                                        {
                                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                                            OnSendEquipItem();
                                        }

                                        // The enhance button builds the list of candidate
                                        // materials from the sack and opens the enhance popup.
                                        // m_pEnhanceItemList and m_pCurSubEnhanceItem are cleared
                                        // first so entries from an earlier opening do not carry
                                        // into the new list.
                                        if (FCGUIExtendStatic.Button(m_RectInvenBtn2, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.CharacterObject_257)))
                                        {
                                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);

                                            ArrayList pInventoryList = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();

                                            float fyPos = 0f;

                                            m_pEnhanceItemList.Clear();
                                            m_pCurSubEnhanceItem = null;

                                            // Each accepted item takes its popup y position from
                                            // fyPos, which then advances by 45, so entries stack
                                            // at 0, 45, 90 and so on. The selected item itself is
                                            // skipped by ID.
                                            for (int i = 0; i < pInventoryList.Count; ++i)
                                            {
                                                Item pSubItem = (Item)pInventoryList[i];

                                                if (pSubItem.m_dwID == m_pCurInvenItem.m_dwID)
                                                {
                                                    continue;
                                                }

                                                // A type 100 item is accepted only when its kind
                                                // fits the selected item's type. Weapons take weapon
                                                // kind; defence, leg and foot items take defence
                                                // kind; necklaces and rings take accessory kind. Any
                                                // other selected type accepts no type 100 item.
                                                if (pSubItem.m_pItemTemplate.m_bType == 100)
                                                {
                                                    switch (m_pCurInvenItem.m_pItemTemplate.m_bType)
                                                    {
                                                        case (byte)PktED.eTYPE.TYPE_WEAPON:
                                                            if (pSubItem.m_pItemTemplate.m_bKind == (byte)PktED.eKIND.KIND_WEAPON)
                                                            {
                                                                pSubItem.SetItemPopupUIData(fyPos);
                                                                m_pEnhanceItemList.Add(pSubItem);
                                                                fyPos += 45f;
                                                            }
                                                            break;

                                                        case (byte)PktED.eTYPE.TYPE_DEFENCE:
                                                        case (byte)PktED.eTYPE.TYPE_LEG:
                                                        case (byte)PktED.eTYPE.TYPE_FOOT:
                                                            if (pSubItem.m_pItemTemplate.m_bKind == (byte)PktED.eKIND.KIND_DEFENCE)
                                                            {
                                                                pSubItem.SetItemPopupUIData(fyPos);
                                                                m_pEnhanceItemList.Add(pSubItem);
                                                                fyPos += 45f;
                                                            }
                                                            break;

                                                        case (byte)PktED.eTYPE.TYPE_NECKLACE:
                                                        case (byte)PktED.eTYPE.TYPE_RING:
                                                            if (pSubItem.m_pItemTemplate.m_bKind == (byte)PktED.eKIND.KIND_ACCESSORY)
                                                            {
                                                                pSubItem.SetItemPopupUIData(fyPos);
                                                                m_pEnhanceItemList.Add(pSubItem);
                                                                fyPos += 45f;
                                                            }

                                                            break;
                                                    }
                                                }
                                                else if (pSubItem.ESUP == Item.eSpecialUsedType.eSUT_Item_EnchantReset)
                                                {
                                                    pSubItem.SetItemPopupUIData(fyPos);
                                                    m_pEnhanceItemList.Add(pSubItem);
                                                    fyPos += 45f;
                                                }
                                                else if (pSubItem.ESUP == Item.eSpecialUsedType.eSUT_Item_RedistributionStat)
                                                {
                                                    pSubItem.SetItemPopupUIData(fyPos);
                                                    m_pEnhanceItemList.Add(pSubItem);
                                                    fyPos += 45f;
                                                }

                                                // An item with the same reference ID as the selected
                                                // one is also accepted when its grade is not zero.
                                                // This check runs independently of the chain above,
                                                // so an item meeting both gets two entries at two
                                                // positions.
                                                if (pSubItem.m_pItemTemplate.m_wRefID == m_pCurInvenItem.m_pItemTemplate.m_wRefID)
                                                {
                                                    if (pSubItem.m_nGrade != 0)
                                                    {
                                                        pSubItem.SetItemPopupUIData(fyPos);
                                                        m_pEnhanceItemList.Add(pSubItem);
                                                        fyPos += 45f;
                                                    }
                                                }
                                            }

                                            // The scroll content height comes from the total
                                            // offset; for example, three entries give fyPos 135
                                            // and a height of CalScreenHeight(135), while no
                                            // entries give zero. The popup opens with no enhance
                                            // item chosen and both scroll positions reset to the
                                            // top.
                                            m_RectEnhanceItemScrollView = new Rect(0, 0, GlobalData.CalScreenWidth(180), GlobalData.CalScreenHeight(fyPos));
                                            m_flagEnhancePopup = true;
                                            m_pCurEnhanceItem = null;
                                            m_EnhanceItemScrollPos = new Vector2(0, 0);
                                            m_EnhanceInfoScrollPos = new Vector2(0, 0);
                                        }

                                        if (pIemInfo.m_pItemTemplate != null)
                                        {
                                            if (pIemInfo.m_pItemTemplate.m_bCanVictim == 1)
                                            {
                                                if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_4)))
                                                {
                                                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1017_PRAY);

                                                    if (pIemInfo != null)
                                                    {
                                                        if (m_UIInvenTopTab == eUITopTab.TopTap1 ||
                                                            m_UIInvenTopTab == eUITopTab.TopTap2 ||
                                                            m_UIInvenTopTab == eUITopTab.TopTap3)
                                                        {
                                                            m_flagAble = true;
                                                        }
                                                        else
                                                        {
                                                            m_flagAble = false;
                                                        }

                                                        m_flagPrayPopup = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            break;
                        }

                    // The random present opens GiftSelectionUI, reused if already on the common UI
                    // root, and hands it the Christmas present type, the sack inventory and the
                    // selected inventory item.
                    case Item.eSpecialUsedType.eSUT_Item_RandomPresent:
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_3)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);

                                GiftSelectionUI pGiftSelectionUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<GiftSelectionUI>();

                                if (pGiftSelectionUI == null)
                                {
                                    pGiftSelectionUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<GiftSelectionUI>();
                                }

                                pGiftSelectionUI.EPUT = GiftSelectionUI.ePopUpType.ePUT_ChristmasPresent;
                                pGiftSelectionUI.SackInventory = m_pSackInventory;
                                pGiftSelectionUI.CurInvenItem = m_pCurInvenItem;
                            }
                            break;
                        }
                }
            }
            else
            {
                // In the warehouse, the warehouse focus is cleared on every pass while an item is
                // shown.
                m_WareHouse.FocusClear();

                // The store button sends a move request built from the item's sack position, the
                // empty warehouse position returned by GetEmptyPos, and both inventories' IDs. The
                // item moves only when the request is handled. The equipped selection is dropped
                // after sending.
                if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_69)))
                {
                    Item pSwapItem = pIemInfo;

                    byte SackItemPos = m_pSackInventory.GetItemPos(pSwapItem.m_dwID);
                    byte WareHouseEmptyPos = m_pWareHouseInventory.GetEmptyPos();

                    SingleTon.MyChar.SendCS_IM_MOVEITEM_REQ(m_pSackInventory.m_dwID, pSwapItem.m_dwID, SackItemPos, m_pWareHouseInventory.m_dwID, WareHouseEmptyPos);

                    m_pCurEquipItem = null;
                }
            }
        }
        else
        {
            // Without an inventory selection, the buttons act on the shown item as equipment. On
            // the fifth tab, an item with a nonzero look socket ID gets a button that opens the
            // warning popup in mode 2; on any other tab, an unequip button is drawn.
            switch (m_UIInvenTopTab)
            {
                case eUITopTab.TopTap5:
                    {
                        if (pIemInfo.m_dwLookSocketID != 0)
                        {
                            if (FCGUIExtendStatic.Button(m_RectInvenBtn3, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_70)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);

                                ItemUseWarningUI pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ItemUseWarningUI>();

                                if (pItemUseWarningUI == null)
                                {
                                    pItemUseWarningUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ItemUseWarningUI>();
                                }

                                pItemUseWarningUI.setWarningType(StringData.GetStringData(StringData.ItemUseWarningUI_4), 2, null, pIemInfo);
                            }
                        }

                        break;
                    }
                default:
                    {
                        if (FCGUIExtendStatic.Button(m_RectInvenBtn1, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_6)))
                        {
                            // In tutorial mode, a click on unequip returns from the method at
                            // once, so no sound plays and OnSendUnEquipItem is not called.
                            if (SingleTon.MyChar.m_flagTutorialMode)
                                return;

                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundTable.e1000_UIBTN);
                            OnSendUnEquipItem();
                        }

                        break;
                    }
            }
        }
    }
}
