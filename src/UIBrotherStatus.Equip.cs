/*
 * Turns the player's current item selection into inventory requests sent through SingleTon.MyChar,
 * and drives the brother status screen. It moves, swaps, deletes or unequips the selected sack or
 * equip item, and sends requests against the equip inventory that OnChaneEquip picks from the
 * active tab. It forwards drag input to the scroll lists and slides three popup groups in and out
 * each frame. It also fills the display strings for both the brother and the player's own
 * character. The pieces share selection fields (m_pCurInvenItem, m_pCurEquipItem), per-popup
 * status counters (0 sliding in, 1 shown, 2 sliding out) and GlobalData.g_flagGUIEnabled, which is
 * cleared while any popup is active and restored when it finishes closing.
 */
using UnityEngine;

public partial class UIBrotherStatus
{
    /// <summary>
    /// eUPT_NULL is an alias of eUPT_None, so both equal 0 and compare equal.
    /// </summary>
    private enum eUsePopType
    {
        eUPT_None,
        eUPT_IncreaseGuildMemberMaximun,
        eUPT_NoticeToGuildMember,
        eUPT_NoticeToAllOnlineUser,
        eUPT_ChangeNickName,
        eUPT_INcraseInventpry,
        eUPT_ReallyEnchantPurpleSubItem, eUPT_NULL = eUPT_None
    };

    /// <summary>
    /// eMV_None is pinned to 0; the other four members follow as 1 through 4 in declaration order.
    /// </summary>
    public enum eMoveVisivle
    {
        eMV_None = 0,
        eMV_VisibleOn,
        eMV_VisibleOff,
        eMV_VisibleOn_None,
        eMV_VisibleOff_None
    }

    /// <summary>
    /// Sends a delete request for the selected sack item, passing the sack id, the item id and the
    /// slot found by looking that id up in the sack. Nothing is sent when no item is selected, and
    /// the selection is left in place afterwards.
    /// </summary>
    public void OnPrayItem()
    {
        Item pItem = m_pCurInvenItem;
        if (pItem != null)
        {
            byte byPos = m_pSackInventory.GetItemPos(pItem.m_dwID);
            SingleTon.MyChar.SendCS_IM_DELITEM_REQ(m_pSackInventory.m_dwID, pItem.m_dwID, byPos);
        }
    }

    public void OnSendEquipItem()
    {
        if (m_pCurInvenItem == null)
        {
            return;
        }
        Item pItem = m_pCurInvenItem;
        if (pItem == null)
        {
            return;
        }
        // A position of 255 is treated as the item not being in the sack, and no request is sent
        // for it.
        byte byPos = m_pSackInventory.GetItemPos(pItem.m_dwID);
        if (byPos != 255)
        {
            // The target slot comes from the item template's m_bPos, so each item type has one
            // fixed equip slot. An empty slot yields a plain move; an occupied slot yields a
            // change request that also carries the id of the item already equipped there.
            Item pEquipItem = m_pEquipInventory.GetItem(pItem.m_pItemTemplate.m_bPos);
            if (pEquipItem == null)
            {
                SingleTon.MyChar.SendCS_IM_MOVEITEM_REQ(
                    m_pSackInventory.m_dwID,
                    pItem.m_dwID,
                    byPos,
                    m_pEquipInventory.m_dwID,
                    pItem.m_pItemTemplate.m_bPos);
            }
            else
            {
                SingleTon.MyChar.SendCS_IM_CHANGEITEM_REQ(
                    m_pSackInventory.m_dwID,
                    pItem.m_dwID,
                    byPos,
                    m_pEquipInventory.m_dwID,
                    pEquipItem.m_dwID,
                    pItem.m_pItemTemplate.m_bPos);
            }
        }
        // The selection is cleared even when the 255 check skipped sending, so a failed lookup
        // still deselects the item.
        m_pCurInvenItem = null;
    }

    /// <summary>
    /// Moves the selected equipped item into the sack slot returned by GetEmptyPos and clears the
    /// selection only when something was selected.
    /// </summary>
    public void OnSendUnEquipItem()
    {
        if (m_pCurEquipItem != null)
        {
            Item pItem = m_pCurEquipItem;
            byte byPos = m_pEquipInventory.GetItemPos(pItem.m_dwID);
            byte byEmptyPos = m_pSackInventory.GetEmptyPos();
            SingleTon.MyChar.SendCS_IM_MOVEITEM_REQ(
                m_pEquipInventory.m_dwID,
                pItem.m_dwID,
                byPos,
                m_pSackInventory.m_dwID,
                byEmptyPos);
            m_pCurEquipItem = null;
        }
        return;
    }

