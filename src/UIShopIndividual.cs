/*
 * Draws and handles one panel of the shop window with Unity immediate-mode GUI: a buy view that
 * lists trade-market items page by page, and a search view where the player picks an item grade,
 * an item type and a level range. The owning UIShop holds most shared state (shown item list,
 * current selection, page numbers, scroll position, top tab), and this class reads and writes it
 * directly. SelectLeftTab is the drawing entry point and SetShopItemList the list-filling one;
 * both dispatch on m_CurrentViewState. Clicks on tab, search and page buttons send a trade-item
 * search request built from the current filters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIShopIndividual
{
    /// <summary>
    /// Which of the two views is drawn; SelectLeftTab, SetShopItemList and SelectTopTap all branch
    /// on it.
    /// </summary>
    public enum eShopIndividualState : int
    {
        BuyView = 0,
        SearchView,
    }

    /// <summary>
    /// Market IDs passed to the trade-market manager in SetShopItemList_List; 1 to 4 map to top
    /// tabs 1 to 4, and MAX sizes m_strMarketType, whose index 0 is never filled.
    /// </summary>
    public enum eShopIndividualSearch_MarketType : byte
    {
        Weapon = 1,
        Armor = 2,
        Accessory = 3,
        Consumable = 4,
        MAX = 5,
    }

    /// <summary>
    /// Values are not contiguous (1, 2, 4, 5, 10, 11, 50, 100) and are stored as-is in
    /// m_bSearchItemType and sent in the search request, so they must not be renumbered.
    /// </summary>
    public enum eShopIndividualSearch_ItemTpye : byte
    {
        Weapon = 1,
        Head = 2,
        Clothes = 4,
        Bag = 5,
        Neck = 10,
        Finger = 11,
        Potion = 50,
        Resource = 100,
    }

    /// <summary>
    /// Grades start at 0 so each value doubles as an index into m_rtbtnItemGrade and
    /// m_szbtnItemGrade; MAX (4) is the array length and the loop bound.
    /// </summary>
    public enum eShopIndividualSearch_ItemGrade : byte
    {
        Normal,
        Magic,
        Rare,
        Unique,
        MAX,
    }

    /// <summary>
    /// GUI object IDs for the two level text fields, used both when creating them through
    /// RSGuiManager and when removing them in DelTextField.
    /// </summary>
    private enum eUIID : int
    {
        eTextField_LowLevel = 300,
        eTextField_HighLevel,
    }

    private UIShop m_pParent;
    private GameObject m_pOwner;
    /// <summary>
    /// Starts as BuyView (set last in the constructor) and is changed only by OnClickSearchView and
    /// OnClickBuyView.
    /// </summary>
    public eShopIndividualState m_CurrentViewState;
    private RectManager m_RectManager;
    private RSGuiManager m_RSGuiMgr;

    //Button
    private CRect m_rtbtnSearch, m_rtbtnBuy;
    private CRect m_rtbtnPrevPage, m_rtbtnNextPage;
    private VALRERENStyle m_stybtnPrevPage, m_stybtnNextPage;

    //Label
    private CRect m_rtlabelPage;
    //Search View
    private CRect m_rtlabelSearchItemType, m_rtlabelSearchItemGrade, m_rtlabelSearchItemLevel;
    private CRect m_rtlabelSearchLevelLowStatic, m_rtlabelSearchLevelHighStatic;
    private CRect m_rtlabelNoData;

    //All View
    private VALRERENStyle m_styBtnNormal, m_styBtnSelected, m_styBtnNoneSelected;

    //Search View
    private string m_strSearchView, m_strBuyView;
    private CRect m_rtbtnItemType_WEAPON, m_rtbtnItemType_HEAD, m_rtbtnItemType_CLOTHES;
    private CRect m_rtbtnItemType_BAG, m_rtbtnItemType_NECK, m_rtbtnItemType_FINGER;
    private CRect m_rtbtnItemType_POTION, m_rtbtnItemType_RESOURCE;
    private VALRERENStyle m_stybtnItemType_WEAPON, m_stybtnItemType_HEAD, m_stybtnItemType_CLOTHES;
    private VALRERENStyle m_stybtnItemType_BAG, m_stybtnItemType_NECK, m_stybtnItemType_FINGER;
    private VALRERENStyle m_stybtnItemType_POTION, m_stybtnItemType_RESOURCE;
    private CRect m_rectEditLowLevel, m_rectEditHighLevel;
    private RSGuiTextField m_editLowLevel, m_editHighLevel;
    private string m_strLowLevel, m_strHighLevel;
    /// <summary>
    /// One rect per grade button, indexed by the grade enum value; only the four real grades are
    /// filled.
    /// </summary>
    private CRect[] m_rtbtnItemGrade = new CRect[(int)eShopIndividualSearch_ItemGrade.MAX];
    private string[] m_szbtnItemGrade = new string[(int)eShopIndividualSearch_ItemGrade.MAX];
    /// <summary>
    /// Holds a raw item type enum value, or 255 after OnDefaultSearch; 255 matches no type button,
    /// so none is drawn as selected until the player picks one.
    /// </summary>
    private byte m_bSearchItemType;
    /// <summary>
    /// Grade index 0 to 3, or 255 after OnDefaultSearch; as with the type, 255 leaves every grade
    /// button unselected and is sent unchanged in requests.
    /// </summary>
    private byte m_bSearchItemGrade;
    /// <summary>
    /// Level range used by the page buttons; OnClickSearchGo sends its parsed levels directly and
    /// does not write these fields.
    /// </summary>
    public ushort m_wSearchItemLevelLow, m_wSearchItemLevelHigh;
    private string m_strErrMsg_Number;
    private string m_strErrMsg_LowHigh;
    private string m_strErrMsg_OneToHun;

    private string[] m_strMarketType = new string[(int)eShopIndividualSearch_MarketType.MAX];

    /// <summary>
    /// The order matters: OnDefaultSearch fills m_strLowLevel and m_strHighLevel before
    /// InitSearchView creates the text fields that are seeded from them.
    /// </summary>
    public UIShopIndividual(UIShop pParent, GameObject pOwner)
    {
        m_pParent = pParent;
        m_pOwner = pOwner;

        // The GUI manager is created first because InitSearchView creates the level text fields
        // through it.
        m_RSGuiMgr = new RSGuiManager(pOwner);

        // The RectManager lives on a new GameObject named after this type and is initialised
        // against the owner before any rect is registered.
        GameObject pRectManager = new GameObject(typeof(UIShopIndividual).ToString());
        m_RectManager = pRectManager.AddComponent<RectManager>();
        m_RectManager.Init(pOwner, false);

        OnDefaultSearch();
        InitBuyView();
        InitSearchView();
        m_CurrentViewState = eShopIndividualState.BuyView;
    }

    /// <summary>
    /// Removes the high then low level text field by ID; it does nothing when no GUI manager
    /// exists, and the m_editLowLevel and m_editHighLevel references are left as they are.
    /// </summary>
    public void DelTextField()
    {
        if (m_RSGuiMgr != null)
        {
            m_RSGuiMgr.RemoveRSGuiObject((short)eUIID.eTextField_HighLevel);
            m_RSGuiMgr.RemoveRSGuiObject((short)eUIID.eTextField_LowLevel);
        }
    }

    /// <summary>
    /// Resets the type and grade filters to 255 and builds a default level window from this
    /// character's level and SingleTon.Brother's level: five below the lower one and five above the
    /// higher one, capped at 50. Example: levels 12 and 30 give 7 to 35; levels 3 and 48 give 0 to
    /// 50.
    /// </summary>
    private void OnDefaultSearch()
    {
        m_bSearchItemType = 255;
        m_bSearchItemGrade = 255;

        ushort wLevelLow = 0;
        ushort wLevelHigh = 0;
        ushort wLevelBrother = 0;
        ushort wLevelInc = 0;

        // wLevelInc receives the higher of the two levels and wLevelBrother the lower; on a tie
        // the else branch puts the same value in both.
        if (SingleTon.MyChar.m_ObjectInfo.m_wLevel > SingleTon.Brother.m_BrotherInfo.m_wLevel)
        {
            wLevelInc = SingleTon.MyChar.m_ObjectInfo.m_wLevel;
            wLevelBrother = SingleTon.Brother.m_BrotherInfo.m_wLevel;
        }
        else
        {
            wLevelBrother = SingleTon.MyChar.m_ObjectInfo.m_wLevel;
            wLevelInc = SingleTon.Brother.m_BrotherInfo.m_wLevel;
        }

        //Low
        if (wLevelBrother < 5)
        {
            wLevelLow = 0;
        }
        else
        {
            wLevelLow = (ushort)(wLevelBrother - 5);
        }

        //High
        if (wLevelInc + 5 > 255)
        {
            wLevelHigh = 255;
        }
        else
        {
            wLevelHigh = (ushort)(wLevelInc + 5);
        }

        //Max 50
        if (wLevelHigh > 50)
        {
            wLevelHigh = 50;
        }

        // The strings seed the text fields when they are created; the ushort fields feed requests
        // sent from the page buttons.
        m_strLowLevel = wLevelLow.ToString();
        m_strHighLevel = wLevelHigh.ToString();

        m_wSearchItemLevelLow = wLevelLow;
        m_wSearchItemLevelHigh = wLevelHigh;
    }

    public void InitBuyView()
    {

    }

    /// <summary>
    /// Sets up the styles, rects, labels and text fields for both views, not only the search view;
    /// InitBuyView is empty.
    /// </summary>
    public void InitSearchView()
    {
        //Error Msg
        m_strErrMsg_Number = StringData.GetStringData(StringData.StringManager_42);
        // Each of the three messages is picked by a different validation failure in
        // OnClickSearchGo.
        m_strErrMsg_LowHigh = StringManager.GetString(0, 0, "StringManager_43");
        m_strErrMsg_OneToHun = StringManager.GetString(0, 0, "StringManager_44");

        //All View
        m_styBtnNormal = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "button_S", "button_S_effect", null);
        m_styBtnSelected = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "longbutton_select", "longbutton_select", null);
        m_styBtnNoneSelected = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "longbutton_finish", "longbutton_finish", null);

        m_rtbtnPrevPage = m_RectManager.RegisterRect("m_btnPrevPage", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnNextPage = m_RectManager.RegisterRect("m_btnNextPage", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtlabelPage = m_RectManager.RegisterRect("m_labelPage", 0.0f, 0.0f, 0.0f, 0.0f);

        m_stybtnPrevPage = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "movebutton_left", "movebutton_left_effect", null);
        m_stybtnNextPage = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "movebutton_right", "movebutton_right_effect", null);


        m_rtbtnSearch = m_RectManager.RegisterRect("m_btnSearch", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnBuy = m_RectManager.RegisterRect("m_btnBuy", 0.0f, 0.0f, 0.0f, 0.0f);

        // Only indices 1 to 4 are written, matching the market enum values.
        m_strMarketType[(int)eShopIndividualSearch_MarketType.Weapon] = StringData.GetStringData(StringData.StringManager_16);
        m_strMarketType[(int)eShopIndividualSearch_MarketType.Armor] = StringData.GetStringData(StringData.StringManager_17);
        m_strMarketType[(int)eShopIndividualSearch_MarketType.Accessory] = StringData.GetStringData(StringData.StringManager_18);
        m_strMarketType[(int)eShopIndividualSearch_MarketType.Consumable] = StringData.GetStringData(StringData.StringManager_19);

        //Search View
        //Static Label
        m_rtlabelSearchItemType = m_RectManager.RegisterRect("m_labelSearchItemType", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtlabelSearchItemGrade = m_RectManager.RegisterRect("m_labelSearchItemGrade", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtlabelSearchItemLevel = m_RectManager.RegisterRect("m_labelSearchItemLevel", 0.0f, 0.0f, 0.0f, 0.0f);

        m_rtbtnItemType_WEAPON = m_RectManager.RegisterRect("m_btnItemType_WEAPON", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemType_HEAD = m_RectManager.RegisterRect("m_btnItemType_HEAD", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemType_CLOTHES = m_RectManager.RegisterRect("m_btnItemType_CLOTHES", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemType_BAG = m_RectManager.RegisterRect("m_btnItemType_BAG", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemType_NECK = m_RectManager.RegisterRect("m_btnItemType_NECK", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemType_FINGER = m_RectManager.RegisterRect("m_btnItemType_FINGER", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemType_POTION = m_RectManager.RegisterRect("m_btnItemType_POTION", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemType_RESOURCE = m_RectManager.RegisterRect("m_btnItemType_RESOURCE", 0.0f, 0.0f, 0.0f, 0.0f);

        m_rtlabelNoData = m_RectManager.RegisterRect("m_labelNoData", 0.0f, 0.0f, 0.0f, 0.0f);

        m_strSearchView = StringManager.GetString(0, 0, "StringManager_1");
        m_strBuyView = StringManager.GetString(0, 0, "StringManager_2");

        m_rtbtnItemGrade[(int)eShopIndividualSearch_ItemGrade.Normal] = m_RectManager.RegisterRect("m_btnItemGrade_Normal", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemGrade[(int)eShopIndividualSearch_ItemGrade.Magic] = m_RectManager.RegisterRect("m_btnItemGrade_Magic", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemGrade[(int)eShopIndividualSearch_ItemGrade.Rare] = m_RectManager.RegisterRect("m_btnItemGrade_Rare", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtbtnItemGrade[(int)eShopIndividualSearch_ItemGrade.Unique] = m_RectManager.RegisterRect("m_btnItemGrade_Unique", 0.0f, 0.0f, 0.0f, 0.0f);

        m_rtlabelSearchLevelLowStatic = m_RectManager.RegisterRect("m_labelSearchLevelLowStatic", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rtlabelSearchLevelHighStatic = m_RectManager.RegisterRect("m_labelSearchLevelHighStatic", 0.0f, 0.0f, 0.0f, 0.0f);

        // Grade button captions are indexed the same way as m_rtbtnItemGrade, so the drawing loop
        // can pair rect i with caption i.
        m_szbtnItemGrade[(int)eShopIndividualSearch_ItemGrade.Normal] = StringData.StringManager_27;
        m_szbtnItemGrade[(int)eShopIndividualSearch_ItemGrade.Magic] = StringData.StringManager_28;
        m_szbtnItemGrade[(int)eShopIndividualSearch_ItemGrade.Rare] = StringData.StringManager_29;
        m_szbtnItemGrade[(int)eShopIndividualSearch_ItemGrade.Unique] = StringData.StringManager_30;

        //gui object
        m_rectEditLowLevel = m_RectManager.RegisterRect("m_rectEditLowLevel", 0.0f, 0.0f, 0.0f, 0.0f);
        m_rectEditHighLevel = m_RectManager.RegisterRect("m_rectEditHighLevel", 0.0f, 0.0f, 0.0f, 0.0f);

        // Each field is created at its registered rect's position, gets an RSGuiTextField
        // component seeded with the default level string, and is hidden until SelectLeftTab_Search
        // shows it.
        GameObject pGui;
        pGui = m_RSGuiMgr.CreateGuiObject((short)eUIID.eTextField_LowLevel, m_pOwner, "IDTextField", new Vector3(m_rectEditLowLevel.rect.x, m_rectEditLowLevel.rect.y, 0.0f));
        m_editLowLevel = pGui.AddComponent<RSGuiTextField>();
        m_editLowLevel.SetUpInfo((short)eUIID.eTextField_LowLevel, 0, m_pOwner, m_strLowLevel, m_rectEditLowLevel, null);
        m_editLowLevel.OnHide();

        pGui = m_RSGuiMgr.CreateGuiObject((short)eUIID.eTextField_HighLevel, m_pOwner, "IDTextField", new Vector3(m_rectEditHighLevel.rect.x, m_rectEditHighLevel.rect.y, 0.0f));
        m_editHighLevel = pGui.AddComponent<RSGuiTextField>();
        m_editHighLevel.SetUpInfo((short)eUIID.eTextField_HighLevel, 0, m_pOwner, m_strHighLevel, m_rectEditHighLevel, null);
        m_editHighLevel.OnHide();
    }

    //GUI Manager OnGUI 초기화 할때 텍스트 필드도 같이 초기화
    public void OnOnGUIHide()
    {
        m_editLowLevel.OnHide();
        m_editHighLevel.OnHide();
    }

    /// <summary>
    /// Drawing entry point: the buy view draws the item list, any other state draws the search
    /// form.
    /// </summary>
    public void SelectLeftTab()
    {
        if (m_CurrentViewState == eShopIndividualState.BuyView)
        {
            //Left List VIew
            SelectLeftTab_List();
        }
        else
        {
            //Left Search VIew
            SelectLeftTab_Search();
        }
    }

    /// <summary>
    /// Draws the search form: grade buttons, item type buttons for the active top tab, the Search
    /// and Buy buttons, and the two level text fields. Button clicks play the UI sound and store
    /// the choice, so the highlight moves on the next draw.
    /// </summary>
    public void SelectLeftTab_Search()
    {
        FCGUIExtendStatic.DrawTexture(m_pParent.Shop_btn_LeftTap1.rect(), m_pParent.m_TexLeftSelectTab_INDIVIDUAL);
        FCGUIExtendStatic.DrawTexture(m_pParent.m_RectShopInnerFrame, m_pParent.m_TexShopInnerFrame);

        // The two level captions are drawn as normal-style buttons; their click results are
        // ignored.
        m_styBtnNormal.OnGUI(ref m_rtlabelSearchLevelLowStatic._rect, StringData.StringManager_3);
        m_styBtnNormal.OnGUI(ref m_rtlabelSearchLevelHighStatic._rect, StringData.StringManager_4);

        GUI.Label(m_rtlabelSearchItemType._rect, StringData.StringManager_5, GlobalData.GetGUIStyle("Text1"));
        GUI.Label(m_rtlabelSearchItemGrade._rect, StringData.StringManager_6, GlobalData.GetGUIStyle("Text1"));
        GUI.Label(m_rtlabelSearchItemLevel._rect, StringData.StringManager_7, GlobalData.GetGUIStyle("Text1"));

        //ItemGrade
        for (byte i = 0; i < (int)eShopIndividualSearch_ItemGrade.MAX; i++)
        {
            VALRERENStyle buttonStyle = m_styBtnNoneSelected;
            if (m_bSearchItemGrade == (int)i) buttonStyle = m_styBtnSelected;

            if (buttonStyle.OnGUI(ref m_rtbtnItemGrade[i]._rect, m_szbtnItemGrade[i]))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
                m_bSearchItemGrade = i;
            }
        }

        //MarketType
        switch (m_pParent.m_UIShopTopTab)
        {
            case eUITopTab.TopTap1:
                //Weapon
                VALRERENStyle styleButtonMarket = m_styBtnNoneSelected;
                if (m_bSearchItemType == (int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Weapon) styleButtonMarket = m_styBtnSelected;

                if (styleButtonMarket.OnGUI(ref m_rtbtnItemType_WEAPON._rect, StringData.StringManager_16))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
                    m_bSearchItemType = (byte)(int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Weapon;
                }
                break;
            case eUITopTab.TopTap2:
                //Head
                styleButtonMarket = m_styBtnNoneSelected;
                if (m_bSearchItemType == (int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Head) styleButtonMarket = m_styBtnSelected;

                if (styleButtonMarket.OnGUI(ref m_rtbtnItemType_HEAD._rect, StringData.StringManager_20))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
                    m_bSearchItemType = (byte)(int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Head;
                }

                //Cloth
                styleButtonMarket = m_styBtnNoneSelected;
                if (m_bSearchItemType == (int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Clothes) styleButtonMarket = m_styBtnSelected;

                if (styleButtonMarket.OnGUI(ref m_rtbtnItemType_CLOTHES._rect, StringData.StringManager_21))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
                    m_bSearchItemType = (byte)(int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Clothes;
                }

                //Bag
                styleButtonMarket = m_styBtnNoneSelected;
                if (m_bSearchItemType == (int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Bag) styleButtonMarket = m_styBtnSelected;

                if (styleButtonMarket.OnGUI(ref m_rtbtnItemType_BAG._rect, StringData.StringManager_22))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
                    m_bSearchItemType = (byte)(int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Bag;
                }
                break;
            case eUITopTab.TopTap3:
                //Neck
                styleButtonMarket = m_styBtnNoneSelected;
                if (m_bSearchItemType == (int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Neck) styleButtonMarket = m_styBtnSelected;

                if (styleButtonMarket.OnGUI(ref m_rtbtnItemType_NECK._rect, StringData.StringManager_23))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
                    m_bSearchItemType = (byte)(int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Neck;
                }

                //Finger
                styleButtonMarket = m_styBtnNoneSelected;
                if (m_bSearchItemType == (int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Finger) styleButtonMarket = m_styBtnSelected;

                if (styleButtonMarket.OnGUI(ref m_rtbtnItemType_FINGER._rect, StringData.StringManager_24))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
                    m_bSearchItemType = (byte)(int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Finger;
                }
                break;
            case eUITopTab.TopTap4:
                //Potion
                styleButtonMarket = m_styBtnNoneSelected;
                if (m_bSearchItemType == (int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Potion) styleButtonMarket = m_styBtnSelected;

                if (styleButtonMarket.OnGUI(ref m_rtbtnItemType_POTION._rect, StringData.StringManager_25))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
                    m_bSearchItemType = (byte)(int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Potion;
                }

                //Resource
                styleButtonMarket = m_styBtnNoneSelected;
                if (m_bSearchItemType == (int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Resource) styleButtonMarket = m_styBtnSelected;

                if (styleButtonMarket.OnGUI(ref m_rtbtnItemType_RESOURCE._rect, StringData.StringManager_26))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
                    m_bSearchItemType = (byte)(int)UIShopIndividual.eShopIndividualSearch_ItemTpye.Resource;
                }
                break;
        }

        // Button Layout
        if (m_styBtnNormal.OnGUI(ref m_rtbtnSearch._rect, StringData.StringManager_0))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
            OnClickSearchGo();
        }

        if (m_styBtnNormal.OnGUI(ref m_rtbtnBuy._rect, StringData.UIShop_2))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
            OnClickBuyView();
        }

        // Set before the text fields are shown.
        GUI.depth = 10;

        // If either field reference is null it is rebuilt exactly as in InitSearchView, from the
        // current m_strLowLevel or m_strHighLevel text.
        if (m_editLowLevel == null)
        {
            GameObject pGui;
            pGui = m_RSGuiMgr.CreateGuiObject((short)eUIID.eTextField_LowLevel, m_pOwner, "IDTextField", new Vector3(m_rectEditLowLevel.rect.x, m_rectEditLowLevel.rect.y, 0.0f));
            m_editLowLevel = pGui.AddComponent<RSGuiTextField>();
            m_editLowLevel.SetUpInfo((short)eUIID.eTextField_LowLevel, 0, m_pOwner, m_strLowLevel, m_rectEditLowLevel, null);
            m_editLowLevel.OnHide();
        }

        if (m_editHighLevel == null)
        {
            GameObject pGui;
            pGui = m_RSGuiMgr.CreateGuiObject((short)eUIID.eTextField_HighLevel, m_pOwner, "IDTextField", new Vector3(m_rectEditHighLevel.rect.x, m_rectEditHighLevel.rect.y, 0.0f));
            m_editHighLevel = pGui.AddComponent<RSGuiTextField>();
            m_editHighLevel.SetUpInfo((short)eUIID.eTextField_HighLevel, 0, m_pOwner, m_strHighLevel, m_rectEditHighLevel, null);
            m_editHighLevel.OnHide();
        }

        // The low field is shown on every draw of this view; the high field is hidden while the
        // parent's m_flagMyItemPopup is set.
        m_editLowLevel.OnShow();
        if (m_pParent.m_flagMyItemPopup == true)
        {
            m_editHighLevel.OnHide();
        }
        else
        {
            m_editHighLevel.OnShow();
        }
    }

    /// <summary>
    /// Draws the buy view: hides the level fields, then draws the rows in the parent's start/end
    /// window inside a scroll view, the no-data label, the page label and four buttons. Picking a
    /// row sets the parent's current item, which the Buy button later acts on.
    /// </summary>
    public void SelectLeftTab_List()
    {
        m_editLowLevel.OnHide();
        m_editHighLevel.OnHide();

        FCGUIExtendStatic.DrawTexture(m_pParent.Shop_btn_LeftTap1.rect(), m_pParent.m_TexLeftSelectTab_INDIVIDUAL);
        FCGUIExtendStatic.DrawTexture(m_pParent.m_RectShopInnerFrame, m_pParent.m_TexShopInnerFrame);

        Rect rt;

        //Item List Show
        m_pParent.m_ShopScrollPos = FCGUIExtendStatic.BeginScrollView(m_pParent.m_RectShopScroll, m_pParent.m_ShopScrollPos, m_pParent.m_RectShopScrollView);

        // The end index is clamped to the list size, so a window of 15 to 30 over 20 items draws
        // indices 15 to 19.
        int nTargetPage = m_pParent.m_nEndList3;
        if (nTargetPage > m_pParent.m_pShowShopItemList.Count) nTargetPage = m_pParent.m_pShowShopItemList.Count;

        for (int i = m_pParent.m_nStartList3; i < nTargetPage; i++)
        {
            // An invisible full-row button; clicking it makes this row both the parent's current
            // shop item and current item.
            if (GUI.Button(m_pParent.m_pShowShopItemList[i].m_RectList, string.Empty, GlobalData.GetGUIStyle(eGUIStyle.Menu2)))
            {
                //Item선택
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);

                m_pParent.m_pCurShopItem = m_pParent.m_pShowShopItemList[i];
                m_pParent.m_pCurItem = m_pParent.m_pCurShopItem;
            }

            // The selected row is matched by m_wRefID, not by reference, and its cursor and info
            // popup are skipped while m_flagMyItemPopup is set.
            if (m_pParent.m_pCurShopItem != null && m_pParent.m_pCurShopItem.m_wRefID == m_pParent.m_pShowShopItemList[i].m_wRefID && m_pParent.m_flagMyItemPopup == false)
            {
                //Item Info Popup
                if (m_pParent.m_flagItemInfoPopup == false)
                {
                    // The popup anchor is the icon centre moved to screen space: with icon x 10,
                    // width 60 and scroll x 100, the start X is 30 + 10 + 100 = 140; the Y also
                    // subtracts the scroll offset. It is only recomputed while the item info popup
                    // is not open.
                    m_pParent.m_nStartX = m_pParent.m_pCurShopItem.m_RectIcon.width / 2 + m_pParent.m_pCurShopItem.m_RectIcon.x + m_pParent.m_RectShopScroll.x;
                    m_pParent.m_nStartY = m_pParent.m_pCurShopItem.m_RectIcon.height / 2 + m_pParent.m_pCurShopItem.m_RectIcon.y + m_pParent.m_RectShopScroll.y - m_pParent.m_ShopScrollPos.y;
                    m_pParent.m_RectItemInfoArea.x = m_pParent.m_nStartX;
                    m_pParent.m_RectItemInfoArea.y = m_pParent.m_nStartY;
                }

                FCGUIExtendStatic.DrawTexture(m_pParent.m_pCurShopItem.m_RectList, m_pParent.m_TexItemSlotCursor);
                m_pParent.MoveItemInfoPopup(m_pParent.m_pCurShopItem.m_RectIcon);
            }

            // Icons load on demand the first time a row is drawn without a texture.
            if (m_pParent.m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture == null)
            {
                m_pParent.m_pShowShopItemList[i].m_pItemTemplate.OnIconLoad(m_pParent.m_pShowShopItemList[i].m_pItemTemplate.m_szIconName);
            }

            //Item IconTexture
            FCGUIExtendStatic.DrawTexture(m_pParent.m_pShowShopItemList[i].m_RectIcon, m_pParent.m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture);

            //Item Name
            if (m_pParent.m_pShowShopItemList[i].m_nEnhanceGrade > 0) //강화템
            {
                GUIStyle style = StringManager.getItemGUIStyle(m_pParent.m_pShowShopItemList[i]);
                GUI.Label(m_pParent.m_pShowShopItemList[i].m_RectName, m_pParent.m_pShowShopItemList[i].m_szName + m_pParent.m_pShowShopItemList[i].m_szEnhanceGrade, style);
            }
            else //일반템
            {
                if (m_pParent.m_pShowShopItemList[i].m_bData != null)
                {
                    GUIStyle style = StringManager.getItemGUIStyle(m_pParent.m_pShowShopItemList[i]);
                    GUI.Label(m_pParent.m_pShowShopItemList[i].m_RectName, m_pParent.m_pShowShopItemList[i].m_szName + m_pParent.m_pShowShopItemList[i].m_szEnhanceGrade, style);
                }
            }

            //Item Class
            GUI.Label(m_pParent.m_pShowShopItemList[i].m_RectClass, m_pParent.m_pShowShopItemList[i].m_pItemTemplate.m_szClassString, m_pParent.m_pShowShopItemList[i].m_pItemTemplate.m_ClassStyle);

            //Item Info Level
            GUI.Label(m_pParent.m_pShowShopItemList[i].m_RectLevel, "\nLv." + m_pParent.m_pShowShopItemList[i].m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));

            //Item Info Seller
            GUI.Label(m_pParent.m_pShowShopItemList[i].m_RectSeller, m_pParent.m_pShowShopItemList[i].m_szSeller, GlobalData.GetGUIStyle(eGUIStyle.Text40));

            //Item Gold
            FCGUIExtendStatic.DrawTexture(m_pParent.m_pShowShopItemList[i].m_RectGoldIcon, m_pParent.m_TexGoldImg);
            // The cost goes through GlobalData.CalGoldComma before display.
            GUI.Label(m_pParent.m_pShowShopItemList[i].m_RectCost, GlobalData.CalGoldComma(m_pParent.m_pShowShopItemList[i].m_dwCost).ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text32));

            //Item Info Enhance
            if (m_pParent.m_pShowShopItemList[i].m_nEnhanceGrade > 0)
            {
                GUI.Label(m_pParent.m_pShowShopItemList[i].m_RectEnhanceGrade, "+" + m_pParent.m_pShowShopItemList[i].m_nEnhanceGrade.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text36));
            }

            //Me Check
            if (SingleTon.MyChar.m_dwObjectID == m_pParent.m_pShowShopItemList[i].m_dwSellerObjectID)
            {
                FCGUIExtendStatic.DrawTexture(m_pParent.m_pShowShopItemList[i].m_RectMyItem, m_pParent.m_TexCheck);
            }
        }

        FCGUIExtendStatic.EndScrollView();

        // Drawn after the scroll view ends, so the label sits in panel coordinates rather than
        // scrolling with the list.
        if (m_pParent.m_pShowShopItemList.Count == 0)
        {
            rt = m_rtlabelNoData._rect;
            GUI.Label(rt, StringData.StringManager_45, GlobalData.GetGUIStyle("Text1"));
        }

        //Button/Label layout
        rt = m_rtlabelPage.rect;
        // Shows the current page and the page count set by SetShopItemList_List.
        GUI.Label(rt, " " + m_pParent.m_nShopPage.ToString() + "/" + m_pParent.m_nShopMaxPage, GlobalData.GetGUIStyle("Text12"));

        if (m_stybtnPrevPage.OnGUI(ref m_rtbtnPrevPage._rect, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
            OnClickPrevPage();
        }

        if (m_stybtnNextPage.OnGUI(ref m_rtbtnNextPage._rect, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
            OnClickNextPage();
        }

        // In the list view the Search button opens the search form and the Buy button starts a
        // purchase of the selected row.
        if (m_styBtnNormal.OnGUI(ref m_rtbtnSearch._rect, StringData.StringManager_0))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
            OnClickSearchView();
        }
        if (m_styBtnNormal.OnGUI(ref m_rtbtnBuy._rect, StringData.UIShop_2))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFxSND.SND_UI_BASIC);
            OnClickBuyGo();
        }
    }

    /// <summary>
    /// Refills the parent's shown item list; only the buy view does any work.
    /// </summary>
    public void SetShopItemList()
    {
        if (m_CurrentViewState == eShopIndividualState.BuyView)
        {
            SetShopItemList_List();
        }
        else
        {
            SetShopItemList_Search();
        }
    }

    public void SetShopItemList_Search()
    {
        //아무것도 하지 않음
    }

    /// <summary>
    /// Clears the parent's list, copies every item of the market matching the top tab into it, sets
    /// the page count, then lays the rows out and sizes the scroll view. If the market is missing
    /// it returns with the list empty and the page count and scroll view left as they were.
    /// </summary>
    public void SetShopItemList_List()
    {
        m_pParent.m_pShowShopItemList.Clear();

        switch (m_pParent.m_UIShopTopTab)
        {
            case eUITopTab.TopTap1:
                {
                    TradeMarket pMarket = SingleTon.MyChar.m_TradeMarketMgr.GetTradeMarket((byte)eShopIndividualSearch_MarketType.Weapon);
                    if (pMarket == null) { return; }

                    // Pages hold 15 items and the count is total / 15 + 1, reduced by one when the
                    // total is a non-zero multiple of 15: 0 gives 1, 15 gives 1, 16 gives 2, 30
                    // gives 2.
                    m_pParent.m_nShopMaxPage = (pMarket.m_wTotalCount / 15) + 1;
                    if (pMarket.m_wTotalCount > 0 && pMarket.m_wTotalCount % 15 == 0) m_pParent.m_nShopMaxPage = pMarket.m_wTotalCount / 15;

                    // The market list holds TradeMarketItem objects; only their inner m_pItem is
                    // shown.
                    ArrayList pList = pMarket.GetList();
                    for (int i = 0; i < pList.Count; ++i)
                    {
                        TradeMarketItem _item = (TradeMarketItem)pList[i];
                        m_pParent.m_pShowShopItemList.Add(_item.m_pItem);
                    }
                    break;
                }
            case eUITopTab.TopTap2:
                {
                    TradeMarket pMarket = SingleTon.MyChar.m_TradeMarketMgr.GetTradeMarket((byte)eShopIndividualSearch_MarketType.Armor);
                    if (pMarket == null) { return; }

                    m_pParent.m_nShopMaxPage = (pMarket.m_wTotalCount / 15) + 1;
                    if (pMarket.m_wTotalCount > 0 && pMarket.m_wTotalCount % 15 == 0) m_pParent.m_nShopMaxPage = pMarket.m_wTotalCount / 15;

                    ArrayList pList = pMarket.GetList();
                    for (int i = 0; i < pList.Count; ++i)
                    {
                        TradeMarketItem _item = (TradeMarketItem)pList[i];
                        m_pParent.m_pShowShopItemList.Add(_item.m_pItem);
                    }
                    break;
                }
            case eUITopTab.TopTap3:
                {
                    TradeMarket pMarket = SingleTon.MyChar.m_TradeMarketMgr.GetTradeMarket((byte)eShopIndividualSearch_MarketType.Accessory);
                    if (pMarket == null) { return; }

                    m_pParent.m_nShopMaxPage = (pMarket.m_wTotalCount / 15) + 1;
                    if (pMarket.m_wTotalCount > 0 && pMarket.m_wTotalCount % 15 == 0) m_pParent.m_nShopMaxPage = pMarket.m_wTotalCount / 15;

                    ArrayList pList = pMarket.GetList();
                    for (int i = 0; i < pList.Count; ++i)
                    {
                        TradeMarketItem _item = (TradeMarketItem)pList[i];
                        m_pParent.m_pShowShopItemList.Add(_item.m_pItem);
                    }
                    break;
                }
            case eUITopTab.TopTap4:
                {
                    TradeMarket pMarket = SingleTon.MyChar.m_TradeMarketMgr.GetTradeMarket((byte)eShopIndividualSearch_MarketType.Consumable);
                    if (pMarket == null) { return; }

                    m_pParent.m_nShopMaxPage = (pMarket.m_wTotalCount / 15) + 1;
                    if (pMarket.m_wTotalCount > 0 && pMarket.m_wTotalCount % 15 == 0) m_pParent.m_nShopMaxPage = pMarket.m_wTotalCount / 15;

                    ArrayList pList = pMarket.GetList();
                    for (int i = 0; i < pList.Count; ++i)
                    {
                        TradeMarketItem _item = (TradeMarketItem)pList[i];
                        m_pParent.m_pShowShopItemList.Add(_item.m_pItem);
                    }
                    break;
                }
        }

        // Each row is placed 84 units below the previous one, so three items end at 252 and the
        // scroll view is that tall after CalScreenHeight scaling.
        float m_fPosY = 0;

        for (int i = 0; i < m_pParent.m_pShowShopItemList.Count; i++)
        {
            m_pParent.m_pShowShopItemList[i].SetShopIndividualUIData(m_fPosY);
            m_fPosY += 84;
        }

        m_pParent.m_RectShopScrollView = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(284), GlobalData.CalScreenHeight(m_fPosY));
    }

    /// <summary>
    /// Called on view switches (and by anything else that changes the top tab), so both branches
    /// reset the filters through OnDefaultSearch.
    /// </summary>
    public void SelectTopTap()
    {
        if (m_CurrentViewState == eShopIndividualState.BuyView)
        {
            SelectTopTap_List();
        }
        else if (m_CurrentViewState == eShopIndividualState.SearchView)
        {
            SelectTopTap_Search();
        }
    }

    /// <summary>
    /// Clears the type and grade filters, then widens the level range to 0 to 255 and requests page
    /// 1 for the current top tab; the widened range stays in the fields used by the page buttons.
    /// </summary>
    public void SelectTopTap_List()
    {
        OnDefaultSearch();
        m_wSearchItemLevelLow = 0;
        m_wSearchItemLevelHigh = 255;

        SingleTon.MyChar.SendCS_EC_SEARCHTRADEITEM_REQ((byte)m_pParent.m_UIShopTopTab, m_bSearchItemType, m_bSearchItemGrade, m_wSearchItemLevelLow, m_wSearchItemLevelHigh, 1);
    }

    /// <summary>
    /// Only resets the filters and default level strings; no request is sent until the player
    /// presses Search.
    /// </summary>
    public void SelectTopTap_Search()
    {
        OnDefaultSearch();
    }

    /// <summary>
    /// Reuses a GameObject named UIShopIndividualPopUp if one is found, otherwise creates it, and
    /// adds a new RSGuiPopUp component with ID 3 and height 50 on each call.
    /// </summary>
    private void OnPopUpMsg(string strMsg)
    {
        GameObject pGui = GameObject.Find("UIShopIndividualPopUp");
        if (pGui == null)
        {
            pGui = new GameObject("UIShopIndividualPopUp");
        }
        RSGuiPopUp pTempPopUp = pGui.AddComponent<RSGuiPopUp>();
        pTempPopUp.SetUpInfo((short)3, m_pOwner, strMsg, true);
        pTempPopUp.SetHeight(50);
    }

    /// <summary>
    /// The state is changed before SelectTopTap so its dispatch runs the search-view branch;
    /// selection, scroll position and page are then reset to the first page.
    /// </summary>
    public void OnClickSearchView()
    {
        //Search view 초기화
        m_CurrentViewState = eShopIndividualState.SearchView;
        SelectTopTap();

        m_pParent.m_pCurShopItem = null;
        m_pParent.m_ShopScrollPos = new Vector2(0.0f, 0.0f);
        m_pParent.m_nShopPage = 1;
    }

    /// <summary>
    /// Switching to the buy view sends a fresh page 1 request through SelectTopTap_List, then
    /// clears the selection and scroll.
    /// </summary>
    public void OnClickBuyView()
    {
        //Buy view 초기화
        m_CurrentViewState = eShopIndividualState.BuyView;
        SelectTopTap();

        m_pParent.m_pCurShopItem = null;
        m_pParent.m_ShopScrollPos = new Vector2(0.0f, 0.0f);
        m_pParent.m_nShopPage = 1;
    }

    /// <summary>
    /// Validates the two level fields in order (empty, not an integer, outside 0 to 50, low above
    /// high), showing one message and stopping at the first failure. Example: "40" and "20" pass
    /// the first three checks and fail the low/high check.
    /// </summary>
    public void OnClickSearchGo()
    {
        m_strLowLevel = m_editLowLevel.m_szText;
        m_strHighLevel = m_editHighLevel.m_szText;

        if (m_strLowLevel.Length == 0 || m_strHighLevel.Length == 0)
        {
            OnPopUpMsg(m_strErrMsg_Number);
            return;
        }

        int nLowLevel = 0;
        int nHighLevel = 0;

        if (int.TryParse(m_strLowLevel, out nLowLevel) == false || int.TryParse(m_strHighLevel, out nHighLevel) == false)
        {
            OnPopUpMsg(m_strErrMsg_Number);
            return;
        }

        if (nLowLevel < 0 || nHighLevel < 0 || nLowLevel > 50 || nHighLevel > 50)
        {
            OnPopUpMsg(m_strErrMsg_OneToHun);
            return;
        }

        if (nLowLevel > nHighLevel)
        {
            OnPopUpMsg(m_strErrMsg_LowHigh);
            return;
        }

        // The page is clamped into 1 to 255 because the request carries it as a byte.
        byte bTargetPage;
        if (m_pParent.m_nShopPage < 1)
        {
            bTargetPage = 1;
        }
        else if (m_pParent.m_nShopPage > byte.MaxValue)
        {
            bTargetPage = (byte)byte.MaxValue;
        }
        else bTargetPage = (byte)m_pParent.m_nShopPage;

        // The parsed levels go straight into the request; m_wSearchItemLevelLow and
        // m_wSearchItemLevelHigh keep their earlier values.
        SingleTon.MyChar.SendCS_EC_SEARCHTRADEITEM_REQ((byte)m_pParent.m_UIShopTopTab, m_bSearchItemType, m_bSearchItemGrade, (ushort)nLowLevel, (ushort)nHighLevel, bTargetPage);
    }

    /// <summary>
    /// Does nothing without a selected row; otherwise it only sets the parent's sell type to 2 and
    /// raises its check popup with check type 0.
    /// </summary>
    public void OnClickBuyGo()
    {
        if (m_pParent.m_pCurShopItem == null) return;

        m_pParent.m_nSellType = 2;

        m_pParent.m_flagCheckPopup = true;
        m_pParent.m_nCheckType = 0;
    }

    /// <summary>
    /// Steps back one page and requests it with the stored filters; from page 1 it drops to 0, is
    /// put back to 1, and sends nothing.
    /// </summary>
    public void OnClickPrevPage()
    {
        m_pParent.m_nShopPage--;
        if (m_pParent.m_nShopPage < 1)
        {
            m_pParent.m_nShopPage = 1;
        }
        else
        {
            SingleTon.MyChar.SendCS_EC_SEARCHTRADEITEM_REQ((byte)m_pParent.m_UIShopTopTab, m_bSearchItemType, m_bSearchItemGrade, m_wSearchItemLevelLow, m_wSearchItemLevelHigh, (byte)m_pParent.m_nShopPage);
            m_pParent.m_ShopScrollPos = new Vector2(0.0f, 0.0f);
        }
    }

    /// <summary>
    /// Steps forward one page; with page 3 of 3 it rises to 4, is put back to 3, and sends nothing,
    /// otherwise it requests the new page and scrolls to the top.
    /// </summary>
    public void OnClickNextPage()
    {
        m_pParent.m_nShopPage++;
        if (m_pParent.m_nShopPage > m_pParent.m_nShopMaxPage)
        {
            m_pParent.m_nShopPage = m_pParent.m_nShopMaxPage;
        }
        else
        {
            SingleTon.MyChar.SendCS_EC_SEARCHTRADEITEM_REQ((byte)m_pParent.m_UIShopTopTab, m_bSearchItemType, m_bSearchItemGrade, m_wSearchItemLevelLow, m_wSearchItemLevelHigh, (byte)m_pParent.m_nShopPage);
            m_pParent.m_ShopScrollPos = new Vector2(0.0f, 0.0f);
        }
    }
}
