/*
 * Runs the guild window in Unity's immediate-mode GUI: without a guild the player sees a create
 * form and a paged guild list, and with one a side tab strip (basic info, help, rank, wall), a
 * management popup and confirmation alerts. State sits in enum fields whose property setters do
 * the side work, such as building tab views, closing alerts with a full reset, or clearing
 * everything when membership ends. OnOnGUI draws, OnUpdate and OnFixedUpdate advance timers,
 * refreshes and drag scrolling, and REQ_ methods forward actions to the player object. initGUI
 * must run before drawing, and OnStart after OnOnGUIHide.
 */
using System;
using System.Collections;

#region 2013 07 19 길드헤더정리
using UnityEngine;

/// <summary>
/// A plain class, not a component: the owner has to call OnOnGUI from its GUI pass and OnUpdate and
/// OnFixedUpdate with the frame delta, because nothing here hooks into Unity's loop by itself.
/// </summary>
public class UIGuild
{
    #region component Header
    /// <summary>
    /// These names go to the matching tab view's constructor as its last argument when that tab
    /// opens.
    /// </summary>
    const string _cszUIHeader_HelpMe = "_HelpMe_View";
    const string _cszUIHeader_GuildWall = "_GuildWall_View";
    const string _cszUIHeader_GuildRank = "_GuildRank_View";
    #endregion component Header
    #region view component
    /// <summary>
    /// At most one of these is non-null at a time: the tab setter nulls all three and then builds
    /// only the view for the new tab, and OnOnGUIHide nulls all three.
    /// </summary>
    GuildHelpMeView _HelpMe_View;
    GuildWallView _GuildWall_View;
    GuildRankView _GuildRank_View;
    #endregion view component
    
    public enum Difficulty
    {
        Easy = 1,
        EasyNormal,
        Normal,
        HardNormal,
        Hard,
        MAX,
    }

    private float _fGuildListRefreshTime;     //20초마다 갱신,
    private float _fLastGuildListRefreshTime; //열렸을때 갱신은 0으로
    
    
    /// <summary>
    /// Writes the membership flag into the field rather than through BInGuild, so construction
    /// neither sends a guild list request nor runs the leave reset. A new GameObject hosts a
    /// RectManager bound to the player's object, which also becomes m_pOwner and the parent of the
    /// RSGuiManager. Both member lists start null from their field initialisers, so the two checks
    /// at the end always create them here. The parent and pOwner arguments are not read.
    /// </summary>
    public UIGuild(object parent, GameObject pOwner)
    {
        bInGuild = GlobalData.BInGuild;
        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
        _eGuildPopUpUI    = eGuildPopUp_UIType.eUI_NoPopUp;
        _eGMW_Type        = eGuildMakeWnd.eGMW_None;
        _eAPU_Type        = eAlert_PopUp.eAPU_None;
        _eGuildNoticeEdit = eEdit_GuildNotice.eEGN_NONE;
        _eGuildDescriptionEdit = eEdit_GuildDescription.eEGD_NONE;
        
        // Auto-refresh period in seconds for the guild list pane; OnUpdate compares the
        // accumulated counter against it.
        _fGuildListRefreshTime = 20.0f;
        _fLastGuildListRefreshTime = 0.0f;
        
        _szDefaultGuildName = StringData.GetStringData(StringData.Notice_7);
        
        // typeof(UIGuild).ToString() yields the type name, so the host object is named UIGuild.
        GameObject rectManagerObj = new GameObject(typeof(UIGuild).ToString());
        GameObject parentObj = ((SingleTon.MyChar).gameObject);
        
        m_RectManager = rectManagerObj.AddComponent<RectManager>() as RectManager;
        m_RectManager.Init(parentObj, false);
        
        m_RSGuiMgr = new RSGuiManager(parentObj);
        
        m_pOwner = parentObj;
        
        _uOnlineCount = 0;
		_bEnterRoomGuild = false;
		
		if(_arGuildEntryMemberList == null)
			_arGuildEntryMemberList = new ArrayList();
		if (_arGuildMemberList == null)
			_arGuildMemberList = new ArrayList();
    }

    /// <summary>
    /// Write-only. The server's remaining battle time is always stored, but the displayed countdown
    /// only moves down to it, or takes it when either value is 0. Example: display 30000 and server
    /// sends 28000, display becomes 28000; server then sends 31000, the server copy is 31000 but
    /// the display stays 30000; server sends 0, display becomes 0.
    /// </summary>
    public int UGuildBattleTimeRemainMS
    {
        set
        {
            _uGuildBattleTimeRemainMS_FromServer = value; 
            if (_uGuildBattleTimeRemainMS == 0 || value == 0 || _uGuildBattleTimeRemainMS > _uGuildBattleTimeRemainMS_FromServer)
                _uGuildBattleTimeRemainMS = _uGuildBattleTimeRemainMS_FromServer;
        }
    }
    /// <summary>
    /// Counted down by OnUpdate during a guild war; the displayed value below follows it only
    /// downwards.
    /// </summary>
    private int _uGuildBattleTimeRemainMS_FromServer;
    /// <summary>
    /// The value OnOnGUI_Common_GuildWar prints, and only while it is above 500 ms.
    /// </summary>
    private int _uGuildBattleTimeRemainMS;

    #region 길드정보
    /// <summary>
    /// Backing field; OnOnGUI and the constructor use it directly, other code goes through the
    /// property.
    /// </summary>
    bool bInGuild;
    /// <summary>
    /// Assigning false is a full leave and runs on every such assignment, not only on a change: it
    /// requests guild list page 1, drops the player's guild, closes alerts, popups and selections,
    /// releases any existing tab views and sets battle status to none. Assigning true only seeds
    /// the local lists from the guild when they are still empty.
    /// </summary>
    public bool BInGuild
    {
        get { return bInGuild; }
        set
        {
            bInGuild = value;
            if (value == false)
            {
                // Fetching page 1 gives the no-guild list data at once; REQ_GuildList also zeroes
                // the auto-refresh counter.
                REQ_GuildList(1);
                SingleTon.MyChar.m_MyGuild = null;
                _eAPU_Type        = eAlert_PopUp.eAPU_None;
                _eGuildPopUpUI    = eGuildPopUp_UIType.eUI_NoPopUp;
                _eGMW_Type        = eGuildMakeWnd.eGMW_None;
                // The tab field is written directly, skipping its setter, so the view fields keep
                // their objects and the OnRelease calls below can still reach them.
                _eGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
                _PU_GuildManage_MemberList_pSelectedTemplate = null;
                _PU_GuildManage_EntryMemberList_pSelectedTemplate = null;
                if (_HelpMe_View != null)
                    _HelpMe_View.OnRelease();
                if (_GuildWall_View != null)
                    _GuildWall_View.OnRelease();
                if (_GuildRank_View != null)
                    _GuildRank_View.OnRelease();

                SingleTon.MyChar.m_GuildBattleInfoMgr.setGuildBattleStatus(GuildBattleInfoMgr.eGuildBattleStatus.eGBS_NONE);
            }
            else
            {
                // Seeds from the guild's member managers only while the local member list is
                // empty, so members already added one by one are not replaced; setGuildMemberList
                // also registers every member with the battle info manager.
                if (_arGuildMemberList.Count == 0 && SingleTon.MyChar.m_MyGuild != null)
                {
                    setGuildMemberList(SingleTon.MyChar.m_MyGuild.m_GuildMemberMgr.GetList());
                    setGuildEntryMemberList(SingleTon.MyChar.m_MyGuild.m_GuildEntryMemberMgr.GetList());
                }
            }
        }
    }
    
    /// <summary>
    /// Values 0 to 3 are the four side tabs; eLST_MaxCount is a count, and no switch here has a
    /// case for it.
    /// </summary>
    public enum eGuildUI_LeftSideTap
    {
        eLST_BasicInfo = 0,
        eLST_HelpMe = 1,
        eLST_GuildRank = 2,
        eLST_GuildWall = 3,
        eLST_MaxCount = 4,
    };
    eGuildUI_LeftSideTap _eGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
    /// <summary>
    /// Only a real change does work. It drops all three views, then for the new tab builds its view
    /// in the order constructor, OnStart, initGUI, fills it from data the player's managers already
    /// hold, and for help and rank sends a fresh request. Reassigning the current tab does nothing,
    /// so clicking the active tab never rebuilds its view. Basic info has no view object.
    /// </summary>
    public eGuildUI_LeftSideTap EGuildLeftSideTap
    {
        get { return _eGuildLeftSideTap; }
        set
        {
            if (_eGuildLeftSideTap != value)
            {
                _eGuildLeftSideTap = value;
                // Close
                _GuildRank_View     = null;
                _HelpMe_View        = null;
                _GuildWall_View     = null;
                switch (_eGuildLeftSideTap)
                {
                    case eGuildUI_LeftSideTap.eLST_BasicInfo:
                        break;
                    case eGuildUI_LeftSideTap.eLST_HelpMe:
                        #region Temp ViewInit
                        _HelpMe_View = new GuildHelpMeView(m_RectManager,m_RSGuiMgr,_cszUIHeader_HelpMe);
                        _HelpMe_View.OnStart();
                        _HelpMe_View.initGUI();
                        // Filled from the cached mission list before the mission list request goes
                        // out.
                        OnSetGuildHelpMeList();
                        #endregion Temp ViewInit
                        REG_GuildMissionList();
                        break;
                    case eGuildUI_LeftSideTap.eLST_GuildRank:
                        #region Temp ViewInit
                        _GuildRank_View    = new GuildRankView(m_RectManager,m_RSGuiMgr,_cszUIHeader_GuildRank);
                        _GuildRank_View.OnStart();
                        _GuildRank_View.initGUI();
                        OnSetGuildRankList();
                        #endregion Temp ViewInit
                        // Rank page 1 is requested after the view has been filled from the cached
                        // rank list.
                        REQ_GUILDRANKLIST(1);
                        break;
                    case eGuildUI_LeftSideTap.eLST_GuildWall:
                        #region Temp ViewInit
                        // Only the wall view also receives the owner object; opening the wall
                        // sends no request and shows the comment manager's current list.
                        _GuildWall_View     = new GuildWallView(m_RectManager,m_RSGuiMgr,m_pOwner,_cszUIHeader_GuildWall);
                        _GuildWall_View.OnStart();
                        _GuildWall_View.initGUI();
                        OnSetGuildCommentList();
                        #endregion Temp ViewInit
                        break;
                }
            }
        }
    }
                            
    public enum eGuildPopUp_UIType
    {
        eUI_NoPopUp = 0,
        eUT_ManageGuild = 1,
    };
    eGuildPopUp_UIType _eGuildPopUpUI = eGuildPopUp_UIType.eUI_NoPopUp;
    /// <summary>
    /// Only records the value; both switch cases are empty. OnOnGUI draws the management popup
    /// while this is eUT_ManageGuild and disables the windows below it whenever it is not
    /// eUI_NoPopUp.
    /// </summary>
    public eGuildPopUp_UIType EGuildPopUpUI
    {
        get { return _eGuildPopUpUI; }
        set
        {
            if (value != _eGuildPopUpUI)
            {
                _eGuildPopUpUI = value;
                switch (_eGuildPopUpUI)
                {
                    case eGuildPopUp_UIType.eUI_NoPopUp:
                        break;
                    case eGuildPopUp_UIType.eUT_ManageGuild:
                        break;
                }
            }
        }
    }
    
    #endregion 길드정보
    #region 길드생성창
    public enum eGuildMakeWnd
    {
        eGMW_None = 0,
        eGMW_GuildList = 1,
    };

    eGuildMakeWnd _eGMW_Type = eGuildMakeWnd.eGMW_None;

    /// <summary>
    /// Selects the no-guild pane: eGMW_None is the create form, eGMW_GuildList the join list.
    /// OnOnGUI, OnUpdate and OnFixedUpdate each branch on it, and only the list pane gets
    /// auto-refresh and drag scrolling.
    /// </summary>
    public eGuildMakeWnd EGMW_Type
    {
        get { return _eGMW_Type; }
        set 
        {
            if (_eGMW_Type != value)
            {
                _eGMW_Type = value;
                switch (_eGMW_Type)
                {
                    case eGuildMakeWnd.eGMW_None:
                        break;
                    case eGuildMakeWnd.eGMW_GuildList:
                        break;
                }
            }
        }        
    }
    #endregion 길드생성창

    #region 길드알림창
    /// <summary>
    /// Which confirmation alert is open; only one can show at a time, and any value other than
    /// eAPU_None disables everything drawn beneath it.
    /// </summary>
    enum eAlert_PopUp
    {
        eAPU_None = 0,
        eAPU_GuildRemoveMember = 1,
        eAPU_GuildRemoveEntryMember = 2,
        eAPU_GuildRemoveGuild = 3,
        eAPU_GuildReallyMake = 4,
        eAPU_GuildInfoChange = 5,
    }
    eAlert_PopUp _eAPU_Type = eAlert_PopUp.eAPU_None;
    /// <summary>
    /// Setting eAPU_None is the close path for every alert: it clears the alert data and returns
    /// all UI state to its defaults. Any other value only opens that alert and leaves the data
    /// fields as the caller filled them, so callers store name, type and id before assigning.
    /// </summary>
    eAlert_PopUp EAPU_Type
    {
        get { return _eAPU_Type; }
        set
        {
            _eAPU_Type = value;
            
            if (_eAPU_Type == eAlert_PopUp.eAPU_None)
            {
                _szAPUData0 = string.Empty;
				_szAPUData1 = string.Empty;
				_bAPUData0  = 0;
				_dwAPIData0 = 0;
                // Goes through the tab setter, so closing an alert while on the help, rank or wall
                // tab nulls that view and returns to basic info.
                EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
                _eGuildPopUpUI    = eGuildPopUp_UIType.eUI_NoPopUp;
                _eGMW_Type        = eGuildMakeWnd.eGMW_None;
                _eAPU_Type        = eAlert_PopUp.eAPU_None;
                _eGuildNoticeEdit = eEdit_GuildNotice.eEGN_NONE;
                _eGuildDescriptionEdit = eEdit_GuildDescription.eEGD_NONE;
            }
        }
    }
    /// <summary>
    /// _szAPUData0 and _szAPUData1 carry text into the open alert (the removed member's name, or
    /// the new guild's name and description); _bAPUData0 holds the removal type, 1 for a member and
    /// 2 for an applicant, and _dwAPIData0 the target account id, both sent on OK.
    /// </summary>
    string _szAPUData0;
    string _szAPUData1;
    byte _bAPUData0;
    byte _bAPUData1;
    uint _dwAPIData0;
    #endregion 길드알림창
        
    #region 길드공지수정창
    // Notice Edit
    public enum eEdit_GuildNotice
    {
        eEGN_NONE = 0,
        eEGN_EDITING = 1,
    }
    eEdit_GuildNotice _eGuildNoticeEdit = eEdit_GuildNotice.eEGN_NONE;
	#endregion 길드공지수정창
	
	#region 길드수정창
	public enum eEdit_GuildDescription
	{
		eEGD_NONE = 0,
		eEGD_EDITING = 1,
	}
	eEdit_GuildDescription _eGuildDescriptionEdit = eEdit_GuildDescription.eEGD_NONE;
	#endregion 길드수정창

    #region 아틀라스
    /// <summary>
    /// Loaded by initGUI and released by finalizeGUI, so the draw methods belong between those two
    /// calls.
    /// </summary>
    VALRERENSprite m_pWindow;
    VALRERENSprite m_pWindow_Inbox;
    VALRERENSprite m_pWindow_Small;
    VALRERENStyle  m_pButton;
    VALRERENStyle  m_pLeftArrow;
    VALRERENStyle  m_pRightArrow;
    /// <summary>
    /// Three looks of the long list button: plain, selected, and the one used for the player's own
    /// guild row or own applicant row.
    /// </summary>
    VALRERENStyle  _styBtnNoneSelected;
    VALRERENStyle  _styBtnSelected;
	VALRERENStyle  _styBtnDisable;
    #endregion 아틀라스
    
    #region alert popup Rects

    /// <summary>
    /// Only the frame is in window terms; the other alert rects are positions inside it, because
    /// OnGUI_AlertPopUp draws them in a group opened on the frame.
    /// </summary>
    private Rect Rect_APU_imgWnd_Frame;
    private Rect Rect_APU_imgWnd_InnerFrame;
    private Rect Rect_APU_txt_AlertText;
    private Rect Rect_APU_btn_Ok;
    private Rect Rect_APU_btn_Cance;
    #endregion alert popup Rects

    #region short data
    /// <summary>
    /// Number of online members, recounted from zero on each basic-info draw.
    /// </summary>
    uint _uOnlineCount;
    #endregion short data

    #region object data
    /// <summary>
    /// Read-only access to the current tab views; each is null unless its tab has been opened since
    /// the last reset or hide.
    /// </summary>
    internal GuildHelpMeView HelpMe_View
    {
        get { return _HelpMe_View; }
    }
    internal GuildWallView GuildWall_View
    {
        get { return _GuildWall_View; }
    }
    internal GuildRankView GuildRank_View
    {
        get { return _GuildRank_View; }
    }
    /// <summary>
    /// The player's GameObject; the wall view receives it and popup messages use it as their owner.
    /// </summary>
    GameObject m_pOwner;
    string _szDefaultGuildName;
    RectManager m_RectManager;
    RSGuiManager m_RSGuiMgr;
    #endregion object data
    
    #region 길드기본정보단독창
    // Rect
    private Rect Rect_NoneGuild_imgWnd_Frame;               
    /// <summary>
    /// Rects of the no-guild window; everything after the frame is relative to the frame or to the
    /// second inner frame, matching the groups OnOnGUI_HASNOGUILD opens.
    /// </summary>
    private Rect Rect_NoneGuild_imgWnd_InnerFrame;      
    private Rect Rect_NoneGuild_imgWnd_Title;
    private VALRERENSprite tex_NoneGuild_imgWnd_Title;
    
    private Rect Rect_NoneGuild_btn_MakeGuildForm;
    private Rect Rect_NoneGuild_btn_ShowGuildList;
    private Rect Rect_NoneGuild_btn_MakeGuild;
    private Rect Rect_NoneGuild_imgWnd_InnerFrame2;

    private Rect Rect_NoneGuild_txt_inputguildname_static; 
    private Rect Rect_NoneGuild_editText_GuildName;

    #region editData
    string _NoneGuild_GuildName;        // 길드이름
    #endregion editData    

    private Rect Rect_NoneGuild_txt_inputguilDescription_static;                 
    private Rect Rect_NoneGuild_editText_GuildDescription;

    #region editData
    string _NoneGuild_GuildDescription; // 길드소개
    #endregion editData

    private Rect Rect_NoneGuild_txt_detailInfo_static;      

    private Rect Rect_NoneGuild_txt_guildName_static;      
    private Rect Rect_NoneGuild_txt_guildMaster_static;      
    private Rect Rect_NoneGuild_txt_ranking_static;         
    private Rect Rect_NoneGuild_txt_totalGuildMember_static; 

    private Rect Rect_NoneGuild_txt_guildName;              
    private Rect Rect_NoneGuild_txt_guildMaster;            
    private Rect Rect_NoneGuild_txt_ranking;                
    private Rect Rect_NoneGuild_txt_totalGuildMember;       

    private Rect Rect_NoneGuild_txt_GuildMakeInfo_staticTxt; 
    private Rect Rect_NoneGuild_txt_totalGuildDescription;

    private Rect Rect_NoneGuild_btn_GuildJoinReq;
    #endregion 길드기본정보단독창
    
    #region 길드생성가입창
    // Rect
    private Rect Rect_GuildList_imgWnd_Frame; 
    private Rect Rect_GuildList_img_title;
    private VALRERENSprite tex_GuildList_img_title;

    private Rect Rect_GuildList_imgWnd_InnerFrame;
    