    /// <summary>
    /// The Brother tab binds the brother's equip inventory and every other tab binds the player's
    /// own. The equip and unequip requests above read m_pEquipInventory, so this choice decides
    /// whose gear they change.
    /// </summary>
    void OnChaneEquip()
    {
        if (UILeftTab == UISideTwoTab.Brother)
        {
            m_pEquipInventory = SingleTon.m_Brother.m_InventoryMgr.m_pEquipInventory;
        }
        else
        {
            m_pEquipInventory = SingleTon.MyChar.m_InventoryMgr.m_pEquipInventory;
        }
    }

    /// <summary>
    /// The inventory list scrolls only while g_flagGUIEnabled is set, and OnAnimationPopup clears
    /// that flag while any popup is active. The two enhance lists scroll only while the enhance
    /// popup flag is up.
    /// </summary>
    void OnDragScroll()
    {
        if (GlobalData.g_flagGUIEnabled)
        {
            GlobalData.OnDragList(m_RectInvenScroll, ref m_InvenScrollPos, true, 4);
        }
        if (m_flagEnhancePopup)
        {
            GlobalData.OnDragList(m_RectEnhanceItemScroll, ref m_EnhanceItemScrollPos, false, 6);
            GlobalData.OnDragList(m_RectEnhanceInfoScroll, ref m_EnhanceInfoScrollPos, false, 7);
        }
        if (m_UIAchievement != null)
        {
            m_UIAchievement.OnDragScrollView();
        }
    }

