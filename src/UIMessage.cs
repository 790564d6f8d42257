/*
 * Draws and drives a two-mode inbox screen with Unity's immediate-mode GUI. One mode is a message
 * list filtered by four top tabs, the other a post list split into received and sent, and slide-in
 * popups handle reading, replying, claiming post contents and sending items and gold to a friend.
 * The owner calls initGUI and OnStart once, then OnUpdate, OnFixedUpdate and OnOnGUI every frame:
 * OnUpdate picks the source list and the visible row window, OnFixedUpdate handles drag scrolling
 * and popup slides, and OnOnGUI draws and handles clicks. Popups share state through flags,
 * per-popup status integers (0 sliding in, 1 open, 2 sliding out) and the global GUI-enabled flag.
 */
using UnityEngine;
using System.Collections;

public partial class UIMessage
{
    /// <summary>
    /// Source list for the current mode, replaced in every OnUpdate from the message, received-post
    /// or sent-post manager. The post tab buttons in OnOnGUI also assign it on click, so the rest
    /// of that draw pass already reads the newly chosen list.
    /// </summary>
    ArrayList m_pList = null; 
    /// <summary>
    /// Per-kind lists read by the NOTICE, COMMUNITY and BATTLE branches of OnViewMessageList; the
    /// TOTAL branch reads m_pList instead, so these are the only sources for the three filtered
    /// views.
    /// </summary>
    ArrayList m_pNoticeList = new ArrayList();
    ArrayList m_pCommunityList = new ArrayList();
    ArrayList m_pBattleList = new ArrayList();

    /// <summary>
    /// Row label styles, chosen per message by OnSetGUIStyle just before each row is drawn: style 1
    /// for the date and sender, style 2 for the message body.
    /// </summary>
    GUIStyle m_GUIStyle1;
    GUIStyle m_GUIStyle2;
    /// <summary>
    /// Name style in the post detail popup, picked from the selected item's first data byte; when
    /// that item has no data bytes the style from an earlier frame is kept.
    /// </summary>
    GUIStyle m_GUIStyle3;

    /// <summary>
    /// Set by OnUpdate to tell the draw pass which mode's list was last prepared; OnViewMessageList
    /// and OnViewPost return early when their flag is false, so nothing is listed before the first
    /// OnUpdate of a mode.
    /// </summary>
    bool m_flagMessage;
    bool m_flagPost;
    /// <summary>
    /// Top-level mode (message list or post list) and the active message filter; the constructor
    /// starts them at MESSAGE and TOTAL.
    /// </summary>
    eUIMessageMode m_eUIMode;
    eUIMessageKindMode m_eUIKindMode;

    VALRERENSprite m_TexBlackFrame;
    VALRERENSprite m_TexFrame;
    VALRERENStyle m_ButtonStyle;
    VALRERENStyle m_LongButtonStyle;
    VALRERENStyle m_AlphaStyle;
    VALRERENStyle m_TopTabStyle1;
    VALRERENStyle m_TopTabStyle2;
    VALRERENStyle m_TopTabStyle3;
    VALRERENStyle m_TopTabStyle4;
    VALRERENSprite m_TexTopSelectTab1;
    VALRERENSprite m_TexTopSelectTab2;
    VALRERENSprite m_TexTopSelectTab3;
    VALRERENSprite m_TexTopSelectTab4;
    VALRERENSprite m_TexMessageText;
    VALRERENSprite m_TexNew;
    VALRERENSprite m_TexDivide;
    VALRERENSprite m_TexFriendIcon;
    VALRERENSprite m_TexPraiseIcon;
    VALRERENSprite m_TexGiftIcon;
    VALRERENSprite m_TexRevengeIcon;
    VALRERENSprite m_TexMailIcon;
    VALRERENSprite m_TexCloseLetter;
    VALRERENSprite m_TexOpenLetter;
    Rect m_RectFrame;
    Rect m_RectFrameText;

    /// <summary>
    /// Helper component created on its own GameObject in the constructor and initialised with the
    /// player's character object.
    /// </summary>
    RectManager m_RectManager = null;

    VALRERENStyle m_Message_btn_LeftTapStyle0;
    Rect m_RectMessage_btn_LeftTap0;
    VALRERENStyle m_Message_btn_LeftTapStyle1;
    Rect m_RectMessage_btn_LeftTap1;

    Rect m_RectTopTab1;
    Rect m_RectTopTab2;
    Rect m_RectTopTab3;
    Rect m_RectTopTab4;
    Rect m_RectEmptyMsg;

    Rect m_RectNew1;
    Rect m_RectNew2;

    /// <summary>
    /// Message whose read popup is open; set when a row is clicked and read by both message popups
    /// and by the item info panel, so it has to be non-null whenever m_flagShowMessagePopup is set.
    /// </summary>
    Message m_pCurMessage;
    /// <summary>
    /// Viewport of the message list; its content rect m_RectMessageScrollView is written by
    /// reference in OnUpdate's count check.
    /// </summary>
    Rect m_RectMessageScroll;
    Rect m_RectMessageScrollView;
    Vector2 m_MessageScrollPos;

    /// <summary>
    /// Scroll view for the body text inside the read popup; its content rect is m_RectPopupMessage,
    /// sized from the message length.
    /// </summary>
    Rect m_RectPopupMessageScroll;
    Rect m_RectPopupMessageScrollView;
    Vector2 m_PopupMessageScrollPos;

    VALRERENSprite m_TexPopup;
    /// <summary>
    /// Popup group areas start one full 480-unit height above the screen and OnAnimationPopup
    /// slides only their y to 0 and back, so x, width and height keep the values set in initGUI.
    /// </summary>
    Rect m_RectPopupArea;
    Rect m_RectSendMsgPopupArea;
    Rect m_RectPopupTitle;
    Rect m_RectPopup;
    Rect m_RectPopupSenderName;
    Rect m_RectPopupSendTime;
    Rect m_RectPopupMessage;
    Rect m_RectPopupRcvName;
    Rect m_RectPopupRcvNameTextField;
    Rect m_RectPopupSendMsgTextField;
    Rect m_RectBtn1;
    Rect m_RectBtn2;
    Rect m_3BT_RectBtn1;
    Rect m_3BT_RectBtn2;
    Rect m_3BT_RectBtn3;
    Rect m_RectItem;

    /// <summary>
    /// Popup text state kept across frames because immediate-mode text fields return their new
    /// value each frame; the receiver name and message body are shared by the new-message and reply
    /// popups, so whoever opens one of them clears the body first.
    /// </summary>
    string m_szPopupTitle = string.Empty;
    string m_szRcvName = string.Empty;
    string m_szSendMessage = string.Empty;
    string m_szRecverTypeName = string.Empty;

    /// <summary>
    /// Popup flags and state. Each status int (m_nPopupStatus, m_nPopupStatus1/2/3,
    /// m_nFriendPopupStatus, m_nSendItemPopupStatus, m_nCheckGoldPopupStatus) is 0 while sliding
    /// in, 1 once fully shown and 2 while sliding out; when the slide-out ends OnAnimationPopup
    /// clears the matching flag and resets the status to 0.
    /// </summary>
    bool m_flagShowMessagePopup = false;
    bool m_flagSendMessagePopup = false;
    /// <summary>
    /// Set by the claim button of a type 11 message; when the read popup finishes closing,
    /// OnAnimationPopup switches the screen to the received-post list and clears it.
    /// </summary>
    bool m_flagGoPost = false;
    /// <summary>
    /// Slide state of the read popup (m_flagShowMessagePopup); m_nPopupStatus3 is the slide state
    /// of the reply and new-message popup (m_flagSendMessagePopup).
    /// </summary>
    int m_nPopupStatus;
    int m_nPopupStatus3;
    /// <summary>
    /// Last row count seen per list, passed by reference to the count-check helpers in OnUpdate.
    /// Tab buttons set the chosen one to -1, a value no list size can equal; OnViewMessageList
    /// shows the empty label when the count is zero or less.
    /// </summary>
    int m_nTotalMsgCount;
    int m_nNoticeMsgCount;
    int m_nCommunitylMsgCount;
    int m_nBattleMsgCount;

    /// <summary>
    /// Item info panel shown while the pointer is over the item icon in a type 10 or 11 read popup.
    /// Ani1 grows the panel, Ani2 shrinks it, and the two ClickOnce flags make each start once per
    /// enter and once per leave.
    /// </summary>
    ItemTemplate m_pItemTemplate = null;
    VALRERENSprite m_TexItemInfoPopup;
    Rect m_RectItemInfoArea;
    Rect m_RectItemInfoBg;
    Rect m_RectItemInfoName;
    Rect m_RectItemInfoLevel;
    Rect m_RectItemInfoClass;
    Rect m_RectItemInfoStat1;
    Rect m_RectItemInfoStat2;
    bool m_flagItemInfoPopup = false;
    bool m_flagItemInfoPopupAni1 = false;
    bool m_flagItemInfoPopupAni2 = false;
    bool m_flagItemInfoPopupClickOnce1 = false;
    bool m_flagItemInfoPopupClickOnce2 = false;

    VALRERENStyle m_GUIStyle;
    /// <summary>
    /// Selected post sub-tab; public because the close animation of the read popup sets it through
    /// UIManager.m_UIMessage.
    /// </summary>
    public eUIPostMode m_eUIPostMode;

    VALRERENSprite m_TexMailTopTab1;
    VALRERENSprite m_TexMailTopTab2;
    VALRERENSprite m_TexMailTopSelTab1;
    VALRERENSprite m_TexMailTopSelTab2;
    VALRERENSprite m_TexMailText;

    VALRERENSprite m_TexItem;
    /// <summary>
    /// New badges positioned over the post tabs; only the received one is drawn, in OnOnGUI.
    /// </summary>
    Rect m_RectSendPostNew;
    Rect m_RectRecvPostNew;

    Rect   m_RectEmptyMessage;

    /// <summary>
    /// Last seen sizes of the received and sent post lists, kept by the post count check; the post
    /// tab buttons set them to -1 on click, and OnViewPost shows the empty label only when the
    /// count is exactly 0.
    /// </summary>
    int m_nRecvPostCount;
    int m_nSendPostCount;

    Rect m_RectPostScroll;
    Rect m_RectPostScrollView;
    Vector2 m_PostScrollPos;

    /// <summary>
    /// Post whose detail popup is open, one per sub-tab, and the item selected in a post popup or
    /// in the send-item inventory list.
    /// </summary>
    Post m_pCurRecvPost;
    Post m_pCurSendPost;
    Item m_pCurItem;

    Rect m_RectFirstPopupArea;
    Rect m_RectFirstStickBottom;
    Rect m_RectFirstPopupBtn1;
    Rect m_RectFirstPopupBtn2;
    Rect m_RectFirstPopupBtn3;

    /// <summary>
    /// Icon and enhancement-grade label positions per item index in the post detail popup; the
    /// index matches the post's item array index.
    /// </summary>
    Rect[] m_RectItemIcon = new Rect[3];
    Rect[] m_RectItemEnhanceGrade = new Rect[3];

    /// <summary>
    /// Slide state of the post detail popup (m_flagFirstPopup).
    /// </summary>
    int m_nPopupStatus1;
    bool m_flagFirstPopup = false;

    VALRERENSprite m_TexEmptySlot;

    Rect m_RectSecondPopupArea;
    Rect m_RectSecondPopupTitle;
    Rect m_RectSecondPopup;
    Rect m_RectSecondPopupName;
    Rect m_RectSecondPopupInputName;
    Rect m_RectSecondPopupReconcileMoney;
    Rect m_RectSecondPopupReconcileInputMoney;
    Rect m_RectSecondPopupSendMsgTextField;
    Rect m_RectOKBtn;
    Rect m_RectCancelBtn;

    string m_szReconcileMoney = "0";

    /// <summary>
    /// Slide state of a second popup; the post detail popup leaves GUI.enabled alone while
    /// m_flagSecondPopup is set.
    /// </summary>
    int m_nPopupStatus2;
    bool m_flagSecondPopup = false;

    VALRERENSprite m_TexMessageArea;

    VALRERENSprite m_TexItemCursor;
    Rect m_RectInfoTitle;
    Rect m_RectInfoItemName;
    Rect m_RectInfoItemClass;
    Rect m_RectInfoItemStat1;
    Rect m_RectInfoItemStat2;

    Rect m_RectSender;
    Rect m_RectMoenyText;
    Rect m_RectMoney;
    Rect m_RectInfoArea;
    Rect m_RectMsgArea;
    Rect m_RectMessageText;
    Rect m_RectMessage;

    Rect m_RectItemInfoScroll;
    Rect m_RectItemInfoScrollView;
    Vector2 m_ItemInfoScrollPos;

    VALRERENStyle m_ItemStyle;

    /// <summary>
    /// Visible row window for the main list: OnUpdate derives it from the scroll offset, and the
    /// draw code clamps m_nEndList to the list it walks before looping.
    /// </summary>
    int m_nVisibleListCnt;
    int m_nStartList;
    int m_nEndList;

    Rect m_RectSendPost;

    /// <summary>
    /// Friend picker popup opened by the send-post button; its scroll content height is set when it
    /// opens.
    /// </summary>
    Rect m_RectFriendPopupArea;
    Rect m_RectFriendPopupTitle;
    Rect m_RectFriendPopup;
    Rect m_RectFriendPopupInnerFrame;
    Rect m_RectFriendPopupScroll;
    Rect m_RectFriendPopupScrollView;
    Vector2 m_PosFriendPopupScroll;
    Rect m_RectFriendOKBtn;
    Rect m_RectFriendCancelBtn;

    int m_nFriendPopupStatus;
    bool m_flagFriendPopup = false;
    /// <summary>
    /// Visible row window for the friend list, computed by SetShowList in every post-mode OnUpdate.
    /// </summary>
    int m_nStartList2;
    int m_nEndList2;

    /// <summary>
    /// Friend chosen in the picker; the send-item popup reads its name and OnSendBottonClick its
    /// object ID.
    /// </summary>
    Friend m_pCurFriend;

    /// <summary>
    /// Send-item popup: the form panel on the left and the inventory panel (m_RectItemPopupFrame
    /// onward) on the right, all relative to m_RectItemPopupArea.
    /// </summary>
    Rect m_RectItemPopupArea;
    Rect m_RectItemPopup;
    Rect m_RectItemPopupTitle;
    Rect m_RectItemPopupInputName;
    Rect m_RectItemPopupSendMsgTextField;
    Rect m_RectItemPopupMoneyText;
    Rect m_RectItemPopupMessageText;
    Rect m_RectItemPopupInputMoney;
    Rect m_RectItemName;
    Rect m_RectItemLevel;
    Rect m_RectItemStat1;
    Rect m_RectItemStat2;
    Rect m_RectItemPopupName;
    Rect m_RectItemPopupIcon;
    Rect m_RectItemPopupLevel;
    Rect m_RectItemPopupList;
    Rect m_RectItemPopupSendBtn;
    Rect m_RectItemPopupCancelBtn;
    Rect m_RectItemPopupFrame;
    Rect m_RectItemPopupFrameTitle;
    Rect m_RectItemPopupScroll;
    Rect m_RectItemPopupScrollView;

    Vector2 m_ItemPopupScrollPos;
    VALRERENStyle m_ItemPopupStyle;
    
    /// <summary>
    /// Two slot positions, matching the two-item cap the inventory click handler keeps on
    /// m_pSlotItem.
    /// </summary>
    Rect[] m_RectItemPopupSlot = new Rect[2];
    /// <summary>
    /// Gold amount as typed; checked for digits on send and parsed in OnSendBottonClick, and reset
    /// to "0" on cancel.
    /// </summary>
    string m_szItempopupMoney = "0";

    bool m_flagSendItemPopup = false;
    int m_nSendItemPopupStatus;

    public byte m_bWriteOption;

    float m_nStartX = 0;
    float m_nStartY = 0;

