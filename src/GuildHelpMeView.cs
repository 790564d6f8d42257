/*
 * Draws and drives a two-pane guild panel with Unity's immediate-mode GUI, switching between a
 * guild mission list and a guild war enemy list by reading `BGuildWar` on every call. The expected
 * order is: the constructor stores the managers and owner-name prefix, `OnStart` builds the
 * mission list and the three row-button styles, and `initGUI` builds every layout rect and sprite
 * and then swaps in the guild's own mission list. Each frame, `OnOnGUINoGroup` draws the
 * scrollable left list, where a row click stores the selected mission or enemy in a field.
 * `OnOnGUI` then draws the frames and the detail panes for that selection, plus a button that
 * sends the matching request. The scroll position is shared between the list drawing and the drag
 * handling run from `OnFixedUpdate`.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

// Show your brother summon guild member
internal class GuildHelpMeView {
    /// <summary>
    /// Missions shown in the left list in mission mode, newest first when added through
    /// `addGuildMission`; every element is cast to `GuildMission`. `Initialization` creates it, and
    /// `initGUI` replaces it with the list object taken from the guild mission manager.
    /// </summary>
    ArrayList _arGuildMissionList = null;
    /// <summary>
    /// Supplies the layout rects registered under owner-prefixed keys; it must be set through the
    /// constructor before `initGUI` runs, since `LeftWnd_init` and `RightWnd_init` call
    /// `RegisterRect` on it.
    /// </summary>
    private RectManager m_RectManager = null;
    private RSGuiManager m_RSGuiMgr = null;
    /// <summary>
    /// Prefix put in front of every key passed to `RegisterRect`, so that separate instances can
    /// register the same rect names under distinct keys.
    /// </summary>
    private string _szOwnerName;

    /// <summary>
    /// Row button looks for the left list: the selected row gets `_styBtnSelected` and every other
    /// row gets `_styBtnNoneSelected`; these are only built in `Initialization`, so `OnStart` has
    /// to run before the list is drawn.
    /// </summary>
    private VALRERENStyle _styBtnNoneSelected = null;
    private VALRERENStyle _styBtnSelected = null;
    private VALRERENStyle _styBtnDisable = null;

    /// <summary>
    /// Read on every GUI call, so the panel can switch between mission mode and guild war mode from
    /// one frame to the next with no call into this class.
    /// </summary>
    public  bool BGuildWar {
        get {
            return SingleTon.MyChar.m_GuildBattleInfoMgr.BGuildWar;
        }
    }

#region LeftWnd UI
    //UI_TITLE
    private Rect Rect_IG_HelpMe_LeftWnd_imgWnd_Title;
    private VALRERENSprite tex_IG_HelpMe_LeftWnd_imgWnd_Title = null;
    private Rect Rect_IG_GuildWar_LeftWnd_imgWnd_Title;
    private VALRERENSprite tex_IG_GuildWar_LeftWnd_imgWnd_Title = null;

    //UI_GuildWAR
    private Rect Rect_IG_GuildWar_Attcker_Guild_Name;
    private Rect Rect_IG_GuildWar_Attcker_Guild_Icon;
    private VALRERENSprite tex_IG_GuildWar_Attcker_Guild_Icon = null;

    private Rect Rect_IG_GuildWar_Attcker_Kill_Count;
    private Rect Rect_IG_GuildWar_Deffender_Kill_Count;

    private Rect Rect_IG_GuildWar_img_VERSUS;
    private VALRERENSprite tex_IG_GuildWar_img_VERSUS = null;

    private Rect Rect_IG_GuildWar_Deffender_Guild_Name;
    private Rect Rect_IG_GuildWar_Deffender_Guild_Icon;
    private VALRERENSprite tex_IG_GuildWar_Deffender_Guild_Icon = null;

    //List Window
    private Rect Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame;
    /// <summary>
    /// One frame sprite drawn in three places: the left list frame and both right-hand detail
    /// frames.
    /// </summary>
    private VALRERENSprite m_pWindow_Inbox = null;

        //_IG_HelpMe_LeftWnd_WantedList
        private CRect _IG_HelpMe_LeftWnd_WantedList_rectScrollViewRect;
        private CRect _IG_HelpMe_LeftWnd_WantedList_rectScroll;
        /// <summary>
        /// Scroll offset of the left list, kept across frames; `BeginScrollView` overwrites it each
        /// frame, `OptimizeScrollList` takes it by reference, and `OnDragScrollView` updates it
        /// from drag input.
        /// </summary>
        private Vector2 _IG_HelpMe_LeftWnd_WantedList_rect_ScrollPos = new Vector2(0, 0);

        private Rect Rect_IG_HelpMe_LeftWnd_btn_WantedList_btnList;
        private Rect Rect_IG_HelpMe_LeftWnd_txt_WantedList_Name;
        private Rect Rect_IG_HelpMe_LeftWnd_img_WantedList_Punch;
        private VALRERENSprite tex_IG_HelpMe_LeftWnd_img_WantedList_Punch = null;
        /// <summary>
        /// Registered rect whose position comes from the `RectManager` rather than from a
        /// hard-coded value; it is offset per row in the same way as the hard-coded row rects.
        /// </summary>
        private CRect _IG_HelpMe_LeftWnd_rect_WantedList_LevelStar;
        private Rect Rect_IG_HelpMe_LeftWnd_img_WantedList_New;
        /// <summary>
        /// Indexed by star count 1 to 5; `LeftWnd_init` allocates six slots and loads only indices
        /// 1 to 5, and the star count worked out in `OnOnGUINoGroup` is always between 1 and 5, so
        /// slot 0 is never read.
        /// </summary>
        private VALRERENSprite[] tex_IG_HelpMe_imgDifficulty = null; // * 5개
        
        //_IG_GuildWar_LeftWnd_WantedList
        private CRect _IG_GuildWar_LeftWnd_rect_EnermyList_Difficulty;
        private Rect Rect_IG_GuildWar_LeftWnd_txt_EnermyList_ElderName;
        private Rect Rect_IG_GuildWar_LeftWnd_txt_EnermyList_ElderLevel;

    /// <summary>
    /// Mission picked in the left list; it drives the right panes and the button in mission mode.
    /// `delGuildMission` clears it when that mission is removed, and `OnRelease` clears it too.
    /// </summary>
    private GuildMission _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate = null;
    /// <summary>
    /// Enemy picked in the left list during guild war; rows are matched to it by account ID, and it
    /// is cleared after an attack request is sent.
    /// </summary>
    private GuildMemberBattleInfo _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate = null;
    #endregion

#region RightWnd UI
    // Cross Bar
    private Rect Rect_IG_HelpMe_img_LeftRightCrossBar;
    private VALRERENSprite tex_IG_HelpMe_img_LeftRightCrossBar = null;

        // ====================
        // | Right Upper Info |
        // ====================
        //UI_TITLE
        private Rect Rect_IG_HelpMe_RightUpWnd_img_Detail_Title;
        private VALRERENSprite tex_IG_HelpMe_RightUpWnd_img_Detail_Title = null;

        //UI_BackGround
        private Rect Rect_IG_HelpMe_RightUpWnd_img_DetailUpSide_InnerFrame;

        //_Detail_BrotherViewer
        private Rect Rect_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewer;
        private VALRERENSprite tex_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewer = null;
        private Rect Rect_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewerBackGround;
        private VALRERENSprite tex_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewerBackGround = null;

        //_AP_EXP_Gold
        private Rect Rect_IG_HelpMe_RightUpWnd_txt_Detail_AP_EXP_Gold_Const;
        private Rect Rect_IG_HelpMe_RightUpWnd_txt_Detail_AP_Value;
        private Rect Rect_IG_HelpMe_RightUpWnd_txt_Detail_EXP_Value;
        private Rect Rect_IG_HelpMe_RightUpWnd_txt_Detail_GOLD_Value;

        //_ElderName_ElderLv
            private Rect Rect_IG_HelpMe_RightUpWnd_txt_Detail_ElderLevelValue;
            private Rect Rect_IG_HelpMe_RightUpWnd_txt_Detail_ElderNameValue;

    /// <summary>
    /// Registered rect for the battle place picture, drawn inside the upper right group, so its
    /// coordinates are relative to the upper frame.
    /// </summary>
    private CRect _IG_GuildWar_RightUpWnd_img_Place;
    private Rect Rect_IG_GuildWar_RightUpWnd_img_PlaceBackGround;
    private VALRERENSprite tex_IG_GuildWar_RightUpWnd_img_PlaceBackGround = null;
    private Rect Rect_IG_GuildWar_RightUpWnd_img_BattleMark;
    private VALRERENSprite tex_IG_GuildWar_RightUpWnd_img_BattleMark = null;

    private Rect Rect_IG_GuildWar_RightUpWnd_txt_Place_static;
    private Rect Rect_IG_GuildWar_RightUpWnd_txt_Place_name;

        // ======================
        // | Right Lower Info   |
        // ======================
        //UI_BackGround
        private Rect Rect_IG_HelpMe_RightDownWnd_img_DetailDownSide_InnerFrame;
   
        //Ranking
        private Rect Rect_IG_HelpMe_RightDownWnd_txt_Detail_Ranking_Const;

        //Honor
        private Rect Rect_IG_HelpMe_RightDownWnd_txt_Detail_Honor_Const;
        
        //Notorious
        private Rect Rect_IG_HelpMe_RightDownWnd_txt_Detail_Notorious_Const;

        private Rect Rect_IG_HelpMe_RightDownWnd_txt_Detail_Ranking_Value;
        private Rect Rect_IG_HelpMe_RightDownWnd_txt_Detail_Honor_Value;
        private Rect Rect_IG_HelpMe_RightDownWnd_txt_Detail_Notorious_Value;

        //Brothers
        private Rect Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherName_Const;
        private Rect Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherNamelValue;
        private Rect Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherLevelValue;

        //Guild WAR
        private Rect Rect_IG_GuildWar_RightDownWnd_txt_Detail_ElderName;
        private Rect Rect_IG_GuildWar_RightDownWnd_txt_Detail_BrotherName;
        private Rect Rect_IG_GuildWar_RightDownWnd_txt_Detail_ConsumedAP;
        private Rect Rect_IG_GuildWar_RightDownWnd_txt_Detail_DeadCount;

        //Bottom
        private Rect Rect_IG_HelpMe_RightDownWnd_btn_Battle;
        /// <summary>
        /// Style of the single bottom button, which in both modes shows the same text and differs
        /// only in the request it sends.
        /// </summary>
        VALRERENStyle Style_Button = null;

#endregion

    /// <summary>
    /// Only stores its arguments through `InitWithInstance`; no list, style or rect exists until
    /// `OnStart` and `initGUI` are called.
    /// </summary>
    public GuildHelpMeView(RectManager RectManager, RSGuiManager RSGuiMgr, string szOwnerName = "")
    {
        InitWithInstance(RectManager, RSGuiMgr, szOwnerName);
    }

    /// <summary>
    /// Creates an empty mission list and the three row styles from the guild atlas; each style
    /// pairs a normal sprite with the same selected-state sprite.
    /// </summary>
    protected void Initialization()
    {
        _arGuildMissionList = new ArrayList();

        _styBtnNoneSelected = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "longbutton_ing", "longbutton_select");
        _styBtnSelected = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "longbutton_select", "longbutton_select");
        _styBtnDisable = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "longbutton_finish", "longbutton_select");
    }

    /// <summary>
    /// Builds all layout rects and sprites, the left pane first and then the right; the right pass
    /// ends by replacing the mission list. It must run again after `finalizeGUI` before anything is
    /// drawn.
    /// </summary>
    public void initGUI()
    {
        LeftWnd_init();
        RightWnd_init();
    }

    /// <summary>
    /// Each hard-coded rect is scaled through `GlobalData.CalScreenWidth` and `CalScreenHeight`, so
    /// all values here are in the design's unscaled units.
    /// </summary>
    protected void LeftWnd_init()
    {
        // ===================
        // | Left Upper Info |
        // ===================
        Rect_IG_HelpMe_LeftWnd_imgWnd_Title = new Rect(GlobalData.CalScreenWidth(20f), GlobalData.CalScreenHeight(12f)
            , GlobalData.CalScreenWidth(89f), GlobalData.CalScreenHeight(27f));
        tex_IG_HelpMe_LeftWnd_imgWnd_Title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Guild Help", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        // War title rect, used in place of the help title rect when `BGuildWar` is true.
        Rect_IG_GuildWar_LeftWnd_imgWnd_Title = new Rect(GlobalData.CalScreenWidth(12.1640835f), GlobalData.CalScreenHeight(9.974636f)
            , GlobalData.CalScreenWidth(89f), GlobalData.CalScreenHeight(27f));
        tex_IG_GuildWar_LeftWnd_imgWnd_Title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Guild War", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        //GuildWAR
        Rect_IG_GuildWar_Attcker_Guild_Name = new Rect(GlobalData.CalScreenWidth(157.38191f), GlobalData.CalScreenHeight(80f), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(40));
        // Only the size of this icon rect is fixed here; at draw time `LeftWnd_CommonGuildWar`
        // moves it next to the measured guild name.
        Rect_IG_GuildWar_Attcker_Guild_Icon = new Rect(GlobalData.CalScreenWidth(33.69061f), GlobalData.CalScreenHeight(70f), GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
        tex_IG_GuildWar_Attcker_Guild_Icon = VALRERENAtlasManager.Instance.getVALRERENSprite("icon_guildwar_attack", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        Rect_IG_GuildWar_Attcker_Kill_Count = new Rect(GlobalData.CalScreenWidth(207.554f), GlobalData.CalScreenHeight(80f), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(40));
        Rect_IG_GuildWar_img_VERSUS = new Rect(GlobalData.CalScreenWidth(415.84232f), GlobalData.CalScreenHeight(70f), GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
        tex_IG_GuildWar_img_VERSUS = VALRERENAtlasManager.Instance.getVALRERENSprite("icon_guildwar_vs", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        
        Rect_IG_GuildWar_Deffender_Guild_Name = new Rect(GlobalData.CalScreenWidth(400.4758f), GlobalData.CalScreenHeight(80f), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(40));
        Rect_IG_GuildWar_Deffender_Guild_Icon = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(70f), GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(32));
        tex_IG_GuildWar_Deffender_Guild_Icon = VALRERENAtlasManager.Instance.getVALRERENSprite("icon_guildwar_defense", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        Rect_IG_GuildWar_Deffender_Kill_Count = new Rect(GlobalData.CalScreenWidth(452.86853f), GlobalData.CalScreenHeight(80f), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(40));
        

        //list Window
        Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame = new Rect(GlobalData.CalScreenWidth(20.8f) + GlobalData.CalScreenWidth(12.782317f), GlobalData.CalScreenHeight(13.0f) + GlobalData.CalScreenHeight(45.6120223f)
            , GlobalData.CalScreenWidth(287f), GlobalData.CalScreenHeight(292f));
        // The inner frame rect is the sum of two offsets on each axis; its origin is also added to
        // the scroll rect when drag input is handled.
        m_pWindow_Inbox = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        // The scroll viewport and content rects come from the `RectManager` under owner-prefixed
        // names rather than from fixed values.
        _IG_HelpMe_LeftWnd_WantedList_rectScrollViewRect = m_RectManager.RegisterRect(AddOwnerName("_IG_HelpMe_LeftWnd_WantedList_rectScrollViewRect"));
        _IG_HelpMe_LeftWnd_WantedList_rectScroll = m_RectManager.RegisterRect(AddOwnerName("_IG_HelpMe_LeftWnd_WantedList_rectScroll"));

        // Row rects are in scroll content coordinates for the first row; the list drawing copies
        // them and shifts the copies down one row height at a time.
        Rect_IG_HelpMe_LeftWnd_btn_WantedList_btnList = new Rect(GlobalData.CalScreenWidth(11.1717491f), GlobalData.CalScreenHeight(1.3731505f),
                GlobalData.CalScreenWidth(262.80014f), GlobalData.CalScreenHeight(41.36176f));
        Rect_IG_HelpMe_LeftWnd_txt_WantedList_Name = new Rect(GlobalData.CalScreenWidth(46.1357155f), GlobalData.CalScreenHeight(0.7934198f),
                GlobalData.CalScreenWidth(238.44028f), GlobalData.CalScreenHeight(43.14773f));
        Rect_IG_HelpMe_LeftWnd_img_WantedList_Punch = new Rect(GlobalData.CalScreenWidth(217.70352f), GlobalData.CalScreenHeight(2.8337626f),
                GlobalData.CalScreenWidth(44.081932f), GlobalData.CalScreenHeight(37.012047f));
        tex_IG_HelpMe_LeftWnd_img_WantedList_Punch = VALRERENAtlasManager.Instance.getVALRERENSprite("battle", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        _IG_HelpMe_LeftWnd_rect_WantedList_LevelStar = m_RectManager.RegisterRect(AddOwnerName("_IG_HelpMe_LeftWnd_rect_WantedList_LevelStar"));
        Rect_IG_HelpMe_LeftWnd_img_WantedList_New = new Rect(GlobalData.CalScreenWidth(1.5214177f), GlobalData.CalScreenHeight(0.71042603f),
                GlobalData.CalScreenWidth(46.30969f), GlobalData.CalScreenHeight(42.79518f));

        //난이도 텍스쳐
        tex_IG_HelpMe_imgDifficulty = new VALRERENSprite[6]; // 6 == (5 + NULL)
        // Starts at 1 so that the sprite named with star count n lands in slot n; slot 0 stays
        // null.
        for (int i = 1; i < 6; ++i) {
            tex_IG_HelpMe_imgDifficulty[i] = VALRERENAtlasManager.Instance.getVALRERENSprite("misson_star" + i, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        }

        //GuildWar LEFT
        _IG_GuildWar_LeftWnd_rect_EnermyList_Difficulty = m_RectManager.RegisterRect(AddOwnerName("_IG_GuildWar_LeftWnd_rect_EnermyList_Difficulty"));
        // Row text rects for the war enemy list, laid out against each row in the same way as the
        // mission row rects.
        Rect_IG_GuildWar_LeftWnd_txt_EnermyList_ElderName = new Rect(GlobalData.CalScreenWidth(54.909336f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(40));
        Rect_IG_GuildWar_LeftWnd_txt_EnermyList_ElderLevel = new Rect(GlobalData.CalScreenWidth(64.095604f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(40));

    }

    /// <summary>
    /// Lays out the cross bar, the upper detail frame with its mission and war content, the lower
    /// detail frame and the bottom button. It ends by taking the guild's mission list, so
    /// `SingleTon.MyChar.m_MyGuild` must already be available.
    /// </summary>
    protected void RightWnd_init()
    {
        // Cross Bar
        Rect_IG_HelpMe_img_LeftRightCrossBar  = new Rect(GlobalData.CalScreenWidth(354.841125f), GlobalData.CalScreenHeight(42.334843f)
            , GlobalData.CalScreenWidth(47f), GlobalData.CalScreenHeight(371.07327f));
        tex_IG_HelpMe_img_LeftRightCrossBar = VALRERENAtlasManager.Instance.getVALRERENSprite("guild_help crop", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        
        // Upper Panel
        Rect_IG_HelpMe_RightUpWnd_img_Detail_Title                     = new Rect(GlobalData.CalScreenWidth(398.49326f),  GlobalData.CalScreenHeight(17.794608f) - GlobalData.CalScreenHeight(7.794608f), GlobalData.CalScreenWidth(113f), GlobalData.CalScreenHeight(27f));
        // Detail title sprite, drawn only in mission mode.
        tex_IG_HelpMe_RightUpWnd_img_Detail_Title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Misson_notice", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        // Upper detail frame; the rects that follow, up to the lower frame, are used inside a GUI
        // group begun on this rect, so they are relative to its corner.
        Rect_IG_HelpMe_RightUpWnd_img_DetailUpSide_InnerFrame  = new Rect(GlobalData.CalScreenWidth(418.801697f) , GlobalData.CalScreenHeight(57.693466f)
            , GlobalData.CalScreenWidth(295f), GlobalData.CalScreenHeight(167f));

        // Brother Detail
        NpcTemplate pBrother = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(500);

        // Brother viewer picture and its backing frame; the frame is a little larger so it
        // surrounds the picture.
        Rect_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewer     = new Rect(GlobalData.CalScreenWidth(9.206199f), GlobalData.CalScreenHeight(11.480361f),
                GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(100));
        tex_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewer = VALRERENAtlasManager.Instance.getVALRERENSprite("CT_P_GCCa2C", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        Rect_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewerBackGround = new Rect(GlobalData.CalScreenWidth(9.774982f), GlobalData.CalScreenHeight(11.47016f),
                GlobalData.CalScreenWidth(105), GlobalData.CalScreenHeight(105));
        tex_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewerBackGround = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Mission_Picture", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        // The AP, EXP and Gold value rects sit in a column beside this shared label rect, roughly
        // one text line apart.
        Rect_IG_HelpMe_RightUpWnd_txt_Detail_AP_EXP_Gold_Const = new Rect(GlobalData.CalScreenWidth(122.13966f), GlobalData.CalScreenHeight(4.004122f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(59.33351f));

        Rect_IG_HelpMe_RightUpWnd_txt_Detail_AP_Value = new Rect(GlobalData.CalScreenWidth(156.29524f), GlobalData.CalScreenHeight(11.910739f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(17.3494f));

        Rect_IG_HelpMe_RightUpWnd_txt_Detail_EXP_Value = new Rect(GlobalData.CalScreenWidth(156.29524f), GlobalData.CalScreenHeight(27.209202f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(17.3494f));

        Rect_IG_HelpMe_RightUpWnd_txt_Detail_GOLD_Value = new Rect(GlobalData.CalScreenWidth(154.95593f), GlobalData.CalScreenHeight(42.405033f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(17.3494f));

        // Only the y and size of this rect count; at draw time its x is replaced by the name
        // rect's x plus the measured width of the name.
        Rect_IG_HelpMe_RightUpWnd_txt_Detail_ElderLevelValue = new Rect(
            GlobalData.CalScreenWidth(168.69907f), GlobalData.CalScreenHeight(95.285164f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(28.915665f));
        Rect_IG_HelpMe_RightUpWnd_txt_Detail_ElderNameValue = new Rect(
            GlobalData.CalScreenWidth(129.63301f), GlobalData.CalScreenHeight(96.39368f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(28.915665f));

        // 기사단상황.
        _IG_GuildWar_RightUpWnd_img_Place = m_RectManager.RegisterRect(AddOwnerName("_IG_GuildWar_RightUpWnd_img_Place"));
        // Background and battle mark for the war place view, relative to the upper frame group.
        Rect_IG_GuildWar_RightUpWnd_img_PlaceBackGround    = new Rect(GlobalData.CalScreenWidth(14.020546f), GlobalData.CalScreenHeight(6.354445f)
            , GlobalData.CalScreenWidth(268.915680f), GlobalData.CalScreenHeight(136.970856f));
        tex_IG_GuildWar_RightUpWnd_img_PlaceBackGround = VALRERENAtlasManager.Instance.getVALRERENSprite("area_bg", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        Rect_IG_GuildWar_RightUpWnd_img_BattleMark    = new Rect(GlobalData.CalScreenWidth(249.37202f), GlobalData.CalScreenHeight(108.706825f)
            , GlobalData.CalScreenWidth(32f), GlobalData.CalScreenHeight(32f));
        tex_IG_GuildWar_RightUpWnd_img_BattleMark = VALRERENAtlasManager.Instance.getVALRERENSprite("icon_guildwar_war", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        Rect_IG_GuildWar_RightUpWnd_txt_Place_static = new Rect(GlobalData.CalScreenWidth(12.635478f), GlobalData.CalScreenHeight(135.322983f),
            GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(40));
        Rect_IG_GuildWar_RightUpWnd_txt_Place_name   = new Rect(GlobalData.CalScreenWidth(97.09054f), GlobalData.CalScreenHeight(135.17601f),
            GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(40));

        // ======================
        // | Right Lower Info   |
        // ======================

        Rect_IG_HelpMe_RightDownWnd_img_DetailDownSide_InnerFrame = new Rect(GlobalData.CalScreenWidth(418.834229f), GlobalData.CalScreenHeight(231.096771f)
            , GlobalData.CalScreenWidth(295f), GlobalData.CalScreenHeight(167f));

        // Labels and values of the lower detail frame, relative to that frame because they are
        // drawn inside a group begun on it.
        Rect_IG_HelpMe_RightDownWnd_txt_Detail_Ranking_Const = new Rect(GlobalData.CalScreenWidth(11.0957f), GlobalData.CalScreenHeight(24.051708f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(28.915665f));

        Rect_IG_HelpMe_RightDownWnd_txt_Detail_Honor_Const = new Rect(GlobalData.CalScreenWidth(156.74052f), GlobalData.CalScreenHeight(22.55764f),
            GlobalData.CalScreenWidth(141.9904f), GlobalData.CalScreenHeight(28.915665f));

        Rect_IG_HelpMe_RightDownWnd_txt_Detail_Notorious_Const = new Rect(GlobalData.CalScreenWidth(11.0957f), GlobalData.CalScreenHeight(47.302658f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(28.915665f));

        Rect_IG_HelpMe_RightDownWnd_txt_Detail_Ranking_Value = new Rect(GlobalData.CalScreenWidth(59.65954f), GlobalData.CalScreenHeight(23.795338f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(28.915665f));

        Rect_IG_HelpMe_RightDownWnd_txt_Detail_Honor_Value = new Rect(GlobalData.CalScreenWidth(207.00343f), GlobalData.CalScreenHeight(23.743282f),
             GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(28.915665f));

        Rect_IG_HelpMe_RightDownWnd_txt_Detail_Notorious_Value = new Rect(GlobalData.CalScreenWidth(61.59257f), GlobalData.CalScreenHeight(50.262833f),
            GlobalData.CalScreenWidth(115.77425f), GlobalData.CalScreenHeight(23.13253f));

        //Brother name

        Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherName_Const = new Rect(GlobalData.CalScreenWidth(11.865063f), GlobalData.CalScreenHeight(1.14062953f),
            GlobalData.CalScreenWidth(157.59221f), GlobalData.CalScreenHeight(28.915665f));

        Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherNamelValue = new Rect(GlobalData.CalScreenWidth(58.212795f), GlobalData.CalScreenHeight(0.892908335f),
            GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(30));

        // A zero origin is fine here: the draw code overwrites x with the brother name position
        // plus its measured width.
        Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherLevelValue = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0),
            GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(30));
        
        //GuildWAR Battle Info
        Rect_IG_GuildWar_RightDownWnd_txt_Detail_ElderName = new Rect(GlobalData.CalScreenWidth(20f), GlobalData.CalScreenHeight(0 + 5.7335691f),
            GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(40));
        // War detail rows share x = 20 and are stacked at about 38-unit steps below the elder name
        // row.
        Rect_IG_GuildWar_RightDownWnd_txt_Detail_BrotherName = new Rect(GlobalData.CalScreenWidth(20f), GlobalData.CalScreenHeight(43.344368f), 
            GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(40));
        Rect_IG_GuildWar_RightDownWnd_txt_Detail_ConsumedAP = new Rect(GlobalData.CalScreenWidth(20f), GlobalData.CalScreenHeight(81.48883f),
            GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(40));
        Rect_IG_GuildWar_RightDownWnd_txt_Detail_DeadCount = new Rect(GlobalData.CalScreenWidth(20f), GlobalData.CalScreenHeight(119.06628f),
            GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(40));

        // Drawn after both groups have ended, so this rect is in panel coordinates rather than
        // frame-relative coordinates.
        Rect_IG_HelpMe_RightDownWnd_btn_Battle                // 소탕!
            = new Rect(GlobalData.CalScreenWidth(186.817078f), GlobalData.CalScreenHeight(362.570892f),
            GlobalData.CalScreenWidth(128.24998f), GlobalData.CalScreenHeight(44.53824f));

        // Bottom button style with a normal sprite and an effect sprite.
        Style_Button = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "button_S", "button_S_effect");

        // Replaces the list made in `Initialization` with the object returned by the guild mission
        // manager, so the view shows and edits that object.
        setGuildMissionList(SingleTon.MyChar.m_MyGuild.m_GuildMissionMgr.GetList());
    }

    /// <summary>
    /// Drops the references to sprites and registered rects. Drawing the lists or the war place
    /// after this, without calling `initGUI` again, dereferences null `CRect` fields. Plain `Rect`
    /// fields are structs and keep their values.
    /// </summary>
    public void finalizeGUI()
    {
        // LeftWnd UI
        //UI_TITLE
        tex_IG_HelpMe_LeftWnd_imgWnd_Title = null;
        tex_IG_GuildWar_LeftWnd_imgWnd_Title = null;

        tex_IG_GuildWar_Attcker_Guild_Icon = null;
        tex_IG_GuildWar_img_VERSUS = null;
        tex_IG_GuildWar_Deffender_Guild_Icon = null;
            
        //_IG_HelpMe_LeftWnd_WantedList
        _IG_HelpMe_LeftWnd_WantedList_rectScrollViewRect = null;
        _IG_HelpMe_LeftWnd_WantedList_rectScroll = null;
        tex_IG_HelpMe_LeftWnd_img_WantedList_Punch = null;
        _IG_HelpMe_LeftWnd_rect_WantedList_LevelStar = null;
        tex_IG_HelpMe_imgDifficulty = null;

        _IG_GuildWar_LeftWnd_rect_EnermyList_Difficulty = null;

        // Cross Bar
        tex_IG_HelpMe_img_LeftRightCrossBar = null;

        // Right Upper Info
        //UI_TITLE
        tex_IG_HelpMe_RightUpWnd_img_Detail_Title = null;

        //_Detail_BrotherViewer
        tex_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewer = null;
        tex_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewerBackGround = null;

        _IG_GuildWar_RightUpWnd_img_Place = null;
        tex_IG_GuildWar_RightUpWnd_img_PlaceBackGround = null;
        tex_IG_GuildWar_RightUpWnd_img_BattleMark = null;
    }

    /// <summary>
    /// Stores the owner prefix and the two managers; it does not build anything, so it can be
    /// called again to rebind the view before `initGUI`.
    /// </summary>
    public void InitWithInstance(RectManager RectManager, RSGuiManager RSGuiMgr, string szOwnerName)
    {
        _szOwnerName = szOwnerName;

        m_RectManager = RectManager;
        m_RSGuiMgr = RSGuiMgr;
    }

    /// <summary>
    /// Removing the same ID first keeps mission IDs unique in the list, and inserting at index 0
    /// puts the newest mission at the top. Example: for the list [7, 3], adding mission 3 gives [3,
    /// 7].
    /// </summary>
    public void addGuildMission(GuildMission mission)
    {
        delGuildMission(mission.m_dwMissionID);
        _arGuildMissionList.Insert(0, mission);
    }

    /// <summary>
    /// Keeps the given object as is and does not copy it, so `addGuildMission`, `delGuildMission`
    /// and `OnRelease` change that same object.
    /// </summary>
    public void setGuildMissionList(ArrayList arHelpMeList)
    {
        _arGuildMissionList = arHelpMeList;
    }

    /// <summary>
    /// Removes the first mission whose ID matches and stops, so with duplicate IDs only one entry
    /// goes; an ID that is not found leaves the list and the selection untouched.
    /// </summary>
    public void delGuildMission(uint dwMissionID)
    {
        // The count is cached in `i`, which is fine only because the loop breaks right after the
        // single `RemoveAt`.
        for (int i = _arGuildMissionList.Count, j = 0; j < i ; ++j) {
            GuildMission pMission = (GuildMission)_arGuildMissionList[j];
            if (pMission.m_dwMissionID == dwMissionID) {
                // Clears the selection by ID, so the right panes and the button stop acting on a
                // mission that is no longer listed.
                if (null != _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate && _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_dwMissionID == dwMissionID) {
                    _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate = null;
                }
                _arGuildMissionList.RemoveAt(j);
                break;
            }
        }
    }


    /// <summary>
    /// Builds the key given to `RegisterRect` by putting the owner prefix in front. Example: owner
    /// "X" turns "_IG_HelpMe_LeftWnd_WantedList_rectScroll" into
    /// "X_IG_HelpMe_LeftWnd_WantedList_rectScroll".
    /// </summary>
    protected string AddOwnerName(string szText)
    {
        return _szOwnerName + szText;
    }

    // OnOnGUIHide
    protected void LeftWnd_OnOnGUIHide()
    {

    }

    protected void LeftWnd_OnUpdate()
    {

    }

    protected void LeftWnd_OnFixedUpdate()
    {

    }

    /// <summary>
    /// Both branches draw the same inner frame; they differ only in which title sprite and title
    /// rect are used.
    /// </summary>
    protected void LeftWnd_OnOnGUI()
    {
        // ===================
        // | Left Upper Info |
        // ===================
        if (true == BGuildWar) {
            Vector2 drawPosition_TITLE = new Vector2(Rect_IG_GuildWar_LeftWnd_imgWnd_Title.x, Rect_IG_GuildWar_LeftWnd_imgWnd_Title.y);
            Vector2 drawScale_TITLE = new Vector2(Rect_IG_GuildWar_LeftWnd_imgWnd_Title.width, Rect_IG_GuildWar_LeftWnd_imgWnd_Title.height);
            Rect destRect_TITLE = new Rect(drawPosition_TITLE.x, drawPosition_TITLE.y, drawScale_TITLE.x, drawScale_TITLE.y);
            FCGUIExtendStatic.DrawTexture(destRect_TITLE, tex_IG_GuildWar_LeftWnd_imgWnd_Title);

            //UI_InnerFrame
            Vector2 drawPosition = new Vector2(Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.x, Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.y);
            Vector2 drawScale = new Vector2(Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.width, Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.height);
            Rect destRect = new Rect(drawPosition.x, drawPosition.y, drawScale.x, drawScale.y);
            FCGUIExtendStatic.DrawTexture(destRect, m_pWindow_Inbox);
        }else{
            Vector2 drawPosition_TITLE = new Vector2(Rect_IG_HelpMe_LeftWnd_imgWnd_Title.x, Rect_IG_HelpMe_LeftWnd_imgWnd_Title.y);
            Vector2 drawScale_TITLE = new Vector2(Rect_IG_HelpMe_LeftWnd_imgWnd_Title.width, Rect_IG_HelpMe_LeftWnd_imgWnd_Title.height);
            Rect destRect_TITLE = new Rect(drawPosition_TITLE.x, drawPosition_TITLE.y, drawScale_TITLE.x, drawScale_TITLE.y);
            FCGUIExtendStatic.DrawTexture(destRect_TITLE, tex_IG_HelpMe_LeftWnd_imgWnd_Title);

            //UI_InnerFrame
            Vector2 drawPosition = new Vector2(Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.x, Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.y);
            Vector2 drawScale = new Vector2(Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.width, Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.height);
            Rect destRect = new Rect(drawPosition.x, drawPosition.y, drawScale.x, drawScale.y);
            FCGUIExtendStatic.DrawTexture(destRect, m_pWindow_Inbox);
        }
    }

    /// <summary>
    /// Draws the war header: kill points and name for each guild with an icon, and a versus mark
    /// between them. It draws nothing until guild info for both guild IDs is known locally.
    /// </summary>
    public void  LeftWnd_CommonGuildWar() {

        //Guild WAR
        GuildBattleInfo pBattle = SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleResult;

        // Guild IDs from the battle manager; an ID of 0 is never requested from the server.
        uint dwAttGuild = SingleTon.MyChar.m_GuildBattleInfoMgr.getAttackerGuildID();
        uint dwDefGuild = SingleTon.MyChar.m_GuildBattleInfoMgr.getDeffencerGuildID();

        GuildInfo pAttGuildInfo = SingleTon.MyChar.m_GuildMgr.GetGuildInfo(dwAttGuild);
        GuildInfo pDefGuildInfo = SingleTon.MyChar.m_GuildMgr.GetGuildInfo(dwDefGuild);
        // Set to false if either guild is unknown, so the header is drawn all or nothing and
        // `m_szName` is never read from a null info.
        bool bSetGuildInfo = true;
        if (pAttGuildInfo == null) {
            // The request flag on the battle result stops a new info request from going out on
            // every frame while the reply is pending; it is set before the send.
            if (dwAttGuild != 0 && pBattle.bReqAttackGuildInfo == false) {
                pBattle.bReqAttackGuildInfo = true;
                SingleTon.MyChar.SendCS_IF_GUILDINFO_REQ(dwAttGuild);
            }
            bSetGuildInfo = false;
        }
        if (pDefGuildInfo == null) {
            if (dwDefGuild != 0 && pBattle.bReqOccupateGuildInfo == false) {
                pBattle.bReqOccupateGuildInfo = true;
                SingleTon.MyChar.SendCS_IF_GUILDINFO_REQ(dwDefGuild);
            }
            bSetGuildInfo = false;
        }
        // Attacker score is `dwChallengeWinPoint` and defender score is `dwOccupationWinPoint`,
        // each formatted through the same string entry.
        if  (bSetGuildInfo) { 
            uint KillScoreAttackGuild = pBattle.dwChallengeWinPoint;
            uint KillScoreDeffendGuild = pBattle.dwOccupationWinPoint;

            string szAttGuildName = pAttGuildInfo.m_szName;
            string szDefGuildName = pDefGuildInfo.m_szName;

            string szTemp = StringData.GetStringData(StringData.GuildHelpMeView_2, KillScoreAttackGuild.ToString());

            GUI.Label(Rect_IG_GuildWar_Attcker_Kill_Count, szTemp, GlobalData.GetGUIStyle(eGUIStyle.Text40));

            Rect rtNameRect = Rect_IG_GuildWar_Attcker_Guild_Name;
            // The attacker name rect is moved to sit beside the measured kill text on the left
            // side, and the icon is then moved beside the measured name. Each placement uses the
            // rect produced by the step before it.
            StringManager.getPositionClosedTarget(ref szTemp, Rect_IG_GuildWar_Attcker_Kill_Count, ref rtNameRect, StringManager.eTextBy.eTB_LEFT);
            GUI.Label(rtNameRect, szAttGuildName, GlobalData.GetGUIStyle(eGUIStyle.TEXT_GREEN_UR));

            Rect rtIconRect = Rect_IG_GuildWar_Attcker_Guild_Icon;
            StringManager.getPositionClosedTarget(ref szAttGuildName, rtNameRect, ref rtIconRect, StringManager.eTextBy.eTB_LEFT);
            FCGUIExtendStatic.DrawTexture(rtIconRect, tex_IG_GuildWar_Attcker_Guild_Icon);

            FCGUIExtendStatic.DrawTexture(Rect_IG_GuildWar_img_VERSUS, tex_IG_GuildWar_img_VERSUS);

            szTemp = StringData.GetStringData(StringData.GuildHelpMeView_2, KillScoreDeffendGuild.ToString());
            GUI.Label(Rect_IG_GuildWar_Deffender_Kill_Count, szTemp, GlobalData.GetGUIStyle(eGUIStyle.Text20));

            rtNameRect = Rect_IG_GuildWar_Deffender_Guild_Name;
            // The defender side chains the same way but with `eTB_RIGHT`, placing the name and
            // then the icon beside the defender's kill text.
            StringManager.getPositionClosedTarget(ref szTemp, Rect_IG_GuildWar_Deffender_Kill_Count, ref rtNameRect, StringManager.eTextBy.eTB_RIGHT);
            GUI.Label(rtNameRect, szDefGuildName, GlobalData.GetGUIStyle(eGUIStyle.Text9));

            rtIconRect = Rect_IG_GuildWar_Deffender_Guild_Icon;
            StringManager.getPositionClosedTarget(ref szDefGuildName, rtNameRect, ref rtIconRect, StringManager.eTextBy.eTB_RIGHT);
            FCGUIExtendStatic.DrawTexture(rtIconRect, tex_IG_GuildWar_Deffender_Guild_Icon);
        }



    }

    // OnOnGUIHide
    protected void RightWnd_OnOnGUIHide()
    {

    }

    protected void RightWnd_OnUpdate()
    {

    }

    protected void RightWnd_OnFixedUpdate()
    {

    }

    /// <summary>
    /// Works out where a level tag should start after a name, and which text style colours it.
    /// `fPlusX` gets the name's width in the Text20 style plus a 5-unit gap, or stays 0 when the
    /// width measures 0. `szName` is only read.
    /// </summary>
    protected void getPositionLevel(ref string szName, int nLevelGap, ref float fPlusX, out GUIStyle refStyle)
    {
        GUIContent pContent = new GUIContent(szName);

        // Example: a name measuring 60 wide gives `fPlusX` = 65, so the level tag starts 65 units
        // right of the name's x.
        fPlusX = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(pContent).x;
        if (0 != fPlusX)
        {
            fPlusX += 5;
        }

        // The style is chosen from the level gap, brother level minus player level: -2 or below
        // gives Text28, -1 Text34, 0 Text22, 1 Text44, and 2 or above Text45. Example: a brother
        // level 12 against a player level 11 gives a gap of 1, so Text44.
        if (nLevelGap <= -2)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text28);
        }
        else if (-1 == nLevelGap)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text34);
        }
        else if (0 == nLevelGap)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text22);
        }
        else if (1 == nLevelGap)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text44);
        }
        else if (2 <= nLevelGap)
        {
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text45);
        }
        else
        {
            // Every integer falls into one of the five branches above, so this branch is not
            // reached; it exists so that `refStyle` is assigned on every path.
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text28);  // 안온다.
        }
    }

    // OnOnGUI
    protected void RightWnd_OnOnGUI()
    {
        // Cross Bar
        FCGUIExtendStatic.DrawTexture(Rect_IG_HelpMe_img_LeftRightCrossBar, tex_IG_HelpMe_img_LeftRightCrossBar);

        // ====================
        // | Right Upper Info |
        // ====================
        //UI_BackGround
        FCGUIExtendStatic.DrawTexture(Rect_IG_HelpMe_RightUpWnd_img_DetailUpSide_InnerFrame, m_pWindow_Inbox);
        
        
        // Draws the cross bar, the upper frame, its content, the lower frame, its content and then
        // the bottom button, in that order. Because everything draws in call order, each frame
        // sprite is drawn before the group that puts text over it.
        if (false == BGuildWar) {
            //UI_TITLE
            FCGUIExtendStatic.DrawTexture(Rect_IG_HelpMe_RightUpWnd_img_Detail_Title, tex_IG_HelpMe_RightUpWnd_img_Detail_Title);
        }

        // Content drawn until the matching `EndGroup` is clipped to the upper frame and placed
        // relative to its corner; the `EndGroup` call is outside every branch, so the pair always
        // matches.
        FCGUIExtendStatic.BeginGroup(Rect_IG_HelpMe_RightUpWnd_img_DetailUpSide_InnerFrame);
        if (true == BGuildWar) {
            // Looks up occupation data for the battle place ID; when none is found the upper frame
            // stays empty.
            MapOccupationInfo pMapInfo = SingleTon.MyChar.m_MapOccupationMgr.GetData( SingleTon.MyChar.m_GuildBattleInfoMgr.getGuildBattlePlaceID() );
            if (null != pMapInfo) {
                PlaceDataTemplate pMapTemp = pMapInfo.PlaceInfo;

                GuildBattleConstInfoMgr pConstInfo = SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleConstInfo;
                int nBattleMinute = pConstInfo.GUILD_BATTLE_DURATION_TIME_MINUTE.nValue;

                //UI_BackGround
                FCGUIExtendStatic.DrawTexture(Rect_IG_GuildWar_RightUpWnd_img_PlaceBackGround, tex_IG_GuildWar_RightUpWnd_img_PlaceBackGround);

                // Draws the place's own texture over the generic area background and under the
                // battle mark, as the order of these three calls sets.
                FCGUIExtendStatic.DrawTexture(_IG_GuildWar_RightUpWnd_img_Place.rect, pMapTemp.m_pTexture);

                FCGUIExtendStatic.DrawTexture(Rect_IG_GuildWar_RightUpWnd_img_BattleMark, tex_IG_GuildWar_RightUpWnd_img_BattleMark);

                GUI.Label(Rect_IG_GuildWar_RightUpWnd_txt_Place_static, StringData.GetStringData(StringData.GuildHelpMeView_0), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                GUI.Label(Rect_IG_GuildWar_RightUpWnd_txt_Place_name, pMapTemp.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text34));
            }
        } else {
            // With no mission selected, the upper frame shows only its background frame sprite.
            if (null != _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate) {
                //UI_BackGround
                FCGUIExtendStatic.DrawTexture(Rect_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewerBackGround, tex_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewerBackGround);
                ////NPC IMAGE Image Display Start ////
                FCGUIExtendStatic.DrawTexture(Rect_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewer, tex_IG_HelpMe_RightUpWnd_img_Detail_BrotherViewer);

                string szConst = StringData.GetStringData(StringData.StringManager_96);

                //_AP_EXP_GOLD
                GUI.Label(Rect_IG_HelpMe_RightUpWnd_txt_Detail_AP_EXP_Gold_Const, szConst, GlobalData.GetGUIStyle(eGUIStyle.Text30));
                GUI.Label(Rect_IG_HelpMe_RightUpWnd_txt_Detail_AP_Value, _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_wUseAp.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text35));
                GUI.Label(Rect_IG_HelpMe_RightUpWnd_txt_Detail_EXP_Value, _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_dwExp.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text36));
                GUI.Label(Rect_IG_HelpMe_RightUpWnd_txt_Detail_GOLD_Value, _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_dwMoney.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text36));

                string szTemp = _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_szElderName;
                // A positive gap means the brother is above the player's level; the gap picks the
                // colour of the level tag through `getPositionLevel`.
                int nLevelGap = _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_wBrotherLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;

                float fPlusX = 0f;
                GUIStyle refStyle;
                // The elder name is measured here, while the label for it is drawn with Text16, so
                // the gap after the name comes from the Text20 measurement.
                getPositionLevel(ref szTemp, nLevelGap, ref fPlusX, out refStyle);
            
                Rect rtTemp2 = Rect_IG_HelpMe_RightUpWnd_txt_Detail_ElderLevelValue;
                // Copies the level rect and moves only its x. Example: a name x of 129.6 with
                // `fPlusX` of 65 puts the tag at 194.6, inside the group.
                rtTemp2.x = Rect_IG_HelpMe_RightUpWnd_txt_Detail_ElderNameValue.x + fPlusX;
            
                GUI.Label(Rect_IG_HelpMe_RightUpWnd_txt_Detail_ElderNameValue, _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_szElderName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
                GUI.Label(rtTemp2, "[Lv." + _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_wLevel.ToString() + "]", refStyle);
            }
        }
        // Closes the upper group before the lower frame is drawn, so the lower frame rect is back
        // in panel coordinates.
        FCGUIExtendStatic.EndGroup();

        FCGUIExtendStatic.DrawTexture(Rect_IG_HelpMe_RightDownWnd_img_DetailDownSide_InnerFrame, m_pWindow_Inbox);

        // Everything up to the next `EndGroup` is placed relative to the lower frame's corner.
        FCGUIExtendStatic.BeginGroup(Rect_IG_HelpMe_RightDownWnd_img_DetailDownSide_InnerFrame);
        // ======================
        // | Right Lower Info   |
        // ======================
        if (true == BGuildWar) {
            //GUILD WAR Battle Info
            if (null != _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate) {
                // The score info may be null; only the dead count line checks for it, and the name
                // and AP lines need just the member info.
                GuildMember pMemberInfo = _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate.GuildmemberInfo;
                GuildMemberScore pMemberScore = _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate.GuildmemberScoreInfo;

                GuildBattleConstInfoMgr pConstInfo = SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleConstInfo;

                string szLeftBracket = "[";
                string szElderName = pMemberInfo.m_szElderName;
                string szRightBracket = StringData.GetStringData(StringData.GuildHelpMeView_3);

                // Builds a line out of pieces in different styles: each `getPositionClosedTarget`
                // call measures the previous piece and moves the next rect to follow it on the
                // right. The order of the calls is the left-to-right order of the pieces.
                GUI.Label(Rect_IG_GuildWar_RightDownWnd_txt_Detail_ElderName, szLeftBracket, GlobalData.GetGUIStyle(eGUIStyle.Text30));
                Rect rtAddFront = Rect_IG_GuildWar_RightDownWnd_txt_Detail_ElderName;
                StringManager.getPositionClosedTarget(ref szLeftBracket, Rect_IG_GuildWar_RightDownWnd_txt_Detail_ElderName, ref rtAddFront, StringManager.eTextBy.eTB_RIGHT);

                GUI.Label(rtAddFront, szElderName, GlobalData.GetGUIStyle(eGUIStyle.Text45));
                Rect rtAddFront2 = Rect_IG_GuildWar_RightDownWnd_txt_Detail_ElderName;
                StringManager.getPositionClosedTarget(ref szElderName, rtAddFront, ref rtAddFront2, StringManager.eTextBy.eTB_RIGHT);

                GUI.Label(rtAddFront2, szRightBracket, GlobalData.GetGUIStyle(eGUIStyle.Text30));

                //Brother Value
                string szBrotherConst = StringData.GetStringData(StringData.GuildHelpMeView_4);
                string szBrotherName = pMemberInfo.m_szBrotherName;
                string szLeftTemp_1 = "[";
                // Concatenating the `ushort` level gives text such as "Lv.15" without an explicit
                // `ToString`.
                string szLevelTemp = "Lv." + pMemberInfo.m_wBrotherLevel;
                string szRightTemp = "]";

                GUI.Label(Rect_IG_GuildWar_RightDownWnd_txt_Detail_BrotherName, szBrotherConst, GlobalData.GetGUIStyle(eGUIStyle.Text30));
                Rect rtAddFrontBrother = Rect_IG_GuildWar_RightDownWnd_txt_Detail_BrotherName;
                // Five pieces chain here: label, brother name, "[", level text, "]". Each rect
                // starts as a copy of the row rect and takes its x from the piece before it.
                StringManager.getPositionClosedTarget(ref szBrotherConst, Rect_IG_GuildWar_RightDownWnd_txt_Detail_BrotherName, ref rtAddFrontBrother, StringManager.eTextBy.eTB_RIGHT);
                GUI.Label(rtAddFrontBrother, szBrotherName, GlobalData.GetGUIStyle(eGUIStyle.Text45));
                Rect rtAddFrontBrother2 = Rect_IG_GuildWar_RightDownWnd_txt_Detail_BrotherName;
                StringManager.getPositionClosedTarget(ref szBrotherName, rtAddFrontBrother, ref rtAddFrontBrother2, StringManager.eTextBy.eTB_RIGHT);
                GUI.Label(rtAddFrontBrother2, szLeftTemp_1, GlobalData.GetGUIStyle(eGUIStyle.Text30));
                Rect rtAddFrontBrother3 = Rect_IG_GuildWar_RightDownWnd_txt_Detail_BrotherName;
                StringManager.getPositionClosedTarget(ref szLeftTemp_1, rtAddFrontBrother2, ref rtAddFrontBrother3, StringManager.eTextBy.eTB_RIGHT);
                GUI.Label(rtAddFrontBrother3, szLevelTemp, GlobalData.GetGUIStyle(eGUIStyle.Text38));
                Rect rtAddFrontBrother4 = Rect_IG_GuildWar_RightDownWnd_txt_Detail_BrotherName;
                StringManager.getPositionClosedTarget(ref szLevelTemp, rtAddFrontBrother3, ref rtAddFrontBrother4, StringManager.eTextBy.eTB_RIGHT);
                GUI.Label(rtAddFrontBrother4, szRightTemp, GlobalData.GetGUIStyle(eGUIStyle.Text30));

                string szConsumedAP = StringData.GetStringData(StringData.GuildHelpMeView_5);
                // The AP cost comes from the war constants rather than from the selected member,
                // so every enemy shows the same value.
                string szConsumedValue = pConstInfo.GUILD_BATTLE_CONSUME_AP.nValue.ToString();
                GUI.Label(Rect_IG_GuildWar_RightDownWnd_txt_Detail_ConsumedAP, szConsumedAP, GlobalData.GetGUIStyle(eGUIStyle.Text30));
                Rect rtAddFrontConsumed = Rect_IG_GuildWar_RightDownWnd_txt_Detail_ConsumedAP;
                StringManager.getPositionClosedTarget(ref szConsumedAP, Rect_IG_GuildWar_RightDownWnd_txt_Detail_ConsumedAP, ref rtAddFrontConsumed, StringManager.eTextBy.eTB_RIGHT);
                GUI.Label(rtAddFrontConsumed, szConsumedValue, GlobalData.GetGUIStyle(eGUIStyle.Text45));
                
                //Dead Count
                if (null != pMemberScore) {
                    // Adds the win count to the lose count, for example 3 wins and 2 losses make
                    // 5, and passes the total into the string entry as text.
                    uint dwDeadCount = pMemberScore.dwWinCount + pMemberScore.dwLoseCount;
                    GUI.Label(Rect_IG_GuildWar_RightDownWnd_txt_Detail_DeadCount, StringData.GetStringData(StringData.GuildHelpMeView_6, dwDeadCount.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                }
            }
        } else {
            if (null != _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate) {
                // Mission mode: fixed labels first, then the selected mission's level, fame and
                // notoriety in the value rects beside them.
                GUI.Label(Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherName_Const, StringData.GetStringData(StringData.GlobalData_7), GlobalData.GetGUIStyle(eGUIStyle.Text16));

                string szAP = StringData.GetStringData(StringData.StringManager_96);
                GUI.Label(Rect_IG_HelpMe_RightDownWnd_txt_Detail_Ranking_Const, StringData.GetStringData(StringData.UICommunity_34), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                GUI.Label(Rect_IG_HelpMe_RightDownWnd_txt_Detail_Honor_Const, StringData.GetStringData(StringData.UIBrotherStatus_43), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                GUI.Label(Rect_IG_HelpMe_RightDownWnd_txt_Detail_Notorious_Const, StringData.GetStringData(StringData.UICommunity_35), GlobalData.GetGUIStyle(eGUIStyle.Text16));

                GUI.Label(Rect_IG_HelpMe_RightDownWnd_txt_Detail_Ranking_Value, _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_wLevel.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                GUI.Label(Rect_IG_HelpMe_RightDownWnd_txt_Detail_Honor_Value, _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_wFame.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                GUI.Label(Rect_IG_HelpMe_RightDownWnd_txt_Detail_Notorious_Value, _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_wNotorious.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text16));

                string szTemp = _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_szBrotherName;
                // The same level gap as in the upper pane, used here for the brother's level tag.
                int nLevelGap = _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_wBrotherLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;

                float fPlusX = 0f;
                GUIStyle refStyle;
                getPositionLevel(ref szTemp, nLevelGap, ref fPlusX, out refStyle);
            
                Rect rtTemp2 = Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherLevelValue;
                // The brother level tag follows the measured brother name, in the same way as the
                // elder level tag in the upper frame.
                rtTemp2.x = Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherNamelValue.x + fPlusX;
            
                GUI.Label(Rect_IG_HelpMe_RightDownWnd_txt_Detail_BrotherNamelValue, _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_szBrotherName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
                GUI.Label(rtTemp2, "[Lv." + _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_wBrotherLevel.ToString() + "]", refStyle);
            }            
        }
        // Closes the lower group, so the bottom button below uses panel coordinates.
        FCGUIExtendStatic.EndGroup();

        // The button is drawn and plays its sound in both modes even with nothing selected; only
        // the request depends on a selection.
        if (true == BGuildWar) {
            if (FCGUIExtendStatic.Button(Rect_IG_HelpMe_RightDownWnd_btn_Battle, Style_Button, StringData.GetStringData(StringData.UIMission_18)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

                if (null != _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate)
                {
                    GuildMember pMemberInfo = _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate.GuildmemberInfo;
                    if (null != pMemberInfo) {
                        // Sends the attack request for the enemy's brother object ID, then clears
                        // the selection, so a further attack needs a new row click.
                        SingleTon.MyChar.SendCS_BT_GUILDBATTLEATTACK_REQ((byte)eGuildBattleOption.eGuildAttackEnermy, pMemberInfo.m_dwBrotherObjectID);
                        _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate = null;
                    }
                }
            }
        } else {
            if (FCGUIExtendStatic.Button(Rect_IG_HelpMe_RightDownWnd_btn_Battle, Style_Button, StringData.GetStringData(StringData.UIMission_18)))
            {
                //FXSound 추가
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                // CS_RL_GUILDUPDATEMISSION_REQ
                if (null != _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate)
                {
                    // Sends the selected mission's ID; the selection is kept, so the button can be
                    // pressed again for the same mission.
                    SingleTon.MyChar.SendCS_RL_GUILDUPDATEMISSION_REQ(_IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_dwMissionID);
                }
            }
        }
    }

    //Scroll Drag
    protected void OnDragScrollView()
    {
        // Adds the left inner frame's origin to the registered scroll rect to form the drag area,
        // and updates the same scroll position that the list drawing passes to `BeginScrollView`.
        GlobalData.OnDragList(new Rect(_IG_HelpMe_LeftWnd_WantedList_rectScroll.rect.x + Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.x, _IG_HelpMe_LeftWnd_WantedList_rectScroll.rect.y + Rect_IG_HelpMe_LeftWnd_imgWnd_InnerFrame.y, _IG_HelpMe_LeftWnd_WantedList_rectScroll.rect.width, _IG_HelpMe_LeftWnd_WantedList_rectScroll.rect.height), ref _IG_HelpMe_LeftWnd_WantedList_rect_ScrollPos);
    }

    /// <summary>
    /// Must be called before `initGUI` and before any drawing, since it creates the row styles that
    /// the list rows use.
    /// </summary>
    public void OnStart()
    {
        Initialization();
    }

    /// <summary>
    /// Forwards to the hide handlers of both panes.
    /// </summary>
    public void OnHide()
    {
        LeftWnd_OnOnGUIHide();
        RightWnd_OnOnGUIHide();
    }

    // OnUpdate
    public void OnUpdate(float fDelTime)
    {
        // Frame update is passed on to both panes; the time delta is not used by them.
        LeftWnd_OnUpdate();
        RightWnd_OnUpdate();
    }

    // OnFixedUpdate
    public void OnFixedUpdate(float fDelTime)
    {
        // The left and right fixed-update handlers run first, then drag scrolling, so list
        // scrolling follows the fixed-update rate.
        LeftWnd_OnFixedUpdate();
        RightWnd_OnFixedUpdate();

        // Only the mission list scroll rect is used as the drag area, in both modes, because both
        // lists share one scroll view and one scroll position.
        OnDragScrollView();
    }

    /// <summary>
    /// Draws the left frame and title, then the whole right side. The list rows are drawn
    /// separately by `OnOnGUINoGroup`.
    /// </summary>
    public void OnOnGUI()
    {
        LeftWnd_OnOnGUI();
        RightWnd_OnOnGUI();
    }

    //전역 그룹 영역 밖을 드로잉
    public void OnOnGUINoGroup()
    {
        //_IG_HelpMe_LeftWnd_WantedList
        if (true == BGuildWar) {
            // Guild war branch: lists the members from `getGuildBattleMemberList(false)` in the
            // shared scroll view, one selectable row per member.
            List<GuildMemberBattleInfo> _arGuildBatteList = SingleTon.MyChar.m_GuildBattleInfoMgr.getGuildBattleMemberList(false);
            
            // With an empty enemy list, no scroll view is begun, so none has to be ended.
            if (0 == _arGuildBatteList.Count) {
                _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate = null;
            } else {
                // Each row takes the button height plus a 5-unit gap. Example: a button 40 high
                // gives rows 45 apart.
                float dfColumnHeight = Rect_IG_HelpMe_LeftWnd_btn_WantedList_btnList.height + 5;
                Rect rcBtnList = Rect_IG_HelpMe_LeftWnd_btn_WantedList_btnList;
                Rect rcName = Rect_IG_HelpMe_LeftWnd_txt_WantedList_Name;
                Rect rcLevelStar = _IG_GuildWar_LeftWnd_rect_EnermyList_Difficulty.rect;
                //추가된 Rect
                Rect rcElderName = Rect_IG_GuildWar_LeftWnd_txt_EnermyList_ElderName;
                Rect rcElderLevel = Rect_IG_GuildWar_LeftWnd_txt_EnermyList_ElderLevel;

                Rect rtViewRect = _IG_HelpMe_LeftWnd_WantedList_rectScrollViewRect.rect;
                // Guards against a zero size in the registered content rect; the height set here
                // is replaced just below by the row-based height.
                if (0 == rtViewRect.width) {
                    rtViewRect.width = 100f;
                }
                if (0 == rtViewRect.height) {
                    rtViewRect.height = 100f;
                }

                // The content height grows with the row count. Example: 10 rows of 45 give 450, so
                // the view scrolls once that exceeds the viewport.
                rtViewRect.height = dfColumnHeight * _arGuildBatteList.Count;

                _IG_HelpMe_LeftWnd_WantedList_rect_ScrollPos =
                FCGUIExtendStatic.BeginScrollView(_IG_HelpMe_LeftWnd_WantedList_rectScroll.rect, _IG_HelpMe_LeftWnd_WantedList_rect_ScrollPos, rtViewRect);
                int nViewIndexBegin;
                int nViewIndexEnd;
                // Gives back the first and end-exclusive indices of the rows to draw and the
                // content y where the first of them sits, so only rows near the viewport are
                // drawn; 7 is passed as the last argument.
                float dfTop = StringManager.OptimizeScrollList(ref dfColumnHeight, ref _IG_HelpMe_LeftWnd_WantedList_rect_ScrollPos, _arGuildBatteList.Count, out nViewIndexBegin, out nViewIndexEnd, 7);

                // Moves every row rect to the first drawn row, so later rows are reached by adding
                // the row height once per loop pass.
                rcBtnList.y += dfTop;
                rcName.y += dfTop;
                rcLevelStar.y += dfTop;

                rcElderName.y += dfTop;
                rcElderLevel.y += dfTop;

                VALRERENStyle styBntType = _styBtnNoneSelected;
                {   // for 문 스코프 생성을 위한 괄호
                    // `styBntType` is set again on every pass, so the value assigned before the
                    // loop only matters when the range is empty.
                    for (int i = nViewIndexBegin; i < nViewIndexEnd; ++i) {
                        GuildMemberBattleInfo pTemplate = _arGuildBatteList[i];
                        if (null == pTemplate || null == pTemplate.GuildmemberInfo) {
                            continue;
                        }
                        GuildMember pMemberInfo = pTemplate.GuildmemberInfo;
                        GuildMemberScore pMemberScore = pTemplate.GuildmemberScoreInfo;
                        // The match is by account ID rather than by object, so the highlight still
                        // shows if the member list hands back new objects with the same account.
                        if (null != _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate && pMemberInfo.m_dwAccountID == _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate.GuildmemberInfo.m_dwAccountID) {
                            styBntType = _styBtnSelected;
                        } else {
                            styBntType = _styBtnNoneSelected;
                        }

                        // The button is drawn before the row text, so the labels appear on top of
                        // it; a click replaces the selected enemy with this row.
                        if (FCGUIExtendStatic.Button(rcBtnList, styBntType, null)) {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                            _IG_GuildWar_LeftWnd_GuildWarEnermy_pSelectedTemplate = pTemplate;
                        }
                        string szTemp = "[" + pMemberInfo.m_szElderName + "]";
                        szTemp += StringData.GetStringData(StringData.StringManager_95);
                        szTemp += "\n";
                        szTemp += "[Lv." + pMemberInfo.m_wElderLevel.ToString() + "]";

                        // Stars grow with the level gap: -2 or below gives 1, -1 gives 2, 0 gives
                        // 3, 1 gives 4, and 2 or above gives 5. Example: a brother level 9 against
                        // a player level 10 gives a gap of -1, so 2 stars.
                        int nLevelGap = pMemberInfo.m_wBrotherLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;
                        int nStar = 1;
                        if (nLevelGap <= -2) {
                            nStar = 1;
                        } else if (-1 == nLevelGap) {
                            nStar = 2;
                        } else if (0 == nLevelGap) {
                            nStar = 3;
                        } else if (1 == nLevelGap) {
                            nStar = 4;
                        } else if (2 <= nLevelGap) {
                            nStar = 5;
                        }
                        GUI.Label(rcName, "", GlobalData.GetGUIStyle(eGUIStyle.Text7));
                        // `nStar` is always between 1 and 5 here, and those are the loaded slots
                        // of the difficulty array.
                        FCGUIExtendStatic.DrawTexture(rcLevelStar, tex_IG_HelpMe_imgDifficulty[nStar]);
                        GUI.Label(rcElderName, pMemberInfo.m_szElderName, GlobalData.GetGUIStyle(eGUIStyle.Text7));
                        GUI.Label(rcElderLevel, "[Lv." + pMemberInfo.m_wElderLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));

                        // Moves every rect down one row, even after a skipped entry would not
                        // reach here; a skipped null entry leaves the rects unmoved, so the next
                        // drawn row takes its place.
                        rcBtnList.y += dfColumnHeight;
                        rcName.y += dfColumnHeight;
                        rcLevelStar.y += dfColumnHeight;

                        rcElderName.y += dfColumnHeight;
                        rcElderLevel.y += dfColumnHeight;
                    }
                }
                FCGUIExtendStatic.EndScrollView();
            }
        } else {
            // Mission branch: an empty list also clears the mission selection, so the right panes
            // show nothing and the button sends no request.
            if (0 == _arGuildMissionList.Count) {
                _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate = null;
            } else {
                // The same row spacing and content height rules as in the war list, applied to the
                // mission list.
                float dfColumnHeight = Rect_IG_HelpMe_LeftWnd_btn_WantedList_btnList.height + 5;
                Rect rcBtnList = Rect_IG_HelpMe_LeftWnd_btn_WantedList_btnList;
                Rect rcName = Rect_IG_HelpMe_LeftWnd_txt_WantedList_Name;
                Rect rcPunch = Rect_IG_HelpMe_LeftWnd_img_WantedList_Punch;
                Rect rcLevelStar = _IG_HelpMe_LeftWnd_rect_WantedList_LevelStar.rect;
                Rect rcNew = Rect_IG_HelpMe_LeftWnd_img_WantedList_New;

                Rect rtViewRect = _IG_HelpMe_LeftWnd_WantedList_rectScrollViewRect.rect;
                if (0 == rtViewRect.width) {
                    rtViewRect.width = 100f;
                }
                if (0 == rtViewRect.height) {
                    rtViewRect.height = 100f;
                }

                // Example: 4 missions with rows 45 apart give a content height of 180.
                rtViewRect.height = dfColumnHeight * _arGuildMissionList.Count;

                _IG_HelpMe_LeftWnd_WantedList_rect_ScrollPos = 
                FCGUIExtendStatic.BeginScrollView(_IG_HelpMe_LeftWnd_WantedList_rectScroll.rect, _IG_HelpMe_LeftWnd_WantedList_rect_ScrollPos, rtViewRect);
                int nViewIndexBegin;
                int nViewIndexEnd;
                // Uses the same shared scroll position as the war branch, so switching modes keeps
                // the current offset.
                float dfTop = StringManager.OptimizeScrollList(ref dfColumnHeight, ref _IG_HelpMe_LeftWnd_WantedList_rect_ScrollPos, _arGuildMissionList.Count, out nViewIndexBegin, out nViewIndexEnd, 7);

                rcBtnList.y += dfTop;
                rcName.y += dfTop;
                rcPunch.y += dfTop;
                rcLevelStar.y += dfTop;
                rcNew.y += dfTop;

                VALRERENStyle styBntType = _styBtnNoneSelected;
                {   // for 문 스코프 생성을 위한 괄호
                    for (int i = nViewIndexBegin; i < nViewIndexEnd; ++i) {
                        // The cast assumes every element is a `GuildMission`; null elements are
                        // skipped without shifting the rects.
                        GuildMission pTemplate = (GuildMission)_arGuildMissionList[i];
                        if (null == pTemplate) {
                            continue;
                        }
                        // The match is by mission ID, so the highlight holds as long as the
                        // selected mission's ID stays in the list.
                        if (_IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate != null && pTemplate.m_dwMissionID == _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate.m_dwMissionID) {
                            styBntType = _styBtnSelected;
                        } else {
                            styBntType = _styBtnNoneSelected;
                        }

                        // Clicking a row selects its mission, which the right panes and the bottom
                        // button then use on the same or the next GUI pass.
                        if (FCGUIExtendStatic.Button(rcBtnList, styBntType, null))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                            _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate = pTemplate;
                        }
                        string szTemp = "[" + pTemplate.m_szElderName + "]";
                        szTemp += StringData.GetStringData(StringData.StringManager_95);
                        szTemp += "\n";
                        szTemp += "[Lv." + pTemplate.m_wLevel.ToString() + "]";

                        GUI.Label(rcName, szTemp, GlobalData.GetGUIStyle(eGUIStyle.Text7));
                        FCGUIExtendStatic.DrawTexture(rcPunch, tex_IG_HelpMe_LeftWnd_img_WantedList_Punch);

                        // Every per-row rect, including the star and new-mark rects, is shifted so
                        // that all of them stay aligned with the row being drawn.
                        rcBtnList.y += dfColumnHeight;
                        rcName.y += dfColumnHeight;
                        rcPunch.y += dfColumnHeight;
                        rcLevelStar.y += dfColumnHeight;
                        rcNew.y += dfColumnHeight;
                    }
                }
                FCGUIExtendStatic.EndScrollView();
            }
        }
    } 

    // OnRelease
    public void OnRelease()
    {
        // Clears the selection and empties the list object itself, which after `initGUI` is the
        // one taken from the guild mission manager; the layout rects and sprites are left for
        // `finalizeGUI`.
        _IG_HelpMe_LeftWnd_GuildMission_pSelectedTemplate = null;
        if (null != _arGuildMissionList) {
            _arGuildMissionList.Clear();
        }
    }
}
