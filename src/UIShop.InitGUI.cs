/*
 * Builds every sprite, style, component and rectangle the shop screen draws with, in one pass, and
 * fills the shop's item lists from the global item template list. Sprites and styles come from the
 * shop atlas through VALRERENAtlasManager, while text components pair the none atlas with a GUI
 * style. Positions are written in an 800 by 480 layout and passed through
 * GlobalData.CalScreenWidth and CalScreenHeight, with the shop panel on the left and the
 * owned-item panel about 370 units to its right. Tab rects go into the shared UIManager rect
 * manager under the "InvenTory" group, and popup rects and components go into this class's
 * m_RectManager. initGUI must run before anything reads these fields, and both empty-slot arrays
 * must already hold at least four elements.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UIShop
{
    /// <summary>
    /// Calls run in a fixed order: tab rects are registered before their rect is copied and before
    /// the group is attached, and the item lists are filled only after their null checks. Fields
    /// set earlier in this method can be read by the later layout lines and by SetItemInfoPopup.
    /// </summary>
    public void initGUI()
    {
        // Both the base and the effect sprite names are "Frame_Bg_alpha", so this style looks the
        // same in either state.
        m_sptMenu2 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "Frame_Bg_alpha", "Frame_Bg_alpha");

        // Three general-purpose shop-atlas styles are created with no sprite names given.
        m_GUIStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, string.Empty, string.Empty);
        m_GUIStyle1 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, string.Empty, string.Empty);
        m_GUIStyle2 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, string.Empty, string.Empty);

        // m_TexInfoFrame and m_TexShopInnerFrame (set further down) both load "window_inbox", so
        // either frame can be restyled without affecting the other field.
        m_TexFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexInfoFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        // Selected-tab highlight sprites for the four top shop tabs. Each uses the same "_effect"
        // name as the second sprite of the matching m_styShopTopTab style built below.
        m_TexTopSelectTab1 = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_mugi_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexTopSelectTab2 = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_defence_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexTopSelectTab3 = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_accessory_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexTopSelectTab4 = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_consume_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        // Guild-shop versions of the top tab highlights. The same three effect names are passed
        // again to the _TexTopTab*_GUILD styles on the next lines.
        m_TexTopSelectTab1_GUILD = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_gd_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexTopSelectTab2_GUILD = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_nr_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexTopSelectTab3_GUILD = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_gp_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        _TexTopTab1_GUILD = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_gd", "store_button_gd_effect");
        _TexTopTab2_GUILD = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_nr", "store_button_nr_effect");
        _TexTopTab3_GUILD = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_gp", "store_button_gp_effect");
        // Slot background, slot cursor and paging arrow sprites. These are separate from the
        // page-arrow rects, which are set later in this method.
        m_TexEmptySlot = VALRERENAtlasManager.Instance.getVALRERENSprite("store_box", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexItemInfoCursor = VALRERENAtlasManager.Instance.getVALRERENSprite("selectcursor", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexLeftArrow = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_l", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexRightArrow = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_r", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        // Highlight sprites for the left-side store tabs. Their names match the effect sprites of
        // the _Shop_btn_* components created below, so a renamed asset has to be changed in both
        // places.
        m_TexLeftSelectTab_GENERAL = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_common_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexLeftSelectTab_INDIVIDUAL = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_individual_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexLeftSelectTab_NARAM = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_naram_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexLeftSelect_GUILD = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_guild_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexGoldImg = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_gold", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexCheck = VALRERENAtlasManager.Instance.getVALRERENSprite("check", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexShopInnerFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexMyItemPopupTitle = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Sell list", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexItemSlotCursor = VALRERENAtlasManager.Instance.getVALRERENSprite("store_selectdot", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);

        //////////////////////////////////////////////////////////////////////////
        // 상점
        //////////////////////////////////////////////////////////////////////////
        m_RectShopFrame = new Rect(GlobalData.CalScreenWidth(50), GlobalData.CalScreenHeight(70), GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(405));
        // The info frame sits inside the shop frame: x 72 to 366 against 50 to 390, and y 248 to
        // 415 against 70 to 475. The inner frame covers y 122 to 415, so it overlaps the info
        // frame from y 248 down.
        m_RectShopInfoFrame = new Rect(GlobalData.CalScreenWidth(72), GlobalData.CalScreenHeight(248), GlobalData.CalScreenWidth(294), GlobalData.CalScreenHeight(167));
        m_RectShopInnerFrame = new Rect(GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(122), GlobalData.CalScreenWidth(288), GlobalData.CalScreenHeight(293));
        // The buy button is first built with frame 01 as its normal sprite and the "_ef" sprite as
        // its effect. It is then handed all five numbered frame names, 01 to 05 in order, as its
        // normal-state set.
        _Shop_btn_BuyNaram = new VALRERENComponent("_Shop_btn_BuyNaram", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "frame_store_buynaram_01", "frame_store_buynaram_ef");
        _Shop_btn_BuyNaram.setArNormal(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, new string[] { "frame_store_buynaram_01", "frame_store_buynaram_02", "frame_store_buynaram_03", "frame_store_buynaram_04", "frame_store_buynaram_05" });

        // Component names do not follow field order: general is LeftTap0 and individual is
        // LeftTap1, but the Naram tab is LeftTap3 and the guild tab is LeftTap2. Lookups made by
        // name must use these exact strings.
        _Shop_btn_Gold = new VALRERENComponent("_Shop_btn_LeftTap0", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_common", "store_button_common_effect");
        _Shop_btn_Individual = new VALRERENComponent("_Shop_btn_LeftTap1", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_individual", "store_button_individual_effect");
        _Shop_btn_NaramTap = new VALRERENComponent("_Shop_btn_LeftTap3", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_naram", "store_button_naram_effect");
        _Shop_btn_GuildTap = new VALRERENComponent("_Shop_btn_LeftTap2", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_guild", "store_button_guild_effect");

        // The shop top tabs are registered in the shared common rect manager under the "InvenTory"
        // group, not in this class's m_RectManager.
        RectManager commonUiRect = UIManager.CommonUIRectManager;
        // Each entry is registered with zero position and size. Its rect is replaced a few lines
        // below.
        m_CRectShopTopTab1 = commonUiRect.RegisterRect("InvenTory", "m_CRectShopTopTab1", 0f, 0f, 0f, 0f);
        m_CRectShopTopTab2 = commonUiRect.RegisterRect("InvenTory", "m_CRectShopTopTab2", 0f, 0f, 0f, 0f);
        m_CRectShopTopTab3 = commonUiRect.RegisterRect("InvenTory", "m_CRectShopTopTab3", 0f, 0f, 0f, 0f);
        m_CRectShopTopTab4 = commonUiRect.RegisterRect("InvenTory", "m_CRectShopTopTab4", 0f, 0f, 0f, 0f);
        m_CRectShopTopTab5 = commonUiRect.RegisterRect("InvenTory", "m_CRectShopTopTab5", 0f, 0f, 0f, 0f);

        // Each top tab style pairs a base sprite with its "_effect" sprite. The effect names are
        // the same ones loaded into m_TexTopSelectTab1 to 4 above.
        m_styShopTopTab1 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_mugi", "store_button_mugi_effect");
        m_styShopTopTab2 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_defence", "store_button_defence_effect");
        m_styShopTopTab3 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_accessory", "store_button_accessory_effect");
        m_styShopTopTab4 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_consume", "store_button_consume_effect");

        // Each shop top tab keeps its own registered object but copies the rect of the entry named
        // after the matching inventory tab (ShopTopTab1 takes InvenTopTab1, and so on). Both tab
        // rows therefore use the same placement. This has to come after the registrations above,
        // because it overwrites the rect they set.
        m_CRectShopTopTab1.rect = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab1", 0f, 0f, 0f, 0f).rect;
        m_CRectShopTopTab2.rect = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab2", 0f, 0f, 0f, 0f).rect;
        m_CRectShopTopTab3.rect = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab3", 0f, 0f, 0f, 0f).rect;
        m_CRectShopTopTab4.rect = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab4", 0f, 0f, 0f, 0f).rect;
        m_CRectShopTopTab5.rect = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab5", 0f, 0f, 0f, 0f).rect;


        // The component name "InvenTory" matches the rect group name used for the tabs, and the
        // same sprite is given for both the normal and effect slots.
        m_compMyInvenText = new VALRERENComponent("InvenTory", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_inven", "store_button_inven");
        m_CRectShopTopTabGroup = commonUiRect.RegisterRect("InvenTory", "m_CRectShopTopTabGroup", 0f, 0f, 0f, 0f);
        // All five shop top tabs share one group rect. Group assignment happens after the rect
        // copy above, so the copied rects are the ones tied to the group.
        m_CRectShopTopTab1.GroupRect = m_CRectShopTopTabGroup;
        m_CRectShopTopTab2.GroupRect = m_CRectShopTopTabGroup;
        m_CRectShopTopTab3.GroupRect = m_CRectShopTopTabGroup;
        m_CRectShopTopTab4.GroupRect = m_CRectShopTopTabGroup;
        m_CRectShopTopTab5.GroupRect = m_CRectShopTopTabGroup;

        // Styles for the Naram sub-tabs (set, single, costume, etc.) and the angel/devil tab. Each
        // one pairs a base sprite with its "_effect" sprite.
        m_style_Naram_Package = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_set", "store_button_set_effect");
        m_style_Naram_Single = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_one", "store_button_one_effect");
        m_style_Naram_Costume = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_cos", "store_button_cos_effect");
        m_style_Naram_Etc = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_etc", "store_button_etc_effect");
        m_AngelDevilTab = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_angeldevil", "store_button_angeldevil_effect");

        // These text rects sit at or near the origin rather than at panel coordinates. Name and
        // level share the same 160 by 50 box, class is shifted 40 units right, and money is placed
        // at x 150.
        m_RectShopItemName = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectShopItemLevel = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectShopItemClass = new Rect(GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        // Stat lines are placed relative to the name rect's y. Stat1 sits 30 units below the name
        // and spans 260 wide; Stat2 sits 15 units below and starts at x 150. Moving the name
        // rect's y moves both stat lines with it.
        m_RectShopItemStat1 = new Rect(GlobalData.CalScreenWidth(0), m_RectShopItemName.y + GlobalData.CalScreenHeight(30), GlobalData.CalScreenWidth(260), GlobalData.CalScreenHeight(50));
        m_RectShopItemStat2 = new Rect(GlobalData.CalScreenWidth(150), m_RectShopItemName.y + GlobalData.CalScreenHeight(15), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectShopItemMoney = new Rect(GlobalData.CalScreenWidth(150), 0, GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));

        // Four empty-slot rects form a 2 by 2 grid: index 0 and 1 on the top row, 2 and 3 below.
        // Columns are at x 228 and 300 (72 apart, leaving a 4-unit gap after the 68 width). Rows
        // are at y 305 and 371 (66 apart, leaving a 2-unit gap after the 64 height). The array
        // must exist with length at least 4 before this runs.
        m_RectShopEmptySlot[0] = new Rect(GlobalData.CalScreenWidth(228), GlobalData.CalScreenHeight(305), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(64));
        m_RectShopEmptySlot[1] = new Rect(GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(305), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(64));
        m_RectShopEmptySlot[2] = new Rect(GlobalData.CalScreenWidth(228), GlobalData.CalScreenHeight(371), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(64));
        m_RectShopEmptySlot[3] = new Rect(GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(371), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(64));

        // Buy and sell-option buttons share row y 422 and size 78 by 40. Sell is at the left edge
        // (x 70) and buy at the right (x 285).
        m_RectShopBuyBtn = new Rect(GlobalData.CalScreenWidth(285), GlobalData.CalScreenHeight(422), GlobalData.CalScreenWidth(78), GlobalData.CalScreenHeight(40));
        m_RectShopSellOptionBtn = new Rect(GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(422), GlobalData.CalScreenWidth(78), GlobalData.CalScreenHeight(40));

        // Side arrows flank the shop frame at y 150: the left one at x 55 and the right one at x
        // 360, ending at 386, just inside the frame's right edge at 390.
        m_RectShopLeftArrow = new Rect(GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(150), GlobalData.CalScreenWidth(26), GlobalData.CalScreenHeight(47));
        m_RectShopRightArrow = new Rect(GlobalData.CalScreenWidth(360), GlobalData.CalScreenHeight(150), GlobalData.CalScreenWidth(26), GlobalData.CalScreenHeight(47));

        // Paging controls sit in a row between the two buttons: left arrow 145 to 180, page number
        // 183 to 233, right arrow 235 to 270.
        m_RectLeftArrow = new Rect(GlobalData.CalScreenWidth(145), GlobalData.CalScreenHeight(423), GlobalData.CalScreenWidth(35), GlobalData.CalScreenHeight(35));
        m_RectPageNumber = new Rect(GlobalData.CalScreenWidth(183), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(50), GlobalData.CalScreenHeight(32));
        m_RectRightArrow = new Rect(GlobalData.CalScreenWidth(235), GlobalData.CalScreenHeight(423), GlobalData.CalScreenWidth(35), GlobalData.CalScreenHeight(35));

        // Shop paging starts at 1, not 0, and every call to initGUI resets it to the first page.
        m_nShopPage = 1;
        m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
        m_RectShopInfoScroll = new Rect(GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(290), GlobalData.CalScreenHeight(170));
        // The scroll view rect starts at the origin and is 10 units smaller each way than the 290
        // by 170 info scroll area it pairs with.
        m_RectShopInfoScrollView = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(280), GlobalData.CalScreenHeight(160));

        // 상품 아이템 설정
        ArrayList pItemTemplateList = GlobalData.g_ItemTemplateMgr.GetList();
        // The list is created only if missing and is never cleared here. A second call to initGUI
        // adds one more Item per template to the existing entries.
        if (m_pGeneralItem == null)
            m_pGeneralItem = new List<Item>();

        // 상품 범용 아이템 리스트
        for (int i = 0; i < pItemTemplateList.Count; i++)
        {
            // Every template becomes an Item with no filtering. Each element is cast to
            // ItemTemplate, so any other element type in the list throws InvalidCastException.
            Item pItem = new Item((ItemTemplate)pItemTemplateList[i]);
            m_pGeneralItem.Add(pItem);
        }

        // 상품 상점 아이템 리스트
        pItemTemplateList = GlobalData.g_ItemTemplateMgr.GetList();
        // The cash list follows the same create-if-null and append-only pattern as the general
        // list.
        if (m_pCashlItem == null)
            m_pCashlItem = new List<Item>();

        // 캐쉬 아이템 추가
        for (int i = 0; i < pItemTemplateList.Count; i++)
        {
            // Only templates whose IsCashItem returns true are added. With no cash templates the
            // list stays empty but is not null.
            ItemTemplate template = (ItemTemplate)pItemTemplateList[i];
            if (template.IsCashItem())
                m_pCashlItem.Add(new Item(template));
        }

        //////////////////////////////////////////////////////////////////////////
        // 보유아이템
        //////////////////////////////////////////////////////////////////////////
        m_RectInvenFrame = new Rect(GlobalData.CalScreenWidth(420), GlobalData.CalScreenHeight(70), GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(405));
        // The owned-item panel mirrors the shop panel shifted right: the frame moves from x 50 to
        // 420 (370), and the info frame from 72 to 443 (371).
        m_RectInvenInfoFrame = new Rect(GlobalData.CalScreenWidth(443), GlobalData.CalScreenHeight(248), GlobalData.CalScreenWidth(294), GlobalData.CalScreenHeight(167));

        // These registrations use the same group and names as the rects whose values were copied
        // into the shop top tabs earlier.
        m_CRectInvenTopTab1 = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab1", 0f, 0f, 0f, 0f);
        m_CRectInvenTopTab2 = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab2", 0f, 0f, 0f, 0f);
        m_CRectInvenTopTab3 = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab3", 0f, 0f, 0f, 0f);
        m_CRectInvenTopTab4 = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab4", 0f, 0f, 0f, 0f);
        m_CRectInvenTopTab5 = commonUiRect.RegisterRect("InvenTory", "m_CRectInvenTopTab5", 0f, 0f, 0f, 0f);

        // The per-item text rects repeat the shop ones exactly, including the stat offsets of 30
        // and 15 below the name rect's y.
        m_RectInvenItemName = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemLevel = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemClass = new Rect(GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemStat1 = new Rect(GlobalData.CalScreenWidth(0), m_RectInvenItemName.y + GlobalData.CalScreenHeight(30), GlobalData.CalScreenWidth(260), GlobalData.CalScreenHeight(50));
        m_RectInvenItemStat2 = new Rect(GlobalData.CalScreenWidth(150), m_RectInvenItemName.y + GlobalData.CalScreenHeight(15), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemMoney = new Rect(GlobalData.CalScreenWidth(150), 0, GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));

        // Same 2 by 2 slot grid as the shop, moved 370 units right (228 to 598 and 300 to 670),
        // with unchanged rows. This array also needs at least four elements.
        m_RectInvenEmptySlot[0] = new Rect(GlobalData.CalScreenWidth(598), GlobalData.CalScreenHeight(305), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(64));
        m_RectInvenEmptySlot[1] = new Rect(GlobalData.CalScreenWidth(670), GlobalData.CalScreenHeight(305), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(64));
        m_RectInvenEmptySlot[2] = new Rect(GlobalData.CalScreenWidth(598), GlobalData.CalScreenHeight(371), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(64));
        m_RectInvenEmptySlot[3] = new Rect(GlobalData.CalScreenWidth(670), GlobalData.CalScreenHeight(371), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(64));

        // The sell button (x 555, width 78) and the my-item button (x 455, width 90) share row y
        // 422 with the shop's buttons.
        m_RectInvenSellBtn = new Rect(GlobalData.CalScreenWidth(555), GlobalData.CalScreenHeight(422), GlobalData.CalScreenWidth(78), GlobalData.CalScreenHeight(40));
        m_RectInvenMyItemBtn = new Rect(GlobalData.CalScreenWidth(455), GlobalData.CalScreenHeight(422), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(40));

        // The inventory count label sits at x 705 on the paging row, to the right of the sell
        // button.
        m_RectInvenInventoryCnt = new Rect(GlobalData.CalScreenWidth(705), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(35));
        // The side arrows use the shop arrow positions plus 370 (55 to 425 and 360 to 730), at the
        // same y.
        m_RectInvenLeftArrow = new Rect(GlobalData.CalScreenWidth(425), GlobalData.CalScreenHeight(150), GlobalData.CalScreenWidth(26), GlobalData.CalScreenHeight(47));
        m_RectInvenRightArrow = new Rect(GlobalData.CalScreenWidth(730), GlobalData.CalScreenHeight(150), GlobalData.CalScreenWidth(26), GlobalData.CalScreenHeight(47));

        // The scroll rects are the shop's plus 370 on x (75 to 445 and 86 to 456). The view rect
        // keeps the same origin-based size.
        m_RectInvenScroll = new Rect(GlobalData.CalScreenWidth(445), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
        m_RectInvenInfoScroll = new Rect(GlobalData.CalScreenWidth(456), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(290), GlobalData.CalScreenHeight(170));
        m_RectInvenInfoScrollView = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(280), GlobalData.CalScreenHeight(160));

        //////////////////////////////////////////////////////////////////////////
        // 수령 팝업창
        //////////////////////////////////////////////////////////////////////////
        m_TexPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        // The popup inner box is a component registered in m_RectManager, while the outer popup is
        // a plain sprite field.
        m_TexPopupInner = new VALRERENComponent("m_TexPopupInner", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "window_inbox", string.Empty);

        m_TexSellOptionPopupTitle = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Item sell", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        // The radio button on and off states use two marble sprites: 02 is on and 01 is off.
        m_TexRadioBoxOn = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_marble_02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexRadioBoxOff = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_marble_01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        // The popup area covers the full 800 by 480 layout but starts at y -480, one full height
        // above the top. The check, line-up and my-item popup areas below use the same rect.
        m_RectSellOptionPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_RectSellOptionPopup = new Rect(GlobalData.CalScreenWidth(223), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
        m_RectSellOptionPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(110), GlobalData.CalScreenWidth(112), GlobalData.CalScreenHeight(27));
        // OK and cancel buttons sit at x 402 and 488, row y 325, size 66 by 33. The line-up and
        // check popups use the same values.
        m_RectSellOptionPopupOkBtn = new Rect(GlobalData.CalScreenWidth(402), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
        m_RectSellOptionPopupNoBtn = new Rect(GlobalData.CalScreenWidth(488), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
        // Option labels sit on two rows (y 160 and 202) and two columns (x 342 and 457).
        m_RectSellOptionPopupText6 = new Rect(GlobalData.CalScreenWidth(342), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(25));
        m_RectSellOptionPopupText12 = new Rect(GlobalData.CalScreenWidth(457), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(25));
        m_RectSellOptionPopupText18 = new Rect(GlobalData.CalScreenWidth(342), GlobalData.CalScreenHeight(202), GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(25));
        m_RectSellOptionPopupText24 = new Rect(GlobalData.CalScreenWidth(457), GlobalData.CalScreenHeight(202), GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(25));
        // Radio boxes pair with labels by position, not by name number. Box 12 sits on the label 6
        // row (left column), box 24 with label 12 (right), box 36 with label 18, and box 48 with
        // label 24.
        m_RectSellOptionPopupRadioBox12 = new Rect(GlobalData.CalScreenWidth(403), GlobalData.CalScreenHeight(156), GlobalData.CalScreenWidth(36), GlobalData.CalScreenHeight(36));
        m_RectSellOptionPopupRadioBox24 = new Rect(GlobalData.CalScreenWidth(514), GlobalData.CalScreenHeight(156), GlobalData.CalScreenWidth(36), GlobalData.CalScreenHeight(36));
        m_RectSellOptionPopupRadioBox36 = new Rect(GlobalData.CalScreenWidth(403), GlobalData.CalScreenHeight(202), GlobalData.CalScreenWidth(36), GlobalData.CalScreenHeight(36));
        m_RectSellOptionPopupRadioBox48 = new Rect(GlobalData.CalScreenWidth(514), GlobalData.CalScreenHeight(202), GlobalData.CalScreenWidth(36), GlobalData.CalScreenHeight(36));
        // Item preview fields on the left of the popup: a 64 by 64 icon at y 164, then name, level
        // and class stacked at y 230, 255 and 275.
        m_RectSellOptionPopupItemIcon = new Rect(GlobalData.CalScreenWidth(261), GlobalData.CalScreenHeight(164), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectSellOptionPopupItemName = new Rect(GlobalData.CalScreenWidth(246), GlobalData.CalScreenHeight(230), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(25));
        m_RectSellOptionPopupItemLevel = new Rect(GlobalData.CalScreenWidth(246), GlobalData.CalScreenHeight(255), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(25));
        m_RectSellOptionPopupItemClass = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(275), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(25));
        // Each gold and commission caption has a matching value rect at x 419, on rows y 241 and
        // 275.
        m_RectSellOptionPopupSellGoldText = new Rect(GlobalData.CalScreenWidth(346), GlobalData.CalScreenHeight(245), GlobalData.CalScreenWidth(153), GlobalData.CalScreenHeight(53));
        m_RectSellOptionPopupSellGold = new Rect(GlobalData.CalScreenWidth(419), GlobalData.CalScreenHeight(241), GlobalData.CalScreenWidth(129), GlobalData.CalScreenHeight(27));
        m_RectSellOptionPopupCommissionText = new Rect(GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(273), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(53));
        m_RectSellOptionPopupCommission = new Rect(GlobalData.CalScreenWidth(419), GlobalData.CalScreenHeight(275), GlobalData.CalScreenWidth(129), GlobalData.CalScreenHeight(27));

        /////////////////////////////////////////////////
        // 라인업 팝업창
        /////////////////////////////////////////////////
        m_TexLineUpPopupTitle = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_filter_top", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        // Check boxes use the "login_id_check" sprites, with the "_yes" variant as the checked
        // state.
        m_TexCheckBoxOn = VALRERENAtlasManager.Instance.getVALRERENSprite("login_id_check_yes", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexCheckBoxOff = VALRERENAtlasManager.Instance.getVALRERENSprite("login_id_check", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        // The line-up popup body uses the same position and size as the sell option popup (223,
        // 102, 355 by 277), while its title is 94 by 33 instead of 112 by 27.
        m_RectLineUpPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_RectLineUpPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(110), GlobalData.CalScreenWidth(94), GlobalData.CalScreenHeight(33));
        m_RectLineUpPopup = new Rect(GlobalData.CalScreenWidth(223), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
        m_RectLineUpPopupOkBtn = new Rect(GlobalData.CalScreenWidth(402), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
        m_RectLineUpPopupNoBtn = new Rect(GlobalData.CalScreenWidth(488), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
        // Sort labels sit in two columns: cost at x 259 and level at x 409, with the high option
        // on the upper row (y 160) and the low option below (y 200).
        m_RectLineUpPopupHighCostText = new Rect(GlobalData.CalScreenWidth(259), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(25));
        m_RectLineUpPopupLowCostText = new Rect(GlobalData.CalScreenWidth(259), GlobalData.CalScreenHeight(200), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(25));
        m_RectLineUpPopupHighLevelText = new Rect(GlobalData.CalScreenWidth(409), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(25));
        m_RectLineUpPopupLowLevelText = new Rect(GlobalData.CalScreenWidth(409), GlobalData.CalScreenHeight(200), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(25));
        m_RectLineUpPopupElderUsableText = new Rect(GlobalData.CalScreenWidth(310), GlobalData.CalScreenHeight(242), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(25));
        m_RectLineUpPopupBrotherUsableText = new Rect(GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(282), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(25));
        // Each check box sits about 100 units right of its label's x, slightly above the label's
        // y: 358 for the cost column and 508 for the level column.
        m_RectLineUpPopupHighCost = new Rect(GlobalData.CalScreenWidth(358), GlobalData.CalScreenHeight(155), GlobalData.CalScreenWidth(36), GlobalData.CalScreenHeight(36));
        m_RectLineUpPopupLowCost = new Rect(GlobalData.CalScreenWidth(358), GlobalData.CalScreenHeight(197), GlobalData.CalScreenWidth(36), GlobalData.CalScreenHeight(36));
        m_RectLineUpPopupHighLevel = new Rect(GlobalData.CalScreenWidth(508), GlobalData.CalScreenHeight(155), GlobalData.CalScreenWidth(36), GlobalData.CalScreenHeight(36));
        m_RectLineUpPopupLowLevel = new Rect(GlobalData.CalScreenWidth(508), GlobalData.CalScreenHeight(197), GlobalData.CalScreenWidth(36), GlobalData.CalScreenHeight(36));
        // The two usable-filter boxes are 35 by 43, taller than the 36 by 36 sort boxes, and are
        // stacked at x 474 on rows y 230 and 272.
        m_RectLineUpPopupElderUsable = new Rect(GlobalData.CalScreenWidth(474), GlobalData.CalScreenHeight(230), GlobalData.CalScreenWidth(35), GlobalData.CalScreenHeight(43));
        m_RectLineUpPopupBrotherUsable = new Rect(GlobalData.CalScreenWidth(474), GlobalData.CalScreenHeight(272), GlobalData.CalScreenWidth(35), GlobalData.CalScreenHeight(43));

        /////////////////////////////////////////////////
        // 내 아이템 보기 팝업창
        /////////////////////////////////////////////////
        m_TexMyItemPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        m_TexMyItemPopupInBox1 = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
        // Both inner-box rects are registered by name with zero position and size. This method
        // sets no other value for them.
        m_rtTexMyItemPopupInBox1 = m_RectManager.RegisterRect("m_rtTexMyItemPopupInBox1", 0f, 0f, 0f, 0f);
        m_rtTexMyItemPopupInBox2 = m_RectManager.RegisterRect("m_rtTexMyItemPopupInBox2", 0f, 0f, 0f, 0f);
        m_RectMyItemPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        // The my-item popup is taller than the others (405 high, starting at y 38). Its scroll
        // area starts 21 units below the inner frame's top.
        m_RectMyItemPopup = new Rect(GlobalData.CalScreenWidth(235), GlobalData.CalScreenHeight(38), GlobalData.CalScreenWidth(330), GlobalData.CalScreenHeight(405));
        m_RectMyItemPopupInnerFrame = new Rect(GlobalData.CalScreenWidth(253), GlobalData.CalScreenHeight(70), GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(325));
        m_RectMyItemPopupTitle = new Rect(GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(45), GlobalData.CalScreenWidth(112), GlobalData.CalScreenHeight(27));
        m_RectMyItemPopupScroll = new Rect(GlobalData.CalScreenWidth(260), GlobalData.CalScreenHeight(91), GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(301));
        // The sell-cancel button (x 370, width 90) and the close button (x 470, width 70) share
        // the bottom row at y 399.
        m_RectMyItemPopupSellCancelBtn = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(399), GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(35));
        m_RectMyItemPopupCloseBtn = new Rect(GlobalData.CalScreenWidth(470), GlobalData.CalScreenHeight(399), GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(35));

        /////////////////////////////////////////////////
        // 아이템 사용,판매 창
        /////////////////////////////////////////////////
        SetItemInfoPopup();

        /////////////////////////////////////////////////
        // 예/아니오 확인창
        /////////////////////////////////////////////////
        m_RectCheckPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        // The check popup starts at x 222 rather than 223, and its title spans the popup's full
        // 355 width.
        m_RectCheckPopup = new Rect(GlobalData.CalScreenWidth(222), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
        // The inner rect is registered by name with zero values in this class's rect manager.
        m_RectCheckPopupInner = m_RectManager.RegisterRect("m_RectCheckPopupInner", 0f, 0f, 0f, 0f);
        m_RectCheckPopupTitle = new Rect(GlobalData.CalScreenWidth(222), GlobalData.CalScreenHeight(110), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(25));
        // The description rect starts at y 93, above the popup's own top at y 102, and runs 250
        // units down.
        m_RectCheckPopupDes = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(93), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(250));
        m_RectCheckPopupOkBtn = new Rect(GlobalData.CalScreenWidth(402), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
        m_RectCheckPopupNoBtn = new Rect(GlobalData.CalScreenWidth(488), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));

////////////////////////////////////////////////////////////////////////////
		// 일반 팝업창
		/////////////////////////////////////////////////////////////////
		_NormalPopUp_img_background = new VALRERENComponent("UIShop", "_NormalPopUp_img_background", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "window", string.Empty);
		// These components use the overload that also takes the owner name "UIShop". Image parts
		// use the shop atlas, while the title and expression text use the none atlas with a GUI
		// style.
		_NormalPopUp_img_backgroundInner = new VALRERENComponent("UIShop", "_NormalPopUp_img_backgroundInner", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "window_inbox", string.Empty);
		_NormalPopUp_txt_title = new VALRERENComponent("UIShop", "_NormalPopUp_txt_title", m_RectManager, eGUIStyle.TEXT_WHITE_CM, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
		_NormalPopUp_txt_expression = new VALRERENComponent("UIShop", "_NormalPopUp_txt_expression", m_RectManager, eGUIStyle.TEXT_WHITE_ML_TRUE_CLIP, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
		// Both popup buttons share the same "button_S" base and effect sprites and differ only by
		// their registered names.
		_NormalPopUp_btn0 = new VALRERENComponent("UIShop", "_NormalPopUp_btn0", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "button_S", "button_S_effect");
		_NormalPopUp_btn1 = new VALRERENComponent("UIShop", "_NormalPopUp_btn1", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "button_S", "button_S_effect");


		//가디언상점
		m_TexLeftSelect_STAR = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_star_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
		// The star tab component uses "store_button_star_effect" as its effect sprite, the same
		// sprite loaded into m_TexLeftSelect_STAR just above.
		_Shop_btn_StarTap = new VALRERENComponent("_Shop_btn_StarTap", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_star", "store_button_star_effect");

		// The star label and count are text-only components with different GUI styles. The star
		// frame image is a separate shop-atlas component.
		m_pCmpStarText = new VALRERENComponent("m_pCmpStarText", m_RectManager, eGUIStyle.Text1_Yellow, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
		m_pCmpStarCountText = new VALRERENComponent("m_pCmpStarCountText", m_RectManager, eGUIStyle.Text34, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
		m_pCmpStarImg = new VALRERENComponent("m_pCmpStarImg", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "Frame_store_star", string.Empty);

		//로또상점
		m_TexTopSelectTab1_LOTTO = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_lotto_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
		// The lotto tab has one highlight sprite and one style, and the style's effect name
		// matches that sprite.
		_TexTopTab1_LOTTO = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop, "store_button_lotto", "store_button_lotto_effect");

		// Two item slot text helpers are created with different group names: "InvenTory" for the
		// shop's inventory slots and "UIOtherHome" for the individual-shop popup.
		m_pShopInvenSlotItem = new ItemSlotTextUI("InvenTory");
		m_pShopIndividualPopUpSlotTextUI = new ItemSlotTextUI("UIOtherHome");
	}
	
}// Class:UIShop
