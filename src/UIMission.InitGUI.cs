/*
 * Sets up the drawing resources of the partial UIMission class in one method, initGUI. It loads
 * each texture through AssetBundleModule.Load and casts the result to Texture2D. It builds fixed
 * Rects by passing layout numbers through GlobalData.CalScreenWidth (x and width) and
 * GlobalData.CalScreenHeight (y and height). It creates UIComponent objects bound either to the
 * class's m_RectManager or to the shared UIManager.CommonUIRectManager. All results go into fields
 * and nothing is returned. Some objects are written into rather than created (m_RectManager,
 * m_GUIStyle and several fixed-index arrays), so they have to be set up before the call. The
 * method ends by copying the player's revenge log list onto the UIMission instance held by
 * UIManager, when that instance and the log manager both exist.
 */
using UnityEngine;

public partial class UIMission{

    /// <summary>
    /// Each call replaces the fields it sets with freshly loaded textures, new Rects, a new
    /// GUIStyle and new UIComponent objects, so calling it again rebuilds the whole layout from the
    /// current results of the two screen helpers. Arrays indexed here without being allocated must
    /// already exist with enough slots, or the indexing throws: m_TexLevelGapIcon needs 5,
    /// m_RectInfoDifficulty 3, m_RectInfoStatText 3, m_RectInfoRevengeDesArt and
    /// m_RectInfoRevengeDesText 5 each, and m_RectWantedInfoStatText 4.
    /// </summary>
    public void initGUI()
    {
        // m_TexMissionNew, set further down, loads this same path through a separate call, so
        // renaming the asset means editing both lines. Every load here is cast with (Texture2D): a
        // null result stays null, and an object of another type would make the cast throw.
        m_TexNew = (Texture2D)AssetBundleModule.Load("UI/main_button_new_s", typeof(Texture2D));

        // These two rects share x 5 and a 64 by 32 size and differ only in y (79 versus 195, 116
        // layout units apart), so they stack in one column. Edit the layout numbers passed into
        // CalScreenWidth and CalScreenHeight, not the converted values.
        m_RectGeneralMissionTabNew = new Rect(
            GlobalData.CalScreenWidth(5),
            GlobalData.CalScreenHeight(79),
            GlobalData.CalScreenWidth(64),
            GlobalData.CalScreenHeight(32));

        m_RectRevengeMissionTabNew = new Rect(
            GlobalData.CalScreenWidth(5),
            GlobalData.CalScreenHeight(195),
            GlobalData.CalScreenWidth(64),
            GlobalData.CalScreenHeight(32));

        m_TexMoneyImg = (Texture2D)AssetBundleModule.Load("UI/Icon_gold", typeof(Texture2D));

        // The numbering 1 to 3 is the only thing pairing each plain revenge tab texture with its
        // _effect texture on the following lines, so keep the two sets in the same order.
        m_TexRevengeTab1 = (Texture2D)AssetBundleModule.Load(("UI/Mission/mission_top_revengelist"), typeof(Texture2D));
        m_TexRevengeTab2 = (Texture2D)AssetBundleModule.Load(("UI/Mission/mission_top_wanted"), typeof(Texture2D));
        m_TexRevengeTab3 = (Texture2D)AssetBundleModule.Load(("UI/Mission/mission_top_revengelog"), typeof(Texture2D));

        m_TexRevengeSelTab1 = (Texture2D)AssetBundleModule.Load(("UI/Mission/mission_top_revengelist_effect"), typeof(Texture2D));
        m_TexRevengeSelTab2 = (Texture2D)AssetBundleModule.Load(("UI/Mission/mission_top_wanted_effect"), typeof(Texture2D));
        m_TexRevengeSelTab3 = (Texture2D)AssetBundleModule.Load(("UI/Mission/mission_top_revengelog_effect"), typeof(Texture2D));

        // The path gets the suffix returned by StringData.GetSizeOfScreenAddTailName(), so which
        // asset is loaded depends on that call. The same suffix is added for the info frame, both
        // popup frames and the shared normal popup background, and each suffixed variant has to
        // exist under that exact name.
        m_TexMissionListFrame = (Texture2D)AssetBundleModule.Load(("UI/mission/mission_popup_2" + StringData.GetSizeOfScreenAddTailName()), typeof(Texture2D));

        m_TexMissionLeftSelectTab1 = (Texture2D)AssetBundleModule.Load("UI/SideTap/55x121/mission_sidebar_mission_effect", typeof(Texture2D));
        m_TexMissionLeftSelectTab2 = (Texture2D)AssetBundleModule.Load("UI/SideTap/55x121/mission_sidebar_revenge_effect", typeof(Texture2D));

        m_TexGeneralMissionText = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Top_Misson_list", typeof(Texture2D));

        m_TexMissionFinish = (Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Complete", typeof(Texture2D));
        m_TexMissionDefeat = (Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Failed", typeof(Texture2D));
        m_TexMissionItem = (Texture2D)AssetBundleModule.Load("UI/Mission/present", typeof(Texture2D));
        m_TexMissionBattle = (Texture2D)AssetBundleModule.Load("UI/Mission/battle", typeof(Texture2D));
        m_TexMissionNotBattle = (Texture2D)AssetBundleModule.Load("UI/Mission/battle_not", typeof(Texture2D));
        m_TexMissionRequest = (Texture2D)AssetBundleModule.Load("UI/request", typeof(Texture2D));
        m_TexMissionTalks = (Texture2D)AssetBundleModule.Load("UI/Mission/peace", typeof(Texture2D));
        // Same path as m_TexNew at the top of the method; each field gets the result of its own
        // load call.
        m_TexMissionNew = (Texture2D)AssetBundleModule.Load("UI/main_button_new_s", typeof(Texture2D));

        m_TexMission_Angel = (Texture2D)AssetBundleModule.Load("UI/Mission/mark_angel_mission", typeof(Texture2D));
        m_TexMission_Devil = (Texture2D)AssetBundleModule.Load("UI/Mission/mark_devil_mission", typeof(Texture2D));

        // Slots 0 to 4 take the five star textures in order, so slot n holds the file numbered
        // n+1. For example, slot 2 holds misson_star3.
        m_TexLevelGapIcon[0] = (Texture2D)AssetBundleModule.Load("UI/Mission/misson_star1", typeof(Texture2D));
        m_TexLevelGapIcon[1] = (Texture2D)AssetBundleModule.Load("UI/Mission/misson_star2", typeof(Texture2D));
        m_TexLevelGapIcon[2] = (Texture2D)AssetBundleModule.Load("UI/Mission/misson_star3", typeof(Texture2D));
        m_TexLevelGapIcon[3] = (Texture2D)AssetBundleModule.Load("UI/Mission/misson_star4", typeof(Texture2D));
        m_TexLevelGapIcon[4] = (Texture2D)AssetBundleModule.Load("UI/Mission/misson_star5", typeof(Texture2D));

        // Both side tabs take a style name and the value m_RectManager holds when initGUI runs, so
        // m_RectManager has to be assigned beforehand. The third side tab, _Mission_btn_LeftTap2,
        // is built from a texture path instead of a style name.
        _Mission_btn_LeftTap0 = new UIComponent("_Mission_btn_LeftTap0", UIComponent.UIType.RECT_STYLE, "MissionLeftTab1", m_RectManager);
        _Mission_btn_LeftTap1 = new UIComponent("_Mission_btn_LeftTap1", UIComponent.UIType.RECT_STYLE, "MissionLeftTab2", m_RectManager);

        // The three revenge tabs form one row at y 67, each 94 by 40, at x 66, 178 and 290. Each
        // starts 112 units after the previous one, which leaves an 18-unit gap (66 + 94 = 160, and
        // the next starts at 178). A fourth tab at the same pitch would start at x 402.
        m_RectRevengeListTab = new Rect(
            GlobalData.CalScreenWidth(66),
            GlobalData.CalScreenHeight(67),
            GlobalData.CalScreenWidth(94),
            GlobalData.CalScreenHeight(40));

        m_RectRevengeWantedTab = new Rect(
            GlobalData.CalScreenWidth(178),
            GlobalData.CalScreenHeight(67),
            GlobalData.CalScreenWidth(94),
            GlobalData.CalScreenHeight(40));

        m_RectRevengeLogTab = new Rect(
            GlobalData.CalScreenWidth(290),
            GlobalData.CalScreenHeight(67),
            GlobalData.CalScreenWidth(94),
            GlobalData.CalScreenHeight(40));

        m_RectMissionText = new Rect(
            GlobalData.CalScreenWidth(75),
            GlobalData.CalScreenHeight(70),
            GlobalData.CalScreenWidth(113),
            GlobalData.CalScreenHeight(27));

        m_RectMissionCount = new Rect(
            GlobalData.CalScreenWidth(200),
            GlobalData.CalScreenHeight(78),
            GlobalData.CalScreenWidth(109),
            GlobalData.CalScreenHeight(30));

        // The list frame spans x 55 to 395 and y 62 to 480 in layout units. The scroll rect below
        // (x 75 to 377, y 121 to 424) and the request button (x 280 to 370, y 432 to 472) lie
        // inside it, so resizing the frame means rechecking both.
        m_RectMissionListFrame = new Rect(
           GlobalData.CalScreenWidth(55),
           GlobalData.CalScreenHeight(62),
           GlobalData.CalScreenWidth(340),
           GlobalData.CalScreenHeight(418));

        m_RectScroll = new Rect(
            GlobalData.CalScreenWidth(75),
            GlobalData.CalScreenHeight(121),
            GlobalData.CalScreenWidth(302),
            GlobalData.CalScreenHeight(303));

        m_RectRequestBtn = new Rect(
            GlobalData.CalScreenWidth(280),
            GlobalData.CalScreenHeight(432),
            GlobalData.CalScreenWidth(90),
            GlobalData.CalScreenHeight(40));

        _Survival_img_title = new UIComponent("_Survival_img_title"   , UIComponent.UIType.RECT_TEXTURE, "UI/Survival/Frame_Top_Suvival mode"                  , m_RectManager);
        // A new GUIStyle is created on every call, so anything set on the previous one is dropped.
        // Only its normal background is set, from the same sidebar path that _Mission_btn_LeftTap2
        // uses, so that path appears twice and a rename has to change both.
        _Mission_style_LeftTap2 = new GUIStyle();
        _Mission_style_LeftTap2.normal.background = (Texture2D)AssetBundleModule.Load("UI/Survival/mission_sidebar_survival",
            typeof(Texture2D));
        _Mission_btn_LeftTap2   = new UIComponent("_Mission_btn_LeftTap2"     , UIComponent.UIType.RECT_TEXTURE, "UI/Survival/mission_sidebar_survival"       , m_RectManager);

        m_TexMissionLeftSelectTab3 = (Texture2D)AssetBundleModule.Load("UI/Survival/mission_sidebar_survival_effect", typeof(Texture2D));

        //SurvivalRank

        _SurvivalRank_rectScrollViewRect = m_RectManager.RegisterRect("_SurvivalRank_rectScrollViewRect", 0f, 0f, 0f, 0f);
        // This rect and the scroll-view rect above are registered with all-zero position and size,
        // as are the two separator rects below. Nothing in initGUI gives them a non-zero extent;
        // each field holds whatever RegisterRect returns for its name.
        _SurvivalRank_rectScroll         = m_RectManager.RegisterRect("_SurvivalRank_rectScroll"        , 0f, 0f, 0f, 0f);
        // The rank-list text components use the overload taking two zeros, a null and a style name
        // such as Text16 or TEXT_WHITE_MR. All survival-rank components get m_RectManager, unlike
        // the shared popup components near the end, which get UIManager.CommonUIRectManager.
        _SurvivalRank_btnList                       = new UIComponent("_SurvivalRank_btnList"                      , UIComponent.UIType.RECT_STYLE  , "Menu1"                              , m_RectManager);
        _SurvivalRank_btnList_img_background        = new UIComponent("_SurvivalRank_btnList_img_background"       , UIComponent.UIType.RECT_TEXTURE, "UI/Frame_Bg_alpha"                  , m_RectManager);
        _SurvivalRank_btnList_txt_rank              = new UIComponent("_SurvivalRank_btnList_txt_rank"             , 0, 0, null   , "TEXT_WHITE_MR"        , m_RectManager);
        _SurvivalRank_btnList_txt_name              = new UIComponent("_SurvivalRank_btnList_txt_name"             , 0, 0, null   , "Text16"              , m_RectManager);
        _SurvivalRank_btnList_txt_wincount          = new UIComponent("_SurvivalRank_btnList_txt_wincount"         , 0, 0, null   , "TEXT_WHITE_MR"        , m_RectManager);
        _SurvivalRank_btnList_img_separator         = new UIComponent("_SurvivalRank_btnList_img_separator"        , UIComponent.UIType.RECT_TEXTURE, "UI/Message/notification_blackbox_line"    , m_RectManager);
        _SurvivalRank_btnList_rect_separator0       = m_RectManager.RegisterRect("_SurvivalRank_btnList_rect_separator0", 0f, 0f, 0f, 0f);
        _SurvivalRank_btnList_rect_separator1       = m_RectManager.RegisterRect("_SurvivalRank_btnList_rect_separator1", 0f, 0f, 0f, 0f);
        _SurvivalRank_upper_txt_description         = new UIComponent("_SurvivalRank_upper_txt_description"        , 0, 0, null   , "TEXT_WHITE_ML_TRUE_CLIP"  , m_RectManager);
        _SurvivalRank_upper_txt_winreward_count     = new UIComponent("_SurvivalRank_upper_txt_winreward_count"    , 0, 0, null   , "Text34"              , m_RectManager);
        _SurvivalRank_upper_txt_winreward_item      = new UIComponent("_SurvivalRank_upper_txt_winreward_item"     , 0, 0, null    , "Text16"              , m_RectManager);
        _SurvivalRank_down_txt_myInfo               = new UIComponent("_SurvivalRank_down_txt_myInfo"              , 0, 0, null   , "Text8"               , m_RectManager);
        _SurvivalRank_down_txt_userAchive           = new UIComponent("_SurvivalRank_down_txt_userAchive"          , 0, 0, null   , "Text16"              , m_RectManager);
        _SurvivalRank_down_txt_userName             = new UIComponent("_SurvivalRank_down_txt_userName"            , 0, 0, null   , "TEXT_WHITE_MR"        , m_RectManager);
        _SurvivalRank_down_txt_userLevel            = new UIComponent("_SurvivalRank_down_txt_userLevel"           , 0, 0, null   , "Text16"              , m_RectManager);
        _SurvivalRank_down_txt_userGuild            = new UIComponent("_SurvivalRank_down_txt_userGuild"           , 0, 0, null   , "TEXT_PURPLE_MR"      , m_RectManager);
        _SurvivalRank_down_txt_userNowRank          = new UIComponent("_SurvivalRank_down_txt_userNowRank"         , 0, 0, null   , "Text34"              , m_RectManager);
        _SurvivalRank_down_txt_userBestWinCount     = new UIComponent("_SurvivalRank_down_txt_userBestWinCount"    , 0, 0 , null  , "Text47"              , m_RectManager);
        _SurvivalRank_down_txt_userBestWinCountDate = new UIComponent("_SurvivalRank_down_txt_userBestWinCountDate", 0, 0, null   , "Text16"              , m_RectManager);


        m_TexInfoFrame = (Texture2D)AssetBundleModule.Load(("UI/Mission/Frame_Popup_02" + StringData.GetSizeOfScreenAddTailName()), typeof(Texture2D));
        m_TexInfoFrameText = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Top_Misson_notice", typeof(Texture2D));
        m_TexInfoCharFrame = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Mission_Picture", typeof(Texture2D));

        // texButtonEffect1 has to be loaded before the m_GUIStyle assignment further down, which
        // copies whatever this field holds at that moment. If the load were moved below it, the
        // style would keep the field's previous value.
        texButtonEffect1 = (Texture2D)AssetBundleModule.Load("UI/Main_UI/main_icon_schedule", typeof(Texture2D));
        texButtonEffect2 = (Texture2D)AssetBundleModule.Load("UI/Main_UI/main_icon_schedule_effect", typeof(Texture2D));

        m_TexWanted = (Texture2D)AssetBundleModule.Load("UI/FPS_BT/CT_P_User001", typeof(Texture2D));

        m_RectIsNotSchedulingText = new Rect(
            GlobalData.CalScreenWidth(440),
            GlobalData.CalScreenHeight(120),
            GlobalData.CalScreenWidth(300),
            GlobalData.CalScreenHeight(130));

        m_RectIsNotSchedulingBtn = new Rect(
            GlobalData.CalScreenWidth(553),
            GlobalData.CalScreenHeight(300),
            GlobalData.CalScreenWidth(63),
            GlobalData.CalScreenHeight(63));

        // The info frame spans x 425 to 756 and y 62 to 481, starting 30 units right of the list
        // frame's right edge at 395. The header, character, difficulty and text rects that follow
        // use absolute coordinates rather than offsets from this frame, so moving the frame means
        // moving each of them too.
        m_RectInfoFrame = new Rect(
           GlobalData.CalScreenWidth(425),
           GlobalData.CalScreenHeight(62),
           GlobalData.CalScreenWidth(331),
           GlobalData.CalScreenHeight(419));

        m_RectInfoText = new Rect(
            GlobalData.CalScreenWidth(436),
            GlobalData.CalScreenHeight(67),
            GlobalData.CalScreenWidth(113),
            GlobalData.CalScreenHeight(27));

        m_RectInfoCharFrame = new Rect(
            GlobalData.CalScreenWidth(457),
            GlobalData.CalScreenHeight(115),
            GlobalData.CalScreenWidth(105),
            GlobalData.CalScreenHeight(105));

        // The three difficulty slots sit at x 457, 482 and 507, each 24 wide. That is a step of
        // 25, leaving a one-unit gap. They span y 198 to 220, which overlaps the bottom of the
        // 105-high character frame (y 115 to 220).
        m_RectInfoDifficulty[0] = new Rect(
            GlobalData.CalScreenWidth(457),
            GlobalData.CalScreenHeight(198),
            GlobalData.CalScreenWidth(24),
            GlobalData.CalScreenHeight(22));
        m_RectInfoDifficulty[1] = new Rect(
            GlobalData.CalScreenWidth(482),
            GlobalData.CalScreenHeight(198),
            GlobalData.CalScreenWidth(24),
            GlobalData.CalScreenHeight(22));
        m_RectInfoDifficulty[2] = new Rect(
            GlobalData.CalScreenWidth(507),
            GlobalData.CalScreenHeight(198),
            GlobalData.CalScreenWidth(24),
            GlobalData.CalScreenHeight(22));

           // m_InfoScrollRect is in screen layout coordinates (460, 265, 282 by 65), while
           // m_InfoScrollViewRect and m_RectInfoDes1 start at 0,0. The 270 by 166 description rect
           // fits inside the 270 by 195 view rect, whose height is three times the 65-unit height
           // of the outer rect.
           m_InfoScrollRect = new Rect(
            GlobalData.CalScreenWidth(460),
            GlobalData.CalScreenHeight(265),
            GlobalData.CalScreenWidth(282),
            GlobalData.CalScreenHeight(65));

            m_InfoScrollViewRect = new Rect(
                0,
                0,
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(195));

            m_RectInfoDes1 = new Rect(
                GlobalData.CalScreenWidth(0),
                GlobalData.CalScreenHeight(0),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(166));

            // Keeps the 270 by 166 size of m_RectInfoDes1 but is placed at screen coordinates 460,
            // 340 instead of 0, 0.
            m_RectInfoDes2= new Rect(
                GlobalData.CalScreenWidth(460),
                GlobalData.CalScreenHeight(340),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(166));

            // RevengeDesArt and RevengeDesText run in parallel by index over 15-high rows. Indexes
            // 0, 1, 3 and 4 sit at y 263, 285, 310 and 335, and index 2 shares index 1's row
            // further right at x 560. Each text rect starts 40 units right of its art rect (460 to
            // 500, 560 to 600), except index 4, which starts 60 units right (460 to 520).
            m_RectInfoRevengeDesArt[0] = new Rect(
                GlobalData.CalScreenWidth(460),
                GlobalData.CalScreenHeight(263),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));

            m_RectInfoRevengeDesArt[1] = new Rect(
                GlobalData.CalScreenWidth(460),
                GlobalData.CalScreenHeight(285),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));

            m_RectInfoRevengeDesArt[2] = new Rect(
                GlobalData.CalScreenWidth(560),
                GlobalData.CalScreenHeight(285),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));