    /// <summary>
    /// Registered by name with m_RectManager; the draw and drag code read their current .rect each
    /// frame rather than holding fixed values.
    /// </summary>
    private CRect _GuildList_rectScrollViewRect;
    private CRect _GuildList_rectScroll;
    /// <summary>
    /// Scroll offset of the guild list, written back by BeginScrollView on draw and by OnDragList
    /// in OnFixedUpdate.
    /// </summary>
    private Vector2 _GuildList_rect_ScrollPos;

    private Rect Rect_GuildList_btnList;
    private Rect Rect_GuildList_txt_GuildName_label;
    private Rect Rect_GuildList_txt_GuildMemberCount_label;

    /// <summary>
    /// Guild picked in the list; matched to rows by name and cleared whenever the current page is
    /// empty.
    /// </summary>
    public GuildInfo _JoinGuild_pSelectedTemplate = null;

    private Rect Rect_GuildList_btn_GuildListReq_LeftSide;
    private Rect Rect_GuildList_btn_GuildListReq_RightSide;
    private Rect Rect_GuildList_txt_labelPage;
    #endregion 길드생성가입창

    #region 길드 통합 정보창
    // Rect
    
    private Rect Rect_IG_BasicInfo_txt_title;
    private VALRERENSprite tex_IG_BasicInfo_txt_title;
    
    /// <summary>
    /// Registered rect of the first occupation icon; OnOnGUI_Common_OccupationPlace draws further
    /// icons to its left.
    /// </summary>
    private CRect _IG_BasicInfo_img_AccupationList;
    private Rect Rect_IG_BasicInfo_txt_GuildWarTimer;

    #region InGuild
    private Rect Rect_InGuild_imgWnd_Frame;
    
    private CRect _InGuild_btn_LeftTap_Group;
    
    /// <summary>
    /// Two styles per side tab: index 0 while another tab is active, index 1 while this tab is the
    /// active one.
    /// </summary>
    private VALRERENStyle[] Style_InGuild_btn_LeftTap_Basic_SideButton;
    private Rect[] Rect_InGuild_btn_LeftTap_Basic_SideButton;
    
    private VALRERENStyle[] Style_InGuild_btn_LeftTap_HelpMe_SideButton;
    private Rect[] Rect_InGuild_btn_LeftTap_HelpMe_SideButton;
    
    private VALRERENStyle[] Style_InGuild_btn_LeftTap_GuildRank_SideButton;
    private Rect[] Rect_InGuild_btn_LeftTap_GuildRank_SideButton;
    
    private VALRERENStyle[] Style_InGuild_btn_LeftTap_GuildWall_SideButton;
    private Rect[] Rect_InGuild_btn_LeftTap_GuildWall_SideButton;
    
    private VALRERENStyle[] Style_InGuild_btn_LeftTap_GuildWar_SideButton;
    private Rect Rect_InGuild_btn_LeftTap_GuildWar_SideButton;

    private Rect Rect_IG_BasicInfo_imgWnd_InnerFrame;
    private Rect Rect_IG_BasicInfo_imgWnd_Notice_Frame;
    private Rect Rect_IG_BasicInfo_imgWnd_GuildInfo_Frame;
    private Rect Rect_IG_BasicInfo_imgWnd_LogOnMember_Frame;
    private Rect Rect_IG_BasicInfo_imgWnd_Description_Frame;

    private Rect Rect_IG_BasicInfo_img_Notice_title;
    private VALRERENSprite tex_IG_BasicInfo_img_Notice_title;
    private Rect Rect_IG_BasicInfo_img_GuildInfo_title;
    private VALRERENSprite tex_IG_BasicInfo_img_GuildInfo_title;
    private Rect Rect_IG_BasicInfo_img_LogOnMember_title;
    private VALRERENSprite tex_IG_BasicInfo_img_LogOnMember_title;
    private Rect Rect_IG_BasicInfo_txt_Notice_label;
    

    #region Notice Editing
    private Rect Rect_IG_BasicInfo_edittxt_Notice_Input;            // [eEGN_EDITING] only
    private Rect Rect_IG_BasicInfo_btn_NoticeEdit_Edit;             // [eEGN_NONE] only
    private Rect Rect_IG_BasicInfo_btn_NoticeEdit_Ok;               // [eEGN_EDITING] only
    private Rect Rect_IG_BasicInfo_btn_NoticeEdit_Cance;            // [eEGN_EDITING] only
    /// <summary>
    /// Edit buffer for the notice: copied from the guild on each read-mode draw, changed in the
    /// text area while editing, and sent on OK.
    /// </summary>
    string _IG_BasicInfo_szNotice;
    #endregion

    private Rect Rect_IG_BasicInfo_img_Description_title;
    private VALRERENSprite tex_IG_BasicInfo_img_Description_title;
    private Rect Rect_IG_BasicInfo_txt_Description_label;
    private Rect Rect_IG_BasicInfo_edittxt_Description_Input;            // [eEGD_EDITING] only
    private Rect Rect_IG_BasicInfo_btn_DescriptionEdit_Edit;             // [eEGD_NONE] only
    private Rect Rect_IG_BasicInfo_btn_DescriptionEdit_Ok;               // [eEGD_EDITING] only
    private Rect Rect_IG_BasicInfo_btn_DescriptionEdit_Cance;            // [eEGD_EDITING] only
    /// <summary>
    /// Edit buffer for the guild description, reloaded from the guild on each draw while not
    /// editing.
    /// </summary>
    string _IG_BasicInfo_DescriptionEdit;



    private Rect Rect_IG_BasicInfo_txt_guildName_static;      
    private Rect Rect_IG_BasicInfo_txt_guildMaster_static;      
    private Rect Rect_IG_BasicInfo_txt_ranking_static;         
    private Rect Rect_IG_BasicInfo_txt_totalGuildMember_static; 
    private Rect Rect_IG_BasicInfo_txt_totalGuildPoint_static;  
    private Rect Rect_IG_BasicInfo_txt_totalGuildScore_static;  
    private Rect Rect_IG_BasicInfo_txt_guildName;              
    private Rect Rect_IG_BasicInfo_txt_guildMaster;            
    private Rect Rect_IG_BasicInfo_txt_ranking;                
    private Rect Rect_IG_BasicInfo_txt_totalGuildMember;
    private Rect Rect_IG_BasicInfo_txt_totalGuildPoint;
    private Rect Rect_IG_BasicInfo_txt_totalGuildScore;

    private Rect Rect_IG_BasicInfo_btn_ManageGuild;          
    private Rect Rect_IG_BasicInfo_btn_GuildChallenge;        
    private Rect Rect_IG_BasicInfo_btn_WithdrawalFromGuild;  

    // logon GuildMember List
    private CRect _IG_BasicInfo_LogonGuildMemberList_rectScrollViewRect = null;
    /// <summary>
    /// Scroll rects of the online member list; that list is drawn inside the main frame group, so
    /// OnFixedUpdate adds the frame's position before dragging.
    /// </summary>
    private CRect _IG_BasicInfo_LogonGuildMemberList_rectScroll = null;
    private Vector2 _IG_BasicInfo_LogonGuildMemberList_rect_ScrollPos;

    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_img_ListBG;
    private VALRERENSprite tex_IG_BasicInfo_LogonGuildMemberList_img_ListBG;
    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_img_splitbar0;
    private VALRERENSprite tex_IG_BasicInfo_LogonGuildMemberList_img_splitbar;
    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_img_splitbar1;
    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_btnList;
    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_btn_AddFriend;
    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_btn_VisitFriend;
    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_txt_Info;
    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_txt_Level;
    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_txt_ContributedPoint;
    private Rect Rect_IG_BasicInfo_LogonGuildMemberList_txt_MemberCount;
    #endregion 길드 통합 정보창

    #region 길드 관리 팝업창
    // Rect
    private Rect Rect_PU_GuildManage_img_MemberList_title;
    private VALRERENSprite tex_PU_GuildManage_img_MemberList_title;

    private Rect Rect_PU_GuildManage_imgWnd_MemberList_Frame;
    private Rect Rect_PU_GuildManage_imgWnd_MemberList_InnerFrame;
    
    private CRect _PU_GuildManage_MemberList_rectScrollViewRect;
    private CRect _PU_GuildManage_MemberList_rectScroll;
    private Vector2 _PU_GuildManage_MemberList_rect_ScrollPos;
    
    private Rect Rect_PU_GuildManage_btn_MemberList_btnList;
    private Rect Rect_PU_GuildManage_txt_MemberList_Name;
    private Rect Rect_PU_GuildManage_txt_MemberList_MemberPoint;
    private Rect Rect_PU_GuildManage_txt_MemberList_Grade;

    /// <summary>
    /// Member selected in the management list, matched by account id; cleared on leaving the guild,
    /// when the list is empty, and right after a removal is queued.
    /// </summary>
    private GuildMember _PU_GuildManage_MemberList_pSelectedTemplate = null;

    private CRect _PU_GuildManage_rect_InviteMember;
    private Rect Rect_PU_GuildManage_btn_InviteGuildMember;
    private Rect Rect_PU_GuildManage_btn_RemoveGuildMember;
    private Rect Rect_PU_GuildManage_btn_ChangeMemberGrade;
    /// <summary>
    /// Text typed in the invite field, capped at 10 characters by the text field.
    /// </summary>
    private string szInviteName = string.Empty;

    private Rect Rect_PU_GuildManage_img_EntryGuildMemberList_title;
    private VALRERENSprite tex_PU_GuildManage_img_EntryGuildMemberList_title;

    private Rect Rect_PU_GuildManage_imgWnd_EntryGuildMemberList_Frame;
    private Rect Rect_PU_GuildManage_imgWnd_EntryGuildMemberList_InnerFrame;
    
    
    private CRect _PU_GuildManage_EntryGuildMemberList_rectScrollViewRect;
    private CRect _PU_GuildManage_EntryGuildMemberList_rectScroll;
    private Vector2 _PU_GuildManage_EntryGuildMemberList_rect_ScrollPos;
    
    private Rect Rect_PU_GuildManage_btn_EntryGuildMemberList_btnList;
    private Rect Rect_PU_GuildManage_txt_EntryGuildMemberList_Name;

    /// <summary>
    /// Applicant selected in the entry list; cleared on an empty list and right after accept or
    /// reject.
    /// </summary>
    private GuildMember _PU_GuildManage_EntryMemberList_pSelectedTemplate = null;
    private Rect Rect_PU_GuildManage_btn_EntryMemberList_AcceptMember;
    private Rect Rect_PU_GuildManage_btn_EntryMemberList_RemoveMember;

    private Rect Rect_PU_GuildManage_btn_Close;

	private Rect Rect_PU_GuildManage_btn_GuildIntroduce;
    #endregion 길드 관리 팝업창

    #region container
    /// <summary>
    /// Lists the basic and management views draw; the add methods keep account ids unique and put
    /// the newest entry at index 0.
    /// </summary>
    ArrayList _arGuildEntryMemberList = null;
    ArrayList _arGuildMemberList = null;
    #endregion container
    
    /// <summary>
    /// Cast to int and passed as the last argument of GlobalData.OnDragList to tell the four scroll
    /// lists apart; each value is used by exactly one call.
    /// </summary>
    enum eScrollType
    {
        eST_JointGuildList = 0,                 // 생성가입창 - 길드목록
        eST_BasicLogonMember = 1,               // 통합창 - 현재접속인원
        eST_ManageGuildMember = 2,              // 관리창 - 길드원
        eST_ManageGuildEntryMember = 3,         // 관리창 - 대기자
    }
    #endregion OnGUI Styles & Texts
    
    #region logic 관련
    /// <summary>
    /// Empties both lists and then assigns BInGuild false, which runs the full leave reset and
    /// requests guild list page 1.
    /// </summary>
    public void ResetUI()
    {
        _arGuildEntryMemberList.Clear();
        _arGuildMemberList.Clear();
        BInGuild = false;
    }
    /// <summary>
    /// Any entry with the same account id is removed before inserting at the front, so a repeat
    /// application moves to the top instead of appearing twice; e.g. [A, B] plus B gives [B, A].
    /// </summary>
    public void addGuildEntryMember(GuildMember entrtMember)
    {
        delGuildEntryMember(entrtMember.m_dwAccountID);
        _arGuildEntryMemberList.Insert(0, entrtMember);
    }
    /// <summary>
    /// Keeps the given ArrayList object itself, so this class and the caller then share one list
    /// and later add or delete calls change it for both; the argument must not be null because
    /// later calls read Count.
    /// </summary>
    public void setGuildEntryMemberList(ArrayList arGuildEntryMember)
    {
        _arGuildEntryMemberList = arGuildEntryMember;
    }
    /// <summary>
    /// Linear search by account id that removes the first match only; the loop breaks right after
    /// RemoveAt, so the count taken before removal is never used past the shortened end. An unknown
    /// id changes nothing.
    /// </summary>
    public void delGuildEntryMember(uint dwAccountID)
    {
        int count = _arGuildEntryMemberList.Count;
        for(int i=0;i<count;i++)
        {
            GuildMember member = _arGuildEntryMemberList[i] as GuildMember;
            if (member.m_dwAccountID == dwAccountID)
            {
                _arGuildEntryMemberList.RemoveAt(i);
                break;
            }
        }
    }
    /// <summary>
    /// Same de-duplicate-then-prepend as for applicants; the delete also drops any battle data for
    /// that id before the member is registered again, leaving the battle manager with one fresh
    /// entry.
    /// </summary>
    public void addGuildMember(GuildMember member)
    {
        delGuildMember(member.m_dwAccountID);

        _arGuildMemberList.Insert(0,member);

        SingleTon.MyChar.m_GuildBattleInfoMgr.addGuildBattleMember(member);
    }
    /// <summary>
    /// Shares the given list object and registers every member with the battle info manager;
    /// nothing is removed from the battle manager first, so this expects the full member list.
    /// </summary>
    public void setGuildMemberList(ArrayList arGuildMember)
    {
        _arGuildMemberList = arGuildMember;

        for (int j = _arGuildMemberList.Count, i = 0; i < j; i++)
        {
            GuildMember member = _arGuildMemberList[i] as GuildMember;

            SingleTon.MyChar.m_GuildBattleInfoMgr.addGuildBattleMember(member);
        }
    }
    /// <summary>
    /// Sets the online flag of the first member with that id and ignores unknown ids; the basic
    /// view recounts online members from these flags on its next draw.
    /// </summary>
    public void setGuildMemberConnetion(uint dwAccountID, bool bFlag)
    {
        int count = _arGuildMemberList.Count;
        for (int i = 0; i < count; i++)
        {
            GuildMember member = _arGuildMemberList[i] as GuildMember;
            if (member.m_dwAccountID == dwAccountID)
            {
                member.m_flagOnLine = bFlag;
                break;
            }
        }
    }
    /// <summary>
    /// Battle data for the id is removed first and whether or not the id is in the list; then the
    /// first list entry with that id is removed.
    /// </summary>
    public void delGuildMember(uint dwAccountID)
    {
        int count = _arGuildMemberList.Count;

        SingleTon.MyChar.m_GuildBattleInfoMgr.removeGuildBattleMemberData(dwAccountID);

        for (int i = 0; i < count; i++)
        {
            GuildMember member = _arGuildMemberList[i] as GuildMember;
            if (member.m_dwAccountID == dwAccountID)
            {
                _arGuildMemberList.RemoveAt(i);
                break;
            }
        }
    }
    #endregion logic 관련
    
