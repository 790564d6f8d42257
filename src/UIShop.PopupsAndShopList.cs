/*
 * Draws the shop's sell-option and confirmation popups, slides the shop popups in and out, and
 * rebuilds the list of items shown for the current left and top tab. GUI.Label and GUI.Button only
 * work during Unity's GUI pass, so the draw methods run on every such pass and recompute their
 * values each time. The popup buttons only set m_nPopupStatus or m_nCheckPopupStatus to
 * POPUPSTATUS_SCENECHANGE. OnAnimationPopup then slides the matching area rect off screen, and
 * only after that does it clear the popup's visibility flag and restore the global GUI flag.
 * Buying, selling and listing go out through requests on SingleTon.MyChar, using the selected
 * m_pCurShopItem or m_pCurInvenItem. SetShopItemList filters, sorts and lays out items in slots
 * 102 units apart, and sizes the scroll view and a minimum of three placeholder slots to match.
 */
using System;
using UnityEngine;

public partial class UIShop
{
    //인덱스 팝업
    private void OnViewSellOptionPopup()
	{
		// Draws the popup for listing m_pCurInvenItem in the individual market. The user picks a
		// sale time and types a price, the commission is recomputed from that text on every pass,
		// and OK sends the listing request. GUI.enabled is forced on so this popup's buttons and
		// text field respond regardless of the enabled state left by earlier drawing.
		GUI.enabled = true;

		// Rects inside this group are relative to m_RectSellOptionPopupArea, whose y
		// OnAnimationPopup changes, so the whole popup moves as one. The EndGroup at the end must
		// stay paired with this call.
		FCGUIExtendStatic.BeginGroup(m_RectSellOptionPopupArea);
        FCGUIExtendStatic.DrawTexture(m_RectSellOptionPopup, m_TexPopup);
        FCGUIExtendStatic.DrawTexture(m_RectSellOptionPopupTitle, m_TexSellOptionPopupTitle);

        FCGUIExtendStatic.DrawTexture(m_TexPopupInner.rect(), m_TexPopupInner.Normal);

        // The icon is loaded on demand the first time its texture is found missing; the draw below
        // then uses whatever m_sptIconTexture holds after OnIconLoad.
        if (m_pCurInvenItem.m_pItemTemplate.m_sptIconTexture == null)
        {
            m_pCurInvenItem.m_pItemTemplate.OnIconLoad(m_pCurInvenItem.m_pItemTemplate.m_szIconName);
        }
        FCGUIExtendStatic.DrawTexture(m_RectSellOptionPopupItemIcon, m_pCurInvenItem.m_pItemTemplate.m_sptIconTexture);
        // m_bData[0] picks the text style for the item name: 1, 2 and 3 each get their own style,
        // and any other value falls through to Text3.
        if (m_pCurInvenItem.m_bData[0] == 1)
        {
			GUI.Label(m_RectSellOptionPopupItemName, m_pCurInvenItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text8));
        }
        else if (m_pCurInvenItem.m_bData[0] == 2)
        {
			GUI.Label(m_RectSellOptionPopupItemName, m_pCurInvenItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text37));	// RGB
		}
        else if (m_pCurInvenItem.m_bData[0] == 3)
        {
			GUI.Label(m_RectSellOptionPopupItemName, m_pCurInvenItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text41));	// RGC
        }
        else 
        {
			GUI.Label(m_RectSellOptionPopupItemName, m_pCurInvenItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text3));  //일반적인 아틈
        }
		GUI.Label(m_RectSellOptionPopupItemClass, m_pCurInvenItem.m_pItemTemplate.m_szClassString, m_pCurInvenItem.m_pItemTemplate.m_ClassStyle);
		GUI.Label(m_RectSellOptionPopupItemLevel, "Lv." + m_pCurInvenItem.m_pItemTemplate.m_wLevel.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
		GUI.Label(m_RectSellOptionPopupText6, StringData.GetStringData(StringData.UIShop_3), GlobalData.GetGUIStyle(eGUIStyle.Text16));
		GUI.Label(m_RectSellOptionPopupText12, StringData.GetStringData(StringData.UIShop_4), GlobalData.GetGUIStyle(eGUIStyle.Text16));
		GUI.Label(m_RectSellOptionPopupText18, StringData.GetStringData(StringData.UIShop_5), GlobalData.GetGUIStyle(eGUIStyle.Text16));
		GUI.Label(m_RectSellOptionPopupText24, StringData.GetStringData(StringData.UIShop_6), GlobalData.GetGUIStyle(eGUIStyle.Text16));
		// All four sale-time buttons share the off texture. The switch below overlays the on
		// texture on the button that matches m_nSellTime, so the radio look depends only on that
		// field.
		m_GUIStyle.Normal = m_TexRadioBoxOff;
        // Each button writes a fixed value into m_nSellTime: RadioBox12 gives 6, RadioBox24 gives
        // 12, RadioBox36 gives 18 and RadioBox48 gives 24.
        if (FCGUIExtendStatic.Button(m_RectSellOptionPopupRadioBox12, m_GUIStyle, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eSOUND_LIST.SOUND_IFX51);
            m_nSellTime = 6;
        }

        if (FCGUIExtendStatic.Button(m_RectSellOptionPopupRadioBox24, m_GUIStyle, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eSOUND_LIST.SOUND_IFX51);
            m_nSellTime = 12;
        }

        if (FCGUIExtendStatic.Button(m_RectSellOptionPopupRadioBox36, m_GUIStyle, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eSOUND_LIST.SOUND_IFX51);
            m_nSellTime = 18;
        }

        if (FCGUIExtendStatic.Button(m_RectSellOptionPopupRadioBox48, m_GUIStyle, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eSOUND_LIST.SOUND_IFX51);
            m_nSellTime = 24;
        }

		// If m_nSellTime holds any value other than 6, 12, 18 or 24, no case matches and no box is
		// drawn as selected.
		switch(m_nSellTime)
		{
		case 6:
            FCGUIExtendStatic.DrawTexture(m_RectSellOptionPopupRadioBox12, m_TexRadioBoxOn);
			break;
		case 12: 
            FCGUIExtendStatic.DrawTexture(m_RectSellOptionPopupRadioBox24, m_TexRadioBoxOn);
			break;
		case 18:
            FCGUIExtendStatic.DrawTexture(m_RectSellOptionPopupRadioBox36, m_TexRadioBoxOn);
			break;
		case 24:
            FCGUIExtendStatic.DrawTexture(m_RectSellOptionPopupRadioBox48, m_TexRadioBoxOn);
			break;
		}

        GUI.Label(m_RectSellOptionPopupSellGoldText, StringData.GetStringData(StringData.UIShop_7), GlobalData.GetGUIStyle(eGUIStyle.Text20));
		// On PC the price field uses the current skin's default style; other platforms use the
		// TextField2 style.
		if(GlobalData.g_SystemInfo.IsPcFlatform() == true)
		{
			m_szSellOptionPopupGold = GUI.TextField(m_RectSellOptionPopupSellGold, m_szSellOptionPopupGold);
		}
		else
		{
			m_szSellOptionPopupGold = GUI.TextField(m_RectSellOptionPopupSellGold, m_szSellOptionPopupGold, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
		}
		// dwGold is parsed again from the text on every pass, and empty text leaves it at 0.
		int dwGold = 0;
        if (m_szSellOptionPopupGold.Length > 0)
        {
            try
            {
                // Convert.ToInt32 throws OverflowException for values outside the int range and
                // FormatException for non-numeric text, and the two catches below treat these
                // differently.
                dwGold = Convert.ToInt32(m_szSellOptionPopupGold);
            }
            catch (OverflowException)
            {
                // A price above int.MaxValue is clamped, and the text itself is rewritten to
                // int.MaxValue. The next pass therefore parses cleanly, so the message appears
                // only on the pass that overflowed.
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIShop_8, int.MaxValue.ToString()));
                dwGold = int.MaxValue;
                m_szSellOptionPopupGold = int.MaxValue.ToString();
            }
            catch (Exception)
            {

            }
        }

		// Any other parse failure, such as letters in the text, is swallowed and leaves dwGold at
		// 0, so the commission shows 0.
		uint dwCommission = 0;
        GUI.Label(m_RectSellOptionPopupCommissionText, StringData.GetStringData(StringData.UIShop_9), GlobalData.GetGUIStyle(eGUIStyle.Text20));

		// The commission is gold / 12000 * 5 * sale time, truncated by the uint cast. Example:
		// 24000 gold for 12 gives 2 * 5 * 12 = 120, and 1000 gold for 6 gives 2.5, which is shown
		// as 2.
		dwCommission = (uint)(((float)dwGold / 12000.0f) * 5.0f * m_nSellTime);
        GUI.Label(m_RectSellOptionPopupCommission, dwCommission.ToString(), GlobalData.GetGUIStyle(eGUIStyle.TextField2));

        // The OK button is drawn only for items whose template has m_bCanIndividual equal to 1.
        // For any other item only the exit button appears.
        if(m_pCurInvenItem.m_pItemTemplate.m_bCanIndividual == 1)
        {
            if (FCGUIExtendStatic.Button(m_RectSellOptionPopupOkBtn, _NormalPopUp_btn0, StringData.GetStringData(StringData.LoginMain_17)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eSOUND_LIST.SOUND_IFX51);
                //확인 버튼
                if (m_szSellOptionPopupGold.Equals(string.Empty))
                {
                    // Empty price text shows UIShop_10, and the popup stays open because the
                    // status is left unchanged.
                    SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIShop_10));
                }
                else
                {
                    // The item's slot is looked up by its ID in the sack inventory and sent
                    // together with that ID.
                    byte bPos = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetItemPos(m_pCurInvenItem.m_dwID);
                    // Convert.ToUInt32 throws on a negative or non-numeric price. The catch then
                    // shows UIShop_11, the status line is skipped and the popup stays open.
                    try
                    {
                        // 개인상점 판매하기
                        SingleTon.MyChar.SendCS_EC_ADDMARKETITEM_REQ(bPos, m_pCurInvenItem.m_dwID, Convert.ToUInt32(m_szSellOptionPopupGold), (ushort)m_nSellTime);
                        // The popup starts closing only after the request call has returned
                        // without throwing.
                        m_nPopupStatus = POPUPSTATUS_SCENECHANGE;
                    }
                    catch (Exception)
                    {
                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIShop_11));
                    }
                }
            }
        }
        
        // 나가기 버튼
        if (FCGUIExtendStatic.Button(m_RectSellOptionPopupNoBtn, _NormalPopUp_btn0, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eSOUND_LIST.SOUND_IFX51);
            // Exit only changes the status. OnAnimationPopup slides the popup away and then clears
            // m_flagSellOptionPopup.
            m_nPopupStatus = POPUPSTATUS_SCENECHANGE;
        }

        FCGUIExtendStatic.EndGroup();
    }

    //확인 팝업
    private void OnViewCheckPopup()
    {
        // Draws the yes/no confirmation for buying m_pCurShopItem or selling m_pCurInvenItem, with
        // m_nCheckType choosing which. It clears g_flagGUIEnabled on each pass and forces
        // GUI.enabled on for its own controls. OnAnimationPopup sets the flag back to true once
        // the popup has slid away.
        GlobalData.g_flagGUIEnabled = false;
        GUI.enabled = true;
        FCGUIExtendStatic.BeginGroup(m_RectCheckPopupArea);
        FCGUIExtendStatic.DrawTexture(m_RectCheckPopup, m_TexPopup);


        FCGUIExtendStatic.DrawTexture(m_RectCheckPopupInner.rect, m_TexShopInnerFrame);

        if (m_nCheckType == SHOP_CHECK_TYPE_BUY)
        {
            GUI.Label(m_RectCheckPopupTitle, StringData.GetStringData(StringData.UIShop_12), GlobalData.GetGUIStyle(eGUIStyle.Text1));
            // With no current shop item, only the title and the exit button are drawn. The sell
            // branch behaves the same way when there is no inventory item.
            if (m_pCurShopItem != null)
            {
                GUI.Label(m_RectCheckPopupDes, StringData.GetStringData(StringData.UIShop_13, m_pCurShopItem.m_szName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                if (FCGUIExtendStatic.Button(m_RectCheckPopupOkBtn, _NormalPopUp_btn0, StringData.GetStringData(StringData.UIMessage_19)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eSOUND_LIST.SOUND_IFX51);
                    // 확인 버튼
                    switch (m_nSellType)
                    {
                        // m_nSellType routes the purchase. Gold and individual-market buys first
                        // compare m_biMoney with m_dwCost, while cash, guild and star buys send
                        // the request with no money check here.
                        case SHOP_SELL_GOLD:
                            if (SingleTon.MyChar.m_ObjectInfo.m_biMoney < m_pCurShopItem.m_dwCost)
                            {
								// Too little money shows UICommunity_67, but the popup still
								// closes, because the status below is set after every branch.
								SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_67), true);								
                            }
                            else
                            {
                                SingleTon.MyChar.OnBuyItem(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, m_pCurShopItem.m_wRefID, m_pCurShopItem.m_pItemTemplate.m_wAmount);
                            }
                            break;
                        case SHOP_SELL_INDIVIDUAL:
                            if (SingleTon.MyChar.m_ObjectInfo.m_biMoney < m_pCurShopItem.m_dwCost)
                            {
                                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_67), true);
                            }
                            else
                            {
                                // Individual-market buys send the top tab as a byte along with the
                                // listing's m_dwID. The other routes send the template's m_wRefID
                                // instead.
                                SingleTon.MyChar.SendCS_EC_BUYMARKETITEM_REQ((byte)m_UIShopTopTab, m_pCurShopItem.m_dwID);
                            }
                            break;
                        case SHOP_SELL_CASH:
                            // Cash buys use their own request with the sack ID and m_wRefID, and
                            // pass no amount.
                            SingleTon.MyChar.SendCS_EC_BUYCASHITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, m_pCurShopItem.m_wRefID);
                            break;
                        case SHOP_SELL_GUILD:
                            SingleTon.MyChar.OnBuyItem(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, m_pCurShopItem.m_wRefID, m_pCurShopItem.m_pItemTemplate.m_wAmount);
                            break;
                        case SHOP_SELL_STAR:
                            SingleTon.MyChar.OnBuyItem(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, m_pCurShopItem.m_wRefID, m_pCurShopItem.m_pItemTemplate.m_wAmount);
                            break;
                    }
                    // Closing starts after any OK click, whatever the branch did; nothing here
                    // waits for a server reply.
                    m_nCheckPopupStatus = POPUPSTATUS_SCENECHANGE;
                    
                }
            }
        }
        else if (m_nCheckType == SHOP_CHECK_TYPE_SELL)
        {
            GUI.Label(m_RectCheckPopupTitle, StringData.GetStringData(StringData.UIShop_15), GlobalData.GetGUIStyle(eGUIStyle.Text1));
            if (m_pCurInvenItem != null)
            {
				GUI.Label(m_RectCheckPopupDes, StringData.GetStringData(StringData.UIShop_16,m_pCurInvenItem.m_szName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                if (FCGUIExtendStatic.Button(m_RectCheckPopupOkBtn, _NormalPopUp_btn0, StringData.GetStringData(StringData.UIMessage_19)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eSOUND_LIST.SOUND_IFX51);
                    //확인 버튼
                    if (IsSellItemValidCheck() == false)
                    {
						// If IsSellItemValidCheck fails, UIShop_17 is shown instead of selling,
						// and the popup still closes below.
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIShop_17), true);
                    }
                    else
                    {
                        //판매~~
                        SingleTon.MyChar.OnSellItem(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory, m_pCurInvenItem);
                    }
                    m_nCheckPopupStatus = POPUPSTATUS_SCENECHANGE;
                    
                }
            }
        }

        // 나가기 버튼
        if (FCGUIExtendStatic.Button(m_RectCheckPopupNoBtn, _NormalPopUp_btn0, StringData.GetStringData(StringData.UIMessage_20)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eSOUND_LIST.SOUND_IFX51);
            // Cancel, like OK, only sets the status; OnAnimationPopup clears m_flagCheckPopup
            // after the slide-out.
            m_nCheckPopupStatus = POPUPSTATUS_SCENECHANGE;
        }

        FCGUIExtendStatic.EndGroup();
    }

	/// <summary>
	/// Drives the slide-in and slide-out of four shop popups, each with its own visibility flag,
	/// area rect and status field. While a flag is set, each call clears the global GUI flag and
	/// pauses the brother display's buttons. INIT moves the area down until y reaches
	/// CalScreenHeight(0), then clamps it and switches to RIGHTVIEW. SCENECHANGE moves it up until
	/// y is no longer above CalScreenHeight(-480), then clamps it, clears the flag, resets the
	/// status to INIT and restores the GUI flag and the buttons.
	/// </summary>
	private void OnAnimationPopup()
	{
		// Seoll Option Popup
		if(m_flagSellOptionPopup == true)
		{
			GlobalData.g_flagGUIEnabled = false;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause( false );
			if(m_nPopupStatus == POPUPSTATUS_INIT)
			{
				// Each pass moves the area by CalScreenHeight(40) * deltaTime * 40, so the speed
				// does not depend on frame rate. The two checks are separate ifs, so an overshoot
				// in the same pass is clamped at once to the rest position.
				if(m_RectSellOptionPopupArea.y < GlobalData.CalScreenHeight(0))
				{
					m_RectSellOptionPopupArea.y += GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				if(m_RectSellOptionPopupArea.y >= GlobalData.CalScreenHeight(0))
				{
					m_RectSellOptionPopupArea.y = GlobalData.CalScreenHeight(0);
					m_nPopupStatus = POPUPSTATUS_RIGHTVIEW;
				}
			}
			if(m_nPopupStatus == POPUPSTATUS_SCENECHANGE)
			{
				// Slide-out uses if/else. The pass that moves past CalScreenHeight(-480) only
				// moves the area, and the next pass clamps it and finishes the close.
				if(m_RectSellOptionPopupArea.y > GlobalData.CalScreenHeight(-480))
				{
					m_RectSellOptionPopupArea.y -= GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				else
				{
					m_RectSellOptionPopupArea.y = GlobalData.CalScreenHeight(-480);
					// Resetting to INIT leaves the area at the off-screen start position, ready to
					// slide in again the next time the flag is set.
					m_flagSellOptionPopup = false;
					m_nPopupStatus = POPUPSTATUS_INIT;
					GlobalData.g_flagGUIEnabled = true;
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume( false );
				}
			}
		}

		// LineUp Popup
		if(m_flagLineUpPopup == true)
		{
			GlobalData.g_flagGUIEnabled = false;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause( false );
			// The line-up popup keeps its own status in m_nPopupStatus2, so it animates separately
			// from the sell-option popup.
			if(m_nPopupStatus2 == POPUPSTATUS_INIT)
			{
				if(m_RectLineUpPopupArea.y < GlobalData.CalScreenHeight(0))
				{
					m_RectLineUpPopupArea.y += GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				if(m_RectLineUpPopupArea.y >= GlobalData.CalScreenHeight(0))
				{
					m_RectLineUpPopupArea.y = GlobalData.CalScreenHeight(0);
					m_nPopupStatus2 = POPUPSTATUS_RIGHTVIEW;
				}
			}
			if(m_nPopupStatus2 == POPUPSTATUS_SCENECHANGE)
			{
				if(m_RectLineUpPopupArea.y > GlobalData.CalScreenHeight(-480))
				{
					m_RectLineUpPopupArea.y -= GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				else
				{
					m_RectLineUpPopupArea.y = GlobalData.CalScreenHeight(-480);
					m_flagLineUpPopup = false;
					m_nPopupStatus2 = POPUPSTATUS_INIT;
					GlobalData.g_flagGUIEnabled = true;
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume( false );
				}
			}
		}

		// My Item Popup
		if(m_flagMyItemPopup == true)
		{
			GlobalData.g_flagGUIEnabled = false;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause( false );
			if(m_nMyItemPopupStatus == POPUPSTATUS_INIT)
			{
				if(m_RectMyItemPopupArea.y < GlobalData.CalScreenHeight(0))
				{
					m_RectMyItemPopupArea.y += GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				if(m_RectMyItemPopupArea.y >= GlobalData.CalScreenHeight(0))
				{
					m_RectMyItemPopupArea.y = GlobalData.CalScreenHeight(0);
					m_nMyItemPopupStatus = POPUPSTATUS_RIGHTVIEW;
				}
			}
			if(m_nMyItemPopupStatus == POPUPSTATUS_SCENECHANGE)
			{
				if(m_RectMyItemPopupArea.y > GlobalData.CalScreenHeight(-480))
				{
					m_RectMyItemPopupArea.y -= GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
				}
				else
				{
					m_RectMyItemPopupArea.y = GlobalData.CalScreenHeight(-480);
					m_flagMyItemPopup = false;
					// Closing the my-item popup also drops the selected shop item.
					m_pCurShopItem = null;
					m_nMyItemPopupStatus = POPUPSTATUS_INIT;
					GlobalData.g_flagGUIEnabled = true;
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume( false );
				}
			}
		}

        // The check popup follows the same steps with m_nCheckPopupStatus. It pauses the buttons
        // once more on arrival and resumes them before it restores the GUI flag.
        if (m_flagCheckPopup == true)
        {
            GlobalData.g_flagGUIEnabled = false;
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause( false );
            if (m_nCheckPopupStatus == POPUPSTATUS_INIT)
            {
                if (m_RectCheckPopupArea.y < GlobalData.CalScreenHeight(0))
                {
                    m_RectCheckPopupArea.y += GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
                }
                if (m_RectCheckPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
                    m_RectCheckPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nCheckPopupStatus = POPUPSTATUS_RIGHTVIEW;
                }
            }
            if (m_nCheckPopupStatus == POPUPSTATUS_SCENECHANGE)
            {
                if (m_RectCheckPopupArea.y > GlobalData.CalScreenHeight(-480))
                {
                    m_RectCheckPopupArea.y -= GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40;
                }
                else
                {
                    m_RectCheckPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagCheckPopup = false;
                    m_nCheckPopupStatus = POPUPSTATUS_INIT;
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume( false );
                    GlobalData.g_flagGUIEnabled = true;
                }
            }
        }
	}

	/// <summary>
	/// Empties the five per-category shop lists. On the individual tab it also sets the selected
	/// shop item to null.
	/// </summary>
	public void OnBuyItemClear()
	{
		m_pShopWeaponItem.Clear();
		m_pShopDefenceItem.Clear();
		m_pShopAccessoryItem.Clear();
		m_pShopUseItem.Clear();
		m_pShopSlotItem.Clear();

		// 개인 상점
		if(m_UILeftTab == eUILeftTab.INDIVIDUAL)
		{
			m_pCurShopItem = null;
		}
	}


	/////////	일반 상점
	public void SetLeftTabPos()
	{
		switch(m_UILeftTab)
		{
		case eUILeftTab.GOLD :	//일반
			break;
		case eUILeftTab.INDIVIDUAL :	//개인
			break;
		case eUILeftTab.GUILD :	//군단
			break;
		case eUILeftTab.CASH :	//캐시
			break;
		case eUILeftTab.STAR : break;	//스타
		}
	}

	/// <summary>
	/// Rebuilds m_pShowShopItemList for the current left and top tab and recomputes the scroll view
	/// and empty-slot rects that lay it out. An item is kept only if its template's m_bUseFlag has
	/// the market bit set, CheckForSale accepts its m_wRefID, and its category pair matches the top
	/// tab.
	/// </summary>
	public void SetShopItemList()
	{
		// The list is cleared first. A top tab with no case, such as any STAR tab other than
		// TopTap1, therefore ends with an empty list but still has its layout rebuilt.
		m_pShowShopItemList.Clear();

		switch(m_UILeftTab)
		{
		case eUILeftTab.GOLD :	//일반
            // fWidthPos, and nListCount below, are declared in the GOLD section but reused by the
            // GUILD, CASH and STAR sections. C# allows this because all switch sections share one
            // scope, so moving these declarations breaks those sections.
            float fWidthPos;
            switch (m_UIShopTopTab)
            {
                case eUITopTab.TopTap1:
					for(int i=0; i<m_pGeneralItem.Count; ++i)
					{
						if( (m_pGeneralItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
							continue;
						if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pGeneralItem[i].m_pItemTemplate.m_wRefID) == false )
							continue;
						ItemTemplate _item = m_pGeneralItem[i].m_pItemTemplate;
						if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_ATTACKITEM && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_WEAPON )
						{	//무기 탭
							m_pShowShopItemList.Add(m_pGeneralItem[i]);
						}
					}
                    break;
                case eUITopTab.TopTap2:
					for(int i=0; i<m_pGeneralItem.Count; ++i)
					{
						if( (m_pGeneralItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
							continue;
						if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pGeneralItem[i].m_pItemTemplate.m_wRefID) == false )
							continue;
						ItemTemplate _item = m_pGeneralItem[i].m_pItemTemplate;
						if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_ATTACKITEM && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_DEFENCE )
						{	//방어구 탭
							m_pShowShopItemList.Add(m_pGeneralItem[i]);
						}
					}
                    break;
            }

            // Sorting runs before positions are assigned, so the on-screen slot order follows the
            // order sortShopItem produces.
            sortShopItem();

            //가로로 나열
            fWidthPos = -102.0f;
            // Positions start at -102 so the first item lands at 0, and each item sits 102 units
            // after the previous one: 0, 102, 204 and so on.
            for (int i = 0; i < m_pShowShopItemList.Count; ++i)
            {
                fWidthPos += 102.0f;
                m_pShowShopItemList[i].SetShopGeneralUIData(fWidthPos, 0.0f);
            }
            //가로 스크롤 영역 초기화
            m_RectShopScrollView.x = GlobalData.CalScreenWidth(0);
            m_RectShopScrollView.y = GlobalData.CalScreenHeight(0);
            // The width is the last x plus 91. With three items the last x is 204, giving
            // CalScreenWidth(295). With no items fWidthPos stays at -102, and the argument comes
            // to -11.
            m_RectShopScrollView.width = GlobalData.CalScreenWidth((fWidthPos - 11.0f) + 102.0f);
            m_RectShopScrollView.height = GlobalData.CalScreenHeight(90);
            //이미지가 없을 경우 보이는 영역 리스트 초기화
            m_pShopEmptySlotList.Clear();
            fWidthPos = -102.0f;
            int nListCount = m_pShowShopItemList.Count;
            // Empty-slot rects are built for at least three slots, so an empty or short list still
            // gets three 90 by 90 rects at x 0, 102 and 204.
            if (nListCount < 3)
            {
                nListCount = 3;
            }
            for (int i = 0; i < nListCount; ++i)
            {
                fWidthPos += 102.0f;
                m_pShopEmptySlotList.Add(new Rect(GlobalData.CalScreenWidth(fWidthPos), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(90)));
            }
			break;
		case eUILeftTab.INDIVIDUAL :	//개인
			// The individual tab builds its list in m_UIShopIndividual and leaves this class's
			// scroll view and empty-slot rects untouched.
			m_UIShopIndividual.SetShopItemList();
			break;
		case eUILeftTab.GUILD :	//군단
            switch (m_UIShopTopTab)
            {
                case eUITopTab.TopTap1:
					for(int i=0; i<m_pGeneralItem.Count; ++i)
					{
						if( (m_pGeneralItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
							continue;
						if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pGeneralItem[i].m_pItemTemplate.m_wRefID) == false )
							continue;
						ItemTemplate _item = m_pGeneralItem[i].m_pItemTemplate;
						if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_POTION && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_RECOVERY )
						{	//회복 탭
							m_pShowShopItemList.Add(m_pGeneralItem[i]);
						}
					}
                    break;
                case eUITopTab.TopTap2:
					// The buff tab of GUILD reads from the cash item list, while its other two
					// tabs read from the general list.
					for(int i=0; i<m_pCashlItem.Count; ++i)
					{
						if( (m_pCashlItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
							continue;
						if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pCashlItem[i].m_pItemTemplate.m_wRefID) == false )
							continue;
						ItemTemplate _item = m_pCashlItem[i].m_pItemTemplate;
						if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_POTION && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_BUFF )
						{	//버프 탭
							m_pShowShopItemList.Add(m_pCashlItem[i]);
						}
					}
                    break;
                case eUITopTab.TopTap3:
					for(int i=0; i<m_pGeneralItem.Count; ++i)
					{
						if( (m_pGeneralItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
							continue;
						if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pGeneralItem[i].m_pItemTemplate.m_wRefID) == false )
							continue;
						ItemTemplate _item = m_pGeneralItem[i].m_pItemTemplate;
						if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_POTION && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_UTIL )
						{	//유틸 탭
							m_pShowShopItemList.Add(m_pGeneralItem[i]);
						}
					}
                    break;
            }

            sortShopItem();

            //가로로 나열
            fWidthPos = -102.0f;
            for (int i = 0; i < m_pShowShopItemList.Count; ++i)
            {
                fWidthPos += 102.0f;
                m_pShowShopItemList[i].SetShopGeneralUIData(fWidthPos, 0.0f);
            }
            //가로 스크롤 영역 초기화
            m_RectShopScrollView.x = GlobalData.CalScreenWidth(0);
            m_RectShopScrollView.y = GlobalData.CalScreenHeight(0);
            m_RectShopScrollView.width = GlobalData.CalScreenWidth((fWidthPos - 11.0f) + 102.0f);
            m_RectShopScrollView.height = GlobalData.CalScreenHeight(90);
            //이미지가 없을 경우 보이는 영역 리스트 초기화
            m_pShopEmptySlotList.Clear();
            fWidthPos = -102.0f;
            // These are the same layout steps as in GOLD, reusing the shared fWidthPos and
            // nListCount.
            nListCount = m_pShowShopItemList.Count;
            if (nListCount < 3)
            {
                nListCount = 3;
            }
            for (int i = 0; i < nListCount; ++i)
            {
                fWidthPos += 102.0f;
                m_pShopEmptySlotList.Add(new Rect(GlobalData.CalScreenWidth(fWidthPos), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(90)));
            }
			break;
		case eUILeftTab.CASH :	//캐시
            switch (m_UIShopTopTab)
            {
                case eUITopTab.TopTap1:
					for(int i=0; i<m_pCashlItem.Count; ++i)
					{
						if( (m_pCashlItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
							continue;
						if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pCashlItem[i].m_pItemTemplate.m_wRefID) == false )
							continue;
						ItemTemplate _item = m_pCashlItem[i].m_pItemTemplate;
						if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_PREMIUM && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_SYSTEM )
						{	//시스템 탭
							m_pShowShopItemList.Add(m_pCashlItem[i]);
						}
					}
                    break;
                case eUITopTab.TopTap2:
					for(int i=0; i<m_pCashlItem.Count; ++i)
					{
						if( (m_pCashlItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
							continue;
						if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pCashlItem[i].m_pItemTemplate.m_wRefID) == false )
							continue;
						ItemTemplate _item = m_pCashlItem[i].m_pItemTemplate;
						if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_PREMIUM && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_ITEM )
						{	//아이템 탭
							m_pShowShopItemList.Add(m_pCashlItem[i]);
						}
					}
                    break;
                case eUITopTab.TopTap3:
					for(int i=0; i<m_pCashlItem.Count; ++i)
					{
						if( (m_pCashlItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
							continue;
						if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pCashlItem[i].m_pItemTemplate.m_wRefID) == false )
							continue;
						ItemTemplate _item = m_pCashlItem[i].m_pItemTemplate;
						if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_PREMIUM && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_COSTUME )
						{	//코스튬 브로드 마이크로폰 탭
							m_pShowShopItemList.Add(m_pCashlItem[i]);
						}
					}
                    break;
                case eUITopTab.TopTap4:
					for(int i=0; i<m_pCashlItem.Count; ++i)
					{
						if( (m_pCashlItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
							continue;
						if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pCashlItem[i].m_pItemTemplate.m_wRefID) == false )
							continue;
						ItemTemplate _item = m_pCashlItem[i].m_pItemTemplate;
						if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_PREMIUM && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_EVENT )
						{	//이벤트 공개 화살
							m_pShowShopItemList.Add(m_pCashlItem[i]);
						}
					}
                    break;
            }

            sortShopItem();

            //가로로 나열
            fWidthPos = -102.0f;
            for (int i = 0; i < m_pShowShopItemList.Count; ++i)
            {
                fWidthPos += 102.0f;
                m_pShowShopItemList[i].SetShopGeneralUIData(fWidthPos, 0.0f);
            }
            //가로 스크롤 영역 초기화
            m_RectShopScrollView.x = GlobalData.CalScreenWidth(0);
            m_RectShopScrollView.y = GlobalData.CalScreenHeight(0);
            m_RectShopScrollView.width = GlobalData.CalScreenWidth((fWidthPos - 11.0f) + 102.0f);
            m_RectShopScrollView.height = GlobalData.CalScreenHeight(90);
            //이미지가 없을 경우 보이는 영역 리스트 초기화
            m_pShopEmptySlotList.Clear();
            fWidthPos = -102.0f;
            nListCount = m_pShowShopItemList.Count;
            if (nListCount < 3)
            {
                nListCount = 3;
            }
            for (int i = 0; i < nListCount; ++i)
            {
                fWidthPos += 102.0f;
                m_pShopEmptySlotList.Add(new Rect(GlobalData.CalScreenWidth(fWidthPos), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(90)));
            }
			break;
		case eUILeftTab.STAR :	//스타
			switch(m_UIShopTopTab)
			{
			// STAR fills only TopTap1, taking race-game items from the general list.
			case eUITopTab.TopTap1 :
				for(int i=0; i<m_pGeneralItem.Count; ++i)
				{
					if( (m_pGeneralItem[i].m_pItemTemplate.m_bUseFlag & (byte)eIT_FLAG.eIT_FLAG_MARKET) == 0 )
						continue;
					if( GlobalData.g_ItemTemplateForSaleMgr.CheckForSale(m_pGeneralItem[i].m_pItemTemplate.m_wRefID) == false )
						continue;
					ItemTemplate _item = m_pGeneralItem[i].m_pItemTemplate;
					if( _item.m_bCategory1 == (byte)eIT_CATEGORY1.eIT_CATEGORY1_MINIGAME_ITEM && _item.m_bCategory2 == (byte)eIT_CATEGORY2.eIT_CATEGORY2_RACE_GAME_ITEM )
					{	//경마 아이템 탭
						m_pShowShopItemList.Add(m_pGeneralItem[i]);
					}
				}
				break;
			}

			sortShopItem();
            
            //가로로 나열
            fWidthPos = -102.0f;
            for (int i = 0; i < m_pShowShopItemList.Count; ++i)
            {
                fWidthPos += 102.0f;
                m_pShowShopItemList[i].SetShopGeneralUIData(fWidthPos, 0.0f);
            }
            //가로 스크롤 영역 초기화
            m_RectShopScrollView.x = GlobalData.CalScreenWidth(0);
            m_RectShopScrollView.y = GlobalData.CalScreenHeight(0);
            m_RectShopScrollView.width = GlobalData.CalScreenWidth((fWidthPos - 11.0f) + 102.0f);
            m_RectShopScrollView.height = GlobalData.CalScreenHeight(90);
            //이미지가 없을 경우 보이는 영역 리스트 초기화
            m_pShopEmptySlotList.Clear();
            fWidthPos = -102.0f;
            nListCount = m_pShowShopItemList.Count;
            if (nListCount < 3)
            {
                nListCount = 3;
            }
            for (int i = 0; i < nListCount; ++i)
            {
                fWidthPos += 102.0f;
                m_pShopEmptySlotList.Add(new Rect(GlobalData.CalScreenWidth(fWidthPos), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(90)));
            }
			break;
		}
	}

	// 개인상점 - 개인 상점 갱신
	public void OnUpdateIndividual()
	{
		// Requests the search for the current top tab and page, both sent as bytes. The other four
		// arguments are fixed values.
		SingleTon.MyChar.SendCS_EC_SEARCHTRADEITEM_REQ( (byte)m_UIShopTopTab, 255, 255, 0, 255, (byte)m_nShopPage );	// 개인거래 페이지 처리(갯수 제한 해제)
	}
}
