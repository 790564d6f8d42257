/*
 * Runs a static cash-item popup whose state lives in static fields. Init loads the prefab once,
 * adds the root under a parent, keeps it across scene loads, wires the close, recharge and buy
 * buttons, builds the item lists once, and hides the root. PopUp needs Init first, because it
 * returns when the root is null. It refills the grid for one list type and key, shows the popup
 * and clears the selection. OnSelectSlot records the chosen slot, OnClick_Buy checks it and asks
 * for confirmation, and OnClick_BuyOk sends the request for the current list type.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICashItemList : FCNGUIBase
{
    //==================================================================================
    // 변 수.
    //==================================================================================
    static GameObject m_Prefab = null;
    /// <summary>
    /// The added popup root. Null means Init has not run, or Release or a destroying close cleared
    /// it, and PopUp then returns early.
    /// </summary>
    static GameObject m_objRoot = null;
    static UICashItemListUIData m_uiData = null;

    /// <summary>
    /// Item templates per positive-effect key, built on the first Init. Release does not clear this
    /// map, so it survives a rebuild.
    /// </summary>
    static Dictionary<byte, List<ItemTemplate>> m_ItemData = null;

    /// <summary>
    /// The ref ID and object of the selected slot. PopUp resets both, OnSelectSlot sets them, and
    /// OnClick_Buy stops while either is unset.
    /// </summary>
    static ushort m_wSelectRefID = 0;
    static GameObject m_objSelected = null;
    /// <summary>
    /// The latest message popup. OnClick_BuyOk closes it after sending its request.
    /// </summary>
    static UIPopUpNew m_PopUp = null;
    /// <summary>
    /// The list type of the last PopUp. It decides which request OnClick_BuyOk sends and which way
    /// OnClick_Recharge switches.
    /// </summary>
    static eType m_CurrentPopUpType = eType.BUFFLIST;

    /// <summary>
    /// Holds the key of the buff list last shown, so OnClick_Recharge can go back to it from the
    /// recharge list. Zero means there is nothing to go back to.
    /// </summary>
    static byte m_bPrePositiveEffectType = 0;  // 구매목록 화면에서 나락충전 또는 속도/경험치 화면으로 전환시 사용.

    //==================================================================================
    // 온로드 시.
    //==================================================================================

    // 초기화.
    public static void Init(GameObject objParent)
    {
        // A second Init while the root exists does nothing, so no second root is added.
        if (m_objRoot != null)
        {
            Debug.Log("if (m_objRoot != null)");
            return;
        }

        if (objParent == null)
        {
            Debug.Log("if (objParent == null)");
            return;
        }

        if(m_Prefab == null)
        {
            // The prefab is loaded from the asset bundle only while the cached static is null.
            // Release clears that cache, so the next Init loads it again.
            m_Prefab = AssetBundleModule.Load("NGUI/ComponentPrefab/CashItemList", typeof(GameObject)) as GameObject;
            if (m_Prefab == null) { Debug.LogError("Not exist NGUI/ComponentPrefab/CashItemList"); }
        }

        m_objRoot = NGUITools.AddChild(objParent, m_Prefab);

        // The UI data is looked up only while unset. Release and a destroying close clear it
        // together with the root, so a new root gets fresh data.
        if (m_uiData == null)
        {
            m_uiData = m_objRoot.GetComponent<UICashItemListUIData>();
        }

        // Keeps the root across scene loads, so the statics stay valid until Release or a
        // destroying close.
        DontDestroyOnLoad(m_objRoot);

        // A handler is added only when the button has none, so repeated Init calls on the same
        // button do not stack handlers.
        if (UIEventListener.Get(m_uiData.m_btnClose.gameObject).onClick == null)
        {
            UIEventListener.Get(m_uiData.m_btnClose.gameObject).onClick += OnClick_Close;
        }

        if (UIEventListener.Get(m_uiData.m_btnRecharge.gameObject).onClick == null)
        {
            UIEventListener.Get(m_uiData.m_btnRecharge.gameObject).onClick += OnClick_Recharge;
        }

        if (UIEventListener.Get(m_uiData.m_btnBuy.gameObject).onClick == null)
        {
            UIEventListener.Get(m_uiData.m_btnBuy.gameObject).onClick += OnClick_Buy;
        }

        m_uiData.m_labelBtn3.text = StringData.GetStringData(StringData.UICashItemListUIData_0);


        // The map is built only once. Each key is a positive-effect type, and each list keeps the
        // shown ID order in the grid. For example, key 10 yields three templates in the order
        // 2115, 2046, 2039.
        if (m_ItemData == null)
        {
            m_ItemData = new Dictionary<byte, List<ItemTemplate>>();

            // Raw ref-ID lists per key, turned into templates below. One ID can sit under several
            // keys; 3107 is one.
            Dictionary<byte, List<ushort>> tmpDic = new Dictionary<byte, List<ushort>>();

            ///////////////////////////////////////////////////
            // 시작 옵션 관련 아이템.
            List<ushort> tmpOption = new List<ushort>();
            tmpOption.Add((ushort)5005);
            tmpOption.Add((ushort)5004);
            tmpOption.Add((ushort)5003);
            tmpOption.Add((ushort)5002);
            tmpOption.Add((ushort)5001);
            tmpOption.Add((ushort)5000);
            tmpDic.Add(0, tmpOption);
            ///////////////////////////////////////////////////

            ///////////////////////////////////////////////////
            // PVP 서 아이템.
            List<ushort> tmpPVP = new List<ushort>();
            tmpPVP.Add(2103);
            tmpPVP.Add(2104);
            tmpPVP.Add(2105);
            tmpPVP.Add(3107);
            tmpPVP.Add(2045);
            tmpPVP.Add(2042);
            tmpPVP.Add(2043);
            tmpPVP.Add(2039);
            tmpDic.Add(6, tmpPVP);
            ///////////////////////////////////////////////////

            ///////////////////////////////////////////////////
            // DominationField 아이템.
            List<ushort> tmpDF = new List<ushort>();
            tmpDF.Add(2106);
            tmpDF.Add(2107);
            tmpDF.Add(2108);
            tmpDF.Add(3107);
            tmpDF.Add(2044);
            tmpDF.Add(2040);
            tmpDF.Add(2041);
            tmpDic.Add(7, tmpDF);
            ///////////////////////////////////////////////////

            ///////////////////////////////////////////////////
            // Guild 아이템.
            List<ushort> tmpGuild = new List<ushort>();
            tmpGuild.Add(2109);
            tmpGuild.Add(2110);
            tmpGuild.Add(2111);
            tmpGuild.Add(3107);
            tmpGuild.Add(2044);
            tmpGuild.Add(2040);
            tmpGuild.Add(2041);
            tmpDic.Add(8, tmpGuild);
            ///////////////////////////////////////////////////

            ///////////////////////////////////////////////////
            // FreeFight 아이템.
            List<ushort> tmpFreeFight = new List<ushort>();
            tmpFreeFight.Add(2112);
            tmpFreeFight.Add(2113);
            tmpFreeFight.Add(2114);
            tmpFreeFight.Add(3107);
            tmpFreeFight.Add(2045);
            tmpFreeFight.Add(2042);
            tmpFreeFight.Add(2043);
            tmpFreeFight.Add(2039);
            tmpFreeFight.Add(2046);
            tmpDic.Add(9, tmpFreeFight);
            ///////////////////////////////////////////////////

            ///////////////////////////////////////////////////
            // Tournament 아이템.
            List<ushort> tmpTournament = new List<ushort>();
            tmpTournament.Add(2115);
            tmpTournament.Add(2046);
            tmpTournament.Add(2039);
            tmpDic.Add(10, tmpTournament);
            ///////////////////////////////////////////////////

            ///////////////////////////////////////////////////
            // My Domitory 아이템.
            List<ushort> tmpDomitory = new List<ushort>();
            tmpDomitory.Add(2116);
            tmpDomitory.Add(2117);
            tmpDomitory.Add(2118);
            tmpDomitory.Add(3107);
            tmpDomitory.Add(2044);
            tmpDomitory.Add(2040);
            tmpDomitory.Add(2041);
            tmpDomitory.Add(2042);
            tmpDomitory.Add(2043);
            tmpDic.Add(12, tmpDomitory);
            ///////////////////////////////////////////////////

            ///////////////////////////////////////////////////
            // TransformationField 아이템.
            List<ushort> tmpTF = new List<ushort>();
            tmpTF.Add(2123);
            tmpTF.Add(2045);
            tmpDic.Add(25, tmpTF);
            ///////////////////////////////////////////////////

            ///////////////////////////////////////////////////
            // Akasha 아이템.
            List<ushort> tmpAkasha = new List<ushort>();
            tmpAkasha.Add(3104);
            tmpAkasha.Add(3105);
            tmpAkasha.Add(3106);
            tmpDic.Add(37, tmpAkasha);
            ///////////////////////////////////////////////////

            foreach (KeyValuePair<byte, List<ushort>> ItemData in tmpDic)
            {
                List<ItemTemplate> outputItem = new List<ItemTemplate>();

                foreach (ushort data in ItemData.Value)
                {
                    // Each template from the manager is added as returned, so every template list
                    // is as long as its ID list.
                    ItemTemplate itemTemplate1 = GlobalData.g_ItemTemplateMgr.GetItemTemplate(data);
                    outputItem.Add(itemTemplate1);
                }

                m_ItemData.Add(ItemData.Key, outputItem);
            }
        }

        // The root starts hidden, and PopUp shows it through FCNGUIManager.
        NGUITools.SetActive(m_objRoot, false);
    }

    // 제거시.
    public static void Release()
    {
        // Destroys the UI data component and the root, and drops the cached prefab so the next
        // Init reloads it. The item map, selection and list type are kept.
        if (m_uiData != null)
        {
            GameObject.Destroy(m_uiData);
            m_uiData = null;
        }

        if (m_objRoot != null)
        {
            GameObject.Destroy(m_objRoot);
            m_objRoot = null;
        }

        if (m_Prefab != null)
        {
            m_Prefab = null;
        }
    }

    /// <summary>
    /// bPositiveEffectType picks the list from m_ItemData. When bPrePositiveEffectClear is true the
    /// stored buff key is reset; OnClick_Recharge passes false when going to the recharge list, so
    /// the way back is kept.
    /// </summary>
    public static void PopUp(eType popUpType, byte bPositiveEffectType = 0, bool bPrePositiveEffectClear = true)
    {
        // TopMenuUI 가 표시중이면, 가려야 함.
        FCNGUIBase TopMenuUI = (FCNGUIBase)FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        // The top menu is hidden first, and OnClick_Close shows or recreates it.
        if (TopMenuUI != null)
        {
            FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }

        if (m_objRoot == null)
        {
            Debug.Log("if (m_objRoot == null)");
            return;
        }
        
        List<ItemTemplate> outputItem = null;

        // An unknown key is logged and nothing is shown. Key 0 is in the map, so PopUp(NARAMLIST,
        // 0, false) lists the key-0 items.
        if (m_ItemData.TryGetValue(bPositiveEffectType, out outputItem) == false)
        {
            Debug.Log("Not exist PositiveEffectType : " + bPositiveEffectType);
            return;
        }

        if (bPrePositiveEffectClear)
        {
            m_bPrePositiveEffectType = 0;
        }

        switch (popUpType)
        {
            // Only the buff list stores its key. The recharge list leaves the stored key as it is,
            // or zero if it was cleared above.
            case eType.BUFFLIST:
                m_uiData.m_labelTitle.text = StringData.GetStringData(StringData.UICashItemListUIData_1); //"아이템 구매";
                m_uiData.m_labelBtn1.text = StringData.GetStringData(StringData.FCNGUIMission_8); //"충전";

                // 구매 아이템 창 이외에서는 구매 화면으로 넘어가지 않는다.
                m_bPrePositiveEffectType = bPositiveEffectType;
                break;
            case eType.NARAMLIST:
                m_uiData.m_labelTitle.text = StringData.GetStringData(StringData.UICashItemListUIData_2); //"나락 충전";
                m_uiData.m_labelBtn1.text = StringData.GetStringData(StringData.UICashItemListUIData_3); //"구매";
                break;
        }

        // Read later by OnClick_Buy, OnClick_BuyOk and OnClick_Recharge.
        m_CurrentPopUpType = popUpType;

        // 기존 아이템 리스트 제거.

        UIImageButton[] imgBut = m_uiData.m_Grid.gameObject.GetComponentsInChildren<UIImageButton>();

        // Old slots are found through their UIImageButton and destroyed before the new ones are
        // added.
        foreach (UIImageButton but in imgBut)
        {
            GameObject.Destroy(but.gameObject);
        }

        foreach (ItemTemplate itemData in outputItem)
        {
            // Each slot is cloned from the template into the grid, and a click on it runs
            // OnSelectSlot.
            UICashItemListSlot SlotUI = new UICashItemListSlot(m_uiData.m_Grid.gameObject, m_uiData.m_objSlotTemplate);
            SlotUI.SetUIData(popUpType, itemData.m_wRefID, itemData.m_szIconName, itemData.m_szName, itemData.m_dwCost, itemData.m_szDescription);

            UIEventListener.Get(SlotUI.m_pSelf).onClick += OnSelectSlot;

        }

        // Scrolls back to the top and asks the grid to lay out the new slots again.
        m_uiData.m_pScrollBar.scrollValue = 0.0f;
        m_uiData.m_Grid.repositionNow = true;

        // 3. 활성화.
        FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_CashItemList);

        // Template 는 비활성.
        NGUITools.SetActive(m_uiData.m_objSlotTemplate, false);

        // The recharge button shows only when a version option exists and DISABLE_CASH_RECHARGEUI
        // is not set. With no option object, the button is hidden.
        if (GlobalData.g_VersionOption != null)
        {
            NGUITools.SetActive(m_uiData.m_btnRecharge.gameObject, GlobalData.g_VersionOption.CheckOption(VersionOption.eOption.DISABLE_CASH_RECHARGEUI) ? false : true);
        }
        else
        {
            NGUITools.SetActive(m_uiData.m_btnRecharge.gameObject, false);
        }

        ///////////////////////// 선택 여부 초기화.

        // 기존 아이템 리스트 제거.
        UIImageButton[] imgBut1 = m_uiData.m_Grid.gameObject.GetComponentsInChildren<UIImageButton>();

        // Turns off every slot's selected marker. GetComponentsInChildren skips inactive objects
        // by default, so the hidden template is left out.
        foreach (UIImageButton but in imgBut1)
        {
            NGUITools.SetActive(but.gameObject.GetComponent<UICashItemListSlotUIData>().m_imgSelected.gameObject, false);
        }

        // 선택된 슬롯 정보 제거.
        m_wSelectRefID = 0;
        // Both selection fields are cleared, so Buy shows the no-selection notice until a slot is
        // clicked.
        m_objSelected = null;

		// With in-app billing, the recharge list is closed at once. A CAppPurchaseUI on the common
		// root takes its place; it is created and given the store product list only when it is not
		// already there.
		if (GlobalData.IsHaveInAppBilling ())
		{
			if (popUpType == eType.NARAMLIST)
			{
				OnClick_Close(null) ;
				CAppPurchaseUI appPurchaseUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<CAppPurchaseUI> ();

				if (appPurchaseUI == null) 
				{
					appPurchaseUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<CAppPurchaseUI>();
					appPurchaseUI.setList(GlobalData.g_StoreProductMgr.GetList());
				}
			}
		}
    }

    //==================================================================================
    // 버튼 이벤트 처리.
    //==================================================================================
    public static void OnClick_Close(GameObject go)
    {
		// Closing either hides the popup or destroys it, depending on IsNewDeleteLoop. A destroying
		// close clears the root and UI data, so Init can rebuild them.
		Debug.Log ("OnClick_Close : 1");
        // Slot buttons are destroyed first, so a later PopUp starts from an empty grid.
        UIImageButton[] imgBut = m_uiData.m_Grid.gameObject.GetComponentsInChildren<UIImageButton>();

        if (imgBut != null)
        {
            foreach (UIImageButton but in imgBut)
            {
                if (but != null)
                {
                    GameObject.Destroy(but.gameObject);
                }
            }
        }

        if (m_objRoot != null)
        {
			// If the root has a UICashItemList component, the hide or destroy acts on that
			// component's object; if not, it acts on the root itself.
			UICashItemList cashItem = m_objRoot.GetComponent<UICashItemList> ();

			if (cashItem != null)
			{
				Debug.Log ("OnClick_Close : 2");
            if (StringData.IsNewDeleteLoop() == false)
            {
                cashItem.SetActive (false);
            }
            else
            {
                    if (cashItem != null)
					GameObject.Destroy (cashItem.gameObject);
            }
            }
            else
            {
				Debug.Log ("OnClick_Close : 3");
            if (StringData.IsNewDeleteLoop() == false)
            {
                NGUITools.SetActive(m_objRoot, false);
            }
            else
            {
                    if (m_objRoot != null)
                GameObject.Destroy(m_objRoot.gameObject);
            }
        }
            if (StringData.IsNewDeleteLoop())
            {
                m_uiData = null;
                m_objRoot = null;
            }
        }

        // The manager hides or removes its entry in the same mode as the root.
        if (StringData.IsNewDeleteLoop() == false)
        {
            FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_CashItemList);
        }
        else
        {
            FCNGUIManager.Instance.RemoveUI(FCNGUIFactory.eUIType.eUI_CashItemList);
        }

        // TopMenuUI 가 표시중이면, 활성화 시켜야 한다.
        FCNGUIBase TopMenuUI = (FCNGUIBase)FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        // The top menu is made again through the factory when the manager no longer holds it;
        // otherwise it is shown again.
        if (TopMenuUI == null)
        {
            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
        else
        {
            FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
    }

    /////////////////////////////////////////////////////////
    // 충전 화면으로 넘어간다.
    public static void OnClick_Recharge(GameObject go)
    {
        // Closing first can clear the root in the destroying mode, so Init runs again before
        // PopUp. From the buff list it opens the recharge list with key 0 and keeps the stored
        // key. From the recharge list it goes back to that key only if it is nonzero.
        OnClick_Close(go);

        if(m_CurrentPopUpType == eType.BUFFLIST)
        {
            Camera Camera_2dUi = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
            Init(Camera_2dUi.gameObject);
            PopUp(eType.NARAMLIST, 0, false);
        }
        else if (m_CurrentPopUpType == eType.NARAMLIST && m_bPrePositiveEffectType != 0)
        {
            Camera Camera_2dUi = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
            Init(Camera_2dUi.gameObject);
            PopUp(eType.BUFFLIST, m_bPrePositiveEffectType, true);
        }
    }

    public static void OnClick_Buy(GameObject go)
    {
        if(go == null) { return; }

        // With no selection, a one-button notice is shown and nothing is bought.
        if (m_wSelectRefID == 0 || m_objSelected == null)
        {
            Camera Camera_2dUi = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
            m_PopUp = new UIPopUpNew(Camera_2dUi.gameObject);
            m_PopUp.SetButton3(StringData.GetStringData(StringData.LoginMain_20), m_PopUp.m_uiData.OnClick_PopUpNewUIClose, null);
            m_PopUp.PopUp(StringData.GetStringData(StringData.UICashItemListUIData_0), StringData.GetStringData(StringData.UICashItemListUIData_4), true);
            return;
        }

        if(m_CurrentPopUpType == eType.BUFFLIST)
        {
            // Cost above the character's cash stops the buy. For example, cost 300 with 200 cash
            // takes this branch. If recharge is allowed, the popup offers a button that runs
            // OnClick_Recharge; otherwise it shows a one-button notice.
            if (m_objSelected.GetComponent<UICashItemListSlotUIData>().m_dwCost > SingleTon.MyChar.m_ObjectInfo.m_dwCash)
            {
                Camera Camera_2dUi = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
                m_PopUp = new UIPopUpNew(Camera_2dUi.gameObject);

                if (GlobalData.g_VersionOption != null && GlobalData.g_VersionOption.CheckOption(VersionOption.eOption.DISABLE_CASH_RECHARGEUI) == false)
                {
                    m_PopUp.SetButton2(StringData.GetStringData(StringData.FCNGUIMission_8), OnClick_Recharge);     // "충전"
                    m_PopUp.PopUp(StringData.GetStringData(StringData.UICashItemListUIData_1), StringData.GetStringData(StringData.UICashItemListUIData_5), true);
                }
                else
                {
                    m_PopUp.SetButton3(StringData.GetStringData(StringData.LoginMain_20), m_PopUp.m_uiData.OnClick_PopUpNewUIClose, null);
                    m_PopUp.PopUp(StringData.GetStringData(StringData.UICashItemListUIData_1), StringData.GetStringData(StringData.UICashItemListUIData_6), true);
                }

                return;
            }

            // A full sack inventory, with zero empty slots, also blocks the purchase.
            if (SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetEmptyPosCount() == 0)
            {
                Camera Camera_2dUi = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
                m_PopUp = new UIPopUpNew(Camera_2dUi.gameObject);
                m_PopUp.SetButton3(StringData.GetStringData(StringData.LoginMain_20), m_PopUp.m_uiData.OnClick_PopUpNewUIClose, null);
                m_PopUp.PopUp(StringData.GetStringData(StringData.UICashItemListUIData_1), StringData.GetStringData(StringData.UICashItemListUIData_7), true);

                return;
            }

            // Asks for confirmation. Yes runs OnClick_BuyOk and no just closes the popup.
            Camera Camera_2dUi2 = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
            m_PopUp = new UIPopUpNew(Camera_2dUi2.gameObject);
            m_PopUp.SetButton2(StringData.GetStringData(StringData.UIMessage_19), OnClick_BuyOk);       // "예"
            m_PopUp.SetButton3(StringData.GetStringData(StringData.UIMessage_20), m_PopUp.m_uiData.OnClick_PopUpNewUIClose, null);   // "아니오"
            m_PopUp.PopUp(StringData.GetStringData(StringData.UICashItemListUIData_1), StringData.GetStringData(StringData.UICashItemListUIData_8, m_objSelected.GetComponent<UICashItemListSlotUIData>().m_labelItemName.text), true);       // "구매'  "구매하시겠습니까?"
        }
        else if (m_CurrentPopUpType == eType.NARAMLIST)
        {
            // The recharge list skips the cash and inventory checks and asks for confirmation
            // straight away.
            Camera Camera_2dUi2 = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
            m_PopUp = new UIPopUpNew(Camera_2dUi2.gameObject);
            m_PopUp.SetButton2(StringData.GetStringData(StringData.UIMessage_19), OnClick_BuyOk);       // "예"
            m_PopUp.SetButton3(StringData.GetStringData(StringData.UIMessage_20), m_PopUp.m_uiData.OnClick_PopUpNewUIClose, null);   // "아니오"
            m_PopUp.PopUp(StringData.GetStringData(StringData.UICashItemListUIData_2), StringData.GetStringData(StringData.UICashItemListUIData_9, m_objSelected.GetComponent<UICashItemListSlotUIData>().m_labelItemName.text), true);
            // "나락 구매하기" "100나락을 구매하시겠습니까?"
        }
    }

    /// <summary>
    /// Stores the clicked slot, turns off every marker, then shows only the clicked slot's marker.
    /// </summary>
    public static void OnSelectSlot(GameObject go)
    {
        if(go == null) { return; }

        m_wSelectRefID = go.GetComponent<UICashItemListSlotUIData>().m_wRefID;
        m_objSelected = go;

        // 기존 아이템 리스트 제거.
        UIImageButton[] imgBut1 = m_uiData.m_Grid.gameObject.GetComponentsInChildren<UIImageButton>();

        foreach (UIImageButton but in imgBut1)
        {
            NGUITools.SetActive(but.gameObject.GetComponent<UICashItemListSlotUIData>().m_imgSelected.gameObject, false);
        }

        NGUITools.SetActive(m_objSelected.GetComponent<UICashItemListSlotUIData>().m_imgSelected.gameObject, true);
    }

    /// <summary>
    /// For the buff list it sends a buy request with the sack inventory ID and the selected ref ID.
    /// For the recharge list it sends a recharge-prepare request with that ref ID. Then it closes
    /// the confirmation popup.
    /// </summary>
    public static void OnClick_BuyOk(GameObject go)
    {
        if(m_CurrentPopUpType == eType.BUFFLIST)
        {
            SingleTon.MyChar.SendCS_EC_BUYCASHITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, m_wSelectRefID);
        }
        else if (m_CurrentPopUpType == eType.NARAMLIST)
        {
            SingleTon.MyChar.SendCS_IF_PREPARECASHRECHARGE_REQ(m_wSelectRefID);
        }

        if (m_PopUp != null)
        {
            m_PopUp.m_uiData.OnClick_PopUpNewUIClose(null);
        }
    }

    /// <summary>
    /// SHOP has the same value as BUFFLIST, so a switch on popUpType treats SHOP as the buff list.
    /// </summary>
    public enum eType
    {
        BUFFLIST = 0,   // 버프류(시작 옵션)
        NARAMLIST = 1,  // 나락 충전
        SHOP = BUFFLIST,
    }
}