    /// <summary>
    /// Visible row window for the inventory list in the send-item popup, computed only while that
    /// popup is open.
    /// </summary>
    int m_nVisibleListCnt3;
    int m_nStartList3;
    int m_nEndList3;

    /// <summary>
    /// Items chosen for sending and the list-row rect to highlight for each; both lists are added
    /// to and removed from at the same index, so entry i of one pairs with entry i of the other.
    /// </summary>
    System.Collections.Generic.List<Item> m_pSlotItem = new System.Collections.Generic.List<Item>();
    System.Collections.Generic.List<Rect> m_pRectCursor = new System.Collections.Generic.List<Rect>();
   
    int m_nSlotItemNum = -1;

    /// <summary>
    /// Confirmation popup shown before claiming a received post that carries gold.
    /// </summary>
    Rect m_RectCheckGoldPopupArea;
    Rect m_RectCheckGoldPopupTitle;
    Rect m_RectCheckGoldPopupDes;
    Rect m_RectCheckGoldPopup;
    Rect m_RectCheckGoldPopupOkBtn;
    Rect m_RectCheckGoldPopupNoBtn;
    bool m_flagCheckGoldPopup = false;
    int m_nCheckGoldPopupStatus;

    /// <summary>
    /// Creates a helper GameObject named after this type with a RectManager, sets the starting
    /// mode, builds the item info panel layout and clears all selection and popup state. It reads
    /// SingleTon.MyChar, so the player's character has to exist before construction, and most
    /// sprites and rects come from initGUI, which has to run before the first OnOnGUI.
    /// </summary>
    public UIMessage()
    {
        GameObject pChar = SingleTon.MyChar.gameObject;
        GameObject newObject = new GameObject(typeof(UIMessage).ToString());
        m_RectManager = newObject.AddComponent<RectManager>();
        m_RectManager.Init(pChar, false);

        m_eUIMode = eUIMessageMode.MESSAGE;
        m_eUIKindMode = eUIMessageKindMode.TOTAL;

        SetItemInfoPopup();
        // Starts with background GUI enabled; open popups clear this global flag and their close
        // animations set it again.
        GlobalData.g_flagGUIEnabled = true;

        m_pCurFriend = null;
        m_pCurItem = null;
        m_pCurMessage = null;
        m_pCurRecvPost = null;
        m_pCurSendPost = null;

        m_flagFirstPopup  = false;
        m_flagFriendPopup = false;
        m_flagSendItemPopup = false;
        m_flagCheckGoldPopup = false;
        m_flagGoPost = false;
        m_flagItemInfoPopup = false;
        m_flagItemInfoPopupAni1 = false;
        m_flagItemInfoPopupAni2 = false;
        m_flagMessage = false;
        m_flagPost = false;
        m_flagSecondPopup = false;
        m_flagSendItemPopup = false;
        m_flagSendMessagePopup = false;
        m_flagShowMessagePopup = false;
    }
    /// <summary>
    /// Loads sprites and styles from the message atlas and builds the layout rects. Values are in
    /// design units converted by GlobalData.CalScreenWidth and CalScreenHeight; the full-popup
    /// areas span 800 by 480 of them. Rects drawn inside a group or scroll view are relative to
    /// that container, which is why several start at 0,0.
    /// </summary>
    public void initGUI()
    {
        m_TexBlackFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexTopSelectTab1 = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_top_total_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexTopSelectTab2 = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_top_notice_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexTopSelectTab3 = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_top_community_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexTopSelectTab4 = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_top_battle_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexMessageText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Notice list", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexNew = VALRERENAtlasManager.Instance.getVALRERENSprite("main_button_new_s", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexDivide = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_blackbox_line", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexFriendIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_icon_friends", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexPraiseIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_icon_praise", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexGiftIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_icon_present", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexRevengeIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_icon_battle", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexMailIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_icon_post", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexCloseLetter = VALRERENAtlasManager.Instance.getVALRERENSprite("mesege_close", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexOpenLetter = VALRERENAtlasManager.Instance.getVALRERENSprite("mesege_open", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);

        // Outer window and the mode caption; the caption sprite is swapped between message and
        // post text in OnOnGUI.
        m_RectFrame = new Rect(GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(63), GlobalData.CalScreenWidth(740), GlobalData.CalScreenHeight(418));
        m_RectFrameText = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(105), GlobalData.CalScreenHeight(27));

