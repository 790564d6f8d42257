/*
 * Holds the state of a shop and inventory screen: sprites, styles, layout rectangles, item lists
 * per category, paging and scroll positions, and the flags and status codes of several popups
 * (sell options, line-up sorting, item list, item info, confirmation). The constructor builds a
 * RectManager tied to the player character and sets the starting tabs and popup state. Read-only
 * properties expose the five left-tab buttons by index. Most fields here have no initializer, so
 * they keep C# defaults (null, zero, false) until other members of this partial class assign them.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;

using UnityEngine.SceneManagement;


public partial class UIShop
{
    /// <summary>
    /// Starts as null, and nothing here assigns it, so callers must check it before use.
    /// </summary>
    public UIShopIndividual m_UIShopIndividual = null;

    /// <summary>
    /// The constructor sets this to CASH, so the shop opens on that left tab.
    /// </summary>
    public eUILeftTab m_UILeftTab;
    
    // shop
    public eUITopTab m_UIShopTopTab;
    /// <summary>
    /// Kept apart from the shop top tab so each panel remembers its own tab; the constructor starts
    /// it at TopTap4, while the shop starts at TopTap1.
    /// </summary>
    eUITopTab m_UIInvenTopTab;
    VALRERENSprite m_TexFrame;
    VALRERENSprite m_TexInfoFrame;

    /// <summary>
    /// Five selected-tab sprites for the general top tabs, three for the guild set and one for the
    /// lotto set, each with a matching style where one is declared.
    /// </summary>
    VALRERENSprite m_TexTopSelectTab1;
    VALRERENSprite m_TexTopSelectTab2;
    VALRERENSprite m_TexTopSelectTab3;
    VALRERENSprite m_TexTopSelectTab4;
    VALRERENSprite m_TexTopSelectTab5;
    VALRERENSprite m_TexTopSelectTab1_GUILD;
    VALRERENSprite m_TexTopSelectTab2_GUILD;
    VALRERENSprite m_TexTopSelectTab3_GUILD;
    VALRERENStyle _TexTopTab1_GUILD;
    VALRERENStyle _TexTopTab2_GUILD;
    VALRERENStyle _TexTopTab3_GUILD;
    VALRERENSprite m_TexTopSelectTab1_LOTTO;
    VALRERENStyle _TexTopTab1_LOTTO;
    VALRERENSprite m_TexEmptySlot;
    VALRERENSprite m_TexItemInfoCursor;
    VALRERENSprite m_TexLeftArrow;
    VALRERENSprite m_TexRightArrow;
    public VALRERENSprite m_TexLeftSelectTab_GENERAL;
    public VALRERENSprite m_TexLeftSelectTab_INDIVIDUAL;
    public VALRERENSprite m_TexLeftSelect_GUILD;
    public VALRERENSprite m_TexLeftSelectTab_NARAM;
    VALRERENSprite m_TexLeftSelect_STAR;
    public VALRERENSprite m_TexGoldImg;
    public VALRERENSprite m_TexCheck;
    public VALRERENSprite m_TexShopInnerFrame;
    public VALRERENSprite m_TexItemSlotCursor;

    public Item m_pCurItem;
    Rect m_RectShopFrame;
    Rect m_RectShopInfoFrame;
    public Rect m_RectShopInnerFrame;

    /// <summary>
    /// A fixed array of four rectangles; since Rect is a struct, each element is an all-zero rect
    /// until it is assigned.
    /// </summary>
    Rect[] m_RectShopEmptySlot = new Rect[4];
    List<Rect> m_pShopEmptySlotList = new List<Rect>();
    /// <summary>
    /// The item lists are created empty at declaration, so they start non-null and empty.
    /// </summary>
    List<Item> m_pGeneralItem = new List<Item>();
    List<Item> m_pCashlItem = new List<Item>();
    public List<Item> m_pShowShopItemList = new List<Item>();

    /// <summary>
    /// Per-category shop lists (slot, weapon, defence, accessory, use), alongside the list that is
    /// shown.
    /// </summary>
    List<Item> m_pShopSlotItem = new List<Item>();
    List<Item> m_pShopWeaponItem = new List<Item>();
    List<Item> m_pShopDefenceItem = new List<Item>();
    List<Item> m_pShopAccessoryItem = new List<Item>();
    List<Item> m_pShopUseItem = new List<Item>();

    /// <summary>
    /// Created and initialized in the constructor on its own GameObject.
    /// </summary>
    RectManager m_RectManager;

    /// <summary>
    /// These five left-tab buttons are returned by the Shop_btn_LeftTap0 to Shop_btn_LeftTap4
    /// properties, in this order.
    /// </summary>
    VALRERENComponent _Shop_btn_Gold;
    VALRERENComponent _Shop_btn_Individual;
    VALRERENComponent _Shop_btn_GuildTap;
    VALRERENComponent _Shop_btn_NaramTap;
    VALRERENComponent _Shop_btn_StarTap;

    VALRERENComponent _Shop_btn_BuyNaram;

    VALRERENComponent m_pCmpStarText = null;
    VALRERENComponent m_pCmpStarCountText = null;
    VALRERENComponent m_pCmpStarImg = null;

    CRect m_CRectShopTopTabGroup;

    VALRERENStyle m_styShopTopTab1;
    VALRERENStyle m_styShopTopTab2;
    VALRERENStyle m_styShopTopTab3;
    VALRERENStyle m_styShopTopTab4;
    
    CRect m_CRectShopTopTab1;
    CRect m_CRectShopTopTab2;
    CRect m_CRectShopTopTab3;
    CRect m_CRectShopTopTab4;
    CRect m_CRectShopTopTab5;
    VALRERENStyle m_style_Naram_Package;
    VALRERENStyle m_style_Naram_Single;
    VALRERENStyle m_style_Naram_Costume;
    VALRERENStyle m_style_Naram_Etc;
    VALRERENStyle m_AngelDevilTab;

    Rect m_RectShopItemName;
    Rect m_RectShopItemLevel;
    Rect m_RectShopItemClass;
    Rect m_RectShopItemStat1;
    Rect m_RectShopItemStat2;
    Rect m_RectShopItemMoney;
    public Rect m_RectShopBuyBtn;
    Rect m_RectShopSellOptionBtn;

    Rect m_RectShopLeftArrow;
    Rect m_RectShopRightArrow;

    public Rect m_RectLeftArrow;
    public Rect m_RectPageNumber;
    public Rect m_RectRightArrow;

    /// <summary>
    /// The page index starts at 0; the max page has no initializer, so it is 0 until set.
    /// </summary>
    public int m_nShopPage = 0;
    public int m_nShopMaxPage;

    public Rect m_RectShopScroll;
    public Rect m_RectShopScrollView;
    /// <summary>
    /// Scroll positions start at the top-left (Vector2.zero) of their scroll views.
    /// </summary>
    public Vector2 m_ShopScrollPos = Vector2.zero;

    Rect m_RectShopInfoScroll;
    Rect m_RectShopInfoScrollView;
    Vector2 m_ShopInfoScrollPos = Vector2.zero;

    public Item m_pCurShopItem;

    // inventory

    Rect m_RectInvenFrame;
    Rect m_RectInvenInfoFrame;

    CRect m_CRectInvenTopTab1;
    CRect m_CRectInvenTopTab2;
    CRect m_CRectInvenTopTab3;
    CRect m_CRectInvenTopTab4;
    CRect m_CRectInvenTopTab5;

    VALRERENComponent m_compMyInvenText;

    /// <summary>
    /// The inventory side mirrors the shop side: a four-rect empty-slot array, per-category lists
    /// and a shown list.
    /// </summary>
    Rect[] m_RectInvenEmptySlot = new Rect[4];
    List<Rect> m_pInvenEmptySlotList = new List<Rect>();
    List<Item> m_pElderlItem = new List<Item>();
    List<Item> m_pShowInvenItemList = new List<Item>();

    List<Item> m_pInvenSlotItem = new List<Item>();
    List<Item> m_pInvenWeaponItem = new List<Item>();
    List<Item> m_pInvenDefenceItem = new List<Item>();
    List<Item> m_pInvenAccessoryItem = new List<Item>();
    List<Item> m_pInvenUseItem = new List<Item>();
    List<Item> m_pShowMyItemList = new List<Item>();

    Rect m_RectInvenItemName;
    Rect m_RectInvenItemLevel;
    Rect m_RectInvenItemClass;
    Rect m_RectInvenItemStat1;
    Rect m_RectInvenItemStat2;
    Rect m_RectInvenItemMoney;
    Rect m_RectInvenInventoryCnt;
    Rect m_RectInvenSellBtn;
    Rect m_RectInvenMyItemBtn;

    Rect m_RectInvenLeftArrow;
    Rect m_RectInvenRightArrow;

    Rect m_RectInvenScroll;
    Rect m_RectInvenScrollView;
    Vector2 m_InvenScrollPos = Vector2.zero;

    Rect m_RectInvenInfoScroll;
    Rect m_RectInvenInfoScrollView;
    Vector2 m_InvenInfoScrollPos = Vector2.zero;

    Item m_pCurInvenItem;

    /// <summary>
    /// Four start/end index pairs; each start is 0 and each end is 0 by default until assigned.
    /// </summary>
    public int m_nStartList = 0;
    public int m_nEndList;
    public int m_nStartList2 = 0;
    public int m_nEndList2;
    public int m_nStartList3 = 0;
    public int m_nEndList3;
    public int m_nStartList4 = 0;
    public int m_nEndList4;

    // 판매 옵션 선택
    VALRERENSprite m_TexPopup;
    VALRERENComponent m_TexPopupInner;
    VALRERENSprite m_TexSellOptionPopupTitle;
    VALRERENSprite m_TexRadioBoxOn;
    VALRERENSprite m_TexRadioBoxOff;
    VALRERENStyle m_sptMenu2;
    Rect m_RectSellOptionPopupArea;
    Rect m_RectSellOptionPopupTitle;
    Rect m_RectSellOptionPopup;
    Rect m_RectSellOptionPopupOkBtn;
    Rect m_RectSellOptionPopupNoBtn;
    Rect m_RectSellOptionPopupText6;
    Rect m_RectSellOptionPopupText12;
    Rect m_RectSellOptionPopupText18;
    Rect m_RectSellOptionPopupText24;
    Rect m_RectSellOptionPopupRadioBox12;
    Rect m_RectSellOptionPopupRadioBox24;
    Rect m_RectSellOptionPopupRadioBox36;
    Rect m_RectSellOptionPopupRadioBox48;
    Rect m_RectSellOptionPopupItemIcon;
    Rect m_RectSellOptionPopupItemName;
    Rect m_RectSellOptionPopupItemLevel;
    Rect m_RectSellOptionPopupItemClass;
    Rect m_RectSellOptionPopupSellGoldText;
    Rect m_RectSellOptionPopupSellGold;
    Rect m_RectSellOptionPopupCommissionText;
    Rect m_RectSellOptionPopupCommission;
    /// <summary>
    /// The popup flag defaults to false and the status code starts at 0.
    /// </summary>
    bool m_flagSellOptionPopup;
    int m_nPopupStatus = 0;
    /// <summary>
    /// The sell price is kept as text, starting at "0".
    /// </summary>
    string m_szSellOptionPopupGold = "0";
    /// <summary>
    /// The sell time defaults to 12.
    /// </summary>
    int m_nSellTime = 12;

    // 성분 교체

    VALRERENStyle m_GUIStyle;
    VALRERENStyle m_GUIStyle1;
    VALRERENStyle m_GUIStyle2;
    VALRERENSprite m_TexLineUpPopupTitle;
    VALRERENSprite m_TexCheckBoxOn;
    VALRERENSprite m_TexCheckBoxOff;
    Rect m_RectLineUpPopupArea;
    Rect m_RectLineUpPopupTitle;
    Rect m_RectLineUpPopup;
    Rect m_RectLineUpPopupOkBtn;
    Rect m_RectLineUpPopupNoBtn;
    Rect m_RectLineUpPopupHighCostText;
    Rect m_RectLineUpPopupLowCostText;
    Rect m_RectLineUpPopupHighLevelText;
    Rect m_RectLineUpPopupLowLevelText;
    Rect m_RectLineUpPopupElderUsableText;
    Rect m_RectLineUpPopupBrotherUsableText;
    Rect m_RectLineUpPopupHighCost;
    Rect m_RectLineUpPopupLowCost;
    Rect m_RectLineUpPopupHighLevel;
    Rect m_RectLineUpPopupLowLevel;
    Rect m_RectLineUpPopupElderUsable;
    Rect m_RectLineUpPopupBrotherUsable;
    /// <summary>
    /// Both usability filter flags default to false, and the line-up type starts at 0.
    /// </summary>
    bool m_flagElderUseable;
    bool m_flagBrotherUseable;
    int m_nLineUpType = 0;
    bool m_flagLineUpPopup;
    int m_nPopupStatus2 = 0;

    // 판매 할 아이템
    VALRERENSprite m_TexMyItemPopup;
    VALRERENSprite m_TexMyItemPopupInBox1;
    VALRERENSprite m_TexMyItemPopupInBox2;
    CRect m_rtTexMyItemPopupInBox1;
    CRect m_rtTexMyItemPopupInBox2;
    VALRERENSprite m_TexMyItemPopupTitle;
    Rect m_RectMyItemPopupArea;
    Rect m_RectMyItemPopup;
    Rect m_RectMyItemPopupInnerFrame;
    Rect m_RectMyItemPopupTitle;
    Rect m_RectMyItemPopupScroll;
    Rect m_RectMyItemPopupScrollView;
    /// <summary>
    /// The item popup flag and its status are public, so code outside this class can open it or
    /// read its state.
    /// </summary>
    public bool m_flagMyItemPopup;
    Vector2 m_PosMyItemPopupScroll = Vector2.zero;
    Rect m_RectMyItemPopupSellCancelBtn;
    Rect m_RectMyItemPopupCloseBtn;
    public int m_nMyItemPopupStatus = 0;

    // 정보창
    VALRERENSprite m_TexItemInfoPopup;
    public Rect m_RectItemInfoArea;
    public Rect m_RectItemInfoBg;
    public Rect m_RectItemInfoName;
    public Rect m_RectItemInfoLevel;
    public Rect m_RectItemInfoClass;
    public Rect m_RectItemInfoStat1;
    public Rect m_RectItemInfoStat2;
    /// <summary>
    /// Floats that start at 0; with the Ani and ClickOnce flags below, all begin false or zero
    /// until set.
    /// </summary>
    public float m_nStartX = 0;
    public float m_nStartY = 0;
    public bool m_flagItemInfoPopup;
    public bool m_flagItemInfoPopupAni1;
    public bool m_flagItemInfoPopupAni2;
    public bool m_flagItemInfoPopupClickOnce1;
    public bool m_flagItemInfoPopupClickOnce2;

    // 체크
    Rect m_RectCheckPopupArea;
    Rect m_RectCheckPopupTitle;
    Rect m_RectCheckPopupDes;
    Rect m_RectCheckPopup;
    CRect m_RectCheckPopupInner;
    Rect m_RectCheckPopupOkBtn;
    Rect m_RectCheckPopupNoBtn;
    /// <summary>
    /// The confirmation popup starts closed, with status 0.
    /// </summary>
    public bool m_flagCheckPopup = false;
    int m_nCheckPopupStatus = 0;

    /// <summary>
    /// Public and uninitialized, so both are 0 until assigned.
    /// </summary>
    public int m_nSellType;
    public int m_nCheckType;

    ItemSlotTextUI m_pShopInvenSlotItem;
    ItemSlotTextUI m_pShopIndividualPopUpSlotTextUI;

    /// <summary>
    /// Set to eSPU_None here and again in the constructor, so a new instance always starts with no
    /// popup.
    /// </summary>
    eShopPopUp _eSPU = eShopPopUp.eSPU_None;

	VALRERENComponent _NormalPopUp_img_background;
	VALRERENComponent _NormalPopUp_img_backgroundInner;
	VALRERENComponent _NormalPopUp_txt_title;
	VALRERENComponent _NormalPopUp_txt_expression;
	VALRERENComponent _NormalPopUp_btn0;
	VALRERENComponent _NormalPopUp_btn1;


    /// <summary>
    /// Reads SingleTon.MyChar first, so the player character must exist before a UIShop is
    /// constructed; a null MyChar throws a NullReferenceException on .gameObject. Each construction
    /// creates a new GameObject named after the type, adds a RectManager to it and calls Init with
    /// the character object and false, then sets the default tabs (CASH left, TopTap1 shop, TopTap4
    /// inventory) and clears the popup state.
    /// </summary>
    public UIShop()
    {
        GameObject myCharObject = SingleTon.MyChar.gameObject;
        GameObject rectManagerObject = new GameObject(typeof(UIShop).ToString());
        m_RectManager = rectManagerObject.AddComponent<RectManager>();
        m_RectManager.Init(myCharObject, false);
        m_UILeftTab = eUILeftTab.CASH;
        m_UIShopTopTab = eUITopTab.TopTap1;
        m_UIInvenTopTab = eUITopTab.TopTap4;
        _eSPU = eShopPopUp.eSPU_None;
    }

    /// <summary>
    /// Index 0 maps to _Shop_btn_Gold; the following properties map 1 to 4 onto the Individual,
    /// Guild, Naram and Star buttons. Each returns null until its field is assigned.
    /// </summary>
    internal VALRERENComponent Shop_btn_LeftTap0 {
        get {
            return _Shop_btn_Gold;
        }
    }

    internal VALRERENComponent Shop_btn_LeftTap1 {
        get {
            return _Shop_btn_Individual;
        }
    }

    internal VALRERENComponent Shop_btn_LeftTap2 {
        get {
            return _Shop_btn_GuildTap;
        }
    }

    internal VALRERENComponent Shop_btn_LeftTap3 {
        get {
            return _Shop_btn_NaramTap;
        }
    }

    internal VALRERENComponent Shop_btn_LeftTap4 {
        get {
            return _Shop_btn_StarTap;
        }
    }
}
