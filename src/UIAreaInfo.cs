/*
 * Draws a guild territory window with three parts: a left list of places for one of five areas, a
 * right panel with details for the chosen place, and one modal popup to buy, declare war on or
 * give up that place. OnStart asks the server for the occupation list. initGUI must run before the
 * first OnOnGUI call, because it builds every Rect, CRect, sprite and style that the draw methods
 * read. On each OnOnGUI pass the left window is drawn first, then the right window, then any open
 * popup. Clicking a list row stores the row in _AreaInfoList_pSelectedTemplate and asks for that
 * place's detail. The right panel and the popups read both that stored row and the shared
 * _MapOccupationDetail, and the right panel's buttons choose which popup _ePU_Type opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no Unity component of its own. The host calls initGUI, OnStart and OnOnGUI on it, and
/// calls finalizeGUI to drop the references that initGUI created.
/// </summary>
public class UIAreaInfo
{
    enum eScrollType
    {
        eST_AreaList    = 0,
    }

    /// <summary>
    /// The ordinal of a value is zero-based, but the occupation manager numbers areas from one.
    /// Every lookup therefore passes the ordinal plus one, so eMAT_3rdArea (2) asks for area 3.
    /// eMAT_AreaNum counts the five real tabs and is never stored as the current tab.
    /// </summary>
    enum eMapAreaType
    {
        eMAT_1stArea    = 0,
        eMAT_2ndArea    = 1,
        eMAT_3rdArea    = 2,
        eMAT_4thArea    = 3,
        eMAT_5thArea    = 4,
        eMAT_AreaNum    = 5,
    }

    /// <summary>
    /// These values index _AreaInfoList_img_MapStatus, and eMS_Max (5) sets that array's length.
    /// The list rows and the right panel derive a status for the same place through the same
    /// if/else chain, so both show the same icon.
    /// </summary>
    enum eMapStatus
    {
        eMS_None                = 0,
        eMS_OccupatedPlace      = 1,
        eMS_DeclarationOfWar    = 2,
        eMS_BuyPlace            = 3,
        eMS_Battled             = 4,
        eMS_Max                 = 5,
    }

    /// <summary>
    /// Selects what OnGUI_PopUp draws. Any value other than ePUT_None also makes OnOnGUI disable
    /// the two windows underneath for that frame.
    /// </summary>
    enum ePopUpType
    {
        ePUT_None                   = 0,
        ePUT_Declaration_Of_War     = 1,
        ePUT_Try_To_Buy             = 2,
        ePUT_GiveUp                 = 3,
    }

    /// <summary>
    /// Holds the local character's GameObject that the constructor gets from SingleTon.MyChar. It
    /// does not hold the pOwner argument.
    /// </summary>
    private GameObject m_pOwner = null;

    /// <summary>
    /// Row backgrounds in the place list. The selected row uses _styBtnSelected, and every other
    /// row uses _styBtnNoneSelected.
    /// </summary>
    VALRERENStyle _styBtnNoneSelected;
    VALRERENStyle _styBtnSelected;


    /// <summary>
    /// Hands out CRect objects by string key. The draw code reads their .rect on every frame, so
    /// those positions come from the manager and not from literals in this class.
    /// </summary>
    RectManager     m_RectManager = null;

	RSGuiManager    m_RSGuiMgr = null;

    /// <summary>
    /// Shared popup state. Some code writes this field directly and some goes through EPU_Type; the
    /// setter only assigns, so both paths have the same effect.
    /// </summary>
    private ePopUpType _ePU_Type = ePopUpType.ePUT_None;


    /// <summary>
    /// A plain pass-through with no side effects, unlike EAreaInfoLeftSideTap.
    /// </summary>
    private ePopUpType EPU_Type
    {
        get 
        {
            return _ePU_Type;
        }
        set
        {
            _ePU_Type = value;
        }
    }

    /// <summary>
    /// Reassigned on each right-panel frame from the selected place's schedule template, then drawn
    /// in the image slot of the upper inner frame.
    /// </summary>
    VALRERENSprite m_pTexPlaceIcon;

    #region _PU_Common
    /// <summary>
    /// The popup's place icon and its background. All three popup kinds share them.
    /// </summary>
    CRect _PU_Common_img_Place;
    Rect Rect_PU_Common_img_PlaceBackGround;
    VALRERENSprite tex_PU_Common_img_PlaceBackGround;            //텍스쳐
    
    #endregion _PU_Common

    #region _PU_DeclarationOfWar
    /// <summary>
    /// These popup rects are relative to Rect_PU_DeclarationOfWar_img_Frame, because the popup
    /// draws them inside a BeginGroup on that frame. The buy and give-up popups reuse these same
    /// rects with different strings.
    /// </summary>
    Rect Rect_PU_DeclarationOfWar_img_Frame;
	Rect Rect_PU_DeclarationOfWar_img_InnerFrame;
	Rect Rect_PU_DeclarationOfWar_txt_title;
	Rect Rect_PU_DeclarationOfWar_txt_Placename_static;
    Rect Rect_PU_DeclarationOfWar_txt_Placename;
	Rect Rect_PU_DeclarationOfWar_txt_DuringTime_static;
	Rect Rect_PU_DeclarationOfWar_txt_DuringTime;
	Rect Rect_PU_DeclarationOfWar_txt_OccupationReward_static;
	Rect Rect_PU_DeclarationOfWar_txt_OccupationReward;
	Rect Rect_PU_DeclarationOfWar_txt_OwnerGuild_static;
	Rect Rect_PU_DeclarationOfWar_txt_OwnerGuild;
	Rect Rect_PU_DeclarationOfWar_txt_WantWar;
	Rect Rect_PU_DeclarationOfWar_btn_DeclarationOfWar;
	Rect Rect_PU_DeclarationOfWar_btn_Cloed;
    #endregion _PU_DeclarationOfWar

    /// <summary>
    /// The place row the player last clicked, or null. Both windows and every popup read it. The
    /// left window sets it back to null whenever the current area's list is empty, and that also
    /// hides the right panel's details and buttons.
    /// </summary>
    MapOccupationInfo _AreaInfoList_pSelectedTemplate = null;
    /// <summary>
    /// The active area tab. It starts at the first area and changes only through the
    /// EAreaInfoLeftSideTap setter.
    /// </summary>
    eMapAreaType _eAreaInfoLeftSideTap = eMapAreaType.eMAT_1stArea;

    #region _LeftWnd_LeftTap_Group
    /// <summary>
    /// Group rect from RectManager. The five tab rects below are offsets inside it.
    /// </summary>
    CRect _AreaInfo_btn_LeftTap_Group;
    VALRERENStyle _AreaInfo_btn_LeftTap_1stPlace_SideButton_Style;
    VALRERENStyle _AreaInfo_btn_LeftTap_2ndPlace_SideButton_Style;
    VALRERENStyle _AreaInfo_btn_LeftTap_3rdPlace_SideButton_Style;
    VALRERENStyle _AreaInfo_btn_LeftTap_4thPlace_SideButton_Style;
    VALRERENStyle _AreaInfo_btn_LeftTap_5thPlace_SideButton_Style;

    Rect  Rect_AreaInfo_btn_LeftTap_1stPlace_SideButton;
    Rect  Rect_AreaInfo_btn_LeftTap_2ndPlace_SideButton;
    Rect  Rect_AreaInfo_btn_LeftTap_3rdPlace_SideButton;
    Rect  Rect_AreaInfo_btn_LeftTap_4thPlace_SideButton;
    Rect  Rect_AreaInfo_btn_LeftTap_5thPlace_SideButton;
    #endregion _LeftWnd_LeftTap_Group

    #region _LeftWnd
    VALRERENSprite tex_AreaInfo_LeftWnd_imgWnd_Frame;
    Rect Rect_AreaInfo_LeftWnd_imgWnd_Frame;
    Rect Rect_AreaInfo_LeftWnd_img_Title;
    VALRERENSprite tex_AreaInfo_LeftWnd_imgWnd_InnerFrame;
    Rect Rect_AreaInfo_LeftWnd_imgWnd_InnerFrame;

    /// <summary>
    /// _AreaInfoList_rectScroll is the visible viewport. _AreaInfoList_rectScrollViewRect supplies
    /// only a starting width, because its height is recomputed every frame from the row count.
    /// _AreaInfoList_rect_ScrollPos keeps the scroll offset between frames.
    /// </summary>
    CRect _AreaInfoList_rectScrollViewRect;
    CRect _AreaInfoList_rectScroll;
    Vector2 _AreaInfoList_rect_ScrollPos;
    /// <summary>
    /// Template rects for the first row. The left window copies them each frame and moves the
    /// copies down one row pitch at a time.
    /// </summary>
    Rect Rect_AreaInfoList_btnList;
    Rect Rect_AreaInfoList_txt_PlaceName;
    Rect Rect_AreaInfoList_txt_OwnGuildName;
    /// <summary>
    /// One sprite per eMapStatus value, filled in initGUI. The right panel also uses this array for
    /// its status icon.
    /// </summary>
    VALRERENSprite[] _AreaInfoList_img_MapStatus;
    Rect Rect_AreaInfoList_img_MapStatus;
    #endregion _LeftWnd

    #region _RightWnd
    /// <summary>
    /// The indentation follows the draw nesting. The Up and Down inner frames sit inside the right
    /// frame group, and the Up fields are drawn inside a further group on the Up inner frame.
    /// </summary>
    Rect  Rect_AreaInfo_RightWnd_imgWnd_Frame;
        Rect  Rect_AreaInfo_RightWnd_img_Title;
        VALRERENSprite tex_AreaInfo_RightWnd_img_Title;
        Rect  Rect_AreaInfo_RightWnd_imgWnd_InnerFrame_Up;
            /// <summary>
            /// These two CRects come from RectManager. The map-status rect is drawn directly inside
            /// the right frame group, not inside the Up group.
            /// </summary>
            CRect _AreaInfo_RightWnd_Up_ImgArea_rect = null;
            VALRERENSprite tex_AreaInfo_RightWnd_Up_ImgAreaBackground_rect;
            Rect Rect_AreaInfo_RightWnd_Up_ImgAreaBackground_rect;
            Rect  Rect_AreaInfo_RightWnd_Up_Name; //[1st Place]
            CRect _AreaInfo_RightWnd_Up_MapStatus_rect = null;
            Rect  Rect_AreaInfo_RightWnd_Up_DuringTime;
            Rect  Rect_AreaInfo_RightWnd_Up_DuringTimeValue; //Permanent. : 상시
            Rect  Rect_AreaInfo_RightWnd_Up_OccupationReward; //txt_OccupationReward :점령보상
            Rect  Rect_AreaInfo_RightWnd_Up_OccupationRewardValue;   // txt_OccupationRewardValue :660% 32000골드
            Rect  Rect_AreaInfo_RightWnd_Up_OccupationStatus;
            Rect  Rect_AreaInfo_RightWnd_Up_OccupationStatusValue;

        Rect  Rect_AreaInfo_RightWnd_imgWnd_InnerFrame_Down;
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_Info;             // txt_OwnerGuild:점령 길드 정보
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_Name;//txt_OwnerGuildName
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_GuildMaster; //txt_GuildMaster
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_TotalMember; //txt_TotalMember : 12명
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_Rank; //txt_Rank : 25위
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_HasPlaceCount; //txt_hasPlaceCount : 12곳
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_Name_static; //txt_OwnerGuild_Name : 거점 이름
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_GuildMaster_static; //길드명
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_Rank_static; //길드 서열
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_TotalMember_static; //길드원 수
            Rect  Rect_AreaInfo_RightWnd_Down_OwnerGuild_HasPlaceCount_static; //거점 보유 수
        Rect  Rect_AreaInfo_RightWnd_btn_BuyOccupation;	//btn_BuyOccupation : 구매하기
    #endregion

	/// <summary>
	/// Shared style for the right panel's action button and for both buttons of every popup.
	/// </summary>
	private VALRERENStyle Style_Btn;
    /// <summary>
    /// Both arguments go unused in this body. Everything is rooted at SingleTon.MyChar's
    /// GameObject, so a local character must exist before this window is built.
    /// </summary>
    public UIAreaInfo(System.Object parent, GameObject pOwner)
    {
		GameObject parentGameObj = SingleTon.MyChar.gameObject;
        // A new GameObject named after this type carries the RectManager. Init then ties that
        // manager to the character's GameObject.
        GameObject createGameObj = new GameObject(typeof(UIAreaInfo).ToString());
        m_RectManager = createGameObj.AddComponent<RectManager>();
        m_RectManager.Init(parentGameObj);

		m_RSGuiMgr = new RSGuiManager(parentGameObj);

        m_pOwner = parentGameObj;
    }

    /// <summary>
    /// Changing tabs also refreshes data. Any value different from the current one first sends a
    /// fresh occupation-list request, and only then is the new value stored.
    /// </summary>
    private eMapAreaType EAreaInfoLeftSideTap
    {
        get
        {
            return _eAreaInfoLeftSideTap;
        }
        set
        {
            // Setting the same tab again sends nothing. This matters because OnGUI_LeftTap assigns
            // the property on every click, including clicks on the tab that is already active.
            if (value != _eAreaInfoLeftSideTap)
            {
                //요청.
                SingleTon.MyChar.SendCS_IF_MAPOCCUPATIONLIST_REQ();
                // Every listed case stores the value in the same way. A value with no case, such
                // as eMAT_AreaNum, still triggers the request but leaves the tab unchanged.
                switch (value)
                {
                    case eMapAreaType.eMAT_1stArea:
                        _eAreaInfoLeftSideTap = value;
                        break;
                    case eMapAreaType.eMAT_2ndArea:
                        _eAreaInfoLeftSideTap = value;
                        break;
                    case eMapAreaType.eMAT_3rdArea:
                        _eAreaInfoLeftSideTap = value;
                        break;
                    case eMapAreaType.eMAT_4thArea:
                        _eAreaInfoLeftSideTap = value;
                        break;
                    case eMapAreaType.eMAT_5thArea:
                        _eAreaInfoLeftSideTap = value;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Creates every Rect, sprite and style that the draw methods read, then builds the popup
    /// layout. Each literal coordinate and size goes through GlobalData.CalScreenWidth or
    /// CalScreenHeight instead of being used as a pixel value.
    /// </summary>
    public void initGUI()
    {
        // Both the right panel's action button and the popup buttons draw with this style.
        // finalizeGUI clears it.
        Style_Btn = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo, "button_S", "button_S_effect");
        #region _LeftWnd_LeftTap_Group
        // The registered key must match one that RectManager knows. Otherwise the group has no
        // defined position, and OnGUI_LeftTap reads .rect from this object on every frame.
        _AreaInfo_btn_LeftTap_Group = m_RectManager.RegisterRect("_AreaInfo_btn_LeftTap_Group");

            _AreaInfo_btn_LeftTap_1stPlace_SideButton_Style = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo, "guildarea_sidebar_1", "guildarea_sidebar_1_effect");
            _AreaInfo_btn_LeftTap_2ndPlace_SideButton_Style = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo, "guildarea_sidebar_2", "guildarea_sidebar_2_effect");
            _AreaInfo_btn_LeftTap_3rdPlace_SideButton_Style = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo, "guildarea_sidebar_3", "guildarea_sidebar_3_effect");
            _AreaInfo_btn_LeftTap_4thPlace_SideButton_Style = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo, "guildarea_sidebar_4", "guildarea_sidebar_4_effect");
            _AreaInfo_btn_LeftTap_5thPlace_SideButton_Style = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo, "guildarea_sidebar_5", "guildarea_sidebar_5_effect");

            // The five tabs share x 0 and height 79 and sit 80 apart vertically (y 0, 80, 160,
            // 240, 320), leaving one unit between neighbours inside the tab group.
            Rect_AreaInfo_btn_LeftTap_1stPlace_SideButton = new Rect( GlobalData.CalScreenWidth(0f),   GlobalData.CalScreenHeight(0f),    GlobalData.CalScreenWidth(65f),   GlobalData.CalScreenHeight(79f));
            Rect_AreaInfo_btn_LeftTap_2ndPlace_SideButton = new Rect( GlobalData.CalScreenWidth(0f),   GlobalData.CalScreenHeight(80f),   GlobalData.CalScreenWidth(65f),   GlobalData.CalScreenHeight(79f));
            Rect_AreaInfo_btn_LeftTap_3rdPlace_SideButton = new Rect( GlobalData.CalScreenWidth(0f),   GlobalData.CalScreenHeight(160f),  GlobalData.CalScreenWidth(65f),   GlobalData.CalScreenHeight(79f));
            Rect_AreaInfo_btn_LeftTap_4thPlace_SideButton = new Rect( GlobalData.CalScreenWidth(0f),   GlobalData.CalScreenHeight(240f),  GlobalData.CalScreenWidth(65f),   GlobalData.CalScreenHeight(79f));
            Rect_AreaInfo_btn_LeftTap_5thPlace_SideButton = new Rect( GlobalData.CalScreenWidth(0f),   GlobalData.CalScreenHeight(320f),  GlobalData.CalScreenWidth(65f),   GlobalData.CalScreenHeight(79f));
        #endregion _LeftWnd_LeftTap_Group
        #region _LeftWnd
        tex_AreaInfo_LeftWnd_imgWnd_Frame   = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
            // Drawn in screen space as the left window background. The same rect then becomes the
            // group that positions the title, inner frame and scroll list.
            Rect_AreaInfo_LeftWnd_imgWnd_Frame              = new Rect(GlobalData.CalScreenWidth(57.874264f),   GlobalData.CalScreenHeight(62.696476f),   GlobalData.CalScreenWidth(340f),   GlobalData.CalScreenHeight(418f));
            Rect_AreaInfo_LeftWnd_img_Title                 = new Rect(GlobalData.CalScreenWidth(30.16978f),    GlobalData.CalScreenHeight(375.44305f),  GlobalData.CalScreenWidth(354.37827f),   GlobalData.CalScreenHeight(31.810425f));
            tex_AreaInfo_LeftWnd_imgWnd_InnerFrame          = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
            Rect_AreaInfo_LeftWnd_imgWnd_InnerFrame         = new Rect(GlobalData.CalScreenWidth(24.907055f),   GlobalData.CalScreenHeight(56.74099f),   GlobalData.CalScreenWidth(293.17786f),   GlobalData.CalScreenHeight(316.92767f));

            // Both scroll rects come from RectManager. The view rect supplies a starting width,
            // and its height is replaced every frame from the row count.
            _AreaInfoList_rectScrollViewRect = m_RectManager.RegisterRect("_AreaInfoList_rectScrollViewRect");
            _AreaInfoList_rectScroll         = m_RectManager.RegisterRect("_AreaInfoList_rectScroll");

            // The row template is about 271.7 by 48.2 scaled units. Labels and the status icon are
            // offset inside it, and the row pitch adds 5 to the scaled height.
            Rect_AreaInfoList_btnList        = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(271.70035f), GlobalData.CalScreenHeight(48.24781f));
            Rect_AreaInfoList_txt_PlaceName  = new Rect(GlobalData.CalScreenWidth(10.01239f),  GlobalData.CalScreenHeight(5.129651f),  GlobalData.CalScreenWidth(166.66667f),    GlobalData.CalScreenHeight(37.5f));
            Rect_AreaInfoList_txt_OwnGuildName  = new Rect(GlobalData.CalScreenWidth(108.710175f),  GlobalData.CalScreenHeight(0f),  GlobalData.CalScreenWidth(166.66667f),    GlobalData.CalScreenHeight(37.5f));

            // The array length comes from eMS_Max, which is 5. Each of the five indices is
            // assigned below, and the indices follow the enum rather than the order of these
            // assignments.
            _AreaInfoList_img_MapStatus     = new VALRERENSprite[(int)eMapStatus.eMS_Max];
            Rect_AreaInfoList_img_MapStatus = new Rect(GlobalData.CalScreenWidth(233.16821f),   GlobalData.CalScreenHeight(6.929565f),  GlobalData.CalScreenWidth(32f),    GlobalData.CalScreenHeight(32f));

            // eMS_None gets a sprite, but neither status switch draws anything for eMS_None, so
            // this entry is never shown.
            _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_None]             = VALRERENAtlasManager.Instance.getVALRERENSprite("area_bg", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
            _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_BuyPlace]         = VALRERENAtlasManager.Instance.getVALRERENSprite("icon_guildwar_gold", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
            _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_OccupatedPlace]   = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_guildwar_occupation_O", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
            _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_DeclarationOfWar] = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_guildwar_occupation_X", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
            _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_Battled]          = VALRERENAtlasManager.Instance.getVALRERENSprite("icon_guildwar_war", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
        #endregion _LeftWnd

        #region _RightWnd
        // The right window reuses the left window's frame sprite, but it is narrower (331 against
        // 340) and starts farther to the right.
        Rect_AreaInfo_RightWnd_imgWnd_Frame                                     = new Rect(GlobalData.CalScreenWidth(423.91183f),       GlobalData.CalScreenHeight(62.56043f),     GlobalData.CalScreenWidth(331f),    GlobalData.CalScreenHeight(418f));
            Rect_AreaInfo_RightWnd_img_Title                                    = new Rect(GlobalData.CalScreenWidth(10.941842f),       GlobalData.CalScreenHeight(5.703367f),     GlobalData.CalScreenWidth(113f),        GlobalData.CalScreenHeight(27f));
            tex_AreaInfo_RightWnd_img_Title                                     = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Misson_notice", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
            // The upper inner frame is both a background and the group for the place icon, name,
            // time and reward fields below it.
            Rect_AreaInfo_RightWnd_imgWnd_InnerFrame_Up                         = new Rect(GlobalData.CalScreenWidth(30.833332f),       GlobalData.CalScreenHeight(55.785522f),  GlobalData.CalScreenWidth(273f),    GlobalData.CalScreenHeight(140.1192f));
                _AreaInfo_RightWnd_Up_ImgArea_rect                              = m_RectManager.RegisterRect("_AreaInfo_RightWnd_Up_ImgArea_rect");
                    Rect_AreaInfo_RightWnd_Up_ImgAreaBackground_rect            = new Rect(GlobalData.CalScreenWidth(7.2245455f),   GlobalData.CalScreenHeight(8.439182f),      GlobalData.CalScreenWidth(73f),    GlobalData.CalScreenHeight(73f));
                    tex_AreaInfo_RightWnd_Up_ImgAreaBackground_rect             = VALRERENAtlasManager.Instance.getVALRERENSprite("area_bg", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
                    // A negative y offset lifts the name label above the top edge of the Up group.
                    Rect_AreaInfo_RightWnd_Up_Name                              = new Rect(GlobalData.CalScreenWidth(107.60533f),   GlobalData.CalScreenHeight(-14.642784f),  GlobalData.CalScreenWidth(166.66667f),   GlobalData.CalScreenHeight(75f));
                _AreaInfo_RightWnd_Up_MapStatus_rect                            = m_RectManager.RegisterRect("_AreaInfo_RightWnd_Up_MapStatus_rect");
                    // Each static label here shares its rect with the value after it, so both
                    // strings are drawn in the same box and differ only in GUIStyle.
                    Rect_AreaInfo_RightWnd_Up_DuringTime                        = new Rect(GlobalData.CalScreenWidth(95f),          GlobalData.CalScreenHeight(-5f),  GlobalData.CalScreenWidth(166.66667f),   GlobalData.CalScreenHeight(75f));
                    Rect_AreaInfo_RightWnd_Up_DuringTimeValue                   = new Rect(GlobalData.CalScreenWidth(95f),          GlobalData.CalScreenHeight(-5f),  GlobalData.CalScreenWidth(166.66667f),   GlobalData.CalScreenHeight(75f));
                    Rect_AreaInfo_RightWnd_Up_OccupationReward                  = new Rect(GlobalData.CalScreenWidth(9f),           GlobalData.CalScreenHeight(85f),    GlobalData.CalScreenWidth(250f),    GlobalData.CalScreenHeight(75f));
                    Rect_AreaInfo_RightWnd_Up_OccupationRewardValue             = new Rect(GlobalData.CalScreenWidth(97f),          GlobalData.CalScreenHeight(85f),   GlobalData.CalScreenWidth(171.85204f),   GlobalData.CalScreenHeight(75f));
                    Rect_AreaInfo_RightWnd_Up_OccupationStatus                  = new Rect(GlobalData.CalScreenWidth(95f),          GlobalData.CalScreenHeight(23f),   GlobalData.CalScreenWidth(166.66667f),   GlobalData.CalScreenHeight(75f));
                    Rect_AreaInfo_RightWnd_Up_OccupationStatusValue             = new Rect(GlobalData.CalScreenWidth(95f),          GlobalData.CalScreenHeight(23f),   GlobalData.CalScreenWidth(166.66667f),   GlobalData.CalScreenHeight(75f));

            // The lower inner frame holds the occupying guild's information. Its y of about 202
            // puts it under the upper frame, which starts at about 55.8 and is 140 tall.
            Rect_AreaInfo_RightWnd_imgWnd_InnerFrame_Down                       = new Rect(GlobalData.CalScreenWidth(30.151028f),   GlobalData.CalScreenHeight(201.93631f), GlobalData.CalScreenWidth(273f),   GlobalData.CalScreenHeight(160.03064f));
                // These rects are offsets inside the lower frame group. Each value rect sits about
                // 65 units right of the static label on the same y.
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_Info                     = new Rect(GlobalData.CalScreenWidth(37.89783f),    GlobalData.CalScreenHeight(-6.388408f), GlobalData.CalScreenWidth(200f),    GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_GuildMaster              = new Rect(GlobalData.CalScreenWidth(65.363304f),   GlobalData.CalScreenHeight(50f), GlobalData.CalScreenWidth(200f),    GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_Name                     = new Rect(GlobalData.CalScreenWidth(65.74282f),    GlobalData.CalScreenHeight(30f), GlobalData.CalScreenWidth(200f),    GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_TotalMember              = new Rect(GlobalData.CalScreenWidth(65.1681f),     GlobalData.CalScreenHeight(90f), GlobalData.CalScreenWidth(200f),    GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_Rank                     = new Rect(GlobalData.CalScreenWidth(65.171776f),   GlobalData.CalScreenHeight(70f), GlobalData.CalScreenWidth(200f),    GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_HasPlaceCount            = new Rect(GlobalData.CalScreenWidth(63.450836f),   GlobalData.CalScreenHeight(110f), GlobalData.CalScreenWidth(200f), GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_Name_static              = new Rect(GlobalData.CalScreenWidth(-0.3567652f),  GlobalData.CalScreenHeight(30f),    GlobalData.CalScreenWidth(200f),    GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_GuildMaster_static       = new Rect(GlobalData.CalScreenWidth(0f),           GlobalData.CalScreenHeight(50f),    GlobalData.CalScreenWidth(200f),    GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_Rank_static              = new Rect(GlobalData.CalScreenWidth(0f),           GlobalData.CalScreenHeight(70f),    GlobalData.CalScreenWidth(200f),    GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_TotalMember_static       = new Rect(GlobalData.CalScreenWidth(0f),           GlobalData.CalScreenHeight(90f),    GlobalData.CalScreenWidth(200f),    GlobalData.CalScreenHeight(40f));
                Rect_AreaInfo_RightWnd_Down_OwnerGuild_HasPlaceCount_static     = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(110f), GlobalData.CalScreenWidth(200f), GlobalData.CalScreenHeight(40f));

            // Only one action button rect exists. The buy, declare-war and give-up buttons all use
            // it, and the right panel draws at most one of them per frame.
            Rect_AreaInfo_RightWnd_btn_BuyOccupation                            = new Rect(GlobalData.CalScreenWidth(212.06699f),   GlobalData.CalScreenHeight(368.29398f), GlobalData.CalScreenWidth(100f),  GlobalData.CalScreenHeight(37.536114f));

        // The selected style uses the selected sprite for both of its states, so a selected row
        // looks the same whether or not it is hovered.
        _styBtnNoneSelected = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo, "longbutton_ing", "longbutton_select");
        _styBtnSelected = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo, "longbutton_select", "longbutton_select");
        #endregion _RightWnd

        // Must run after the left window sprites are loaded, since the popups draw the left
        // window's frame and inner frame sprites.
        InitPopUp();

    }
    /// <summary>
    /// Builds the rects and sprites shared by the three popups. It is called only from initGUI.
    /// </summary>
    void InitPopUp()
    {
        #region _PU_Common
        // The popup's place icon rect comes from RectManager. The background square beside it is a
        // fixed 73 by 73, the same size as the right panel's icon background.
        _PU_Common_img_Place             = m_RectManager.RegisterRect("_PU_Common_img_Place");
            Rect_PU_Common_img_PlaceBackGround = new Rect(GlobalData.CalScreenWidth(38f),   GlobalData.CalScreenHeight(68f),   GlobalData.CalScreenWidth(73f),    GlobalData.CalScreenHeight(73f));
            tex_PU_Common_img_PlaceBackGround  = VALRERENAtlasManager.Instance.getVALRERENSprite("area_bg", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
        #endregion _PU_Common
        #region _PU_DeclarationOfWar
        // The popup frame is placed in screen space at about x 207, y 121 with size 355 by 277.
        // Every other popup rect below is relative to it.
        Rect_PU_DeclarationOfWar_img_Frame                  = new Rect(GlobalData.CalScreenWidth(207.33875f),   GlobalData.CalScreenHeight(121.27148f), GlobalData.CalScreenWidth(355f),  GlobalData.CalScreenHeight(277f));
            Rect_PU_DeclarationOfWar_img_InnerFrame         = new Rect(GlobalData.CalScreenWidth(31.289822f),   GlobalData.CalScreenHeight(60.626556f), GlobalData.CalScreenWidth(290f),     GlobalData.CalScreenHeight(150f));
                Rect_PU_DeclarationOfWar_txt_title              = new Rect(GlobalData.CalScreenWidth(22.869965f),   GlobalData.CalScreenHeight(1.7841637f),GlobalData.CalScreenWidth(100f),     GlobalData.CalScreenHeight(40f));
                Rect_PU_DeclarationOfWar_txt_Placename_static   = new Rect(GlobalData.CalScreenWidth(118f),         GlobalData.CalScreenHeight(56f), GlobalData.CalScreenWidth(100f),    GlobalData.CalScreenHeight(40f));
                    Rect_PU_DeclarationOfWar_txt_Placename          = new Rect(GlobalData.CalScreenWidth(210f),         GlobalData.CalScreenHeight(56f), GlobalData.CalScreenWidth(100f),    GlobalData.CalScreenHeight(40f));
                Rect_PU_DeclarationOfWar_txt_DuringTime_static  = new Rect(GlobalData.CalScreenWidth(118f),         GlobalData.CalScreenHeight(85f), GlobalData.CalScreenWidth(100f),    GlobalData.CalScreenHeight(40f));
                    Rect_PU_DeclarationOfWar_txt_DuringTime         = new Rect(GlobalData.CalScreenWidth(210.77032f),   GlobalData.CalScreenHeight(85f), GlobalData.CalScreenWidth(100f),    GlobalData.CalScreenHeight(40f));
                Rect_PU_DeclarationOfWar_txt_OccupationReward_static = new Rect(GlobalData.CalScreenWidth(118f),        GlobalData.CalScreenHeight(113f),GlobalData.CalScreenWidth(100f),    GlobalData.CalScreenHeight(40f));
                    Rect_PU_DeclarationOfWar_txt_OccupationReward   = new Rect(GlobalData.CalScreenWidth(211.41066f),   GlobalData.CalScreenHeight(113f),GlobalData.CalScreenWidth(100f),    GlobalData.CalScreenHeight(40f));
                Rect_PU_DeclarationOfWar_txt_OwnerGuild_static  = new Rect(GlobalData.CalScreenWidth(38.783047f),    GlobalData.CalScreenHeight(140f),GlobalData.CalScreenWidth(100f),    GlobalData.CalScreenHeight(40f));
                Rect_PU_DeclarationOfWar_txt_OwnerGuild         = new Rect(GlobalData.CalScreenWidth(213.8559f),    GlobalData.CalScreenHeight(140f),GlobalData.CalScreenWidth(100f),    GlobalData.CalScreenHeight(40f));
                Rect_PU_DeclarationOfWar_txt_WantWar            = new Rect(GlobalData.CalScreenWidth(125.64988f),   GlobalData.CalScreenHeight(166.33478f),GlobalData.CalScreenWidth(100f),    GlobalData.CalScreenHeight(40f));
            // The confirm button sits on the left and the close button on the right, both about
            // 217 units down inside the frame.
            Rect_PU_DeclarationOfWar_btn_DeclarationOfWar           = new Rect(GlobalData.CalScreenWidth(27.054113f),   GlobalData.CalScreenHeight(216.68138f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(45f));
            Rect_PU_DeclarationOfWar_btn_Cloed                      = new Rect(GlobalData.CalScreenWidth(213.62682f),   GlobalData.CalScreenHeight(216.79716f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(45f));
        #endregion _PU_DeclarationOfWar
    }

    /// <summary>
    /// Clears only reference fields: the CRects, styles, sprites and the status sprite array. The
    /// Rect fields are value types and stay as they are. No draw method may run after this unless
    /// initGUI is called again, because they read these references without null checks.
    /// </summary>
    public void finalizeGUI()
    {
        _AreaInfo_btn_LeftTap_Group = null;

        _AreaInfo_btn_LeftTap_1stPlace_SideButton_Style = null;
        _AreaInfo_btn_LeftTap_2ndPlace_SideButton_Style = null;
        _AreaInfo_btn_LeftTap_3rdPlace_SideButton_Style = null;
        _AreaInfo_btn_LeftTap_4thPlace_SideButton_Style = null;
        _AreaInfo_btn_LeftTap_5thPlace_SideButton_Style = null;

        tex_AreaInfo_LeftWnd_imgWnd_Frame = null;
        tex_AreaInfo_LeftWnd_imgWnd_InnerFrame = null;
        _AreaInfoList_rectScrollViewRect = null;
        _AreaInfoList_rectScroll = null;
        _AreaInfoList_img_MapStatus = null;

        _styBtnNoneSelected = null;
        _styBtnSelected = null;

        tex_AreaInfo_RightWnd_img_Title = null;
        _AreaInfo_RightWnd_Up_ImgArea_rect = null;
        tex_AreaInfo_RightWnd_Up_ImgAreaBackground_rect = null;
        _AreaInfo_RightWnd_Up_MapStatus_rect = null;

        Style_Btn = null;

        _PU_Common_img_Place = null;
        tex_PU_Common_img_PlaceBackGround = null;
    }

    /// <summary>
    /// Draws the popup chosen by _ePU_Type. Each kind draws the same layout with different strings
    /// and a different confirm request. Every popup reads the selected place, which the right
    /// panel's buttons only allow when a place is selected. The method always returns false, and
    /// OnOnGUI ignores the result.
    /// </summary>
    private bool OnGUI_PopUp()
    {
        switch (_ePU_Type)
        {
            case ePopUpType.ePUT_None:
                break;
            // The give-up popup. The region label repeats the declaration one, but this case
            // handles ePUT_GiveUp.
            case ePopUpType.ePUT_GiveUp:
                #region EPUT_Declaration_Of_War
            {
                // The place's static data and its schedule template supply the icon texture name
                // and the displayed fields. The schedule lookup uses the place's PlaceID.
                PlaceDataTemplate pPlaceDataTemplate = _AreaInfoList_pSelectedTemplate.PlaceInfo;
                ScheduleTemplate pScheduleTemplate = GlobalData.GetScheduleTemplate(_AreaInfoList_pSelectedTemplate.PlaceID);
                
                VALRERENSprite sptPlaceWarIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pScheduleTemplate.m_szTexture, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
                // 상단 이미지 -> 길드전 이미지
                MapOccupationDetailInfo pMapOccupationDetailInfo = SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail;
                //서버 업데이트 오류.
                //점령한 길드가 0 일경우에만 나옴.
                if ((SingleTon.MyChar.m_MyGuild == null) || (pMapOccupationDetailInfo.dwOccupationGuildID == 0) || (SingleTon.MyChar.m_MyGuild.m_dwID != _AreaInfoList_pSelectedTemplate.DwGuildID))
                {
                    EPU_Type = ePopUpType.ePUT_None;
                }

                // The frame sprite is drawn in screen space, and the group then makes the
                // following popup rects relative to it.
                FCGUIExtendStatic.DrawTexture(Rect_PU_DeclarationOfWar_img_Frame, tex_AreaInfo_LeftWnd_imgWnd_Frame);
                    FCGUIExtendStatic.BeginGroup(Rect_PU_DeclarationOfWar_img_Frame);

                        FCGUIExtendStatic.DrawTexture(Rect_PU_DeclarationOfWar_img_InnerFrame, tex_AreaInfo_LeftWnd_imgWnd_InnerFrame);
                            FCGUIExtendStatic.DrawTexture(Rect_PU_Common_img_PlaceBackGround, tex_PU_Common_img_PlaceBackGround);
                            FCGUIExtendStatic.DrawTexture(_PU_Common_img_Place.rect, sptPlaceWarIcon);
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_title, StringData.GetStringData(StringData.UIAreaInfo_36), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_Placename_static, "[" + pPlaceDataTemplate.m_szName + "]", GlobalData.GetGUIStyle(eGUIStyle.Text34));
                                // The place name label shows m_bBlockArea through a format string,
                                // converted with ToString.
                                GUI.Label(Rect_PU_DeclarationOfWar_txt_Placename, StringData.GetStringData(StringData.UIAreaInfo_21, pPlaceDataTemplate.m_bBlockArea.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_DuringTime_static, StringData.GetStringData(StringData.UIAreaInfo_1), GlobalData.GetGUIStyle(eGUIStyle.Text34));
                                GUI.Label(Rect_PU_DeclarationOfWar_txt_DuringTime, StringData.GetStringData(StringData.PositiveEffect_2, pPlaceDataTemplate.m_dwPlayTime.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_OccupationReward_static, StringData.GetStringData(StringData.UIAreaInfo_15), GlobalData.GetGUIStyle(eGUIStyle.Text34));
                                // Converts the toll fraction to a percentage with one decimal: an
                                // m_fTollRatio of 0.125 becomes 12.5, then the string "12.5".
                                float ratio =  pPlaceDataTemplate.m_fTollRatio * 100.0f;
                                string sRatio = ratio.ToString("0.0");
                                GUI.Label(Rect_PU_DeclarationOfWar_txt_OccupationReward, StringData.GetStringData(StringData.UIAreaInfo_22, sRatio.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_WantWar, StringData.GetStringData(StringData.UIAreaInfo_37), GlobalData.GetGUIStyle(eGUIStyle.Text3));
                            // Confirm sends the give-up request with the place's m_wRefID, not
                            // with PlaceID, and closes the popup at once without waiting for a
                            // reply.
                            if (FCGUIExtendStatic.Button(Rect_PU_DeclarationOfWar_btn_DeclarationOfWar, Style_Btn, StringData.GetStringData(StringData.UIMission_19))) // 지역포기하기
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                REQ_GIVEUP(pPlaceDataTemplate.m_wRefID); 
                                _ePU_Type = ePopUpType.ePUT_None;
                            }

                            // Close only resets the popup type. No request is sent.
                            if (FCGUIExtendStatic.Button(Rect_PU_DeclarationOfWar_btn_Cloed, Style_Btn, StringData.GetStringData(StringData.UIBrotherDisplay_12)))	//btn_Cloed  닫기
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                _ePU_Type = ePopUpType.ePUT_None;
                            }

                    // Closes the BeginGroup on the popup frame. Removing it would leave the group
                    // open for all later GUI calls this frame.
                    FCGUIExtendStatic.EndGroup();
            }
            break;
            #endregion EPUT_Declaration_Of_War
        	// The buy popup. It uses the same layout, and its guild row shows the buy cost instead
        	// of an owner name.
        	case ePopUpType.ePUT_Try_To_Buy:
                #region EPUT_Declaration_Of_War
			    {
			        PlaceDataTemplate pPlaceDataTemplate = _AreaInfoList_pSelectedTemplate.PlaceInfo;
			        ScheduleTemplate pScheduleTemplate = GlobalData.GetScheduleTemplate(_AreaInfoList_pSelectedTemplate.PlaceID);
			        
			        VALRERENSprite sptPlaceWarIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pScheduleTemplate.m_szTexture, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
			        // 상단 이미지 -> 길드전 이미지
			        MapOccupationDetailInfo pMapOccupationDetailInfo = SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail;
			        //서버 업데이트 오류.
			        //점령한 길드가 0 일경우에만 나옴.
			        if ((SingleTon.MyChar.m_MyGuild == null)
			            || ((pMapOccupationDetailInfo.dwOccupationGuildID != 0)
			            && (SingleTon.MyChar.m_MyGuild != null)
			            && (SingleTon.MyChar.m_MyGuild.m_dwID == _AreaInfoList_pSelectedTemplate.DwGuildID)))
			        {
			            EPU_Type = ePopUpType.ePUT_None;
			        }

			        FCGUIExtendStatic.DrawTexture(Rect_PU_DeclarationOfWar_img_Frame, tex_AreaInfo_LeftWnd_imgWnd_Frame);
			            FCGUIExtendStatic.BeginGroup(Rect_PU_DeclarationOfWar_img_Frame);

			                FCGUIExtendStatic.DrawTexture(Rect_PU_DeclarationOfWar_img_InnerFrame, tex_AreaInfo_LeftWnd_imgWnd_InnerFrame);
			                    FCGUIExtendStatic.DrawTexture(Rect_PU_Common_img_PlaceBackGround, tex_PU_Common_img_PlaceBackGround);
			                    FCGUIExtendStatic.DrawTexture(_PU_Common_img_Place.rect, sptPlaceWarIcon);
			                    GUI.Label(Rect_PU_DeclarationOfWar_txt_title, StringData.GetStringData(StringData.UIAreaInfo_20), GlobalData.GetGUIStyle(eGUIStyle.Text16));
			                    GUI.Label(Rect_PU_DeclarationOfWar_txt_Placename_static, "[" + pPlaceDataTemplate.m_szName + "]", GlobalData.GetGUIStyle(eGUIStyle.Text34));
			                        GUI.Label(Rect_PU_DeclarationOfWar_txt_Placename, StringData.GetStringData(StringData.UIAreaInfo_21, pPlaceDataTemplate.m_bBlockArea.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
			                    GUI.Label(Rect_PU_DeclarationOfWar_txt_DuringTime_static, StringData.GetStringData(StringData.UIAreaInfo_1), GlobalData.GetGUIStyle(eGUIStyle.Text34));
			                        GUI.Label(Rect_PU_DeclarationOfWar_txt_DuringTime, StringData.GetStringData(StringData.PositiveEffect_2, pPlaceDataTemplate.m_dwPlayTime.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
			                    GUI.Label(Rect_PU_DeclarationOfWar_txt_OccupationReward_static, StringData.GetStringData(StringData.UIAreaInfo_15), GlobalData.GetGUIStyle(eGUIStyle.Text34));
			                        float ratio = pPlaceDataTemplate.m_fTollRatio * 100.0f;
			                        string sRatio = ratio.ToString("0.0");
			                        GUI.Label(Rect_PU_DeclarationOfWar_txt_OccupationReward, StringData.GetStringData(StringData.UIAreaInfo_22, sRatio.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
			                    GUI.Label(Rect_PU_DeclarationOfWar_txt_OwnerGuild_static, StringData.GetStringData(StringData.UIAreaInfo_23), GlobalData.GetGUIStyle(eGUIStyle.Text34));
			                        //점령비용 누적.
			                        string buyCost = GlobalData.CalGoldComma(pPlaceDataTemplate.m_dwBuyCost);
			                        // The buy cost goes through CalGoldComma before formatting.
			                        // For a cost of 32000 the formatted text is what the
			                        // UIFriendInfoModeMain_0 string builds around that
			                        // digit-grouped value.
			                        GUI.Label(Rect_PU_DeclarationOfWar_txt_OwnerGuild, StringData.GetStringData(StringData.UIFriendInfoModeMain_0, buyCost.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
			                    GUI.Label(Rect_PU_DeclarationOfWar_txt_WantWar, StringData.GetStringData(StringData.UIAreaInfo_24), GlobalData.GetGUIStyle(eGUIStyle.Text3));
			                    if (FCGUIExtendStatic.Button(Rect_PU_DeclarationOfWar_btn_DeclarationOfWar, Style_Btn, StringData.GetStringData(StringData.UIAreaInfo_25))) // 점령하기
			                    {
			                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
			                        // Sends the buy request with m_wRefID and closes the popup.
			                        // The list and detail only change if the server later sends
			                        // new data.
			                        REQ_BUY_PLACE(pPlaceDataTemplate.m_wRefID);
			                        
			                        _ePU_Type = ePopUpType.ePUT_None;
			                    }

			                    if (FCGUIExtendStatic.Button(Rect_PU_DeclarationOfWar_btn_Cloed, Style_Btn, StringData.GetStringData(StringData.UIBrotherDisplay_12)))	//btn_Cloed  닫기
			                    {
			                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
			                        _ePU_Type = ePopUpType.ePUT_None;
			                    }

                             FCGUIExtendStatic.EndGroup();
			    }
			    break;
        #endregion EPUT_Declaration_Of_War
            // The declaration-of-war popup. It adds the current occupying guild's name from the
            // shared detail.
            case ePopUpType.ePUT_Declaration_Of_War:
                #region EPUT_Declaration_Of_War
            {
                PlaceDataTemplate pPlaceDataTemplate = _AreaInfoList_pSelectedTemplate.PlaceInfo;
                ScheduleTemplate pScheduleTemplate = GlobalData.GetScheduleTemplate(_AreaInfoList_pSelectedTemplate.PlaceID);
                
                VALRERENSprite sptPlaceWarIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pScheduleTemplate.m_szTexture, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
                // 상단 이미지 -> 길드전 이미지
                MapOccupationDetailInfo pMapOccupationDetailInfo = SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail;
                //서버 업데이트 오류.
                //점령한 길드가 0 일경우에만 나옴.
                if ((SingleTon.MyChar.m_MyGuild == null)
                    || ((pMapOccupationDetailInfo.dwOccupationGuildID == 0)
                    && (SingleTon.MyChar.m_MyGuild != null)
                    && (SingleTon.MyChar.m_MyGuild.m_dwID == _AreaInfoList_pSelectedTemplate.DwGuildID)))
                {
                    EPU_Type = ePopUpType.ePUT_None;
                }
                // Read from the shared detail, which is the last reply to REQ_PLACEDETAIL_INFO, so
                // it names the guild in whatever place that detail describes.
                string occupationGuildName = pMapOccupationDetailInfo.szGuildName;

                FCGUIExtendStatic.DrawTexture(Rect_PU_DeclarationOfWar_img_Frame, tex_AreaInfo_LeftWnd_imgWnd_Frame);
                    FCGUIExtendStatic.BeginGroup(Rect_PU_DeclarationOfWar_img_Frame);

                        FCGUIExtendStatic.DrawTexture(Rect_PU_DeclarationOfWar_img_InnerFrame, tex_AreaInfo_LeftWnd_imgWnd_InnerFrame);
                            FCGUIExtendStatic.DrawTexture(Rect_PU_Common_img_PlaceBackGround, tex_PU_Common_img_PlaceBackGround);
                            FCGUIExtendStatic.DrawTexture(_PU_Common_img_Place.rect, sptPlaceWarIcon);
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_title, StringData.GetStringData(StringData.UIAreaInfo_12), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_Placename_static, "[" + pPlaceDataTemplate.m_szName + "]", GlobalData.GetGUIStyle(eGUIStyle.Text34));
                                GUI.Label(Rect_PU_DeclarationOfWar_txt_Placename, StringData.GetStringData(StringData.UIAreaInfo_21, pPlaceDataTemplate.m_bBlockArea.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_DuringTime_static, StringData.GetStringData(StringData.UIAreaInfo_1), GlobalData.GetGUIStyle(eGUIStyle.Text34));
                                GUI.Label(Rect_PU_DeclarationOfWar_txt_DuringTime, StringData.GetStringData(StringData.PositiveEffect_2, pPlaceDataTemplate.m_dwPlayTime.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_OccupationReward_static, StringData.GetStringData(StringData.UIAreaInfo_15), GlobalData.GetGUIStyle(eGUIStyle.Text34));
                                float ratio =  pPlaceDataTemplate.m_fTollRatio * 100.0f;
                                string sRatio = ratio.ToString("0.0");
                                GUI.Label(Rect_PU_DeclarationOfWar_txt_OccupationReward, StringData.GetStringData(StringData.UIAreaInfo_22, sRatio.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_OwnerGuild_static, StringData.GetStringData(StringData.UIAreaInfo_17), GlobalData.GetGUIStyle(eGUIStyle.Text34));
                                // The name is wrapped in angle brackets, so an empty name shows as
                                // "<>".
                                GUI.Label(Rect_PU_DeclarationOfWar_txt_OwnerGuild, "<" + occupationGuildName + ">", GlobalData.GetGUIStyle(eGUIStyle.Text47));
                            GUI.Label(Rect_PU_DeclarationOfWar_txt_WantWar, StringData.GetStringData(StringData.UIAreaInfo_19), GlobalData.GetGUIStyle(eGUIStyle.Text3));
                        if (FCGUIExtendStatic.Button(Rect_PU_DeclarationOfWar_btn_DeclarationOfWar, Style_Btn, StringData.GetStringData(StringData.UIAreaInfo_12)))	//btn_DeclarationOfWar
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            // Sends the guild battle request with m_wRefID and closes the popup.
                            REQ_GUILDBATTLEAPPLPLY(pPlaceDataTemplate.m_wRefID);
                            
                            _ePU_Type = ePopUpType.ePUT_None;
                        }

                        if (FCGUIExtendStatic.Button(Rect_PU_DeclarationOfWar_btn_Cloed, Style_Btn, StringData.GetStringData(StringData.UIBrotherDisplay_12)))	//btn_Cloed  닫기
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            _ePU_Type = ePopUpType.ePUT_None;
                        }

                    FCGUIExtendStatic.EndGroup();
            }
            break;
            #endregion EPUT_Declaration_Of_War
        }
        return false;
    }

    /// <summary>
    /// Draws the five area tabs inside their group. A click plays a sound, shows a tooltip and
    /// assigns the tab, and that assignment sends a list request only when the tab actually
    /// changes. The active tab's hover sprite is then drawn over its button so it looks highlighted
    /// without hover.
    /// </summary>
    private void OnGUI_LeftTap()
    {
        FCGUIExtendStatic.BeginGroup(_AreaInfo_btn_LeftTap_Group.rect);

        // The button calls run in a fixed order, and more than one tab click in one frame is not
        // expected. If two did fire, the later assignment would win.
        if (FCGUIExtendStatic.Button(Rect_AreaInfo_btn_LeftTap_1stPlace_SideButton, _AreaInfo_btn_LeftTap_1stPlace_SideButton_Style))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIAreaInfo_26));
			EAreaInfoLeftSideTap = eMapAreaType.eMAT_1stArea;
        }
        
        if (FCGUIExtendStatic.Button(Rect_AreaInfo_btn_LeftTap_2ndPlace_SideButton, _AreaInfo_btn_LeftTap_2ndPlace_SideButton_Style))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIAreaInfo_27));
            EAreaInfoLeftSideTap = eMapAreaType.eMAT_2ndArea;
        }

        if (FCGUIExtendStatic.Button(Rect_AreaInfo_btn_LeftTap_3rdPlace_SideButton, _AreaInfo_btn_LeftTap_3rdPlace_SideButton_Style))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIAreaInfo_13));
            EAreaInfoLeftSideTap = eMapAreaType.eMAT_3rdArea;
        }
        if (FCGUIExtendStatic.Button(Rect_AreaInfo_btn_LeftTap_4thPlace_SideButton, _AreaInfo_btn_LeftTap_4thPlace_SideButton_Style))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIAreaInfo_28));
            EAreaInfoLeftSideTap = eMapAreaType.eMAT_4thArea;
        }
        if (FCGUIExtendStatic.Button(Rect_AreaInfo_btn_LeftTap_5thPlace_SideButton, _AreaInfo_btn_LeftTap_5thPlace_SideButton_Style))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIAreaInfo_29));
            EAreaInfoLeftSideTap = eMapAreaType.eMAT_5thArea;
        }

        // Runs after the button handling, so a tab clicked this frame is already highlighted this
        // frame.
        switch (EAreaInfoLeftSideTap)
        {
            case eMapAreaType.eMAT_1stArea:
                FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_btn_LeftTap_1stPlace_SideButton, _AreaInfo_btn_LeftTap_1stPlace_SideButton_Style.hover);
                break;
            case eMapAreaType.eMAT_2ndArea:
                FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_btn_LeftTap_2ndPlace_SideButton, _AreaInfo_btn_LeftTap_2ndPlace_SideButton_Style.hover);
                break;
            case eMapAreaType.eMAT_3rdArea:
                FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_btn_LeftTap_3rdPlace_SideButton, _AreaInfo_btn_LeftTap_3rdPlace_SideButton_Style.hover);
                break;
            case eMapAreaType.eMAT_4thArea:
                FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_btn_LeftTap_4thPlace_SideButton, _AreaInfo_btn_LeftTap_4thPlace_SideButton_Style.hover);
                break;
            case eMapAreaType.eMAT_5thArea:
                FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_btn_LeftTap_5thPlace_SideButton, _AreaInfo_btn_LeftTap_5thPlace_SideButton_Style.hover);
                break;
        }
        FCGUIExtendStatic.EndGroup();
    }
    
    /// <summary>
    /// Draws the left window: the frame in screen space, then the tabs, then inside the frame group
    /// the battle time title, the inner frame and the scrolling place list for the current area.
    /// </summary>
    private void OnGUI_LeftWnd()
    {
        FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_LeftWnd_imgWnd_Frame, tex_AreaInfo_LeftWnd_imgWnd_Frame);

        OnGUI_LeftTap();

        FCGUIExtendStatic.BeginGroup(Rect_AreaInfo_LeftWnd_imgWnd_Frame);

        // The timetable uses the one-based area number: the 2nd tab (ordinal 1) reads timetable 2.
        // If no timetable is returned, a fixed fallback string is shown in a different style.
        int iAreaInfo = (int)EAreaInfoLeftSideTap;
        GuildBattleTimeTableInfo btTableInfo = SingleTon.MyChar.m_MapOccupationMgr.getBattleTimeTable(iAreaInfo + 1);
        if (btTableInfo != null)
        {
            GUI.Label(Rect_AreaInfo_LeftWnd_img_Title, StringData.GetStringData(StringData.UIAreaInfo_38, btTableInfo.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text10));
        }
        else
        {
            GUI.Label(Rect_AreaInfo_LeftWnd_img_Title, StringData.GetStringData(StringData.CharacterObject_590), GlobalData.GetGUIStyle(eGUIStyle.Text16));
        }
        //전쟁지역 시간.
        FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_LeftWnd_imgWnd_InnerFrame, tex_AreaInfo_LeftWnd_imgWnd_InnerFrame);
        // 지역 리스트
        
        //1. m_pPlaceManager 에 지역정보는 스케쥴과 상관없음. 
        //2. gs_define.cs 의 eSchedule_StartGuildWar 가 Disabled되어있으면 패킷을 보냈을때 내정보의 BGuildMap이 false 임.
        //4. 결론적으로 길드UI 상에서 패킷을 보내거나 PlaceInfo를 가지고 있어야함.
        System.Collections.Generic.List<MapOccupationInfo> AreaInfoListItems
                                    = SingleTon.MyChar.m_MapOccupationMgr.getListByArea((int)_eAreaInfoLeftSideTap + 1);
        if (AreaInfoListItems.Count == 0)
        {
            // An empty area clears the selection, so switching to an area with no places also
            // empties the right panel and removes its action button.
            _AreaInfoList_pSelectedTemplate = null;
        }
        else
        {
            //**************************************************************
            //길드 리스트.
            //**************************************************************
            float rectHeight = Rect_AreaInfoList_btnList.height + 5.0f;
            // Rect is a struct, so these locals are copies. Moving them down row by row leaves the
            // template fields untouched, and each frame starts again from the first row position.
            Rect rect_AreaInfoList_btnList = Rect_AreaInfoList_btnList;
            Rect rect_AreaInfoList_txt_OwnGuildName = Rect_AreaInfoList_txt_OwnGuildName;
            Rect rect_AreaInfoList_txt_PlaceName = Rect_AreaInfoList_txt_PlaceName;
            Rect rect_AreaInfoList_img_MapStatus = Rect_AreaInfoList_img_MapStatus;

    
            // A zero width falls back to 100. The height default is replaced right away by the
            // computed content height.
            Rect rctScrollViewRect = _AreaInfoList_rectScrollViewRect.rect;
            if (rctScrollViewRect.width == 0.0f)
            {
                rctScrollViewRect.width = 100.0f;
            }
            if (rctScrollViewRect.height == 0.0f)
            {
                rctScrollViewRect.height = 100.0f;
            }
            // The content height grows with the row count. For example, 10 places with a scaled
            // row height of 48 give a pitch of 53 and a content height of 530, so the scroll view
            // can reach the last row.
            rctScrollViewRect.height = rectHeight * AreaInfoListItems.Count;
            _AreaInfoList_rect_ScrollPos = FCGUIExtendStatic.BeginScrollView(_AreaInfoList_rectScroll.rect, _AreaInfoList_rect_ScrollPos, rctScrollViewRect);
                int iStart = 0;
                int iEnd = 0;
                // Returns the range of rows to draw and a y shift for the first drawn row. The
                // loop below draws only rows iStart through iEnd - 1, with 7 passed as the last
                // argument.
                float deltaY = StringManager.OptimizeScrollList(ref rectHeight, ref _AreaInfoList_rect_ScrollPos, AreaInfoListItems.Count, out iStart, out iEnd, 7);
                // The four row rects are shifted together so the label, icon and button stay
                // aligned within the row.
                rect_AreaInfoList_btnList.y+=deltaY;
                rect_AreaInfoList_txt_OwnGuildName.y+=deltaY;
                rect_AreaInfoList_img_MapStatus.y+=deltaY;
                rect_AreaInfoList_txt_PlaceName.y+=deltaY;
                for (int i = iStart; i < iEnd; ++i)
			    {
			        MapOccupationInfo pPlaceInfo = AreaInfoListItems[i];
                    if (pPlaceInfo == null)
                    {
                        continue;
                    }
                    VALRERENStyle pVALRERENStyle;
                    // Selection is matched by PlaceID, not by reference. A row stays highlighted
                    // after a new list reply creates new MapOccupationInfo objects for the same
                    // place.
                    if ((_AreaInfoList_pSelectedTemplate != null)
                        && (pPlaceInfo.PlaceID == _AreaInfoList_pSelectedTemplate.PlaceID))
                    {
                        pVALRERENStyle = _styBtnSelected;
                    }
                    else
                    {
                        pVALRERENStyle = _styBtnNoneSelected;
                    }

                    //지역정보
                    PlaceDataTemplate pPlaceDataTemplate = pPlaceInfo.PlaceInfo;
                    string PlaceName = pPlaceDataTemplate.m_szName;

                    //길드전 상태.
                    eMapStatus eMapStatus = eMapStatus.eMS_None;
                    if (pPlaceInfo.BBuy)
                    {
                        eMapStatus = eMapStatus.eMS_BuyPlace;
                    }
                    else if (pPlaceInfo.GuildBattleEnable)
                    {
                        if ((SingleTon.MyChar.m_MyGuild != null) && (SingleTon.MyChar.m_MyGuild.m_dwID == pPlaceInfo.DwGuildID))
                        {
                            eMapStatus = eMapStatus.eMS_OccupatedPlace;
                        }
                        else
                        {
                            eMapStatus = eMapStatus.eMS_DeclarationOfWar;
                        }
                    }
                    else
                    {
                        eMapStatus = eMapStatus.eMS_Battled;
                    }

                    // The row button is drawn before its labels, so text and icon appear on top of
                    // it. A click stores the row as the selection and asks for its detail, which
                    // the right panel reads once _MapOccupationDetail matches this PlaceID.
                    if (FCGUIExtendStatic.Button(rect_AreaInfoList_btnList, pVALRERENStyle))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        _AreaInfoList_pSelectedTemplate = pPlaceInfo;
                        //클릭
                        REQ_PLACEDETAIL_INFO(_AreaInfoList_pSelectedTemplate.PlaceID);
                    }


                    GUI.Label(rect_AreaInfoList_txt_PlaceName, PlaceName, GlobalData.GetGUIStyle(eGUIStyle.Text7));
                    // The eMS_None case draws no icon. Every other status draws its sprite from
                    // the array filled in initGUI.
                    switch (eMapStatus)
                    {
                        case eMapStatus.eMS_None:
                            break;
                        case eMapStatus.eMS_BuyPlace:
                            FCGUIExtendStatic.DrawTexture(rect_AreaInfoList_img_MapStatus, _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_BuyPlace]);
                            break;
                        case eMapStatus.eMS_OccupatedPlace:
                            FCGUIExtendStatic.DrawTexture(rect_AreaInfoList_img_MapStatus, _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_OccupatedPlace]);
                            break;
                        case eMapStatus.eMS_DeclarationOfWar:
                            FCGUIExtendStatic.DrawTexture(rect_AreaInfoList_img_MapStatus, _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_DeclarationOfWar]);
                            break;
                        case eMapStatus.eMS_Battled:
                            FCGUIExtendStatic.DrawTexture(rect_AreaInfoList_img_MapStatus, _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_Battled]);
                            break;
                    }

                    // Moves all four row rects down by one pitch, ready for the next row.
                    rect_AreaInfoList_btnList.y+=rectHeight;
                    rect_AreaInfoList_txt_OwnGuildName.y+=rectHeight;
                    rect_AreaInfoList_img_MapStatus.y+=rectHeight;
                    rect_AreaInfoList_txt_PlaceName.y+=rectHeight;
			    }
            // Closes the scroll view, and only in the branch that opened it. An empty list skips
            // both calls.
            FCGUIExtendStatic.EndScrollView();
        }
        FCGUIExtendStatic.EndGroup();
    }

    /// <summary>
    /// Draws the right panel from the selection and the shared detail. The upper frame shows the
    /// place, its status icon, and the reward and status values once the detail is for this place.
    /// The lower frame shows the owner guild, and the action button at the bottom opens one of the
    /// popups.
    /// </summary>
    private void OnGUI_RightWnd()
    {
        // Uses the left window's frame and inner frame sprites for its backgrounds.
        FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_RightWnd_imgWnd_Frame, tex_AreaInfo_LeftWnd_imgWnd_Frame);
            FCGUIExtendStatic.BeginGroup(Rect_AreaInfo_RightWnd_imgWnd_Frame);
                FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_RightWnd_img_Title, tex_AreaInfo_RightWnd_img_Title);
                FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_RightWnd_imgWnd_InnerFrame_Up, tex_AreaInfo_LeftWnd_imgWnd_InnerFrame);
                    // Read once per frame. Every later check compares its wMapID or
                    // dwOccupationGuildID with the selection, because it may still describe a
                    // place chosen earlier.
                    MapOccupationDetailInfo pMapOccupationDetailInfo = SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail;
                if (_AreaInfoList_pSelectedTemplate != null)
                {
                    PlaceDataTemplate pPlaceDataTemplate = _AreaInfoList_pSelectedTemplate.PlaceInfo;
                    GUI.Label(Rect_AreaInfo_RightWnd_Up_Name, "[ " + pPlaceDataTemplate.m_szName + " ]", GlobalData.GetGUIStyle(eGUIStyle.Text34));
                    PlaceDataTemplate pPlaceInfoData = _AreaInfoList_pSelectedTemplate.PlaceInfo;
                    ScheduleTemplate pScheduleInfoData        = GlobalData.GetScheduleTemplate(_AreaInfoList_pSelectedTemplate.PlaceID);

                    // The icon sprite comes from the schedule template's m_sptTexture. The popups
                    // instead look up a sprite by the template's m_szTexture name.
                    m_pTexPlaceIcon = pScheduleInfoData.m_sptTexture;

                    //지역정보
                    string PlaceName = pPlaceInfoData.m_szName;

                    //길드전 상태.
                    eMapStatus eMapStatus = eMapStatus.eMS_None;
                    if (_AreaInfoList_pSelectedTemplate.BBuy)
                    {
                        eMapStatus = eMapStatus.eMS_BuyPlace;
                    }
                    else if (_AreaInfoList_pSelectedTemplate.GuildBattleEnable)
                    {
                        if ((SingleTon.MyChar.m_MyGuild != null)
                            && (SingleTon.MyChar.m_MyGuild.m_dwID == _AreaInfoList_pSelectedTemplate.DwGuildID))
                        {
                            eMapStatus = eMapStatus.eMS_OccupatedPlace;
                        }
                        else
                        {
                            eMapStatus = eMapStatus.eMS_DeclarationOfWar;
                        }
                    }
                    else
                    {
                        eMapStatus = eMapStatus.eMS_Battled;
                    }

                    switch (eMapStatus)
                    {
                    case eMapStatus.eMS_None:
                        break;
                    case eMapStatus.eMS_BuyPlace:
                        // The status icon rect is drawn inside the right frame group, before the
                        // Up group begins, so its position is relative to the right frame.
                        FCGUIExtendStatic.DrawTexture(_AreaInfo_RightWnd_Up_MapStatus_rect.rect, _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_BuyPlace]);
                        break;
                    case eMapStatus.eMS_OccupatedPlace:
                        FCGUIExtendStatic.DrawTexture(_AreaInfo_RightWnd_Up_MapStatus_rect.rect, _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_OccupatedPlace]);
                        break;
                    case eMapStatus.eMS_DeclarationOfWar:
                        FCGUIExtendStatic.DrawTexture(_AreaInfo_RightWnd_Up_MapStatus_rect.rect, _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_DeclarationOfWar]);
                        break;
                    case eMapStatus.eMS_Battled:
                        FCGUIExtendStatic.DrawTexture(_AreaInfo_RightWnd_Up_MapStatus_rect.rect, _AreaInfoList_img_MapStatus[(int)eMapStatus.eMS_Battled]);
                        break;
                    }
                    // The icon, time and reward rects after this point are relative to the upper
                    // inner frame.
                    FCGUIExtendStatic.BeginGroup(Rect_AreaInfo_RightWnd_imgWnd_InnerFrame_Up);
                        FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_RightWnd_Up_ImgAreaBackground_rect, tex_AreaInfo_RightWnd_Up_ImgAreaBackground_rect);
                        FCGUIExtendStatic.DrawTexture(_AreaInfo_RightWnd_Up_ImgArea_rect.rect, m_pTexPlaceIcon);
                        GUI.Label(Rect_AreaInfo_RightWnd_Up_DuringTime, StringData.GetStringData(StringData.UIAreaInfo_1), GlobalData.GetGUIStyle(eGUIStyle.Text34));
                        GUI.Label(Rect_AreaInfo_RightWnd_Up_DuringTimeValue, StringData.GetStringData(StringData.PositiveEffect_2, pPlaceDataTemplate.m_dwPlayTime.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text47));
                        GUI.Label(Rect_AreaInfo_RightWnd_Up_OccupationReward, StringData.GetStringData(StringData.UIAreaInfo_3), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                        float ratio = pPlaceDataTemplate.m_fTollRatio * 100.0f;
                        string sRatio = ratio.ToString("0.0");
                        // Reward and status values appear only when the detail describes the
                        // selected place. Just after clicking a new row, while the detail still
                        // holds the earlier place's wMapID, this block is skipped and only the
                        // static labels show.
                        if (pMapOccupationDetailInfo.wMapID == _AreaInfoList_pSelectedTemplate.PlaceID)
                        {
                            // A non-zero toll adds the gold amount to the percentage. For a ratio
                            // of 6.6 and 32000 gold, the string gets "660.0" and the digit-grouped
                            // gold text. Zero shows only the percentage.
                            if (pMapOccupationDetailInfo.dwTollMoney != 0)
                            {
                                string tollMoney = GlobalData.CalGoldComma(pMapOccupationDetailInfo.dwTollMoney);
                                GUI.Label(Rect_AreaInfo_RightWnd_Up_OccupationRewardValue, StringData.GetStringData(StringData.UIAreaInfo_30, sRatio.ToString(), tollMoney.ToString()), GlobalData.GetGUIStyle(eGUIStyle.TEXT_GREEN_MR));
                            }
                            else
                            {
                                GUI.Label(Rect_AreaInfo_RightWnd_Up_OccupationRewardValue, StringData.GetStringData(StringData.UIAreaInfo_4, sRatio.ToString()), GlobalData.GetGUIStyle(eGUIStyle.TEXT_GREEN_MR));
                            }

                            // A buyable place shows the buy cost as its status value. Otherwise
                            // the status text depends on GuildBattleEnable and uses a white or a
                            // red style.
                            if (_AreaInfoList_pSelectedTemplate.BBuy)
                            {
                                GUI.Label(Rect_AreaInfo_RightWnd_Up_OccupationStatus, StringData.GetStringData(StringData.UIAreaInfo_31), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                                        string buyCost = GlobalData.CalGoldComma(pPlaceDataTemplate.m_dwBuyCost);
                                        GUI.Label(Rect_AreaInfo_RightWnd_Up_OccupationStatusValue, buyCost, GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));
                            }
                            else
                            {
                                GUI.Label(Rect_AreaInfo_RightWnd_Up_OccupationStatus, StringData.GetStringData(StringData.UIAreaInfo_5), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                                    if (_AreaInfoList_pSelectedTemplate.GuildBattleEnable)
                                    {
                                        GUI.Label(Rect_AreaInfo_RightWnd_Up_OccupationStatusValue, StringData.GetStringData(StringData.UIAreaInfo_32), GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));
                                    }
                                    else
                                    {
                                        GUI.Label(Rect_AreaInfo_RightWnd_Up_OccupationStatusValue, StringData.GetStringData(StringData.UIAreaInfo_33), GlobalData.GetGUIStyle(eGUIStyle.TEXT_RED_MR));
                                    }
                            }
                        }

                    FCGUIExtendStatic.EndGroup();

                }
                FCGUIExtendStatic.DrawTexture(Rect_AreaInfo_RightWnd_imgWnd_InnerFrame_Down, tex_AreaInfo_LeftWnd_imgWnd_InnerFrame);
                    // Owner guild details appear only when the selected place has a non-zero owner
                    // that equals the detail's occupying guild, so an unowned place leaves the
                    // lower frame empty.
                    if ((_AreaInfoList_pSelectedTemplate != null)
                        && (_AreaInfoList_pSelectedTemplate.DwGuildID != 0)
                        && (_AreaInfoList_pSelectedTemplate.DwGuildID == pMapOccupationDetailInfo.dwOccupationGuildID))
                    {
                        FCGUIExtendStatic.BeginGroup(Rect_AreaInfo_RightWnd_imgWnd_InnerFrame_Down);
                            //My Occupation.
                            string guildName = pMapOccupationDetailInfo.szGuildName;
                            string guildMaster = pMapOccupationDetailInfo.szMasterName;
                            int memberCount = pMapOccupationDetailInfo.wMemberCount;
                            uint rank = pMapOccupationDetailInfo.dwRank;
                            ushort hasPlaceCount = pMapOccupationDetailInfo.wMapOccupationCount;

                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_Info, StringData.GetStringData(StringData.UIAreaInfo_6), GlobalData.GetGUIStyle(eGUIStyle.Text33));

                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_Name_static, StringData.GetStringData(StringData.UIAreaInfo_7), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_GuildMaster_static, StringData.GetStringData(StringData.UIAreaInfo_8), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_Rank_static, StringData.GetStringData(StringData.UIAreaInfo_9), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_TotalMember_static, StringData.GetStringData(StringData.UIAreaInfo_10), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_HasPlaceCount_static, StringData.GetStringData(StringData.UIAreaInfo_11), GlobalData.GetGUIStyle(eGUIStyle.Text16));

                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_Name, guildName, GlobalData.GetGUIStyle(eGUIStyle.TEXT_PURPLE_MR));
                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_GuildMaster, guildMaster, GlobalData.GetGUIStyle(eGUIStyle.TEXT_BLUE_MR));
                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_TotalMember, StringData.GetStringData(StringData.UICommunity_16, memberCount.ToString()), GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));
                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_Rank, StringData.GetStringData(StringData.UIAreaInfo_34, rank.ToString()), GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));
                            GUI.Label(Rect_AreaInfo_RightWnd_Down_OwnerGuild_HasPlaceCount, StringData.GetStringData(StringData.UISchedule_6, hasPlaceCount.ToString()), GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));
                        FCGUIExtendStatic.EndGroup();
                    }


                    // At most one action button is drawn, chosen in this order: buy when the place
                    // is buyable, declare war when battle is enabled and another guild owns it,
                    // give up when the player's guild owns it. All three need a guild, so a player
                    // without one sees no button.
                    if ((_AreaInfoList_pSelectedTemplate != null))
                    {
                        bool bBuy = _AreaInfoList_pSelectedTemplate.BBuy;
                        bool bGuildBattle = _AreaInfoList_pSelectedTemplate.GuildBattleEnable;
                        
                        // Buy takes precedence even when the player's guild owns the place,
                        // because this branch does not check the owner.
                        if ((bBuy) && (SingleTon.MyChar.m_MyGuild != null))
                        {
                            if (FCGUIExtendStatic.Button(Rect_AreaInfo_RightWnd_btn_BuyOccupation, Style_Btn, StringData.GetStringData(StringData.UIAreaInfo_35)))	//btn_BuyOccupation
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                //구매하기.
                                EPU_Type = ePopUpType.ePUT_Try_To_Buy;
                            }
                        }
                        else if ((bGuildBattle)
                            && (SingleTon.MyChar.m_MyGuild != null)
                            && (SingleTon.MyChar.m_MyGuild.m_dwID != _AreaInfoList_pSelectedTemplate.DwGuildID))
                        {
                            if (FCGUIExtendStatic.Button(Rect_AreaInfo_RightWnd_btn_BuyOccupation, Style_Btn, StringData.GetStringData(StringData.UIAreaInfo_12)))	//btn_BuyOccupation
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                //전쟁선포.
                                EPU_Type = ePopUpType.ePUT_Declaration_Of_War;
                            }
                        }
                        else if ((SingleTon.MyChar.m_MyGuild != null)
                            && (SingleTon.MyChar.m_MyGuild.m_dwID == _AreaInfoList_pSelectedTemplate.DwGuildID))
                        {
                            if (FCGUIExtendStatic.Button(Rect_AreaInfo_RightWnd_btn_BuyOccupation, Style_Btn, StringData.GetStringData(StringData.UIAreaInfo_39)))	//btn_GiveUp 지역포기하기
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                //지역포기.
                                EPU_Type = ePopUpType.ePUT_GiveUp;
                            }
                        }
                    }


            FCGUIExtendStatic.EndGroup();
    }

    /// <summary>
    /// Sends the occupation list request that fills the per-area lists read by OnGUI_LeftWnd. The
    /// tab setter sends the same request on each tab change.
    /// </summary>
    public void OnStart()
    {
        SingleTon.MyChar.SendCS_IF_MAPOCCUPATIONLIST_REQ();
    }

    public void OnOnGUIHide()
    {

    }

    public void OnUpdate(float fDelTime)
    {

    }

    public void OnFixedUpdate(float fDelTime)
    {

    }

    # region _OnGUI
    /// <summary>
    /// The per-frame entry point. It draws the left window, its drag handling and the right window,
    /// then the popup last so it appears on top.
    /// </summary>
    public void OnOnGUI()
    {
        bool bPopUP = !(_ePU_Type == ePopUpType.ePUT_None);
        // While a popup is open, GUI.enabled is false for both windows, so their buttons draw
        // disabled and ignore clicks. Only the popup can be used.
        if (bPopUP)
        {
            GUI.enabled = false;
        }

        #region LeftWnd

        OnGUI_LeftWnd();
        // Drag scrolling for the list runs after the left window and shares
        // _AreaInfoList_rect_ScrollPos by ref, so a drag shows from the next frame.
        GlobalData.OnDragList(_AreaInfoList_rectScroll.rect, ref _AreaInfoList_rect_ScrollPos, false);

        #endregion LeftWnd

        #region RiftWnd

        OnGUI_RightWnd();
        #endregion RiftWnd

        // GUI.enabled must be turned back on before the popup is drawn. Otherwise its confirm and
        // close buttons would also be disabled and the popup could not be closed.
        if (bPopUP)
        {
            GUI.enabled = true;
            OnGUI_PopUp();
        }
    }
    # endregion

    /// <summary>
    /// Sends the detail request for one place, keyed by PlaceID. The reply is read from
    /// _MapOccupationDetail and not returned here.
    /// </summary>
    public void REQ_PLACEDETAIL_INFO(ushort wMapID)
    {
        SingleTon.MyChar.SendCS_IF_MAPOCCUPATIONINFO_REQ(wMapID);
    }

	/// <summary>
	/// Sends the buy request. The buy popup passes the place template's m_wRefID.
	/// </summary>
	public void REQ_BUY_PLACE(ushort wMapID)
	{
		SingleTon.MyChar.SendCS_EC_BUYMAP_REQ(wMapID);
	}

	/// <summary>
	/// Sends the guild battle request for a place, keyed by the template's m_wRefID as passed from
	/// the declaration popup.
	/// </summary>
	public void REQ_GUILDBATTLEAPPLPLY(ushort wMapID)
	{
		SingleTon.MyChar.SendCS_RL_GUILDBATTLEAPPLY_REQ(wMapID);
	}

    /// <summary>
    /// Sends the request to give up a place, keyed by m_wRefID from the give-up popup.
    /// </summary>
    public void REQ_GIVEUP(ushort wMapID)
    {
        SingleTon.MyChar.SendCS_RL_GIVEUPMAPOCCUPATION_REQ(wMapID);
    }
}