            m_RectInfoRevengeDesArt[3] = new Rect(
                GlobalData.CalScreenWidth(460),
                GlobalData.CalScreenHeight(310),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));

            m_RectInfoRevengeDesArt[4] = new Rect(
                GlobalData.CalScreenWidth(460),
                GlobalData.CalScreenHeight(335),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));



            m_RectInfoRevengeDesText[0] = new Rect(
                GlobalData.CalScreenWidth(500),
                GlobalData.CalScreenHeight(263),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));

            m_RectInfoRevengeDesText[1] = new Rect(
                GlobalData.CalScreenWidth(500),
                GlobalData.CalScreenHeight(285),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));

            m_RectInfoRevengeDesText[2] = new Rect(
                GlobalData.CalScreenWidth(600),
                GlobalData.CalScreenHeight(285),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));

            m_RectInfoRevengeDesText[3] = new Rect(
                GlobalData.CalScreenWidth(500),
                GlobalData.CalScreenHeight(310),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));

            m_RectInfoRevengeDesText[4] = new Rect(
                GlobalData.CalScreenWidth(520),
                GlobalData.CalScreenHeight(335),
                GlobalData.CalScreenWidth(270),
                GlobalData.CalScreenHeight(15));


            // m_RectWantedInfoScroll, below, spans y 360 to 405 and sits just above this total
            // rect at y 410. Both start at x 460, like the description rows above.
            m_RectWantedTotalMoney = new Rect(
                GlobalData.CalScreenWidth(460),
                GlobalData.CalScreenHeight(410),
                GlobalData.CalScreenWidth(312),
                GlobalData.CalScreenHeight(166));

            m_RectWantedInfoScroll = new Rect(
                GlobalData.CalScreenWidth(460),
                GlobalData.CalScreenHeight(360),
                GlobalData.CalScreenWidth(282),
                GlobalData.CalScreenHeight(45));

            m_RectInfoName = new Rect(
               GlobalData.CalScreenWidth(540),
               GlobalData.CalScreenHeight(70),
               GlobalData.CalScreenWidth(235),
               GlobalData.CalScreenHeight(25));

            // The character rect (459, 115, 99 by 100) lies inside m_RectInfoCharFrame (457, 115,
            // 105 by 105), inset 2 units on the left. The name and level rects below share y 220,
            // and their x positions (459 and 510) are 51 units apart.
            m_RectChar = new Rect(
               GlobalData.CalScreenWidth(459),
               GlobalData.CalScreenHeight(115),
               GlobalData.CalScreenWidth(99),
               GlobalData.CalScreenHeight(100));

            m_RectGeneralName = new Rect(
                GlobalData.CalScreenWidth(459),
                GlobalData.CalScreenHeight(220),
                GlobalData.CalScreenWidth(150),
                GlobalData.CalScreenHeight(25));

            m_RectGeneralLevel = new Rect(
                GlobalData.CalScreenWidth(510),
                GlobalData.CalScreenHeight(220),
                GlobalData.CalScreenWidth(150),
                GlobalData.CalScreenHeight(25));

            // The column at x 576 stacks achievement at y 185, revenge name at 200 and guild at
            // 215. Each is 25 high with 15-unit steps, so consecutive rects overlap by 10 units.
            // The revenge level sits on the name's row, 50 units to the right at x 626.
            m_RectAchievement = new Rect(
                GlobalData.CalScreenWidth(576),
                GlobalData.CalScreenHeight(185),
                GlobalData.CalScreenWidth(200),
                GlobalData.CalScreenHeight(25));

            m_RectRevengeName = new Rect(
                GlobalData.CalScreenWidth(576),
                GlobalData.CalScreenHeight(200),
                GlobalData.CalScreenWidth(150),
                GlobalData.CalScreenHeight(25));

            m_RectRevengeLevel = new Rect(
                GlobalData.CalScreenWidth(626),
                GlobalData.CalScreenHeight(200),
                GlobalData.CalScreenWidth(150),
                GlobalData.CalScreenHeight(25));

            m_RectRevengeGuild = new Rect(
                GlobalData.CalScreenWidth(576),
                GlobalData.CalScreenHeight(215),
                GlobalData.CalScreenWidth(150),
                GlobalData.CalScreenHeight(25));

            // m_RectInfoArt and m_RectInfoStatText[0] are the same rect (576, 115, 150 by 80).
            // Indexes 1 and 2 share that origin but are 180 high.
            m_RectInfoArt = new Rect(
                GlobalData.CalScreenWidth(576),
                GlobalData.CalScreenHeight(115),
                GlobalData.CalScreenWidth(150),
                GlobalData.CalScreenHeight(80));

            m_RectInfoStatText[0] = new Rect(
                GlobalData.CalScreenWidth(576),
                GlobalData.CalScreenHeight(115),
                GlobalData.CalScreenWidth(150),
                GlobalData.CalScreenHeight(80));

            m_RectInfoStatText[1] = new Rect(
                GlobalData.CalScreenWidth(576),
                GlobalData.CalScreenHeight(115),
                GlobalData.CalScreenWidth(150),
                GlobalData.CalScreenHeight(180));

            m_RectInfoStatText[2] = new Rect(
                GlobalData.CalScreenWidth(576),
                GlobalData.CalScreenHeight(115),
                GlobalData.CalScreenWidth(150),
                GlobalData.CalScreenHeight(180));


            // The wanted stat rows sit at x 459 and y 270, 290, 310 and 340: two 20-unit steps,
            // then a 30-unit step before the fourth row.
            m_RectWantedInfoStatText[0] = new Rect(
                GlobalData.CalScreenWidth(459),
                GlobalData.CalScreenHeight(270),
                GlobalData.CalScreenWidth(250),
                GlobalData.CalScreenHeight(15));

            m_RectWantedInfoStatText[1] = new Rect(
                GlobalData.CalScreenWidth(459),
                GlobalData.CalScreenHeight(290),
                GlobalData.CalScreenWidth(250),
                GlobalData.CalScreenHeight(15));

            m_RectWantedInfoStatText[2] = new Rect(
                GlobalData.CalScreenWidth(459),
                GlobalData.CalScreenHeight(310),
                GlobalData.CalScreenWidth(250),
                GlobalData.CalScreenHeight(15));

            m_RectWantedInfoStatText[3] = new Rect(
                GlobalData.CalScreenWidth(459),
                GlobalData.CalScreenHeight(340),
                GlobalData.CalScreenWidth(250),
                GlobalData.CalScreenHeight(15));

            // The wanted pager row holds the left arrow (x 85 to 120), the page number (123 to
            // 173) and the right arrow (175 to 210). m_RectWantedListBtn starts at x 215, just
            // after the right arrow.
            m_RectWantedLeftArrow = new Rect(
               GlobalData.CalScreenWidth(85),
               GlobalData.CalScreenHeight(437),
               GlobalData.CalScreenWidth(35),
               GlobalData.CalScreenHeight(35));

                m_RectWantedPageNumber = new Rect(
                   GlobalData.CalScreenWidth(123),
                   GlobalData.CalScreenHeight(439),
                   GlobalData.CalScreenWidth(50),
                   GlobalData.CalScreenHeight(32));

                m_RectWantedRightArrow = new Rect(
                   GlobalData.CalScreenWidth(175),
                   GlobalData.CalScreenHeight(437),
                   GlobalData.CalScreenWidth(35),
                   GlobalData.CalScreenHeight(35));

                // Every call resets the wanted page to 1, so running initGUI again also drops
                // whichever page was showing.
                m_nWantedPage = 1;

            m_RectWantedListBtn = new Rect(
               GlobalData.CalScreenWidth(215),
               GlobalData.CalScreenHeight(432),
               GlobalData.CalScreenWidth(160),
               GlobalData.CalScreenHeight(40));

            m_RectInfoItem1 = new Rect(
               GlobalData.CalScreenWidth(645),
               GlobalData.CalScreenHeight(180),
               GlobalData.CalScreenWidth(64),
               GlobalData.CalScreenHeight(64));

        // The four action buttons share y 433 and a 60 by 40 size, at x 446, 523, 598 and 674
        // (steps of 77, 75 and 76). The add-wanted, direct, wanted and tutorial rects that follow
        // use the same row and overlapping x ranges. For example, the direct rect (580 to 666)
        // covers the proc button (598 to 658), so any of these drawn at the same time would cover
        // each other.
        m_RectPersuadeBtn = new Rect(
            GlobalData.CalScreenWidth(446),
            GlobalData.CalScreenHeight(433),
            GlobalData.CalScreenWidth(60),
            GlobalData.CalScreenHeight(40));

        m_RectThreatBtn = new Rect(
            GlobalData.CalScreenWidth(523),
            GlobalData.CalScreenHeight(433),
            GlobalData.CalScreenWidth(60),
            GlobalData.CalScreenHeight(40));

        m_ProcBtnRect = new Rect(
            GlobalData.CalScreenWidth(598),
            GlobalData.CalScreenHeight(433),
            GlobalData.CalScreenWidth(60),
            GlobalData.CalScreenHeight(40));

        m_GiveupBtnRect = new Rect(
            GlobalData.CalScreenWidth(674),
            GlobalData.CalScreenHeight(433),
            GlobalData.CalScreenWidth(60),
            GlobalData.CalScreenHeight(40));

        m_RectRevengeAddWnatedBtn = new Rect(
            GlobalData.CalScreenWidth(565),
            GlobalData.CalScreenHeight(433),
            GlobalData.CalScreenWidth(100),
            GlobalData.CalScreenHeight(40));

        m_DirectBtnRect = new Rect(
            GlobalData.CalScreenWidth(580),
            GlobalData.CalScreenHeight(433),
            GlobalData.CalScreenWidth(86),
            GlobalData.CalScreenHeight(40));


        m_RectWante1dBtn = new Rect(
            GlobalData.CalScreenWidth(505),
            GlobalData.CalScreenHeight(433),
            GlobalData.CalScreenWidth(80),
            GlobalData.CalScreenHeight(40));

        // This is the only rect in the button row placed at y 430 rather than 433.
        m_RectWante2dBtn = new Rect(
            GlobalData.CalScreenWidth(660),
            GlobalData.CalScreenHeight(430),
            GlobalData.CalScreenWidth(80),
            GlobalData.CalScreenHeight(40));

        m_RectTutorialBtn = new Rect(
            GlobalData.CalScreenWidth(595),
            GlobalData.CalScreenHeight(433),
            GlobalData.CalScreenWidth(70),
            GlobalData.CalScreenHeight(40));

        m_TexTutorialBtn1 = (Texture2D)AssetBundleModule.Load("UI/Click_Button/button_S_effect", typeof(Texture2D));
        m_TexTutorialBtn2 = (Texture2D)AssetBundleModule.Load("UI/None", typeof(Texture2D));

        m_TexPopup = (Texture2D)AssetBundleModule.Load(("UI/Mission/Frame_Popup_01" + StringData.GetSizeOfScreenAddTailName()), typeof(Texture2D));

        // Persuade, threat and direct each get a header texture here and a Frame_Big texture on
        // the following lines. The battle header has no Frame_Big counterpart loaded in this
        // method.
        m_TexPopupPersuadeText = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Top_Persuade", typeof(Texture2D));
        m_TexPopupThreatText = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Top_Threat", typeof(Texture2D));
        m_TexPopupBattleText = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Top_Fight", typeof(Texture2D));
        m_TexPopupDirectText = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Top_Confirm", typeof(Texture2D));

        m_TexPopupPersuade = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Big_Persuade", typeof(Texture2D));
        m_TexPopupThreat = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Big_Threat", typeof(Texture2D));
        m_TexPopupDirect = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Big_Confirm", typeof(Texture2D));

        // A new eight-element array is allocated on every call and filled in frame order, so slot
        // n holds the StopWatch file numbered n+1. For example, slot 7 holds StopWatch_08, and
        // m_TexClockAni.Length gives the frame count of 8.
        m_TexClockAni = new Texture2D[8];
        m_TexClockAni[0] = (Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_01", typeof(Texture2D));
        m_TexClockAni[1] = (Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_02", typeof(Texture2D));
        m_TexClockAni[2] = (Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_03", typeof(Texture2D));
        m_TexClockAni[3] = (Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_04", typeof(Texture2D));
        m_TexClockAni[4] = (Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_05", typeof(Texture2D));
        m_TexClockAni[5] = (Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_06", typeof(Texture2D));
        m_TexClockAni[6] = (Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_07", typeof(Texture2D));
        m_TexClockAni[7] = (Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_08", typeof(Texture2D));

        // The layout y of -480 equals minus the height of 480, so the rect spans -480 to 0 across
        // the full 800 width. In Unity GUI coordinates, where y grows downward, that places it
        // directly above the y 0 line. The wanted and request popup areas below use the same four
        // values.
        m_RectPopupArea = new Rect(
            GlobalData.CalScreenWidth(0),
            GlobalData.CalScreenHeight(-480),
            GlobalData.CalScreenWidth(800),
            GlobalData.CalScreenHeight(480));

        // The popup frame spans y 102 to 379. Its OK and No buttons, further down, sit inside it
        // at y 320 to 363, at x 370 and 466 with width 86, which leaves a 10-unit gap (370 + 86 =
        // 456).
        m_RectPopup = new Rect(
            GlobalData.CalScreenWidth(222),
            GlobalData.CalScreenHeight(102),
            GlobalData.CalScreenWidth(355),
            GlobalData.CalScreenHeight(277));

        // Des1 starts at x 252. Des2, Des4 and Des5 are indented to x 281 at y 185, 210 and 235,
        // and Des3 sits on Des2's row at x 380. Des5 is 75 high and reaches y 310.
        m_RectPopupDes1 = new Rect(
            GlobalData.CalScreenWidth(252),
            GlobalData.CalScreenHeight(160),
            GlobalData.CalScreenWidth(295),
            GlobalData.CalScreenHeight(25));

        m_RectPopupDes2 = new Rect(
            GlobalData.CalScreenWidth(281),
            GlobalData.CalScreenHeight(185),
            GlobalData.CalScreenWidth(295),
            GlobalData.CalScreenHeight(25));

        m_RectPopupDes3 = new Rect(
            GlobalData.CalScreenWidth(380),
            GlobalData.CalScreenHeight(185),
            GlobalData.CalScreenWidth(295),
            GlobalData.CalScreenHeight(25));

        m_RectPopupDes4 = new Rect(
            GlobalData.CalScreenWidth(281),
            GlobalData.CalScreenHeight(210),
            GlobalData.CalScreenWidth(295),
            GlobalData.CalScreenHeight(25));

        m_RectPopupDes5 = new Rect(
            GlobalData.CalScreenWidth(281),
            GlobalData.CalScreenHeight(235),
            GlobalData.CalScreenWidth(295),
            GlobalData.CalScreenHeight(75));

        // Des6 is a 55 by 55 square at x 430, y 230. Des7, at y 285 to 310, ends on the same line
        // as Des5.
        m_RectPopupDes6 = new Rect(
            GlobalData.CalScreenWidth(430),
            GlobalData.CalScreenHeight(230),
            GlobalData.CalScreenWidth(55), 
            GlobalData.CalScreenHeight(55));

        m_RectPopupDes7 = new Rect(
            GlobalData.CalScreenWidth(390),
            GlobalData.CalScreenHeight(285),
            GlobalData.CalScreenWidth(130),
            GlobalData.CalScreenHeight(25));

            // The title shares x and width with m_RectPopup and starts 11 units below the popup's
            // top edge (113 versus 102).
            m_RectPopupTitle = new Rect(
            GlobalData.CalScreenWidth(222),
            GlobalData.CalScreenHeight(113),
            GlobalData.CalScreenWidth(355),
            GlobalData.CalScreenHeight(25));

            m_RectPopupTextImg = new Rect(
                GlobalData.CalScreenWidth(467),
                GlobalData.CalScreenHeight(110),
                GlobalData.CalScreenWidth(113),
                GlobalData.CalScreenHeight(27));

            // Unlike the other UIComponents here, this one is built with an extra leading
            // "UIMission" argument and with UIManager.CommonUIRectManager instead of
            // m_RectManager.
            m_compPopHealing = new UIComponent("UIMission", "m_compPopHealing", UIComponent.UIType.RECT_STYLE, "ElderHealingButton", UIManager.CommonUIRectManager);

        m_RectPopupOkBtn = new Rect(
            GlobalData.CalScreenWidth(370),
            GlobalData.CalScreenHeight(320),
            GlobalData.CalScreenWidth(86),
            GlobalData.CalScreenHeight(43));

        m_RectPopupNoBtn = new Rect(
            GlobalData.CalScreenWidth(466),
            GlobalData.CalScreenHeight(320),
            GlobalData.CalScreenWidth(86),
            GlobalData.CalScreenHeight(43));

        // The clock rect (x 292 to 356, y 196 to 260) and the in-progress text rect (x 317 to 585,
        // y 206 to 259) overlap horizontally by 39 units, and the text's vertical range lies
        // inside the clock's.
        m_RectPopupClockAni = new Rect(
            GlobalData.CalScreenWidth(292),
            GlobalData.CalScreenHeight(196),
            GlobalData.CalScreenWidth(64),
            GlobalData.CalScreenHeight(64));

        m_RectPopupIngText = new Rect(
            GlobalData.CalScreenWidth(317),
            GlobalData.CalScreenHeight(206),
            GlobalData.CalScreenWidth(268),
            GlobalData.CalScreenHeight(53));

        
        // This writes into the existing m_GUIStyle, which initGUI never creates, so m_GUIStyle has
        // to be non-null before the call.
        m_GUIStyle.normal.background = texButtonEffect1;

        m_TexMissionProceeded = (Texture2D)AssetBundleModule.Load("UI/Schedule/longbutton_finish", typeof(Texture2D));


        m_TexCursor = (Texture2D)AssetBundleModule.Load("UI/Schedule/longbutton_select", typeof(Texture2D));

        m_RectWantedPopupArea = new Rect(
            GlobalData.CalScreenWidth(0),
            GlobalData.CalScreenHeight(-480),
            GlobalData.CalScreenWidth(800),
            GlobalData.CalScreenHeight(480));

        // Same 355 by 277 size as m_RectPopup, shifted one unit right to x 223. The OK and Cancel
        // rects below reuse the exact coordinates of the popup's OK and No buttons.
        m_RectWantedPopup = new Rect(
            GlobalData.CalScreenWidth(223),
            GlobalData.CalScreenHeight(102),
            GlobalData.CalScreenWidth(355),
            GlobalData.CalScreenHeight(277));

        m_RectWantedName = new Rect(
            GlobalData.CalScreenWidth(185),
            GlobalData.CalScreenHeight(160),
            GlobalData.CalScreenWidth(430),
            GlobalData.CalScreenHeight(50));

            // The label (x 300 to 360) and the amount (x 360 to 490) meet exactly at x 360, on the
            // same 30-high row at y 220.
            m_RectWnatedMoneyText = new Rect(
                GlobalData.CalScreenWidth(300),
                GlobalData.CalScreenHeight(220),
                GlobalData.CalScreenWidth(60),
                GlobalData.CalScreenHeight(30));

            m_RectWantedMoney = new Rect(
                GlobalData.CalScreenWidth(360),
                GlobalData.CalScreenHeight(220),
                GlobalData.CalScreenWidth(130),
                GlobalData.CalScreenHeight(30));

        m_RectWantedOKBtn = new Rect(
            GlobalData.CalScreenWidth(370),
            GlobalData.CalScreenHeight(320),
            GlobalData.CalScreenWidth(86),
            GlobalData.CalScreenHeight(43));

        m_RectWantedCancelBtn = new Rect(
           GlobalData.CalScreenWidth(466),
           GlobalData.CalScreenHeight(320),
           GlobalData.CalScreenWidth(86),
           GlobalData.CalScreenHeight(43));

        m_TexRequestPopup = (Texture2D)AssetBundleModule.Load(("UI/Shop/store_popup_01" + StringData.GetSizeOfScreenAddTailName()), typeof(Texture2D));
        m_TexRequestInnerFrame = (Texture2D)AssetBundleModule.Load("UI/store_popup_03", typeof(Texture2D));

        m_RectRequestPopupArea = new Rect(
            GlobalData.CalScreenWidth(0),
            GlobalData.CalScreenHeight(-480),
            GlobalData.CalScreenWidth(800),
            GlobalData.CalScreenHeight(480));

        m_RectRequestPopupTitle = new Rect(
            GlobalData.CalScreenWidth(250),
            GlobalData.CalScreenHeight(42),
            GlobalData.CalScreenWidth(250),
            GlobalData.CalScreenHeight(25));

        // The request popup (x 230 to 570, y 31 to 436) contains the inner frame (x 254 to 542, y
        // 80 to 392). The scroll rect starts 4 units right and 8 units below the inner frame's
        // corner and reaches x 553, 11 units past the inner frame's right edge. The OK and Cancel
        // buttons share y 395 to 428 with a 14-unit gap (370 + 76 = 446, and the next starts at
        // 460).
        m_RectRequestPopup = new Rect(
            GlobalData.CalScreenWidth(230),
            GlobalData.CalScreenHeight(31),
            GlobalData.CalScreenWidth(340),
            GlobalData.CalScreenHeight(405));

        m_RectRequestPopupInnerFrame = new Rect(
            GlobalData.CalScreenWidth(254),
            GlobalData.CalScreenHeight(80),
            GlobalData.CalScreenWidth(288),
            GlobalData.CalScreenHeight(312));

        m_RectRequestPopupScroll = new Rect(
            GlobalData.CalScreenWidth(258),
            GlobalData.CalScreenHeight(88),
            GlobalData.CalScreenWidth(295),
            GlobalData.CalScreenHeight(298));

        m_RectRequestOKBtn = new Rect(
            GlobalData.CalScreenWidth(370),
            GlobalData.CalScreenHeight(395),
            GlobalData.CalScreenWidth(76),
            GlobalData.CalScreenHeight(33));

        m_RectRequestCancelBtn = new Rect(
            GlobalData.CalScreenWidth(460),
            GlobalData.CalScreenHeight(395),
            GlobalData.CalScreenWidth(76),
            GlobalData.CalScreenHeight(33));

            // The shared popup components use UIManager.CommonUIRectManager. The background takes
            // the same suffixed Frame_Popup_01 path as m_TexPopup, so that asset is requested
            // twice in one call.
            _NormalPopUp_img_background = new UIComponent("_NormalPopUp_img_background", UIComponent.UIType.RECT_TEXTURE, "UI/Mission/Frame_Popup_01" + StringData.GetSizeOfScreenAddTailName(), UIManager.CommonUIRectManager);
            _NormalPopUp_txt_title       = new UIComponent("_NormalPopUp_txt_title"     , 0, 0, null   , "TEXT_WHITE_CM"            , UIManager.CommonUIRectManager);
            _NormalPopUp_txt_expression  = new UIComponent("_NormalPopUp_txt_expression", 0, 0, null   , "TEXT_WHITE_ML_TRUE_CLIP", UIManager.CommonUIRectManager);
            _NormalPopUp_btn0            = new UIComponent("_NormalPopUp_btn0"          , 0, 0, null   , "Btn1"                    , UIManager.CommonUIRectManager);
            _NormalPopUp_btn1            = new UIComponent("_NormalPopUp_btn1"          , 0, 0, null   , "Btn1"                    , UIManager.CommonUIRectManager);
            _emptyMissionText = new UIComponent("_emptyMissionText", UIComponent.UIType.RECT_TEXTURE, "UI/Mission/mission_word", UIManager.CommonUIRectManager);
            // Called only after all the popup components above have been assigned, so any of these
            // fields it reads already hold the new objects.
            SetItemInfoPopup();

        // Because && short-circuits, SingleTon.MyChar is dereferenced only after
        // UIManager.m_UIMission passes its null check, and MyChar must then be non-null or the
        // check throws. The list is written to the instance held by UIManager.m_UIMission, which
        // need not be this object. If either check fails, m_RevengeLogList keeps its previous
        // value.
        if (UIManager.m_UIMission != null
            && SingleTon.MyChar.m_RevengeLogMgr != null ) {

            UIManager.m_UIMission.m_RevengeLogList = SingleTon.MyChar.m_RevengeLogMgr.GetList();
        }
    }
}
