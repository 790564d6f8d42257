/*
 * Fills the fields of UIBrotherStatus with the pieces its screen draws: VALRERENComponent widgets
 * bound to m_RectManager, sprites fetched by name from the eFNAN_BrotherStatus atlas through
 * VALRERENAtlasManager.Instance, VALRERENStyle button looks, and fixed Rect layouts. Every literal
 * coordinate goes through GlobalData.CalScreenWidth or CalScreenHeight, and the literals span
 * about 0–800 across and 0–480 down. Named rects are registered either on the instance's
 * m_RectManager or on the shared UIManager.CommonUIRectManager, many with all-zero geometry, so
 * this method fixes only their names and groups. Fields are set in one straight pass; where a
 * field is written twice, the later value is the one kept. The tab state in m_eUILeftTab is read
 * near the end, so it must already hold its value when initUI runs.
 */
using UnityEngine;

public partial class UIBrotherStatus
{
    /// <summary>
    /// Builds all widgets, sprites, styles and rects in one call; it writes into existing arrays
    /// (m_RectEquipPos, m_RectEquipItemEnhanceGrade, m_RectPopupStatArt2/3/4,
    /// m_RectPopupStatText2/3, m_RectPopupElderStatText4, m_TexClockAni excepted), so those arrays
    /// must already be allocated with enough slots, otherwise the indexed writes throw.
    /// </summary>
    public void initUI()
    {
        // Type-0 use-item popup: a background component built from the "window" sprite with no
        // effect sprite; its inner area is a separately registered, zero-sized named rect.
        _UseItemPopUp_type0_img_background = new VALRERENComponent("_UseItemPopUp_type0_img_background", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "window", null);
        _UseItemPopUp_type0_img_backgroundInner = m_RectManager.RegisterRect(
                                    "_UseItemPopUp_type0_img_backgroundInner",
                                    0, 0, 0, 0);

        // Text components use the style-taking constructor with the eFNAN_None atlas and empty
        // sprite names, so they get their look from the eGUIStyle value alone.
        _UseItemPopUp_type0_txt_title = new VALRERENComponent("_UseItemPopUp_type0_txt_title", m_RectManager, eGUIStyle.Text20, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
        _UseItemPopUp_type0_txt_expression = new VALRERENComponent("_UseItemPopUp_type0_txt_expression", m_RectManager, eGUIStyle.TEXT_WHITE_ML_TRUE_CLIP, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
        // The two numbered inputs and the wide input all share the TextField2 style; the *_static
        // pair below uses Text20 and sits beside them as plain labels.
        _UseItemPopUp_type0_txt_input0 = new VALRERENComponent("_UseItemPopUp_type0_txt_input0", m_RectManager, eGUIStyle.TextField2, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
        _UseItemPopUp_type0_txt_input1 = new VALRERENComponent("_UseItemPopUp_type0_txt_input1", m_RectManager, eGUIStyle.TextField2, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
        _UseItemPopUp_type0_txt_input0_static = new VALRERENComponent("_UseItemPopUp_type0_txt_input0_static", m_RectManager, eGUIStyle.Text20, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
        _UseItemPopUp_type0_txt_input1_static = new VALRERENComponent("_UseItemPopUp_type0_txt_input1_static", m_RectManager, eGUIStyle.Text20, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);

        // Both type-0 buttons share the same normal/effect sprite pair, so they look identical and
        // are told apart only by their registered names.
        _UseItemPopUp_type0_btn0 = new VALRERENComponent("_UseItemPopUp_type0_btn0", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect");
        _UseItemPopUp_type0_btn1 = new VALRERENComponent("_UseItemPopUp_type0_btn1", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect");

        _UseItemPopUp_type0_txt_input_Wide = new VALRERENComponent("_UseItemPopUp_type0_txt_input_Wide", m_RectManager, eGUIStyle.TextField2, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);

        // The three strings back the input components above; resetting them to empty means each
        // call to initUI starts the popup with blank fields.
        szUseItemPopUp_type0_txt_input0 = string.Empty;
        szUseItemPopUp_type0_txt_input1 = string.Empty;
        szUseItemPopUp_type0_txt_input_Wide = string.Empty;

        // Type-1 popup mirrors type 0 but uses the "window_inbox" sprite and has no input fields,
        // only a title, a text body and two buttons.
        _UseItemPopUp_type1_img_background = new VALRERENComponent("_UseItemPopUp_type1_img_background", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "window_inbox", null);
        _UseItemPopUp_type1_img_backgroundInner = m_RectManager.RegisterRect(
                                    "_UseItemPopUp_type1_img_backgroundInner",
                                    0, 0, 0, 0);

        _UseItemPopUp_type1_txt_title = new VALRERENComponent("_UseItemPopUp_type1_txt_title", m_RectManager, eGUIStyle.Text20, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
        _UseItemPopUp_type1_txt_expression = new VALRERENComponent("_UseItemPopUp_type1_txt_expression", m_RectManager, eGUIStyle.TEXT_WHITE_ML_TRUE_CLIP, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);

        _UseItemPopUp_type1_btn0 = new VALRERENComponent("_UseItemPopUp_type1_btn0", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect");
        _UseItemPopUp_type1_btn1 = new VALRERENComponent("_UseItemPopUp_type1_btn1", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect");

        // This style is given three sprite names plus a null, unlike the two-name styles used for
        // the shop tabs further down.
        m_styMenu1 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "longbutton_ing", "longbutton_select", null);

        // top 탭 버튼
        m_UIAchievement = null;

        // 상태창
        m_bShowAchievementPopUp = false;
        // Status-panel sprites; "selectcursor" is fetched again into m_TexItemInfoCursor further
        // down, so both fields hold the same named sprite.
        m_TexStatFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("info_2", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexStatFrameDown = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inner", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexItemSlotCursor = VALRERENAtlasManager.Instance.getVALRERENSprite("selectcursor", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // 왼쪽 상단 탭
        m_TexLeftSelectTab1 = VALRERENAtlasManager.Instance.getVALRERENSprite("info_button_elder_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        // The left-tab highlight sprites reuse the *_effect names that the tab button components
        // below take as their effect sprite.
        m_TexLeftSelectTab2 = VALRERENAtlasManager.Instance.getVALRERENSprite("info_button_brother_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexElderImg = VALRERENAtlasManager.Instance.getVALRERENSprite("User_01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // 사각 영역 셋팅

        // 상태창
        m_RectStatFrame = new Rect(GlobalData.CalScreenWidth(43), GlobalData.CalScreenHeight(67), GlobalData.CalScreenWidth(144), GlobalData.CalScreenHeight(408));
        // Art and text rects share y 310 and size 140×170; only x differs (53 vs 128), so the text
        // column starts 75 units to the right of the art column.
        m_RectStatArt = new Rect(GlobalData.CalScreenWidth(53), GlobalData.CalScreenHeight(310), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(170));
        m_RectStatText = new Rect(GlobalData.CalScreenWidth(128), GlobalData.CalScreenHeight(310), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(170));

        // 외부 입력 좌측 탭
        _BrotherStatus_btn_LeftTap0 = new VALRERENComponent(
                            "_BrotherStatus_btn_LeftTap0",
                            m_RectManager,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,
                            "info_button_elder",
                            "info_button_elder_effect");
        _BrotherStatus_btn_LeftTap1 = new VALRERENComponent(
                            "_BrotherStatus_btn_LeftTap1",
                            m_RectManager,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,
                            "info_button_brother",
                            "info_button_brother_effect");
        // 장비 슬롯

        m_RectEquipPos[2] = new Rect(GlobalData.CalScreenWidth(43), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
        // Equipment slots form a 2-wide, 3-tall grid of 68×68 cells inside the status frame (x
        // 43–187): columns at x 43 and 120 (77 apart, leaving a 9-unit gap), rows at y 69, 145 and
        // 222. Only indices 1, 2, 4, 5, 10 and 11 are filled, so m_RectEquipPos needs at least 12
        // slots and the other indices keep whatever they held.
        m_RectEquipPos[10] = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));

        m_RectEquipPos[1] = new Rect(GlobalData.CalScreenWidth(43), GlobalData.CalScreenHeight(145), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
        m_RectEquipPos[4] = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(145), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));

        m_RectEquipPos[11] = new Rect(GlobalData.CalScreenWidth(43), GlobalData.CalScreenHeight(222), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
        m_RectEquipPos[5] = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(222), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
        // 강화레벨
        m_RectEquipItemEnhanceGrade[2] = new Rect(GlobalData.CalScreenWidth(43), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));
        // Enhance-grade rects sit on the same six slot indices as m_RectEquipPos, each 3 units
        // lower and 5 units narrower; for slot 2, the cell at (43,69,68,68) becomes (43,72,63,68).
        m_RectEquipItemEnhanceGrade[10] = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));

        m_RectEquipItemEnhanceGrade[1] = new Rect(GlobalData.CalScreenWidth(43), GlobalData.CalScreenHeight(148), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));
        m_RectEquipItemEnhanceGrade[4] = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(148), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));

        m_RectEquipItemEnhanceGrade[11] = new Rect(GlobalData.CalScreenWidth(43), GlobalData.CalScreenHeight(225), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));
        m_RectEquipItemEnhanceGrade[5] = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(225), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));

        // Button rect near the bottom of the status frame: frame spans y 67–475 and this rect
        // spans y 437–469.
        m_RectShowPopupBtn = new Rect(GlobalData.CalScreenWidth(108), GlobalData.CalScreenHeight(437), GlobalData.CalScreenWidth(73), GlobalData.CalScreenHeight(32));

        // 동생 리스트
        m_RectElder = new Rect(GlobalData.CalScreenWidth(185), GlobalData.CalScreenHeight(90), GlobalData.CalScreenWidth(239), GlobalData.CalScreenHeight(336));

        // Button rect 120×40 placed under the list area (list ends at y 426, button starts at y
        // 430).
        m_RectChangeBtn = new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(430), GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(40));

        //  인벤토리
        m_TexInvenFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        // Inventory frame sprites; "window" and "window_inbox" are the same names used for the
        // type-0 and type-1 popup backgrounds.
        m_TexInvenInfoFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        // The four top-tab highlight sprites are the *_effect halves of the m_styShopTopTab1–4
        // styles built below.
        m_TexTopSelectTab1 = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_mugi_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexTopSelectTab2 = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_defence_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexTopSelectTab3 = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_accessory_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexTopSelectTab4 = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_consume_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexEmptySlot = VALRERENAtlasManager.Instance.getVALRERENSprite("store_box", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // Loads the same "selectcursor" sprite already held by m_TexItemSlotCursor.
        m_TexItemInfoCursor = VALRERENAtlasManager.Instance.getVALRERENSprite("selectcursor", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexNew = VALRERENAtlasManager.Instance.getVALRERENSprite("main_button_new_s", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexLeftArrow = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_l", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexRightArrow = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_r", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        // Three styles built with the atlas only and null for every sprite name.
        m_GuiStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, null, null, null);
        m_GUIStyle3 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, null, null, null);
        m_GUIStyle4 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, null, null, null);

        // 인벤토리
        m_RectInvenFrame = new Rect(GlobalData.CalScreenWidth(420), GlobalData.CalScreenHeight(70), GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(405));
        m_RectInvenInfoFrame = new Rect(GlobalData.CalScreenWidth(443), GlobalData.CalScreenHeight(248), GlobalData.CalScreenWidth(294), GlobalData.CalScreenHeight(167));

        //UI영역 어레이 칸.
        m_CRectElder = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectElder", 0, 0, 0, 0);

        // Five top-tab rects are registered here, while only four m_styShopTopTab styles follow;
        // m_AngelDevilTab is built separately below.
        m_CRectInvenTopTab1 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTab1", 0, 0, 0, 0);
        m_CRectInvenTopTab2 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTab2", 0, 0, 0, 0);
        m_CRectInvenTopTab3 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTab3", 0, 0, 0, 0);
        m_CRectInvenTopTab4 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTab4", 0, 0, 0, 0);
        m_CRectInvenTopTab5 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTab5", 0, 0, 0, 0);

        // Each shop tab style pairs a normal sprite with its *_effect sprite in the same atlas.
        m_styShopTopTab1 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "store_button_mugi", "store_button_mugi_effect");
        m_styShopTopTab2 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "store_button_defence", "store_button_defence_effect");
        m_styShopTopTab3 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "store_button_accessory", "store_button_accessory_effect");
        m_styShopTopTab4 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "store_button_consume", "store_button_consume_effect");

        // "New" badge rects for the five top tabs, 40×37 each at y 57, with x at 440, 518, 598,
        // 675 and 755 (steps of 78, 80, 77 and 80), so the last badge ends at x 795.
        m_CRectInvenTopTabNew1 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTabNew1", GlobalData.CalScreenWidth(440), GlobalData.CalScreenHeight(57), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));
        m_CRectInvenTopTabNew2 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTabNew2", GlobalData.CalScreenWidth(518), GlobalData.CalScreenHeight(57), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));
        m_CRectInvenTopTabNew3 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTabNew3", GlobalData.CalScreenWidth(598), GlobalData.CalScreenHeight(57), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));
        m_CRectInvenTopTabNew4 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTabNew4", GlobalData.CalScreenWidth(675), GlobalData.CalScreenHeight(57), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));
        m_CRectInvenTopTabNew5 = UIManager.CommonUIRectManager.RegisterRect("InvenTory", "m_CRectInvenTopTabNew5", GlobalData.CalScreenWidth(755), GlobalData.CalScreenHeight(57), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));

        // 하단 영역
        m_RectStatFrameDown = UIManager.CommonUIRectManager.RegisterRect("m_RectStatFrameDown", 0, 0, 0, 0);

        // Style with the angel/devil sprite pair, kept apart from the four m_styShopTopTab styles.
        m_AngelDevilTab = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "store_button_angeldevil", "store_button_angeldevil_effect");

        // Item-detail rects carry only sizes and small x offsets (Class at 40, Stat2 at 160) with
        // y 0.
        m_RectInvenItemName = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemLevel = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemClass = new Rect(GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemStat1 = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(260), GlobalData.CalScreenHeight(50));
        m_RectInvenItemStat2 = new Rect(GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));

        // Three 78×40 inventory buttons on one row at y 422, with x 440, 530 and 620 (90 apart,
        // leaving a 12-unit gap).
        m_RectInvenBtn1 = new Rect(GlobalData.CalScreenWidth(440), GlobalData.CalScreenHeight(422), GlobalData.CalScreenWidth(78), GlobalData.CalScreenHeight(40));
        m_RectInvenBtn2 = new Rect(GlobalData.CalScreenWidth(530), GlobalData.CalScreenHeight(422), GlobalData.CalScreenWidth(78), GlobalData.CalScreenHeight(40));
        m_RectInvenBtn3 = new Rect(GlobalData.CalScreenWidth(620), GlobalData.CalScreenHeight(422), GlobalData.CalScreenWidth(78), GlobalData.CalScreenHeight(40));

        // Count rect at x 705–775, just right of the third button, which ends at x 698.
        m_RectInvenInventoryCnt = new Rect(GlobalData.CalScreenWidth(705), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(35));

        // Left and right arrows are 26×47 at y 150; the right one spans x 730–756, inside the
        // inventory frame's right edge at 760.
        m_RectInvenLeftArrow = new Rect(GlobalData.CalScreenWidth(425), GlobalData.CalScreenHeight(150), GlobalData.CalScreenWidth(26), GlobalData.CalScreenHeight(47));
        m_RectInvenRightArrow = new Rect(GlobalData.CalScreenWidth(730), GlobalData.CalScreenHeight(150), GlobalData.CalScreenWidth(26), GlobalData.CalScreenHeight(47));

        // Item list viewport spans y 127–236, ending above the info frame, which starts at y 248.
        m_RectInvenScroll = new Rect(GlobalData.CalScreenWidth(445), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
        // The info scroll viewport is 290×170 and its content rect below is 280×160 at origin
        // (0,0).
        m_RectInvenInfoScroll = new Rect(GlobalData.CalScreenWidth(456), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(290), GlobalData.CalScreenHeight(170));
        m_RectInvenInfoScrollView = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(280), GlobalData.CalScreenHeight(160));
        //<a! 팝업 영역
        m_TexPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // Notice frames: a shared frame, a combined angel/devil frame and one frame for each side
        // alone.
        m_TexPopup1 = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_State_Notice_01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexPopup2 = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_State_Notice_angel_devil", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexPopup2_Angel = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_State_Notice_angel", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexPopup2_Devil = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_State_Notice_devil", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // The same two bar sprites are fetched again below into m_imgGreenBar (bar201) and
        // m_imgRedBar (bar202).
        m_TexBar1 = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_schedule_bar201", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexBar2 = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_schedule_bar202", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);


        // Popup area starts at reference y -480 with height 480, so before scaling it covers y
        // -480 to 0, the band just above the top edge.
        m_RectPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        // Main popup spans x 240–570 and y 20–472; the OK button rect below (x 463–539, y 422–460)
        // lies inside it.
        m_RectPopup = new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(20), GlobalData.CalScreenWidth(330), GlobalData.CalScreenHeight(452));
        m_RectCharImg = new Rect(GlobalData.CalScreenWidth(279), GlobalData.CalScreenHeight(75), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(86));

        m_RectPopupOkBtn = new Rect(GlobalData.CalScreenWidth(463), GlobalData.CalScreenHeight(422), GlobalData.CalScreenWidth(76), GlobalData.CalScreenHeight(38));

        // 별명, 인격, 레벨
        m_RectAchievement = new Rect(GlobalData.CalScreenWidth(380), GlobalData.CalScreenHeight(75), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectPopupStatArt1 = new Rect(GlobalData.CalScreenWidth(380), GlobalData.CalScreenHeight(100), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(25));
        // Hp and Exp share the same origin (413,100) and width; they differ only in height, 45
        // versus 35.
        m_RectPopupStatHp = new Rect(GlobalData.CalScreenWidth(413), GlobalData.CalScreenHeight(100), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(45));
        m_RectPopupStatExp = new Rect(GlobalData.CalScreenWidth(413), GlobalData.CalScreenHeight(100), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(35));
        m_RectPopupStatGuild = new Rect(GlobalData.CalScreenWidth(380), GlobalData.CalScreenHeight(150), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(25));

        // 현재 상태
        m_RectPopupStatArt2[0] = new Rect(GlobalData.CalScreenWidth(280), GlobalData.CalScreenHeight(205), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        m_RectPopupStatArt2[1] = new Rect(GlobalData.CalScreenWidth(410), GlobalData.CalScreenHeight(205), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        m_RectPopupStatText2[0] = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(205), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        m_RectPopupStatText2[1] = new Rect(GlobalData.CalScreenWidth(468), GlobalData.CalScreenHeight(205), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        // Text entries 2 and 3 repeat the coordinates of entries 0 and 1, so text drawn with index
        // 2 lands on index 0's spot and index 3 on index 1's.
        m_RectPopupStatText2[2] = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(205), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        m_RectPopupStatText2[3] = new Rect(GlobalData.CalScreenWidth(468), GlobalData.CalScreenHeight(205), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));

        // Second stat row, the same column layout moved down 65 units from y 205 to y 270.
        m_RectPopupStatArt3[0] = new Rect(GlobalData.CalScreenWidth(280), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        m_RectPopupStatArt3[1] = new Rect(GlobalData.CalScreenWidth(410), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        m_RectPopupStatText3[0] = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        m_RectPopupStatText3[1] = new Rect(GlobalData.CalScreenWidth(468), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        m_RectPopupStatText3[2] = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        m_RectPopupStatText3[3] = new Rect(GlobalData.CalScreenWidth(468), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));
        // Index 4 repeats index 0's coordinates, so m_RectPopupStatText3 must have at least 5
        // slots.
        m_RectPopupStatText3[4] = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(375));

        // Stat rects are registered on m_RectManager under the "BrotherStat" group with zero
        // geometry.
        m_CRectPopupStat_Happy = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStat_Happy", 0, 0, 0, 0);
        m_CRectPopupStat_Annoy = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStat_Annoy", 0, 0, 0, 0);

        // Registered under the name "m_CRectPopupStat_ApkPwr", not the field's spelling; any
        // lookup by name has to use that string.
        m_CRectPopupStat_AtkPwr = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStat_ApkPwr", 0, 0, 0, 0);

        m_CRectPopupStat_Angel = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStat_Angel", 0, 0, 0, 0);
        m_CRectPopupStat_Devil = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStat_Devil", 0, 0, 0, 0);

        // One rect each for the combined angel/devil stat, beside the separate angel and devil
        // rects.
        m_CRectPopupStat_FullAngelDevil = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStat_FullAngelDevil", 0, 0, 0, 0);

        // Text rects follow the same names as the stat rects above with "Text" inserted, one per
        // stat.
        m_CRectPopupStatText_Happy = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStatText_Happy", 0, 0, 0, 0);
        m_CRectPopupStatText_Annoy = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStatText_Annoy", 0, 0, 0, 0);

        m_CRectPopupStatText_ApkPwr = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStatText_ApkPwr", 0, 0, 0, 0);

        m_CRectPopupStatText_Angel = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStatText_Angel", 0, 0, 0, 0);
        m_CRectPopupStatText_Devil = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStatText_Devil", 0, 0, 0, 0);

        m_CRectPopupStatText_FullAngelDevil = m_RectManager.RegisterRect("BrotherStat", "m_CRectPopupStatText_FullAngelDevil", 0, 0, 0, 0);

        // Named registered rect for the pray popup, separate from the fixed m_RectPrayPopup
        // defined below.
        m_CRectPrayPopup = m_RectManager.RegisterRect("BrotherStat", "m_CRectPrayPopup", 0, 0, 0, 0);

        // Third row at y 350: art is 45 tall and text 20 tall, starting one unit lower at y 351.
        m_RectPopupStatArt4[0] = new Rect(GlobalData.CalScreenWidth(280), GlobalData.CalScreenHeight(350), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(45));
        m_RectPopupStatArt4[1] = new Rect(GlobalData.CalScreenWidth(410), GlobalData.CalScreenHeight(350), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(45));
        m_RectPopupElderStatText4[0] = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(351), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(20));
        m_RectPopupElderStatText4[1] = new Rect(GlobalData.CalScreenWidth(468), GlobalData.CalScreenHeight(351), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(20));
        // Index 2 repeats index 0's coordinates, so m_RectPopupElderStatText4 needs at least 3
        // slots.
        m_RectPopupElderStatText4[2] = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(351), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(20));

        // 기도 팝업창
        m_RectPrayPopup = new Rect(GlobalData.CalScreenWidth(223), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
        m_RectPrayPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(113), GlobalData.CalScreenWidth(330), GlobalData.CalScreenHeight(25));
        m_RectPrayPopupText = new Rect(GlobalData.CalScreenWidth(234), GlobalData.CalScreenHeight(136), GlobalData.CalScreenWidth(332), GlobalData.CalScreenHeight(191));

        // OK button 1 and the cancel button share the same rect (466,320,86,43), while OK button 2
        // sits 96 units to the left at x 370.
        m_RectPrayPopupOkBtn1 = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectPrayPopupOkBtn2 = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectPrayPopupCancelBtn = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        //아이템 강화
        m_TexEnhanceFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window_small", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexEnhanceFrameInner = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // Four inner rects for the enhance popup and two for its item frame, all registered on
        // m_RectManager with zero geometry and no group.
        m_RectEnhancePopupInner0 = m_RectManager.RegisterRect("m_RectEnhancePopupInner0", 0, 0, 0, 0);
        m_RectEnhancePopupInner1 = m_RectManager.RegisterRect("m_RectEnhancePopupInner1", 0, 0, 0, 0);
        m_RectEnhancePopupInner2 = m_RectManager.RegisterRect("m_RectEnhancePopupInner2", 0, 0, 0, 0);
        m_RectEnhancePopupInner3 = m_RectManager.RegisterRect("m_RectEnhancePopupInner3", 0, 0, 0, 0);

        m_TexEnhanceFrameText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Item upgrade", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);


        m_RectEnhanceItemFrameInner0 = m_RectManager.RegisterRect("m_RectEnhanceItemFrameInner0", 0, 0, 0, 0);
        m_RectEnhanceItemFrameInner1 = m_RectManager.RegisterRect("m_RectEnhanceItemFrameInner1", 0, 0, 0, 0);

        // Reuses the "longbutton_select" sprite that m_styMenu1 also names.
        m_TexCursor = VALRERENAtlasManager.Instance.getVALRERENSprite("longbutton_select", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);


        // Enhance popup spans x 110–445 and y 65–457; the item frame below (x 457–695) sits to its
        // right with a 12-unit gap.
        m_RectEnhancePopup = new Rect(GlobalData.CalScreenWidth(110), GlobalData.CalScreenHeight(65), GlobalData.CalScreenWidth(335), GlobalData.CalScreenHeight(392));
        m_RectEnhanceTitle = new Rect(GlobalData.CalScreenWidth(121), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(113), GlobalData.CalScreenHeight(27));

        // Three 64×64 item slots at y 142 with x 149, 249 and 348 (about 100 apart).
        m_RectEnhanceItem1 = new Rect(GlobalData.CalScreenWidth(149), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectEnhanceItem2 = new Rect(GlobalData.CalScreenWidth(249), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        // Grade rect for slot 2 is shifted 2 units down and 4 units narrower than the slot, the
        // same pattern used for the equipment grade rects.
        m_RectEnhanceItem2Grade = new Rect(GlobalData.CalScreenWidth(249), GlobalData.CalScreenHeight(144), GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(64));
        m_RectEnhanceItem3 = new Rect(GlobalData.CalScreenWidth(348), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));

        // Labels sit 29 units above their slots (y 113 vs 142) and start 10 units further left,
        // 84–87 wide to overhang the 64-wide icon.
        m_RectEnhanceItem1Text = new Rect(GlobalData.CalScreenWidth(139), GlobalData.CalScreenHeight(113), GlobalData.CalScreenWidth(84), GlobalData.CalScreenHeight(25));
        m_RectEnhanceItem2Text = new Rect(GlobalData.CalScreenWidth(239), GlobalData.CalScreenHeight(113), GlobalData.CalScreenWidth(87), GlobalData.CalScreenHeight(25));
        m_RectEnhanceItem3Text = new Rect(GlobalData.CalScreenWidth(338), GlobalData.CalScreenHeight(113), GlobalData.CalScreenWidth(87), GlobalData.CalScreenHeight(25));

        // Gold label and value share a row near y 219–225, label x 230–300 and value x 296–425.
        m_RectEnhanceGoldText = new Rect(GlobalData.CalScreenWidth(230), GlobalData.CalScreenHeight(225), GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(25));
        m_RectEnhanceGold = new Rect(GlobalData.CalScreenWidth(296), GlobalData.CalScreenHeight(219), GlobalData.CalScreenWidth(129), GlobalData.CalScreenHeight(27));

        // Four clause rows, each 25 tall, at y 270, 300, 330 and 360 (30 apart), all starting at x
        // 170.
        m_RectEnhanceInfoClause1 = new Rect(GlobalData.CalScreenWidth(170), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(232), GlobalData.CalScreenHeight(25));
        m_RectEnhanceInfoClause2 = new Rect(GlobalData.CalScreenWidth(170), GlobalData.CalScreenHeight(300), GlobalData.CalScreenWidth(232), GlobalData.CalScreenHeight(25));
        m_RectEnhanceInfoClause3 = new Rect(GlobalData.CalScreenWidth(170), GlobalData.CalScreenHeight(330), GlobalData.CalScreenWidth(232), GlobalData.CalScreenHeight(25));
        m_RectEnhanceInfoClause4 = new Rect(GlobalData.CalScreenWidth(170), GlobalData.CalScreenHeight(360), GlobalData.CalScreenWidth(232), GlobalData.CalScreenHeight(25));

        // Content rects reuse the clause rows' y values but start at differing x (290, 238, 298,
        // 307).
        m_RectEnhanceInfoContent1 = new Rect(GlobalData.CalScreenWidth(290), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(232), GlobalData.CalScreenHeight(25));
        m_RectEnhanceInfoContent2 = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(300), GlobalData.CalScreenWidth(232), GlobalData.CalScreenHeight(25));
        m_RectEnhanceInfoContent3 = new Rect(GlobalData.CalScreenWidth(298), GlobalData.CalScreenHeight(330), GlobalData.CalScreenWidth(232), GlobalData.CalScreenHeight(25));
        m_RectEnhanceInfoContent4 = new Rect(GlobalData.CalScreenWidth(307), GlobalData.CalScreenHeight(360), GlobalData.CalScreenWidth(232), GlobalData.CalScreenHeight(25));

        // Three 86×43 buttons at y 404 with x 135, 236 and 337 (101 apart), ending at y 447 inside
        // the popup's bottom edge of 457.
        m_RectEnhanceBtn1 = new Rect(GlobalData.CalScreenWidth(135), GlobalData.CalScreenHeight(404), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectEnhanceBtn2 = new Rect(GlobalData.CalScreenWidth(236), GlobalData.CalScreenHeight(404), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectEnhanceBtn3 = new Rect(GlobalData.CalScreenWidth(337), GlobalData.CalScreenHeight(404), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

        // Item-detail rects for the enhance view, again only sizes and small x offsets at y 0,
        // like the inventory detail rects.
        m_RectEnhanceItemName = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectEnhanceItemLevel = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectEnhanceItemStat1 = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(190), GlobalData.CalScreenHeight(50));
        m_RectEnhanceItemStat2 = new Rect(GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(170), GlobalData.CalScreenHeight(50));


        // The content rect (180×160) is 55 units taller than this 202×105 viewport.
        m_RectEnhanceInfoScroll = new Rect(GlobalData.CalScreenWidth(478), GlobalData.CalScreenHeight(311), GlobalData.CalScreenWidth(202), GlobalData.CalScreenHeight(105));
        m_RectEnhanceInfoScrollView = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(180), GlobalData.CalScreenHeight(160));

        // Item frame spans x 457–695 and y 65–457, the same height as the enhance popup; its
        // scroll viewport is at x 477–679.
        m_RectEnhanceItemFrame = new Rect(GlobalData.CalScreenWidth(457), GlobalData.CalScreenHeight(65), GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(392));
        m_RectEnhanceItemFrameText = new Rect(GlobalData.CalScreenWidth(462), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(80), GlobalData.CalScreenHeight(25));
        m_RectEnhanceItemScroll = new Rect(GlobalData.CalScreenWidth(477), GlobalData.CalScreenHeight(114), GlobalData.CalScreenWidth(202), GlobalData.CalScreenHeight(176));

        // Second write to m_TexPopup; this "window_small" sprite is the value kept after initUI.
        m_TexPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("window_small", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        //> 강화 2nd 팝업
        m_TexEnhance2Text = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Big_Item upgrade", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        // Allocates a fresh 8-entry array on each call and fills frames StopWatch_01–08 into
        // indices 0–7.
        m_TexAlpha = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Bg_alpha_2", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexClockAni = new VALRERENSprite[8];
        m_TexClockAni[0] = VALRERENAtlasManager.Instance.getVALRERENSprite("StopWatch_01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexClockAni[1] = VALRERENAtlasManager.Instance.getVALRERENSprite("StopWatch_02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexClockAni[2] = VALRERENAtlasManager.Instance.getVALRERENSprite("StopWatch_03", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexClockAni[3] = VALRERENAtlasManager.Instance.getVALRERENSprite("StopWatch_04", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexClockAni[4] = VALRERENAtlasManager.Instance.getVALRERENSprite("StopWatch_05", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexClockAni[5] = VALRERENAtlasManager.Instance.getVALRERENSprite("StopWatch_06", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexClockAni[6] = VALRERENAtlasManager.Instance.getVALRERENSprite("StopWatch_07", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_TexClockAni[7] = VALRERENAtlasManager.Instance.getVALRERENSprite("StopWatch_08", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // This area starts at reference y -480 and is 1500 tall, so before scaling it covers y
        // -480 to 1020, far more than the 480-tall layout.
        m_RectEnhancePopup2Area = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(1500));
        // Second enhance popup uses nearly the pray popup's rect, one unit further left (x 222 vs
        // 223).
        m_RectEnhancePopup2 = new Rect(GlobalData.CalScreenWidth(222), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
        m_RectEnhancePopup2Title = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(110), GlobalData.CalScreenWidth(111), GlobalData.CalScreenHeight(31));

        // Button 1 at x 478, button 2 at x 370 and button 3 at x 466, all 86×43 at y 320; buttons
        // 1 and 3 overlap across x 478–552.
        m_RectEnhancePopup2Btn1 = new Rect(GlobalData.CalScreenWidth(478), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectEnhancePopup2Btn2 = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectEnhancePopup2Btn3 = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

        // Clock animation rect 64×64 at (292,196); the in-progress text rect starts 25 units right
        // of it and overlaps it.
        m_RectEnhancePopup2ClockAni = new Rect(GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(196), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectEnhancePopup2IngText = new Rect(GlobalData.CalScreenWidth(317), GlobalData.CalScreenHeight(206), GlobalData.CalScreenWidth(268), GlobalData.CalScreenHeight(53));
        // The two fail-text rects share y 215 and size 134×49, 90 units apart, so they overlap
        // across x 430–474.
        m_RectEnhancePopup2FailText1 = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(215), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(49));
        m_RectEnhancePopup2FailText2 = new Rect(GlobalData.CalScreenWidth(430), GlobalData.CalScreenHeight(215), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(49));
        // Result item icon at x 255–319; info texts start at x 328, just to its right.
        m_RectEnhancePopup2ItemIcon = new Rect(GlobalData.CalScreenWidth(255), GlobalData.CalScreenHeight(163), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectEnhancePopup2ItemInfo1 = new Rect(GlobalData.CalScreenWidth(328), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(25));
        m_RectEnhancePopup2ItemInfo2 = new Rect(GlobalData.CalScreenWidth(478), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(25));
        m_RectEnhancePopup2ItemInfo3 = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(182), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(25));
        m_RectEnhancePopup2ItemInfo4 = new Rect(GlobalData.CalScreenWidth(475), GlobalData.CalScreenHeight(182), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(125));
        m_RectEnhancePopup2ItemInfo5 = new Rect(GlobalData.CalScreenWidth(328), GlobalData.CalScreenHeight(289), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(25));
        m_RectEnhancePopup2ItemInfo6 = new Rect(GlobalData.CalScreenWidth(417), GlobalData.CalScreenHeight(289), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(25));

        // 아이템 사용 팝업
        m_RectSubItemPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        // Same rect as m_RectPrayPopup, and the title, text and button rects below follow the same
        // layout except a 150-wide title and OK button 1 at x 478.
        m_RectSubItemPopup = new Rect(GlobalData.CalScreenWidth(223), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
        m_RectSubItemPopupInner = m_RectManager.RegisterRect("m_RectSubItemPopupInner", 0, 0, 0, 0);
        m_RectSubItemPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(113), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectSubItemPopupText = new Rect(GlobalData.CalScreenWidth(234), GlobalData.CalScreenHeight(136), GlobalData.CalScreenWidth(332), GlobalData.CalScreenHeight(191));

        m_RectSubItemPopupOkBtn1 = new Rect(GlobalData.CalScreenWidth(478), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectSubItemPopupOkBtn2 = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectSubItemPopupCancelBtn = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

        // Text component styled Text3, built like the other text widgets with no atlas and empty
        // sprite names.
        m_txt_DownExpression = new VALRERENComponent("m_txt_DownExpression", m_RectManager, eGUIStyle.Text3, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);

        // Side button with an empty effect-sprite name; its effect sprite is fetched separately
        // into m_texWareHouseSide_Btn_effect.
        m_WareHouseSide_Btn = new VALRERENComponent(
                                    "m_WareHouseSide_Btn",
                                    m_RectManager,
                                    VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,
                                    "warehouse_sidebutton", string.Empty
                                    );

        m_texWareHouseSide_Btn_effect = VALRERENAtlasManager.Instance.getVALRERENSprite("warehouse_sidebutton_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // On/off visibility rects registered with zero geometry on m_RectManager.
        m_rectBtnVisibleOn = m_RectManager.RegisterRect(
            "m_rectBtnVisibleOn",
            0, 0, 0, 0);

        m_rectBtnVisibleOff = m_RectManager.RegisterRect(
            "m_rectBtnVisibleOff",
            0, 0, 0, 0);

        // Both visible-side rects cover the full 800×480 reference area from (0,0).
        m_visibleLeftSide = new Rect(0, 0, GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_visibleRightSide = new Rect(0, 0, GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));

        // Top angel/devil image rect, followed by one sprite for the angel, devil and combined
        // states.
        m_rectTexTopAngelDevil = m_RectManager.RegisterRect(
            "m_rectTexTopAngelDevil",
            0, 0, 0, 0);

        m_imgTopAngel = VALRERENAtlasManager.Instance.getVALRERENSprite(
            "inven_angel mode",
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_imgTopDevil = VALRERENAtlasManager.Instance.getVALRERENSprite(
            "inven_devil mode",
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_imgTopAngelDevil = VALRERENAtlasManager.Instance.getVALRERENSprite(
            "inven_angel_devil mode",
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // Gauge rect with matching sprites for the angel, devil and combined states.
        m_rectTexAngelDevil = m_RectManager.RegisterRect(
            "m_rectTexAngelDevil",
            0, 0, 0, 0);
        m_imgAngel = VALRERENAtlasManager.Instance.getVALRERENSprite(
            "inven_angel mode gauge",
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_imgDevil = VALRERENAtlasManager.Instance.getVALRERENSprite(
            "inven_devil mode gauge",
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
        m_imgAngelDevil = VALRERENAtlasManager.Instance.getVALRERENSprite(
            "inven_angel_devil mode gauge",
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // Separate gauge rects for angel, devil and the combined full state, all zero-sized here.
        m_rectAngelGage = m_RectManager.RegisterRect(
            "m_rectAngelGage",
            0, 0, 0, 0);
        m_rectDevilGage = m_RectManager.RegisterRect(
            "m_rectDevilGage",
            0, 0, 0, 0);

        m_rectAngelDevilFullGame = m_RectManager.RegisterRect(
            "m_rectAngelDevilFullGame",
            0, 0, 0, 0);

        // Bar sprites are the same names already loaded into m_TexBar2 (bar202) and m_TexBar1
        // (bar201).
        m_imgRedBar = VALRERENAtlasManager.Instance.getVALRERENSprite(
            "Frame_schedule_bar202",
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        m_imgGreenBar = VALRERENAtlasManager.Instance.getVALRERENSprite(
            "Frame_schedule_bar201",
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);

        // Expand, reduce and home button styles, each a normal sprite plus its *_effect sprite.
        m_styleExpandButton = new VALRERENStyle(
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,
            "expand_button",
            "expand_button_effect");

        m_styleReduceButton = new VALRERENStyle(
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,
            "reduce_button",
            "reduce_button_effect");

        m_styleHomeButton = new VALRERENStyle(
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,
            "main_icon_home",
            "main_icon_home_effect");

        // Close and home rects registered with zero geometry on m_RectManager.
        m_rectCloseVisibleBottom = m_RectManager.RegisterRect(
            "m_rectCloseVisibleBottom",
            0, 0, 0, 0);

        m_rectCloseVisibleTop = m_RectManager.RegisterRect(
            "m_rectCloseVisibleTop",
            0, 0, 0, 0);

        m_rectHomeTop = m_RectManager.RegisterRect(
            "m_rectHomeTop",
            0, 0, 0, 0);

        m_rectAlertAttacked = m_RectManager.RegisterRect(
            "m_rectAlertAttacked",
            0, 0, 0, 0);

        // The two alert styles use the same two sprites in opposite order: style 1 shows
        // "alert_attacked" as normal, style 2 shows the effect sprite as normal.
        m_styleAlertAttacked1 = new VALRERENStyle(
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,
            "alert_attacked",
            "alert_attacked_effect");

        m_styleAlertAttacked2 = new VALRERENStyle(
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,
            "alert_attacked_effect",
            "alert_attacked");

        // The slot helper is created under the "InvenTory" group name, the same group used for the
        // inventory rects above.
        m_pInvenSlotItem = new ItemSlotTextUI("InvenTory");
        if (m_pInvenSlotItem != null)
        {
            // SelectedClass follows the left tab as it stands now: Elder gives 1, Brother gives 2;
            // any other m_eUILeftTab value leaves SelectedClass untouched.
            switch (m_eUILeftTab)
            {
                case UISideTwoTab.Elder:
                    m_pInvenSlotItem.SelectedClass = 1;
                    break;

                case UISideTwoTab.Brother:
                    m_pInvenSlotItem.SelectedClass = 2;
                    break;
            }
        }

        // Last sprite loaded, by name from the same BrotherStatus atlas as the rest.
        m_pNotUseItem = VALRERENAtlasManager.Instance.getVALRERENSprite(
            "frame_not wear",
            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
    }
}
