/*
 * Runs the shop screen's lifecycle. OnStart builds the shop and inventory lists and computes their
 * visible row windows, and OnUpdate recomputes those windows each frame from the scroll positions.
 * OnOnGUI draws the shop and inventory, then each popup whose flag is set, then the shop popup
 * state in _eSPU. GlobalData.g_flagGUIEnabled is shared between these steps: the open popup clears
 * it to lock the other controls, and its buttons set it back. finalizeGUI drops the texture
 * references and item lists once the screen is done.
 */
using System.Collections.Generic;
using UnityEngine;
public partial class UIShop
{
	public void finalizeGUI()
	{
		m_UIShopIndividual.DelTextField();
		m_TexFrame = null;
		m_TexInfoFrame = null;
		m_TexTopSelectTab1 = null;
		m_TexTopSelectTab2 = null;
		m_TexTopSelectTab3 = null;
		m_TexTopSelectTab4 = null;
		m_TexTopSelectTab1_GUILD = null;
		m_TexTopSelectTab2_GUILD = null;
		m_TexTopSelectTab3_GUILD = null;
		_TexTopTab1_GUILD = null;
		_TexTopTab2_GUILD = null;
		_TexTopTab3_GUILD = null;
		m_TexEmptySlot = null;
		m_TexItemInfoCursor = null;
		m_TexLeftArrow = null;
		m_TexRightArrow = null;
		m_TexLeftSelectTab_GENERAL = null;
		m_TexLeftSelectTab_INDIVIDUAL = null;
		m_TexLeftSelectTab_NARAM = null;
		m_TexLeftSelect_GUILD = null;
		m_TexGoldImg = null;
		m_TexCheck = null;
		m_TexShopInnerFrame = null;
		m_TexMyItemPopupTitle = null;
		m_TexItemSlotCursor = null;
		// Clearing before nulling empties the list object itself, so any other reference to the
		// same list also sees no items.
		m_pGeneralItem.Clear();
		m_pCashlItem.Clear();
		m_pGeneralItem = null;
		m_pCashlItem = null;
		m_TexPopup = null;
		m_TexSellOptionPopupTitle = null;
		m_TexRadioBoxOn = null;
		m_TexRadioBoxOff = null;
		m_TexLineUpPopupTitle = null;
		m_TexCheckBoxOn = null;
		m_TexCheckBoxOff = null;
		m_TexMyItemPopup = null;
		m_TexItemInfoPopup = null;
		_NormalPopUp_img_background = null;
		_NormalPopUp_txt_title = null;
		_NormalPopUp_txt_expression = null;
		_NormalPopUp_btn0 = null;
		_NormalPopUp_btn1 = null;
	}
	public void OnStart()
	{
		SetShopItemList();
		SetInvenItemList();
		// Each call writes a start and end index pair by ref from a scroll position. The first two
		// lists use row height 102, and the last two use 84 with the trailing true flag.
		SetShowList(ref m_nStartList, ref m_nEndList, m_ShopScrollPos, 2, 1, 5, 102f);
		SetShowList(ref m_nStartList2, ref m_nEndList2, m_InvenScrollPos, 2, 1, 5, 102f);
		SetShowList(ref m_nStartList3, ref m_nEndList3, m_ShopScrollPos, 2, 1, 10, 84f, true);
		SetShowList(ref m_nStartList4, ref m_nEndList4, m_PosMyItemPopupScroll, 2, 1, 10, 84f, true);
	}
	public void OnOnGUIHide()
	{
		// Unlike finalizeGUI, this checks for a missing individual shop view before passing the
		// hide on.
		if (m_UIShopIndividual != null)
		{
			m_UIShopIndividual.OnOnGUIHide();
		}
	}
	public void OnOnGUI()
	{
		// This is reapplied at the start of every OnGUI pass, so while a popup holds the global
		// flag false, every control drawn below is inactive.
		GUI.enabled = GlobalData.g_flagGUIEnabled;
		OnViewShop();
		OnViewInven();
		if (m_flagSellOptionPopup)
		{
			OnViewSellOptionPopup();
		}
		// The item info popup also needs the global flag and a selected shop item, so it is hidden
		// while the shop popup locks the GUI.
		if (m_flagItemInfoPopup && GlobalData.g_flagGUIEnabled && m_pCurShopItem != null)
		{
			OnViewItemInfoPopup();
		}
		if (m_flagLineUpPopup)
		{
			OnViewLineUpPopup();
		}
		if (m_flagMyItemPopup)
		{
			OnViewMyItemPopup();
		}
		if (m_flagCheckPopup)
		{
			OnViewCheckPopup();
		}
		// Drawn last, so the shop popup sits above the shop, the inventory and the other popups.
		OnViewSPU();
	}
	public void OnViewSPU()
	{
		// This re-enables GUI only for drawing the shop popup, so its own buttons respond even
		// though the global flag is false.
		if (_eSPU != eShopPopUp.eSPU_None && !GUI.enabled)
		{
			GUI.enabled = true;
		}
		switch (_eSPU)
		{
		case eShopPopUp.eSPU_NotEnoughNaramChargeNaram:
		{
			FCGUIExtendStatic.DrawTexture(_NormalPopUp_img_background.rect(), _NormalPopUp_img_background.Normal);
			FCGUIExtendStatic.DrawTexture(_NormalPopUp_img_backgroundInner.rect(), _NormalPopUp_img_backgroundInner.Normal);
			_NormalPopUp_txt_title.Label(StringData.GetStringData(StringData.Notice_0));
			// The recharge text and buttons appear only when a version option is present and
			// DISABLE_CASH_RECHARGEUI is off. In any other case the popup shows its background,
			// its title and a single button that closes it.
			if (!(GlobalData.g_VersionOption == null) && !GlobalData.g_VersionOption.CheckOption(VersionOption.eOption.DISABLE_CASH_RECHARGEUI))
			{
				_NormalPopUp_txt_expression.Label(StringData.GetStringData(StringData.UICashItemListUIData_5));
				if (_NormalPopUp_btn0.Button(StringData.GetStringData(StringData.FCNGUIMission_8)))
				{
					Debug.Log(StringData.GetStringData(StringData.UIShop_36));
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					_eSPU = eShopPopUp.eSPU_None;
					if (!GlobalData.g_flagGUIEnabled)
					{
						GlobalData.g_flagGUIEnabled = true;
					}
					// With in-app billing, a purchase UI component is added to the common UI root
					// once, and the product list is passed only when the component is created.
					// Otherwise the cash item list pops up instead.
					if (GlobalData.IsHaveInAppBilling())
					{
						Debug.Log(StringData.GetStringData(StringData.UIShop_37));
						CAppPurchaseUI cAppPurchaseUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<CAppPurchaseUI>();
						if (cAppPurchaseUI == null)
						{
							cAppPurchaseUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<CAppPurchaseUI>();
							cAppPurchaseUI.setList(GlobalData.g_StoreProductMgr.GetList());
						}
					}
					else
					{
						Debug.Log(StringData.GetStringData(StringData.UIShop_38));
						FCNGUIBase uI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_CashItemList);
						if (uI != null)
						{
							Debug.Log(StringData.GetStringData(StringData.UIShop_39));
							UICashItemList.PopUp(UICashItemList.eType.NARAMLIST);
						}
						else
						{
							Debug.Log(StringData.GetStringData(StringData.UIShop_40));
							// If no cash item list UI is registered yet, it is first initialised
							// on the 2D UI camera's object and then popped up.
							Camera componentInChildren = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
							UICashItemList.Init(componentInChildren.gameObject);
							UICashItemList.PopUp(UICashItemList.eType.NARAMLIST);
						}
					}
				}
				if (_NormalPopUp_btn1.Button(StringData.GetStringData(StringData.LoginMain_20)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					_eSPU = eShopPopUp.eSPU_None;
					Debug.Log(StringData.GetStringData(StringData.UIShop_41));
					if (!GlobalData.g_flagGUIEnabled)
					{
						GlobalData.g_flagGUIEnabled = true;
					}
				}
			}
			else if (_NormalPopUp_btn1.Button(StringData.GetStringData(StringData.LoginMain_20)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				_eSPU = eShopPopUp.eSPU_None;
				if (!GlobalData.g_flagGUIEnabled)
				{
					GlobalData.g_flagGUIEnabled = true;
				}
			}
			// While the popup stays open, this forces the global flag false each frame. Both close
			// buttons set it back to true before this check runs.
			if (_eSPU != eShopPopUp.eSPU_None && GlobalData.g_flagGUIEnabled)
			{
				GlobalData.g_flagGUIEnabled = false;
			}
			break;
		}
		}
	}
	public void OnUpdate()
	{
		// Recomputed every frame so the visible rows follow the current scroll positions.
		SetShowList(ref m_nStartList, ref m_nEndList, m_ShopScrollPos, 1, 1, 5, 102f);
		SetShowList(ref m_nStartList2, ref m_nEndList2, m_InvenScrollPos, 1, 1, 5, 102f);
		SetShowList(ref m_nStartList3, ref m_nEndList3, m_ShopScrollPos, 2, 1, 5, 84f, true);
		SetShowList(ref m_nStartList4, ref m_nEndList4, m_PosMyItemPopupScroll, 2, 1, 10, 84f, true);
	}
	public void OnFixedUpdate()
	{
		// Drag scrolling and the popup animations run on the fixed timestep. The item info
		// animation runs only while that popup's flag is set.
		OnDragScroll();
		OnAnimationPopup();
		if (m_flagItemInfoPopup)
		{
			OnAnimationItemInfoPopup();
		}
	}
}
