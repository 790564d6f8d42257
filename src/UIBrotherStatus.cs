/*
 * Holds the state and mode switching for a character status window with three left tabs (Elder,
 * Brother, WareHouse), item-use and enhance popups, inventory lists, and an expand/reduce mode for
 * the character view. The constructor creates the warehouse helper and a RectManager on a new
 * GameObject tied to the player's character, then calls initUI. Three properties depend on each
 * other: UILeftTab swaps the set-item effect GUIs and the slot class for the chosen tab;
 * EMoveVisivleUI shows or hides the top menu on the scene object named "InfoModeUI" and moves the
 * Brother; CharacterExpandEnabled sets the camera on that same object. Turning expansion off also
 * forces the view hidden and the Brother tab back on. "InfoModeUI" is looked up by name on each
 * change rather than cached, so each branch checks it for null and skips its UI work if the object
 * is absent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * 용병 정보창/보관함 인벤토리 etc...
 */
public partial class UIBrotherStatus
{
    /// <summary>
    /// Reads the UILeftTab property rather than the backing field, so it reflects the last value
    /// assigned, including values such as None that run no tab setup.
    /// </summary>
    public bool IsBrotherStatus()
    {
        if (UILeftTab == UISideTwoTab.Brother)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Needs SingleTon.MyChar to exist already, because its gameObject becomes the target that the
    /// RectManager is initialised with.
    /// </summary>
    public UIBrotherStatus()
    {
        // The WareHouse case of UILeftTab calls m_WareHouse.InitGUI, so the helper must exist
        // before any tab switch; the null check keeps an existing instance if one was already
        // assigned.
        if (m_WareHouse == null)
        {
            m_WareHouse = new UIWareHouse();
        }

        // Starts with no item-use popup type selected.
        _UPT = eUsePopType.eUPT_None;

        GameObject pPC = SingleTon.MyChar.gameObject;
        // A new, separate GameObject named after this type's full name hosts the RectManager
        // component, because this class is not itself a component and cannot receive AddComponent.
        GameObject gModelComponent = new GameObject(typeof(UIBrotherStatus).ToString());
        m_RectManager = gModelComponent.AddComponent<RectManager>();
        m_RectManager.Init(pPC, false);

        // Runs last, after the warehouse and RectManager fields are set, so the UI setup it
        // performs can rely on both.
        initUI();
    }

    /// <summary>
    /// The current left tab. Assigning a new tab runs that tab's setup once; assigning the same tab
    /// again skips the switch but still stores the value.
    /// </summary>
    public UISideTwoTab UILeftTab
    {
        get { return m_eUILeftTab; }
        set
        {
            // Because m_eUILeftTab starts at None, the first assignment of Elder, Brother or
            // WareHouse always differs and runs its case. For example, None to Brother runs the
            // Brother setup, and a second Brother assignment runs nothing.
            if (value != m_eUILeftTab)
            {
                switch (value)
                {
                    // Elder tab: the character object flag is cleared, the Brother set-item effect
                    // GUI is finalised before the Elder one is initialised, and the slot filter is
                    // set to class 1.
                    case UISideTwoTab.Elder:
                        SingleTon.MyChar.m_flagObjectType = false;
                        GlobalData.m_pBrotherSetItemEffectAbility.FinalizeGUI();
                        GlobalData.m_pElderSetItemEffectAbility.InitGUI();

                        // m_pInvenSlotItem may not be created yet, so the slot class change is
                        // skipped rather than dereferencing null.
                        if (m_pInvenSlotItem != null)
                        {
                            m_pInvenSlotItem.SelectedClass = 1;
                        }
                        break;
                    // Brother tab mirrors the Elder case with the flag set, the effect GUIs
                    // swapped and slot class 2. It also marks the Brother as shown in the
                    // inventory window and places it at the MyRoom position.
                    case UISideTwoTab.Brother:
                        SingleTon.MyChar.m_flagObjectType = true;

                        GlobalData.m_pBrotherSetItemEffectAbility.InitGUI();
                        GlobalData.m_pElderSetItemEffectAbility.FinalizeGUI();

                        if (m_pInvenSlotItem != null)
                        {
                            m_pInvenSlotItem.SelectedClass = 2;
                        }

                        SingleTon.Brother.IsBrotherInInvenWindow = true;
                        SingleTon.Brother.OnSetBrotherPosition(Brother.eBrotherPosition.eBP_MyRoom);
                        break;
                    // WareHouse tab finalises both set-item effect GUIs, so neither effect panel
                    // stays active while the warehouse is shown.
                    case UISideTwoTab.WareHouse:
                        SingleTon.MyChar.m_flagObjectType = false;
                        m_WareHouse.InitGUI();

                        GlobalData.m_pBrotherSetItemEffectAbility.FinalizeGUI();
                        GlobalData.m_pElderSetItemEffectAbility.FinalizeGUI();
                        break;
                }
            }

            // Stored outside the change check so any value, including one with no matching case,
            // becomes the current tab.
            m_eUILeftTab = value;
        }
    }


    /// <summary>
    /// Shows or hides the top menu of the info mode UI and moves the Brother between MyRoom and
    /// Lobby. Work runs only when the value changes; the field starts at the enum's zero value, so
    /// assigning that value first does nothing.
    /// </summary>
    public eMoveVisivle EMoveVisivleUI
    {
        get { return m_eMoveVisivleUI; }
        set
        {
            if (m_eMoveVisivleUI != value)
            {
                // The field is updated before the switch so that the property chain reached from
                // here sees the new state. For example, VisibleOn sets CharacterExpandEnabled to
                // true, and VisibleOff is reached from CharacterExpandEnabled false.
                m_eMoveVisivleUI = value;

                switch (m_eMoveVisivleUI)
                {
                    // Showing turns on the switching button and the Brother display's top menu,
                    // then enables character expansion. Expansion is enabled only if the
                    // "InfoModeUI" object is found; the Brother is moved to MyRoom either way.
                    case eMoveVisivle.eMV_VisibleOn:
                        {
                            GameObject pGOInfo = GameObject.Find("InfoModeUI");
                            if (pGOInfo != null)
                            {
                                InfoMain pInfo = pGOInfo.GetComponent<InfoMain>();
                                if (pInfo != null && pInfo.m_pUI != null)
                                {
                                    UIInfoModeMain infoMain = pInfo.m_pUI as UIInfoModeMain;
                                    if (infoMain.m_pBrotherDisplay != null)
                                    {
                                        infoMain.m_bVisibleSwitchingBtn = true;
                                        infoMain.m_pBrotherDisplay.OnVisibleTopMenu(true);
                                    }
                                }

                                // Setting this property to true moves the camera to its original
                                // position through the CharacterExpandEnabled setter.
                                CharacterExpandEnabled = true;
                            }

                            SingleTon.Brother.OnSetBrotherPosition(Brother.eBrotherPosition.eBP_MyRoom);

                            break;
                        }

                    // Hiding restores the info UI's top button and turns off the Brother display's
                    // top menu and switching button. It then moves the Brother to the Lobby
                    // position and calls HelloOppa, whether or not "InfoModeUI" was found.
                    case eMoveVisivle.eMV_VisibleOff:
                        {
                            GameObject pGOInfo = GameObject.Find("InfoModeUI");
                            if (pGOInfo != null)
                            {
                                InfoMain pInfo = pGOInfo.GetComponent<InfoMain>();
                                if (pInfo != null && pInfo.m_pUI != null)
                                {
                                    pInfo.OnShowTopButton(true);

                                    UIInfoModeMain infoMain = pInfo.m_pUI as UIInfoModeMain;
                                    if (infoMain.m_pBrotherDisplay != null)
                                    {
                                        infoMain.m_bVisibleSwitchingBtn = false;
                                        infoMain.m_pBrotherDisplay.OnVisibleTopMenu(false);
                                    }
                                }
                            }

                            SingleTon.Brother.OnSetBrotherPosition(Brother.eBrotherPosition.eBP_Lobby);
                            HelloOppa();

                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Setting this has no equality guard, so every assignment reapplies its branch. True sets the
    /// info camera to eCS_Original; false collapses the view and sets the camera to eCS_Expansion.
    /// </summary>
    public bool CharacterExpandEnabled
    {
        get { return m_bExpandEnabled; }
        set
        {
            m_bExpandEnabled = value;

            if (m_bExpandEnabled)
            {
                GameObject pGOInfo = GameObject.Find("InfoModeUI");
                if (pGOInfo != null)
                {
                    InfoMain pInfo = pGOInfo.GetComponent<InfoMain>();
                    if (pInfo != null && pInfo.m_pUI != null)
                    {
                        pInfo.eCameraPosition = InfoMain.eCameraState.eCS_Original;
                    }
                }
            }
            else
            {
                // Turning expansion off first forces the move-visible state to VisibleOff. That
                // runs the hide branch only if the state was not already off, so HelloOppa is not
                // called twice in a row.
                EMoveVisivleUI = eMoveVisivle.eMV_VisibleOff;
                // Returns to the Brother tab. If Brother is already the current tab, its setup
                // does not rerun, but SetLeftTabPos and OnChaneEquip are still called afterwards.
                UILeftTab = UISideTwoTab.Brother;
                SetLeftTabPos();
                OnChaneEquip();

                GameObject pGOInfo = GameObject.Find("InfoModeUI");
                if (pGOInfo != null)
                {
                    InfoMain pInfo = pGOInfo.GetComponent<InfoMain>();
                    if (pInfo != null && pInfo.m_pUI != null)
                    {                        
                        // The camera switch comes after the tab and equipment calls, so the
                        // expansion camera is applied to the already reset Brother view.
                        pInfo.eCameraPosition = InfoMain.eCameraState.eCS_Expansion;
                    }
                }
            }
        }
    }



    /// <summary>
    /// Starts as eUPT_None in the constructor.
    /// </summary>
    private eUsePopType _UPT;
    //----------------------------------------<< 아이템 사용하기 팝업  >>----------------------------------------
    // 물약 또는 주사위 사용 팝업.
    private VALRERENComponent _UseItemPopUp_type0_img_background;
    /// <summary>
    /// CRect values such as this one are left unassigned here, so they hold their default until
    /// initialisation code sets them.
    /// </summary>
    private CRect _UseItemPopUp_type0_img_backgroundInner;
    private VALRERENComponent _UseItemPopUp_type0_txt_title;
    private VALRERENComponent _UseItemPopUp_type0_txt_expression;
    private VALRERENComponent _UseItemPopUp_type0_txt_input0;
    private VALRERENComponent _UseItemPopUp_type0_txt_input1;
    private VALRERENComponent _UseItemPopUp_type0_txt_input0_static;
    private VALRERENComponent _UseItemPopUp_type0_txt_input1_static;
    /// <summary>
    /// Backing text for the two input fields of the type0 popup; null until assigned.
    /// </summary>
    private String szUseItemPopUp_type0_txt_input0;
    private String szUseItemPopUp_type0_txt_input1;
    private VALRERENComponent _UseItemPopUp_type0_txt_input_Wide;    // 아이템 : Input를 입력받기 위한 텍스트 (주사위 사용할 때만)
    private String szUseItemPopUp_type0_txt_input_Wide;          // 아이템 : Input를 입력받기 위한 텍스트 (주사위 사용할 때만)
    private VALRERENComponent _UseItemPopUp_type0_btn0;
    private VALRERENComponent _UseItemPopUp_type0_btn1;

    // 아이템 사용 창 (등급 업.)
    private VALRERENComponent _UseItemPopUp_type1_img_background;
    /// <summary>
    /// The type1 popup has its own background, text and buttons, parallel to the type0 set above,
    /// with a single input string.
    /// </summary>
    private CRect _UseItemPopUp_type1_img_backgroundInner;
    private VALRERENComponent _UseItemPopUp_type1_txt_title;
    private VALRERENComponent _UseItemPopUp_type1_txt_expression;
    private VALRERENComponent _UseItemPopUp_type1_txt_input;        // 아이템 : Input를 입력받기 위한 텍스트
    private String sUseItemPopUp_type1_txt_input;                  // 아이템 : Input로 입력받은 String
    private VALRERENComponent _UseItemPopUp_type1_btn0;
    private VALRERENComponent _UseItemPopUp_type1_btn1;
    //-----------------------------------------------------------------------------------------------------------

    UISideTwoTab m_eUILeftTab = UISideTwoTab.None;

    /// <summary>
    /// Holds the enum's zero value until assigned.
    /// </summary>
    eUITopTab m_eVisibleTopMenu;
    VALRERENStyle m_styMenu1 = null;

    #region 마이룸 - 용병 / 길드원 정보창
    /// <summary>
    /// A separate top-tab state from m_eVisibleTopMenu; both use the eUITopTab enum.
    /// </summary>
    eUITopTab m_UIInvenTopTab;
    public UIAchievement m_UIAchievement = null;
    public bool m_bShowAchievementPopUp = false;                // 업적달성 팝업 정보

    CharacterStatus m_BrotherStatAndItem = new CharacterStatus();       // 용병 정보 

    CharacterStatus m_ElderStatAndItem = new CharacterStatus();         // 장로 정보

    VALRERENSprite m_TexNew = null;
    VALRERENStyle m_GuiStyle = null;
    VALRERENStyle m_GUIStyle3 = null;
    VALRERENStyle m_GUIStyle4 = null;

    VALRERENStyle m_AngelDevilTab = null;

    bool m_flagOnce = false;

    VALRERENSprite m_TexStatFrame = null;
    VALRERENSprite m_TexStatFrameDown = null;
    VALRERENSprite m_TexItemSlotCursor;
    VALRERENSprite m_TexLeftSelectTab1 = null;
    VALRERENSprite m_TexLeftSelectTab2 = null;
    VALRERENSprite m_TexElderImg = null;
    Rect m_RectStatFrame = new Rect();
    CRect m_RectStatFrameDown;
    Rect m_RectStatArt = new Rect();
    Rect m_RectStatText = new Rect();

    /// <summary>
    /// Created in the constructor, so it is non-null once construction finishes.
    /// </summary>
    RectManager m_RectManager = null;

    /// <summary>
    /// Both arrays have 12 entries, so an equip slot index from 0 to 11 addresses its position and
    /// its enhance-grade rect in the same way.
    /// </summary>
    Rect[] m_RectEquipPos = new Rect[12];
    Rect[] m_RectEquipItemEnhanceGrade = new Rect[12];

    /// <summary>
    /// Two style lists that start empty; any indexing into them depends on entries being added
    /// first.
    /// </summary>
    List<GUIStyle> m_GUIStyleGap1 = new List<GUIStyle>();
    List<GUIStyle> m_GUIStyleGap2 = new List<GUIStyle>();

    //-----------------탭 버튼---------------------
    VALRERENComponent _BrotherStatus_btn_LeftTap0 = null;
    VALRERENComponent _BrotherStatus_btn_LeftTap1 = null;

    // 아이템 보관함
    public UIWareHouse m_WareHouse = null;

    Rect m_RectBrotherStaText = new Rect();
    Rect m_RectShowPopupBtn = new Rect();
    CRect m_CRectElder;
    Rect m_RectElder = new Rect();
    Rect m_RectChangeBtn = new Rect();
    #endregion

    #region 인벤토리
    Item m_pCurEquipItem = null;
    List<Item> m_pElderlItem = new List<Item>();
    List<Item> m_pShowInvenItemList = new List<Item>();
    /// <summary>
    /// Untyped ArrayList, so elements read from it need a cast.
    /// </summary>
    public ArrayList m_pPreEquipInventory;
    public ArrayList m_pPreSackInventory;
    /// <summary>
    /// The equip, sack and warehouse inventories start null and must be assigned before use.
    /// </summary>
    public Inventory m_pEquipInventory = null;
    public Inventory m_pSackInventory = null;
    public Inventory m_pWareHouseInventory = null;

    bool m_flagSelectItem = false;
    bool m_flagPopup = false;

    bool m_flagRotate = false;                      // 아이템 클릭시, 회전하기 해주기 위한 flag.

    VALRERENSprite m_TexInvenFrame = null;
    VALRERENSprite m_TexInvenInfoFrame = null;
    VALRERENSprite m_TexTopSelectTab1 = null;
    VALRERENSprite m_TexTopSelectTab2 = null;
    VALRERENSprite m_TexTopSelectTab3 = null;
    VALRERENSprite m_TexTopSelectTab4 = null;
    VALRERENSprite m_TexEmptySlot = null;
    VALRERENSprite m_TexItemInfoCursor = null;
    VALRERENSprite m_TexLeftArrow = null;
    VALRERENSprite m_TexRightArrow = null;

    Rect m_RectInvenFrame = new Rect();
    Rect m_RectInvenInfoFrame = new Rect();

    CRect m_CRectInvenTopTab1;
    CRect m_CRectInvenTopTab2;
    CRect m_CRectInvenTopTab3;
    CRect m_CRectInvenTopTab4;
    CRect m_CRectInvenTopTab5;

    VALRERENStyle m_styShopTopTab1 = null;
    VALRERENStyle m_styShopTopTab2 = null;
    VALRERENStyle m_styShopTopTab3 = null;
    VALRERENStyle m_styShopTopTab4 = null;

    CRect m_CRectInvenTopTabNew1;
    CRect m_CRectInvenTopTabNew2;
    CRect m_CRectInvenTopTabNew3;
    CRect m_CRectInvenTopTabNew4;
    CRect m_CRectInvenTopTabNew5;

    Rect m_RectInvenItemName = new Rect();
    Rect m_RectInvenItemLevel = new Rect();
    Rect m_RectInvenItemClass = new Rect();
    Rect m_RectInvenItemStat1 = new Rect();
    Rect m_RectInvenItemStat2 = new Rect();
    Rect m_RectInfoItemStatGap1 = new Rect();
    Rect m_RectInfoItemStatGap2 = new Rect();
    Rect m_RectInvenBtn1 = new Rect();
    Rect m_RectInvenBtn2 = new Rect();
    Rect m_RectInvenBtn3 = new Rect();
    Rect m_RectInvenUseBtn = new Rect();

    Rect m_RectInvenInventoryCnt = new Rect();
    Rect m_RectInvenLeftArrow = new Rect();
    Rect m_RectInvenRightArrow = new Rect();

    Rect m_RectInvenScroll = new Rect();
    Rect m_RectInvenScrollView = new Rect();
    Vector2 m_InvenScrollPos = new Vector2();

    Rect m_RectInvenInfoScroll = new Rect();
    Rect m_RectInvenInfoScrollView = new Rect();
    Vector2 m_InvenInfoScrollPos = new Vector2();

    /// <summary>
    /// Public previous and current inventory items, both null until an item is chosen.
    /// </summary>
    public Item m_pBeforeInvenItem = null;
    public Item m_pCurInvenItem = null;

    ItemSlotTextUI m_pInvenSlotItem = null;

    List<Rect> m_pInvenEmptySlotList = new List<Rect>();
    VALRERENSprite m_pNotUseItem = null;                                   // 아직 착용이 불가능한 아이템 

    /// <summary>
    /// Per-category "new" flags that all start false.
    /// </summary>
    bool m_flagWeaponNew = false;
    bool m_flagDefenceNew = false;
    bool m_flagAccessoryNew = false;
    bool m_flagUseNew = false;
    bool m_flagAngelDevilNew = false;
    #endregion

    #region 인벤 팝업창
    VALRERENSprite m_TexPopup = null;
    VALRERENSprite m_TexPopup1 = null;
    VALRERENSprite m_TexPopup2 = null;
    VALRERENSprite m_TexPopup2_Angel = null;
    VALRERENSprite m_TexPopup2_Devil = null;
    VALRERENSprite m_TexBar1 = null;
    VALRERENSprite m_TexBar2 = null;

    /// <summary>
    /// Fixed-length rect arrays: art arrays hold 2 entries, and the text arrays hold 4, 5 and 3,
    /// which bounds the indices that can be drawn into each.
    /// </summary>
    Rect[] m_RectPopupStatArt2 = new Rect[2];
    Rect[] m_RectPopupStatText2 = new Rect[4];
    Rect[] m_RectPopupStatArt3 = new Rect[2];
    Rect[] m_RectPopupStatText3 = new Rect[5];
    Rect[] m_RectPopupStatArt4 = new Rect[2];
    Rect[] m_RectPopupElderStatText4 = new Rect[3];

    Rect m_RectPopupArea = new Rect();
    Rect m_RectPopup = new Rect();
    Rect m_RectStickTop = new Rect();
    Rect m_RectStickBottom = new Rect();
    Rect m_RectPopupName = new Rect();
    Rect m_RectPopupOkBtn = new Rect();
    Rect m_RectCharImg = new Rect();
    Rect m_RectAchievement = new Rect();

    Rect m_RectPopupStatArt1 = new Rect();
    Rect m_RectPopupStatHp = new Rect();
    Rect m_RectPopupStatExp = new Rect();
    Rect m_RectPopupStatGuild = new Rect();

    CRect m_CRectPopupStat_Happy;
    CRect m_CRectPopupStat_Annoy;
    CRect m_CRectPopupStat_AtkPwr;
    CRect m_CRectPopupStat_Angel;
    CRect m_CRectPopupStat_Devil;
    CRect m_CRectPopupStat_FullAngelDevil;

    CRect m_CRectPopupStatText_Happy;
    CRect m_CRectPopupStatText_Annoy;
    CRect m_CRectPopupStatText_ApkPwr;
    CRect m_CRectPopupStatText_Angel;
    CRect m_CRectPopupStatText_Devil;
    CRect m_CRectPopupStatText_FullAngelDevil;

    CRect m_CRectPrayPopup;
    Rect m_RectPrayPopup = new Rect();
    Rect m_RectPrayPopupTitle = new Rect();
    Rect m_RectPrayPopupOkBtn1 = new Rect();
    Rect m_RectPrayPopupOkBtn2 = new Rect();
    Rect m_RectPrayPopupCancelBtn = new Rect();
    Rect m_RectPrayPopupText = new Rect();

    bool m_flagPrayPopup = false;
    bool m_flagAble = false;
    /// <summary>
    /// Left at 0 by default until a popup sets it.
    /// </summary>
    int m_nPopupStatus;

    #endregion

    #region 인벤 랜덤팝업
    /// <summary>
    /// Visible count plus start and end indices for the inventory list; start and end begin at 0,
    /// and the visible count has no initial value here.
    /// </summary>
    int m_nInvenVisibleListCnt;
    int m_nInvenStartList = 0;
    int m_nInvenEndList = 0;

    /// <summary>
    /// Same start/end scheme as the inventory list, applied to the enhance list.
    /// </summary>
    int m_nEnhanceVisibleListCnt;
    int m_nEnhanceStartList = 0;
    int m_nEnhanceEndList = 0;

    VALRERENSprite m_TexEnhanceFrame = null;
    VALRERENSprite m_TexEnhanceFrameInner = null;
    VALRERENSprite m_TexEnhanceFrameText = null;
    VALRERENSprite m_TexCursor = null;

    Rect m_RectEnhancePopup = new Rect();
    CRect m_RectEnhancePopupInner0;
    CRect m_RectEnhancePopupInner1;
    CRect m_RectEnhancePopupInner2;
    CRect m_RectEnhancePopupInner3;                           //새로 추가한 판옷 용.
    Rect m_RectEnhanceTitle = new Rect();
    Rect m_RectEnhanceItem1 = new Rect();
    Rect m_RectEnhanceItem2 = new Rect();
    Rect m_RectEnhanceItem2Grade = new Rect();
    Rect m_RectEnhanceItem3 = new Rect();
    Rect m_RectEnhanceItem1Text = new Rect();
    Rect m_RectEnhanceItem2Text = new Rect();
    Rect m_RectEnhanceItem3Text = new Rect();
    Rect m_RectEnhanceGoldText = new Rect();
    Rect m_RectEnhanceGold = new Rect();
    Rect m_RectEnhanceInfoClause1 = new Rect();
    Rect m_RectEnhanceInfoClause2 = new Rect();
    Rect m_RectEnhanceInfoClause3 = new Rect();
    Rect m_RectEnhanceInfoClause4 = new Rect();
    Rect m_RectEnhanceInfoContent1 = new Rect();
    Rect m_RectEnhanceInfoContent2 = new Rect();
    Rect m_RectEnhanceInfoContent3 = new Rect();
    Rect m_RectEnhanceInfoContent4 = new Rect();
    Rect m_RectEnhanceInfo = new Rect();
    Rect m_RectEnhanceBtn1 = new Rect();
    Rect m_RectEnhanceBtn2 = new Rect();
    Rect m_RectEnhanceBtn3 = new Rect();

    Rect m_RectEnhanceItemFrame = new Rect();
    CRect m_RectEnhanceItemFrameInner0;
    CRect m_RectEnhanceItemFrameInner1;
    Rect m_RectEnhanceItemFrameText = new Rect();
    Rect m_RectEnhanceItemScroll = new Rect();
    Rect m_RectEnhanceItemScrollView = new Rect();
    Vector2 m_EnhanceItemScrollPos = new Vector2();
    /// <summary>
    /// Starts at 0, the default equipment type for the enhance list.
    /// </summary>
    int m_nEnhanceType = 0;                     //리스트 내에 장비 타입.
    Rect m_RectEnhanceItemName = new Rect();
    Rect m_RectEnhanceItemLevel = new Rect();
    Rect m_RectEnhanceItemStat1 = new Rect();
    Rect m_RectEnhanceItemStat2 = new Rect();

    Rect m_RectEnhanceInfoScroll = new Rect();
    Rect m_RectEnhanceInfoScrollView = new Rect();
    Vector2 m_EnhanceInfoScrollPos = new Vector2();

    bool m_flagEnhancePopup = false;
    /// <summary>
    /// The main and sub items of the current enhance operation, both null until selected.
    /// </summary>
    Item m_pCurEnhanceItem = null;
    Item m_pCurSubEnhanceItem = null;

    //제조(?) 팝업 부분.
    VALRERENSprite m_TexEnhance2Text = null;
    /// <summary>
    /// Declared without an array, so it stays null until allocated, and indexing it before then
    /// throws.
    /// </summary>
    VALRERENSprite[] m_TexClockAni;
    VALRERENSprite m_TexAlpha = null;
    Rect m_RectEnhancePopup2Area = new Rect();
    Rect m_RectEnhancePopup2 = new Rect();
    Rect m_RectEnhancePopup2IngText = new Rect();
    Rect m_RectEnhancePopup2Title = new Rect();
    Rect m_RectEnhancePopup2Btn1 = new Rect();
    Rect m_RectEnhancePopup2Btn2 = new Rect();
    Rect m_RectEnhancePopup2Btn3 = new Rect();
    Rect m_RectEnhancePopup2ClockAni = new Rect();
    Rect m_RectEnhancePopup2FailText1 = new Rect();
    Rect m_RectEnhancePopup2FailText2 = new Rect();
    Rect m_RectEnhancePopup2ItemIcon = new Rect();
    Rect m_RectEnhancePopup2ItemInfo1 = new Rect();
    Rect m_RectEnhancePopup2ItemInfo2 = new Rect();
    Rect m_RectEnhancePopup2ItemInfo3 = new Rect();
    Rect m_RectEnhancePopup2ItemInfo4 = new Rect();
    Rect m_RectEnhancePopup2ItemInfo5 = new Rect();
    Rect m_RectEnhancePopup2ItemInfo6 = new Rect();
    Rect m_RectEnhancePopupAlpha = new Rect();

    /// <summary>
    /// Animation and timing state for the second enhance popup: the frame index and delay start at
    /// 0, and the bar value has no initial value here.
    /// </summary>
    int m_nPopupStatus2;
    int m_nAniNum = 0;
    float m_fBar;
    float m_fDelay = 0;
    bool m_flagProcess = false;

    bool m_flagEnhancePopup2 = false;

    //서브아이템 부분.
    Rect m_RectSubItemPopupArea = new Rect();
    Rect m_RectSubItemPopup = new Rect();
    CRect m_RectSubItemPopupInner;
    Rect m_RectSubItemPopupTitle = new Rect();
    Rect m_RectSubItemPopupOkBtn1 = new Rect();
    Rect m_RectSubItemPopupOkBtn2 = new Rect();
    Rect m_RectSubItemPopupCancelBtn = new Rect();
    Rect m_RectSubItemPopupText = new Rect();

    bool m_flagSubItemPopup = false;
    int m_nSubItemPopupStatus;
    //서브아이템 부분 끝.

    //강화, 제조 완료 부분.
    bool m_flagEnhanceResult = false;

    /// <summary>
    /// Untyped list paired with a typed int list of results; the two start empty and are separate
    /// collections.
    /// </summary>
    ArrayList m_pEnhanceItemList = new ArrayList();                 // 리스트에 보이던 아이템
    List<int> m_nEnhanceResultList = new List<int>();


    //목표지점에서 튜토리얼 시에 목표지점을 써야한다.
    VALRERENComponent m_txt_DownExpression = null;
    #endregion

    #region 용병 정보창 대사 부분
    /// <summary>
    /// Starts at zero so the delay counts from nothing when first used.
    /// </summary>
    float m_fTutorialBtnDelay = 0.0f;
    bool m_flagBtnStatus = false;
    #endregion

    #region 마이룸 좌우 캐릭터 확장
    CRect m_rectBtnVisibleOn;

    CRect m_rectBtnVisibleOff;

    /// <summary>
    /// Backing field for EMoveVisivleUI; write through the property so the show/hide side effects
    /// run.
    /// </summary>
    eMoveVisivle m_eMoveVisivleUI;

    /// <summary>
    /// Backing field for CharacterExpandEnabled; assigning it directly skips the camera and tab
    /// changes.
    /// </summary>
    bool m_bExpandEnabled = false;

    /// <summary>
    /// Plain Rect fields are not initialised here, so they start as the default zero rect.
    /// </summary>
    Rect m_visibleLeftSide;
    Rect m_visibleRightSide;
    #endregion

    #region TOP 천사악마 
    CRect                   m_rectTexTopAngelDevil;
    VALRERENSprite              m_imgTopAngel;
    VALRERENSprite              m_imgTopDevil;
    VALRERENSprite              m_imgTopAngelDevil;
    #endregion

    #region 용병 천사악마 탭
    CRect                   m_rectTexAngelDevil;
    VALRERENSprite              m_imgAngel;
    VALRERENSprite              m_imgDevil;
    VALRERENSprite              m_imgAngelDevil;

    CRect                   m_rectAngelGage;
    CRect                   m_rectDevilGage;
    CRect                   m_rectAngelDevilFullGame;

    VALRERENSprite              m_imgRedBar;
    VALRERENSprite              m_imgGreenBar;
    #endregion

    #region 마이룸 확장 - 축소하기 버튼
    CRect                   m_rectCloseVisibleBottom;
    CRect                   m_rectCloseVisibleTop;
    
    VALRERENStyle               m_styleExpandButton;
    VALRERENStyle               m_styleReduceButton;
    #endregion


    #region Home 버튼
    CRect m_rectHomeTop;
    VALRERENStyle               m_styleHomeButton;
    #endregion


    #region 용병 Attacked Alert
    CRect m_rectAlertAttacked;

    VALRERENStyle m_styleAlertAttacked1;
    VALRERENStyle m_styleAlertAttacked2;

    /// <summary>
    /// Animation value for the attacked alert, starting at 0.
    /// </summary>
    float m_fAlertAttackAni = 0;
    #endregion

    #region WareHouse << 좌측.
    VALRERENComponent               m_WareHouseSide_Btn;
    VALRERENSprite                  m_texWareHouseSide_Btn_effect;
    #endregion

    /// <summary>
    /// Starts true, unlike the other flags in this part, which start false.
    /// </summary>
    bool                        m_flagShowBrotherInfo = true;


    bool                        m_flagEnhanceReq = false;

    /// <summary>
    /// Starts at -1, so it differs from any zero-based count or index until something assigns it.
    /// </summary>
    int                         m_nCurCnt = -1;
}
