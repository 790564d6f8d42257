/*
 * Wraps the lucky-card popup window and drives it through its UI data component. The constructor
 * asks the factory for the eUI_LuckyCard UI, hooks up the OK and retry buttons, and leaves the
 * window hidden. Callers set the style, title and count, then call PopUp, which shows the window
 * with its result widgets hidden, attaches a helper, records the open time and starts the sound
 * and tween. Close clears that state and brings back the top menu. Retry either sends a use-item
 * request for the next retry item or opens a purchase prompt, whose Yes and No handlers detach
 * themselves and then close.
 */
using UnityEngine;

public class UILuckyCard {
	private static FCNGUIBase m_Prefab;
	private GameObject m_objRoot = null;
	public UILuckyCardUIData m_uiData = null;
	public float m_fPopUpTime = 0;
	public ItemTemplate m_pItemTemplate = null;
	private UILuckyCardHelper m_Helper = null;
	

	public UILuckyCard(GameObject objParent = null) {
		bool bCreate = FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_LuckyCard);
		m_uiData = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_LuckyCard) as UILuckyCardUIData;
		m_objRoot = m_uiData.gameObject;

		// Click handlers are added only when CreateUI returns true, so building another wrapper
		// while it returns false does not stack a second handler on the same buttons.
		if (bCreate == true) {
			UIEventListener.Get(m_uiData.m_btnOk.gameObject).onClick += new UIEventListener.VoidDelegate(OnClick_Close);
			UIEventListener.Get(m_uiData.m_btLottoRetry.gameObject).onClick += new UIEventListener.VoidDelegate(OnClick_Retry);
		}
		
		m_fPopUpTime = 0.0f;
		m_pItemTemplate = null;
		NGUITools.SetActive(m_objRoot, false);
	}


	/// <summary>
	/// The change goes through the LuckCardStyle setter, which lays out the widgets and hides the
	/// top menu. Set the style before PopUp, because PopUp's switch reads it to decide whether the
	/// count label is shown.
	/// </summary>
	public void setLuckCardStyle(UILuckyCardUIData.eLuckyCardStyle eLCStyle) {
		if (m_uiData != null) {
			m_uiData.LuckCardStyle = eLCStyle;
		}
		else {
			Debug.Log(StringData.GetStringData(StringData.UILuckyCardUIData_5));
		}
	}

	public void setLottoTitle(string szTitle) {
		if (m_uiData != null) {
			m_uiData.m_lbLottoTitle.text = szTitle;
		}
		else {
			Debug.Log(StringData.GetStringData(StringData.UILuckyCardUIData_6));
		}
	}

	public void setLottoCount(int nLotto) {
		if (m_uiData != null) {
			m_uiData.setLottoCount(nLotto);
		}
		else {
			Debug.Log(StringData.GetStringData(StringData.UILuckyCardUIData_7));
		}
	}

	/// <summary>
	/// Only m_objRoot is null-checked here, so m_uiData and all of its widget references must
	/// already be assigned.
	/// </summary>
	public void PopUp(ItemTemplate pItemTemplate) {
		if (m_objRoot == null) {
			return;
		}
		
		// On a first popup the component's own SetActive is used. After a retry request, only the
		// root GameObject is reactivated.
		if (m_uiData.m_bRetry == false) {
			m_uiData.SetActive(true);
		}
		else {
			NGUITools.SetActive(m_objRoot, true);
		}
		
		// These widgets are hidden whatever the style setter just turned on, so every popup opens
		// with its result not yet shown.
		NGUITools.SetActive(m_uiData.m_imgResult.gameObject, false);
		NGUITools.SetActive(m_uiData.m_imgCloud.gameObject, false);
		NGUITools.SetActive(m_uiData.m_imgFail.gameObject, false);
		NGUITools.SetActive(m_uiData.m_imgItemIcon.gameObject, false);
		NGUITools.SetActive(m_uiData.m_labelItemName.gameObject, false);
		NGUITools.SetActive(m_uiData.m_btnOk.gameObject, false);
		
		NGUITools.SetActive(m_uiData.m_btLottoRetry.gameObject, false);

		// Only the two random-present styles show the count label. eLC_None and both lucky-card
		// styles hide it.
		switch (m_uiData.LuckCardStyle) {
			case UILuckyCardUIData.eLuckyCardStyle.eLC_LuckyCard_Begin:
			case UILuckyCardUIData.eLuckyCardStyle.eLC_LuckyCard_End:
				NGUITools.SetActive(m_uiData.m_lbLottoHasCount.gameObject, false);
				break;

			case UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_Begin:
			case UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_End:
				NGUITools.SetActive(m_uiData.m_lbLottoHasCount.gameObject, true);
				break;

			default:
				NGUITools.SetActive(m_uiData.m_lbLottoHasCount.gameObject, false);
				break;
		}

		m_pItemTemplate = pItemTemplate;

        // Inactive children are included in the search, so a helper from an earlier popup is
        // reused and a new one is added only when none exists. SetParent runs on both paths so the
        // helper always refers to this wrapper.
        UILuckyCardHelper[] arrHelper = m_objRoot.GetComponentsInChildren<UILuckyCardHelper>(true);
        m_Helper = (arrHelper.Length > 0) ? arrHelper[0] : null;

		if (m_Helper == null) {
            m_Helper = NGUITools.AddChild<UILuckyCardHelper>(m_objRoot);
			m_Helper.SetParent(this);
		}
		else {
			m_Helper.SetParent(this);
			NGUITools.SetActive(m_Helper.gameObject, true);
		}

		// Holds the open time. It stays zero at any other point, because the constructor and
		// OnClick_Close reset it.
		m_fPopUpTime = Time.time;

		GlobalData.g_FXSoundMgr.OnFXSoundPlay(1021);
		m_uiData.m_imgMovingCloud.gameObject.GetComponent<iTweenEvent>().Play();
	}

	public void OnClick_Close(GameObject go) {
		// Setting eLC_None still runs the setter's change branch, which activates the window and
		// hides the top menu. The SetActive(false) below and the top-menu block at the end undo
		// both of these, so their order matters.
		m_uiData.LuckCardStyle = UILuckyCardUIData.eLuckyCardStyle.eLC_None;
		m_fPopUpTime = 0.0f;
		m_pItemTemplate = null;
		m_uiData.m_bRetry = false;
		m_uiData.SetActive(false);

		// 닫기 버튼 누르면 창이 파괴됨
		if (StringData.IsNewDeleteLoop()) {
			GameObject.Destroy(m_objRoot);
		}

		// The top menu is created if the manager has none, and otherwise shown again.
		FCNGUIBase pAfter = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
		if (pAfter == null) {
			FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
		}
		else {
			FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
		}
	}

	// 다시 한번
	public void OnClick_Retry(GameObject go) {		
		// m_bRetry is set before the request is sent, so the next PopUp takes the retry branch and
		// only reactivates the root object.
		if (m_uiData.NextRetryItem != null) {
			byte byItemType = 1;
            uint dwObjectID = SingleTon.MyChar.m_dwObjectID;

			m_uiData.m_bRetry = true;
            SingleTon.MyChar.SendCS_IM_USEITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID,
                                    m_uiData.NextRetryItem.m_dwID,
                                    m_uiData.NextRetryItem.BInventoryPos,
                                    byItemType, dwObjectID);
		}
		else {
			// 복주머니가 없을 경우에는 팝업창 생성
			UIPopUpNew pPopUp = new UIPopUpNew();
			// Both prompt buttons go to handlers that remove themselves from the shared popup's
			// buttons before closing it.
			pPopUp.SetButton2(StringData.GetStringData(StringData.UILuckyCardUIData_8), new UIEventListener.VoidDelegate(OnClick_WillYouBuyLotto_Yes));
			pPopUp.SetButton3(StringData.GetStringData(StringData.UIBrotherDisplay_12), new UIEventListener.VoidDelegate(OnClick_WillYouBuyLotto_No));
			pPopUp.PopUp(StringData.GetStringData(StringData.UILuckyCardUIData_9), StringData.GetStringData(StringData.UILuckyCardUIData_10), false);
		}
	}

    /// <summary>
    /// The handlers are removed first so the reused popup buttons do not keep calling this wrapper.
    /// The popup is then closed by calling its close button's click delegate directly. After that
    /// the shop view is opened and this window is closed.
    /// </summary>
    public void OnClick_WillYouBuyLotto_Yes(GameObject go) {
        UIPopUpNewUIData pPopup = (FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_PopUp) as UIPopUpNewUIData);

        if (pPopup != null) {
            UIEventListener.Get(pPopup.m_btn2.gameObject).onClick -= OnClick_WillYouBuyLotto_Yes;
            UIEventListener.Get(pPopup.m_btn3.gameObject).onClick -= OnClick_WillYouBuyLotto_No;
            UIEventListener.Get(pPopup.m_btnClose.gameObject).onClick(null);
        }

        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(6);

        // The tabs and item list are set only if the shop object exists after OnView.
        if (UIManager.m_UIShop != null) {
            UIManager.m_UIShop.m_UILeftTab = eUILeftTab.STAR;
            UIManager.m_UIShop.m_UIShopTopTab = eUITopTab.TopTap1;
            UIManager.m_UIShop.SetShopItemList();
            UIManager.m_UIShop.SetLeftTabPos();
        }

        OnClick_Close(go);
    }

    /// <summary>
    /// Does the same popup cleanup as the Yes handler, then only closes this window.
    /// </summary>
    public void OnClick_WillYouBuyLotto_No(GameObject go) {
        UIPopUpNewUIData pPopup = (FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_PopUp) as UIPopUpNewUIData);

        if (pPopup != null) {
            UIEventListener.Get(pPopup.m_btn2.gameObject).onClick -= OnClick_WillYouBuyLotto_Yes;
            UIEventListener.Get(pPopup.m_btn3.gameObject).onClick -= OnClick_WillYouBuyLotto_No;
            UIEventListener.Get(pPopup.m_btnClose.gameObject).onClick(null);
        }

        OnClick_Close(go);
    }
}