    #region ui initialize
    /// <summary>
    /// Resets the UI states (the tab through its setter, which drops views when the tab changes),
    /// loads sprites and button styles from the guild atlas, and fills every rect. Each coordinate
    /// is a design value passed through GlobalData.CalScreenWidth or CalScreenHeight; the scroll
    /// and group rects are registered with m_RectManager under their field names with zero values.
    /// </summary>
    public void initGUI()
    {
        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
        _eGuildPopUpUI    = eGuildPopUp_UIType.eUI_NoPopUp;
        _eGMW_Type        = eGuildMakeWnd.eGMW_None;
        _eAPU_Type        = eAlert_PopUp.eAPU_None;
        _eGuildNoticeEdit = eEdit_GuildNotice.eEGN_NONE;
        _eGuildDescriptionEdit = eEdit_GuildDescription.eEGD_NONE;

        #region window UI

        m_pWindow             = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        m_pWindow_Inbox       = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        m_pWindow_Small       = VALRERENAtlasManager.Instance.getVALRERENSprite("window_small", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        m_pButton             = new VALRERENStyle( VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild,"button_S","button_S_effect");
        m_pLeftArrow          = new VALRERENStyle( VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild,"movebutton_left","movebutton_left_effect");
        m_pRightArrow         = new VALRERENStyle( VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild,"movebutton_right","movebutton_right_effect");
        _styBtnNoneSelected   = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "longbutton_ing", "longbutton_select");
        _styBtnSelected       = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "longbutton_select", "longbutton_select");
		_styBtnDisable        = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "longbutton_finish", "longbutton_select");
        #endregion window UI

        #region  alert popup Rects
        // The alert frame is placed in window terms; the four rects after it are offsets inside
        // that frame.
        Rect_APU_imgWnd_Frame = new Rect(GlobalData.CalScreenWidth(174.85811f), GlobalData.CalScreenHeight(87.03005f), GlobalData.CalScreenWidth(411.75253f), GlobalData.CalScreenHeight(276.52805f));
        Rect_APU_imgWnd_InnerFrame = new Rect(GlobalData.CalScreenWidth(25.686405f), GlobalData.CalScreenHeight(55.50972f),  GlobalData.CalScreenWidth(358.18646f), GlobalData.CalScreenHeight(170.06581f));
        Rect_APU_txt_AlertText = new Rect(GlobalData.CalScreenWidth(21.598095f), GlobalData.CalScreenHeight(38.46006f), GlobalData.CalScreenWidth(361.03854f), GlobalData.CalScreenHeight(167.48569f));
        Rect_APU_btn_Ok = new Rect(GlobalData.CalScreenWidth(25.701189f), GlobalData.CalScreenHeight(226.78763f), GlobalData.CalScreenWidth(119.05417f), GlobalData.CalScreenHeight(33.29465f));
        Rect_APU_btn_Cance = new Rect(GlobalData.CalScreenWidth(275.02786f), GlobalData.CalScreenHeight(225.53369f), GlobalData.CalScreenWidth(107.615295f), GlobalData.CalScreenHeight(36.936142f));
        #endregion alert popup Rect
        
        #region 길드기본정보단독창
        Rect_NoneGuild_imgWnd_Frame = new Rect(GlobalData.CalScreenWidth(41.300816f), GlobalData.CalScreenHeight(67.084335f), GlobalData.CalScreenWidth(340f), GlobalData.CalScreenHeight(405f));                
        Rect_NoneGuild_imgWnd_Title = new Rect(GlobalData.CalScreenWidth(55.22089f), GlobalData.CalScreenHeight(78.16924f), GlobalData.CalScreenWidth(175f), GlobalData.CalScreenHeight(27f));
        tex_NoneGuild_imgWnd_Title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Guild Make", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
       
        Rect_NoneGuild_imgWnd_InnerFrame = new Rect(GlobalData.CalScreenWidth(23.685722f), GlobalData.CalScreenHeight(59.544106f), GlobalData.CalScreenWidth(294.00003f), GlobalData.CalScreenHeight(131f));
        Rect_NoneGuild_btn_MakeGuildForm = new Rect(GlobalData.CalScreenWidth(71.11118f), GlobalData.CalScreenHeight(71.31428f), GlobalData.CalScreenWidth(200f), GlobalData.CalScreenHeight(45f));
        Rect_NoneGuild_btn_ShowGuildList = new Rect(GlobalData.CalScreenWidth(72.117546f), GlobalData.CalScreenHeight(134.94843f), GlobalData.CalScreenWidth(200f), GlobalData.CalScreenHeight(45f));
        Rect_NoneGuild_btn_MakeGuild = new Rect(GlobalData.CalScreenWidth(232.96901f), GlobalData.CalScreenHeight(355.74146f), GlobalData.CalScreenWidth(77.81449f), GlobalData.CalScreenHeight(44.148903f));
        Rect_NoneGuild_imgWnd_InnerFrame2 = new Rect(GlobalData.CalScreenWidth(21.487425f), GlobalData.CalScreenHeight(203.40955f), GlobalData.CalScreenWidth(294.00003f), GlobalData.CalScreenHeight(153.40955f));
        Rect_NoneGuild_txt_inputguildname_static = new Rect(GlobalData.CalScreenWidth(11.444857f), GlobalData.CalScreenHeight(3.062231f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(20f));                
        Rect_NoneGuild_txt_inputguilDescription_static = new Rect(GlobalData.CalScreenWidth(10.269699f), GlobalData.CalScreenHeight(58.48784f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(20f));
        // The create form starts empty each time initGUI runs.
        _NoneGuild_GuildName = string.Empty;
        Rect_NoneGuild_editText_GuildName = new Rect(GlobalData.CalScreenWidth(10f), GlobalData.CalScreenHeight(25.02832f), GlobalData.CalScreenWidth(270f), GlobalData.CalScreenHeight(30f));
        _NoneGuild_GuildDescription = string.Empty;
        Rect_NoneGuild_editText_GuildDescription = new Rect(GlobalData.CalScreenWidth(10f), GlobalData.CalScreenHeight(79.61404f), GlobalData.CalScreenWidth(270f), GlobalData.CalScreenHeight(63f));
        Rect_NoneGuild_txt_detailInfo_static = new Rect(GlobalData.CalScreenWidth(42.538208f), GlobalData.CalScreenHeight(4.4399977f), GlobalData.CalScreenWidth(200f), GlobalData.CalScreenHeight(30f));                        
        Rect_NoneGuild_txt_guildName_static = new Rect(GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(25f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));                
        Rect_NoneGuild_txt_guildMaster_static = new Rect(GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(41.96028f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_NoneGuild_txt_ranking_static = new Rect(GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(52.50408f), GlobalData.CalScreenWidth(100.87211f), GlobalData.CalScreenHeight(43.17419f));
        Rect_NoneGuild_txt_totalGuildMember_static = new Rect(GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(75.349915f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_NoneGuild_txt_guildName = new Rect(GlobalData.CalScreenWidth(197.00291f), GlobalData.CalScreenHeight(39.26974f), GlobalData.CalScreenWidth(12.987498f), GlobalData.CalScreenHeight(0f));
        Rect_NoneGuild_txt_guildMaster = new Rect(GlobalData.CalScreenWidth(152.84543f), GlobalData.CalScreenHeight(41.582367f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_NoneGuild_txt_ranking = new Rect(GlobalData.CalScreenWidth(162.22719f), GlobalData.CalScreenHeight(57.82286f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_NoneGuild_txt_totalGuildMember = new Rect(GlobalData.CalScreenWidth(161.15889f), GlobalData.CalScreenHeight(74.3844f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_NoneGuild_txt_totalGuildDescription = new Rect(GlobalData.CalScreenWidth(16.304804f), GlobalData.CalScreenHeight(93.955986f), GlobalData.CalScreenWidth(254.62589f), GlobalData.CalScreenHeight(59.768066f));
        Rect_NoneGuild_btn_GuildJoinReq = new Rect(GlobalData.CalScreenWidth(204.85727f), GlobalData.CalScreenHeight(356.90076f), GlobalData.CalScreenWidth(99.14992f), GlobalData.CalScreenHeight(40.211147f));
        Rect_NoneGuild_txt_GuildMakeInfo_staticTxt = new Rect(GlobalData.CalScreenWidth(31.588408f), GlobalData.CalScreenHeight(312.37582f), GlobalData.CalScreenWidth(237.91211f), GlobalData.CalScreenHeight(107.76813f));
        #endregion 길드기본정보단독창
        
        #region  길드생성가입창
        Rect_GuildList_imgWnd_Frame = new Rect(GlobalData.CalScreenWidth(445.55634f), GlobalData.CalScreenHeight(66.89281f), GlobalData.CalScreenWidth(328.8668f), GlobalData.CalScreenHeight(405f));                
        Rect_GuildList_img_title = new Rect(GlobalData.CalScreenWidth(14.443682f), GlobalData.CalScreenHeight(10.968254f), GlobalData.CalScreenWidth(175f), GlobalData.CalScreenHeight(27f));
        tex_GuildList_img_title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Search Guild", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        
        Rect_GuildList_imgWnd_InnerFrame = new Rect(GlobalData.CalScreenWidth(20.546822f), GlobalData.CalScreenHeight(50.970802f), GlobalData.CalScreenWidth(287f), GlobalData.CalScreenHeight(302f));

        // Registered with zero size; the draw code reads the rect m_RectManager holds under this
        // name each frame.
        _GuildList_rectScrollViewRect = m_RectManager.RegisterRect("_GuildList_rectScrollViewRect", 0, 0, 0, 0);
        _GuildList_rectScroll = m_RectManager.RegisterRect("_GuildList_rectScroll", 0, 0, 0, 0);
        
        Rect_GuildList_btnList = new Rect(GlobalData.CalScreenWidth(1.524697f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(278.80698f), GlobalData.CalScreenHeight(39f));
        Rect_GuildList_txt_GuildName_label = new Rect(GlobalData.CalScreenWidth(13.230216f), GlobalData.CalScreenHeight(3.0543506f), GlobalData.CalScreenWidth(270f), GlobalData.CalScreenHeight(30f));
        Rect_GuildList_txt_GuildMemberCount_label = new Rect(GlobalData.CalScreenWidth(218.96599f), GlobalData.CalScreenHeight(3.0755968f), GlobalData.CalScreenWidth(50.789127f), GlobalData.CalScreenHeight(30f));
        
        Rect_GuildList_btn_GuildListReq_LeftSide = new Rect(GlobalData.CalScreenWidth(49.09881f), GlobalData.CalScreenHeight(358f), GlobalData.CalScreenWidth(39f), GlobalData.CalScreenHeight(39f));                
        Rect_GuildList_btn_GuildListReq_RightSide = new Rect(GlobalData.CalScreenWidth(249.88744f), GlobalData.CalScreenHeight(358f), GlobalData.CalScreenWidth(39f), GlobalData.CalScreenHeight(39f));                
        Rect_GuildList_txt_labelPage = new Rect(GlobalData.CalScreenWidth(161.37193f), GlobalData.CalScreenHeight(361.8865f), GlobalData.CalScreenWidth(200f), GlobalData.CalScreenHeight(30f));
        #endregion 길드생성가입창

        #region 길드 통합 정보창
        #region InGuild
        Rect_InGuild_imgWnd_Frame = new Rect(GlobalData.CalScreenWidth(51.98556f), GlobalData.CalScreenHeight(62.717846f), GlobalData.CalScreenWidth(740f), GlobalData.CalScreenHeight(418f));

        _InGuild_btn_LeftTap_Group = m_RectManager.RegisterRect("_InGuild_btn_LeftTap_Group", 0, 0, 0, 0);
        
        // Each tab gets two styles: [0] plain, [1] the highlighted look OnOnGUI_HASGUILD uses for
        // the active tab.
        Style_InGuild_btn_LeftTap_Basic_SideButton = new VALRERENStyle[2];
        Style_InGuild_btn_LeftTap_HelpMe_SideButton = new VALRERENStyle[2];
        Style_InGuild_btn_LeftTap_GuildRank_SideButton = new VALRERENStyle[2];
        Style_InGuild_btn_LeftTap_GuildWall_SideButton = new VALRERENStyle[2];
        Style_InGuild_btn_LeftTap_GuildWar_SideButton = new VALRERENStyle[2];
        
        Style_InGuild_btn_LeftTap_Basic_SideButton[0] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "guild_sidebar_notice", "guild_sidebar_notice_effect");
        Style_InGuild_btn_LeftTap_Basic_SideButton[1] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "guild_sidebar_notice_effect", "guild_sidebar_notice_effect");
        Style_InGuild_btn_LeftTap_HelpMe_SideButton[0] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "guild_sidebar_help", "guild_sidebar_help_effect");
        Style_InGuild_btn_LeftTap_HelpMe_SideButton[1] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "guild_sidebar_help_effect", "guild_sidebar_help_effect");
        Style_InGuild_btn_LeftTap_GuildRank_SideButton[0] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "guild_sidebar_rank", "guild_sidebar_rank_effect");
        Style_InGuild_btn_LeftTap_GuildRank_SideButton[1] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "guild_sidebar_rank_effect", "guild_sidebar_rank_effect");
        Style_InGuild_btn_LeftTap_GuildWall_SideButton[0] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "community_sidebar_dam", "community_sidebar_dam_effect");
        Style_InGuild_btn_LeftTap_GuildWall_SideButton[1] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "community_sidebar_dam_effect", "community_sidebar_dam_effect");
        Style_InGuild_btn_LeftTap_GuildWar_SideButton[0] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "guild_sidebar_guildwar", "guild_sidebar_guildwar_effect");
        Style_InGuild_btn_LeftTap_GuildWar_SideButton[1] = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "guild_sidebar_guildwar_effect", "guild_sidebar_guildwar_effect");
        
        Rect_InGuild_btn_LeftTap_Basic_SideButton = new Rect[2];
        // The [0] tab rects are stacked 100 design units apart down the strip (y 0, 100, 200,
        // 300), each 55 by 96.
        Rect_InGuild_btn_LeftTap_Basic_SideButton[0] = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(55f), GlobalData.CalScreenHeight(96f));
        Rect_InGuild_btn_LeftTap_Basic_SideButton[1] = new Rect(GlobalData.CalScreenWidth(-6.5f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(55f), GlobalData.CalScreenHeight(96f));
        Rect_InGuild_btn_LeftTap_HelpMe_SideButton = new Rect[2];
        Rect_InGuild_btn_LeftTap_HelpMe_SideButton[0] = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(100f), GlobalData.CalScreenWidth(55f), GlobalData.CalScreenHeight(96f));
        Rect_InGuild_btn_LeftTap_HelpMe_SideButton[1] = new Rect(GlobalData.CalScreenWidth(-6.5f), GlobalData.CalScreenHeight(92.53012f), GlobalData.CalScreenWidth(55f), GlobalData.CalScreenHeight(96f));
        Rect_InGuild_btn_LeftTap_GuildRank_SideButton = new Rect[2];
        Rect_InGuild_btn_LeftTap_GuildRank_SideButton[0] = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(200f), GlobalData.CalScreenWidth(55f), GlobalData.CalScreenHeight(96f));
        Rect_InGuild_btn_LeftTap_GuildRank_SideButton[1] = new Rect(GlobalData.CalScreenWidth(-6.5f), GlobalData.CalScreenHeight(181.59035f), GlobalData.CalScreenWidth(55f), GlobalData.CalScreenHeight(96f));
        Rect_InGuild_btn_LeftTap_GuildWall_SideButton = new Rect[2];
        Rect_InGuild_btn_LeftTap_GuildWall_SideButton[0] = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(300f), GlobalData.CalScreenWidth(55f), GlobalData.CalScreenHeight(96f));
        Rect_InGuild_btn_LeftTap_GuildWall_SideButton[1] = new Rect(GlobalData.CalScreenWidth(-6.5f), GlobalData.CalScreenHeight(270.6506f), GlobalData.CalScreenWidth(55f), GlobalData.CalScreenHeight(96f));
        Rect_InGuild_btn_LeftTap_GuildWar_SideButton = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(96f));
        #endregion InGuild
        
        Rect_IG_BasicInfo_txt_title = new Rect(GlobalData.CalScreenWidth(20f), GlobalData.CalScreenHeight(12f), GlobalData.CalScreenWidth(89f), GlobalData.CalScreenHeight(27f));
        tex_IG_BasicInfo_txt_title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Guild Notice", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        _IG_BasicInfo_img_AccupationList = m_RectManager.RegisterRect("_IG_BasicInfo_img_AccupationList", 0, 0, 0, 0);
        // Placed in window terms because OnOnGUI_Common_GuildWar draws it outside every group this
        // class opens.
        Rect_IG_BasicInfo_txt_GuildWarTimer = new Rect(GlobalData.CalScreenWidth(677.3843f), GlobalData.CalScreenHeight(69.77562f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(40f));
		
		Rect_IG_BasicInfo_imgWnd_Notice_Frame = new Rect(GlobalData.CalScreenWidth(36.195206f), GlobalData.CalScreenHeight(68f), GlobalData.CalScreenWidth(279.16666f), GlobalData.CalScreenHeight(130f));
        Rect_IG_BasicInfo_imgWnd_GuildInfo_Frame = new Rect(GlobalData.CalScreenWidth(35f), GlobalData.CalScreenHeight(225f), GlobalData.CalScreenWidth(279.16666f), GlobalData.CalScreenHeight(129f));
        Rect_IG_BasicInfo_imgWnd_LogOnMember_Frame = new Rect(GlobalData.CalScreenWidth(332.5907f), GlobalData.CalScreenHeight(68.4908f), GlobalData.CalScreenWidth(365.0783f), GlobalData.CalScreenHeight(285.67535f));
        Rect_IG_BasicInfo_imgWnd_Description_Frame = new Rect(GlobalData.CalScreenWidth(30.86021f), GlobalData.CalScreenHeight(55.68986f), GlobalData.CalScreenWidth(348.47906f), GlobalData.CalScreenHeight(165.50836f));

        Rect_IG_BasicInfo_img_Notice_title = new Rect(GlobalData.CalScreenWidth(36f), GlobalData.CalScreenHeight(47f), GlobalData.CalScreenWidth(125f), GlobalData.CalScreenHeight(22f));
        tex_IG_BasicInfo_img_Notice_title = VALRERENAtlasManager.Instance.getVALRERENSprite("Info_S_Notice", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        Rect_IG_BasicInfo_img_GuildInfo_title = new Rect(GlobalData.CalScreenWidth(36.94683f), GlobalData.CalScreenHeight(202f), GlobalData.CalScreenWidth(125f), GlobalData.CalScreenHeight(22f));
        tex_IG_BasicInfo_img_GuildInfo_title = VALRERENAtlasManager.Instance.getVALRERENSprite("Info_S_Info", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        Rect_IG_BasicInfo_img_LogOnMember_title = new Rect(GlobalData.CalScreenWidth(333.7364f), GlobalData.CalScreenHeight(48.090645f), GlobalData.CalScreenWidth(125f), GlobalData.CalScreenHeight(22f));
        tex_IG_BasicInfo_img_LogOnMember_title = VALRERENAtlasManager.Instance.getVALRERENSprite("Info_S_List", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        Rect_IG_BasicInfo_img_Description_title = new Rect(GlobalData.CalScreenWidth(16.312141f), GlobalData.CalScreenHeight(10.188909f), GlobalData.CalScreenWidth(96f), GlobalData.CalScreenHeight(29f));
        tex_IG_BasicInfo_img_Description_title = VALRERENAtlasManager.Instance.getVALRERENSprite("Info_S_Introduction", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);

        Rect_IG_BasicInfo_txt_Notice_label = new Rect(GlobalData.CalScreenWidth(6.009805f), GlobalData.CalScreenHeight(8.746122f), GlobalData.CalScreenWidth(270.21445f), GlobalData.CalScreenHeight(147.94713f));
        Rect_IG_BasicInfo_txt_Description_label = new Rect(GlobalData.CalScreenWidth(0.0f), GlobalData.CalScreenHeight(0.0f), GlobalData.CalScreenWidth(348f), GlobalData.CalScreenHeight(167f));

        Rect_IG_BasicInfo_txt_guildName_static = new Rect(GlobalData.CalScreenWidth(15f), GlobalData.CalScreenHeight(1.9999999f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_txt_guildMaster_static = new Rect(GlobalData.CalScreenWidth(15f), GlobalData.CalScreenHeight(20f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_txt_ranking_static = new Rect(GlobalData.CalScreenWidth(15.500086f), GlobalData.CalScreenHeight(38.612484f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_txt_totalGuildMember_static = new Rect(GlobalData.CalScreenWidth(13.496469f), GlobalData.CalScreenHeight(57.673347f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_txt_totalGuildPoint_static = new Rect(GlobalData.CalScreenWidth(12.967605f), GlobalData.CalScreenHeight(77f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_txt_totalGuildScore_static = new Rect(GlobalData.CalScreenWidth(11.986115f), GlobalData.CalScreenHeight(95f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));

        Rect_IG_BasicInfo_txt_guildName = new Rect(GlobalData.CalScreenWidth(109.57422f), GlobalData.CalScreenHeight(1.9999999f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_txt_guildMaster = new Rect(GlobalData.CalScreenWidth(111.297585f), GlobalData.CalScreenHeight(26.96677f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(20f));
        Rect_IG_BasicInfo_txt_ranking = new Rect(GlobalData.CalScreenWidth(105.48898f), GlobalData.CalScreenHeight(38.76963f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_txt_totalGuildMember = new Rect(GlobalData.CalScreenWidth(109.18138f), GlobalData.CalScreenHeight(57.349174f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_txt_totalGuildPoint = new Rect(GlobalData.CalScreenWidth(104.879036f), GlobalData.CalScreenHeight(77f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_txt_totalGuildScore = new Rect(GlobalData.CalScreenWidth(109.13049f), GlobalData.CalScreenHeight(95f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));

        // Notice edit rects are relative to the notice frame group; the OK and cancel buttons
        // share the row of the edit button.
        Rect_IG_BasicInfo_edittxt_Notice_Input = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(276.66666f), GlobalData.CalScreenHeight(99f));
        Rect_IG_BasicInfo_btn_NoticeEdit_Edit = new Rect(GlobalData.CalScreenWidth(207f), GlobalData.CalScreenHeight(100f), GlobalData.CalScreenWidth(70f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_btn_NoticeEdit_Ok = new Rect(GlobalData.CalScreenWidth(122.764565f), GlobalData.CalScreenHeight(100f), GlobalData.CalScreenWidth(70f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_btn_NoticeEdit_Cance = new Rect(GlobalData.CalScreenWidth(200f), GlobalData.CalScreenHeight(100f), GlobalData.CalScreenWidth(70f), GlobalData.CalScreenHeight(30f));
        
        Rect_IG_BasicInfo_edittxt_Description_Input = new Rect(GlobalData.CalScreenWidth(-0.40288582f), GlobalData.CalScreenHeight(0f),GlobalData.CalScreenWidth(348f), GlobalData.CalScreenHeight(167f));
        Rect_IG_BasicInfo_btn_DescriptionEdit_Edit = new Rect(GlobalData.CalScreenWidth(267.30957f), GlobalData.CalScreenHeight(138.35664f), GlobalData.CalScreenWidth(55f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_btn_DescriptionEdit_Ok = new Rect(GlobalData.CalScreenWidth(26.924736f), GlobalData.CalScreenHeight(225.8576f), GlobalData.CalScreenWidth(100.0f), GlobalData.CalScreenHeight(35f));
        Rect_IG_BasicInfo_btn_DescriptionEdit_Cance = new Rect(GlobalData.CalScreenWidth(153.79369f), GlobalData.CalScreenHeight(226f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(35f));

        // The manage, challenge and leave buttons sit along the bottom of the main frame group.
        Rect_IG_BasicInfo_btn_ManageGuild = new Rect(GlobalData.CalScreenWidth(34.697025f), GlobalData.CalScreenHeight(359.1593f), GlobalData.CalScreenWidth(103f), GlobalData.CalScreenHeight(53f));                                
        Rect_IG_BasicInfo_btn_GuildChallenge = new Rect(GlobalData.CalScreenWidth(301.4344f), GlobalData.CalScreenHeight(359.34186f), GlobalData.CalScreenWidth(126.77774f), GlobalData.CalScreenHeight(53f));                               
        Rect_IG_BasicInfo_btn_WithdrawalFromGuild = new Rect(GlobalData.CalScreenWidth(595.6011f), GlobalData.CalScreenHeight(359.3404f), GlobalData.CalScreenWidth(103f), GlobalData.CalScreenHeight(53f));

        _IG_BasicInfo_LogonGuildMemberList_rectScrollViewRect = m_RectManager.RegisterRect("_IG_BasicInfo_LogonGuildMemberList_rectScrollViewRect", 0, 0, 0, 0);
        _IG_BasicInfo_LogonGuildMemberList_rectScroll = m_RectManager.RegisterRect("_IG_BasicInfo_LogonGuildMemberList_rectScroll", 0, 0, 0, 0);

        // One member row: background, two split bars, name, level, contribution, status text and
        // two buttons, all relative to the row top; the draw loop shifts copies of them down by
        // the row pitch.
        Rect_IG_BasicInfo_LogonGuildMemberList_img_ListBG = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(0.56519485f), GlobalData.CalScreenWidth(355.53394f), GlobalData.CalScreenHeight(30.5906f));
        tex_IG_BasicInfo_LogonGuildMemberList_img_ListBG = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Bg_alpha", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        Rect_IG_BasicInfo_LogonGuildMemberList_img_splitbar0 = new Rect(GlobalData.CalScreenWidth(226.3638f), GlobalData.CalScreenHeight(-2.5f), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(38f));
        tex_IG_BasicInfo_LogonGuildMemberList_img_splitbar = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_blackbox_line", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        Rect_IG_BasicInfo_LogonGuildMemberList_img_splitbar1 = new Rect(GlobalData.CalScreenWidth(291.5954f), GlobalData.CalScreenHeight(-2.5f), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(38f));
        Rect_IG_BasicInfo_LogonGuildMemberList_btnList = new Rect(GlobalData.CalScreenWidth(5.425655f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(279.23355f), GlobalData.CalScreenHeight(28.984539f));

        Rect_IG_BasicInfo_LogonGuildMemberList_btn_AddFriend = new Rect(GlobalData.CalScreenWidth(229.0065f), GlobalData.CalScreenHeight(2.5f), GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(26.000004f));
        Rect_IG_BasicInfo_LogonGuildMemberList_btn_VisitFriend = new Rect(GlobalData.CalScreenWidth(295.31024f), GlobalData.CalScreenHeight(2.5f), GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(26f));
        Rect_IG_BasicInfo_LogonGuildMemberList_txt_Info = new Rect(GlobalData.CalScreenWidth(221.51082f), GlobalData.CalScreenHeight(4.560835f), GlobalData.CalScreenWidth(72.57006f), GlobalData.CalScreenHeight(20.021202f));
        Rect_IG_BasicInfo_LogonGuildMemberList_txt_Level = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(-0.5955528f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_IG_BasicInfo_LogonGuildMemberList_txt_ContributedPoint = new Rect(GlobalData.CalScreenWidth(163.60028f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(58.031372f), GlobalData.CalScreenHeight(30f));
        // Online count label, drawn in the main frame group outside the scroll view.
        Rect_IG_BasicInfo_LogonGuildMemberList_txt_MemberCount = new Rect(GlobalData.CalScreenWidth(536.1866f), GlobalData.CalScreenHeight(44.997185f), GlobalData.CalScreenWidth(163.84413f), GlobalData.CalScreenHeight(30f));
        #endregion 길드 통합 정보창
        
        #region 길드 관리 팝업창
        Rect_PU_GuildManage_img_MemberList_title = new Rect(GlobalData.CalScreenWidth(15.388342f), GlobalData.CalScreenHeight(10.48f), GlobalData.CalScreenWidth(175f), GlobalData.CalScreenHeight(27f));
        tex_PU_GuildManage_img_MemberList_title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Guild List", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        Rect_PU_GuildManage_imgWnd_MemberList_Frame = new Rect(GlobalData.CalScreenWidth(69.323586f), GlobalData.CalScreenHeight(68.29342f), GlobalData.CalScreenWidth(346.00967f), GlobalData.CalScreenHeight(411.96716f));
        Rect_PU_GuildManage_imgWnd_MemberList_InnerFrame = new Rect(GlobalData.CalScreenWidth(21.639082f), GlobalData.CalScreenHeight(57.79783f), GlobalData.CalScreenWidth(295.73495f), GlobalData.CalScreenHeight(251.87645f));
        
        _PU_GuildManage_MemberList_rectScrollViewRect = m_RectManager.RegisterRect("_PU_GuildManage_MemberList_rectScrollViewRect", 0, 0, 0, 0);
        _PU_GuildManage_MemberList_rectScroll = m_RectManager.RegisterRect("_PU_GuildManage_MemberList_rectScroll", 0, 0, 0, 0);
        
        Rect_PU_GuildManage_btn_MemberList_btnList = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(277.5229f), GlobalData.CalScreenHeight(36.620655f));
        Rect_PU_GuildManage_txt_MemberList_Name= new Rect(GlobalData.CalScreenWidth(15.552611f), GlobalData.CalScreenHeight(9.017112f), GlobalData.CalScreenWidth(200f), GlobalData.CalScreenHeight(16.56833f));
        Rect_PU_GuildManage_txt_MemberList_MemberPoint = new Rect(GlobalData.CalScreenWidth(114.87544f), GlobalData.CalScreenHeight(2.4685314f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(30f));
        Rect_PU_GuildManage_txt_MemberList_Grade = new Rect(GlobalData.CalScreenWidth(207.81926f), GlobalData.CalScreenHeight(11.4515085f), GlobalData.CalScreenWidth(59.77473f), GlobalData.CalScreenHeight(20.440022f));
                
        _PU_GuildManage_rect_InviteMember = m_RectManager.RegisterRect("_PU_GuildManage_rect_InviteMember", 0, 0, 0, 0);
        Rect_PU_GuildManage_btn_InviteGuildMember = new Rect(GlobalData.CalScreenWidth(219.67885f), GlobalData.CalScreenHeight(316.23276f), GlobalData.CalScreenWidth(92.57318f), GlobalData.CalScreenHeight(40f));
        Rect_PU_GuildManage_btn_RemoveGuildMember = new Rect(GlobalData.CalScreenWidth(25.564203f), GlobalData.CalScreenHeight(364f), GlobalData.CalScreenWidth(101.80025f), GlobalData.CalScreenHeight(40f));
        Rect_PU_GuildManage_btn_ChangeMemberGrade = new Rect(GlobalData.CalScreenWidth(183.88747f), GlobalData.CalScreenHeight(364f), GlobalData.CalScreenWidth(133.12685f), GlobalData.CalScreenHeight(40f));
        
        Rect_PU_GuildManage_img_EntryGuildMemberList_title = new Rect(GlobalData.CalScreenWidth(15.826019f), GlobalData.CalScreenHeight(11.978449f), GlobalData.CalScreenWidth(175f), GlobalData.CalScreenHeight(27f));
        tex_PU_GuildManage_img_EntryGuildMemberList_title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Guild Waiting", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
        Rect_PU_GuildManage_imgWnd_EntryGuildMemberList_Frame = new Rect(GlobalData.CalScreenWidth(424.60486f), GlobalData.CalScreenHeight(67.61316f), GlobalData.CalScreenWidth(356.92715f), GlobalData.CalScreenHeight(410.7555f));
        Rect_PU_GuildManage_imgWnd_EntryGuildMemberList_InnerFrame = new Rect(GlobalData.CalScreenWidth(22.553673f), GlobalData.CalScreenHeight(59.441765f), GlobalData.CalScreenWidth(308.4731f), GlobalData.CalScreenHeight(250.036f));

        _PU_GuildManage_EntryGuildMemberList_rectScrollViewRect = m_RectManager.RegisterRect("_PU_GuildManage_EntryGuildMemberList_rectScrollViewRect", 0, 0, 0, 0);
        _PU_GuildManage_EntryGuildMemberList_rectScroll = m_RectManager.RegisterRect("_PU_GuildManage_EntryGuildMemberList_rectScroll", 0, 0, 0, 0);
        
        Rect_PU_GuildManage_btn_EntryGuildMemberList_btnList = new Rect(GlobalData.CalScreenWidth(0.0f), GlobalData.CalScreenHeight(0.0f), GlobalData.CalScreenWidth(283.53537f), GlobalData.CalScreenHeight(35f));
        Rect_PU_GuildManage_txt_EntryGuildMemberList_Name = new Rect(GlobalData.CalScreenWidth(6.948112f), GlobalData.CalScreenHeight(-139.45158f), GlobalData.CalScreenWidth(338.0654f), GlobalData.CalScreenHeight(311.4709f));
        Rect_PU_GuildManage_btn_EntryMemberList_AcceptMember = new Rect(GlobalData.CalScreenWidth(38f), GlobalData.CalScreenHeight(311f), GlobalData.CalScreenWidth(128f), GlobalData.CalScreenHeight(43f));
        Rect_PU_GuildManage_btn_EntryMemberList_RemoveMember = new Rect(GlobalData.CalScreenWidth(186.49593f), GlobalData.CalScreenHeight(311f), GlobalData.CalScreenWidth(128f), GlobalData.CalScreenHeight(43f));

        Rect_PU_GuildManage_btn_Close = new Rect(GlobalData.CalScreenWidth(185.73407f), GlobalData.CalScreenHeight(358f), GlobalData.CalScreenWidth(128f), GlobalData.CalScreenHeight(43f));

        Rect_PU_GuildManage_btn_GuildIntroduce = new Rect(GlobalData.CalScreenWidth(38f), GlobalData.CalScreenHeight(358f), GlobalData.CalScreenWidth(128f), GlobalData.CalScreenHeight(43f));
        #endregion 길드 관리 팝업창
    }

    /// <summary>
    /// Releases the atlas references and clears the create form, re-registers each named rect with
    /// zero values, and calls finalizeGUI on whichever tab view exists while keeping the view
    /// fields. initGUI has to run again before the next draw.
    /// </summary>
    public void finalizeGUI()
    {
        m_pWindow = null;
        m_pWindow_Inbox = null;
        m_pWindow_Small = null;
        m_pButton = null;
        m_pLeftArrow = null;
        m_pRightArrow = null;
        _styBtnNoneSelected = null;
        _styBtnSelected = null;

        tex_NoneGuild_imgWnd_Title = null;
        _NoneGuild_GuildName = string.Empty;
        _NoneGuild_GuildDescription = string.Empty;

        tex_GuildList_img_title = null;
        _GuildList_rectScrollViewRect = m_RectManager.RegisterRect("_GuildList_rectScrollViewRect", 0, 0, 0, 0);
        _GuildList_rectScroll = m_RectManager.RegisterRect("_GuildList_rectScroll", 0, 0, 0, 0);
        

        _InGuild_btn_LeftTap_Group = m_RectManager.RegisterRect("_InGuild_btn_LeftTap_Group", 0, 0, 0, 0);
        Style_InGuild_btn_LeftTap_Basic_SideButton = null;
        Style_InGuild_btn_LeftTap_HelpMe_SideButton = null;
        Style_InGuild_btn_LeftTap_GuildRank_SideButton = null;
        Style_InGuild_btn_LeftTap_GuildWall_SideButton = null;
        Style_InGuild_btn_LeftTap_GuildWar_SideButton = null;
        
        tex_IG_BasicInfo_txt_title = null;
        _IG_BasicInfo_img_AccupationList = m_RectManager.RegisterRect("_IG_BasicInfo_img_AccupationList", 0, 0, 0, 0);
        
        tex_IG_BasicInfo_img_Notice_title = null;
        tex_IG_BasicInfo_img_GuildInfo_title = null;
        tex_IG_BasicInfo_img_LogOnMember_title = null;
        tex_IG_BasicInfo_img_Description_title = null;

        _IG_BasicInfo_LogonGuildMemberList_rectScrollViewRect = m_RectManager.RegisterRect("_IG_BasicInfo_LogonGuildMemberList_rectScrollViewRect", 0, 0, 0, 0);
        _IG_BasicInfo_LogonGuildMemberList_rectScroll = m_RectManager.RegisterRect("_IG_BasicInfo_LogonGuildMemberList_rectScroll", 0, 0, 0, 0);
        
        tex_IG_BasicInfo_LogonGuildMemberList_img_ListBG = null;
        tex_IG_BasicInfo_LogonGuildMemberList_img_splitbar = null;
        
        tex_PU_GuildManage_img_MemberList_title = null;
        _PU_GuildManage_MemberList_rectScrollViewRect = m_RectManager.RegisterRect("_PU_GuildManage_MemberList_rectScrollViewRect", 0, 0, 0, 0);
        _PU_GuildManage_MemberList_rectScroll = m_RectManager.RegisterRect("_PU_GuildManage_MemberList_rectScroll", 0, 0, 0, 0);
        _PU_GuildManage_rect_InviteMember = m_RectManager.RegisterRect("_PU_GuildManage_rect_InviteMember", 0, 0, 0, 0);
        
        tex_PU_GuildManage_img_EntryGuildMemberList_title = null;
        _PU_GuildManage_EntryGuildMemberList_rectScrollViewRect = m_RectManager.RegisterRect("_PU_GuildManage_EntryGuildMemberList_rectScrollViewRect", 0, 0, 0, 0);
        _PU_GuildManage_EntryGuildMemberList_rectScroll = m_RectManager.RegisterRect("_PU_GuildManage_EntryGuildMemberList_rectScroll", 0, 0, 0, 0);


        if (_HelpMe_View != null)
            _HelpMe_View.finalizeGUI();
        if (_GuildWall_View != null)
            _GuildWall_View.finalizeGUI();
        if (_GuildRank_View != null)
            _GuildRank_View.finalizeGUI();
    }
    ~UIGuild()
    {

    }
    #endregion ui initialize
    #region getObject
    /// <summary>
    /// Returns where a level tag follows a name and which style colours it. fPlusX is the name's
    /// width in the Text20 style plus a 5-pixel gap, and stays 0 for a name that measures 0.
    /// nLevelGap is member level minus player level: -2 or less gives Text28, -1 Text34, 0 Text22,
    /// 1 Text44, 2 or more Text45. Example: member 15, player 12 gives 3 and Text45. szName is only
    /// read.
    /// </summary>
    protected void getPositionLevel(ref string szName,int nLevelGap, ref float fPlusX, out GUIStyle refStyle)
    {
        GUIContent guiContent = new GUIContent(szName);
        fPlusX = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(guiContent).x;
        if (fPlusX != 0)
            fPlusX += 5;
        if (nLevelGap <= -2)
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text28);
        else if (nLevelGap == -1)
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text34);
        else if (nLevelGap == 0)
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text22);
        else if (nLevelGap == 1)
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text44);
        else if (nLevelGap >= 2)
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text45);
        else
            refStyle = GlobalData.GetGUIStyle(eGUIStyle.Text28);
    }
    #endregion getObject
    #region DrawMain
    #region HASGUILD
    /// <summary>
    /// Draws the four side tabs inside the registered tab group. Each case draws the same buttons
    /// and differs only in which one uses its highlighted [1] style; every click plays sound 1005,
    /// shows a tooltip and assigns the tab, which rebuilds views only if the tab changes. During a
    /// guild war the second slot uses the guild-war style and tooltip but still opens the help tab.
    /// </summary>
    public void OnOnGUI_HASGUILD()
    {
        FCGUIExtendStatic.BeginGroup(_InGuild_btn_LeftTap_Group.rect);
        switch (_eGuildLeftSideTap)
        {
            case eGuildUI_LeftSideTap.eLST_BasicInfo:
                #region onClick_LeftButton
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_Basic_SideButton[0], Style_InGuild_btn_LeftTap_Basic_SideButton[1],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_1));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
                }

                // BGuildWar is read on every draw, so the second tab's look switches as soon as
                // the war state changes.
                if (SingleTon.MyChar.m_GuildBattleInfoMgr.BGuildWar)
                {
                    //길드전중
                    if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_HelpMe_SideButton[0], Style_InGuild_btn_LeftTap_GuildWar_SideButton[0], null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.GetStringData(StringData.UIGuild_6)));
                        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_HelpMe;
                    }
                }
                else
                {
                    if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_HelpMe_SideButton[0], Style_InGuild_btn_LeftTap_HelpMe_SideButton[0],null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_2));
                        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_HelpMe;
                    }
                }

                #endregion onClick_LeftButton
                #region Click_SelectedSideRight_Basic
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_GuildRank_SideButton[0], Style_InGuild_btn_LeftTap_GuildRank_SideButton[0],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_3));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_GuildRank;
                }
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_GuildWall_SideButton[0], Style_InGuild_btn_LeftTap_GuildWall_SideButton[0],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_4));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_GuildWall;
                }
                #endregion Click_SelectedSideRight_Basic
                break;
            case eGuildUI_LeftSideTap.eLST_HelpMe:
                #region Click_SelectedLeft_HelpMe
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_Basic_SideButton[0], Style_InGuild_btn_LeftTap_Basic_SideButton[0],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_1));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
                }

                if (SingleTon.MyChar.m_GuildBattleInfoMgr.BGuildWar)
                {
                    //길드전중
                    if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_HelpMe_SideButton[0], Style_InGuild_btn_LeftTap_GuildWar_SideButton[1],null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.GetStringData(StringData.UIGuild_6)));
                        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_HelpMe;
                    }
                }
                else
                {
                    if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_HelpMe_SideButton[0], Style_InGuild_btn_LeftTap_HelpMe_SideButton[1],null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_2));
                        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_HelpMe;
                    }
                }
                #endregion Click_SelectedLeft_HelpMe
                #region Click_SelectedRight_HelpMe
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_GuildRank_SideButton[0], Style_InGuild_btn_LeftTap_GuildRank_SideButton[0],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_3));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_GuildRank;
                }
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_GuildWall_SideButton[0], Style_InGuild_btn_LeftTap_GuildWall_SideButton[0],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_4));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_GuildWall;
                }
                #endregion Click_SelectedRight_HelpMe
                break;
            case eGuildUI_LeftSideTap.eLST_GuildRank:
                #region Click_SelectedLeft_GuildRank
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_Basic_SideButton[0], Style_InGuild_btn_LeftTap_Basic_SideButton[0],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_1));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
                }

                if (SingleTon.MyChar.m_GuildBattleInfoMgr.BGuildWar)
                {
                    //길드전중
                    if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_HelpMe_SideButton[0], Style_InGuild_btn_LeftTap_GuildWar_SideButton[0],null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.GetStringData(StringData.UIGuild_6)));
                        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_HelpMe;
                    }
                }
                else
                {
                    if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_HelpMe_SideButton[0], Style_InGuild_btn_LeftTap_HelpMe_SideButton[0],null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_2));
                        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_HelpMe;
                    }
                }
                #endregion Click_SelectedLeft_GuildRank
                #region Click_SelectedRight_GuildRank
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_GuildRank_SideButton[0], Style_InGuild_btn_LeftTap_GuildRank_SideButton[1],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_3));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_GuildRank;
                }
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_GuildWall_SideButton[0], Style_InGuild_btn_LeftTap_GuildWall_SideButton[0],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_4));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_GuildWall;
                }
                #endregion Click_SelectedRight_GuildRank
                break;
            case eGuildUI_LeftSideTap.eLST_GuildWall:
                #region Click_SelectedLeft_GuildWall
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_Basic_SideButton[0], Style_InGuild_btn_LeftTap_Basic_SideButton[0],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_1));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
                }

                if (SingleTon.MyChar.m_GuildBattleInfoMgr.BGuildWar)
                {
                    //길드전중
                    if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_HelpMe_SideButton[0], Style_InGuild_btn_LeftTap_GuildWar_SideButton[0],null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.GetStringData(StringData.UIGuild_6)));
                        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_HelpMe;
                    }
                }
                else
                {
                    if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_HelpMe_SideButton[0], Style_InGuild_btn_LeftTap_HelpMe_SideButton[0],null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_2));
                        EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_HelpMe;
                    }
                }
                #endregion Click_SelectedLeft_GuildWall
                #region Click_SelectedRight_GuildWall
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_GuildRank_SideButton[0], Style_InGuild_btn_LeftTap_GuildRank_SideButton[0],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_3));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_GuildRank;
                }
                if (FCGUIExtendStatic.Button(Rect_InGuild_btn_LeftTap_GuildWall_SideButton[0], Style_InGuild_btn_LeftTap_GuildWall_SideButton[1],null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIGuild_4));
                    EGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_GuildWall;
                }
                #endregion Click_SelectedRight_GuildWall
                break;
            default:
                break;
        }
        FCGUIExtendStatic.EndGroup();
    }
    #endregion HASGUILD
    #region HASGUILD_Basic
    /// <summary>
    /// Draws the basic-info page inside the main frame group: notice, guild details, online member
    /// list and the manage, challenge and leave buttons, with the section titles drawn last over
    /// the frames. Needs the player's guild, and without it clears membership and returns.
    /// </summary>
    public void OnOnGUI_HASGUILD_Basic()
    {
        FCGUIExtendStatic.DrawTexture(Rect_InGuild_imgWnd_Frame, m_pWindow);
        FCGUIExtendStatic.BeginGroup(Rect_InGuild_imgWnd_Frame);
        // The group just opened is closed before returning so Begin and End calls stay paired;
        // after BInGuild false the next draw takes the no-guild path.
        if (SingleTon.MyChar.m_MyGuild == null)
        {
            BInGuild = false;
            FCGUIExtendStatic.EndGroup();
            return;
        }

        FCGUIExtendStatic.DrawTexture(Rect_IG_BasicInfo_txt_title, tex_IG_BasicInfo_txt_title);
        #region 1. Notice Window
        FCGUIExtendStatic.DrawTexture(Rect_IG_BasicInfo_imgWnd_Notice_Frame, m_pWindow_Inbox);
        FCGUIExtendStatic.BeginGroup(Rect_IG_BasicInfo_imgWnd_Notice_Frame);
        // Read mode shows the notice plus, for the guild master only, an edit button; edit mode
        // shows a text area with OK, which sends, and cancel.
        if (_eGuildNoticeEdit == eEdit_GuildNotice.eEGN_NONE)
        {
            #region 공지창
            // Notice Text
            GUI.Label(Rect_IG_BasicInfo_txt_Notice_label, SingleTon.MyChar.m_MyGuild.m_szNotice, GlobalData.GetGUIStyle(eGUIStyle.Text20));
            // Re-copied on every read-mode draw, so editing starts from the current notice and a
            // cancelled edit is discarded on the next frame.
            _IG_BasicInfo_szNotice = SingleTon.MyChar.m_MyGuild.m_szNotice;
            // Edit Button
            GuildMember member = SingleTon.MyChar.m_MyGuild.m_GuildMemberMgr.GetGuildMember(SingleTon.MyChar.m_dwObjectID);
            // m_bLevel is compared as a number with the grade enum; only the exact guild master
            // grade gets the edit button.
            if (member != null && member.m_bLevel == (int)GuildMemberList.eGuildMemberGrade.eGMG_GuildMaster)
            {
                if (FCGUIExtendStatic.Button(Rect_IG_BasicInfo_btn_NoticeEdit_Edit, m_pButton, StringData.GetStringData(StringData.StringManager_38)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    _eGuildNoticeEdit = eEdit_GuildNotice.eEGN_EDITING;
                }
            }
            #endregion 공지창
        }
        else
        {
            #region 공지수정창
            // PC uses the default text area style and other platforms pass Text20; both cap the
            // notice at 64 characters.
            if (GlobalData.g_SystemInfo.IsPcFlatform())
                _IG_BasicInfo_szNotice = GUI.TextArea(Rect_IG_BasicInfo_edittxt_Notice_Input, _IG_BasicInfo_szNotice, 64);
            else
                _IG_BasicInfo_szNotice = GUI.TextArea(Rect_IG_BasicInfo_edittxt_Notice_Input, _IG_BasicInfo_szNotice, 64, GlobalData.GetGUIStyle(eGUIStyle.Text20));
            if (FCGUIExtendStatic.Button(Rect_IG_BasicInfo_btn_NoticeEdit_Ok, m_pButton, StringData.GetStringData(StringData.LoginMain_17)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                REQ_EDIT_GUILDNOTICE(_IG_BasicInfo_szNotice);

                // Returns to read mode at once; read mode shows the guild's stored notice, so the
                // new text appears only once the guild data changes.
                _eGuildNoticeEdit = eEdit_GuildNotice.eEGN_NONE;
            }
            if (FCGUIExtendStatic.Button(Rect_IG_BasicInfo_btn_NoticeEdit_Cance, m_pButton, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                _eGuildNoticeEdit = eEdit_GuildNotice.eEGN_NONE;
            }
            #endregion 공지수정창
        }
        FCGUIExtendStatic.EndGroup();
        #endregion 1. Notice Window
        #region 2. GuildInfo Window
        FCGUIExtendStatic.DrawTexture(Rect_IG_BasicInfo_imgWnd_GuildInfo_Frame, m_pWindow_Inbox);
        FCGUIExtendStatic.BeginGroup(Rect_IG_BasicInfo_imgWnd_GuildInfo_Frame);
        GUI.Label(Rect_IG_BasicInfo_txt_guildName_static, StringData.GetStringData(StringData.StringManager_72) + " : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));
        GUI.Label(Rect_IG_BasicInfo_txt_guildMaster_static, StringData.GetStringData(StringData.StringManager_75) + " : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));
        GUI.Label(Rect_IG_BasicInfo_txt_ranking_static, StringData.GetStringData(StringData.UICommunity_34) + " : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));
        GUI.Label(Rect_IG_BasicInfo_txt_totalGuildMember_static, StringData.GetStringData(StringData.StringManager_73) + " : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));
        GUI.Label(Rect_IG_BasicInfo_txt_totalGuildPoint_static, "GP : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));
        GUI.Label(Rect_IG_BasicInfo_txt_totalGuildScore_static, StringData.GetStringData(StringData.StringManager_78) + " : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));
		GUI.Label(Rect_IG_BasicInfo_txt_guildName, SingleTon.MyChar.m_MyGuild.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text41));

		GUI.Label(Rect_IG_BasicInfo_txt_guildMaster, SingleTon.MyChar.m_MyGuild.m_pGuildMaster.m_szElderName, GlobalData.GetGUIStyle(eGUIStyle.Text37));
        string strRanking     = StringData.GetStringData(StringData.StringManager_37);
        string strTeen        = StringData.GetStringData(StringData.StringManager_32);
        string strScore       = StringData.GetStringData(StringData.StringManager_36);
        string strLastRanking = StringData.GetStringData(StringData.StringManager_41);

        // A rank of 0 shows the fallback text instead of a number.
        if (SingleTon.MyChar.m_MyGuild.m_dwRank == 0)
            GUI.Label(Rect_IG_BasicInfo_txt_ranking, strLastRanking, GlobalData.GetGUIStyle(eGUIStyle.Text1));
        else
            GUI.Label(Rect_IG_BasicInfo_txt_ranking, SingleTon.MyChar.m_MyGuild.m_dwRank + strRanking, GlobalData.GetGUIStyle(eGUIStyle.Text1));

        // Example: 12 members of 30 with unit text U reads "12U / 30U".
        GUI.Label(Rect_IG_BasicInfo_txt_totalGuildMember, SingleTon.MyChar.m_MyGuild.m_wMemberCount + strTeen + " / " + SingleTon.MyChar.m_MyGuild.m_wMaxMember + strTeen, GlobalData.GetGUIStyle(eGUIStyle.Text1));
        GUI.Label(Rect_IG_BasicInfo_txt_totalGuildPoint, SingleTon.MyChar.m_MyGuild.m_dwPoint.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
        GUI.Label(Rect_IG_BasicInfo_txt_totalGuildScore, SingleTon.MyChar.m_MyGuild.m_dwGainScore + strScore, GlobalData.GetGUIStyle(eGUIStyle.Text1));

        FCGUIExtendStatic.EndGroup();
        #endregion 2. GuildInfo Window
        #region 3. LogOnMember Window
        FCGUIExtendStatic.DrawTexture(Rect_IG_BasicInfo_imgWnd_LogOnMember_Frame, m_pWindow_Inbox);
        FCGUIExtendStatic.BeginGroup(Rect_IG_BasicInfo_imgWnd_Notice_Frame);
        FCGUIExtendStatic.EndGroup();

        float fHeight;
        int nIdxBegin;
        int nIdxEnd;
        float fScrollY;

        // Recounted from zero on every call; with an empty list the label shows 0 online.
        _uOnlineCount = 0;

        ArrayList arGuildMember = _arGuildMemberList;
        if (arGuildMember.Count != 0)
        {
            // 1. initializing Variable
            for (int i = 0; i < arGuildMember.Count; i++)
            {
                GuildMember member = arGuildMember[i] as GuildMember;
                if (member == null)
                    continue;
                
                if (member.m_flagOnLine == true)
                    _uOnlineCount++;
            }
            // 2. Drawing UI
            // 2.1. background Box
            fHeight = Rect_IG_BasicInfo_LogonGuildMemberList_btnList.height + 5;
            Rect rectPos              = Rect_IG_BasicInfo_LogonGuildMemberList_img_ListBG;
            Rect rectSplitter0        = Rect_IG_BasicInfo_LogonGuildMemberList_img_splitbar0;
            Rect rectSplitter1        = Rect_IG_BasicInfo_LogonGuildMemberList_img_splitbar1;
            Rect rectBtnList          = Rect_IG_BasicInfo_LogonGuildMemberList_btnList;
            Rect rectAddFriend        = Rect_IG_BasicInfo_LogonGuildMemberList_btn_AddFriend;
            Rect rectTalk             = Rect_IG_BasicInfo_LogonGuildMemberList_btn_VisitFriend;
            Rect rectFriendInfo       = Rect_IG_BasicInfo_LogonGuildMemberList_txt_Info;
            Rect rectLevel            = Rect_IG_BasicInfo_LogonGuildMemberList_txt_Level;
            Rect rectContributedPoint = Rect_IG_BasicInfo_LogonGuildMemberList_txt_ContributedPoint;

            // The registered view rect is copied; width falls back to 100 when zero, and the
            // height is then replaced by pitch times row count, e.g. pitch 34 and 12 members give
            // 408, so the scrollbar spans the whole list.
            Rect viewRect = _IG_BasicInfo_LogonGuildMemberList_rectScrollViewRect.rect;
            if (viewRect.width == 0)
                viewRect.width = 100;
            if (viewRect.height == 0)
                viewRect.height = 100;
            viewRect.height = fHeight * arGuildMember.Count;

            _IG_BasicInfo_LogonGuildMemberList_rect_ScrollPos = FCGUIExtendStatic.BeginScrollView(_IG_BasicInfo_LogonGuildMemberList_rectScroll.rect, _IG_BasicInfo_LogonGuildMemberList_rect_ScrollPos, viewRect);
            // 3.1. button list
            nIdxBegin = 0;
            nIdxEnd = 0;
            // OptimizeScrollList returns the row range to draw (nIdxBegin up to but not including
            // nIdxEnd) and the y offset every row rect starts from.
            fScrollY = StringManager.OptimizeScrollList(ref fHeight, ref _IG_BasicInfo_LogonGuildMemberList_rect_ScrollPos
                , arGuildMember.Count, out nIdxBegin, out nIdxEnd, 10);

            // Every row rect starts at that offset and then moves down one pitch per drawn row.
            rectPos.y += fScrollY;
            rectSplitter0.y += fScrollY;
            rectSplitter1.y += fScrollY;
            rectBtnList.y += fScrollY;
            rectAddFriend.y += fScrollY;
            rectTalk.y += fScrollY;
            rectFriendInfo.y += fScrollY;
            rectLevel.y += fScrollY;
            rectContributedPoint.y += fScrollY;


            // Rows outside the returned range are not drawn at all, while the view rect still
            // covers every row.
            for (int i = nIdxBegin; i < nIdxEnd; i++)
            {
                GuildMember member = arGuildMember[i] as GuildMember;
                if (member == null)
                    continue;
				FCGUIExtendStatic.DrawTexture(rectPos, tex_IG_BasicInfo_LogonGuildMemberList_img_ListBG);
				FCGUIExtendStatic.DrawTexture(rectSplitter0, tex_IG_BasicInfo_LogonGuildMemberList_img_splitbar);
				FCGUIExtendStatic.DrawTexture(rectSplitter1, tex_IG_BasicInfo_LogonGuildMemberList_img_splitbar);
				
                // Online names use Text16, offline names Text28.
                if (member.m_flagOnLine == true)
                    GUI.Label(rectBtnList, member.m_szElderName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
                else
                    GUI.Label(rectBtnList, member.m_szElderName, GlobalData.GetGUIStyle(eGUIStyle.Text28));
                string strElderName = member.m_szElderName;
                uint nContributedPoint = member.dwWeekContribution;

                float plusX = 0f;
                GUIStyle refStyle;
                // Online rows colour the level tag by the gap to the player's level; offline rows
                // pass -3, which lands in the lowest band.
                if (member.m_flagOnLine == true)
                {
                    int nGap = (int)member.m_wElderLevel - (int)SingleTon.MyChar.m_ObjectInfo.m_wLevel;
                	getPositionLevel(ref strElderName, nGap, ref plusX, out refStyle);
				}
				else
				{
                	getPositionLevel(ref strElderName, -3, ref plusX, out refStyle);
				}

				Rect rectLevelTemp = rectLevel;
				// The level tag starts right after the name: row x plus the measured name width
				// plus 5.
				rectLevelTemp.x = rectBtnList.x + plusX;
				GUI.Label(rectLevelTemp, "[Lv." + member.m_wElderLevel + "]", refStyle);
                GUI.Label(rectContributedPoint, nContributedPoint.ToString(), GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));
                // Status column order: already a friend, then the player's own row, then a
                // hostile; only when none applies is the add-friend button drawn.
                if (SingleTon.MyChar.m_FriendMgr.GetFriend(member.m_dwAccountID) != null)
                {
                    string message   = StringData.GetStringData(StringData.UICommunity_10);
                    GUI.Label(rectFriendInfo, message, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                }
                else if (SingleTon.MyChar.m_dwObjectID == member.m_dwAccountID)
                {
                    string message = StringData.GetStringData(StringData.StringManager_39);
                    GUI.Label(rectFriendInfo, message, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                }
                else if (SingleTon.MyChar.m_HostileMgr.GetHostile(member.m_dwAccountID) != null)
                {
                    string message = StringData.GetStringData(StringData.UICommunity_11);
                    GUI.Label(rectFriendInfo, message, GlobalData.GetGUIStyle(eGUIStyle.Text50));
                }
                else if (FCGUIExtendStatic.Button(rectAddFriend, m_pButton, StringData.GetStringData(StringData.UICommunity_21)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    REQ_GuildAddFriend(member.m_dwAccountID, member.m_szElderName);
                }

                // The visit button is drawn on every row except the player's own; the &&
                // short-circuits, so no button is created for that row.
                if (SingleTon.MyChar.m_dwObjectID != member.m_dwAccountID && FCGUIExtendStatic.Button(rectTalk, m_pButton, StringData.GetStringData(StringData.StringManager_80)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    REQ_VISITFRIEND(member.m_dwAccountID);

                } 
                rectPos.y += fHeight;
                rectSplitter0.y += fHeight;
                rectSplitter1.y += fHeight;
                rectBtnList.y += fHeight;
                rectAddFriend.y += fHeight;
                rectTalk.y += fHeight;
                rectFriendInfo.y += fHeight;
                rectLevel.y += fHeight;
                rectContributedPoint.y += fHeight;

            }
            FCGUIExtendStatic.EndScrollView();
        }
        // Shown as "( online / total )", where total is the guild's member count field, not the
        // length of the local list.
        string my = "( " + _uOnlineCount;
        my += " / ";
        my += SingleTon.MyChar.m_MyGuild.m_wMemberCount + " )";
        GUI.Label(Rect_IG_BasicInfo_LogonGuildMemberList_txt_MemberCount, my, GlobalData.GetGUIStyle(eGUIStyle.Text46));
        #endregion 3. LogOnMember Window
        if (FCGUIExtendStatic.Button(Rect_IG_BasicInfo_btn_ManageGuild, m_pButton, StringData.GetStringData(StringData.StringManager_81)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
			GuildMember member = SingleTon.MyChar.m_MyGuild.m_GuildMemberMgr.GetGuildMember(SingleTon.MyChar.m_dwObjectID);

			// Grades numerically below the plain member grade may open management; any other
			// member gets a popup message instead.
			if( member != null && member.m_bLevel < (int)GuildMemberList.eGuildMemberGrade.eGMG_GuildMember )
			{
            	EGuildPopUpUI = eGuildPopUp_UIType.eUT_ManageGuild;
			}
			else
			{
				string strText = StringData.GetStringData(StringData.StringManager_91);
				OnPopUpMsg(strText);
			}
        }
        if (FCGUIExtendStatic.Button(Rect_IG_BasicInfo_btn_GuildChallenge, m_pButton, StringData.GetStringData(StringData.StringManager_82)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            REQ_GuildChallenge();
        }
        // The guild master's button removes the whole guild after a confirmation; anyone else
        // leaves through a type 1 removal of their own id, which the alert shows with its
        // self-removal text.
        if (SingleTon.MyChar.m_dwObjectID == SingleTon.MyChar.m_MyGuild.m_pGuildMaster.m_dwAccountID)
        {
			string strText = StringData.GetStringData(StringData.StringManager_83);
			if (FCGUIExtendStatic.Button(Rect_IG_BasicInfo_btn_WithdrawalFromGuild, m_pButton, strText))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
				REQ_GuildRemoveGuild();
			}
		}
        else
        {
            if (FCGUIExtendStatic.Button(Rect_IG_BasicInfo_btn_WithdrawalFromGuild, m_pButton, StringData.GetStringData(StringData.StringManager_84)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                REQ_GuildRemoveMember(SingleTon.MyChar.m_dwObjectID, 1);
            }
        }
        // Title

        FCGUIExtendStatic.DrawTexture(Rect_IG_BasicInfo_img_Notice_title, tex_IG_BasicInfo_img_Notice_title);
        FCGUIExtendStatic.DrawTexture(Rect_IG_BasicInfo_img_GuildInfo_title, tex_IG_BasicInfo_img_GuildInfo_title);
        FCGUIExtendStatic.DrawTexture(Rect_IG_BasicInfo_img_LogOnMember_title, tex_IG_BasicInfo_img_LogOnMember_title);
        FCGUIExtendStatic.EndGroup();
    }
    #endregion HASGUILD_Basic
    #region HASGUILD_Community_HelpMe
    /// <summary>
    /// Draws the frame and lets the help view draw inside the frame group, then once more outside
    /// any group. Needs _HelpMe_View, which exists while the help tab is active after the tab
    /// setter ran.
    /// </summary>
    public void OnOnGUI_HASGUILD_HelpMe()
    {
        FCGUIExtendStatic.DrawTexture(Rect_InGuild_imgWnd_Frame, m_pWindow);
        FCGUIExtendStatic.BeginGroup(Rect_InGuild_imgWnd_Frame);
        {
            _HelpMe_View.OnOnGUI();
        }
        FCGUIExtendStatic.EndGroup();

        _HelpMe_View.OnOnGUINoGroup();
    }
    #endregion HASGUILD_Community_HelpMe
    #region HASGUILD_Community_GuildRank
    /// <summary>
    /// Same frame-and-group pattern for the rank view, which must exist while the rank tab is
    /// active.
    /// </summary>
    public void OnOnGUI_HasGUILD_GuildRank()
    {
        FCGUIExtendStatic.DrawTexture(Rect_InGuild_imgWnd_Frame, m_pWindow);
        FCGUIExtendStatic.BeginGroup(Rect_InGuild_imgWnd_Frame);
        {
			_GuildRank_View.OnOnGUI();
        }
        FCGUIExtendStatic.EndGroup();

        _GuildRank_View.OnOnGUINoGroup();

    }
    #endregion HASGUILD_Community_GuildRank
    #region HASGUILD_Community_GuileWall
    /// <summary>
    /// Same frame-and-group pattern for the wall view, which must exist while the wall tab is
    /// active.
    /// </summary>
    public void OnOnGUI_HasGUILD_GuileWall()
    {
        FCGUIExtendStatic.DrawTexture(Rect_InGuild_imgWnd_Frame, m_pWindow);
        FCGUIExtendStatic.BeginGroup(Rect_InGuild_imgWnd_Frame);
        {
			_GuildWall_View.OnOnGUI();
        }
        FCGUIExtendStatic.EndGroup();

        _GuildWall_View.OnOnGUINoGroup();
    }
    #endregion HASGUILD_Community_GuileWall
    #region HASNOGUILD
    /// <summary>
    /// Draws the no-guild window: two pane buttons at the top, then in the lower frame either the
    /// create form or the picked guild's details, then the create or join button. EGMW_Type selects
    /// the pane, and the selected style marks the current one.
    /// </summary>
    public void OnOnGUI_HASNOGUILD()
    {
        FCGUIExtendStatic.DrawTexture(Rect_NoneGuild_imgWnd_Frame, m_pWindow);
        FCGUIExtendStatic.DrawTexture(Rect_NoneGuild_imgWnd_Title, tex_NoneGuild_imgWnd_Title);
        FCGUIExtendStatic.BeginGroup(Rect_NoneGuild_imgWnd_Frame);
        FCGUIExtendStatic.DrawTexture(Rect_NoneGuild_imgWnd_InnerFrame, m_pWindow_Inbox);

        switch (EGMW_Type)
        {
            case eGuildMakeWnd.eGMW_None:
                #region Click_Left
                if (FCGUIExtendStatic.Button(Rect_NoneGuild_btn_MakeGuildForm, _styBtnSelected, StringData.GetStringData(StringData.StringManager_60)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                    if (EGMW_Type != eGuildMakeWnd.eGMW_None)
                        EGMW_Type = eGuildMakeWnd.eGMW_None;
                }
                #endregion Click_Left
                #region Click_Right
                if (FCGUIExtendStatic.Button(Rect_NoneGuild_btn_ShowGuildList, _styBtnNoneSelected, StringData.GetStringData(StringData.StringManager_62)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    // Switching to the list pane starts the auto-refresh in OnUpdate; OnOnGUI then
                    // draws the list beside this window.
                    EGMW_Type = eGuildMakeWnd.eGMW_GuildList;
                }
                #endregion Click_Right
                break;
            case eGuildMakeWnd.eGMW_GuildList:
                #region Click_Left
                if (FCGUIExtendStatic.Button(Rect_NoneGuild_btn_MakeGuildForm, _styBtnNoneSelected, StringData.GetStringData(StringData.StringManager_60)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                    if (EGMW_Type != eGuildMakeWnd.eGMW_None)
                        EGMW_Type = eGuildMakeWnd.eGMW_None;
                }
                #endregion Click_Left
                #region Click_Right
                if (FCGUIExtendStatic.Button(Rect_NoneGuild_btn_ShowGuildList, _styBtnSelected, StringData.GetStringData(StringData.StringManager_62)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    EGMW_Type = eGuildMakeWnd.eGMW_GuildList;
                }
                #endregion Click_Right
                break;
            default:
                break;
        }

        FCGUIExtendStatic.DrawTexture(Rect_NoneGuild_imgWnd_InnerFrame2, m_pWindow_Inbox);
        FCGUIExtendStatic.BeginGroup(Rect_NoneGuild_imgWnd_InnerFrame2);
        switch (EGMW_Type)
        {
            case eGuildMakeWnd.eGMW_None:
                GUI.Label(Rect_NoneGuild_txt_inputguildname_static, StringData.GetStringData(StringData.StringManager_72), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                // Guild name input is capped at 10 characters and the description at 64; non-PC
                // platforms use the TextField2 style.
                if (GlobalData.g_SystemInfo.IsPcFlatform())
                    _NoneGuild_GuildName = GUI.TextArea(Rect_NoneGuild_editText_GuildName, _NoneGuild_GuildName, 10);
                else
                    _NoneGuild_GuildName = GUI.TextArea(Rect_NoneGuild_editText_GuildName, _NoneGuild_GuildName, 10, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
                GUI.Label(Rect_NoneGuild_txt_inputguilDescription_static, StringData.GetStringData(StringData.StringManager_71), GlobalData.GetGUIStyle(eGUIStyle.Text16));
                if (GlobalData.g_SystemInfo.IsPcFlatform())
                    _NoneGuild_GuildDescription = GUI.TextArea(Rect_NoneGuild_editText_GuildDescription, _NoneGuild_GuildDescription, 64);
                else
                    _NoneGuild_GuildDescription = GUI.TextArea(Rect_NoneGuild_editText_GuildDescription, _NoneGuild_GuildDescription, 64, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
                break;
            case eGuildMakeWnd.eGMW_GuildList:
                if (_JoinGuild_pSelectedTemplate != null)
                {
                    GUI.Label(Rect_NoneGuild_txt_detailInfo_static, StringData.GetStringData(StringData.StringManager_66), GlobalData.GetGUIStyle(eGUIStyle.Text33));
                    GUI.Label(Rect_NoneGuild_txt_guildName_static, StringData.GetStringData(StringData.StringManager_72) + " : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));
                    GUI.Label(Rect_NoneGuild_txt_guildMaster_static, StringData.GetStringData(StringData.StringManager_75) + " : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));
                    GUI.Label(Rect_NoneGuild_txt_ranking_static, StringData.GetStringData(StringData.UICommunity_34) + " : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));
                    GUI.Label(Rect_NoneGuild_txt_totalGuildMember_static, StringData.GetStringData(StringData.StringManager_73) + " : ", GlobalData.GetGUIStyle(eGUIStyle.Text16));

                    GUI.Label(Rect_NoneGuild_txt_guildName, _JoinGuild_pSelectedTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text41));
                    GUI.Label(Rect_NoneGuild_txt_guildMaster, _JoinGuild_pSelectedTemplate.m_pGuildMaster.m_szElderName, GlobalData.GetGUIStyle(eGUIStyle.Text37));
                    string strRanking = StringData.GetStringData(StringData.StringManager_37);
                    string strTeen = StringData.GetStringData(StringData.StringManager_32);
                    string strScore = StringData.GetStringData(StringData.StringManager_36);
                    string strLastRanking = StringData.GetStringData(StringData.StringManager_41);
                    if (_JoinGuild_pSelectedTemplate.m_dwRank == 0)
                        GUI.Label(Rect_NoneGuild_txt_ranking, strLastRanking, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    else
                        GUI.Label(Rect_NoneGuild_txt_ranking, _JoinGuild_pSelectedTemplate.m_dwRank + strRanking, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    GUI.Label(Rect_NoneGuild_txt_totalGuildMember, _JoinGuild_pSelectedTemplate.m_wMemberCount + strTeen, GlobalData.GetGUIStyle(eGUIStyle.Text1));

                    GUI.Label(Rect_NoneGuild_txt_totalGuildDescription, _JoinGuild_pSelectedTemplate.m_szDescription, GlobalData.GetGUIStyle(eGUIStyle.Text1));

                }
                break;
            default:
                break;
        }
        FCGUIExtendStatic.EndGroup();
        switch (EGMW_Type)
        {
            case eGuildMakeWnd.eGMW_None:
                if (FCGUIExtendStatic.Button(Rect_NoneGuild_btn_MakeGuild, m_pButton, StringData.GetStringData(StringData.StringManager_61)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    // Name and description are captured when the button is pressed; the
                    // confirmation shows and sends these copies, and closing the alert clears
                    // them.
                    _szAPUData0 = _NoneGuild_GuildName;
                    _szAPUData1 = _NoneGuild_GuildDescription;
                    // do popup
                    EAPU_Type = eAlert_PopUp.eAPU_GuildReallyMake;
                }
                GUI.Label(Rect_NoneGuild_txt_GuildMakeInfo_staticTxt, StringData.GetStringData(StringData.StringManager_67), GlobalData.GetGUIStyle(eGUIStyle.Text7));
                break;
            case eGuildMakeWnd.eGMW_GuildList:
                // The join button exists only after a guild has been picked; it sends the join
                // request and shows a message at once.
                if (_JoinGuild_pSelectedTemplate != null)
                {
                    if (FCGUIExtendStatic.Button(Rect_NoneGuild_btn_GuildJoinReq, m_pButton, StringData.GetStringData(StringData.StringManager_64)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        REQ_GuildJoin(_JoinGuild_pSelectedTemplate.m_dwID);
                    }
                }
                break;
            default:
                break;
        }
        FCGUIExtendStatic.EndGroup();
    }
    #endregion HASNOGUILD
    #region PU_GuildList
    /// <summary>
    /// Draws the current page of guilds held by the player's guild manager as selectable rows, with
    /// arrows for the previous and next page and a "page/total" label. An empty page clears the
    /// picked guild.
    /// </summary>
    public void OnOnGUI_PU_GuildList()
    {
        FCGUIExtendStatic.DrawTexture(Rect_GuildList_imgWnd_Frame, m_pWindow);
        FCGUIExtendStatic.BeginGroup(Rect_GuildList_imgWnd_Frame);
        FCGUIExtendStatic.DrawTexture(Rect_GuildList_img_title, tex_GuildList_img_title);
        FCGUIExtendStatic.DrawTexture(Rect_GuildList_imgWnd_InnerFrame, m_pWindow_Inbox);
        ArrayList arGuilds = SingleTon.MyChar.m_GuildMgr.GetList();
        if (arGuilds.Count == 0)
        {
            _JoinGuild_pSelectedTemplate = null;
        }
        else
        {
            // 2.2.1. calc postion
            float fHeight = Rect_GuildList_btnList.height + 5;
            Rect rectBtnList = Rect_GuildList_btnList;
            Rect rectName = Rect_GuildList_txt_GuildName_label;
            Rect rectRank = Rect_GuildList_txt_GuildMemberCount_label;

            Rect viewRect = _GuildList_rectScrollViewRect.rect;
            if (viewRect.width == 0)
                viewRect.width = 100;
            if (viewRect.height == 0)
                viewRect.height = 100;
            viewRect.height = fHeight * arGuilds.Count;

            // The returned position is stored back so the scroll offset carries over to the next
            // frame.
            _GuildList_rect_ScrollPos = FCGUIExtendStatic.BeginScrollView(_GuildList_rectScroll.rect, _GuildList_rect_ScrollPos, viewRect);
            // 2.2.3. button list
            int nIdxBegin = 0;
            int nIdxEnd = 0;
            // Same row-range helper as the online list; only rows from nIdxBegin up to nIdxEnd are
            // drawn.
            float fScrollY = StringManager.OptimizeScrollList(ref fHeight, ref _GuildList_rect_ScrollPos, arGuilds.Count, out nIdxBegin, out nIdxEnd, 7);

            rectBtnList.y += fScrollY;
            rectName.y += fScrollY;
            rectRank.y += fScrollY;

            for (int i = nIdxBegin; i < nIdxEnd; i++)
            {
                GuildInfo _template = arGuilds[i] as GuildInfo;
                if (_template == null)
                    continue;
                VALRERENStyle refStyle;
				// Row style: the player's own guild gets the finish style, the picked guild
				// (matched by name) the selected style, every other row the plain style; the click
				// handling is the same for all three.
				if (SingleTon.MyChar.m_MyGuild != null && _template.m_dwID == SingleTon.MyChar.m_MyGuild.m_dwID)
				{
					// 이미 속해 있는 길드입니다.
					refStyle = _styBtnDisable;
				}
                else if (_JoinGuild_pSelectedTemplate != null && _template.m_szName == _JoinGuild_pSelectedTemplate.m_szName)
                {
                    // The style objects are shared by all rows, so their text is cleared before
                    // each use.
                    _styBtnSelected._szText = string.Empty;
                    refStyle = _styBtnSelected;
                }
                else
                {
                    _styBtnNoneSelected._szText = string.Empty;
                    refStyle = _styBtnNoneSelected;
                }
                if (FCGUIExtendStatic.Button(rectBtnList, refStyle, string.Empty))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    _JoinGuild_pSelectedTemplate = _template;
                }

                GUI.Label(rectName, _template.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text7));

                string strTeen = StringData.GetStringData(StringData.StringManager_32);
                GUI.Label(rectRank, _template.m_wMemberCount + strTeen, GlobalData.GetGUIStyle(eGUIStyle.Text7));

                rectBtnList.y += fHeight;
                rectName.y += fHeight;
                rectRank.y += fHeight;

            }
            FCGUIExtendStatic.EndScrollView();
        }
        if (FCGUIExtendStatic.Button(Rect_GuildList_btn_GuildListReq_LeftSide, m_pLeftArrow,null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            // Goes back only from page 2 up to the total; on page 3 of 5 it requests page 2, on
            // page 1 nothing is sent.
            if (SingleTon.MyChar.m_GuildMgr.m_nNowPage > 1)
            {
                if (SingleTon.MyChar.m_GuildMgr.m_nNowPage <= SingleTon.MyChar.m_GuildMgr.m_nTotalPage)
                {
                    // The frame group is closed around the request and reopened so the rest of
                    // this method still draws inside the frame.
                    FCGUIExtendStatic.EndGroup();
                    REQ_GuildList((byte)(SingleTon.MyChar.m_GuildMgr.m_nNowPage - 1));
                    FCGUIExtendStatic.BeginGroup(Rect_GuildList_imgWnd_Frame);
                }
            }
        }

        if (FCGUIExtendStatic.Button(Rect_GuildList_btn_GuildListReq_RightSide, m_pRightArrow,null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            // Goes forward only while the next page exists: page 4 of 5 requests 5, page 5 of 5
            // sends nothing.
            if (SingleTon.MyChar.m_GuildMgr.m_nNowPage + 1 <= SingleTon.MyChar.m_GuildMgr.m_nTotalPage)
            {
                FCGUIExtendStatic.EndGroup();
                REQ_GuildList((byte)(SingleTon.MyChar.m_GuildMgr.m_nNowPage + 1));
                FCGUIExtendStatic.BeginGroup(Rect_GuildList_imgWnd_Frame);
            }
        }
        GUI.Label(Rect_GuildList_txt_labelPage, SingleTon.MyChar.m_GuildMgr.m_nNowPage + "/" + SingleTon.MyChar.m_GuildMgr.m_nTotalPage, GlobalData.GetGUIStyle(eGUIStyle.Text7));
        
        FCGUIExtendStatic.EndGroup();
    }
    #endregion PU_GuildList
    #region PU_ManageGuild
    /// <summary>
    /// Draws the management popup as two framed panels: members with invite, remove and grade
    /// buttons, and applicants with accept and reject, plus close and, for the guild master, a
    /// guild-introduction alert. The scroll views are drawn between the groups, so their registered
    /// rects are in window terms and OnFixedUpdate uses them without a frame offset.
    /// </summary>
    public void OnOnGUI_PU_ManageGuild()
    {
        FCGUIExtendStatic.DrawTexture(Rect_PU_GuildManage_imgWnd_MemberList_Frame, m_pWindow);
        FCGUIExtendStatic.BeginGroup(Rect_PU_GuildManage_imgWnd_MemberList_Frame);
        FCGUIExtendStatic.DrawTexture(Rect_PU_GuildManage_img_MemberList_title, tex_PU_GuildManage_img_MemberList_title);
        FCGUIExtendStatic.DrawTexture(Rect_PU_GuildManage_imgWnd_MemberList_InnerFrame, m_pWindow_Inbox);
        FCGUIExtendStatic.EndGroup();

        ArrayList arGuildMember = _arGuildMemberList;
        // An empty list clears the selection so the buttons below have no stale target.
        if (arGuildMember.Count == 0)
        {
            _PU_GuildManage_MemberList_pSelectedTemplate = null;
        }
        else
        {
            // 2.2.1. calc postion
            float fHeight = Rect_PU_GuildManage_btn_MemberList_btnList.height + 5;

            Rect rectBtnList = Rect_PU_GuildManage_btn_MemberList_btnList; ;
            Rect rectName = Rect_PU_GuildManage_txt_MemberList_Name;
            Rect rectrectMemberPoint = Rect_PU_GuildManage_txt_MemberList_MemberPoint;
            Rect rectGrade = Rect_PU_GuildManage_txt_MemberList_Grade;

            Rect viewRect = _PU_GuildManage_MemberList_rectScrollViewRect.rect;
            if (viewRect.width == 0)
                viewRect.width = 100;
            if (viewRect.height == 0)
                viewRect.height = 100;
            viewRect.height = fHeight * arGuildMember.Count;

            _PU_GuildManage_MemberList_rect_ScrollPos = FCGUIExtendStatic.BeginScrollView(_PU_GuildManage_MemberList_rectScroll.rect, _PU_GuildManage_MemberList_rect_ScrollPos, viewRect);
            // 2.2.3. button list

            for (int i = 0; i < arGuildMember.Count; i++)
            {
                GuildMember member = arGuildMember[i] as GuildMember;
                if (member == null)
                    continue;

                VALRERENStyle refStyle;
                // Both branches act the same on click and differ only in style; the selection is
                // matched by account id, so a newer object for the same member is still shown
                // selected.
                if (_PU_GuildManage_MemberList_pSelectedTemplate != null && member.m_dwAccountID == _PU_GuildManage_MemberList_pSelectedTemplate.m_dwAccountID)
                {
                    refStyle = _styBtnSelected;
                    if (FCGUIExtendStatic.Button(rectBtnList, refStyle, null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        _PU_GuildManage_MemberList_pSelectedTemplate = member;
                    }
                }
                else
                {
                    refStyle = _styBtnNoneSelected;
                    if (FCGUIExtendStatic.Button(rectBtnList, refStyle, null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        _PU_GuildManage_MemberList_pSelectedTemplate = member;
                    }
                }
                
                GUI.Label(rectName, member.m_szElderName, GlobalData.GetGUIStyle(eGUIStyle.Text7));
                GUI.Label(rectrectMemberPoint, member.dwTotalContribution.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text46));
                // m_bLevel is cast to the grade enum; the invite grade and unknown values show no
                // grade text.
                switch ((GuildMemberList.eGuildMemberGrade)member.m_bLevel)
                {
                    case GuildMemberList.eGuildMemberGrade.eGMG_GuildMaster:
                        string szGuildMaster = StringData.GetStringData(StringData.StringManager_75);
                        GUI.Label(rectGrade, szGuildMaster, GlobalData.GetGUIStyle(eGUIStyle.Text43));
                        break;
                    case GuildMemberList.eGuildMemberGrade.eGMG_GuildDirector:
                        string szGuildDirector = StringData.GetStringData(StringData.StringManager_92);
                        GUI.Label(rectGrade, szGuildDirector, GlobalData.GetGUIStyle(eGUIStyle.Text43));
                        break;
                    case GuildMemberList.eGuildMemberGrade.eGMG_ProfessionManager:
                        string szGuildProfessionManager = StringData.GetStringData(StringData.StringManager_93);
                        GUI.Label(rectGrade, szGuildProfessionManager, GlobalData.GetGUIStyle(eGUIStyle.Text43));
                        break;
                    case GuildMemberList.eGuildMemberGrade.eGMG_GuildMember:
                        string szGuildMember = StringData.GetStringData(StringData.StringManager_94);
                        GUI.Label(rectGrade, szGuildMember, GlobalData.GetGUIStyle(eGUIStyle.Text43));
                        break;
                    case GuildMemberList.eGuildMemberGrade.eGMG_Invite:
                        break;
                    default:
                        break;
                }

                rectBtnList.y += fHeight;
                rectName.y += fHeight;
                rectrectMemberPoint.y += fHeight;
                rectGrade.y += fHeight;
            }
            FCGUIExtendStatic.EndScrollView();
        }

        FCGUIExtendStatic.BeginGroup(Rect_PU_GuildManage_imgWnd_MemberList_Frame);
        GUI.depth = 200;
        if (GlobalData.g_SystemInfo.IsPcFlatform())
            szInviteName = GUI.TextField(_PU_GuildManage_rect_InviteMember.rect, szInviteName, 10);
        else
            szInviteName = GUI.TextField(_PU_GuildManage_rect_InviteMember.rect, szInviteName, 10, GlobalData.GetGUIStyle(eGUIStyle.TextField2));

	    if (FCGUIExtendStatic.Button(Rect_PU_GuildManage_btn_InviteGuildMember, m_pButton, StringData.GetStringData(StringData.StringManager_87)))
	    {
	        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
	        // An empty name sends nothing.
	        if (szInviteName.Length != 0)
	        {
	            REQ_GuildInviteUser(szInviteName);
	        }
	    }
	    if (FCGUIExtendStatic.Button(Rect_PU_GuildManage_btn_RemoveGuildMember, m_pButton, StringData.GetStringData(StringData.StringManager_88)))
	    {
	        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
	        if (_PU_GuildManage_MemberList_pSelectedTemplate != null)
	        {
	            // The player cannot remove themself from this list; another member is stored with
	            // name, id and type 1 for the confirmation, and the selection is cleared at once.
	            if (_PU_GuildManage_MemberList_pSelectedTemplate.m_dwAccountID == SingleTon.MyChar.m_dwObjectID)
	            {
	                // error Message => 자신은 삭제할수 없습니다
	                string szErrMsg = StringData.GetStringData(StringData.StringManager_103);
	                OnPopUpMsg(szErrMsg);
	            }
	            else
	            {
	                _szAPUData0 = _PU_GuildManage_MemberList_pSelectedTemplate.m_szElderName;
	                _dwAPIData0 = _PU_GuildManage_MemberList_pSelectedTemplate.m_dwAccountID;
	                _bAPUData0 = 1;
	                REQ_GuildRemoveMember(_dwAPIData0, _bAPUData0);
	                _PU_GuildManage_MemberList_pSelectedTemplate = null;
	            }
	        }
	    }

	    if (FCGUIExtendStatic.Button(Rect_PU_GuildManage_btn_ChangeMemberGrade, m_pButton, StringData.GetStringData(StringData.StringManager_89)))
	    {
	        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
	        if (_PU_GuildManage_MemberList_pSelectedTemplate != null)
	        {
	            // Toggles between the profession manager and invite grades. m_bLevel is not
	            // changed locally, so the two checks compare the same value and at most one sends
	            // per click.
	            if (_PU_GuildManage_MemberList_pSelectedTemplate.m_bLevel == (int)GuildMemberList.eGuildMemberGrade.eGMG_ProfessionManager)
	            {
	                REQ_GuildChangeGuildMemberLevel(_PU_GuildManage_MemberList_pSelectedTemplate.m_dwAccountID, (byte)GuildMemberList.eGuildMemberGrade.eGMG_Invite);
	            }
	            if (_PU_GuildManage_MemberList_pSelectedTemplate.m_bLevel == (int)GuildMemberList.eGuildMemberGrade.eGMG_Invite)
	            {
	                REQ_GuildChangeGuildMemberLevel(_PU_GuildManage_MemberList_pSelectedTemplate.m_dwAccountID, (byte)GuildMemberList.eGuildMemberGrade.eGMG_ProfessionManager);
	            }
	        }
	    }
        FCGUIExtendStatic.EndGroup();

        #region 길드가입대기리스트
        FCGUIExtendStatic.DrawTexture(Rect_PU_GuildManage_imgWnd_EntryGuildMemberList_Frame, m_pWindow);
        FCGUIExtendStatic.BeginGroup(Rect_PU_GuildManage_imgWnd_EntryGuildMemberList_Frame);
        FCGUIExtendStatic.DrawTexture(Rect_PU_GuildManage_img_EntryGuildMemberList_title, tex_PU_GuildManage_img_EntryGuildMemberList_title);
        FCGUIExtendStatic.DrawTexture(Rect_PU_GuildManage_imgWnd_EntryGuildMemberList_InnerFrame, m_pWindow_Inbox);
        FCGUIExtendStatic.EndGroup();

        ArrayList arGuildEntryMember = _arGuildEntryMemberList;
        if (arGuildEntryMember.Count == 0)
        {
            _PU_GuildManage_EntryMemberList_pSelectedTemplate = null;
        }
        else
        {
            // 2.2.1. calc postion
            float fHeight = Rect_PU_GuildManage_btn_EntryGuildMemberList_btnList.height + 5;

            Rect rectBtnList = Rect_PU_GuildManage_btn_EntryGuildMemberList_btnList;
            Rect rectName = Rect_PU_GuildManage_txt_EntryGuildMemberList_Name;

            Rect viewRect = _PU_GuildManage_EntryGuildMemberList_rectScrollViewRect.rect;
            if (viewRect.width == 0)
                viewRect.width = 100;
            if (viewRect.height == 0)
                viewRect.height = 100;
            viewRect.height = fHeight * arGuildEntryMember.Count;

            _PU_GuildManage_EntryGuildMemberList_rect_ScrollPos = FCGUIExtendStatic.BeginScrollView(_PU_GuildManage_EntryGuildMemberList_rectScroll.rect, _PU_GuildManage_EntryGuildMemberList_rect_ScrollPos, viewRect);
            // 2.2.3. button list

            for (int i = 0; i < arGuildEntryMember.Count; i++)
            {
                GuildMember member = arGuildEntryMember[i] as GuildMember;
                if (member == null)
                    continue;

         
                VALRERENStyle refStyle;
				// The player's own applicant row gets the finish style; its click handling matches
				// the other rows.
				if (SingleTon.MyChar.m_MyGuild != null && member.m_dwAccountID == SingleTon.MyChar.m_dwObjectID)
				{
					refStyle = _styBtnDisable;
					if (FCGUIExtendStatic.Button(rectBtnList, refStyle, null))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						_PU_GuildManage_EntryMemberList_pSelectedTemplate = member;
					}
				}
                else if (_PU_GuildManage_EntryMemberList_pSelectedTemplate != null && member.m_dwAccountID == _PU_GuildManage_EntryMemberList_pSelectedTemplate.m_dwAccountID)
                {
                    refStyle = _styBtnSelected;
                    if (FCGUIExtendStatic.Button(rectBtnList, refStyle, null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        _PU_GuildManage_EntryMemberList_pSelectedTemplate = member;
                    }
                }
                else
                {
                    refStyle = _styBtnNoneSelected;
                    if (FCGUIExtendStatic.Button(rectBtnList, refStyle, null))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        _PU_GuildManage_EntryMemberList_pSelectedTemplate = member;
                    }
                }
                

                // Row text is "[Lv.<level>] <name>", e.g. "[Lv.7] Name".
                GUI.Label(rectName, "[Lv." + member.m_wElderLevel + "] " + member.m_szElderName, GlobalData.GetGUIStyle(eGUIStyle.Text7));

                rectBtnList.y += fHeight;
                rectName.y += fHeight;
            }
            FCGUIExtendStatic.EndScrollView();
        }

        FCGUIExtendStatic.BeginGroup(Rect_PU_GuildManage_imgWnd_EntryGuildMemberList_Frame);

	    if (FCGUIExtendStatic.Button(Rect_PU_GuildManage_btn_EntryMemberList_AcceptMember, m_pButton, StringData.GetStringData(StringData.StringManager_90)))
	    {
	        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
	        // Accept sends immediately without a confirmation, while reject below goes through the
	        // type 2 confirmation.
	        if (_PU_GuildManage_EntryMemberList_pSelectedTemplate != null)
	        {
	            REQ_GuildAcceptMember(_PU_GuildManage_EntryMemberList_pSelectedTemplate.m_dwAccountID);
	            _PU_GuildManage_EntryMemberList_pSelectedTemplate = null;
	        }
	    }
	    if (FCGUIExtendStatic.Button(Rect_PU_GuildManage_btn_EntryMemberList_RemoveMember, m_pButton, StringData.GetStringData(StringData.Message_59)))
	    {
	        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
	        if (_PU_GuildManage_EntryMemberList_pSelectedTemplate != null)
	        {
	            _szAPUData0 = _PU_GuildManage_EntryMemberList_pSelectedTemplate.m_szElderName;
	            _dwAPIData0 = _PU_GuildManage_EntryMemberList_pSelectedTemplate.m_dwAccountID;
	            _bAPUData0 = 2;
	            REQ_GuildRemoveMember(_PU_GuildManage_EntryMemberList_pSelectedTemplate.m_dwAccountID, 2);
	            _PU_GuildManage_EntryMemberList_pSelectedTemplate = null;
	        }
	    }

        #endregion 길드가입대기리스트
        #region 팝업창닫기 및 알림
        // Closing only clears the popup type; selections and scroll positions stay as they were.
        if (FCGUIExtendStatic.Button(Rect_PU_GuildManage_btn_Close, m_pButton, StringData.GetStringData(StringData.LoginMain_20)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            EGuildPopUpUI = eGuildPopUp_UIType.eUI_NoPopUp;
        }

        if (SingleTon.MyChar.IsGuildMaster())
        {
            if (FCGUIExtendStatic.Button(Rect_PU_GuildManage_btn_GuildIntroduce, m_pButton, StringData.GetStringData(StringData.UIGuild_5)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                EAPU_Type = eAlert_PopUp.eAPU_GuildInfoChange;
            }
        }
        #endregion 팝업창닫기 및 알림
        FCGUIExtendStatic.EndGroup();
    }
    #endregion PU_ManageGuild
    #region PU_AlertPopUp
    /// <summary>
    /// Draws the open alert in a small frame with OK and cancel. OK sends the stored request
    /// (member removal by type and id, guild removal, or guild creation), and both buttons close
    /// through EAPU_Type, which resets the whole UI state. The info-change case shows the guild
    /// description with its own edit flow instead.
    /// </summary>
    protected void OnGUI_AlertPopUp()
    {
        if (_eAPU_Type != eAlert_PopUp.eAPU_None)
        {
            FCGUIExtendStatic.DrawTexture(Rect_APU_imgWnd_Frame, m_pWindow_Small);
            FCGUIExtendStatic.BeginGroup(Rect_APU_imgWnd_Frame);
            FCGUIExtendStatic.DrawTexture(Rect_APU_imgWnd_InnerFrame, m_pWindow_Inbox);

            switch (_eAPU_Type)
            {
                case eAlert_PopUp.eAPU_GuildRemoveMember:
                    // Removing oneself uses its own text; otherwise the stored target name is
                    // shown in brackets before the question.
                    if (SingleTon.MyChar.m_dwObjectID == _dwAPIData0)
                    {
                        string szMsg0 = StringData.GetStringData(StringData.StringManager_55);
                        GUI.Label(Rect_APU_txt_AlertText, szMsg0, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    }
                    else
                    {
                        string szMsg0 = "[" + _szAPUData0 + "]";
                        szMsg0 += StringData.GetStringData(StringData.StringManager_56);
                        GUI.Label(Rect_APU_txt_AlertText, szMsg0, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    }
                    if (FCGUIExtendStatic.Button(Rect_APU_btn_Ok, m_pButton, StringData.GetStringData(StringData.LoginMain_17)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        // Sends the type and id stored when the alert opened: 1 for a member, 2
                        // for an applicant.
                        SingleTon.MyChar.SendCS_RL_REMVOEGUILDMEMBER_REQ(_bAPUData0, _dwAPIData0);
                        EAPU_Type = eAlert_PopUp.eAPU_None;
                    }

                    if (FCGUIExtendStatic.Button(Rect_APU_btn_Cance, m_pButton, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        EAPU_Type = eAlert_PopUp.eAPU_None;
                    }
                    break;
                case eAlert_PopUp.eAPU_GuildRemoveEntryMember:
                    string szMsg1 = "[" + _szAPUData0 + "]";
                    szMsg1 += StringData.GetStringData(StringData.StringManager_57);
                    GUI.Label(Rect_APU_txt_AlertText, szMsg1, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    if (FCGUIExtendStatic.Button(Rect_APU_btn_Ok, m_pButton, StringData.GetStringData(StringData.LoginMain_17)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        SingleTon.MyChar.SendCS_RL_REMVOEGUILDMEMBER_REQ(_bAPUData0, _dwAPIData0);
                        EAPU_Type = eAlert_PopUp.eAPU_None;
                    }
                    if (FCGUIExtendStatic.Button(Rect_APU_btn_Cance, m_pButton, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        EAPU_Type = eAlert_PopUp.eAPU_None;
                    }
                    break;
                case eAlert_PopUp.eAPU_GuildRemoveGuild:
                    string message = StringData.GetStringData(StringData.StringManager_58);
                    GUI.Label(Rect_APU_txt_AlertText, message, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    if (FCGUIExtendStatic.Button(Rect_APU_btn_Ok, m_pButton, StringData.GetStringData(StringData.LoginMain_17)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        SingleTon.MyChar.SendCS_RL_REMOVEGUILD_REQ();
                        EAPU_Type = eAlert_PopUp.eAPU_None;
                    }
                    if (FCGUIExtendStatic.Button(Rect_APU_btn_Cance, m_pButton, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        EAPU_Type = eAlert_PopUp.eAPU_None;
                    }
                    break;
                case eAlert_PopUp.eAPU_GuildReallyMake:
                    // Message is the intro text, then "name label : name", then on a new line
                    // "description label : description".
                    string szMsg = StringData.GetStringData(StringData.StringManager_68);
                    szMsg += StringData.GetStringData(StringData.StringManager_72);
                    szMsg += " : ";
                    szMsg += _szAPUData0;
                    szMsg += "\n";
                    szMsg += StringData.GetStringData(StringData.StringManager_71);
                    szMsg += " : ";
                    szMsg += _szAPUData1;
                    GUI.Label(Rect_APU_txt_AlertText, szMsg, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                    if (FCGUIExtendStatic.Button(Rect_APU_btn_Ok, m_pButton, StringData.GetStringData(StringData.LoginMain_17)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        REQ_GuildMake(_szAPUData0, _szAPUData1);
                        EAPU_Type = eAlert_PopUp.eAPU_None;
                    }

                    if (FCGUIExtendStatic.Button(Rect_APU_btn_Cance, m_pButton, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        EAPU_Type = eAlert_PopUp.eAPU_None;
                    }
                    break;

                case eAlert_PopUp.eAPU_GuildInfoChange:
                    #region 설명창
                    FCGUIExtendStatic.DrawTexture(Rect_IG_BasicInfo_img_Description_title, tex_IG_BasicInfo_img_Description_title);
                    FCGUIExtendStatic.DrawTexture(Rect_IG_BasicInfo_imgWnd_Description_Frame, m_pWindow_Inbox);
                    FCGUIExtendStatic.BeginGroup(Rect_IG_BasicInfo_imgWnd_Description_Frame);
                    // Like the notice: read mode reloads the guild description into the buffer on
                    // every draw, edit mode shows a 64-character text area.
                    if (_eGuildDescriptionEdit == eEdit_GuildDescription.eEGD_NONE)
                    {
                        // Notice Text
                        GUI.Label(Rect_IG_BasicInfo_txt_Description_label, SingleTon.MyChar.m_MyGuild.m_szDescription, GlobalData.GetGUIStyle(eGUIStyle.Text20));

                        _IG_BasicInfo_DescriptionEdit = SingleTon.MyChar.m_MyGuild.m_szDescription;
                    }
                    else
                    {
                        #region 설명창
                        if (GlobalData.g_SystemInfo.IsPcFlatform())
                            _IG_BasicInfo_DescriptionEdit = GUI.TextArea(Rect_IG_BasicInfo_edittxt_Description_Input, _IG_BasicInfo_DescriptionEdit, 64);
                        else
                            _IG_BasicInfo_DescriptionEdit = GUI.TextArea(Rect_IG_BasicInfo_edittxt_Description_Input, _IG_BasicInfo_DescriptionEdit, 64, GlobalData.GetGUIStyle(eGUIStyle.Text20));
                        #endregion 설명창
                    
                    }
                    FCGUIExtendStatic.EndGroup();
                    #region 설명창 : 버튼
                    if (_eGuildDescriptionEdit == eEdit_GuildDescription.eEGD_NONE)
                    {
                        // Edit Button
                        GuildMember member = SingleTon.MyChar.m_MyGuild.m_GuildMemberMgr.GetGuildMember(SingleTon.MyChar.m_dwObjectID);
                        if (member != null && member.m_bLevel == (int)GuildMemberList.eGuildMemberGrade.eGMG_GuildMaster)
                        {
                            // Only the guild master sees these buttons in read mode; the one drawn
                            // in the description's cancel rect starts editing.
                            if (FCGUIExtendStatic.Button(Rect_IG_BasicInfo_btn_DescriptionEdit_Cance, m_pButton, StringData.GetStringData(StringData.StringManager_38)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                _eGuildDescriptionEdit = eEdit_GuildDescription.eEGD_EDITING;
                            }

                            if (FCGUIExtendStatic.Button(Rect_APU_btn_Cance, m_pButton, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                // Closes by writing the field directly, so the EAPU_Type reset
                                // does not run and the tab, popup and edit states stay as they
                                // are.
                                _eAPU_Type = eAlert_PopUp.eAPU_None;
                            }
                        }
                    }
                    else
                    {
                        // OK sends the edited description and returns to read mode; cancel returns
                        // to read mode, and the next draw reloads the buffer from the guild.
                        if (FCGUIExtendStatic.Button(Rect_IG_BasicInfo_btn_DescriptionEdit_Cance, m_pButton, StringData.GetStringData(StringData.LoginMain_17)))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            REQ_EDIT_GUILDDESCRIPTION(_IG_BasicInfo_DescriptionEdit);
                            _eGuildDescriptionEdit = eEdit_GuildDescription.eEGD_NONE;
                        }
                        if (FCGUIExtendStatic.Button(Rect_APU_btn_Cance, m_pButton, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            _eGuildDescriptionEdit = eEdit_GuildDescription.eEGD_NONE;
                        }
                    }
                    #endregion 설명창 : 버튼
                    #endregion 설명창
                    break;
                default:
                    break;
            }
            FCGUIExtendStatic.EndGroup();
        }
    }
    #endregion PU_AlertPopUp
    #endregion DrawMain
    #region mainCall
    /// <summary>
    /// Enters the guild room once per show; the flag blocks a repeat request until OnOnGUIHide has
    /// left. The tab field is set to basic info directly, skipping the setter, so no tab view is
    /// built until a tab is clicked.
    /// </summary>
    public void OnStart()
    {
        if (_bEnterRoomGuild == false)
        {
            _bEnterRoomGuild = true;
            this.REQ_ENTERGUILDROOM();
        }
				_eGuildLeftSideTap = eGuildUI_LeftSideTap.eLST_BasicInfo;
    }
    
    /// <summary>
    /// Leaves the room only if it was entered, then drops all three views without releasing them.
    /// The tab field is not reset here, so OnStart has to run before the next update or draw, or an
    /// active help, rank or wall tab would reach a null view.
    /// </summary>
    public void OnOnGUIHide()
    {
        if (_bEnterRoomGuild == true)
        {
            _bEnterRoomGuild = false;
            this.REQ_LEAVEGUILDROOM();
        }
				_HelpMe_View = null;
				_GuildWall_View = null;
				_GuildRank_View = null;

    }

    /// <summary>
    /// Counts the server battle time down by the frame delta and pulls the displayed time down with
    /// it. Without a guild it auto-refreshes the guild list pane; with one it forwards the update
    /// to the active tab's view.
    /// </summary>
    public void OnUpdate(float fDelTime)
    {
        if (SingleTon.MyChar.m_GuildBattleInfoMgr.BGuildWar)
        {
            if (this._uGuildBattleTimeRemainMS_FromServer > 0)
            {
                // Converted to whole milliseconds with truncation: a 0.0166 s frame subtracts 16.
                this._uGuildBattleTimeRemainMS_FromServer -= (int)(fDelTime * 1000);
                if (this._uGuildBattleTimeRemainMS_FromServer < this._uGuildBattleTimeRemainMS)
                    this._uGuildBattleTimeRemainMS = this._uGuildBattleTimeRemainMS_FromServer;
            }
        }
        if (BInGuild == false)
        {
            switch (EGMW_Type)
            {
                case eGuildMakeWnd.eGMW_GuildList:
                    // The counter grows by each delta until it passes the period, and the request
                    // then resets it to 0. With 0.5 s frames the counter reads 20.5 after 41
                    // calls, and the 42nd call sends the request.
                    if (_fLastGuildListRefreshTime > _fGuildListRefreshTime)
                    {
                        // Re-requests the page currently shown, not page 1.
                        REQ_GuildList((byte)SingleTon.MyChar.m_GuildMgr.m_nNowPage);
                    }
                    else
                    {
                        _fLastGuildListRefreshTime += fDelTime;                        
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (_eGuildLeftSideTap)
            {
                case eGuildUI_LeftSideTap.eLST_BasicInfo:
                    switch (EGuildPopUpUI)
                    {
                        case eGuildPopUp_UIType.eUT_ManageGuild:
                            break;
                        default:
                            break;
                    }
                    break;
                case eGuildUI_LeftSideTap.eLST_HelpMe:
                    _HelpMe_View.OnUpdate(fDelTime);
                    break;
                case eGuildUI_LeftSideTap.eLST_GuildRank:
					_GuildRank_View.OnUpdate(fDelTime);
                    break;
                case eGuildUI_LeftSideTap.eLST_GuildWall:
                    _GuildWall_View.OnUpdate(fDelTime);
                    break;
                default:
                    break;
            }
            
        }

    }

    /// <summary>
    /// Feeds drag input to whichever scroll list is showing; each call pairs a window-space rect,
    /// the list's scroll position by ref and its eScrollType id. While the management popup is open
    /// only its two lists are dragged, not the tab beneath it.
    /// </summary>
    public void OnFixedUpdate(float fDelTime)
    {
        if (BInGuild)
        {
            switch (EGuildPopUpUI)
            {
                case eGuildPopUp_UIType.eUI_NoPopUp:
                    switch (_eGuildLeftSideTap)
                    {
                        case eGuildUI_LeftSideTap.eLST_BasicInfo:
                            // The basic-info scroll rect is relative to the frame group, so the frame position is added.
                            GlobalData.OnDragList(new Rect(_IG_BasicInfo_LogonGuildMemberList_rectScroll.rect.x + Rect_InGuild_imgWnd_Frame.x,
                                                           _IG_BasicInfo_LogonGuildMemberList_rectScroll.rect.y + Rect_InGuild_imgWnd_Frame.y,
                                                           _IG_BasicInfo_LogonGuildMemberList_rectScroll.rect.width,
                                                           _IG_BasicInfo_LogonGuildMemberList_rectScroll.rect.height
                                                         ), ref _IG_BasicInfo_LogonGuildMemberList_rect_ScrollPos,false, (int)eScrollType.eST_BasicLogonMember);
                            break;
                        case eGuildUI_LeftSideTap.eLST_HelpMe:
                            _HelpMe_View.OnFixedUpdate(fDelTime);
                            break;
                        case eGuildUI_LeftSideTap.eLST_GuildRank:
                            _GuildRank_View.OnFixedUpdate(fDelTime);
                            break;
                        case eGuildUI_LeftSideTap.eLST_GuildWall:
                            _GuildWall_View.OnFixedUpdate(fDelTime);
                            break;
                        default:
                            break;
                    }
                    break;
                case eGuildPopUp_UIType.eUT_ManageGuild:
                    GlobalData.OnDragList(_PU_GuildManage_MemberList_rectScroll.rect, ref _PU_GuildManage_MemberList_rect_ScrollPos, false, (int)eScrollType.eST_ManageGuildMember);
                    GlobalData.OnDragList(_PU_GuildManage_EntryGuildMemberList_rectScroll.rect, ref _PU_GuildManage_EntryGuildMemberList_rect_ScrollPos, false, (int)eScrollType.eST_ManageGuildEntryMember);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (EGMW_Type)
            {
                case eGuildMakeWnd.eGMW_GuildList:
                    #region 길드가입요청창
                    // The guild list is drawn inside its frame group, so the frame's position is
                    // added here as well.
                    GlobalData.OnDragList(new Rect(_GuildList_rectScroll.rect.x + Rect_GuildList_imgWnd_Frame.x,
                                                   _GuildList_rectScroll.rect.y + Rect_GuildList_imgWnd_Frame.y,
                                                   _GuildList_rectScroll.rect.width,
                                                   _GuildList_rectScroll.rect.height
                                                 ), ref _GuildList_rect_ScrollPos, false, (int)eScrollType.eST_JointGuildList);
                    break;
                    #endregion 길드가입요청창
                default:
                    break;
            }
        }
    }

    void OnDragScrollView()
    {
    }
    #endregion mainCall
    #region Etc
    /// <summary>
    /// Draws the battle status and countdown after letting the help view draw its guild-war part;
    /// NONE and END return before any text. The label is the status prefix plus the formatted
    /// displayed time, and only above 500 ms, so a countdown near zero disappears rather than
    /// showing zero.
    /// </summary>
    public void OnOnGUI_Common_GuildWar()
    {
        if (_HelpMe_View != null)
            _HelpMe_View.LeftWnd_CommonGuildWar();


        GuildBattleInfoMgr.eGuildBattleStatus battleStatus = SingleTon.MyChar.m_GuildBattleInfoMgr.getGuildBattleStatus();
        string strStatus = string.Empty;

        switch (battleStatus)
        {
            case GuildBattleInfoMgr.eGuildBattleStatus.eGBS_NONE:
                return;
            case GuildBattleInfoMgr.eGuildBattleStatus.eGBS_STARTIDLE:
                strStatus = StringData.GetStringData(StringData.UIGuild_9);
                break;
            case GuildBattleInfoMgr.eGuildBattleStatus.eGBS_START:
                strStatus = StringData.GetStringData(StringData.UIGuild_10);
                break;
            case GuildBattleInfoMgr.eGuildBattleStatus.eGBS_BATTLE:
                strStatus = StringData.GetStringData(StringData.UIGuild_11);
                break;
            case GuildBattleInfoMgr.eGuildBattleStatus.eGBS_END:
                return;
            case GuildBattleInfoMgr.eGuildBattleStatus.eGBS_REST:
                strStatus = StringData.GetStringData(StringData.UIGuild_12);
                break;
            default:
                break;
        }
        
        if (_uGuildBattleTimeRemainMS > 500)
        {
            string szTime = RSTime.ToStringTimeByMilliSecond(_uGuildBattleTimeRemainMS);
            GUI.Label(Rect_IG_BasicInfo_txt_GuildWarTimer, strStatus + szTime, GlobalData.GetGUIStyle(eGUIStyle.Text47));
        }
    }
    /// <summary>
    /// Draws one sprite per occupied place, looked up by the texture name in that place's schedule
    /// template from the area atlas. The first sits at the registered rect and each next one moves
    /// left by width plus 5, e.g. width 40 at x 600 gives 600, 555 and 510.
    /// </summary>
    public void OnOnGUI_Common_OccupationPlace()
    {
        System.Collections.Generic.List<MapOccupationInfo> arOccupation  = SingleTon.MyChar.m_MapOccupationMgr.ArOccupationPlace;
        int heightCount    = arOccupation.Count;
        Rect rectAccupation = _IG_BasicInfo_img_AccupationList.rect;
        if (heightCount != 0)
        {
            for (int i = 0; i < heightCount; i++)
            {
                MapOccupationInfo placeInfo = arOccupation[i] as MapOccupationInfo;
                ScheduleTemplate occupationMapInfo = GlobalData.GetScheduleTemplate(placeInfo.PlaceID);
                VALRERENSprite pSprite = VALRERENAtlasManager.Instance.getVALRERENSprite(occupationMapInfo.m_szTexture, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_AreaInfo);
                if (i != 0)
                    rectAccupation.x -= rectAccupation.width + 5;
                FCGUIExtendStatic.DrawTexture(rectAccupation, pSprite);
            }
        }
    }
    #endregion OnGUI
    #region DrawMAIN 총괄
    /// <summary>
    /// Only repaint, mouse down, mouse up and key down events get past the filter. Layers draw
    /// bottom to top: the main view, then the management popup, then the alert. GUI.enabled is
    /// false for the main view while any popup or alert is open and for the management popup while
    /// an alert is open, so only the topmost layer takes clicks.
    /// </summary>
    public void OnOnGUI()
    {
        if ((UnityEngine.Event.current.type.Equals(EventType.Repaint) == false)
            && (UnityEngine.Event.current.type.Equals(EventType.MouseDown) == false)
            && (UnityEngine.Event.current.type.Equals(EventType.MouseUp) == false)
            && (UnityEngine.Event.current.type.Equals(EventType.KeyDown) == false))
            return;

        if (EGuildPopUpUI != eGuildPopUp_UIType.eUI_NoPopUp || _eAPU_Type != eAlert_PopUp.eAPU_None)
        {
            GUI.enabled = false;
        }
        else
        {
            GUI.enabled = true;
        }
        if (bInGuild == false)
        {
            OnOnGUI_HASNOGUILD();
            switch (EGMW_Type)
            {
                case eGuildMakeWnd.eGMW_GuildList:
                    OnOnGUI_PU_GuildList();
                    break;
                default:
                    break;
            }
        }
        else
        {
            OnOnGUI_HASGUILD();
            switch (_eGuildLeftSideTap)
            {
                case eGuildUI_LeftSideTap.eLST_BasicInfo:
                    OnOnGUI_HASGUILD_Basic();
                    break;
                case eGuildUI_LeftSideTap.eLST_HelpMe:
                    OnOnGUI_HASGUILD_HelpMe();
                    break;
                case eGuildUI_LeftSideTap.eLST_GuildRank:
                    OnOnGUI_HasGUILD_GuildRank();
                    break;
                case eGuildUI_LeftSideTap.eLST_GuildWall:
                    OnOnGUI_HasGUILD_GuileWall();
                    break;
                default:
                    break;
            }
            #region 최상단, 하단
            // The top strip shows occupied places in peace time and the battle timer during a war.
            bool bGuildWar = SingleTon.MyChar.m_GuildBattleInfoMgr.BGuildWar;
            if (bGuildWar == false)
            {
                OnOnGUI_Common_OccupationPlace();
            }
            else
            {
                OnOnGUI_Common_GuildWar();
            }
            #endregion 최상단, 하단
        }

        // Recomputed after the main view so the management popup stays clickable unless an alert
        // is also open.
        if (_eAPU_Type != eAlert_PopUp.eAPU_None)
        {
            GUI.enabled = false;
        }
        else
        {
            GUI.enabled = true;
        }
        switch (EGuildPopUpUI)
        {
            case eGuildPopUp_UIType.eUI_NoPopUp:
                break;
            case eGuildPopUp_UIType.eUT_ManageGuild:
                OnOnGUI_PU_ManageGuild();
                break;
            default:
                break;
        }
        switch (_eAPU_Type)
        {
            case eAlert_PopUp.eAPU_None:
                break;
            default:
                // Forced on so the alert always takes input even while the layers beneath are
                // disabled.
                GUI.enabled = true;
                OnGUI_AlertPopUp();
                break;
        }
    }
    #endregion DrawMAIN 총괄
    #region NoGroup Func
    protected void OnOnGUINoGroup()
    {

    }
    #endregion NoGroup Func
    #region DragFunc
    /// <summary>
    /// Shows a vanishing message: finds or creates the GameObject named UIGuildPopUp and adds a new
    /// RSGuiPopUp component to it on every call, set up with the owner, the text and a height of
    /// 50.
    /// </summary>
    private void OnPopUpMsg(string strMsg)
    {
        GameObject popUpGuildSummon = GameObject.Find("UIGuildPopUp");
        if (popUpGuildSummon == null)
        {
            popUpGuildSummon = new GameObject("UIGuildPopUp");
        }
        RSGuiPopUp guildPopUp = popUpGuildSummon.AddComponent<RSGuiPopUp>() as RSGuiPopUp;
        guildPopUp.SetUpInfo((short)eSHOW_POPUPMSG_TYPE.USE_VANISH, m_pOwner, strMsg, true);
        guildPopUp.SetHeight(50f);
    }
    #endregion DragFunc
    #region Server func
    /// <summary>
    /// Every list request zeroes the auto-refresh counter, so manual paging also pushes the next
    /// automatic refresh back by the full interval.
    /// </summary>
    private void REQ_GuildList(byte bPage)
    {
        SingleTon.MyChar.SendCS_IF_GUILDINFOLIST_REQ(bPage);
        _fLastGuildListRefreshTime = 0;
    }
    /// <summary>
    /// Sends the join request and immediately shows the UIGuild_0 message filled with the guild id,
    /// without waiting for a reply.
    /// </summary>
    private void REQ_GuildJoin(uint dwID)
    {
        SingleTon.MyChar.SendCS_RL_ENTERGUILD_REQ(dwID);
        string msgJoinGuild = StringData.GetStringData(StringData.UIGuild_0, dwID.ToString());
        OnPopUpMsg(msgJoinGuild);
    }
    /// <summary>
    /// Clears the popup type after sending; the confirmation that calls this then closes the alert.
    /// </summary>
    private void REQ_GuildMake(string szGuildName,string szDescription)
    {
        SingleTon.MyChar.SendCS_RL_MAKEGUILD_REQ(szGuildName,szDescription);
        EGuildPopUpUI = eGuildPopUp_UIType.eUI_NoPopUp;
    }
    /// <summary>
    /// Only opens the confirmation; the removal request is sent when OK is pressed there.
    /// </summary>
    private void REQ_GuildRemoveGuild()
    {
        EAPU_Type = eAlert_PopUp.eAPU_GuildRemoveGuild;
    }
    /// <summary>
    /// Stores target and type and opens the matching confirmation: 1 for a member, 2 for an
    /// applicant. Other types are stored but open nothing. Callers that want the name in the
    /// message set _szAPUData0 first.
    /// </summary>
    private void REQ_GuildRemoveMember(uint dwAccountID,byte bType = 1)
    {
        _dwAPIData0 = dwAccountID;
        _bAPUData0 = bType;
        if (_bAPUData0 == 1)
        {
            EAPU_Type = eAlert_PopUp.eAPU_GuildRemoveMember;
        }
        else if (_bAPUData0 == 2)
        {
            EAPU_Type = eAlert_PopUp.eAPU_GuildRemoveEntryMember;
        }
    }
    /// <summary>
    /// Sends a friend request carrying the StringManager_52 text as its message.
    /// </summary>
    private void REQ_GuildAddFriend(uint dwAccountID, string szName)
    {
        string szRequestElderMsg = StringData.GetStringData(StringData.StringManager_52);
        SingleTon.MyChar.OnSendRequestFriend(dwAccountID, szName, szRequestElderMsg);
    }
    private void REQ_GuildAcceptMember(uint dwAccountID)
    {
        SingleTon.MyChar.SendCS_RL_ACCEPTGUILD_REQ(dwAccountID);
    }
    private void REQ_GuildInviteUser(string szElderName)
    {
        SingleTon.MyChar.SendCS_RL_INVITEGUILD_REQ(szElderName);
    }
    private void REG_GuildMissionList()
    {
        SingleTon.MyChar.SendCS_RL_GUILDMISSIONLIST_REQ();
    }
    private void REQ_GuildChallenge()
    {
        SingleTon.MyChar.SendCS_RL_GUILDCHALLENGEMISSION_REQ();
    }
    private void REQ_GuildChangeGuildMemberLevel(uint dwAccountID, byte bLevel)
    {
        SingleTon.MyChar.SendCS_RL_CHANGEGUILDMEMBERLEVEL_REQ(dwAccountID, bLevel);
    }
    private void REQ_GUILDCOMMENTLIST(byte bPage)
    {
        SingleTon.MyChar.SendCS_RL_GUILDCOMMENTLIST_REQ(bPage);
    }
    #region Guild Rank
    private void REQ_GUILDRANKLIST(byte bPage)
    {
        SingleTon.MyChar.SendCS_IF_GUILDRANKLIST_REQ(bPage);
    }
    #endregion Guild Rank
    /// <summary>
    /// True between a room-enter request and the matching leave; keeps enter and leave requests
    /// paired across show and hide.
    /// </summary>
    bool _bEnterRoomGuild = false;
    protected void REQ_ENTERGUILDROOM()
    {
        SingleTon.MyChar.SendCS_RL_ENTERGUILDROOM_REQ();
    }
    protected void REQ_LEAVEGUILDROOM()
    {
        SingleTon.MyChar.SendCS_RL_LEAVEGUILDROOM_REQ();
    }
    protected void REQ_VISITFRIEND(uint dwAccountID)
    {
        SingleTon.MyChar.VisitFakeFriendReq(dwAccountID);
    }
    protected void REQ_EDIT_GUILDNOTICE(string szNotice)
    {
        SingleTon.MyChar.SendCS_RL_GUILDNOTICE_REQ(szNotice);
    }
    protected void REQ_EDIT_GUILDDESCRIPTION(string szDescription)
    {
        SingleTon.MyChar.SendCS_RL_CHANGEGUILDDESCRIPTION_REQ(szDescription);
    }
    #endregion Server func
    #region New Way Reset
    /// <summary>
    /// Pushes the guild's cached mission list into the help view; does nothing without a guild, a
    /// mission manager or an open help view. The tab setter calls it right after building that
    /// view.
    /// </summary>
    public void OnSetGuildHelpMeList()
    {
        if (SingleTon.MyChar.m_MyGuild != null)
        {
            if (SingleTon.MyChar.m_MyGuild.m_GuildMissionMgr != null)
            {
                ArrayList arGuildMission = SingleTon.MyChar.m_MyGuild.m_GuildMissionMgr.GetList();
                if (HelpMe_View != null)
                    HelpMe_View.setGuildMissionList(arGuildMission);
            }
        }
    }
		/// <summary>
		/// Passes the comment manager's whole list to the wall view when both exist; the tab setter
		/// calls it right after building the wall view.
		/// </summary>
		public void OnSetGuildCommentList()
		{
				if (SingleTon.MyChar.m_GuildCommentMgr != null)
				{
						
						ArrayList arList = SingleTon.MyChar.m_GuildCommentMgr.GetList();
					  if	(GuildWall_View != null)
						// 받는 값이 전체 값이다. 일단 지우고
						// 다시 뿌려야 된다. 하지만 아므것도 없는 경우가 있다.
							GuildWall_View.setCommentList(arList);
				}
		}
		/// <summary>
		/// Passes the rank manager's whole list to the rank view when both exist; the tab setter
		/// calls it before requesting rank page 1.
		/// </summary>
		public void OnSetGuildRankList()
		{
				if (SingleTon.MyChar.m_GuildRankMgr != null )
				{
						
						ArrayList arList = SingleTon.MyChar.m_GuildRankMgr.GetList();
					  if	(GuildRank_View != null)
						// 받는 값이 전체 값이다. 일단 지우고
						// 다시 뿌려야 된다. 하지만 아므것도 없는 경우가 있다.
							GuildRank_View.setRankList(arList);
				}
		}
    #endregion New Way Reset
}
#endregion 2013 07 19 길드헤더정리