        // Side buttons that switch between message and post mode; OnOnGUI draws the active one
        // again with its hover sprite to mark it.
        m_RectMessage_btn_LeftTap0 = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(120.99999f));
        m_RectMessage_btn_LeftTap1 = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(172), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(120.99999f));


        // Style without sprites; its normal sprite is replaced with each item's icon just before
        // that icon's button in the post detail popup.
        m_ItemStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, null, null, null);

        m_Message_btn_LeftTapStyle0 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "notification_sidebutton", "notification_sidebutton_effect", null);
        m_Message_btn_LeftTapStyle1 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "post_sidebutton", "post_sidebutton_effect", null);

        // New badges beside the side buttons; only the second, beside the post button, is drawn,
        // in OnOnGUI.
        m_RectNew1 = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(87), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));
        m_RectNew2 = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(187), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));
        
        // Four tab positions 110 design units apart; post mode reuses the third and fourth for its
        // receive and send tabs.
        m_RectTopTab1 = new Rect(GlobalData.CalScreenWidth(360), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(94), GlobalData.CalScreenHeight(40));
        m_RectTopTab2 = new Rect(GlobalData.CalScreenWidth(470), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(94), GlobalData.CalScreenHeight(40));
        m_RectTopTab3 = new Rect(GlobalData.CalScreenWidth(580), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(94), GlobalData.CalScreenHeight(40));
        m_RectTopTab4 = new Rect(GlobalData.CalScreenWidth(690), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(94), GlobalData.CalScreenHeight(40));

        // Shown in place of the scroll view when the selected filter's count is zero or less.
        m_RectEmptyMsg = new Rect(GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(303));

        m_RectMessageScroll = new Rect(GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(122), GlobalData.CalScreenWidth(685), GlobalData.CalScreenHeight(293));



        m_TexPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("window_small", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);

        // Both message popups start off-screen at y = -480 and slide down in OnAnimationPopup.
        m_RectPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_RectSendMsgPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));

        m_RectPopup = new Rect(GlobalData.CalScreenWidth(223), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));

        m_RectPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(116), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));

		m_RectPopupSenderName = new Rect(GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(52));
		m_RectPopupSendTime   = new Rect(GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(1275), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(52));
        
        // Content rect of the popup body's scroll view, so its origin is 0,0; OnViewList replaces
        // it with a height fitted to the message length.
        m_RectPopupMessage    = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(320), GlobalData.CalScreenHeight(52));
        m_RectPopupRcvName    = new Rect(GlobalData.CalScreenWidth(256), GlobalData.CalScreenHeight(163), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(30));
        m_RectPopupRcvNameTextField = new Rect(GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(163), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(30));
        m_RectPopupSendMsgTextField = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(195), GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(110));
        m_RectBtn1            = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectBtn2            = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

        // Three-button layout used by type 40 messages; its right two positions equal the
        // two-button layout.
        m_3BT_RectBtn1        = new Rect(GlobalData.CalScreenWidth(274), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_3BT_RectBtn2        = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_3BT_RectBtn3        = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

        m_RectPopupMessageScroll = new Rect(GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(210), GlobalData.CalScreenWidth(366), GlobalData.CalScreenHeight(100));

        // Item icon in the read popup; MoveItemInfoPopup tests the pointer against this rect to
        // open and close the info panel.
        m_RectItem = new Rect(GlobalData.CalScreenWidth(368), GlobalData.CalScreenHeight(243), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
      
        // Post mode opens on the received list.
        m_eUIPostMode = eUIPostMode.RECEIVE;

        m_TexMailText = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Post list", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexMailTopTab1 = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_receive", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexMailTopTab2 = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_send", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexMailTopSelTab1 = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_receive_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexMailTopSelTab2 = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_send_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_TexItem = VALRERENAtlasManager.Instance.getVALRERENSprite("present", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);

        m_RectRecvPostNew = new Rect(GlobalData.CalScreenWidth(575), GlobalData.CalScreenHeight(60), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));
        m_RectSendPostNew = new Rect(GlobalData.CalScreenWidth(685), GlobalData.CalScreenHeight(60), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));

        // Empty-list label drawn inside the post scroll view, hence the 0,0 origin.
        m_RectEmptyMessage  = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(303));

        m_RectPostScroll       = new Rect(GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(122), GlobalData.CalScreenWidth(685), GlobalData.CalScreenHeight(293));

        // Post detail popup area, starting off-screen like the other popups.
        m_RectFirstPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_TexItemCursor = VALRERENAtlasManager.Instance.getVALRERENSprite("selectcursor", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);

        m_TexMessageArea = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Textbox_03", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);

        m_RectInfoTitle = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(26), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));

        m_RectSender = new Rect(GlobalData.CalScreenWidth(410), GlobalData.CalScreenHeight(75), GlobalData.CalScreenWidth(129), GlobalData.CalScreenHeight(27));
        m_RectMoenyText = new Rect(GlobalData.CalScreenWidth(337), GlobalData.CalScreenHeight(385), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(27));
        m_RectMoney = new Rect(GlobalData.CalScreenWidth(410), GlobalData.CalScreenHeight(377), GlobalData.CalScreenWidth(129), GlobalData.CalScreenHeight(27));

        m_RectInfoItemName = new Rect(GlobalData.CalScreenWidth(335), GlobalData.CalScreenHeight(237), GlobalData.CalScreenWidth(196), GlobalData.CalScreenHeight(25));
        m_RectInfoItemClass = new Rect(GlobalData.CalScreenWidth(365), GlobalData.CalScreenHeight(222), GlobalData.CalScreenWidth(196), GlobalData.CalScreenHeight(25));
        m_RectInfoItemStat1 = new Rect(GlobalData.CalScreenWidth(335), GlobalData.CalScreenHeight(258), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(110));
        m_RectInfoItemStat2 = new Rect(GlobalData.CalScreenWidth(465), GlobalData.CalScreenHeight(258), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(110));

        // Item icons in the post detail popup, stacked 70 design units apart.
        m_RectItemIcon[0] = new Rect(GlobalData.CalScreenWidth(263), GlobalData.CalScreenHeight(236), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectItemIcon[1] = new Rect(GlobalData.CalScreenWidth(263), GlobalData.CalScreenHeight(306), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));

        m_RectItemEnhanceGrade[0] = new Rect(GlobalData.CalScreenWidth(263), GlobalData.CalScreenHeight(232 + 8), GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(64));
        m_RectItemEnhanceGrade[1] = new Rect(GlobalData.CalScreenWidth(263), GlobalData.CalScreenHeight(232 + 8), GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(64));

        // Message caption, body label and its background box in the post detail popup.
        m_RectMessageText = new Rect(GlobalData.CalScreenWidth(265), GlobalData.CalScreenHeight(86), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(52));
        m_RectMessage = new Rect(GlobalData.CalScreenWidth(265), GlobalData.CalScreenHeight(113), GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(100));
        m_RectMsgArea = new Rect(GlobalData.CalScreenWidth(258), GlobalData.CalScreenHeight(108), GlobalData.CalScreenWidth(279), GlobalData.CalScreenHeight(117));

        // Claim, decline and close buttons of the post detail popup; the sent-post view reuses the
        // second and third.
        m_RectFirstPopupBtn1 = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(407), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectFirstPopupBtn2 = new Rect(GlobalData.CalScreenWidth(362), GlobalData.CalScreenHeight(407), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectFirstPopupBtn3 = new Rect(GlobalData.CalScreenWidth(454), GlobalData.CalScreenHeight(407), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

        m_TexEmptySlot = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Empty_Item", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);

        m_RectSecondPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_RectSecondPopup = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(16), GlobalData.CalScreenWidth(324), GlobalData.CalScreenHeight(446));
        
        // Send-post button below the post list, drawn in both sub-tabs.
        m_RectSendPost = new Rect(GlobalData.CalScreenWidth(660), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(102), GlobalData.CalScreenHeight(43));

        // Friend picker layout; its scroll content rect is built from the friend count when the
        // send-post button is clicked.
        m_RectFriendPopupArea  = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_RectFriendPopupTitle = new Rect(GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(52), GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(25));
        m_RectFriendPopup      = new Rect(GlobalData.CalScreenWidth(230), GlobalData.CalScreenHeight(31), GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(405));
        m_RectFriendPopupInnerFrame = new Rect(GlobalData.CalScreenWidth(254), GlobalData.CalScreenHeight(80), GlobalData.CalScreenWidth(288), GlobalData.CalScreenHeight(312));
        m_RectFriendPopupScroll = new Rect(GlobalData.CalScreenWidth(258), GlobalData.CalScreenHeight(88), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(298));
        m_RectFriendOKBtn = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(395), GlobalData.CalScreenWidth(76), GlobalData.CalScreenHeight(33));
        m_RectFriendCancelBtn = new Rect(GlobalData.CalScreenWidth(460), GlobalData.CalScreenHeight(395), GlobalData.CalScreenWidth(76), GlobalData.CalScreenHeight(33));

        m_RectItemPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_RectItemPopup = new Rect(GlobalData.CalScreenWidth(143), GlobalData.CalScreenHeight(16), GlobalData.CalScreenWidth(324), GlobalData.CalScreenHeight(446));
        m_RectItemPopupTitle = new Rect(GlobalData.CalScreenWidth(157), GlobalData.CalScreenHeight(33), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectItemPopupName = new Rect(GlobalData.CalScreenWidth(242), GlobalData.CalScreenHeight(55), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(52));
        m_RectItemPopupInputName = new Rect(GlobalData.CalScreenWidth(315), GlobalData.CalScreenHeight(75), GlobalData.CalScreenWidth(129), GlobalData.CalScreenHeight(27));
        m_RectItemPopupMoneyText = new Rect(GlobalData.CalScreenWidth(242), GlobalData.CalScreenHeight(385), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(32));
        m_RectItemPopupInputMoney = new Rect(GlobalData.CalScreenWidth(315), GlobalData.CalScreenHeight(377), GlobalData.CalScreenWidth(129), GlobalData.CalScreenHeight(27));
        m_RectItemName = new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(237), GlobalData.CalScreenWidth(196), GlobalData.CalScreenHeight(25));
        m_RectItemStat1 = new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(258), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(110));
        m_RectItemStat2 = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(258), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(110));
        m_RectItemPopupFrame = new Rect(GlobalData.CalScreenWidth(482), GlobalData.CalScreenHeight(19), GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(296));
        m_RectItemPopupFrameTitle = new Rect(GlobalData.CalScreenWidth(493), GlobalData.CalScreenHeight(28), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectItemPopupScroll = new Rect(GlobalData.CalScreenWidth(502), GlobalData.CalScreenHeight(79), GlobalData.CalScreenWidth(202), GlobalData.CalScreenHeight(204));

        m_ItemPopupStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, null, null, null);

        // Slot boxes on the send-item form, one per allowed item.
        m_RectItemPopupSlot[0] = new Rect(GlobalData.CalScreenWidth(168), GlobalData.CalScreenHeight(236), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectItemPopupSlot[1] = new Rect(GlobalData.CalScreenWidth(168), GlobalData.CalScreenHeight(306), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
       
        m_RectItemPopupSendMsgTextField = new Rect(GlobalData.CalScreenWidth(163), GlobalData.CalScreenHeight(108), GlobalData.CalScreenWidth(279), GlobalData.CalScreenHeight(117));
        m_RectItemPopupMessageText = new Rect(GlobalData.CalScreenWidth(170), GlobalData.CalScreenHeight(86), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(52));

        m_RectOKBtn = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(407), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectCancelBtn = new Rect(GlobalData.CalScreenWidth(362), GlobalData.CalScreenHeight(407), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

        // Gold confirmation popup layout, starting off-screen like the other popups.
        m_RectCheckGoldPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_RectCheckGoldPopup = new Rect(GlobalData.CalScreenWidth(222), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));

        m_RectCheckGoldPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(113), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectCheckGoldPopupDes = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(93), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(250));
        m_RectCheckGoldPopupOkBtn = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectCheckGoldPopupNoBtn = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));


        // Shared by both post tabs; OnOnGUI swaps its normal and hover sprites before each of the
        // two buttons, which works because each button is drawn immediately.
        m_GUIStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "community_top_receive", "community_top_receive_effect", null);

        m_TopTabStyle1 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "notification_top_total", "notification_top_total_effect", null);
        m_TopTabStyle2 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "notification_top_notice", "notification_top_notice_effect", null);
        m_TopTabStyle3 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "notification_top_community", "notification_top_community_effect", null);
        m_TopTabStyle4 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "notification_top_battle", "notification_top_battle_effect", null);

	    m_ButtonStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "button_S", "button_S_effect", null);
	    // Semi-transparent row background, used as the row-wide click button and for filler rows.
	    m_AlphaStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "Frame_Bg_alpha_2", "Frame_Bg_alpha_2", null);
        // Long row button for the friend and inventory lists; its hover sprite also marks selected
        // rows.
        m_LongButtonStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message, "longbutton_ing", "longbutton_select", null);
    }

    /// <summary>
    /// Sets the loaded sprite fields to null. Styles and rects are left as they are, and the draw
    /// methods read these sprites, so initGUI has to run again before the next OnOnGUI.
    /// </summary>
    public void fianlizeGUI()
    {
        m_TexFrame = null;
        m_TexTopSelectTab1 = null;
        m_TexTopSelectTab2 = null;
        m_TexTopSelectTab3 = null;
        m_TexTopSelectTab4 = null;
        m_TexMessageText = null;
        m_TexNew = null;
        m_TexDivide = null;
        m_TexFriendIcon = null;
        m_TexPraiseIcon = null;
        m_TexGiftIcon = null;
        m_TexRevengeIcon = null;
        m_TexMailIcon = null;
        m_TexCloseLetter = null;
        m_TexOpenLetter = null;
        m_TexPopup = null;
        m_TexMailText = null;
        m_TexMailTopTab1 = null;
        m_TexMailTopTab2 = null;
        m_TexMailTopSelTab1 = null;
        m_TexMailTopSelTab2 = null;
        m_TexItem = null;
        m_TexItemCursor = null;
        m_TexMessageArea = null;
        m_TexEmptySlot = null;
    }

    /// <summary>
    /// Resets the read and send popup flags and hides the read popup off-screen through SetUI.
    /// </summary>
    public void OnStart()
    {
        SetUI();
    }

    /// <summary>
    /// Runs each frame before drawing: fetches the current mode's list from the character's
    /// managers, lets the count check refresh the scroll content size, and computes the window of
    /// rows to draw. Returns early with flags unchanged when a manager returns null.
    /// </summary>
    public void OnUpdate()
    {
        switch (m_eUIMode)
        {
            case eUIMessageMode.MESSAGE:
                // The full message list is fetched for every filter; only the count-check call
                // differs, each passing that filter's stored count by reference together with the
                // full list's size.
                m_pList = SingleTon.MyChar.m_MessageMgr.GetList();

                if (m_pList == null)
                    return;

                switch (m_eUIKindMode)
                {
                    case eUIMessageKindMode.TOTAL:
                        OnCheckChangeCount(ref m_nTotalMsgCount, m_RectMessageScroll, ref m_RectMessageScrollView, m_pList.Count);
                        break;
                    case eUIMessageKindMode.NOTICE:
                        OnCheckChangeCount(ref m_nNoticeMsgCount, m_RectMessageScroll, ref m_RectMessageScrollView, m_pList.Count);
                        break;
                    case eUIMessageKindMode.COMMUNITY:
                        OnCheckChangeCount(ref m_nCommunitylMsgCount, m_RectMessageScroll, ref m_RectMessageScrollView, m_pList.Count);
                        break;
                    case eUIMessageKindMode.BATTLE:
                        OnCheckChangeCount(ref m_nBattleMsgCount, m_RectMessageScroll, ref m_RectMessageScrollView, m_pList.Count);
                        break;
                    default:
                        break;
                }

                // Rows are 67 design units tall; the window starts two rows above the first
                // visible one and reaches ten past it. Example: a scroll offset of 5.5 rows gives
                // index 5, so rows 3 to 14 are drawn (end 15, exclusive). This branch leaves
                // m_nEndList unclamped; OnViewMessageList clamps it to the list it walks.
                m_nVisibleListCnt = (int)(m_MessageScrollPos.y / GlobalData.CalScreenHeight(67));
                m_nStartList = m_nVisibleListCnt - 2;
                if (m_nStartList < 0) m_nStartList = 0;
                m_nEndList = m_nVisibleListCnt + 10;

                // Tells the draw pass the message list is ready and hides the post list.
                m_flagMessage = true;
                m_flagPost = false;
                break;

            case eUIMessageMode.POST:
                switch (m_eUIPostMode)
                {
                    case eUIPostMode.RECEIVE:
                        m_pList = SingleTon.MyChar.m_RecvPostMgr.GetList();

                        if (m_pList == null)
                            return;
                        
                        // Same count check and row window as the message branch, but on the post
                        // scroll view, with the end clamped to the list size here.
                        OnCheckPostChangeCount(ref m_nRecvPostCount, m_RectPostScroll, ref m_RectPostScrollView, m_pList.Count);

                        m_nVisibleListCnt = (int)(m_PostScrollPos.y / GlobalData.CalScreenHeight(67));
                        m_nStartList = m_nVisibleListCnt - 2;
                        if (m_nStartList < 0) m_nStartList = 0;
                        m_nEndList = m_nVisibleListCnt + 10;
                        if (m_nEndList > m_pList.Count) m_nEndList = m_pList.Count;

                        break;

                    case eUIPostMode.SEND:
                        m_pList = SingleTon.MyChar.m_SendPostMgr.GetList();

                        if (m_pList == null)
                            return;

                        OnCheckPostChangeCount(ref m_nSendPostCount, m_RectPostScroll, ref m_RectPostScrollView, m_pList.Count);

                        m_nVisibleListCnt = (int)(m_PostScrollPos.y / GlobalData.CalScreenHeight(67));
                        m_nStartList = m_nVisibleListCnt - 2;
                        if (m_nStartList < 0) m_nStartList = 0;
                        m_nEndList = m_nVisibleListCnt + 10;
                        if (m_nEndList > m_pList.Count) m_nEndList = m_pList.Count;
                      
                        break;
                }

                m_flagMessage = false;
                m_flagPost = true;

                // Friend list window: 54-unit rows, start two rows before the visible one, end ten
                // after (nV2 = 1 keeps it linear). It is computed in every post-mode frame, even
                // with the friend picker closed.
                SetShowList(ref m_nStartList2, ref m_nEndList2, m_PosFriendPopupScroll, 2, 1, 10, 54, true);

                if (m_flagSendItemPopup)
                {
                    // Inventory window of the send-item popup: 45-unit rows, matching the spacing
                    // OnSetInventoryItem lays out.
                    SetShowList(ref m_nStartList3, ref m_nEndList3, m_ItemPopupScrollPos, 2, 1, 10, 45, true);
                }


                break;
        }
    }

    /// <summary>
    /// Handles drag input first, then advances every popup slide and resets finished ones.
    /// </summary>
    public void OnFixedUpdate()
    {
        OnDragScroll();
        OnAnimationPopup();
    }
    /// <summary>
    /// Draws the frame, the mode buttons and the active mode's content, then the popups on top;
    /// later GUI calls draw over earlier ones, so this order keeps popups above the lists.
    /// </summary>
    public void OnOnGUI()
    {
        // Applied first so that while a popup has cleared the global flag, the background buttons
        // are drawn disabled; each popup method sets GUI.enabled back to true for its own
        // controls.
        GUI.enabled = GlobalData.g_flagGUIEnabled;

        FCGUIExtendStatic.DrawTexture(m_RectFrame, m_TexFrame);

        FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(85), GlobalData.CalScreenHeight(120), GlobalData.CalScreenWidth(680), GlobalData.CalScreenHeight(300)), m_TexBlackFrame);

        // Switching mode only changes m_eUIMode; the next OnUpdate loads the new list and sets the
        // mode flags.
        if (FCGUIExtendStatic.Button(m_RectMessage_btn_LeftTap0, m_Message_btn_LeftTapStyle0, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.Notice_0));
            m_eUIMode = eUIMessageMode.MESSAGE;
        }

        if (FCGUIExtendStatic.Button(m_RectMessage_btn_LeftTap1, m_Message_btn_LeftTapStyle1, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UICommunity_46));
            m_eUIMode = eUIMessageMode.POST;
        }


        switch (m_eUIMode)
        {
            case eUIMessageMode.MESSAGE:
                FCGUIExtendStatic.DrawTexture(m_RectFrameText, m_TexMessageText);

                // Redraws the active side button with its hover sprite to show it as selected.
                FCGUIExtendStatic.DrawTexture(m_RectMessage_btn_LeftTap0, m_Message_btn_LeftTapStyle0.hover);

                OnViewTopTab();
                OnViewMessageList();

                if (m_flagShowMessagePopup == true)
                    OnViewShowMessagePopup();

                if (m_flagSendMessagePopup == true)
                {
                    if (m_pCurMessage == null)
                        OnViewNewSendMessagePopup();
                    else
                        OnViewSendMessagePopup();
                }
                break;
            case eUIMessageMode.POST:
                FCGUIExtendStatic.DrawTexture(m_RectFrameText, m_TexMailText);

                FCGUIExtendStatic.DrawTexture(m_RectMessage_btn_LeftTap1, m_Message_btn_LeftTapStyle1.hover);

                // Loads the receive tab sprites into the shared style before drawing its button.
                m_GUIStyle.normal = m_TexMailTopTab1;
                m_GUIStyle.hover = m_TexMailTopSelTab1;

                if (FCGUIExtendStatic.Button(m_RectTopTab3, m_GUIStyle, null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMessage_14));
                    m_pList = SingleTon.MyChar.m_RecvPostMgr.GetList();
                    // Sets the stored count to -1, which no list size can equal, right after
                    // switching m_pList to the received list.
                    m_nRecvPostCount = -1;

                    m_eUIPostMode = eUIPostMode.RECEIVE;
                }

                m_GUIStyle.normal = m_TexMailTopTab2;
                m_GUIStyle.hover = m_TexMailTopSelTab2;

                if (FCGUIExtendStatic.Button(m_RectTopTab4, m_GUIStyle, null))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMessage_16));
                    m_pList = SingleTon.MyChar.m_SendPostMgr.GetList();
                    m_nSendPostCount = -1;

                    m_eUIPostMode = eUIPostMode.SEND;
                }

                // Overlays the selected tab's highlight sprite on its button.
                switch (m_eUIPostMode)
                {
                    case eUIPostMode.RECEIVE:
                        FCGUIExtendStatic.DrawTexture(m_RectTopTab3, m_TexMailTopSelTab1);
                        break;

                    case eUIPostMode.SEND:
                        FCGUIExtendStatic.DrawTexture(m_RectTopTab4, m_TexMailTopSelTab2);
                        break;
                }

                OnViewPost();
                // New badge on the receive tab follows the received-post manager's flag; the same
                // flag lights the side-button badge below in either mode.
                if (SingleTon.MyChar.m_RecvPostMgr.m_flagNew)
                {
                    FCGUIExtendStatic.DrawTexture(m_RectRecvPostNew, m_TexNew);
                }

                // Post popups are drawn in this order, so the item popup covers the friend picker
                // and both cover the detail popup.
                if (m_flagFirstPopup)
                    OnViewPostFirstPopup();
                
                if (m_flagFriendPopup)
                    OnViewFriendPopup();

                if (m_flagSendItemPopup)
                    OnViewItemPopup();

                break;
        }

        if (SingleTon.MyChar.m_RecvPostMgr.m_flagNew)
        {
            FCGUIExtendStatic.DrawTexture(m_RectNew2, m_TexNew);
        }


        // The gold confirmation is drawn last, outside the mode switch, so it covers every other
        // popup.
        if (m_flagCheckGoldPopup)
        {
            OnViewCheckGoldPopup();
        }
    }
    

    /// <summary>
    /// Draws the four filter tabs; a click switches the filter and sets that filter's stored count
    /// to -1, and the selected tab gets its highlight sprite drawn over its button afterwards.
    /// </summary>
    private void OnViewTopTab()
    {


        if (FCGUIExtendStatic.Button(m_RectTopTab1, m_TopTabStyle1, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMessage_21));
            m_eUIKindMode = eUIMessageKindMode.TOTAL;
            m_nTotalMsgCount = -1;
        }

        if (FCGUIExtendStatic.Button(m_RectTopTab2, m_TopTabStyle2, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMessage_22));
            m_eUIKindMode = eUIMessageKindMode.NOTICE;
            m_nNoticeMsgCount = -1;
        }
        if (FCGUIExtendStatic.Button(m_RectTopTab3, m_TopTabStyle3, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMessage_23));
            m_eUIKindMode = eUIMessageKindMode.COMMUNITY;
            m_nCommunitylMsgCount = -1;
        }
        if (FCGUIExtendStatic.Button(m_RectTopTab4, m_TopTabStyle4, null))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1005);
            UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIMessage_24));
            m_eUIKindMode = eUIMessageKindMode.BATTLE;
            m_nBattleMsgCount = -1;
        }

        switch (m_eUIKindMode)
        {
            case eUIMessageKindMode.TOTAL:
                FCGUIExtendStatic.DrawTexture(m_RectTopTab1, m_TexTopSelectTab1);
                break;
            case eUIMessageKindMode.NOTICE:
                FCGUIExtendStatic.DrawTexture(m_RectTopTab2, m_TexTopSelectTab2);
                break;
            case eUIMessageKindMode.COMMUNITY:
                FCGUIExtendStatic.DrawTexture(m_RectTopTab3, m_TexTopSelectTab3);
                break;
            case eUIMessageKindMode.BATTLE:
                FCGUIExtendStatic.DrawTexture(m_RectTopTab4, m_TexTopSelectTab4);
                break;
        }
    }
    /// <summary>
    /// Draws the selected filter's rows inside the scroll view, or the empty label when that
    /// filter's count is zero or less. Only rows from m_nStartList up to m_nEndList are drawn; each
    /// row sits at its own precomputed rect, so rows outside the window take no GUI calls. Rows are
    /// styled by OnSetGUIStyle and drawn by OnViewList, with filler rows from OnViewEmptyList.
    /// </summary>
    private void OnViewMessageList()
    {
        if (m_flagMessage == false)
            return;

        switch (m_eUIKindMode)
        {
            case eUIMessageKindMode.TOTAL:
                if (m_nTotalMsgCount <= 0)
                {
                    GUI.Label(m_RectEmptyMsg, StringData.GetStringData(StringData.UIMessage_0), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                }
                else
                {
                    m_MessageScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectMessageScroll, m_MessageScrollPos, m_RectMessageScrollView);
               
                    // Clamps to the list actually walked, since m_nEndList can run up to ten rows
                    // past the visible index.
                    if (m_nEndList > m_pList.Count) m_nEndList = m_pList.Count;
                    for (int i = m_nStartList; i < m_nEndList; i++)
                    {
                        Message pMessage = (Message)m_pList[i];

                        OnSetGUIStyle(pMessage);

                        if (m_nTotalMsgCount > 0)
                        {
                            OnViewList(pMessage);
                            OnViewEmptyList(m_nTotalMsgCount);
                        }
                    }

                    FCGUIExtendStatic.EndScrollView();
                }
                break;

            case eUIMessageKindMode.NOTICE:
                if (m_nNoticeMsgCount <= 0)
                {
                    GUI.Label(m_RectEmptyMsg, StringData.GetStringData(StringData.UIMessage_0), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                }
                else
                {
                    m_MessageScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectMessageScroll, m_MessageScrollPos, m_RectMessageScrollView);

                    // Each filtered branch clamps against its own list, because its size can
                    // differ from the full message list's.
                    if (m_nEndList > m_pNoticeList.Count) m_nEndList = m_pNoticeList.Count;
                    for (int i = m_nStartList; i < m_nEndList; i++)
                    {
                        Message pMessage = (Message)m_pNoticeList[i];

                        OnSetGUIStyle(pMessage);

                        if (m_nTotalMsgCount > 0)
                        {
                            OnViewList(pMessage);
                            OnViewEmptyList(m_nNoticeMsgCount);
                        }
                    }

                    FCGUIExtendStatic.EndScrollView();
                }
                break;

            case eUIMessageKindMode.COMMUNITY:
                if (m_nCommunitylMsgCount <= 0)
                {
                    GUI.Label(m_RectEmptyMsg, StringData.GetStringData(StringData.UIMessage_0), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                }
                else
                {
                    m_MessageScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectMessageScroll, m_MessageScrollPos, m_RectMessageScrollView);

                    if (m_nEndList > m_pCommunityList.Count) m_nEndList = m_pCommunityList.Count;
                    for (int i = m_nStartList; i < m_nEndList; i++)
                    {
                        Message pMessage = (Message)m_pCommunityList[i];

                        OnSetGUIStyle(pMessage);

                        if (m_nTotalMsgCount > 0)
                        {
                            OnViewList(pMessage);
                            OnViewEmptyList(m_nCommunitylMsgCount);
                        }
                    }

                    FCGUIExtendStatic.EndScrollView();
                }
                break;

            case eUIMessageKindMode.BATTLE:
                if (m_nBattleMsgCount <= 0)
                {
                    GUI.Label(m_RectEmptyMsg, StringData.GetStringData(StringData.UIMessage_0), GlobalData.GetGUIStyle(eGUIStyle.Text1));
                }
                else
                {
                    m_MessageScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectMessageScroll, m_MessageScrollPos, m_RectMessageScrollView);

                    if (m_nEndList > m_pBattleList.Count) m_nEndList = m_pBattleList.Count;
                    for (int i = m_nStartList; i < m_nEndList; i++)
                    {
                        Message pMessage = (Message)m_pBattleList[i];

                        OnSetGUIStyle(pMessage);

                        if (m_nTotalMsgCount > 0)
                        {
                            OnViewList(pMessage);
                            OnViewEmptyList(m_nBattleMsgCount);
                        }
                    }

                    FCGUIExtendStatic.EndScrollView();
                }
                break;
                
        }
    }
    /// <summary>
    /// Pads short lists to seven rows with blank row backgrounds, starting just after the last
    /// message at 67 design units per row with 56-unit boxes. Example: 3 messages draw 4 fillers at
    /// y = 201, 268, 335 and 402; seven or more messages draw none.
    /// </summary>
    private void OnViewEmptyList(int m_nMsgCount)
    {
        float fValue = m_nMsgCount * 67;
        Rect RectEmpty = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fValue), GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(56));
       
        if (m_nMsgCount < 7)
        {
            for (int i = 0; i < 7 - m_nMsgCount; i++)
            {
                FCGUIExtendStatic.DrawTexture(RectEmpty, m_AlphaStyle.normal);
                fValue = fValue + 67;
                RectEmpty = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fValue), GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(56));

            }   
        }
          
    }
    /// <summary>
    /// Draws one message row: background, a click area over the row, a delete button, date, sender,
    /// body, a type icon and a status icon. A click opens the read popup for any status except 9
    /// and, for an unread message (status 0), sends status 1 for it through OnSendUpdateMessage.
    /// </summary>
    private void OnViewList(Message pMessage)
	{
        FCGUIExtendStatic.DrawTexture(pMessage.m_RectMessageList, m_AlphaStyle.normal);

        Rect RectBtn = pMessage.m_RectMessageList;
        // Narrows the clickable row area to 610 design units wide; the delete button has its own
        // rect, m_RectDelBtn.
        RectBtn.width = GlobalData.CalScreenWidth(610);

        if (FCGUIExtendStatic.Button(RectBtn, m_AlphaStyle, null))
		{
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

			if ( pMessage.m_bStatus != 9 )
			{
				m_pCurMessage = pMessage;
				m_flagShowMessagePopup = true;
				m_szPopupTitle = StringData.GetStringData(StringData.UIMessage_1);
				float fValue = 0;
				fValue = pMessage.m_szMessage.Length;
				// Sizes the popup body's scroll content by message length: 25 units of height per
				// 21 characters. Example: an 84-character message gives 25 * 84 / 21 = 100 units.
				m_RectPopupMessage = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(25 * fValue / 21));

                if(m_pCurMessage.m_bStatus == 0)
				    SingleTon.MyChar.OnSendUpdateMessage ( m_pCurMessage.m_dwID , 1 );
			}
		}

		// Delete sends status 9 for the message; the same code hides the open click for that row.
		if ( FCGUIExtendStatic.Button ( pMessage.m_RectDelBtn , m_ButtonStyle , StringData.GetStringData(StringData.Message_59) ) )
		{
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
			SingleTon.MyChar.OnSendUpdateMessage ( pMessage.m_dwID , 9 ); 
		}

		GUI.Label(pMessage.m_RectSendTime, pMessage.m_szDateYMD, m_GUIStyle1);
		FCGUIExtendStatic.DrawTexture(pMessage.m_RectDiv1, m_TexDivide);
		GUI.Label(pMessage.m_RectSenderName, pMessage.m_szSenderName, m_GUIStyle1);
		FCGUIExtendStatic.DrawTexture(pMessage.m_RectDiv2, m_TexDivide);
		GUI.Label(pMessage.m_RectMessage, pMessage.m_szMessage, m_GUIStyle2);

		// Type 체크 
		switch (pMessage.m_bType)
		{
			// Type icons: 3, 4, 10 and 11 each have their own sprite, 5 through 9 share the friend
			// icon, and any other type draws no icon.
			case 3:		// 배틀
				FCGUIExtendStatic.DrawTexture(pMessage.m_RectTypeIcon, m_TexRevengeIcon);
				break; 
			case 4:		// 칭찬 
				FCGUIExtendStatic.DrawTexture(pMessage.m_RectTypeIcon, m_TexPraiseIcon);
				break;
			case 5:		// 친구 신청 
			case 6:		// absent result (failure)
			case 7:		// absent result (succeed)
			case 8:		// 친구 요청 왔음을 무시 
            case 9:     // 친구 답장(12/5)
				FCGUIExtendStatic.DrawTexture(pMessage.m_RectTypeIcon, m_TexFriendIcon);
				break; 
			case 10:		// 선물 하기 
				FCGUIExtendStatic.DrawTexture(pMessage.m_RectTypeIcon, m_TexGiftIcon);
				break;
			case 11:		// 일반 우편 
				FCGUIExtendStatic.DrawTexture(pMessage.m_RectTypeIcon, m_TexMailIcon);
				break;

		}

		// Status icon: status 0 adds the new badge with a closed letter; 1, 2, 8 and 9 show an
		// open letter; any other status draws none.
		switch ( pMessage.m_bStatus )
		{
			case 0:		// 열지 않은 메시지 
				FCGUIExtendStatic.DrawTexture ( pMessage.m_RectNew , m_TexNew);
				FCGUIExtendStatic.DrawTexture ( pMessage.m_RectCloseLetterIcon , m_TexCloseLetter);
				break;
			case 1: // 열었지만 확인 누른 메시지 
			case 2: // 열었지만 확인 누르지 않은 메시지 
			case 8: // 친구 너무 많아서 못받음 
				FCGUIExtendStatic.DrawTexture ( pMessage.m_RectOpenLetterIcon , m_TexOpenLetter);
				break;
			case 9: // 알리미 닫기 메시지 
                FCGUIExtendStatic.DrawTexture(pMessage.m_RectOpenLetterIcon, m_TexOpenLetter);
				break; 
			default: break;
		}
	}
	/// <summary>
	/// Compose popup for a new message, drawn when the send flag is set and no message is selected.
	/// It collects the receiver name and body, checks both lengths on send, and shows an error
	/// popup instead of sending when either is too long.
	/// </summary>
	private void OnViewNewSendMessagePopup()
	{
        FCGUIExtendStatic.BeginGroup(m_RectPopupArea);
        FCGUIExtendStatic.DrawTexture(m_RectPopup, m_TexPopup);

        Rect RectTitle = new Rect(GlobalData.CalScreenWidth(275), GlobalData.CalScreenHeight(115), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        GUI.Label(RectTitle, m_szPopupTitle, GlobalData.GetGUIStyle(eGUIStyle.Text40));
        GUI.Label(m_RectPopupRcvName, StringData.GetStringData(StringData.UIMessage_2), GlobalData.GetGUIStyle(eGUIStyle.Text20));

        // PC builds use the default field styles, other platforms the TextField2 style.
        if (GlobalData.g_SystemInfo.IsPcFlatform())
        {
            // The 15 passed here caps the typed receiver name; the send button checks the same
            // limit again.
            m_szRcvName = GUI.TextField(m_RectPopupRcvNameTextField, m_szRcvName, 15);
            m_szSendMessage = GUI.TextArea(m_RectPopupSendMsgTextField, m_szSendMessage);
        }
        else
        {
            m_szRcvName = GUI.TextField(m_RectPopupRcvNameTextField, m_szRcvName, 15, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
            m_szSendMessage = GUI.TextArea(m_RectPopupSendMsgTextField, m_szSendMessage, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
        }
            
        if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_59)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            // Each early return calls EndGroup first so the group opened at the top of the method
            // is closed.
            if (m_szRcvName.Length > 15)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_54));
                FCGUIExtendStatic.EndGroup();
                return;
            }
            // Bodies longer than 100 characters are refused with an error popup and nothing is
            // sent.
            if (m_szSendMessage.Length > 100)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_56));
                FCGUIExtendStatic.EndGroup();
                return;
            }

            // Sets status 2 in m_nPopupStatus before sending.
            m_nPopupStatus = 2;

            // If the typed name equals the selected message's sender, that sender's ID goes with
            // the message; otherwise ID 0 is sent with the name alone.
            if (m_pCurMessage != null && m_pCurMessage.m_szSenderName == m_szRcvName)
            {
                SingleTon.MyChar.OnSendNewMessage(m_pCurMessage.m_dwSenderID, m_szRcvName, 1, 0, m_szSendMessage);
            }
            else
            {
                SingleTon.MyChar.OnSendNewMessage(0, m_szRcvName, 1, 0, m_szSendMessage);
            }
        }
        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_nPopupStatus = 2;
	    }

        FCGUIExtendStatic.EndGroup();
	}
	/// <summary>
	/// Read popup for m_pCurMessage: sender, date and the scrollable body, then buttons chosen by
	/// m_bType. Nearly every button sets m_nPopupStatus to 2, which OnAnimationPopup turns into the
	/// slide-out; some also send a reply for the message or open another popup.
	/// </summary>
	private void OnViewShowMessagePopup()
	{
        // Forces GUI on because OnOnGUI disabled it while this popup is open.
        GUI.enabled = true;

        FCGUIExtendStatic.BeginGroup(m_RectPopupArea);

        FCGUIExtendStatic.DrawTexture(m_RectPopup, m_TexPopup);
        FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(155), GlobalData.CalScreenWidth(321), GlobalData.CalScreenHeight(160)), m_TexBlackFrame);

        Rect RectTitle = new Rect(GlobalData.CalScreenWidth(290), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        GUI.Label(RectTitle, m_szPopupTitle, GlobalData.GetGUIStyle(eGUIStyle.Text40));
        GUI.Label(m_RectPopupSenderName, StringData.GetStringData(StringData.UIMessage_3, m_pCurMessage.m_szSenderName.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        GUI.Label(m_RectPopupSendTime, StringData.GetStringData(StringData.UIMessage_4, m_pCurMessage.m_szDateYMDHM.ToString() ), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        
        // The content rect was sized in OnViewList from the message length.
        m_PopupMessageScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectPopupMessageScroll , m_PopupMessageScrollPos , m_RectPopupMessage );

        GUI.Label(m_RectPopupMessage, m_pCurMessage.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.Text20));

        FCGUIExtendStatic.EndScrollView();

        // Falls back to type 1 when no message is set.
        byte bType = 1;
		
		if ( m_pCurMessage != null ) bType = m_pCurMessage.m_bType;

		switch ( bType )
		{
			case 0:		// 공지 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 1:		// 문의 
		        // Reply: copies the sender's name, clears the body and raises the send popup while
		        // this one slides out; the two popups then animate on their own status values.
		        if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_5)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_szRcvName = m_pCurMessage.m_szSenderName;
					m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_47);
                    m_szSendMessage = string.Empty;
					m_nPopupStatus = 2;
					m_flagSendMessagePopup = true;
				}
				if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 2:		// 답변 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 3:		// 도전장 
				if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				// The accept button appears only while the status is below 2.
				if ( m_pCurMessage.m_bStatus < 2 )
				{
                	if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_6)))
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						m_nPopupStatus = 2;
						
                        // The mission is looked up by the message's reference ID and becomes the
                        // character's current mission even when the lookup returns null; the
                        // update request and battle target are set only when it was found.
                        Mission pMission = SingleTon.m_Brother.m_MissionMgr.GetMission(m_pCurMessage.m_dwRefID);

						// 자신이 현재 받는 미션으로 시작됨 
						SingleTon.MyChar.m_pCurrentMission = pMission;

						if ( pMission != null )
						{
							// Target type 1 sends update code 4 and any other type sends 3; types
							// 1 and 2 also set the battle target to the mission's object, others
							// clear it.
							if ( pMission.m_bTargetType == 1 ) 
								SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ ( pMission.m_dwID , 4 );  // 찬스 
							else
								SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ ( pMission.m_dwID , 3 );  // 브로열 

							if ( pMission.m_bTargetType == 1 || pMission.m_bTargetType == 2 )
							{
								SingleTon.MyChar.m_pBattleBrother = pMission.m_pBrotherObject;
							}
							else SingleTon.MyChar.m_pBattleBrother = null;
						}
					}
				}
	
				break;

			case 4:		// 칭찬 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 5: // 친구신청 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
					// Closing a type 5 message also sends status 9 for it, the same code the
					// list's delete button sends.
					SingleTon.MyChar.OnSendUpdateMessage ( m_pCurMessage.m_dwID , 9 );
				}
				break;
			case 6: // 친구 가능 
				// Accept and decline appear only below status 2 and send the message ID with code
				// 2 or 9; otherwise a single close button is shown.
				if ( m_pCurMessage.m_bStatus < 2 ) 
				{
					if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_7)))
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						m_nPopupStatus = 2;
						SingleTon.MyChar.SendCS_RL_REPLYFRIEND_REQ ( m_pCurMessage.m_dwID , 2 );
					}
					if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.Gift_1)))
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						m_nPopupStatus = 2;
						SingleTon.MyChar.SendCS_RL_REPLYFRIEND_REQ ( m_pCurMessage.m_dwID , 9 );
					}
				}
	else		if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 7: // 친구 불가 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 8: // 친구 너무 많아서 못받음 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
            case 9: // 마이 이벤트 INFO (12/5)
                if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    m_nPopupStatus = 2;
                }
                break;
			case 10:		// 선물 수락 
				// Below status 2 the two buttons send the reference ID with code 2 or 9; accepting
				// also clears a new mark on the brother display.
				if ( m_pCurMessage.m_bStatus < 2 ) 
				{
					if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_8)))
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						m_nPopupStatus = 2;
						SingleTon.MyChar.OnSendUpdateGift ( m_pCurMessage.m_dwRefID , 2 );
                        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnCheckNew(false);
					}
					if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.Gift_1)))
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						m_nPopupStatus = 2;
						SingleTon.MyChar.OnSendUpdateGift ( m_pCurMessage.m_dwRefID , 9 );
					}
				}
				else		if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
                // When the message has an item texture, the icon is drawn and the info panel is
                // updated in the same pass: pointer test first, then animation, so the panel's
                // size reflects this frame's pointer.
                if (m_pCurMessage.m_TexItem != null)
                {
                    FCGUIExtendStatic.DrawTexture(m_RectItem, m_pCurMessage.m_TexItem);
                    MoveItemInfoPopup();
                    OnAnimationItemInfoPopup();
                    if (m_flagItemInfoPopup)
                        OnViewItemInfoPopup();
                }
				break;
			case 11:		// 우편 보냄 
                if (m_pCurMessage.m_TexItem != null)
                {
                    FCGUIExtendStatic.DrawTexture(m_RectItem, m_pCurMessage.m_TexItem);
                    MoveItemInfoPopup();
                    OnAnimationItemInfoPopup();
                    if (m_flagItemInfoPopup)
                        OnViewItemInfoPopup();
                }

				// Status 1: claim sets m_flagGoPost so the screen switches to the received-post
				// list once this popup finishes closing, and the second button sends post update
				// code 9 for the reference ID. Any other status offers reply and close.
				if ( m_pCurMessage.m_bStatus == 1 )		// 받지 않은 우편이라면 
				{
					if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_8))) // 보상 버튼 
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						m_nPopupStatus = 2;
						m_flagGoPost = true;
					}
					if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.Gift_1))) // 보상 안받고 삭제 버튼
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						m_nPopupStatus = 2;
						SingleTon.MyChar.OnSendUpdatePost ( m_pCurMessage.m_dwRefID , 0, 9 );
					}
				}
				else
				{
					if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_5))) // 답장인 경우
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						m_szRcvName = m_pCurMessage.m_szSenderName;
						m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_47);
						m_nPopupStatus = 2;
                        m_szSendMessage = string.Empty;
						m_flagSendMessagePopup = true;
					}
					if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						m_nPopupStatus = 2;
					}
				}
				break;
			case 12:		// 레이드 번역 실패 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 13:		// 레이드 이긴경우 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 14:		// 레이드 보스 죽인 경우 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 15:		// 길드 시작됨 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 16:		// 공성 시작됨 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 17:		// 공성 마감 임박 
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 18: // 길드 전직 신청 메세지
				// Below status 2 the buttons send the message ID with code 2 or 9; otherwise only
				// close is offered.
				if ( m_pCurMessage.m_bStatus < 2 ) 
				{
					if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_7)))
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						SingleTon.MyChar.SendCS_IF_REPLYMAKEUP_REQ( m_pCurMessage.m_dwID , 2 );
						m_nPopupStatus = 2;
					}
					if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.Gift_1)))
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
						SingleTon.MyChar.SendCS_IF_REPLYMAKEUP_REQ( m_pCurMessage.m_dwID , 9 );
						m_nPopupStatus = 2;
					}	
				}
	else		if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 19: // 길드 쫓겨남
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 20: // 대장간 조각 주웠음
		        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		        {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
			case 31:		// 길드에 신청했는데 받아줌 
				// Accept sends both the message ID and its reference ID; the second button only
				// closes.
				if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_7)))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					SingleTon.MyChar.SendCS_RL_ACCEPTOKGUILD_REQ ( m_pCurMessage.m_dwID , m_pCurMessage.m_dwRefID );
 					m_nPopupStatus = 2;
				}
				if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
            // Three-button layout: the reference ID goes out with 1 or 3, or the third button just
            // closes.
            case 40:
                if (FCGUIExtendStatic.Button(m_3BT_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_7)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    SingleTon.MyChar.SendCS_RL_GUILDBATTLEACCEPT_REQ(m_pCurMessage.m_dwRefID, 1); 
                    m_nPopupStatus = 2;
                }
                if (FCGUIExtendStatic.Button(m_3BT_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.Gift_1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    SingleTon.MyChar.SendCS_RL_GUILDBATTLEACCEPT_REQ(m_pCurMessage.m_dwRefID, 3); 
                    m_nPopupStatus = 2;
                }
                if (FCGUIExtendStatic.Button(m_3BT_RectBtn3, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    m_nPopupStatus = 2;
                }
                break;
            
			// Any type not listed gets a single close button.
			default:
				if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
					m_nPopupStatus = 2;
				}
				break;
		}

		
        FCGUIExtendStatic.EndGroup();
	}
	/// <summary>
	/// Reply popup, drawn when the send flag is set and a message is selected; validation matches
	/// the new-message popup. With a message selected, the reply goes to its sender's ID and name
	/// with the message ID as the fourth argument, so the typed name is not used in that case.
	/// </summary>
	private void OnViewSendMessagePopup()
	{
        GUI.enabled = true;

        FCGUIExtendStatic.BeginGroup(m_RectSendMsgPopupArea);
        FCGUIExtendStatic.DrawTexture(m_RectPopup, m_TexPopup);
        FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(155), GlobalData.CalScreenWidth(321), GlobalData.CalScreenHeight(160)), m_TexBlackFrame);

        Rect RectTitle = new Rect(GlobalData.CalScreenWidth(195), GlobalData.CalScreenHeight(120), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        GUI.Label(RectTitle, m_szPopupTitle, GlobalData.GetGUIStyle(eGUIStyle.Text40));

        Rect RectReceiver = new Rect(GlobalData.CalScreenWidth(256), GlobalData.CalScreenHeight(165), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(30));
        GUI.Label(RectReceiver, StringData.GetStringData(StringData.UICommunity_4), GlobalData.GetGUIStyle(eGUIStyle.Text30));

        if (GlobalData.g_SystemInfo.IsPcFlatform())
        {
            m_szRcvName = GUI.TextField(m_RectPopupRcvNameTextField, m_szRcvName, 15);
            m_szSendMessage = GUI.TextArea(m_RectPopupSendMsgTextField, m_szSendMessage);
        }
        else
        {
            m_szRcvName = GUI.TextField(m_RectPopupRcvNameTextField, m_szRcvName, 15, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
            m_szSendMessage = GUI.TextArea(m_RectPopupSendMsgTextField, m_szSendMessage, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
        }
        if (FCGUIExtendStatic.Button(m_RectBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_59)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            if (m_szRcvName.Length > 15)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_54));
                FCGUIExtendStatic.EndGroup();
                return;
            }
            if (m_szSendMessage.Length > 100)
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_56));
                FCGUIExtendStatic.EndGroup();
                return;
            }

            m_nPopupStatus = 2;

            // Without a selected message this falls back to the typed name with sender ID 0 and
            // reference 0, like the new-message popup.
            if (m_pCurMessage != null)
            {
                SingleTon.MyChar.OnSendNewMessage(m_pCurMessage.m_dwSenderID, m_pCurMessage.m_szSenderName, 1, m_pCurMessage.m_dwID, m_szSendMessage);
            }
            else
            {
                SingleTon.MyChar.OnSendNewMessage(0, m_szRcvName, 1, 0, m_szSendMessage);
            }
            // m_nPopupStatus3 drives this popup's slide-out; m_nPopupStatus set above belongs to
            // the read popup.
            m_nPopupStatus3 = 2;
        }
        if (FCGUIExtendStatic.Button(m_RectBtn2, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_nPopupStatus3 = 2;
        }

        FCGUIExtendStatic.EndGroup();
	}

	//////////////////////////////////////////////////
	// 우편 관련 
	/////////////////////////////////////////////////
	private void OnViewPost()
	{
		// Draws the received or sent post list in the scroll view, then a button that opens the
		// friend picker for a new post; returns early until OnUpdate has prepared the post list.
		if ( m_flagPost == false || m_pList == null )
			return;

		switch ( m_eUIPostMode )
		{
			case eUIPostMode.RECEIVE:
				m_PostScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectPostScroll, m_PostScrollPos, m_RectPostScrollView);

                // Only a count of exactly zero shows the empty label; lists shorter than seven are
                // padded by OnViewPostEmptyList.
                if (m_nRecvPostCount == 0)
				{
                    GUI.Label(m_RectEmptyMessage, StringData.GetStringData(StringData.UIMessage_10), GlobalData.GetGUIStyle(eGUIStyle.Text1));
				}
				else
				{
                    OnViewPostEmptyList(m_pList);

                    if (m_nEndList > m_pList.Count) m_nEndList = m_pList.Count;
                    for (int i = m_nStartList; i < m_nEndList; i++)
                    {
                        Post pPost = (Post)m_pList[i];
                        // A row click selects the post, clears any previously chosen item and
                        // opens the detail popup.
                        if (FCGUIExtendStatic.Button(pPost.m_RectList, m_AlphaStyle, null))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            m_pCurRecvPost = pPost;
                            m_pCurItem = null;
                            m_flagFirstPopup = true;
                        }

                        GUI.Label(pPost.m_RectTime, pPost.m_szDate, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pPost.m_RectDiv1, m_TexDivide);
                        GUI.Label(pPost.m_RectName, pPost.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pPost.m_RectDiv2, m_TexDivide);

                        // A received post shows the gift icon when its first item slot is filled,
                        // and its text then moves to m_RectMessage1.
                        if (pPost.m_pItem[0] != null)
                        {
                            FCGUIExtendStatic.DrawTexture(pPost.m_RectItemIcon, m_TexItem);
                            GUI.Label(pPost.m_RectMessage1, pPost.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.Text30));
                        }
                        else
                        {
                            GUI.Label(pPost.m_RectMessage2, pPost.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.Text30));
                        }
                    }
				}

                FCGUIExtendStatic.EndScrollView();

                // Before opening the picker, each friend's request-row rects are laid out at
                // 54-unit steps and the scroll content height is set to 54 per friend. Example: 4
                // friends get rows at 0, 54, 108 and 162 and a height of 216.
                if (FCGUIExtendStatic.Button(m_RectSendPost, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_70)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    ArrayList pList = SingleTon.MyChar.m_FriendMgr.GetList();

                    float fValue = 0f;

                    for (int i = 0; i < pList.Count; i++)
                    {
                        Friend pFriend = (Friend)pList[i];
                        pFriend.SetRequestUIData(fValue);
                        fValue += 54f;
                    }

                    m_RectFriendPopupScrollView = new Rect(0, GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(287), GlobalData.CalScreenHeight(fValue));
                    
                    m_flagFriendPopup = true;
                }
				break;

			case eUIPostMode.SEND:
				m_PostScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectPostScroll, m_PostScrollPos, m_RectPostScrollView);

                if (m_nSendPostCount == 0)
				{
                    GUI.Label(m_RectEmptyMessage, StringData.GetStringData(StringData.UIMessage_11), GlobalData.GetGUIStyle(eGUIStyle.Text1)) ;
				}
				else
				{
                    OnViewPostEmptyList(m_pList);

                    if (m_nEndList > m_pList.Count) m_nEndList = m_pList.Count;
                    for (int i = m_nStartList; i < m_nEndList; i++)
                    {
                        Post pPost = (Post)m_pList[i];

                        if (FCGUIExtendStatic.Button(pPost.m_RectList, m_AlphaStyle, null))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            m_pCurSendPost = pPost;
                            m_pCurItem = null;
                            m_flagFirstPopup = true;
                        }

                        GUI.Label(pPost.m_RectTime, pPost.m_szDate, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pPost.m_RectDiv1, m_TexDivide);
                        GUI.Label(pPost.m_RectName, pPost.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text1));
                        FCGUIExtendStatic.DrawTexture(pPost.m_RectDiv2, m_TexDivide);

                        // Sent posts test the item array's length instead of its first entry.
                        if (pPost.m_pItem.Length > 0)
                        {
                            FCGUIExtendStatic.DrawTexture(pPost.m_RectItemIcon, m_TexItem);
                            GUI.Label(pPost.m_RectMessage1, pPost.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.Text30));
                        }
                        else
                        {
                            GUI.Label(pPost.m_RectMessage2, pPost.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.Text30));
                        }
                       
                    }
				}

                FCGUIExtendStatic.EndScrollView();

                if (FCGUIExtendStatic.Button(m_RectSendPost, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_70)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                    ArrayList pList = SingleTon.MyChar.m_FriendMgr.GetList();

                    float fValue = 0f;

                    for (int i = 0; i < pList.Count; i++)
                    {
                        Friend pFriend = (Friend)pList[i];
                        pFriend.SetRequestUIData(fValue);
                        fValue += 54f;
                    }

                    m_RectFriendPopupScrollView = new Rect(0, GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(287), GlobalData.CalScreenHeight(fValue));
                    
                    m_flagFriendPopup = true;

                }
				break;
		}
	}
	/// <summary>
	/// Same padding as OnViewEmptyList, but counted from the list passed in: fewer than seven posts
	/// get blank 67-unit rows after the last one.
	/// </summary>
	private void OnViewPostEmptyList(ArrayList pList)
	{
		float fValue = pList.Count * 67;
		Rect RectEmpty = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fValue), GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(56));

		if (pList.Count < 7)
		{
			for (int i = 0; i < 7 - pList.Count; i++)
			{
				FCGUIExtendStatic.DrawTexture(RectEmpty, m_AlphaStyle.normal);
				fValue = fValue + 67;
				RectEmpty = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fValue), GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(56));
				
			}   
		}
	}
	/// <summary>
	/// Detail popup for the selected post, laid out for the current sub-tab: selectable item icons,
	/// sender or receiver name, gold, the selected item's name, class and stats, and the message.
	/// Its buttons set m_nPopupStatus1 to 2 to close; GUI.enabled is forced on only while no second
	/// popup is open.
	/// </summary>
	private void OnViewPostFirstPopup()
	{
        if(!m_flagSecondPopup)
            GUI.enabled = true;

        FCGUIExtendStatic.BeginGroup(m_RectFirstPopupArea);
        FCGUIExtendStatic.DrawTexture(m_RectSecondPopup, m_TexPopup);
        FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(255), GlobalData.CalScreenHeight(66), GlobalData.CalScreenWidth(290), GlobalData.CalScreenHeight(310)), m_TexBlackFrame);

        switch (m_eUIPostMode)
        {
            case eUIPostMode.RECEIVE:
                {
                    Rect RectTitle = new Rect(GlobalData.CalScreenWidth(275), GlobalData.CalScreenHeight(30), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
                    GUI.Label(RectTitle, StringData.GetStringData(StringData.UIMessage_14), GlobalData.GetGUIStyle(eGUIStyle.Text40));
                   

                    // Item icons load lazily: a missing icon texture is requested from the
                    // template's icon name before drawing.
                    for (int i = 0; i < m_pCurRecvPost.m_pItem.Length; i++)
                    {
                        if (m_pCurRecvPost.m_pItem[i] != null)
                        {
                            if (m_pCurRecvPost.m_pItem[i].m_pItemTemplate.m_sptIconTexture == null)
                            {
                                m_pCurRecvPost.m_pItem[i].m_pItemTemplate.OnIconLoad(m_pCurRecvPost.m_pItem[i].m_pItemTemplate.m_szIconName);
                            }

                            m_ItemStyle.normal = m_pCurRecvPost.m_pItem[i].m_pItemTemplate.m_sptIconTexture;

                            if (FCGUIExtendStatic.Button(m_RectItemIcon[i], m_ItemStyle, null))
                            {
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                m_pCurItem = m_pCurRecvPost.m_pItem[i];

                                // The info scroll height is one 21-unit line per non-empty line of
                                // stat and power text, plus one spare line. Example: 5 lines give
                                // 5 * 21 + 21 = 126 units.
                                string szInfo = m_pCurItem.m_szItemStatInfo + m_pCurItem.m_szItemPowerInfo;
                                string[] pItemInfo = szInfo.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

                                m_RectItemInfoScrollView = new Rect(0, GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(190), GlobalData.CalScreenHeight(pItemInfo.Length * 21 + 21));
                            }

                            if (m_pCurRecvPost.m_pItem[i].m_nEnhanceGrade > 0)
                            {
                                GUI.Label(m_RectItemEnhanceGrade[i], "+" + m_pCurRecvPost.m_pItem[i].m_nEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text36));
                            }

                            // The cursor overlays the icon whose item ID matches the selection.
                            if (m_pCurItem != null && m_pCurItem.m_dwID == m_pCurRecvPost.m_pItem[i].m_dwID)
                            {
                                FCGUIExtendStatic.DrawTexture(m_RectItemIcon[i], m_TexItemCursor);
                            }
                        }                        
                    }
                    Rect RectSenderTitle = new Rect(GlobalData.CalScreenWidth(345), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(30));
				    GUI.Label(RectSenderTitle, StringData.GetStringData(StringData.UIMessage_15), GlobalData.GetGUIStyle(eGUIStyle.Text18));
                    GUI.Label(m_RectSender, m_pCurRecvPost.m_szName, GlobalData.GetGUIStyle(eGUIStyle.TextField2));

                    Rect RectMoenyText = new Rect(GlobalData.CalScreenWidth(337), GlobalData.CalScreenHeight(380), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(27));
				    GUI.Label(RectMoenyText, StringData.GetStringData(StringData.UICommunity_58), GlobalData.GetGUIStyle(eGUIStyle.Text45));
                    GUI.Label(m_RectMoney, GlobalData.CalGoldComma(m_pCurRecvPost.m_dwMoney), GlobalData.GetGUIStyle(eGUIStyle.TextField3));

                    if (m_pCurItem != null)
                    {
                        // The first data byte picks the name style: 1, 2 and 3 each map to their
                        // own style and anything else to Text20.
                        if (m_pCurItem.m_bData != null)
                        {
                            if (m_pCurItem.m_bData[0] == 1)
                            {
                                m_GUIStyle3 = GlobalData.GetGUIStyle(eGUIStyle.Text21);
                            }
                            else if (m_pCurItem.m_bData[0] == 2)
                            {
                                m_GUIStyle3 = GlobalData.GetGUIStyle(eGUIStyle.Text4);
                            }
                            else if (m_pCurItem.m_bData[0] == 3)
                            {
                                m_GUIStyle3 = GlobalData.GetGUIStyle(eGUIStyle.Text42);
                            }
                            else
                            {
                                m_GUIStyle3 = GlobalData.GetGUIStyle(eGUIStyle.Text20);
                            }
                        }

                        // An enhanced item shows "+grade" after its name, e.g. grade 3 at level 20
                        // reads "name+3 [Lv.20]".
                        if (m_pCurItem.m_nEnhanceGrade > 0)
                        {
                            GUI.Label(m_RectInfoItemName, m_pCurItem.m_szName + "+" + m_pCurItem.m_nEnhanceGrade + " [Lv." + m_pCurItem.m_pItemTemplate.m_wLevel + "]", m_GUIStyle3);
                        }
                        else
                        {
                            GUI.Label(m_RectInfoItemName, m_pCurItem.m_szName + " [Lv." + m_pCurItem.m_pItemTemplate.m_wLevel + "]", m_GUIStyle3);
                        }

                        Rect RectLimitInfo = new Rect(GlobalData.CalScreenWidth(460), GlobalData.CalScreenHeight(222), GlobalData.CalScreenWidth(196), GlobalData.CalScreenHeight(25));
                        
                        GUI.Label(RectLimitInfo, m_pCurItem.m_pItemTemplate.m_szClassString, m_pCurItem.m_pItemTemplate.m_ClassStyle);

                        GUI.Label(m_RectInfoItemStat1, m_pCurItem.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
                        GUI.Label(m_RectInfoItemStat2, m_pCurItem.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text21));
                    }

                    GUI.Label(m_RectMessageText, StringData.GetStringData(StringData.UICommunity_45), GlobalData.GetGUIStyle(eGUIStyle.Text20));
                    FCGUIExtendStatic.DrawTexture(m_RectMsgArea, m_TexMessageArea);
                    GUI.Label(m_RectMessage, m_pCurRecvPost.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.Text20));


                    // Claim and decline appear only for status 0. Claiming a post with gold opens
                    // the gold confirmation first; without gold it sends update code 2 and closes.
                    // Decline sends 9.
                    if (m_pCurRecvPost.m_bStatus == 0)
                    {
                        if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn1, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_7)))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            if (m_pCurRecvPost.m_dwMoney > 0)
                            {
                                m_flagCheckGoldPopup = true;
                            }
                            else
                            {
                                m_nPopupStatus1 = 2;
                                SingleTon.MyChar.OnSendUpdatePost(m_pCurRecvPost.m_dwID, 0, 2);
                            }
                        }
                        if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn2, m_ButtonStyle, StringData.GetStringData(StringData.Gift_1)))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            m_nPopupStatus1 = 2;
                            SingleTon.MyChar.OnSendUpdatePost( m_pCurRecvPost.m_dwID, 0, 9);
                        }
                    }
                    if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn3, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                        m_nPopupStatus1 = 2;
                    }

                    // With nothing selected, the first item becomes the selection so the info
                    // block shows it from the next frame; it stays null for a post whose first
                    // slot is empty.
                    if (m_pCurItem == null)
                    {
                        m_pCurItem = m_pCurRecvPost.m_pItem[0];
                    }
                    break;
                }
            case eUIPostMode.SEND:
                {
                    Rect RectTitle = new Rect(GlobalData.CalScreenWidth(275), GlobalData.CalScreenHeight(30), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
                    GUI.Label(RectTitle, StringData.GetStringData(StringData.UIMessage_16), GlobalData.GetGUIStyle(eGUIStyle.Text40));

                    if (m_pCurSendPost != null)
                    {
                        for (int i = 0; i < m_pCurSendPost.m_pItem.Length; i++)
                        {
                            if (m_pCurSendPost.m_pItem[i] != null)
                            {
                                if (m_pCurSendPost.m_pItem[i].m_pItemTemplate.m_sptIconTexture == null)
                                {
                                    m_pCurSendPost.m_pItem[i].m_pItemTemplate.OnIconLoad(m_pCurSendPost.m_pItem[i].m_pItemTemplate.m_szIconName);
                                }

                                m_ItemStyle.normal = m_pCurSendPost.m_pItem[i].m_pItemTemplate.m_sptIconTexture;

                                if (FCGUIExtendStatic.Button(m_RectItemIcon[i], m_ItemStyle, null))
                                {
                                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                    m_pCurItem = m_pCurSendPost.m_pItem[i];

                                    string szInfo = m_pCurItem.m_szItemStatInfo + m_pCurItem.m_szItemPowerInfo;
                                    string[] pItemInfo = szInfo.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

                                    m_RectItemInfoScrollView = new Rect(0, GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(190), GlobalData.CalScreenHeight(pItemInfo.Length * 21 + 21));
                                }

                                if (m_pCurSendPost.m_pItem[i].m_nEnhanceGrade > 0)
                                {
                                    GUI.Label(m_RectItemEnhanceGrade[i], "+" + m_pCurSendPost.m_pItem[i].m_nEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text36));
                                }

                                if (m_pCurItem != null && m_pCurItem.m_dwID == m_pCurSendPost.m_pItem[i].m_dwID)
                                {
                                    FCGUIExtendStatic.DrawTexture(m_RectItemIcon[i], m_TexItemCursor);
                                }
                            }
                        }

                        Rect RectSenderTitle = new Rect(GlobalData.CalScreenWidth(345), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(30));
                        GUI.Label(RectSenderTitle, StringData.GetStringData(StringData.UICommunity_57), GlobalData.GetGUIStyle(eGUIStyle.Text18));
                        GUI.Label(m_RectSender, m_pCurSendPost.m_szName, GlobalData.GetGUIStyle(eGUIStyle.TextField3));

                        GUI.Label(m_RectMoenyText, StringData.GetStringData(StringData.UICommunity_58), GlobalData.GetGUIStyle(eGUIStyle.Text31));
                        GUI.Label(m_RectMoney, GlobalData.CalGoldComma(m_pCurSendPost.m_dwMoney), GlobalData.GetGUIStyle(eGUIStyle.TextField3));

                        if (m_pCurItem != null)
                        {
                            if (m_pCurItem.m_bData != null)
                            {
                                if (m_pCurItem.m_bData[0] == 1)
                                {
                                    m_GUIStyle3 = GlobalData.GetGUIStyle(eGUIStyle.Text21);
                                }
                                else if (m_pCurItem.m_bData[0] == 2)
                                {
                                    m_GUIStyle3 = GlobalData.GetGUIStyle(eGUIStyle.Text4);
                                }
                                else if (m_pCurItem.m_bData[0] == 3)
                                {
                                    m_GUIStyle3 = GlobalData.GetGUIStyle(eGUIStyle.Text42);
                                }
                                else
                                {
                                    m_GUIStyle3 = GlobalData.GetGUIStyle(eGUIStyle.Text20);
                                }
                            }

                            if (m_pCurItem.m_nEnhanceGrade > 0)
                            {
                                GUI.Label(m_RectInfoItemName, m_pCurItem.m_szName + "+" + m_pCurItem.m_nEnhanceGrade + " [Lv." + m_pCurItem.m_pItemTemplate.m_wLevel + "]", m_GUIStyle3);
                            }
                            else
                            {
                                GUI.Label(m_RectInfoItemName, m_pCurItem.m_szName + "[Lv." + m_pCurItem.m_pItemTemplate.m_wLevel + "]", m_GUIStyle3);
                            }

                            Rect RectLimitInfo = new Rect(GlobalData.CalScreenWidth(460), GlobalData.CalScreenHeight(222), GlobalData.CalScreenWidth(196), GlobalData.CalScreenHeight(25));
                           
                            GUI.Label(RectLimitInfo, m_pCurItem.m_pItemTemplate.m_szClassString, m_pCurItem.m_pItemTemplate.m_ClassStyle);

                            GUI.Label(m_RectInfoItemStat1, m_pCurItem.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
                            GUI.Label(m_RectInfoItemStat2, m_pCurItem.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text21));
                        }

                        GUI.Label(m_RectMessageText, StringData.GetStringData(StringData.UICommunity_45), GlobalData.GetGUIStyle(eGUIStyle.Text20));
                        FCGUIExtendStatic.DrawTexture(m_RectMsgArea, m_TexMessageArea);
                        GUI.Label(m_RectMessage, m_pCurSendPost.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.Text20));

                        if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn3, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            m_nPopupStatus1 = 2;
                        }

                        if (m_pCurSendPost != null)
                        {
                            // Statuses 0, 1 and 9 show a second button that sends the post ID with
                            // arguments 1 and 10 and closes; other statuses show only close.
                            switch (m_pCurSendPost.m_bStatus)
                            {
                                case 0:
                                case 1:
                                    {
                                        if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn2, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_12)))
                                        {
                                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                            uint dwPostID = m_pCurSendPost.m_dwID;
                                            SingleTon.MyChar.OnSendUpdatePost(dwPostID, 1, 10);

                                            m_nPopupStatus1 = 2;
                                        }
                                        break;
                                    }
                                case 9:
                                    {
                                        if (FCGUIExtendStatic.Button(m_RectFirstPopupBtn2, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_12)))
                                        {
                                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                                            uint dwPostID = m_pCurSendPost.m_dwID;
                                            SingleTon.MyChar.OnSendUpdatePost(dwPostID, 1, 10);

                                            m_nPopupStatus1 = 2;
                                        }
                                        break;
                                    }
                            }
                        }

                        if (m_pCurItem == null)
                        {
                            m_pCurItem = m_pCurSendPost.m_pItem[0];
                        }
                    }
                    break;
                }
        }
        FCGUIExtendStatic.EndGroup();
	}

    /// <summary>
    /// Confirmation before claiming a post that carries gold, showing the amount formatted by
    /// CalGoldComma. Yes sends claim code 2 and closes both this and the detail popup; No closes
    /// only this one and leaves the detail popup open.
    /// </summary>
    private void OnViewCheckGoldPopup()
    {
        GUI.enabled = true;

        FCGUIExtendStatic.BeginGroup(m_RectCheckGoldPopupArea);

        FCGUIExtendStatic.DrawTexture(m_RectCheckGoldPopup, m_TexPopup);

        GUI.Label(m_RectCheckGoldPopupTitle, StringData.GetStringData(StringData.UIMessage_17), GlobalData.GetGUIStyle(eGUIStyle.Text23));
        GUI.Label(m_RectCheckGoldPopupDes, StringData.GetStringData(StringData.UIMessage_18, GlobalData.CalGoldComma(m_pCurRecvPost.m_dwMoney)), GlobalData.GetGUIStyle(eGUIStyle.Text50));
        if (FCGUIExtendStatic.Button(m_RectCheckGoldPopupOkBtn, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_19))) // 예 버튼
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            if (m_pCurRecvPost != null)
            {
                m_nPopupStatus1 = 2;
                SingleTon.MyChar.OnSendUpdatePost(m_pCurRecvPost.m_dwID, 0, 2);
                m_nCheckGoldPopupStatus = 2;
            }
        }
        if (FCGUIExtendStatic.Button(m_RectCheckGoldPopupNoBtn, m_ButtonStyle, StringData.GetStringData(StringData.UIMessage_20))) // 아니오 버튼
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_nCheckGoldPopupStatus = 2;
        }
        FCGUIExtendStatic.EndGroup();
    }

	/// <summary>
	/// Friend picker: lists the character's friends in the visible window from OnUpdate, lets one
	/// be selected, and on OK opens the send-item popup for that friend.
	/// </summary>
	private void OnViewFriendPopup()
	{
        GUI.enabled = true;

        FCGUIExtendStatic.BeginGroup(m_RectFriendPopupArea);

        FCGUIExtendStatic.DrawTexture(m_RectFriendPopup, m_TexPopup);
        FCGUIExtendStatic.DrawTexture(m_RectFriendPopupInnerFrame, m_TexBlackFrame);

        Rect RectTitle = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(50), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        GUI.Label(RectTitle, StringData.GetStringData(StringData.UIMessage_9), GlobalData.GetGUIStyle(eGUIStyle.Text40));

        ArrayList pList = SingleTon.MyChar.m_FriendMgr.GetList();

        m_PosFriendPopupScroll = FCGUIExtendStatic.BeginScrollView(m_RectFriendPopupScroll, m_PosFriendPopupScroll, m_RectFriendPopupScrollView);
        
        if (m_nEndList2 > pList.Count) m_nEndList2 = pList.Count;
        for (int i = m_nStartList2; i < m_nEndList2; i++)
        {
            Friend pFriend = (Friend)pList[i];

            // Rows use the rects laid out when the picker opened; a click selects the friend, and
            // the highlight is matched by object ID.
            if (FCGUIExtendStatic.Button(pFriend.m_RectRequestList, m_LongButtonStyle, null))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                m_pCurFriend = pFriend;
            }

            if (m_pCurFriend != null && m_pCurFriend.m_dwObjectID == pFriend.m_dwObjectID)
            {
                FCGUIExtendStatic.DrawTexture(pFriend.m_RectRequestList, m_LongButtonStyle.hover);
            }

            GUI.Label(pFriend.m_RectRequestLevel, "Lv." + pFriend.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text10));
            GUI.Label(pFriend.m_RectRequestName, pFriend.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text10));
        }

        FCGUIExtendStatic.EndScrollView();

        // The click counts only with a friend selected. It then resets slots and cursors, lays out
        // the inventory rows, clears the message, opens the item popup scrolled to the top and
        // slides the picker out.
        if (FCGUIExtendStatic.Button(m_RectFriendOKBtn, m_ButtonStyle, StringData.GetStringData(StringData.UIBrotherDisplay_33)) && m_pCurFriend != null)
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_70);
            m_pCurItem = null;
            m_pRectCursor.Clear();
            m_pSlotItem.Clear();
            OnSetInventoryItem();
            m_szSendMessage = string.Empty;
            m_flagSendItemPopup = true;
            m_ItemPopupScrollPos.y = 0;
            m_nFriendPopupStatus = 2;
        }
        if (FCGUIExtendStatic.Button(m_RectFriendCancelBtn, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20))) // 취소 버튼
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_nFriendPopupStatus = 2;
        }

        FCGUIExtendStatic.EndGroup();
	}

    /// <summary>
    /// Send form on the left (receiver, gold, two slots, message) and the inventory list on the
    /// right. Inventory clicks fill at most two slots without repeats, and clicking a filled slot
    /// empties it; the send button checks the gold text and hands off to OnSendBottonClick.
    /// </summary>
    private void OnViewItemPopup()
    {
        GUI.enabled = true;

        FCGUIExtendStatic.BeginGroup(m_RectItemPopupArea);

        FCGUIExtendStatic.DrawTexture(m_RectItemPopup, m_TexPopup);

        FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(155), GlobalData.CalScreenHeight(70), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(308)), m_TexBlackFrame);

        Rect RectTitle = new Rect(GlobalData.CalScreenWidth(195), GlobalData.CalScreenHeight(30), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        GUI.Label(RectTitle, m_szPopupTitle, GlobalData.GetGUIStyle(eGUIStyle.Text40));

        Rect RectOwnerNameTitle = new Rect(GlobalData.CalScreenWidth(247), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(30));
        GUI.Label(RectOwnerNameTitle, StringData.GetStringData(StringData.UICommunity_57), GlobalData.GetGUIStyle(eGUIStyle.Text18));
        // Reads m_pCurFriend, which the picker required before opening this popup.
        GUI.Label(m_RectItemPopupInputName, m_pCurFriend.m_szName, GlobalData.GetGUIStyle(eGUIStyle.TextField2));

        GUI.Label(m_RectItemPopupMoneyText, StringData.GetStringData(StringData.UICommunity_58), GlobalData.GetGUIStyle(eGUIStyle.Text31));

        if (GlobalData.g_SystemInfo.IsPcFlatform())
        {
            m_szItempopupMoney = GUI.TextField(m_RectItemPopupInputMoney, m_szItempopupMoney);
        }
        else
        {
            m_szItempopupMoney = GUI.TextField(m_RectItemPopupInputMoney, m_szItempopupMoney, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
        }

        for (int i = 0; i < m_RectItemPopupSlot.Length; i++)
        {
            FCGUIExtendStatic.DrawTexture(m_RectItemPopupSlot[i], m_TexEmptySlot);
        }
        GUI.Label(m_RectItemPopupMessageText, StringData.GetStringData(StringData.UICommunity_45), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        if (GlobalData.g_SystemInfo.IsPcFlatform())
        {
            m_szSendMessage = GUI.TextArea(m_RectItemPopupSendMsgTextField, m_szSendMessage);
        }
        else
        {
            m_szSendMessage = GUI.TextArea(m_RectItemPopupSendMsgTextField, m_szSendMessage, GlobalData.GetGUIStyle(eGUIStyle.TextField3));
        }
        if (FCGUIExtendStatic.Button(m_RectOKBtn, m_ButtonStyle, StringData.GetStringData(StringData.UICommunity_59))) // 보내기 버튼
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            bool bCheck = true;
            // Every character has to satisfy char.IsNumber; an empty string passes and is then
            // replaced by "0".
            for (int i = 0; i < m_szItempopupMoney.Length; i++)
            {
                if (!char.IsNumber(m_szItempopupMoney[i]))
                {
                    bCheck = false;
                }
            }
            if (m_szItempopupMoney.Length == 0) m_szItempopupMoney = "0";

            if (bCheck)
            {
                // The popup is set to close before sending, so it closes even when
                // OnSendBottonClick returns without sending.
                m_nSendItemPopupStatus = 2;
                OnSendBottonClick();
            }
            else
            {
                SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_60));
            }
        }
        if (FCGUIExtendStatic.Button(m_RectCancelBtn, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_20))) // 취소 버튼
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            m_nSendItemPopupStatus = 2;
            // Cancel also drops the typed gold and both slot lists, so the next opening starts
            // empty.
            m_szItempopupMoney = "0";
            m_pSlotItem.Clear();
            m_pRectCursor.Clear();
        }

        FCGUIExtendStatic.DrawTexture(m_RectItemPopupFrame, m_TexPopup);

        FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(495), GlobalData.CalScreenHeight(70), GlobalData.CalScreenWidth(202), GlobalData.CalScreenHeight(224)), m_TexBlackFrame);

        Rect RectItemPopupFrameTitle = new Rect(GlobalData.CalScreenWidth(470), GlobalData.CalScreenHeight(35), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        GUI.Label(RectItemPopupFrameTitle, StringData.GetStringData(StringData.UICommunity_61), GlobalData.GetGUIStyle(eGUIStyle.Text40));

        // The inventory list is read directly each frame; its row rects were laid out by
        // OnSetInventoryItem when the picker's OK was pressed.
        ArrayList pSackList = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();

        m_ItemPopupScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectItemPopupScroll, m_ItemPopupScrollPos, m_RectItemPopupScrollView);

        if (m_nEndList3 > pSackList.Count) m_nEndList3 = pSackList.Count;
        for (int i = m_nStartList3; i < m_nEndList3; i++)
        {
            Item pItem = (Item)pSackList[i];
            
            if (FCGUIExtendStatic.Button(pItem.m_RectItemPopupList, m_LongButtonStyle, null))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                m_pCurItem = pItem;

                bool flag1 = false;

                // Slot rules: with no slot filled the item is added; with one filled it is added
                // only if its ID differs; with two filled a click only moves the selection.
                if (m_pSlotItem.Count > 0 && m_pSlotItem.Count < 2)
                {
                    for (int j = 0; j < m_pSlotItem.Count; j++)
                    {
                        if (m_pSlotItem[j].m_dwID == m_pCurItem.m_dwID)
                        {
                            flag1 = false;
                        }
                        else
                            flag1 = true;
                    }
                    if (flag1)
                    {
                        m_pRectCursor.Add(pItem.m_RectItemPopupList);
                        m_pSlotItem.Add(m_pCurItem);
                    }
                }
                else if (m_pSlotItem.Count <= 0)
                {
                    m_pRectCursor.Add(pItem.m_RectItemPopupList);
                    m_pSlotItem.Add(m_pCurItem);
                }
            }
        }
        // Highlights every slotted item's row, using the rect saved when it was added.
        for (int i = 0; i < m_pRectCursor.Count; i++)
        {
            FCGUIExtendStatic.DrawTexture(m_pRectCursor[i], m_LongButtonStyle.hover);
        }

        for (int i = m_nStartList3; i < m_nEndList3; i++)
        {
            Item pItem = (Item)pSackList[i];

            // The first data byte picks the row's text style as in the info block; with no data
            // bytes a plain new style is used.
            GUIStyle itemStyle = new GUIStyle();
            if (pItem.m_bData != null)
            {
                if (pItem.m_bData[0] == 1)
                {
                    itemStyle = GlobalData.GetGUIStyle(eGUIStyle.Text22);
                }
                else if (pItem.m_bData[0] == 2)
                {
                    itemStyle = GlobalData.GetGUIStyle(eGUIStyle.TEXT_BLUE_ML);
                }
                else if (pItem.m_bData[0] == 3)
                {
                    itemStyle = GlobalData.GetGUIStyle(eGUIStyle.TEXT_PURPLE_ML);
                }
                else
                {
                    itemStyle = GlobalData.GetGUIStyle(eGUIStyle.Text16);
                }
            }

            if(pItem.m_pItemTemplate.m_sptIconTexture == null)
                pItem.m_pItemTemplate.OnIconLoad(pItem.m_pItemTemplate.m_szIconName);

            FCGUIExtendStatic.DrawTexture(pItem.m_RectItemPopupIcon, pItem.m_pItemTemplate.m_sptIconTexture);
            GUI.Label(pItem.m_RectItemPopupLevel, "Lv." + pItem.m_pItemTemplate.m_wLevel.ToString(), itemStyle);
            
            ushort wValue = pItem.m_wAmount;
            // An amount of 0 is displayed as 1.
            if (wValue == 0) wValue = 1;
            GUI.Label(pItem.m_RectItemAmount, wValue.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text16));
            if (pItem.m_nEnhanceGrade > 0)
            {
                GUI.Label(pItem.m_RectItemPopupEnhanceGrade, "+" + pItem.m_nEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text36));
            }
            GUI.Label(pItem.m_RectItemPopupName, pItem.m_szName,itemStyle);

            if (m_pCurItem != null)
            {
                FCGUIExtendStatic.DrawTexture(m_pCurItem.m_RectItemPopupIcon, m_TexItemCursor);
            }
        }

        FCGUIExtendStatic.EndScrollView();

        // The selected item's details appear only once at least one slot is filled.
        if (m_pCurItem != null && m_pSlotItem.Count > 0)
        {
            GUIStyle itemInfoStyle = new GUIStyle();

            if (m_pCurItem.m_bData != null)
            {
                if (m_pCurItem.m_bData[0] == 1)
                {
                    itemInfoStyle = GlobalData.GetGUIStyle(eGUIStyle.Text21);
                }
                else if (m_pCurItem.m_bData[0] == 2)
                {
                    itemInfoStyle = GlobalData.GetGUIStyle(eGUIStyle.Text4);
                }
                else if (m_pCurItem.m_bData[0] == 3)
                {
                    itemInfoStyle = GlobalData.GetGUIStyle(eGUIStyle.Text42);
                }
                else
                {
                    itemInfoStyle = GlobalData.GetGUIStyle(eGUIStyle.Text20);
                }
            }

            if (m_pCurItem.m_nEnhanceGrade > 0)
            {
                GUI.Label(m_RectItemName, m_pCurItem.m_szName + "+" + m_pCurItem.m_nEnhanceGrade + "[Lv." + m_pCurItem.m_pItemTemplate.m_wLevel + "]", itemInfoStyle);
            }
            else
            {
                GUI.Label(m_RectItemName, m_pCurItem.m_szName + "  [Lv." + m_pCurItem.m_pItemTemplate.m_wLevel + "]", itemInfoStyle);
            }

            GUI.Label(m_RectInfoItemClass, m_pCurItem.m_pItemTemplate.m_szClassString, m_pCurItem.m_pItemTemplate.m_ClassStyle);
            GUI.Label(m_RectItemStat1, m_pCurItem.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
            GUI.Label(m_RectItemStat2, m_pCurItem.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text32));
        }
        // Each slot button shows that item's icon; a click removes the item and its highlight rect
        // at the same index so the two lists stay paired.
        for (int i = 0; i < m_pSlotItem.Count; i++)
        {
            m_ItemPopupStyle.normal = m_pSlotItem[i].m_pItemTemplate.m_sptIconTexture;

            if (FCGUIExtendStatic.Button(m_RectItemPopupSlot[i], m_ItemPopupStyle, null))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                m_pSlotItem.RemoveAt(i);
                m_pRectCursor.RemoveAt(i);
            }
        }
        FCGUIExtendStatic.EndGroup();
    }

    /// <summary>
    /// Parses the gold text as an unsigned 32-bit value, fills a three-entry ID array from the
    /// slots with unused entries left 0, and sends the post to the selected friend. If
    /// Convert.ToUInt32 throws, for instance on a value above uint.MaxValue, it returns without
    /// sending; with no friend selected nothing is sent. Example: "1500" and one slotted item send
    /// 1500 and {id, 0, 0}.
    /// </summary>
    public void OnSendBottonClick()
    {
        uint dwMoney = 0;

        try
        {
            dwMoney = System.Convert.ToUInt32(m_szItempopupMoney);
        }
        catch (System.Exception)
        {
            return;
        }

        uint[] dwItem = new uint[3];
        for (byte i = 0; i < m_pSlotItem.Count; i++)
        {
            dwItem[i] = m_pSlotItem[i].m_dwID;
        }
        if (m_pCurFriend != null)
        {
            SingleTon.MyChar.OnSendPost(m_pCurFriend.m_dwObjectID, m_pCurFriend.m_szName, dwMoney, dwItem, m_szSendMessage);
        }
    }
	
    /////////////////////
    // Functions
    ///////////////////
    private void OnAnimationPopup()
    {
        // Advances each open popup's slide. Status 0 moves the area down 40 design units times 40
        // per second (1600 per second) until y reaches 0, then sets status 1; status 2 moves it
        // back up until it is at -480, then clears the flag and resets the status to 0, so a full
        // 480-unit slide takes 0.3 seconds. Every popup but the gold confirmation clears the
        // global GUI flag and pauses the brother display's buttons while open; closing restores
        // both.
        if (m_flagShowMessagePopup)
        {
            GlobalData.g_flagGUIEnabled = false;
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            if (m_nPopupStatus == 0)//팝업이 열리는
            {
                if (m_RectPopupArea.y < GlobalData.CalScreenHeight(0))
                {

                    m_RectPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }

                // Snaps to exactly 0 because the last step can overshoot.
                if (m_RectPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    m_RectPopupArea.y = GlobalData.CalScreenHeight(0);

                    m_nPopupStatus = 1;
                }
            }

            if (m_nPopupStatus == 2)//팝업이 닫히는
            {
                if (m_RectPopupArea.y > GlobalData.CalScreenHeight(-480))
                {

                    m_RectPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;

                }
                else
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    // Snaps to -480 and resets the state so the next opening starts from the top
                    // again.
                    m_RectPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_nPopupStatus = 0;
                    m_flagShowMessagePopup = false;
                    GlobalData.g_flagGUIEnabled = true;

                    // After a display event with code 35, switches the instance reached through
                    // UIManager.m_UIMessage to the received-post list.
                    if (m_flagGoPost == true)
                    {
                        SingleTon.MyChar.m_pInfoMain.OnBrotherDisplayEvent(35);
                        UIManager.m_UIMessage.m_eUIMode = eUIMessageMode.POST;
                        UIManager.m_UIMessage.m_eUIPostMode = eUIPostMode.RECEIVE;
                        m_flagGoPost = false;
                    }
                }
            }
        }
        if (m_flagSendMessagePopup)
        {
            GlobalData.g_flagGUIEnabled = false;
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            if (m_nPopupStatus3 == 0)//팝업이 열리는
            {
                if (m_RectSendMsgPopupArea.y < GlobalData.CalScreenHeight(0))
                {

                    m_RectSendMsgPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }

                if (m_RectSendMsgPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    m_RectSendMsgPopupArea.y = GlobalData.CalScreenHeight(0);

                    m_nPopupStatus3 = 1;
                }
            }

            if (m_nPopupStatus3 == 2)//팝업이 닫히는
            {
                if (m_RectSendMsgPopupArea.y > GlobalData.CalScreenHeight(-480))
                {

                    m_RectSendMsgPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;

                }
                else
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    m_RectSendMsgPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_nPopupStatus3 = 0;
                    m_flagSendMessagePopup = false;
                    GlobalData.g_flagGUIEnabled = true;
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                }
            }
        }

        if (m_flagFirstPopup)
        {
            GlobalData.g_flagGUIEnabled = false;
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            if (m_nPopupStatus1 == 0)//팝업이 열리는
            {
                if (m_RectFirstPopupArea.y < GlobalData.CalScreenHeight(0))
                {

                    m_RectFirstPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }

                if (m_RectFirstPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
                    m_RectFirstPopupArea.y = GlobalData.CalScreenHeight(0);

                    m_nPopupStatus1 = 1;
                }
            }

            if (m_nPopupStatus1 == 2)//팝업이 닫히는
            {
                if (m_RectFirstPopupArea.y > GlobalData.CalScreenHeight(-480))
                {

                    m_RectFirstPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;

                }
                else
                {
                    m_RectFirstPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_nPopupStatus1 = 0;
                    m_flagFirstPopup = false;

                    GlobalData.g_flagGUIEnabled = true;
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                }
            }
        }

        if (m_flagSecondPopup)
        {
            GlobalData.g_flagGUIEnabled = false;
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            if (m_nPopupStatus2 == 0)//팝업이 열리는
            {
                if (m_RectSecondPopupArea.y < GlobalData.CalScreenHeight(0))
                {

                    m_RectSecondPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }

                if (m_RectSecondPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
                    m_RectSecondPopupArea.y = GlobalData.CalScreenHeight(0);

                    m_nPopupStatus2 = 1;
                }
            }

            if (m_nPopupStatus2 == 2)//팝업이 닫히는
            {
                if (m_RectSecondPopupArea.y > GlobalData.CalScreenHeight(-480))
                {

                    m_RectSecondPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;

                }
                else
                {
                    m_RectSecondPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagSecondPopup = false;
                    m_nPopupStatus2 = 0;

                    GlobalData.g_flagGUIEnabled = true;
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                }
            }
        }

        if (m_flagFriendPopup)
        {
            GlobalData.g_flagGUIEnabled = false;
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            if (m_nFriendPopupStatus == 0)//팝업이 열리는
            {
                if (m_RectFriendPopupArea.y < GlobalData.CalScreenHeight(0))
                {

                    m_RectFriendPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }

                if (m_RectFriendPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
                    m_RectFriendPopupArea.y = GlobalData.CalScreenHeight(0);

                    m_nFriendPopupStatus = 1;
                }
            }

            if (m_nFriendPopupStatus == 2)//팝업이 닫히는
            {
                if (m_RectFriendPopupArea.y > GlobalData.CalScreenHeight(-480))
                {

                    m_RectFriendPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;

                }
                else
                {
                    m_RectFriendPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagFriendPopup = false;
                    m_nFriendPopupStatus = 0;
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                }
            }
        }

        if (m_flagSendItemPopup)
        {
            GlobalData.g_flagGUIEnabled = false;
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            if (m_nSendItemPopupStatus == 0)//팝업이 열리는
            {
                if (m_RectItemPopupArea.y < GlobalData.CalScreenHeight(0))
                {

                    m_RectItemPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }

                if (m_RectItemPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
                    m_RectItemPopupArea.y = GlobalData.CalScreenHeight(0);

                    m_nSendItemPopupStatus = 1;
                }
            }

            if (m_nSendItemPopupStatus == 2)//팝업이 닫히는
            {
                if (m_RectItemPopupArea.y > GlobalData.CalScreenHeight(-480))
                {
                    m_RectItemPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }
                else
                {
                    m_RectItemPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagSendItemPopup = false;
                    m_nSendItemPopupStatus = 0;
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                }
            }
        }

        // The gold confirmation leaves the global GUI flag as is while open; the detail popup
        // beneath it, the only place that opens it, has already cleared it.
        if (m_flagCheckGoldPopup)
        {
            if (m_nCheckGoldPopupStatus == 0)
            {
                if (m_RectCheckGoldPopupArea.y < GlobalData.CalScreenHeight(0))
                {
                    m_RectCheckGoldPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }

                if (m_RectCheckGoldPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
                    m_RectCheckGoldPopupArea.y = GlobalData.CalScreenHeight(0);

                    m_nCheckGoldPopupStatus = 1;
                }
            }

            if (m_nCheckGoldPopupStatus == 2)
            {
                if (m_RectCheckGoldPopupArea.y > GlobalData.CalScreenHeight(-480))
                {
                    m_RectCheckGoldPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40;
                }
                else
                {
                    m_RectCheckGoldPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagCheckGoldPopup = false;
                    m_nCheckGoldPopupStatus = 0;

                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                }
            }
        }
    }
    /// <summary>
    /// Routes drag input: the friend or item popup's list when either is open, otherwise the read
    /// popup's body when it is open, else the message list. The post list drags only in post mode
    /// with neither picker open. Each list passes its own last argument, 0 to 4.
    /// </summary>
    private void OnDragScroll()
    {
        if (m_flagFriendPopup == false && m_flagSendItemPopup == false)
        {
            if (m_flagShowMessagePopup == false)
            {
                GlobalData.OnDragList(m_RectMessageScroll, ref m_MessageScrollPos, false, 0);
            }

            if (m_flagShowMessagePopup == true)
            {
                GlobalData.OnDragList(m_RectPopupMessageScroll, ref m_PopupMessageScrollPos, false, 1);
            }
        }
        else
        {
            if (m_flagFriendPopup == true)
            {
                GlobalData.OnDragList(m_RectFriendPopupScroll, ref m_PosFriendPopupScroll, false, 2);
            }

            if (m_flagSendItemPopup == true)
            {
                GlobalData.OnDragList(m_RectItemPopupScroll, ref m_ItemPopupScrollPos, false, 3);
            }
        }

        if (m_eUIMode == eUIMessageMode.POST)
        {
            if (m_flagFriendPopup == false && m_flagSendItemPopup == false)
            {
                GlobalData.OnDragList(m_RectPostScroll, ref m_PostScrollPos, false, 4);
            }
        }
    }
    /// <summary>
    /// Re-enables background GUI and hides the read popup at y = -480 so the first slide starts
    /// off-screen.
    /// </summary>
    private void SetUI()
    {
        GlobalData.g_flagGUIEnabled = true;

        m_flagShowMessagePopup = false;
        m_flagSendMessagePopup = false;

        m_RectPopupArea.y = GlobalData.CalScreenHeight(-480);
    }

	//Functions
	private void OnSetGUIStyle(Message pMessage)
	{
        // Starts from the status 0 styles, then switches by status: 1, 2 and 8 share one pair and
        // 9 another, while any other status keeps the status 0 pair.
        m_GUIStyle1 = GlobalData.GetGUIStyle(eGUIStyle.Text1);
        m_GUIStyle2 = GlobalData.GetGUIStyle(eGUIStyle.Text30);
		if ( pMessage.m_bStatus == 0x00 )
		{
            m_GUIStyle1 = GlobalData.GetGUIStyle(eGUIStyle.Text1);
            m_GUIStyle2 = GlobalData.GetGUIStyle(eGUIStyle.Text30);

		}
		else if ( pMessage.m_bStatus == 0x01 || pMessage.m_bStatus == 0x02 || pMessage.m_bStatus == 8 )
		{
            m_GUIStyle1 = GlobalData.GetGUIStyle(eGUIStyle.Text26);
            m_GUIStyle2 = GlobalData.GetGUIStyle(eGUIStyle.Text28);
		}
		else if ( pMessage.m_bStatus == 0x09 )
		{
            m_GUIStyle1 = GlobalData.GetGUIStyle(eGUIStyle.Text27);
            m_GUIStyle2 = GlobalData.GetGUIStyle(eGUIStyle.Text29);
		}
	}

    /// <summary>
    /// Generic visible window: the row under the scroll offset (vertical when flagHeight is set,
    /// horizontal otherwise) minus nV1 gives the start, clamped at 0, and index * nV2 + nV3 gives
    /// the end, which callers clamp to their list. Example: fValue 54, nV1 2, nV2 1, nV3 10 and an
    /// offset of 3 rows give start 1 and end 13.
    /// </summary>
    public void SetShowList(ref int nStartList, ref int nEndList, Vector2 vecPos, int nV1, int nV2, int nV3, float fValue, bool flagHeight)
    {
        int nVisibleListCnt3;
        if (flagHeight)
        {
            nVisibleListCnt3 = (int)(vecPos.y / GlobalData.CalScreenHeight(fValue));
        }
        else
        {
            nVisibleListCnt3 = (int)(vecPos.x / GlobalData.CalScreenWidth(fValue));
        }
        nStartList = nVisibleListCnt3 - nV1;
        if (nStartList < 0)
        {
            nStartList = 0;
        }

        nEndList = nVisibleListCnt3 * nV2 + nV3;
    }

    /// <summary>
    /// Lays out the inventory rows for the send-item popup at 45-unit steps and sizes the scroll
    /// content to the list. After the loop fValue is count * 45, e.g. 135 for three items; an empty
    /// or missing inventory leaves it at its starting 10, giving a 10-unit content rect.
    /// </summary>
    private void OnSetInventoryItem()
    {
        ArrayList pSackList;
        if (SingleTon.MyChar.m_InventoryMgr.m_pSackInventory != null)
        {
            pSackList = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();
        }
        else
        {
            pSackList = new ArrayList();
        }

        float fValue = 10;

        for (int i = 0; i < pSackList.Count; i++)
        {
            fValue = i * 45;
            ((Item)pSackList[i]).SetItemPopupUIData(fValue);
            fValue = fValue + 45;
        }

        if (fValue > 0)
        {
            m_RectItemPopupScrollView = new Rect(0, 0, GlobalData.CalScreenWidth(180), GlobalData.CalScreenHeight(fValue));
        }
    }

    /// <summary>
    /// Draws the template info of the message's item inside m_RectItemInfoArea as a group; the
    /// animation resizes that rect, so content beyond its current size is cut off while it grows or
    /// shrinks. The leading newlines push the level and power text below the name, since those
    /// labels share the same top edge.
    /// </summary>
    private void OnViewItemInfoPopup()
    {
        FCGUIExtendStatic.BeginGroup(m_RectItemInfoArea);

        FCGUIExtendStatic.DrawTexture(m_RectItemInfoBg, m_TexItemInfoPopup);

        GUI.Label(m_RectItemInfoName, m_pCurMessage.m_pItemTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));

        GUI.Label(m_RectItemInfoClass, m_pCurMessage.m_pItemTemplate.m_szClassString, m_pCurMessage.m_pItemTemplate.m_ClassStyle);
        GUI.Label(m_RectItemInfoLevel, "\nLv. " + m_pCurMessage.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));

        GUI.Label(m_RectItemInfoStat1, "\n\n\n" + m_pCurMessage.m_pItemTemplate.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
        GUI.Label(m_RectItemInfoStat2, m_pCurMessage.m_pItemTemplate.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text4));

        FCGUIExtendStatic.EndGroup();
    }

    /// <summary>
    /// The panel starts as a zero-size rect at (420, 270) design units, the closed state the shrink
    /// animation returns to.
    /// </summary>
    private void SetItemInfoPopup()
    {
        m_TexItemInfoPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Bg_alpha_2", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Message);
        m_RectItemInfoArea = new Rect(GlobalData.CalScreenWidth(420), GlobalData.CalScreenHeight(270), GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0));
        m_RectItemInfoBg = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(160));
        m_RectItemInfoName = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectItemInfoLevel = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectItemInfoClass = new Rect(GlobalData.CalScreenWidth(50), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectItemInfoStat1 = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectItemInfoStat2 = new Rect(GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
    }
    /// <summary>
    /// Grow: each tick moves the area left 26 and up 8 and adds 24 to its width and 16 to its
    /// height, all times 40 per second, until the width reaches 240, then snaps to (160, 190, 240,
    /// 160); growing takes about 240 / 960 = 0.25 seconds. Shrink reverses the same steps until the
    /// width is 0, then snaps back to (420, 270, 0, 0) and hides the panel.
    /// </summary>
    private void OnAnimationItemInfoPopup()
    {
        if (m_flagItemInfoPopupAni1)
        {
            if (m_RectItemInfoArea.width >= GlobalData.CalScreenWidth(240))
            {
                m_RectItemInfoArea.x = GlobalData.CalScreenWidth(160);
                m_RectItemInfoArea.y = GlobalData.CalScreenHeight(190);
                m_RectItemInfoArea.width = GlobalData.CalScreenWidth(240);
                m_RectItemInfoArea.height = GlobalData.CalScreenHeight(160);
                m_flagItemInfoPopupAni1 = false;
            }
            else
            {
                m_RectItemInfoArea.x -= GlobalData.CalScreenWidth(26) * Time.deltaTime * 40;
                m_RectItemInfoArea.y -= GlobalData.CalScreenHeight(8) * Time.deltaTime * 40;

                m_RectItemInfoArea.width += GlobalData.CalScreenWidth(24) * Time.deltaTime * 40;
                m_RectItemInfoArea.height += GlobalData.CalScreenHeight(16) * Time.deltaTime * 40;
            }
        }
        if (m_flagItemInfoPopupAni2)
        {
            if (m_RectItemInfoArea.width > GlobalData.CalScreenWidth(0))
            {
                m_RectItemInfoArea.x += GlobalData.CalScreenWidth(26) * Time.deltaTime * 40;
                m_RectItemInfoArea.y += GlobalData.CalScreenHeight(8) * Time.deltaTime * 40;

                m_RectItemInfoArea.width -= GlobalData.CalScreenWidth(24) * Time.deltaTime * 40;
                m_RectItemInfoArea.height -= GlobalData.CalScreenHeight(16) * Time.deltaTime * 40;
            }
            else
            {
                m_RectItemInfoArea.x = GlobalData.CalScreenWidth(420);
                m_RectItemInfoArea.y = GlobalData.CalScreenHeight(270);
                m_RectItemInfoArea.width = GlobalData.CalScreenWidth(0);
                m_RectItemInfoArea.height = GlobalData.CalScreenHeight(0);
                m_flagItemInfoPopupAni2 = false;
                m_flagItemInfoPopup = false;
            }
        }
    }
    /// <summary>
    /// Opens the info panel while the pointer is over the item icon and starts closing it once the
    /// pointer leaves. The ClickOnce pair acts as an edge detector, so each enter starts the grow
    /// animation once and each leave starts the shrink once. On touch platforms only the first
    /// touch is tested, and leaving is detected only when no touch is active.
    /// </summary>
    private void MoveItemInfoPopup()
    {
        if (GlobalData.g_SystemInfo.IsPcFlatform())
        {
            // Input.mousePosition counts y from the bottom of the screen while GUI rects count
            // from the top, hence Screen.height minus y.
            if (m_RectItem.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0f)))
            {
                m_flagItemInfoPopup = true;
                if (m_flagItemInfoPopupClickOnce1 == false)
                {
                    m_flagItemInfoPopupAni1 = true;
                    m_flagItemInfoPopupClickOnce1 = true;
                    m_flagItemInfoPopupClickOnce2 = false;
                    m_flagItemInfoPopupAni2 = false;
                }
            }
            else if (m_flagItemInfoPopupClickOnce1 == true && m_flagItemInfoPopupClickOnce2 == false)
            {
                m_flagItemInfoPopupClickOnce2 = true;
                m_flagItemInfoPopupAni2 = true;
                m_flagItemInfoPopupAni1 = false;
                m_flagItemInfoPopupClickOnce1 = false;
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                // The touch position is flipped the same way as the mouse position, so it matches
                // the top-left origin of m_RectItem.
                if (m_RectItem.Contains(new Vector3(Input.GetTouch(0).position.x, Screen.height - Input.GetTouch(0).position.y, 0f)))
                {
                    m_flagItemInfoPopup = true;
                    if (m_flagItemInfoPopupClickOnce1 == false)
                    {
                        m_flagItemInfoPopupAni1 = true;
                        m_flagItemInfoPopupClickOnce1 = true;
                        m_flagItemInfoPopupClickOnce2 = false;
                        m_flagItemInfoPopupAni2 = false;
                    }
                }
            }
            else if (Input.touchCount == 0 && m_flagItemInfoPopupClickOnce1 == true && m_flagItemInfoPopupClickOnce2 == false)
            {
                m_flagItemInfoPopupClickOnce2 = true;
                m_flagItemInfoPopupAni2 = true;
                m_flagItemInfoPopupAni1 = false;
                m_flagItemInfoPopupClickOnce1 = false;
            }
        }
    }
}
