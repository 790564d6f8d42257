/*
 * Filters the character's sack inventory into the list shown under the selected top tab, sorts it
 * by template order ID and lays out item and empty-slot rectangles, and sets a per-tab "new" flag
 * for items marked new. The equipped-item list is cached in m_pPreEquipInventory and re-read only
 * when the equip inventory's m_bIsDirty flag is set; both equip methods share that cache and clear
 * the flag. The rest draws with Unity's immediate-mode GUI: equipped icons with selection and
 * enhance grade, and the info, pray and sub-item popups, whose buttons close them by setting a
 * status field to 2. SetStatGap prepares stat-gap strings and their styles, and SetEnhancePercent
 * derives a percent clamped to 0–100.
 */
using System;
using UnityEngine;
using System.Collections;

public partial class UIBrotherStatus
{
    /// <summary>
    /// Builds two style lists that stay index-aligned with the item's power-gap and stat-gap
    /// strings, and positions the two gap columns. Accessories move the first column to x 125
    /// instead of 110. Each string is rewritten in place with a newline prefix, so every further
    /// call on the same item prepends another set of newlines.
    /// </summary>
    public void SetStatGap()
    {
        // Cleared first so that style index i always matches gap string i after the loops below.
        this.m_GUIStyleGap1.Clear();
        this.m_GUIStyleGap2.Clear();
        
        if (m_pCurInvenItem.m_pItemTemplate.IsAccessory() == true)
        {
            this.m_RectInfoItemStatGap1 = new Rect(GlobalData.CalScreenWidth(125) , GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160 ), GlobalData.CalScreenHeight(250));
            this.m_RectInfoItemStatGap2 = new Rect(GlobalData.CalScreenWidth(220) , GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160 ), GlobalData.CalScreenHeight(250));
        }
        else
        {
            this.m_RectInfoItemStatGap1 = new Rect(GlobalData.CalScreenWidth(110) , GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160 ), GlobalData.CalScreenHeight(250));
            this.m_RectInfoItemStatGap2 = new Rect(GlobalData.CalScreenWidth(220) , GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160 ), GlobalData.CalScreenHeight(250));
        }
        
        for (int i = 0; i < m_pCurInvenItem.m_szItemPowerGapInfo.Count; i++)
        {
            // The character at index 1 picks the style: '+' gives Text32, '-' gives Text9,
            // anything else Text23. Each entry must therefore hold at least two characters.
            if(m_pCurInvenItem.m_szItemPowerGapInfo[i][1].Equals('+') == true)
            {
                this.m_GUIStyleGap1.Add(GlobalData.GetGUIStyle(eGUIStyle.Text32));
            }
            else if(m_pCurInvenItem.m_szItemPowerGapInfo[i][1].Equals('-') == true)
            {
                this.m_GUIStyleGap1.Add(GlobalData.GetGUIStyle(eGUIStyle.Text9));
            }
            else
            {
                this.m_GUIStyleGap1.Add(GlobalData.GetGUIStyle(eGUIStyle.Text23));
            }
            // Entry i gets i newlines, e.g. entry 0 none and entry 3 "\n\n\n", so all entries can
            // be drawn in the same rect and still land on separate lines.
            string strS = string.Empty;
            for (int j = 0; j < i; j++)
            {
                strS += "\n";
            }
            m_pCurInvenItem.m_szItemPowerGapInfo[i] = strS + m_pCurInvenItem.m_szItemPowerGapInfo[i];
        }
        
        // Same treatment as the power-gap loop, writing into the second style list.
        for (int i = 0; i < m_pCurInvenItem.m_szItemStatGapInfo.Count; i++)
        {
            if(m_pCurInvenItem.m_szItemStatGapInfo[i][1].Equals('+') == true)
            {
                this.m_GUIStyleGap2.Add( GlobalData.GetGUIStyle( eGUIStyle.Text32 ) );
            }
            else if(m_pCurInvenItem.m_szItemStatGapInfo[i][1].Equals('-') == true)
            {
                this.m_GUIStyleGap2.Add( GlobalData.GetGUIStyle( eGUIStyle.Text9 ) );
            }
            else
            {
                this.m_GUIStyleGap2.Add( GlobalData.GetGUIStyle( eGUIStyle.Text23 ) );
            }
            string strS = string.Empty;
            for (int j = 0; j < i; j++)
            {
                strS += "\n";
            }
            m_pCurInvenItem.m_szItemStatGapInfo[i] = strS + m_pCurInvenItem.m_szItemStatGapInfo[i];
        }
    }
    /// <summary>
    /// Rebuilds m_pShowInvenItemList for the current m_UIInvenTopTab, sorts it, gives each item an
    /// x offset 102 apart, sizes the scroll view to fit, and lays out at least three empty slot
    /// frames.
    /// </summary>
    public void OnSetInvenItemList()
    {
        // Cleared before the null check, so a missing sack leaves this list empty while the shown
        // list and rects keep their earlier contents.
        m_pElderlItem.Clear();

        if (SingleTon.MyChar.m_InventoryMgr.m_pSackInventory == null)
        {
            return;
        }
        
        ArrayList pInvenList = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();
        for (int i = 0; i < pInvenList.Count; i++)
        {
            m_pElderlItem.Add( (Item)pInvenList[ i ] );
        }
        
        m_pShowInvenItemList.Clear();

        // Tabs 1 to 3 take category pair (1,1), (1,2) and (1,3); tabs 4 and 5 use the compound
        // tests below. OnCheckNew applies the same tests when setting its flags.
        switch (m_UIInvenTopTab)
        {
            case eUITopTab.TopTap1:
                {
                    for (int i = 0; i < m_pElderlItem.Count; i++)
                    {
                        Item pItem = m_pElderlItem[i];
                        ItemTemplate pItemTemp = pItem.m_pItemTemplate;
                        if( pItemTemp.m_bCategory1 == 1 && pItemTemp.m_bCategory2 == 1)
                        {
                            m_pShowInvenItemList.Add( m_pElderlItem[i] );
                        }
                    }
                }
                break;
            case eUITopTab.TopTap2:
                {
                    for (int i = 0; i < m_pElderlItem.Count; i++)
                    {
                        Item pItem = m_pElderlItem[i];
                        ItemTemplate pItemTemp = pItem.m_pItemTemplate;

                        if( pItemTemp.m_bCategory1 == 1 &&   pItemTemp.m_bCategory2 == 2)
                        {
                            m_pShowInvenItemList.Add( m_pElderlItem[i] );
                        }
                    }
                }
                break;
            case eUITopTab.TopTap3:
                {
                    for (int i = 0; i < m_pElderlItem.Count; i++)
                    {
                        Item pItem = m_pElderlItem[i];
                        ItemTemplate pItemTemp = pItem.m_pItemTemplate;
                        if(pItemTemp.m_bCategory1 == 1 &&   pItemTemp.m_bCategory2 == 3)
                        {
                            m_pShowInvenItemList.Add( m_pElderlItem[i] );
                        }
                    }
                }
                break;
            case eUITopTab.TopTap4:
                {
                    for (int i = 0; i < m_pElderlItem.Count; i++)
                    {
                        Item pItem = m_pElderlItem[i];
                        ItemTemplate pItemTemp = pItem.m_pItemTemplate;

                        // && binds tighter than ||, so an item matches if it is (1,4), or
                        // category1 0 with category2 other than 3, or any category1 3, or (4,1).
                        if (pItemTemp.m_bCategory1 == 1 && pItemTemp.m_bCategory2 == 4 ||
                            pItemTemp.m_bCategory1 == 0 && pItemTemp.m_bCategory2 != 3 ||
                            pItemTemp.m_bCategory1 == 3 || pItemTemp.m_bCategory1 == 4 && pItemTemp.m_bCategory2 == 1)
                        {
                            m_pShowInvenItemList.Add( m_pElderlItem[i] );
                        }
                    }
                }
                break;
            case eUITopTab.TopTap5:
                {
                    for (int i = 0; i < m_pElderlItem.Count; i++)
                    {
                        Item pItem = m_pElderlItem[i];
                        ItemTemplate pItemTemp = pItem.m_pItemTemplate;

                        // Category (0,3) items are shown only when their special use type is
                        // costume; (0,3) items of other types match no tab.
                        if ((pItemTemp.m_bCategory1 == 0 && pItemTemp.m_bCategory2 == 3 && pItem.ESUP == Item.eSpecialUsedType.eSUT_Item_Costume) || (pItemTemp.m_bCategory1 == 1 && pItemTemp.m_bCategory2 == 5))
                        {
                            m_pShowInvenItemList.Add(m_pElderlItem[i]);
                        }
                    }
                }
                break;
        }
        
        // Sorting happens before positions are assigned, so the x offsets follow ascending order
        // ID.
        sortIvenItem();

        // Starting at -102 makes the first item land at 0; three items get 0, 102 and 204, leaving
        // dCalPosX at 204.
        float dCalPosX = -102;
        for (int i = 0; i < m_pShowInvenItemList.Count; i++) 
        {
            dCalPosX += 102;
            m_pShowInvenItemList[i].SetShopGeneralUIData(dCalPosX, 0);
        }

        // Width is last offset + 91 before scaling, e.g. 204 - 11 + 102 = 295 for three items.
        // With no items dCalPosX stays -102 and the argument is -11.
        m_RectInvenScrollView = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0  ), GlobalData.CalScreenWidth(dCalPosX - 11 + 102 ), GlobalData.CalScreenHeight(90 ));
        
        m_pInvenEmptySlotList.Clear();
        dCalPosX = -102;
        // At least three frames are laid out, so an empty tab still shows frames at 0, 102 and
        // 204; beyond that there is one frame per shown item.
        int emptyCnt = m_pShowInvenItemList.Count;
        if (emptyCnt < 3)
        {
            emptyCnt = 3;
        }
        for (int i = 0; i < emptyCnt; i++)
        {
            dCalPosX += 102;
            m_pInvenEmptySlotList.Add( new Rect(GlobalData.CalScreenWidth(dCalPosX), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(90 )) );
        }
    }
    /// <summary>
    /// Comparison for the shown-list sort: ascending by template m_dwOrderID. A null item or
    /// template on either side compares as equal (0) rather than throwing.
    /// </summary>
    public int SortItemList(Item pLeftItem, Item pRightItem)
    {
        if (pLeftItem != null && pRightItem != null && pLeftItem.m_pItemTemplate != null && pRightItem.m_pItemTemplate != null)
        {
            return pLeftItem.m_pItemTemplate.m_dwOrderID.CompareTo(pRightItem.m_pItemTemplate.m_dwOrderID);
        }
        else
        {
            return 0;
        }
    }
    public void sortIvenItem()
    {
        m_pShowInvenItemList.Sort( SortItemList );
    }
    
    /// <summary>
    /// Resets all five flags, then raises the flag for the tab each new-marked sack item would
    /// appear under. The else-if chain tests in tab order, so one item sets at most one flag. With
    /// no sack every flag stays false.
    /// </summary>
    private void OnCheckNew()
    {
        m_flagWeaponNew = m_flagDefenceNew = m_flagAccessoryNew = m_flagUseNew = m_flagAngelDevilNew = false;

        if (SingleTon.MyChar.m_InventoryMgr.m_pSackInventory != null)
        {
            ArrayList pInvenList = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();
            for (int i = 0; i < pInvenList.Count; i++)
            {
                Item pInven = (Item)pInvenList[i];

                if (pInven.m_flagNew)
                {
                    ItemTemplate pItemTemp = pInven.m_pItemTemplate;
                    if (pItemTemp.m_bCategory1 == 1 && pItemTemp.m_bCategory2 == 1)
                    {
                        m_flagWeaponNew = true;
                    }
                    else if (pItemTemp.m_bCategory1 == 1 && pItemTemp.m_bCategory2 == 2)
                    {
                        m_flagDefenceNew = true;
                    }
                    else if (pItemTemp.m_bCategory1 == 1 && pItemTemp.m_bCategory2 == 3)
                    {
                        m_flagAccessoryNew = true;
                    }
                    else if (pItemTemp.m_bCategory1 == 1 && pItemTemp.m_bCategory2 == 4 ||
                             pItemTemp.m_bCategory1 == 0 && pItemTemp.m_bCategory2 != 3 ||
                             pItemTemp.m_bCategory1 == 3 || pItemTemp.m_bCategory1 == 4 && pItemTemp.m_bCategory2 == 1)
                    {
                        m_flagUseNew = true;
                    }
                    else if ((pItemTemp.m_bCategory1 == 0 && pItemTemp.m_bCategory2 == 3 && pInven.ESUP == Item.eSpecialUsedType.eSUT_Item_Costume) || 
                        (pItemTemp.m_bCategory1 == 1 && pItemTemp.m_bCategory2 == 5))
                    {
                        m_flagAngelDevilNew = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Clears the inventory slot's item, then swaps m_pCurEquipItem for the instance in the current
    /// equip list with the same m_dwID. If no entry matches, the old reference is kept.
    /// </summary>
    public void OnUpdateCurEquipItem()
    {
        if (m_pInvenSlotItem != null)
        {
            m_pInvenSlotItem.Item = null;
        }
        
        if (m_pCurEquipItem != null)
        {
            ArrayList pEquipList = null;
            // The list is fetched only when nothing is cached or the inventory reports a change;
            // clearing m_bIsDirty makes later calls reuse the cached list until it is set again.
            if (m_pPreEquipInventory == null || m_pEquipInventory.m_bIsDirty == true)
            {
                pEquipList = m_pEquipInventory.GetList();
                m_pPreEquipInventory = pEquipList;
                m_pEquipInventory.m_bIsDirty = false;
            }
            else
            {
                pEquipList = m_pPreEquipInventory;
            }

            for (byte i = 0; i < pEquipList.Count; i++)
            {
                // m_pPreEquipInventory is the same list as pEquipList in both branches above, so
                // indexing either reads the same entry.
                Item pItem = (Item)m_pPreEquipInventory[i];
                if (pItem.m_dwID == m_pCurEquipItem.m_dwID)
                {
                    m_pCurEquipItem = pItem;
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Draws each equipped item as an icon button at the rect for its template's m_bPos slot, so
    /// m_RectEquipPos and m_RectEquipItemEnhanceGrade need an entry for every slot value. Clicking
    /// selects the item as the current equip item and drops any inventory selection.
    /// </summary>
    private void OnViewEquippedItem()
    {
        ArrayList pEquipList = null;
        if (m_pPreEquipInventory == null || m_pEquipInventory.m_bIsDirty == true)
        {
            pEquipList = m_pEquipInventory.GetList();
            m_pPreEquipInventory = pEquipList;
            m_pEquipInventory.m_bIsDirty = false;
        }
        else
        {
            pEquipList = m_pPreEquipInventory;
        }
        for (byte i = 0; i < pEquipList.Count; i++)
        {
            Item pItem = (Item)m_pPreEquipInventory[i];

            // Icons load lazily: the first draw that finds no texture requests it by icon name.
            if (pItem.m_pItemTemplate.m_sptIconTexture == null)
            {
                pItem.m_pItemTemplate.OnIconLoad(pItem.m_pItemTemplate.m_szIconName);
            }

            // One shared style is reused for every icon, so its normal state is overwritten just
            // before each button is drawn.
            m_GuiStyle.normal = pItem.m_pItemTemplate.m_sptIconTexture;

            if (FCGUIExtendStatic.Button(m_RectEquipPos[(int)pItem.m_pItemTemplate.m_bPos], m_GuiStyle, null))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                m_pCurInvenItem = null;
                m_pCurEquipItem = pItem;
                m_flagSelectItem = false;

                // Empty entries are dropped, so only non-empty lines are counted in each text.
                string[] strStat = m_pCurEquipItem.m_szItemStatInfo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] strPower = m_pCurEquipItem.m_szItemPowerInfo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

                if (strStat.Length > strPower.Length)
                {
                    m_RectInvenInfoScrollView = new Rect(GlobalData.CalScreenWidth(0 ), GlobalData.CalScreenHeight(0 ), GlobalData.CalScreenWidth(280 ), GlobalData.CalScreenHeight(160 ));
                }
                else
                {
                    m_RectInvenInfoScrollView = new Rect(GlobalData.CalScreenWidth(0 ), GlobalData.CalScreenHeight(0 ), GlobalData.CalScreenWidth(280 ), GlobalData.CalScreenHeight(160 ));
                }
            }

            // The grade label shows only for positive grades, e.g. grade 3 reads "+3".
            if (pItem.m_nEnhanceGrade > 0)
            {
                GUI.Label(this.m_RectEquipItemEnhanceGrade[(int)pItem.m_pItemTemplate.m_bPos], "+" + pItem.m_nEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text36));
            }

            // The cursor marks the slot whose ID matches the current equip item, including an item
            // clicked earlier in this same pass.
            if (m_pCurEquipItem != null && pItem.m_dwID == m_pCurEquipItem.m_dwID)
            {
                FCGUIExtendStatic.DrawTexture(m_RectEquipPos[(int)pItem.m_pItemTemplate.m_bPos], m_TexItemSlotCursor);
            }
        }
    }
    /// <summary>
    /// Draws the stat popup inside m_RectPopupArea: the background comes from the left tab and, for
    /// the elder tab, the angel/devil type. Text comes from m_BrotherStatAndItem or
    /// m_ElderStatAndItem. The group is begun at the start and ended at the end with no early
    /// return, so the pair always matches.
    /// </summary>
    public void OnViewInfoPopup()
    {
        GUI.enabled = true;
		FCGUIExtendStatic.BeginGroup(m_RectPopupArea);

        if( this.UILeftTab == UISideTwoTab.Brother)
        {
			FCGUIExtendStatic.DrawTexture(m_RectPopup, m_TexPopup1);
        }
        else
        {
            // An angel/devil type other than the three listed draws no background.
            switch (SingleTon.Brother.m_BrotherInfo.EADT)
            {
                case eAngelDevilType.eADT_None:
					FCGUIExtendStatic.DrawTexture(m_RectPopup, m_TexPopup2);
                    break;
                case eAngelDevilType.eADT_Angel:
					FCGUIExtendStatic.DrawTexture(m_RectPopup, m_TexPopup2_Angel);
                    break;
                case eAngelDevilType.eADT_Devil:
					FCGUIExtendStatic.DrawTexture(m_RectPopup, m_TexPopup2_Devil);
                    break;
            }
        }

        switch(this.UILeftTab)
        {
            case UISideTwoTab.Brother:
                {
					FCGUIExtendStatic.DrawTexture(m_RectCharImg, this.m_BrotherStatAndItem.m_TexChar);

					GUI.Label(this.m_RectPopupStatArt1, this.m_BrotherStatAndItem.m_szStatArt1, GlobalData.GetGUIStyle(eGUIStyle.Text17));
					// The leading "\n" and "\n\n" push these texts down one and two lines inside
					// their rects.
					GUI.Label(this.m_RectPopupStatExp, "\n" + this.m_BrotherStatAndItem.m_szExp, GlobalData.GetGUIStyle(eGUIStyle.Text39));
					GUI.Label(this.m_RectPopupStatHp, "\n\n" + this.m_BrotherStatAndItem.m_szStatText1, GlobalData.GetGUIStyle(eGUIStyle.Text17));

					GUI.Label(this.m_RectPopupStatArt2[0], this.m_BrotherStatAndItem.m_szStatArt2[0], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					GUI.Label(this.m_RectPopupStatArt2[1], this.m_BrotherStatAndItem.m_szStatArt2[1], GlobalData.GetGUIStyle(eGUIStyle.Text23));

					// The loop runs over the rect array, so m_szStatText2 must hold at least as
					// many entries as m_RectPopupStatText2.
					for (int i = 0; i < this.m_RectPopupStatText2.Length; ++i)
					{
						GUI.Label(m_RectPopupStatText2[i], this.m_BrotherStatAndItem.m_szStatText2[i], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					}
					GUI.Label(this.m_RectPopupStatArt3[0], this.m_BrotherStatAndItem.m_szStatArt3[0], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					GUI.Label(this.m_RectPopupStatArt3[1], this.m_BrotherStatAndItem.m_szStatArt3[1], GlobalData.GetGUIStyle(eGUIStyle.Text23));

					for (int i = 0; i < this.m_RectPopupStatText3.Length; ++i)
					{
						GUI.Label(m_RectPopupStatText3[i], this.m_BrotherStatAndItem.m_szStatText3[i], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					}

					// None draws five bars labelled with texts [0]–[4]. Angel and Devil draw four,
					// the fourth on the combined bar, labelled with [3] for Angel and [4] for
					// Devil.
					switch (SingleTon.Brother.m_BrotherInfo.EADT)
					{
						case eAngelDevilType.eADT_None:
						{
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_Happy.rect, m_TexBar1);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_Annoy.rect, m_TexBar2);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_AtkPwr.rect, m_TexBar1);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_Angel.rect, m_TexBar1);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_Devil.rect, m_TexBar2);

							GUI.Label(this.m_CRectPopupStatText_Happy.rect, this.m_BrotherStatAndItem.m_szStatText4[0], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_Annoy.rect, this.m_BrotherStatAndItem.m_szStatText4[1], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_ApkPwr.rect, this.m_BrotherStatAndItem.m_szStatText4[2], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_Angel.rect, this.m_BrotherStatAndItem.m_szStatText4[3], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_Devil.rect, this.m_BrotherStatAndItem.m_szStatText4[4], GlobalData.GetGUIStyle(eGUIStyle.Text12));

						}
						break;
						case eAngelDevilType.eADT_Angel:
						{
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_Happy.rect, m_TexBar1);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_Annoy.rect, m_TexBar2);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_AtkPwr.rect, m_TexBar1);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_FullAngelDevil.rect, m_TexBar1);

							GUI.Label(this.m_CRectPopupStatText_Happy.rect, this.m_BrotherStatAndItem.m_szStatText4[0], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_Annoy.rect, this.m_BrotherStatAndItem.m_szStatText4[1], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_ApkPwr.rect, this.m_BrotherStatAndItem.m_szStatText4[2], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_FullAngelDevil.rect, this.m_BrotherStatAndItem.m_szStatText4[3], GlobalData.GetGUIStyle(eGUIStyle.Text12));
						}
						break;
						case eAngelDevilType.eADT_Devil:
						{
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_Happy.rect, m_TexBar1);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_Annoy.rect, m_TexBar2);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_AtkPwr.rect, m_TexBar1);
							FCGUIExtendStatic.DrawTexture(m_CRectPopupStat_FullAngelDevil.rect, m_TexBar1);

							GUI.Label(this.m_CRectPopupStatText_Happy.rect, this.m_BrotherStatAndItem.m_szStatText4[0], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_Annoy.rect, this.m_BrotherStatAndItem.m_szStatText4[1], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_ApkPwr.rect, this.m_BrotherStatAndItem.m_szStatText4[2], GlobalData.GetGUIStyle(eGUIStyle.Text12));
							GUI.Label(this.m_CRectPopupStatText_FullAngelDevil.rect, this.m_BrotherStatAndItem.m_szStatText4[4], GlobalData.GetGUIStyle(eGUIStyle.Text12));
						}
						break;
					}
                }
                break;
            case UISideTwoTab.Elder:
                {
					FCGUIExtendStatic.DrawTexture(m_RectCharImg, this.m_ElderStatAndItem.m_TexChar);
					GlobalData.g_AchievementTemplateMgr.OnDrawTitle(SingleTon.Brother.m_BrotherInfo.m_wTitleID, this.m_RectAchievement, TextAnchor.MiddleLeft);

					GUI.Label(this.m_RectPopupStatArt1, this.m_ElderStatAndItem.m_szStatArt1, GlobalData.GetGUIStyle(eGUIStyle.Text17));
					GUI.Label(this.m_RectPopupStatExp, "\n" + this.m_ElderStatAndItem.m_szExp, GlobalData.GetGUIStyle(eGUIStyle.Text39));
					GUI.Label(this.m_RectPopupStatHp, "\n\n" + this.m_ElderStatAndItem.m_szStatText1, GlobalData.GetGUIStyle(eGUIStyle.Text17));

					GUI.Label(this.m_RectPopupStatArt2[0], this.m_ElderStatAndItem.m_szStatArt2[0], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					GUI.Label(this.m_RectPopupStatArt2[1], this.m_ElderStatAndItem.m_szStatArt2[1], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					// The guild line shows only when the guild ID is above 0, wrapped in angle
					// brackets.
					if (SingleTon.MyChar.m_ObjectInfo.m_dwGuildID > 0)
					{
						GUI.Label(this.m_RectPopupStatGuild, "<" + SingleTon.MyChar.m_ObjectInfo.m_szGuildName + ">", GlobalData.GetGUIStyle(eGUIStyle.Text17));
					}

					for (int i = 0; i < this.m_RectPopupStatText2.Length; ++i)
					{
						GUI.Label(m_RectPopupStatText2[i], this.m_ElderStatAndItem.m_szStatText2[i], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					}
					GUI.Label(this.m_RectPopupStatArt3[0], this.m_ElderStatAndItem.m_szStatArt3[0], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					GUI.Label(this.m_RectPopupStatArt3[1], this.m_ElderStatAndItem.m_szStatArt3[1], GlobalData.GetGUIStyle(eGUIStyle.Text23));

					for (int i = 0; i < this.m_RectPopupStatText3.Length; ++i)
					{
						GUI.Label(m_RectPopupStatText3[i], this.m_ElderStatAndItem.m_szStatText3[i], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					}

					GUI.Label(this.m_RectPopupStatArt4[0], this.m_ElderStatAndItem.m_szStatArt4[0], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					GUI.Label(this.m_RectPopupStatArt4[1], this.m_ElderStatAndItem.m_szStatArt4[1], GlobalData.GetGUIStyle(eGUIStyle.Text23));

					GUI.Label(this.m_RectPopupElderStatText4[0], this.m_ElderStatAndItem.m_szStatText4[0], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					GUI.Label(this.m_RectPopupElderStatText4[1], this.m_ElderStatAndItem.m_szStatText4[1], GlobalData.GetGUIStyle(eGUIStyle.Text23));
					GUI.Label(this.m_RectPopupElderStatText4[2], this.m_ElderStatAndItem.m_szStatText4[2], GlobalData.GetGUIStyle(eGUIStyle.Text23));
	       		}
                break;
        }

		// Status 2 is the value each popup button in this file writes to close its popup.
		if (FCGUIExtendStatic.Button(m_RectPopupOkBtn, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			m_nPopupStatus = 2;
		}
		FCGUIExtendStatic.EndGroup();
    }
    /// <summary>
    /// Shows the pray confirmation. When m_flagAble is false only a message and a single OK are
    /// drawn. Otherwise OK performs the pray and Cancel just closes.
    /// </summary>
    public void OnViewPrayPopup()
    {
        GUI.enabled = true;
		FCGUIExtendStatic.BeginGroup(m_RectPopupArea);
		FCGUIExtendStatic.DrawTexture(m_RectPrayPopup, m_TexPopup);
		FCGUIExtendStatic.DrawTexture(m_CRectPrayPopup.rect, _UseItemPopUp_type1_img_background.normal);
		GUI.Label(m_RectPrayPopupTitle, StringData.GetStringData(StringData.UIBrotherStatus_4), GlobalData.GetGUIStyle(eGUIStyle.Text1));

        if (this.m_flagAble == false)
        {
			GUI.Label(m_RectPrayPopupText, StringData.GetStringData(StringData.UIBrotherStatus_7), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			if (FCGUIExtendStatic.Button(m_RectPrayPopupOkBtn1, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				m_nPopupStatus = 2;
			}
        }
        else
        {
			GUI.Label(m_RectPrayPopupText, StringData.GetStringData(StringData.UIBrotherStatus_8), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			if (FCGUIExtendStatic.Button(m_RectPrayPopupOkBtn2, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// OnPrayItem runs before m_pCurInvenItem is cleared, so the selection is still set
				// during that call.
				OnPrayItem();
				m_nPopupStatus = 2;
				m_pCurInvenItem = null;
			}
			if (FCGUIExtendStatic.Button(m_RectPrayPopupCancelBtn, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_20)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				m_nPopupStatus = 2;
			}
        }
		FCGUIExtendStatic.EndGroup();
    }
    /// <summary>
    /// Starts from 100 and multiplies by a source factor (×100 or ×5000 for the listed reference
    /// IDs, ×1 otherwise), a factor for m_bData[1] values 1–4 (×1 for any other value), a
    /// level-band factor and (4 - grade), then clamps to 0–100. For example, source 1502,
    /// m_bData[1] 3, level 20 and grade 2 give 100 × 100 × 0.001 × 0.03 × 2 = 0.6.
    /// </summary>
    public float SetEnhancePercent(Item pTargetItem, Item pSourceItem)
    {
        float perFloat;

        perFloat = 100.0f;

        if (pSourceItem.m_pItemTemplate.m_wRefID == 1502 || pSourceItem.m_pItemTemplate.m_wRefID == 1505 || pSourceItem.m_pItemTemplate.m_wRefID == 1514)
        {
            perFloat *= 100.0f;
        }
        else if (pSourceItem.m_pItemTemplate.m_wRefID == 1503 || pSourceItem.m_pItemTemplate.m_wRefID == 1506 || pSourceItem.m_pItemTemplate.m_wRefID == 1515)
        {
            perFloat *= 5000.0f;
        }
        /// 대상 아이템의 시스템 랜덤 계수 설정
        switch (pTargetItem.m_bData[1])
        {
            case 1:
                {
                    perFloat *= 0.9f;
                }
                break;
            case 2:
                {
                    perFloat *= 0.1f;
                }
                break;
            case 3:
                {
                    perFloat *= 0.001f;
                }
                break;
            case 4:
                {
                    perFloat *= 0.00001f;
                }
                break;
        }
        /// 아이템 레벨 계수 설정
        if (pTargetItem.m_pItemTemplate.m_wLevel <= 14)
        {
            perFloat *= 0.9f;
        }
        else if (pTargetItem.m_pItemTemplate.m_wLevel >= 15 && pTargetItem.m_pItemTemplate.m_wLevel <= 24)
        {
            perFloat *= 0.03f;
        }
        else if (pTargetItem.m_pItemTemplate.m_wLevel >= 25 && pTargetItem.m_pItemTemplate.m_wLevel <= 32)
        {
            perFloat *= 0.001f;
        }
        else if (pTargetItem.m_pItemTemplate.m_wLevel >= 33)
        {
            perFloat *= 0.0005f;
        }
        // Grade 1 multiplies by 3 and grade 3 by 1. Grade 4 gives 0, and a higher grade gives a
        // negative value that the next check raises to 0.
        perFloat *= (4 - pTargetItem.m_nGrade);/// 등급 Factor
        if (perFloat < 0)
        {
            perFloat = 0;
        }
        // Without this cap, e.g. an unlisted source with m_bData[1] 1, level 10 and grade 1 would
        // give 100 × 0.9 × 0.9 × 3 = 243.
        if (perFloat > 100)
        {
            perFloat = 100;
        }

        return perFloat;
    }
    /// <summary>
    /// Confirms the chosen sub enhance item. OK takes entry m_nCurCnt of m_pEnhanceItemList, sizes
    /// the enhance info scroll view to its text and closes. Cancel closes without choosing.
    /// </summary>
    public void OnViewSubItemPopup()
    {
        GUI.enabled = true;
		FCGUIExtendStatic.BeginGroup(m_RectSubItemPopupArea);
		FCGUIExtendStatic.DrawTexture(m_RectSubItemPopup, m_TexPopup);
		FCGUIExtendStatic.DrawTexture(m_RectSubItemPopupInner.rect, m_TexInvenInfoFrame);
		GUI.Label(m_RectSubItemPopupTitle, StringData.GetStringData(StringData.UIBrotherStatus_9), GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.Label(m_RectSubItemPopupText, StringData.GetStringData(StringData.UIBrotherStatus_10), GlobalData.GetGUIStyle(eGUIStyle.Text1));

		if (FCGUIExtendStatic.Button(m_RectSubItemPopupOkBtn2, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

			m_pCurSubEnhanceItem = (Item)m_pEnhanceItemList[m_nCurCnt];

			string[] strStat = m_pCurSubEnhanceItem.m_szItemStatInfo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
			string[] strPower = m_pCurSubEnhanceItem.m_szItemPowerInfo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

			// The text with more non-empty lines sizes the view; on a tie the power text is used.
			if (strStat.Length > strPower.Length)
			{
				GUIContent content = new GUIContent(m_pCurSubEnhanceItem.m_szItemStatInfo + "\n\n");
				// Height is measured at the width of the current rect, before it is replaced with
				// a 180-wide one. The appended "\n\n" adds two lines of space below the text.
				float height = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcHeight(content, m_RectEnhanceInfoScrollView.width);

				m_RectEnhanceInfoScrollView = new Rect(GlobalData.CalScreenWidth(0 ), GlobalData.CalScreenHeight(0 ), GlobalData.CalScreenWidth(180 ), height);
			}
			else
			{
				GUIContent content = new GUIContent(m_pCurSubEnhanceItem.m_szItemPowerInfo + "\n\n");
				float height = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcHeight(content, m_RectEnhanceInfoScrollView.width);

				m_RectEnhanceInfoScrollView = new Rect(GlobalData.CalScreenWidth(0 ), GlobalData.CalScreenHeight(0 ), GlobalData.CalScreenWidth(180 ), height);
			}

			m_nSubItemPopupStatus = 2;
		}

		if (FCGUIExtendStatic.Button(m_RectSubItemPopupCancelBtn, _UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_20)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			m_nSubItemPopupStatus = 2;
		}
		FCGUIExtendStatic.EndGroup();
    }
}