    /// <summary>
    /// Runs one animation step for each of three popup groups and is meant to be called every
    /// frame. For as long as a group's flag is set, the brother display buttons are paused and the
    /// global GUI flag is cleared, even while the popup just sits at status 1.
    /// </summary>
    void OnAnimationPopup()
    {
        // The general, pray and enhance popups share one status counter and one rectangle, so only
        // one of them can be animating at a time.
        if (m_flagPopup || m_flagPrayPopup || m_flagEnhancePopup)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            GlobalData.g_flagGUIEnabled = false;
            if (0 == m_nPopupStatus)
            {
                if (m_RectPopupArea.y < GlobalData.CalScreenHeight(0))
                {
                    // Each frame the rectangle moves by CalScreenHeight(40) scaled by
                    // deltaTime*40; at a deltaTime of 0.02 the step is 0.8 times
                    // CalScreenHeight(40), so the speed does not depend on frame rate.
                    m_RectPopupArea.y += GlobalData.CalScreenHeight((float)40) * Time.deltaTime * 40;
                }
                // This is a separate check rather than an else, so the frame that overshoots the
                // rest position clamps it and reaches status 1 at once.
                if (m_RectPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    m_RectPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nPopupStatus = 1;
                }
            }
            if (2 == m_nPopupStatus)
            {
                // Slides back up until the top reaches CalScreenHeight(-480), the parked position
                // that the slide-in starts from.
                if (m_RectPopupArea.y > GlobalData.CalScreenHeight(-480))
                {
                    m_RectPopupArea.y -= GlobalData.CalScreenHeight((float)40) * Time.deltaTime * 40;
                }
                else
                {
                    m_RectPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_nPopupStatus = 0;
                    // Finishing the close clears all three shared flags together, whichever one
                    // opened the popup, then resumes the buttons and re-enables the GUI.
                    m_flagPopup = false;
                    m_flagPrayPopup = false;
                    m_flagEnhancePopup = false;
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                }
            }
        }
        if (m_flagEnhancePopup2)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            GlobalData.g_flagGUIEnabled = false;
            // The second enhance popup repeats the same slide with its own status and rectangle,
            // so it can animate alongside the first group.
            if (0 == m_nPopupStatus2)
            {
                if (m_RectEnhancePopup2Area.y < GlobalData.CalScreenHeight(0))
                {
                    m_RectEnhancePopup2Area.y += GlobalData.CalScreenHeight((float)40) * Time.deltaTime * 40;
                }
                if (m_RectEnhancePopup2Area.y >= GlobalData.CalScreenHeight(0))
                {
                    m_RectEnhancePopup2Area.y = GlobalData.CalScreenHeight(0);
                    m_nPopupStatus2 = 1;
                }
            }
            if (2 == m_nPopupStatus2)
            {
                if (m_RectEnhancePopup2Area.y > GlobalData.CalScreenHeight(-480))
                {
                    m_RectEnhancePopup2Area.y -= GlobalData.CalScreenHeight((float)40) * Time.deltaTime * 40;
                }
                else
                {
                    m_RectEnhancePopup2Area.y = GlobalData.CalScreenHeight(-480);
                    m_nPopupStatus2 = 0;
                    // Closing this popup also drops the enhance and inventory item selections, so
                    // later equip or pray actions find no selected item.
                    m_pCurEnhanceItem = null;
                    m_pCurInvenItem = null;
                    m_flagEnhancePopup2 = false;
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                }
            }
        }

        if (m_flagSubItemPopup)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            GlobalData.g_flagGUIEnabled = false;
            // The sub item popup uses the same three-state slide with its own counter and
            // rectangle; it clears only its own flag when it closes.
            if (0 == m_nSubItemPopupStatus)
            {
                if (m_RectSubItemPopupArea.y < GlobalData.CalScreenHeight(0))
                {
                    m_RectSubItemPopupArea.y += GlobalData.CalScreenHeight((float)40) * Time.deltaTime * 40;
                }
                if (m_RectSubItemPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    m_RectSubItemPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nSubItemPopupStatus = 1;
                }
            }
            if (2 == m_nSubItemPopupStatus)
            {
                if (m_RectSubItemPopupArea.y > GlobalData.CalScreenHeight(-480))
                {
                    m_RectSubItemPopupArea.y -= GlobalData.CalScreenHeight((float)40) * Time.deltaTime * 40;
                }
                else
                {
                    m_RectSubItemPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_nSubItemPopupStatus = 0;
                    m_flagSubItemPopup = false;
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Owner에게 표시되는 캐릭터 정보 셋팅
    /// </summary>
    public void SetUpInfo()
    {
        // 형제 정보 셋팅	
        if (m_BrotherStatAndItem.m_TexChar == null)
        {
            // The portrait sprite is fetched only while the field is still null, so repeated calls
            // reuse the texture already loaded.
            m_BrotherStatAndItem.m_TexChar = VALRERENAtlasManager.Instance.getVALRERENSprite(
                "CT_P_GCCa2C",
                VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        }
        m_BrotherStatAndItem.m_szStatArt = StringData.GetStringData(StringData.UIBrotherStatus_36, SingleTon.Brother.m_BrotherInfo.m_szName.ToString());
        // Each value follows a newline, which starts the column one line down and puts every value
        // on its own row.
        m_BrotherStatAndItem.m_szStatText = "\n" +
            SingleTon.Brother.m_BrotherInfo.m_wLevel + "\n" +
            SingleTon.Brother.m_BrotherInfo.m_wAP + "\n" +
            SingleTon.Brother.m_BrotherInfo.m_wDP + "\n" +
            SingleTon.Brother.m_BrotherInfo.m_wBlockingRate + "\n" +
            SingleTon.Brother.m_BrotherInfo.m_wCriticalRate + "\n";
        m_BrotherStatAndItem.m_szStatArt1 = StringData.GetStringData(StringData.UIBrotherStatus_37, SingleTon.Brother.m_BrotherInfo.m_szName.ToString(), SingleTon.Brother.m_BrotherInfo.m_wLevel.ToString());
        m_BrotherStatAndItem.m_szStatArt2[0] = StringData.GetStringData(StringData.UIBrotherStatus_38);//hp
        m_BrotherStatAndItem.m_szStatArt2[1] = StringData.GetStringData(StringData.UIBrotherStatus_39);//e
        m_BrotherStatAndItem.m_szStatArt3[0] = StringData.GetStringData(StringData.UIBrotherStatus_40);//파워
        m_BrotherStatAndItem.m_szStatArt3[1] = StringData.GetStringData(StringData.UIBrotherStatus_41);//방어

        m_BrotherStatAndItem.m_szStatText1 = SingleTon.Brother.m_BrotherInfo.m_wHp + "/" + SingleTon.Brother.m_BrotherInfo.m_wHpMax;
        // Experience is shown relative to the start of the current level and clamped at 0. For
        // example, exp 1500, level exp 1000 and next level exp 2000 give "500/1000".
        long biCharExp = (long)(SingleTon.Brother.m_BrotherInfo.m_biExp - SingleTon.Brother.m_BrotherInfo.m_biLevelExp);
        if (biCharExp < 0)
        {
            biCharExp = 0;
        }
        long biNextExp = (long)(SingleTon.Brother.m_BrotherInfo.m_biNextLevelExp - SingleTon.Brother.m_BrotherInfo.m_biLevelExp);
        m_BrotherStatAndItem.m_szExp = biCharExp + "/" + biNextExp;

        m_BrotherStatAndItem.m_szStatText2[0] = SingleTon.Brother.m_BrotherInfo.m_wAP.ToString();
        m_BrotherStatAndItem.m_szStatText2[1] = SingleTon.Brother.m_BrotherInfo.m_wDP.ToString();
        // The leading newlines in these entries offset the values vertically within their text
        // block.
        m_BrotherStatAndItem.m_szStatText2[2] = "\n" + SingleTon.Brother.m_BrotherInfo.m_wBlockingRate;
        m_BrotherStatAndItem.m_szStatText2[3] = "\n" + SingleTon.Brother.m_BrotherInfo.m_wCriticalRate;

        m_BrotherStatAndItem.m_szStatText3[0] = SingleTon.Brother.m_BrotherInfo.m_wStr.ToString();
        m_BrotherStatAndItem.m_szStatText3[1] = SingleTon.Brother.m_BrotherInfo.m_wDex.ToString();
        m_BrotherStatAndItem.m_szStatText3[2] = "\n" + SingleTon.Brother.m_BrotherInfo.m_wInt;
        m_BrotherStatAndItem.m_szStatText3[3] = "\n" + SingleTon.Brother.m_BrotherInfo.m_wCon;
        m_BrotherStatAndItem.m_szStatText3[4] = "\n\n" + SingleTon.Brother.m_BrotherInfo.m_wCha;

        // The mood values are halved and shown as percentages, so a stored 150 shows as "75%".
        m_BrotherStatAndItem.m_szStatText4[0] = (SingleTon.Brother.m_BrotherInfo.m_wHappy / 2).ToString() + "%";
        m_BrotherStatAndItem.m_szStatText4[1] = (SingleTon.Brother.m_BrotherInfo.m_wAnnoy / 2).ToString() + "%";
        m_BrotherStatAndItem.m_szStatText4[2] = (SingleTon.Brother.m_BrotherInfo.m_wAtkPwr / 2).ToString() + "%";
        m_BrotherStatAndItem.m_szStatText4[3] = (SingleTon.Brother.m_BrotherInfo.m_wAngel / 2).ToString() + "%";
        m_BrotherStatAndItem.m_szStatText4[4] = (SingleTon.Brother.m_BrotherInfo.m_wDevil / 2).ToString() + "%";

        // Bar widths are the stored value over 200, so 200 gives a width of 1. Happy and Angel are
        // negated, giving them the opposite sign to Annoy, AtkPwr and Devil; for example, Happy
        // 100 gives -0.5.
        m_CRectPopupStat_Happy.WidthPercent = -(float)SingleTon.Brother.m_BrotherInfo.m_wHappy / 200;
        m_CRectPopupStat_Annoy.WidthPercent = (float)SingleTon.Brother.m_BrotherInfo.m_wAnnoy / 200;
        m_CRectPopupStat_AtkPwr.WidthPercent = (float)SingleTon.Brother.m_BrotherInfo.m_wAtkPwr / 200;
        m_CRectPopupStat_Angel.WidthPercent = -(float)SingleTon.Brother.m_BrotherInfo.m_wAngel / 200;
        m_CRectPopupStat_Devil.WidthPercent = (float)SingleTon.Brother.m_BrotherInfo.m_wDevil / 200;

        // Only the Angel and Devil types set the full bar. Any other type leaves the width it
        // already had.
        switch (SingleTon.Brother.m_BrotherInfo.EADT)
        {
            case eAngelDevilType.eADT_Angel:
                m_CRectPopupStat_FullAngelDevil.WidthPercent = (float)SingleTon.Brother.m_BrotherInfo.m_wAngel / 200;
                break;
            case eAngelDevilType.eADT_Devil:
                m_CRectPopupStat_FullAngelDevil.WidthPercent = (float)SingleTon.Brother.m_BrotherInfo.m_wDevil / 200;
                break;
        }

        // 장로 정보

        if (m_ElderStatAndItem.m_TexChar == null)
        {
            // The player's own character uses a different sprite name but the same atlas and the
            // same load-once rule as the brother.
            m_ElderStatAndItem.m_TexChar = VALRERENAtlasManager.Instance.getVALRERENSprite(
                "CT_P_User001",
                VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        }
        m_ElderStatAndItem.m_szStatArt = StringData.GetStringData(StringData.UIBrotherStatus_36, SingleTon.MyChar.m_ObjectInfo.m_szName.ToString());
        // The same format as the brother's block, but the attack value comes from m_wAttackPower
        // instead of m_wAP.
        m_ElderStatAndItem.m_szStatText = "\n" +
            SingleTon.MyChar.m_ObjectInfo.m_wLevel + "\n" +
            SingleTon.MyChar.m_ObjectInfo.m_wAttackPower + "\n" +
            SingleTon.MyChar.m_ObjectInfo.m_wDP + "\n" +
            SingleTon.MyChar.m_ObjectInfo.m_wBlockingRate + "\n" +
            SingleTon.MyChar.m_ObjectInfo.m_wCriticalRate + "\n";
        m_ElderStatAndItem.m_szStatArt1 = StringData.GetStringData(StringData.UIBrotherStatus_37, SingleTon.MyChar.m_ObjectInfo.m_szName.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wLevel.ToString());
        m_ElderStatAndItem.m_szStatArt2[0] = StringData.GetStringData(StringData.UIBrotherStatus_38);//hp
        m_ElderStatAndItem.m_szStatArt2[1] = StringData.GetStringData(StringData.UIBrotherStatus_39);//e
        m_ElderStatAndItem.m_szStatArt3[0] = StringData.GetStringData(StringData.UIBrotherStatus_40);//파워
        m_ElderStatAndItem.m_szStatArt3[1] = StringData.GetStringData(StringData.UIBrotherStatus_41);//방어
        // Only the player's block fills m_szStatArt4, adding two captions that the brother's block
        // does not set.
        m_ElderStatAndItem.m_szStatArt4[0] = StringData.GetStringData(StringData.UIBrotherStatus_42);//명성
        m_ElderStatAndItem.m_szStatArt4[1] = StringData.GetStringData(StringData.UIBrotherStatus_43);//악명

        m_ElderStatAndItem.m_szStatText1 = SingleTon.MyChar.m_ObjectInfo.m_wHp + "/" + SingleTon.MyChar.m_ObjectInfo.m_wHpMax;
        biCharExp = (long)(SingleTon.MyChar.m_ObjectInfo.m_biExp - SingleTon.MyChar.m_ObjectInfo.m_biLevelExp);
        if (biCharExp < 0)
        {
            biCharExp = 0;
        }
        biNextExp = (long)(SingleTon.MyChar.m_ObjectInfo.m_biNextLevelExp - SingleTon.MyChar.m_ObjectInfo.m_biLevelExp);
        m_ElderStatAndItem.m_szExp = biCharExp + "/" + biNextExp;

        m_ElderStatAndItem.m_szStatText2[0] = SingleTon.MyChar.m_ObjectInfo.m_wAttackPower.ToString();
        m_ElderStatAndItem.m_szStatText2[1] = SingleTon.MyChar.m_ObjectInfo.m_wDP.ToString();
        m_ElderStatAndItem.m_szStatText2[2] = "\n" + SingleTon.MyChar.m_ObjectInfo.m_wBlockingRate;
        m_ElderStatAndItem.m_szStatText2[3] = "\n" + SingleTon.MyChar.m_ObjectInfo.m_wCriticalRate;

        m_ElderStatAndItem.m_szStatText3[0] = SingleTon.MyChar.m_ObjectInfo.m_wStr.ToString();
        m_ElderStatAndItem.m_szStatText3[1] = SingleTon.MyChar.m_ObjectInfo.m_wDex.ToString();
        m_ElderStatAndItem.m_szStatText3[2] = "\n" + SingleTon.MyChar.m_ObjectInfo.m_wInt;
        m_ElderStatAndItem.m_szStatText3[3] = "\n" + SingleTon.MyChar.m_ObjectInfo.m_wCon;
        m_ElderStatAndItem.m_szStatText3[4] = "\n\n" + SingleTon.MyChar.m_ObjectInfo.m_wCha;

        // Unlike the brother's halved percentages, this row shows rank, fame and notoriety as raw
        // numbers, and no bar widths are set for them.
        m_ElderStatAndItem.m_szStatText4[0] = SingleTon.MyChar.m_ObjectInfo.m_dwRank.ToString();
        m_ElderStatAndItem.m_szStatText4[1] = SingleTon.MyChar.m_ObjectInfo.m_wFame.ToString();
        m_ElderStatAndItem.m_szStatText4[2] = "\n" + SingleTon.MyChar.m_ObjectInfo.m_wNotorious.ToString();
    }
}
