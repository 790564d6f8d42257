/*
 * Draws the shop's inventory panel and the popup listing the player's own items posted for sale,
 * and builds the inventory list those views read. SetInvenItemList copies the character's sack
 * inventory, filters it by the active top tab, sorts it by template order ID and lays out icon and
 * empty-slot rectangles. OnViewInven runs on each GUI pass and reads that list, the selection
 * fields m_pCurInvenItem and m_pCurItem, and the left tab. Its buttons open the sale popup, the
 * check popup or the sell-option popup by setting flags. OnViewMyItemPopup then draws the posted
 * items and can send a withdraw request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class UIShop
{
	void OnViewInven()
	{
		FCGUIExtendStatic.DrawTexture( m_RectInvenFrame, m_TexFrame ) ;
		FCGUIExtendStatic.DrawTexture( m_RectInvenInfoFrame, m_TexInfoFrame ) ;

		FCGUIExtendStatic.DrawTexture( m_compMyInvenText.rect(), m_compMyInvenText.Normal ) ;

		// The five tab buttons follow one pattern: play a sound, show that tab's tooltip, switch
		// m_UIInvenTopTab, rebuild the filtered list and drop the selection so no stale item stays
		// in the info pane. Clicking the tab already shown still rebuilds and clears the
		// selection.
		if ( FCGUIExtendStatic.Button( m_CRectInvenTopTab1.rect, m_styShopTopTab1 ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON_L ) ;

			// 장착/착용 창에 툴팁을 출력한다
			UIPopUpTooltip.OnTooltipPopUp( StringData.GetStringData(StringData.StringManager_16) );
			
			m_UIInvenTopTab = eUITopTab.TopTap1 ;
			SetInvenItemList() ;

			m_pCurInvenItem = null;
			m_pCurItem = null;
		}
		if ( FCGUIExtendStatic.Button( m_CRectInvenTopTab2.rect, m_styShopTopTab2 ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON_L ) ;

			// 장착/착용 창에 툴팁을 출력한다
			UIPopUpTooltip.OnTooltipPopUp( StringData.GetStringData(StringData.StringManager_17) );

			m_UIInvenTopTab = eUITopTab.TopTap2 ;
			SetInvenItemList() ;

			m_pCurInvenItem = null;
			m_pCurItem = null;
		}
		if ( FCGUIExtendStatic.Button( m_CRectInvenTopTab3.rect, m_styShopTopTab3 ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON_L ) ;

			// 장착/착용 창에 툴팁을 출력한다
			UIPopUpTooltip.OnTooltipPopUp( StringData.GetStringData(StringData.StringManager_18) );
			
			m_UIInvenTopTab = eUITopTab.TopTap3 ;
			SetInvenItemList() ;

			m_pCurInvenItem = null;
			m_pCurItem = null;
		}
		if ( FCGUIExtendStatic.Button( m_CRectInvenTopTab4.rect, m_styShopTopTab4 ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON_L ) ;

			// 장착/착용 창에 툴팁을 출력한다
			UIPopUpTooltip.OnTooltipPopUp( StringData.GetStringData(StringData.StringManager_19) );
			
			m_UIInvenTopTab = eUITopTab.TopTap4 ;
			SetInvenItemList() ;

			m_pCurInvenItem = null;
			m_pCurItem = null;
		}

		if (FCGUIExtendStatic.Button(m_CRectInvenTopTab5.rect,
				m_AngelDevilTab))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort) eFXSoundList.FX_SND_BUTTON_L);

			// 장착/착용 창에 툴팁을 출력한다
			UIPopUpTooltip.OnTooltipPopUp(StringData
					.GetStringData(StringData.UIBrotherStatus_67));

			m_UIInvenTopTab = eUITopTab.TopTap5;
			SetInvenItemList();

			m_pCurInvenItem = null;
			m_pCurItem = null;
		}
		// Runs after every tab button, so the highlight follows a tab change made on this same
		// pass. The fifth tab uses its button style's Hover texture as the highlight, not a
		// separate texture.
		switch(m_UIInvenTopTab)
		{
		case eUITopTab.TopTap1:
			FCGUIExtendStatic.DrawTexture( m_CRectInvenTopTab1.rect, m_TexTopSelectTab1 ) ;
			break ;
		case eUITopTab.TopTap2:
			FCGUIExtendStatic.DrawTexture( m_CRectInvenTopTab2.rect, m_TexTopSelectTab2 ) ;
			break ;
		case eUITopTab.TopTap3:
			FCGUIExtendStatic.DrawTexture( m_CRectInvenTopTab3.rect, m_TexTopSelectTab3 ) ;
			break ;
		case eUITopTab.TopTap4:
			FCGUIExtendStatic.DrawTexture( m_CRectInvenTopTab4.rect, m_TexTopSelectTab4 ) ;
			break ;
		case eUITopTab.TopTap5:
			FCGUIExtendStatic.DrawTexture( m_CRectInvenTopTab5.rect, m_AngelDevilTab.Hover ) ;
			break ;

		}	

		// 인벤에 들어있는 아이템 리스트.
		m_InvenScrollPos = FCGUIExtendStatic.BeginScrollView( m_RectInvenScroll, m_InvenScrollPos, m_RectInvenScrollView ) ;

		// Only indices from m_nStartList2 up to m_nEndList2 are drawn, with the end clipped to the
		// list size so a window larger than the list never indexes past it.
		int nEnd = m_nEndList2 ;
		if( nEnd > m_pInvenEmptySlotList.Count )
		{
			nEnd = m_pInvenEmptySlotList.Count ;
		}

		for( int i = m_nStartList2; i < nEnd; i++ )
		{
			FCGUIExtendStatic.DrawTexture( m_pInvenEmptySlotList[i], m_TexEmptySlot ) ;
		}

		// Item icons are drawn over the empty slot frames, which are drawn first. The shared
		// rectangles come from SetInvenItemList, so both lists line up at the same slot positions.
		nEnd = m_nEndList2;
		if( nEnd > m_pShowInvenItemList.Count )
		{
			nEnd = m_pShowInvenItemList.Count ;
		}
		for( int i = m_nStartList2; i < nEnd; i++ )
		{
			// 아이템 정보가 없으면 요청한다.
			if( m_pShowInvenItemList[i].m_pItemTemplate.m_sptIconTexture == null )
			{
				m_pShowInvenItemList[i].m_pItemTemplate.OnIconLoad( m_pShowInvenItemList[i].m_pItemTemplate.m_szIconName ) ;
			}

			// m_GUIStyle is one shared style that is reassigned before each use. The arrow buttons
			// below set it again, so its value never carries from one button to the next.
			m_GUIStyle.Normal = m_pShowInvenItemList[i].m_pItemTemplate.m_sptIconTexture ;

			if( FCGUIExtendStatic.Button( m_pShowInvenItemList[i].m_RectIcon, m_GUIStyle ) )
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON ) ;
				// A click selects the item for both the info pane and the second branch below.
				// m_pCurItem is the field the INDIVIDUAL-tab branch reads.
				m_pCurInvenItem = m_pShowInvenItemList[i] ;
				m_pCurItem = m_pCurInvenItem;
			}

			// The sell price label is skipped for cash items, and the enhance label only appears
			// for grades above zero, for example "+3" for grade 3.
			if( m_pShowInvenItemList[i].IsCashItem() == false )
			{
				GUI.Label( m_pShowInvenItemList[i].m_RectCost, GlobalData.CalGoldComma( m_pShowInvenItemList[i].GetSellCost() ),
					GlobalData.GetGUIStyle( eGUIStyle.Text38 ) ) ;
			}

			if( m_pShowInvenItemList[i].m_nEnhanceGrade > 0 )
			{
				GUI.Label( m_pShowInvenItemList[i].m_RectEnhanceGrade, "+" + m_pShowInvenItemList[i].m_nEnhanceGrade.ToString(),
					GlobalData.GetGUIStyle( eGUIStyle.Text36 ) ) ;
			}

			// 아이템 팔기 버튼 이슈 처리
			string strItemInfo = StringData.GetShortString( m_pShowInvenItemList[i].m_szName,7);
			GUIStyle GUISty = StringManager.getItemGUIStyleLeft(m_pShowInvenItemList[i]);
			GUI.Label( m_pShowInvenItemList[i].m_RectName, strItemInfo, GUISty) ;

			// The selection cursor matches by m_dwID, not by reference, so it still marks the item
			// after the list is rebuilt with new entries for the same IDs.
			if( m_pCurInvenItem != null
				&& m_pCurInvenItem.m_dwID == m_pShowInvenItemList[i].m_dwID )
			{
				FCGUIExtendStatic.DrawTexture( m_pShowInvenItemList[i].m_RectIcon, m_TexItemInfoCursor ) ;
			}
		}

		FCGUIExtendStatic.EndScrollView() ;

		// Each arrow moves the scroll by 306, which is three slot pitches of 102, so one click
		// pages by three slots.
		m_GUIStyle.Normal = m_TexLeftArrow ;
		if( FCGUIExtendStatic.Button( m_RectInvenLeftArrow, m_GUIStyle ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON ) ;
			m_InvenScrollPos.x -= 306 ;
		}
		m_GUIStyle.Normal = m_TexRightArrow ;
		if( FCGUIExtendStatic.Button( m_RectInvenRightArrow, m_GUIStyle ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON ) ;
			m_InvenScrollPos.x += 306 ;
		}

		// Keeps the info scroll x within 0 to 421 before the info scroll view is opened with it.
		if( m_InvenInfoScrollPos.x < 0 )
		{
			m_InvenInfoScrollPos.x	= 0 ;
		}
		if( m_InvenInfoScrollPos.x > 421 )
		{
			m_InvenInfoScrollPos.x	= 421 ;
		}

		// 인벤아이템 정보
		if( m_pCurItem != null && m_UILeftTab == eUILeftTab.INDIVIDUAL )
		{
			m_InvenInfoScrollPos = FCGUIExtendStatic.BeginScrollView( m_RectInvenInfoScroll, m_InvenInfoScrollPos, m_RectInvenInfoScrollView ) ;
			// m_bData may be null here, and then no name line is drawn. The other branch below
			// applies the same check.
			if( m_pCurItem.m_bData != null )
			{
				// The STATUS byte picks only the name colour: 1, 2 and 3 each get their own style,
				// and any other value falls to the default Text20 style.
				if ( m_pCurItem.m_bData[(int)Item.eDATA_INDEX.STATUS] == 1 )
				{
					// 사용중
					GUI.Label( m_RectInvenItemName, m_pCurItem.m_szName + m_pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle( eGUIStyle.Text21 ) );
				}
				else if ( m_pCurItem.m_bData[(int)Item.eDATA_INDEX.STATUS] == 2 )
				{
					// 예약
					GUI.Label( m_RectInvenItemName, m_pCurItem.m_szName + m_pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle( eGUIStyle.Text4 ) );
				}
				else if ( m_pCurItem.m_bData[(int)Item.eDATA_INDEX.STATUS] == 3 )
				{
					// 사용완료
					GUI.Label( m_RectInvenItemName, m_pCurItem.m_szName + m_pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle( eGUIStyle.Text42 ) );
				}
				else
				{
					// 보유.
					GUI.Label( m_RectInvenItemName, m_pCurItem.m_szName + m_pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle( eGUIStyle.Text20 ) );
				}
			}
			GUI.Label( m_RectInvenItemClass, m_pCurItem.m_pItemTemplate.m_szClassString, m_pCurItem.m_pItemTemplate.m_ClassStyle ) ;
			GUI.Label( m_RectInvenItemLevel, "\nLv. " + m_pCurItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle( eGUIStyle.Text20 ) ) ;
			GUI.Label( m_RectInvenItemStat1, m_pCurItem.m_szItemPowerInfo, GlobalData.GetGUIStyle( eGUIStyle.Text20 ) ) ;
			GUI.Label( m_RectInvenItemStat2, m_pCurItem.m_szItemStatInfo, GlobalData.GetGUIStyle( eGUIStyle.Text4 ) ) ;

			FCGUIExtendStatic.EndScrollView() ;

			// The slot item widget is drawn only when MakeSlotItemInfo reports true for the
			// selected item.
			bool flagMove ;
			flagMove = m_pShopInvenSlotItem.MakeSlotItemInfo(m_pCurItem);
			if( flagMove )
			{
				m_pShopInvenSlotItem.OnOnGUI();
			}
		}
		else if( m_pCurInvenItem != null )
		{
			m_InvenInfoScrollPos = FCGUIExtendStatic.BeginScrollView( m_RectInvenInfoScroll, m_InvenInfoScrollPos, m_RectInvenInfoScrollView ) ;
			if ( m_pCurInvenItem.m_bData == null )
			{
				// No name line is drawn without data.
			}
			else if ( m_pCurInvenItem.m_bData[(int)Item.eDATA_INDEX.STATUS] == 1 )
			{
				// 사용중
				GUI.Label( m_RectInvenItemName, m_pCurInvenItem.m_szName + m_pCurInvenItem.m_szEnhanceGrade, GlobalData.GetGUIStyle( eGUIStyle.Text21 ) );
			}
			else if ( m_pCurInvenItem.m_bData[(int)Item.eDATA_INDEX.STATUS] == 2 )
			{
				// 예약
				GUI.Label( m_RectInvenItemName, m_pCurInvenItem.m_szName + m_pCurInvenItem.m_szEnhanceGrade, GlobalData.GetGUIStyle( eGUIStyle.Text4 ) );
			}
			else if ( m_pCurInvenItem.m_bData[(int)Item.eDATA_INDEX.STATUS] == 3 )
			{
				// 사용완료
				GUI.Label( m_RectInvenItemName, m_pCurInvenItem.m_szName + m_pCurInvenItem.m_szEnhanceGrade, GlobalData.GetGUIStyle( eGUIStyle.Text42 ) );
			}
			else
			{
				// 보유.
				GUI.Label( m_RectInvenItemName, m_pCurInvenItem.m_szName + m_pCurInvenItem.m_szEnhanceGrade, GlobalData.GetGUIStyle( eGUIStyle.Text20 ) );
			}
			// The price depends on the template cost type. DUPLE draws no price. GP appends " GP"
			// to the comma-formatted sell cost. CASH formats through UIShop_48. Any other type
			// formats through UIShop_1 and uses m_RectInvenItemMoney in place of
			// m_RectShopItemMoney.
			if( m_pCurInvenItem.m_pItemTemplate.m_bCostType == (int)eShopCostType.SHOP_COSTTYPE_DUPLE )
			{
				// 캐쉬 아이템
			}
			else if( m_pCurInvenItem.m_pItemTemplate.m_bCostType == (int)eShopCostType.SHOP_COSTTYPE_GP )
			{
				// 가격이 GP
				string GPCash = GlobalData.CalGoldComma(m_pCurInvenItem.GetSellCost()).ToString() ;
				GUI.Label( m_RectShopItemMoney, GPCash + " GP", GlobalData.GetGUIStyle( eGUIStyle.Text32 ) );
			}
			else if( m_pCurInvenItem.m_pItemTemplate.m_bCostType == (int)eShopCostType.SHOP_COSTTYPE_CASH )
			{
				// 가격이 Cash
				string GPCash = GlobalData.CalGoldComma(m_pCurInvenItem.GetSellCost()).ToString() ;
				GUI.Label( m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_48, GPCash), GlobalData.GetGUIStyle( eGUIStyle.Text32 ) );
			}
			else
			{
				// 가격이 GP/Cash
				string cost = GlobalData.CalGoldComma(m_pCurInvenItem.GetSellCost());
				GUI.Label( m_RectInvenItemMoney, StringData.GetStringData( StringData.UIShop_1,cost), GlobalData.GetGUIStyle( eGUIStyle.Text32 ) );
			}
			GUI.Label( m_RectInvenItemClass, m_pCurInvenItem.m_pItemTemplate.m_szClassString, m_pCurInvenItem.m_pItemTemplate.m_ClassStyle ) ;
			GUI.Label( m_RectInvenItemLevel, "\nLv. " + m_pCurInvenItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle( eGUIStyle.Text20 ) ) ;
			GUI.Label( m_RectInvenItemStat1, m_pCurInvenItem.m_szItemPowerInfo, GlobalData.GetGUIStyle( eGUIStyle.Text20 ) ) ;
			GUI.Label( m_RectInvenItemStat2, m_pCurInvenItem.m_szItemStatInfo, GlobalData.GetGUIStyle( eGUIStyle.Text4 ) ) ;

			FCGUIExtendStatic.EndScrollView() ;

			bool flagMove ;
			flagMove = m_pShopInvenSlotItem.MakeSlotItemInfo(m_pCurInvenItem);
			if( flagMove )
			{
				m_pShopInvenSlotItem.OnOnGUI();
			}
		}

		// Shows the sack's used count over its total size, for example "12/40".
		GUI.Label( m_RectInvenInventoryCnt, 
			SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetCount().ToString() + "/" + SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_bTotalSize.ToString()
			, GlobalData.GetGUIStyle( eGUIStyle.Text7 ) ) ;


		// 판매 버튼
		// 개인창고 LC 버튼 활성화
		if( m_UILeftTab == eUILeftTab.INDIVIDUAL && FCGUIExtendStatic.Button( m_RectInvenMyItemBtn, _NormalPopUp_btn0, StringData.GetStringData( StringData.UIShop_18 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON ) ;

			// Rebuilds the popup list from trade market 0, taking the item held by each market
			// entry.
			ArrayList TradeMarketItemList = SingleTon.MyChar.m_TradeMarketMgr.GetTradeMarket( 0 ).GetList() ;

			m_pShowMyItemList.Clear();
			for( int i = 0; i < TradeMarketItemList.Count; i++ )
			{
				TradeMarketItem tItem = (TradeMarketItem)TradeMarketItemList[i] ;
				m_pShowMyItemList.Add( tItem.m_pItem );
			}

			// Rows are stacked 84 apart before screen scaling, and the scroll view height is the
			// total. With 3 items the rows sit at 0, 84 and 168 and the height is 252.
			float nDisplayY = 0;
			for( int i = 0; i < m_pShowMyItemList.Count; i++ )
			{
				m_pShowMyItemList[i].SetShopIndividualUIData( nDisplayY ) ;
				nDisplayY += 84;
			}

			m_RectMyItemPopupScrollView = new Rect(
					GlobalData.CalScreenWidth( 0.0f ), 
					GlobalData.CalScreenHeight( 0.0f ), 
					GlobalData.CalScreenWidth( 284.0f ), 
					GlobalData.CalScreenHeight( nDisplayY) ) ;						

			// Opening the popup clears the previously chosen posted item, so the cancel button
			// acts on nothing until a row is picked.
			m_flagMyItemPopup = true;
			m_pCurShopItem = null;
		}

		// 개인창고 LC 버튼 활성화
		if( m_UILeftTab != eUILeftTab.INDIVIDUAL )
		{
			// Because && short-circuits, the sell button is drawn only when an item is selected,
			// its template allows selling to all, and it is not a cash item. A click opens the
			// confirmation popup with check type 1.
			if( m_pCurInvenItem != null && m_pCurInvenItem.m_pItemTemplate.m_bCanSell == (int)eShopSellType.SHOP_SELL_ABLE_ALL && !m_pCurInvenItem.IsCashItem() && FCGUIExtendStatic.Button( m_RectInvenSellBtn, _NormalPopUp_btn0, StringData.GetStringData( StringData.UIShop_19 ) ) && m_pCurInvenItem != null )
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON ) ;
				m_flagCheckPopup	= true ;
				m_nCheckType	= 1 ;
			}
		}
		// 개인창고 LC 버튼 활성화
		else if( m_UILeftTab == eUILeftTab.INDIVIDUAL && m_pCurInvenItem != null && m_pCurInvenItem.m_pItemTemplate.m_bCanIndividual == (int)eShopSellType.SHOP_SELL_ABLE_ALL && FCGUIExtendStatic.Button( m_RectInvenSellBtn, _NormalPopUp_btn0, StringData.GetStringData( StringData.UICommunity_65 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON ) ;
			m_szSellOptionPopupGold	= "0" ;
			m_nSellTime	= 24 ;
			m_flagSellOptionPopup	= true ;
		}
	}

	//////////////////////////////////////////////////////////////////////////
	void OnViewMyItemPopup()
	{
		// Sets depth and re-enables the GUI for the popup. Every draw below is inside BeginGroup,
		// so coordinates are relative to m_RectMyItemPopupArea until EndGroup.
		GUI.depth	= 100 ;

		GUI.enabled = true ;

		/////////////////////////////////////////////////
		FCGUIExtendStatic.BeginGroup( m_RectMyItemPopupArea );
		FCGUIExtendStatic.DrawTexture( m_RectMyItemPopup, m_TexMyItemPopup ) ;
		FCGUIExtendStatic.DrawTexture( m_rtTexMyItemPopupInBox1.rect, m_TexMyItemPopupInBox1 ) ;
		FCGUIExtendStatic.DrawTexture( m_rtTexMyItemPopupInBox2.rect, m_TexMyItemPopupInBox1 ) ;

		FCGUIExtendStatic.DrawTexture( m_RectMyItemPopupInnerFrame, m_TexShopInnerFrame ) ;
		
		FCGUIExtendStatic.Label( m_RectMyItemPopupTitle, m_TexMyItemPopupTitle, GlobalData.GetGUIStyle( eGUIStyle.Text20 ) ) ;

		m_PosMyItemPopupScroll = FCGUIExtendStatic.BeginScrollView( m_RectMyItemPopupScroll, m_PosMyItemPopupScroll, m_RectMyItemPopupScrollView ) ;

		int nEnd = m_nEndList4 ;
		if( nEnd > m_pShowMyItemList.Count )
		{
			nEnd = m_pShowMyItemList.Count ;
		}

		// Draws only rows in m_nStartList4 to m_nEndList4, clipped to the list count.
		for( int i = m_nStartList4; i < nEnd; i++ )
		{
			// Clicking anywhere on a row selects it and fills its template's display info before
			// the cursor and tooltip are drawn below.
			if( FCGUIExtendStatic.Button( m_pShowMyItemList[i].m_RectList, m_sptMenu2 ))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON ) ;
				m_pCurShopItem = m_pShowMyItemList[i] ;
				m_pCurShopItem.m_pItemTemplate.SetDisplyaItemInfo();
			}
			// Selection matches by m_wRefID.
			if( m_pCurShopItem != null
				&& m_pCurShopItem.m_wRefID == m_pShowMyItemList[i].m_wRefID )
			{
				// The tooltip anchor is fixed while the info popup is closed: the icon centre
				// offset by the shop scroll rect's origin and minus its vertical scroll. For an
				// icon at x 10 with width 80 and a scroll rect at x 100, m_nStartX is 10 + 40 +
				// 100 = 150.
				if( m_flagItemInfoPopup == false )
				{
					m_nStartX			= m_pCurShopItem.m_RectIcon.width / 2 + m_pCurShopItem.m_RectIcon.x + m_RectShopScroll.x ;
					m_nStartY			= m_pCurShopItem.m_RectIcon.height / 2 + m_pCurShopItem.m_RectIcon.y + m_RectShopScroll.y - m_ShopScrollPos.y ;
					m_RectItemInfoArea.x	= m_nStartX ;
					m_RectItemInfoArea.y	= m_nStartY ;
				}
				FCGUIExtendStatic.DrawTexture( m_pCurShopItem.m_RectList, m_TexItemSlotCursor ) ;

				// 슬롯에 마우스 올려놓았을 때 아이템 정보 툴팁 보여주기
				MoveItemInfoPopup(m_pCurShopItem.m_RectIcon);
			}

			// 아이템 정보가 없으면 요청한다.
			if( m_pShowMyItemList[i].m_pItemTemplate.m_sptIconTexture == null )
			{
				m_pShowMyItemList[i].m_pItemTemplate.OnIconLoad( m_pShowMyItemList[i].m_pItemTemplate.m_szIconName ) ;
			}
			FCGUIExtendStatic.DrawTexture( m_pShowMyItemList[i].m_RectIcon, m_pShowMyItemList[i].m_pItemTemplate. m_sptIconTexture );

			// 아이템 팔기 버튼 이슈 처리
			if( m_pShowMyItemList[i].m_nEnhanceGrade > 0 )
			{
				GUIStyle styleText = StringManager.getItemGUIStyle(m_pShowMyItemList[i]);
				GUI.Label( m_pShowMyItemList[i].m_RectName, m_pShowMyItemList[i].m_szName + m_pShowMyItemList[i].m_szEnhanceGrade, styleText) ;
			}
			else
			{
				GUIStyle styleText = StringManager.getItemGUIStyle(m_pShowMyItemList[i]);
				GUI.Label( m_pShowMyItemList[i].m_RectName, m_pShowMyItemList[i].m_szName, styleText) ;
			}
			GUI.Label( m_pShowMyItemList[i].m_RectClass, m_pShowMyItemList[i].m_pItemTemplate.m_szClassString, m_pShowMyItemList[i].m_pItemTemplate.m_ClassStyle ) ;
			GUI.Label( m_pShowMyItemList[i].m_RectLevel, "\nLv." + m_pShowMyItemList[i].m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle( eGUIStyle.Text20 ) ) ;
			GUI.Label( m_pShowMyItemList[i].m_RectSeller, m_pShowMyItemList[i].m_szSeller, GlobalData.GetGUIStyle( eGUIStyle.Text40 ) ) ;
			FCGUIExtendStatic.DrawTexture( m_pShowMyItemList[i].m_RectGoldIcon, m_TexGoldImg );
			GUI.Label( m_pShowMyItemList[i].m_RectCost, GlobalData.CalGoldComma( m_pShowMyItemList[i].m_dwCost).ToString(), GlobalData.GetGUIStyle( eGUIStyle.Text32 ) ) ;
			if( m_pShowMyItemList[i].m_nEnhanceGrade > 0 )
			{
				GUI.Label( m_pShowMyItemList[i].m_RectEnhanceGrade, "+" + m_pShowMyItemList[i].m_nEnhanceGrade.ToString(),
					GlobalData.GetGUIStyle( eGUIStyle.Text36 ) ) ;
			}
		}
		
		FCGUIExtendStatic.EndScrollView();

		// 판매 취소 버튼
		if( FCGUIExtendStatic.Button( m_RectMyItemPopupSellCancelBtn, _NormalPopUp_btn0, StringData.GetStringData( StringData.UIShop_20 ) ) && m_pCurShopItem != null )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON ) ;
			m_nMyItemPopupStatus	= 2;	// 취소

			{
				// 판매 취소면 - 예전처럼
				// 개인 상점판에 등록된 아이템을 회수할 수 있음.
				byte byCTRL_ID = 0;

				// The item kind picks the market storage control ID sent with the withdraw
				// request. Any kind not listed leaves it at 0.
				switch(m_pCurShopItem.m_pItemTemplate.m_bType)
				{
				case (int)eITEMKIND.ITEMKIND_WEAPON: // 무기류
					//내상점 임시 창고	1
					byCTRL_ID = (byte)GMCD_MARKET.GMCD_MARKET_SHOP_INV;
					break;
				case (int)eITEMKIND.ITEMKIND_DEFENCE:
				case (int)eITEMKIND.ITEMKIND_SUPPORTER:
				case (int)eITEMKIND.ITEMKIND_DESTINY:
					// 내 임시 창고	2
					byCTRL_ID = (byte)GMCD_MARKET.GMCD_MARKET_TR_INV;
					break;
				case (int)eITEMKIND.ITEMKIND_MATERIAL:
				case (int)eITEMKIND.ITEMKIND_MERKABA:
					// 물건 임시 창고	3
					byCTRL_ID = (byte)GMCD_MARKET.GMCD_MARKET_ITEM_INV;
					break;
				case (int)eITEMKIND.ITEMKIND_USE:
				case (int)eITEMKIND.ITEMKIND_CHARGE:
				case (int)eITEMKIND.ITEMKIND_AREA:
				case (int)eITEMKIND.ITEMKIND_PET:
				case (int)eITEMKIND.ITEMKIND_COSMIC:
				case (int)eITEMKIND.ITEMKIND_MASTER:
				case (int)eITEMKIND.ITEMKIND_LUCKY_CHARM:
					byCTRL_ID = (byte)GMCD_MARKET.GMCD_MARKET_MON_INV;
					break;
				}
				// Sends the control ID with the item's m_dwID, then rebuilds the shop list.
				SingleTon.MyChar.SendCS_EC_DELMARKETITEM_REQ(byCTRL_ID,m_pCurShopItem.m_dwID);
				// 상점 등록 리스트 재요청
				SetShopItemList();
			}
		}

		// Closing sets the same status value as cancelling and also rebuilds the shop list.
		if( FCGUIExtendStatic.Button( m_RectMyItemPopupCloseBtn, _NormalPopUp_btn0, StringData.GetStringData( StringData.LoginMain_20 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)eFXSoundList.FX_SND_BUTTON ) ;
			m_nMyItemPopupStatus	= 2;	// 닫기

			// 상점 등록 리스트 재요청
			SetShopItemList();
		}
		
		// Closes the group opened at the top. It must stay paired with BeginGroup, or later GUI
		// coordinates stay offset.
		FCGUIExtendStatic.EndGroup();
	}
	/// <summary>
	/// Requires m_pCurInvenItem to be set, since its ID is read with no null test. The position is
	/// looked up in the Brother sack first and in MyChar's sack only when the first lookup gives
	/// INVENTORY_DEST_POSTION. The result is false only when both lookups give that value.
	/// </summary>
	public bool IsSellItemValidCheck()
	{
		// 장착중인 아이템인지 체크
		byte byPos = SingleTon.Brother.m_InventoryMgr.m_pSackInventory.GetItemPos(m_pCurInvenItem.m_dwID);
		if(byPos == (byte)eITEM_POSITION.INVENTORY_DEST_POSTION)
		{
			byPos = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetItemPos(m_pCurInvenItem.m_dwID);
		}

		if(byPos == (byte)eITEM_POSITION.INVENTORY_DEST_POSTION)
		{
			return false;
		}

		return true;
	}
	/// <summary>
	/// Empties the five sale category lists and drops the inventory selection.
	/// </summary>
	public void OnSellItemClear()
	{
		// 판매 아이템 목록.
		m_pInvenWeaponItem.Clear() ;
		m_pInvenDefenceItem.Clear() ;
		m_pInvenAccessoryItem.Clear() ;
		m_pInvenUseItem.Clear() ;
		m_pInvenSlotItem.Clear() ;

		m_pCurInvenItem = null ;
	}
	// 리뉴얼상점의 증정에 따른 정렬 수정
	public int SortItemList( Item pLeftItem, Item pRightItem)
	{
		// 상점 정렬문제 해결
		if(pLeftItem != null
			&& pRightItem != null
			&& pLeftItem.m_pItemTemplate != null
			&& pRightItem.m_pItemTemplate != null)
		{		
			return pLeftItem.m_pItemTemplate.m_dwOrderID .CompareTo( pRightItem.m_pItemTemplate.m_dwOrderID ) ;
		}
		return 0;
	}
	// 리뉴얼상점의 증정에 따른 정렬 수정
	public void sortIvenItem()
	{
		m_pShowInvenItemList.Sort( SortItemList ) ;
	}

	// 리뉴얼상점의 증정에 따른 정렬 수정
	public void sortShopItem()
	{
		m_pShowShopItemList.Sort( SortItemList ) ;
	}

	/// <summary>
	/// Must run after m_UIInvenTopTab changes, because OnViewInven only reads m_pShowInvenItemList,
	/// m_pInvenEmptySlotList and m_RectInvenScrollView, all rebuilt here.
	/// </summary>
	public void SetInvenItemList()
	{

		// 개인 인벤 목록 가져오기
		m_pElderlItem.Clear() ;
		ArrayList List = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();

		for(int i=0; i < List.Count; i++)
		{
			m_pElderlItem.Add(
				(Item)List[i] ) ;
		}

		// 인벤 출력시 보호 타입에 따른 분리		
		m_pShowInvenItemList.Clear();
		// Each tab keeps items whose template categories match that tab's pair of category
		// constants. The fourth tab accepts any of four combinations, including every item in the
		// ETC category.
		switch( m_UIInvenTopTab )
		{
			case eUITopTab.TopTap1:
				for( int i = 0; i < m_pElderlItem.Count; i++ )
				{
					// 턴기업상점.
					Item tmpItem = (Item)m_pElderlItem[i];
					ItemTemplate tmpTemplate = tmpItem.m_pItemTemplate;

					if(tmpTemplate.m_bCategory1 == (byte)eITEMKIND_CATEGORY2.ITEM_WEAPON_INDEX &&
						tmpTemplate.m_bCategory2 == (byte)eITEMKIND_CATEGORY1.ITEM_WEAPON_COMMON_INDEX)
					{
						m_pShowInvenItemList.Add( m_pElderlItem[i] );
					}
				}
				break;
			case eUITopTab.TopTap2:
				for( int i = 0; i < m_pElderlItem.Count; i++ )
				{
					// 턴기업상점.
					Item tmpItem = (Item)m_pElderlItem[i];
					ItemTemplate tmpTemplate = tmpItem.m_pItemTemplate;

					if(tmpTemplate.m_bCategory1 == (byte)eITEMKIND_CATEGORY2.ITEM_WEAPON_INDEX &&
						tmpTemplate.m_bCategory2 == (byte)eITEMKIND_CATEGORY1.ITEM_DEFENCE_COMMON_INDEX)
					{
						m_pShowInvenItemList.Add( m_pElderlItem[i] );
					}
				}
				break;
			case eUITopTab.TopTap3:
				for (int i = 0; i < m_pElderlItem.Count; i++)
				{
					Item tmpItem = (Item)m_pElderlItem[i];
					ItemTemplate tmpTemplate = tmpItem.m_pItemTemplate;

					if (tmpTemplate.m_bCategory1 == (byte)eITEMKIND_CATEGORY2.ITEM_WEAPON_INDEX && tmpTemplate.m_bCategory2 == (byte)eITEMKIND_CATEGORY1.ITEM_ACCESSRY_COMMON_INDEX)
					{
						m_pShowInvenItemList.Add(m_pElderlItem[i]);
					}
				}
				break;
			case eUITopTab.TopTap4:
				for( int i = 0; i < m_pElderlItem.Count; i++ )
				{
					// 턴기입삼점
					Item tmpItem = (Item)m_pElderlItem[i];
					ItemTemplate tmpTemplate = tmpItem.m_pItemTemplate;
					
					if((tmpTemplate.m_bCategory1 == (byte)eITEMKIND_CATEGORY2.ITEM_WEAPON_INDEX && tmpTemplate.m_bCategory2 == (byte)eITEMKIND_CATEGORY1.ITEM_USE_CONSUMABLE_INDEX)
						|| (tmpTemplate.m_bCategory1 == (byte)eITEMKIND_CATEGORY2.ITEM_DEFENCE_INDEX && tmpTemplate.m_bCategory2 != (byte)eITEMKIND_CATEGORY1.ITEM_BULLET_INDEX)
						|| tmpTemplate.m_bCategory1 == (byte)eITEMKIND_CATEGORY2.ITEM_ETC_INDEX
						|| (tmpTemplate.m_bCategory1 == (byte)eITEMKIND_CATEGORY2.ITEM_SUPPORT_INDEX && tmpTemplate.m_bCategory2 == (byte)eITEMKIND_CATEGORY1.ITEM_MATERIAL_INDEX))
					{
						m_pShowInvenItemList.Add( m_pElderlItem[i] );
					}
				}
				break ;
			// 엔젤/데빌탭 추가
			case eUITopTab.TopTap5:
				for (int i = 0; i < m_pElderlItem.Count; i++)
				{
					// 턴기입삼점
					Item tmpItem = (Item)m_pElderlItem[i];
					ItemTemplate tmpTemplate = tmpItem.m_pItemTemplate;
					
					// && binds tighter than ||, so the second clause is its own pair: a template
					// with the attach category is accepted whatever its special use type.
					if ((tmpTemplate.m_bCategory1 == (byte)eITEMKIND_CATEGORY2.ITEM_EQUIPMENT_INDEX && tmpTemplate.m_bCategory2 == (byte)eITEMKIND_CATEGORY1.ITEM_COSTUME_INDEX && tmpItem.ESUP == Item.eSpecialUsedType.eSUT_Item_Costume)
						|| tmpTemplate.m_bCategory1 == (byte)eITEMKIND_CATEGORY2.ITEM_WEAPON_INDEX && tmpTemplate.m_bCategory2 == (byte)eITEMKIND_CATEGORY1.ITEM_ATTACH_INDEX)
					{
						m_pShowInvenItemList.Add(m_pElderlItem[i]);
					}
				}
				break;
		}

		sortIvenItem() ;		
		// Starting at -102 and adding 102 first puts items at 0, 102, 204 and so on. After the
		// loop x holds the last item's position.
		float x = -102 ;
		for( int i = 0; i < m_pShowInvenItemList.Count; i++ )
		{
			x += 102 ;
			m_pShowInvenItemList[i].SetShopGeneralUIData( x, 0 ) ;
		}
		
		// The width is the last slot position plus 102 minus 11. With three items x ends at 204,
		// giving 295 before screen scaling, which is the right edge of the third 90-wide slot plus
		// a 1-unit margin.
		m_RectInvenScrollView = new Rect(
			GlobalData.CalScreenWidth( 0.0f ), 
			GlobalData.CalScreenHeight( 0.0f ),
			GlobalData.CalScreenWidth( x -11.0f + 102 ),
			GlobalData.CalScreenHeight( 90.0f ) ) ;

		m_pInvenEmptySlotList.Clear();
		x = -102 ;
		//  리스트 만들기.위치지정.
		int max = m_pShowInvenItemList.Count ;
		// At least three empty frames are laid out, so a tab with fewer items still shows three
		// slots at 0, 102 and 204. Each is 90 wide, leaving a 12-unit gap between slots.
		if( max < 3 )
		{
			max = 3 ;	// 올 스크롤, 슬롯 최소 3이상 들어가기
		}
		for( int i = 0; i < max; i++ )
		{
			x += 102 ;
			m_pInvenEmptySlotList.Add( new Rect(
				GlobalData.CalScreenWidth( x ), 
				GlobalData.CalScreenHeight( 0.0f ),
				GlobalData.CalScreenWidth( 90.0f ),
				GlobalData.CalScreenHeight( 90.0f ) ))
			;
		}
	}
}
