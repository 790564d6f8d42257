/*
 * Draws and runs the screen for visiting another player's home. It shows a visitor counter, the
 * friend's profile and stats, their equipped items with a hover or touch info popup, and a comment
 * wall with a canned-phrase picker. OnStart must run first: it stores the friend, requests their
 * comments and items, and builds popup pieces that the wall drawing also reads. OnFixedUpdate then
 * advances the slide and grow animations and the slot selection, while OnOnGUI draws whichever
 * view the shared flags select. While a popup is open, the global GUI flag is cleared and the
 * FriendInfoUI buttons are paused.
 */
using UnityEngine;
using System.Collections;

public partial class UIOtherHome{
	/// <summary>
	/// The friend being visited, set by OnStart. OnOnGUI and OnStart dereference it and its
	/// m_CommentMgr without a null check, and OnViewInfo also reads m_pBrotherInfo and m_pElderInfo
	/// directly, so the screen expects a friend whose data is filled in.
	/// </summary>
	public Friend	m_pCurFriend;
	
	//전체 프레임
	private VALRERENSprite	m_TexFrame;
	
	/// <summary>
	/// Registered with the shared rect manager under this class's name. The friend's title comment
	/// is drawn in its rect while the wall is closed.
	/// </summary>
	private CRect		m_CRectWallOwnWritingOutSide;
	
	/// <summary>
	/// True while the comment wall is open or sliding. OnOnGUI then draws only the wall and the
	/// phrase popup instead of the info view, and OnAnimationPopup hides the brother model.
	/// </summary>
	private bool		m_flagPopupWall;
	// 휠 인포메이션
	private VALRERENSprite	m_TexInfoBoard;
	// 울 인포메이션
	private VALRERENSprite	m_TexFriendElderTitle;
	private VALRERENSprite	m_TexFriendElderRelBarBg;
	private VALRERENSprite	m_TexFriendElderRelBar;
	private VALRERENSprite  m_TexPopup;
	
	private VALRERENSprite 	m_TexOffline;
	private VALRERENSprite 	m_TexOnline;
	
	// 울 인포메이션 래이아웃
	private Rect		m_RectFirstPopup;
	
	/// <summary>
	/// These inner panels are registered with zero position and size. Drawing reads .rect every
	/// frame instead of caching a Rect, so the panels follow whatever the manager holds for their
	/// key.
	/// </summary>
	private CRect		m_RectFirstPopupInner;
	private CRect		m_RectSecondPopupInner;
	
	// 휠 인포메이션 래이아웃
	private Rect		m_RectInfoBoard;
	
	/// <summary>
	/// Five 25-unit-wide digit slots for today's visitor count, from x 65 to 165. Slot 4 holds the
	/// ones digit, and numbers are right-aligned into the slots.
	/// </summary>
	private Rect[]		m_RectInfoBoardDayVisitNumber = new Rect[5];
	
	/// <summary>
	/// The same five columns for the total visitor count, one row lower at y 435.
	/// </summary>
	private Rect[]		m_RectInfoBoardAllVisitNumber = new Rect[5];
	
	
	// 울 인포메이션 래이아웃
	private Rect		m_RectFriendElderTitle;
	private Rect		m_RectFriendConnectDate;
	private Rect		m_RectFriendConnectImg;
	/// <summary>
	/// Starts at the same origin as the achievement title. OnOnGUI later moves it right past the
	/// title text, once per OnStart.
	/// </summary>
	private Rect		m_RectFriendElderName;
	private Rect		m_RectFriendElderAchievement;
	private Rect		m_RectFriendElderStatus;
	
	private Rect		m_RectFriendElderRel;
	private Rect		m_RectFriendElderRelBarBG;
	private Rect		m_RectFriendElderRelBar;
	private Rect		m_RectFriendElderRelText;
	
	private Rect		m_RectFriendElderRanking;
	private Rect		m_RectFriendElderRankingText;
	
	private Rect		m_RectFriendElderFame;
	private Rect		m_RectFriendElderFameText;
	
	private Rect		m_RectFriendElderNotorious;
	private Rect		m_RectFriendElderNotoriousText;
	
	private Rect		m_RectFriendElderGuild;
	private Rect		m_RectFriendElderGuildText;
	private Rect		m_RectFriendElderGuildImg;
	
	// 휠
	private Rect		m_RectFriendBrotherTitle;
	private Rect		m_RectFriendBrotherName;
	private Rect  		m_RectFriendBrotherStatus;
	private Rect		m_RectFriendBrotherHappy;
	private Rect		m_RectFriendBrotherHappyText;
	private Rect		m_RectFriendBrotherAnnoy;
	private Rect		m_RectFriendBrotherAnnoyText;
	private Rect		m_RectFriendBrotherAtkPwr;
	private Rect		m_RectFriendBrotherAtkPwrText;
	private Rect		m_RectFriendBrotherAngel;
	private Rect		m_RectFriendBrotherAngelText;
	private Rect		m_RectFriendBrotherDevil;
	private Rect		m_RectFriendBrotherDevilText;
	private Rect		m_RectFriendDayPraise;	
	private Rect		m_RectFriendDayGift;
	
	//버튼
	private VALRERENStyle 	m_pBtn1;
	
	// 버튼 1 2 3
	private Rect		m_RectPopupBtn1;
	/// <summary>
	/// Three buttons along the bottom of the info panel, in order praise, gift and open wall;
	/// OnViewInfo handles them.
	/// </summary>
	private Rect		m_RectPopupBtn2;
	private Rect		m_RectPopupBtn3;

	// 휠 인포메이션
	public	int			m_nVisitDayCount;
	/// <summary>
	/// Visitor counts drawn on the board. OnViewVisitInfo refreshes them from the friend's brother
	/// info when it exists; otherwise the last values are drawn again.
	/// </summary>
	public	int			m_nVisitAllCount;
	
	// 구분자
	private VALRERENSprite	m_TexDivide;
	
	// 메시지 팝업
	private Rect		m_RectPopupArea;
	/// <summary>
	/// Wall frame. It is drawn inside the group at m_RectPopupArea, so its position is relative to
	/// the sliding origin.
	/// </summary>
	private Rect		m_RectPopup;
	private Rect		m_RectStickTop;
	private Rect		m_RectStickBottom;

	private Rect		m_RectPopupTextInput;
	private Rect		m_RectPopupDefaultBtn;
	private Rect		m_RectPopupOkBtn;
	private Rect		m_RectPopupCancelBtn;
	
	/// <summary>
	/// Registered in SetItemInfoPopup, not in the constructor, yet read by OnViewPopupWall. The
	/// wall must therefore not be drawn before OnStart has run.
	/// </summary>
	public	CRect		m_RectPopupInner;
	
	// 내가 남긴 글
	private Rect		m_RectWallOwnWriting;	
	
	// View 용
	private VALRERENStyle	m_AlphaStyle;
	
	// 메세지 스크롤
	private Rect		m_RectPopupListScroll;
	/// <summary>
	/// Content size of the wall list. It is not set in the constructor; it is passed by reference
	/// to OnCheckChangeCount together with the comment count.
	/// </summary>
	private Rect		m_RectPopupListScrollView;
	
	/// <summary>
	/// Wall list scroll offset, changed both by the GUI scroll view and by OnDragScroll.
	/// </summary>
	private Vector2		m_PopupListScrollPos;
	
	// 변경 사항 발생 하였는지 Flag
	private int 		m_nCommentCount;					// 월 코멘트 갯수
	
	/// <summary>
	/// Text typed on the wall. A canned phrase chosen in the phrase popup is copied here, and the
	/// field is cleared after a comment is sent.
	/// </summary>
	private string 		m_szPopupTextInput = "";			// 입력 텍스트 창
	
	// Popup Animation
	private int			m_nPopupStatus;						// 팝업 애니메이션 상태값
	
	// 기본 멘트 팝업창
	private CRect		m_rtTexDefaultPopup;
	/// <summary>
	/// Inner panel sprite shared by the info panels, the wall and the phrase popup.
	/// </summary>
	private VALRERENSprite	m_TexDefaultPopupInner;
	private VALRERENSprite	m_TexDefaultPopup;
	private VALRERENSprite	m_TexCursor;
	
	/// <summary>
	/// Group origin of the phrase popup. Like the wall, it starts one full height (480) above the
	/// screen and slides down.
	/// </summary>
	private	Rect		m_RectDefaultPopupArea;
	private	Rect		m_RectDefaultPopup;
	private Rect		m_RectDefaultPopupTitle;
	
	// 버튼 스타일
	private VALRERENStyle	m_stylongBtn;
	
	private Rect		m_RectDefaultOKBtn;
	private Rect		m_RectDefaultCancelBtn;
	
	// 기본 멘트
	private int			m_nDefaultPopupStatus;
	/// <summary>
	/// Set from the press of the canned-phrase button until its slide-out finishes. While it is
	/// set, wall controls are disabled and dragging scrolls the phrase list instead of the wall
	/// list.
	/// </summary>
	private bool		m_flagDefaultPopup=false;
	
	/// <summary>
	/// Index of the selected phrase, 0 to 8, starting at 0. It is kept between openings of the
	/// popup, so OK with no new pick reuses the last choice.
	/// </summary>
	private int			nComment;
	private Vector2		m_PosCommentScroll;
	
	/// <summary>
	/// Nine button rows in the phrase scroll view, 52 units apart and 35 tall. Row 8 starts at 416
	/// and ends at 451, inside the 455-tall view below.
	/// </summary>
	private Rect[] m_RectComment = new Rect[9];
	/// <summary>
	/// Visible window of the phrase list. The content view below is taller, so the list scrolls.
	/// </summary>
	private Rect m_RectCommentScroll = new Rect(GlobalData.CalScreenWidth(254),GlobalData.CalScreenHeight(163),GlobalData.CalScreenWidth(307),GlobalData.CalScreenHeight(140));
	private Rect m_RectCommentScrollView = new Rect(GlobalData.CalScreenWidth(0),GlobalData.CalScreenHeight(0),GlobalData.CalScreenWidth(290),GlobalData.CalScreenHeight(455));
	
	/// <summary>
	/// Closeness as a 0 to 1 fraction of 2000, stored by OnViewInfo next to the bar width.
	/// </summary>
	private float		m_fFriendElderRelBarWidth;
	
	/// <summary>
	/// Starts with no images. OnFixedUpdate writes each equipped item's icon into its normal image,
	/// so after the loop it holds the last item's icon.
	/// </summary>
	private VALRERENStyle	m_GuiStyle;
	//---------------------------------------------
	// 스텟창
	VALRERENSprite		m_TexStatFrame;
	// 장비칸 커서
	VALRERENSprite		m_TexItemSlotCursor;
	
	/// <summary>
	/// Highlight sprites drawn over whichever left tab is active.
	/// </summary>
	VALRERENSprite		m_TexLeftSelectTab1;
	VALRERENSprite		m_TexLeftSelectTab2;
	
	private Rect		m_RectStatFrame;
	private Rect		m_RectStatLeftSelectTab1;
	private Rect		m_RectStatLeftSelectTab2;
	
	private VALRERENStyle m_styRectStatLeftSelectTab1;
	private VALRERENStyle m_styRectStatLeftSelectTab2;
	
	// 장비착용
	private Rect		m_RectChangeBtn;
	// 선택한 장비
	private Item			m_pCurEquipItem;
	// 장비 정보 루트
	public	Inventory 		m_pEquipInventory;
	// 홈의 장비들
	public	BrotherObject	m_pBrotherObject;
	
	/// <summary>
	/// Slot rects indexed by an item template's m_bPos. Only indices 1, 2, 4, 5, 10 and 11 are
	/// filled, laid out as two columns by three rows; the rest stay zero-sized Rects.
	/// </summary>
	private	Rect[] 			m_RectEquipPos = new Rect[12];
	/// <summary>
	/// Position of the '+N' enhance label, indexed the same way as the slots: three units lower and
	/// narrower than the slot.
	/// </summary>
	private	Rect[] 			m_RectEquipItemEnhanceGrade = new Rect[12];			// 장비 강화 등급 Rect

	private bool			m_flagSelectItem;
	private bool			m_flagPopup = false;
	
	// 장비 회전 했는지 체크
	private bool			m_flagRotate = false;
	
	private VALRERENSprite		m_TexItemInfoPopup;
	/// <summary>
	/// Group rect of the item popup. OnFixedUpdate puts its corner at the selected slot's center,
	/// and OnAnimationItemInfoPopup grows it to 240 by 160 and shrinks it back to zero.
	/// </summary>
	public	Rect			m_RectItemInfoArea;			// 인포창이 이동할 수 있는 영역
	public	Rect			m_RectItemInfoBg;
	
	public	Rect			m_RectItemInfoName;
	public	Rect			m_RectItemInfoLevel;
	public	Rect			m_RectItemInfoClass;
	public	Rect			m_RectItemInfoStat1;
	public	Rect			m_RectItemInfoStat2;
	/// <summary>
	/// Created in SetItemInfoPopup. Its SelectedClass follows the left tab through the UILeftTab
	/// setter: 1 for elder, 2 for brother.
	/// </summary>
	ItemSlotTextUI			m_pItemSlotTextUI;

	/// <summary>
	/// Center of the selected slot. The popup grows out of this point and shrinks back to it.
	/// </summary>
	public	float			m_nStartX;	
	public	float			m_nStartY;
	/// <summary>
	/// m_flagItemInfoPopup is true while the popup is shown or shrinking. The Ani flags run the
	/// grow and shrink animations, and the ClickOnce flags make each one start only once per
	/// pointer entry or exit.
	/// </summary>
	public	bool			m_flagItemInfoPopup = false;
	public	bool			m_flagItemInfoPopupAni1 = false;
	public	bool			m_flagItemInfoPopupAni2 = false;
	
	public	bool			m_flagItemInfoPopupClickOnce1 = false;
	public	bool			m_flagItemInfoPopupClickOnce2 = false;

	/// <summary>
	/// False until the first OnOnGUI after OnStart has shifted the friend's name past their title.
	/// </summary>
	private bool			m_flagOnce = false;
	/// <summary>
	/// Last-logout text for an offline friend, recomputed on every info redraw.
	/// </summary>
	private string			m_szLatestDate;
	/// <summary>
	/// Set when the pointer lands on a slot and an item is picked; while it is set, other slots
	/// cannot take the selection. The loop clears it for any slot the pointer is not over, but only
	/// while m_flagItemInfoPopup is false.
	/// </summary>
	private bool			m_flagIn;
	private UISideTwoTab	m_eUILeftTab;

	/// <summary>
	/// Loads every sprite and style and builds the fixed layout. Each rect is written in design
	/// units and converted through CalScreenWidth and CalScreenHeight, so the layout scales with
	/// the screen. It also turns the global GUI flag on, and OnOnGUI copies that flag into
	/// GUI.enabled.
	/// </summary>
	public UIOtherHome()
	{
		GlobalData.g_flagGUIEnabled = true;
		
		m_TexFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		m_TexInfoBoard = VALRERENAtlasManager.Instance.getVALRERENSprite("Popup_friend_visitor count", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		m_AlphaStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "Frame_Bg_alpha", "Frame_Bg_alpha", null);
		
		// Registered by class and field name with zero position and size. The rect actually drawn
		// is read from the returned CRect at draw time.
		m_CRectWallOwnWritingOutSide = UIManager.CommonUIRectManager.RegisterRect(typeof(UIOtherHome).ToString(), "m_CRectWallOwnWritingOutSide",0,0,0,0);
		
		m_TexFriendElderTitle = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_User notice", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		m_TexFriendElderRelBarBg = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		m_TexFriendElderRelBar = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		m_TexPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("window_small", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		m_TexOnline = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Community_On", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
		m_TexOffline = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Community_Off", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
		
		// 방문자 수 보드
		m_RectInfoBoard = new Rect(GlobalData.CalScreenWidth(5), GlobalData.CalScreenHeight(355), GlobalData.CalScreenWidth(201), GlobalData.CalScreenHeight(123));
		
		// Digit slots step 25 units to the right. Index 0 is the ten-thousands place and index 4
		// is the ones place.
		m_RectInfoBoardDayVisitNumber[0] = new Rect(GlobalData.CalScreenWidth(65),  GlobalData.CalScreenHeight(400), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		m_RectInfoBoardDayVisitNumber[1] = new Rect(GlobalData.CalScreenWidth(90),  GlobalData.CalScreenHeight(400), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		m_RectInfoBoardDayVisitNumber[2] = new Rect(GlobalData.CalScreenWidth(115), GlobalData.CalScreenHeight(400), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		m_RectInfoBoardDayVisitNumber[3] = new Rect(GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(400), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		m_RectInfoBoardDayVisitNumber[4] = new Rect(GlobalData.CalScreenWidth(165), GlobalData.CalScreenHeight(400), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		
		// The total-count row uses the same columns, 35 units lower.
		m_RectInfoBoardAllVisitNumber[0] = new Rect(GlobalData.CalScreenWidth(65),  GlobalData.CalScreenHeight(435), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		m_RectInfoBoardAllVisitNumber[1] = new Rect(GlobalData.CalScreenWidth(90),  GlobalData.CalScreenHeight(435), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		m_RectInfoBoardAllVisitNumber[2] = new Rect(GlobalData.CalScreenWidth(115), GlobalData.CalScreenHeight(435), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		m_RectInfoBoardAllVisitNumber[3] = new Rect(GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(435), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		m_RectInfoBoardAllVisitNumber[4] = new Rect(GlobalData.CalScreenWidth(165), GlobalData.CalScreenHeight(435), GlobalData.CalScreenWidth(25), GlobalData.CalScreenHeight(25));
		
		// 울 인포메이션 래이아웃
		m_RectFirstPopup = new Rect(GlobalData.CalScreenWidth(445), GlobalData.CalScreenHeight(60), GlobalData.CalScreenWidth(331), GlobalData.CalScreenHeight(419));
		
		m_RectFriendElderTitle = new Rect(GlobalData.CalScreenWidth(460), GlobalData.CalScreenHeight(65), GlobalData.CalScreenWidth(113), GlobalData.CalScreenHeight(27));
		m_RectFriendConnectDate = new Rect(GlobalData.CalScreenWidth(580), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(31));
		m_RectFriendConnectImg = new Rect(GlobalData.CalScreenWidth(740), GlobalData.CalScreenHeight(65), GlobalData.CalScreenWidth(21), GlobalData.CalScreenHeight(28));
		m_RectFriendElderName = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(25));
		// The achievement title and the name share the origin 480,117. OnOnGUI later moves the
		// name right by the title's width so the two do not overlap.
		m_RectFriendElderAchievement = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(25));
		m_RectFriendElderStatus = new Rect(GlobalData.CalScreenWidth(615), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		
		m_RectFriendElderRel = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(147), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		// The bar background, the bar and the percent text share one rect. OnViewInfo narrows only
		// the bar's width to show closeness.
		m_RectFriendElderRelBarBG = new Rect(GlobalData.CalScreenWidth(545), GlobalData.CalScreenHeight(147), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
		m_RectFriendElderRelBar = new Rect(GlobalData.CalScreenWidth(545), GlobalData.CalScreenHeight(147), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
		m_RectFriendElderRelText = new Rect(GlobalData.CalScreenWidth(545), GlobalData.CalScreenHeight(147), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
		
		m_RectFriendElderRanking = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(172), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendElderRankingText = new Rect(GlobalData.CalScreenWidth(520), GlobalData.CalScreenHeight(172), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		
		m_RectFriendElderFame = new Rect(GlobalData.CalScreenWidth(630), GlobalData.CalScreenHeight(172), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendElderFameText = new Rect(GlobalData.CalScreenWidth(670), GlobalData.CalScreenHeight(172), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		
		m_RectFriendElderNotorious = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(197), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendElderNotoriousText = new Rect(GlobalData.CalScreenWidth(520), GlobalData.CalScreenHeight(197), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		
		m_RectFriendElderGuild = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(222), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendElderGuildText = new Rect(GlobalData.CalScreenWidth(520), GlobalData.CalScreenHeight(222), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(25));
		m_RectFriendElderGuildImg = new Rect(GlobalData.CalScreenWidth(680), GlobalData.CalScreenHeight(202), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(40));
		
		// 휠
		m_RectFriendBrotherTitle = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(265), GlobalData.CalScreenWidth(97), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherName = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(290), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherStatus = new Rect(GlobalData.CalScreenWidth(615), GlobalData.CalScreenHeight(290), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherHappy = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(315), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherHappyText = new Rect(GlobalData.CalScreenWidth(540), GlobalData.CalScreenHeight(315), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherAnnoy = new Rect(GlobalData.CalScreenWidth(630), GlobalData.CalScreenHeight(315), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherAnnoyText = new Rect(GlobalData.CalScreenWidth(690), GlobalData.CalScreenHeight(315), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherAtkPwr = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(340), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherAtkPwrText = new Rect(GlobalData.CalScreenWidth(540), GlobalData.CalScreenHeight(340), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherAngel = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(365), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherAngelText = new Rect(GlobalData.CalScreenWidth(540), GlobalData.CalScreenHeight(365), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherDevil = new Rect(GlobalData.CalScreenWidth(630), GlobalData.CalScreenHeight(365), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendBrotherDevilText = new Rect(GlobalData.CalScreenWidth(690), GlobalData.CalScreenHeight(365), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendDayPraise = new Rect(GlobalData.CalScreenWidth(610), GlobalData.CalScreenHeight(390), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		m_RectFriendDayGift = new Rect(GlobalData.CalScreenWidth(680), GlobalData.CalScreenHeight(390), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		
		//버튼
		m_pBtn1 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect", null);
		
		// Praise and gift buttons are 86 wide and the wall button 66, spaced about 95 units apart.
		m_RectPopupBtn1 = new Rect(GlobalData.CalScreenWidth(500), GlobalData.CalScreenHeight(432), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(40));
		m_RectPopupBtn2 = new Rect(GlobalData.CalScreenWidth(595), GlobalData.CalScreenHeight(432), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(40));
		m_RectPopupBtn3 = new Rect(GlobalData.CalScreenWidth(690), GlobalData.CalScreenHeight(432), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(40));
		
		// 구분자
		m_TexDivide = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_blackbox_line", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		
		// 메시지 팝업
		m_RectPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
		// The wall group starts at y -480, one full design height above the screen, and
		// OnAnimationPopup slides it down to 0. m_RectPopup and the controls below are placed
		// inside that group.
		m_RectPopup = new Rect(GlobalData.CalScreenWidth(35), GlobalData.CalScreenHeight(63), GlobalData.CalScreenWidth(740), GlobalData.CalScreenHeight(418));
		
		// Inner panels are registered by name with a zero rect. Their drawn placement comes from
		// the returned CRect each frame.
		m_RectFirstPopupInner = UIManager.CommonUIRectManager.RegisterRect("UIOtherHome", "m_RectFirstPopupInner",0,0,0,0);
		m_RectSecondPopupInner = UIManager.CommonUIRectManager.RegisterRect("UIOtherHome", "m_RectSecondPopupInner",0,0,0,0);
		
		// The text box and its OK button share a row near the top of the wall. The canned-phrase
		// and cancel buttons sit at the bottom.
		m_RectPopupTextInput = new Rect(GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(190), GlobalData.CalScreenWidth(550), GlobalData.CalScreenHeight(65));
		m_RectPopupOkBtn = new Rect(GlobalData.CalScreenWidth(644), GlobalData.CalScreenHeight(200), GlobalData.CalScreenWidth(82), GlobalData.CalScreenHeight(43));
		m_RectPopupDefaultBtn = new Rect(GlobalData.CalScreenWidth(560), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(82), GlobalData.CalScreenHeight(43));
		m_RectPopupCancelBtn = new Rect(GlobalData.CalScreenWidth(660), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(82), GlobalData.CalScreenHeight(43));
		
		// 내가 남긴 글
		m_RectWallOwnWriting = new Rect(GlobalData.CalScreenWidth(165), GlobalData.CalScreenHeight(120), GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(65));
		
		// 메세지 스크롤
		m_RectPopupListScroll = new Rect(GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(265), GlobalData.CalScreenWidth(688), GlobalData.CalScreenHeight(150));
		
		// 기본 멘트 팝업창
		m_TexDefaultPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("window", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		// Phrase popup frame and inner panel. The cursor sprite marks the chosen row.
		m_TexDefaultPopupInner = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		m_rtTexDefaultPopup = UIManager.CommonUIRectManager.RegisterRect("UIOtherHome", "m_rtTexDefaultPopup",0,0,0,0);
		m_TexCursor = VALRERENAtlasManager.Instance.getVALRERENSprite("longbutton_select", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		
		// Same off-screen start as the wall, so the same slide logic moves both popups.
		m_RectDefaultPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
		m_RectDefaultPopup = new Rect(GlobalData.CalScreenWidth(222), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
		m_RectDefaultPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(113), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
		
		// 기본 멘트 목록
		float fCommentY = 0;
		// Each row is 52 design units below the previous one, giving rows at 0, 52, 104 and so on
		// up to 416.
		for(int i=0;i<9;i++)
		{
			m_RectComment[i] = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fCommentY), GlobalData.CalScreenWidth(290), GlobalData.CalScreenHeight(35));
			fCommentY += 52;
		}
		
		// 버튼 스타일
		m_stylongBtn = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "longbutton_ing", "longbutton_select", null);
		
		// OK and cancel buttons of the phrase popup, side by side under the list.
		m_RectDefaultOKBtn = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
		m_RectDefaultCancelBtn = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
		
		// Style with no images. OnFixedUpdate fills its normal image per item.
		m_GuiStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon, null, null, null);
		
		// 스텟창
		m_TexStatFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("equipui", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		// 장비칸 커서
		m_TexItemSlotCursor = VALRERENAtlasManager.Instance.getVALRERENSprite("selectcursor", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		
		m_TexLeftSelectTab1 = VALRERENAtlasManager.Instance.getVALRERENSprite("info_button_elder_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		m_TexLeftSelectTab2 = VALRERENAtlasManager.Instance.getVALRERENSprite("info_button_brother_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		
		m_RectStatFrame = new Rect(GlobalData.CalScreenWidth(43), GlobalData.CalScreenHeight(67), GlobalData.CalScreenWidth(144), GlobalData.CalScreenHeight(221));
		m_RectStatLeftSelectTab1 = new Rect(GlobalData.CalScreenWidth(-11), GlobalData.CalScreenHeight(79), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(96));
		m_RectStatLeftSelectTab2 = new Rect(GlobalData.CalScreenWidth(-11), GlobalData.CalScreenHeight(184), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(96));
		
		// Each tab button has a normal image and an effect image; the effect image is also drawn
		// over the active tab in OnViewStat.
		m_styRectStatLeftSelectTab1 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "info_button_elder", "info_button_elder_effect", null);
		m_styRectStatLeftSelectTab2 = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "info_button_brother", "info_button_brother_effect", null);
		
		// 장비 슬롯 위치
		m_RectEquipPos[2]  = new Rect(GlobalData.CalScreenWidth(43),  GlobalData.CalScreenHeight(69),  GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
		// Slot grid: indices 2 and 10 on the top row, 1 and 4 in the middle, 11 and 5 at the
		// bottom; columns at x 43 and 120.
		m_RectEquipPos[10] = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(69),  GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
		m_RectEquipPos[1]  = new Rect(GlobalData.CalScreenWidth(43),  GlobalData.CalScreenHeight(145), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
		m_RectEquipPos[4]  = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(145), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
		m_RectEquipPos[11] = new Rect(GlobalData.CalScreenWidth(43),  GlobalData.CalScreenHeight(222), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
		m_RectEquipPos[5]  = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(222), GlobalData.CalScreenWidth(68), GlobalData.CalScreenHeight(68));
		
		// 장비 강화 등급 위치
		m_RectEquipItemEnhanceGrade[2]  = new Rect(GlobalData.CalScreenWidth(43),  GlobalData.CalScreenHeight(72),  GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));
		// Enhance labels mirror the slot grid, three units lower, so the '+N' sits on the icon.
		m_RectEquipItemEnhanceGrade[10] = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(72),  GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));
		m_RectEquipItemEnhanceGrade[1]  = new Rect(GlobalData.CalScreenWidth(43),  GlobalData.CalScreenHeight(148), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));
		m_RectEquipItemEnhanceGrade[4]  = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(148), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));
		m_RectEquipItemEnhanceGrade[11] = new Rect(GlobalData.CalScreenWidth(43),  GlobalData.CalScreenHeight(225), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));
		m_RectEquipItemEnhanceGrade[5]  = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(225), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(68));
		
		// 장비착용
		m_RectChangeBtn = new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(430), GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(40));
	}

    /// <summary>
    /// Setting the tab also pushes the matching class to the slot text UI, 1 for elder and 2 for
    /// brother, when that UI exists. On the first OnStart it does not exist yet, so
    /// SetItemInfoPopup repeats the mapping after creating it.
    /// </summary>
    public UISideTwoTab UILeftTab
    {
        get { return m_eUILeftTab; }
        set
        {
            m_eUILeftTab = value;
            if (m_pItemSlotTextUI != null)
            {
                switch (m_eUILeftTab)
                {
                    case UISideTwoTab.Elder: m_pItemSlotTextUI.SelectedClass = 1; break;
                    case UISideTwoTab.Brother: m_pItemSlotTextUI.SelectedClass = 2; break;
                }
            }
        }
    }
	/// <summary>
	/// Binds the screen to a friend and starts loading their data. It selects the brother tab,
	/// requests the friend's comments and brother-side items, opens the wall at once if the
	/// player's character asks for it, and rebuilds the item popup pieces. It also arms the
	/// one-time name shift in OnOnGUI.
	/// </summary>
	public void OnStart(Friend pCurFriend)
	{
		// Set before SetItemInfoPopup runs, so the slot text UI created there picks class 2 for
		// the brother tab.
		UILeftTab = UISideTwoTab.Brother;
		
		m_pCurFriend = pCurFriend;
		
		if (m_pCurFriend != null)
		{
			// A friend without a comment manager gets an empty one, so later drawing can read
			// m_CommentMgr without a null check.
			if(m_pCurFriend.m_CommentMgr==null)
			{
				m_pCurFriend.m_CommentMgr = new CommentMgr();
			}
			// Asks for this friend's comment list by object ID.
			SingleTon.MyChar.OnSendCommentList(m_pCurFriend.m_dwObjectID);
		}
		
		// When the player's character has m_flagOtherWall set, the screen opens straight onto the
		// comment wall, which OnAnimationPopup then slides in.
		if(SingleTon.MyChar.m_flagOtherWall==true)
		{
			m_flagPopupWall = true;
		}
		
		// Requests the equipped items with side 1, the same value OnChaneEquip sends for the
		// brother tab chosen above.
		if(m_pCurFriend!=null)
		{
			// 접속한 사람의 장비 정보를 요청한다.
			SingleTon.MyChar.SendCS_IM_OBJECTINVENTORYITEMLIST_REQ(1, m_pCurFriend.m_dwObjectID);
		}

		// Rebuilds the item popup pieces, including m_RectPopupInner, which the wall drawing
		// needs.
		SetItemInfoPopup();
		
		// 울 모드에서 전체 오프라인 문구를 뛰어준다.
		m_flagOnce = false;
		// For an offline friend the latest logout is computed here as well. The result is not
		// stored, and OnViewInfo computes it again each frame.
		if(m_pCurFriend.m_bFlagConnect==0)
		{
			GlobalData.GetLatestLogout(m_pCurFriend);		
		}		
	}
	
	/// <summary>
	/// Per-tick logic: scroll dragging, popup slides, the item popup's grow, shrink and hover
	/// tracking, the one-time event costume and slot hit-testing. Animation runs before selection,
	/// so a slot picked on this tick starts its popup on the next tick.
	/// </summary>
	public void OnFixedUpdate()
	{
		OnDragScroll();
		OnAnimationPopup();
		
		// Only a selected item has a popup to animate and a slot to watch.
		if(m_pCurEquipItem!=null)
		{
			// 커서 효과 넣음
			OnAnimationItemInfoPopup();

			// 아이템 슬롯 캐릭터 착용
			MoveItemInfoPopup(m_RectEquipPos[m_pCurEquipItem.m_pItemTemplate.m_bPos]);
		}
			
		// Nothing below runs until m_pEquipInventory has been assigned.
		if(m_pEquipInventory==null)
		{
			return;
		}
		
		// Runs once per effect manager. Active effects put event items 16 and 17 on the brother
		// model. The manager is then emptied and dropped and the cached model cleared, so the
		// block stays idle until a new manager is attached. OnAnimationPopup finds the model again
		// by name on a later tick.
		if(m_pCurFriend!=null && m_pBrotherObject != null && m_pCurFriend.m_pBrotherInfo!=null && m_pCurFriend.m_pBrotherInfo.m_PositiveEffectMgr!=null)
		{
			// 크리스마스 아이템 착용
			if(m_pCurFriend.m_pBrotherInfo.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_SantaCloth))
			{
				m_pBrotherObject.OnEquipEventItem(16);
			}
			// 한복 아이템 착용
			if(m_pCurFriend.m_pBrotherInfo.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_Hanbok))
			{
				m_pBrotherObject.OnEquipEventItem(17);
			}
			m_pCurFriend.m_pBrotherInfo.m_PositiveEffectMgr.RemoveAll();
			m_pCurFriend.m_pBrotherInfo.m_PositiveEffectMgr = null;					
			m_pBrotherObject = null;
		}		
		
		// Hit-tests every equipped item's slot against the pointer, loading icons on demand.
		ArrayList arrItem = m_pEquipInventory.GetList();
		for (byte i = 0; i < arrItem.Count; i++)
		{
			Item pItem = (Item)arrItem[i];
			
			if (pItem.m_pItemTemplate.m_sptIconTexture==null)
			{
				pItem.m_pItemTemplate.OnIconLoad(pItem.m_pItemTemplate.m_szIconName);
			}
			// The shared style ends the loop holding the last item's icon.
			m_GuiStyle.normal = pItem.m_pItemTemplate.m_sptIconTexture;
			
			// On PC the mouse is checked every tick. On other platforms the check runs only while
			// a touch is down.
			if(GlobalData.g_SystemInfo.IsPcFlatform())
			{
				// Input.mousePosition counts y from the bottom while GUI rects count from the top,
				// so y is flipped with Screen.height.
				if (m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
				{
					// A new pick happens only when m_flagIn is not already holding a slot.
					if(!m_flagIn)
					{
						m_pCurEquipItem = pItem;
						m_flagSelectItem = false;
	
						// The popup origin is the slot center. For slot 2, at design x 43 with
						// width 68, that is 43 + 34 = 77, and y is 69 + 34 = 103, before scaling.
						m_nStartX = m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].width / 2 + m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].x;
						m_nStartY = m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].height / 2 + m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].y;			
						
						m_RectItemInfoArea.x = m_nStartX;
						m_RectItemInfoArea.y = m_nStartY;			
										
						m_flagIn = true;
					}
				}
				else
				{
					// Leaving a slot releases m_flagIn only while m_flagItemInfoPopup is false,
					// that is before the popup has opened or after its shrink has finished.
					if(!m_flagItemInfoPopup)
					{
						m_flagIn = false;
					}
				}
			}
			else
			{
				// Touch builds the same selection, but only while a touch is held, and it still
				// tests Input.mousePosition.
				if(Input.touchCount>0)
				{
					if (m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
					{
						if(!m_flagIn)
						{
							m_pCurEquipItem = pItem;
							m_flagSelectItem = false;
		
							m_nStartX = m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].width / 2 + m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].x;
							m_nStartY = m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].height / 2 + m_RectEquipPos[pItem.m_pItemTemplate.m_bPos].y;			
							
							m_RectItemInfoArea.x = m_nStartX;
							m_RectItemInfoArea.y = m_nStartY;			
										
							m_flagIn = true;
						}
					}
					else
					{
						// Same release rule as on PC, checked only while a touch is down.
						if(!m_flagItemInfoPopup)
						{
							m_flagIn = false;
						}
					}
				}
			}
		}			
	}
	
	/// <summary>
	/// Draws either the wall, with the phrase popup over it, or the normal info view. Then, once
	/// per OnStart, it shifts the name label past the friend's title.
	/// </summary>
	public void OnOnGUI()
	{
		// The global flag is cleared while a popup is open and disables the controls drawn after
		// this point. OnViewPopupWall and OnViewDefaultPopup override GUI.enabled for their own
		// controls.
		GUI.enabled = GlobalData.g_flagGUIEnabled;
		
		if(m_flagPopupWall==true)
		{
			OnViewPopupWall();
			
			if(m_flagDefaultPopup)
			{
				OnViewDefaultPopup();
			}
		}
		else
		{
			// The friend's title comment is shown outside the wall only when it is non-empty.
			if(m_pCurFriend.m_CommentMgr.m_TitleComment.m_szMessage!=null && m_pCurFriend.m_CommentMgr.m_TitleComment.m_szMessage.Length!=0)
			{
				GUI.Label(m_CRectWallOwnWritingOutSide.rect, m_pCurFriend.m_CommentMgr.m_TitleComment.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.TextField_CM_BW));
			}
			
			OnViewInfo();
			OnViewStat();
			// The item popup is drawn last so it lies over the slots.
			if(m_pCurEquipItem != null)
			{
				OnViewItemInfoPopup();
			}			
		}
		
		// Measured only once after each OnStart. The title name is sized in the Text20 style, and
		// a non-empty width gets a 5-unit gap: a title 80 wide moves the name to the scaled 480
		// plus 85.
		if(m_flagOnce == false)
		{
			string szName = string.Empty;
			
			//칭호
			if(m_pCurFriend.m_pBrotherInfo != null)
			{
				AchievementTemplate pTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate(m_pCurFriend.m_pBrotherInfo.m_wTitleID);
				if(pTemplate != null)	szName = pTemplate.m_szTitleName; 
			}	

			// Without brother info or a matching template, the name stays empty and measures 0, so
			// the name label keeps its base position.
			GUIContent pContent = new GUIContent(szName);
			float lenth = GlobalData.GetGUIStyle(eGUIStyle.Text20).CalcSize(pContent).x;
			if(lenth != 0)
				lenth += 5;
			
			// Rebuilds the name rect with the offset. The offset is added after the base x has
			// been scaled.
			m_RectFriendElderName = new Rect(GlobalData.CalScreenWidth(480) + lenth, GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(25));
			
			m_flagOnce = true;
		}
	}
	
	/// <summary>
	/// Draws the equipment frame and the elder and brother tabs. A tab press switches side: it
	/// updates the slot text class, clears the selection and requests that side's items before the
	/// slots are drawn.
	/// </summary>
	private void OnViewStat()
	{
		FCGUIExtendStatic.DrawTexture(m_RectStatFrame, m_TexStatFrame);
		
		if(FCGUIExtendStatic.Button(m_RectStatLeftSelectTab1, m_styRectStatLeftSelectTab1))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			
			// The setter pushes the new class to the slot text UI before the selection is cleared
			// and the new list is requested.
			UILeftTab = UISideTwoTab.Elder;
			SetLeftTabPos();
			OnChaneEquip(); // 장비 교체
		}
		
		if(FCGUIExtendStatic.Button(m_RectStatLeftSelectTab2, m_styRectStatLeftSelectTab2))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			
			UILeftTab = UISideTwoTab.Brother;
			SetLeftTabPos();
			OnChaneEquip(); // 장비 교체
		}			
		
		// The highlight sprite goes over the active tab and is drawn after both buttons, so it
		// covers the pressed one.
		switch(UILeftTab)
		{
			case UISideTwoTab.Elder:		FCGUIExtendStatic.DrawTexture(m_RectStatLeftSelectTab1, m_TexLeftSelectTab1);		break;
			case UISideTwoTab.Brother:		FCGUIExtendStatic.DrawTexture(m_RectStatLeftSelectTab2, m_TexLeftSelectTab2);		break;
		}

		OnViewEquippedItem();
	}
	
	/// <summary>
	/// Draws each item's icon in its m_bPos slot, a '+N' label for enhanced items, and the cursor
	/// over the selected item. The selection is matched by m_dwID, so a new list object for the
	/// same item still shows as selected.
	/// </summary>
	private void OnViewEquippedItem()
	{
		if(m_pEquipInventory==null)
		{
			return;
		}
			
		ArrayList arrItem = m_pEquipInventory.GetList();
		for (byte i = 0; i < arrItem.Count; i++)
		{
			Item pItem = (Item)arrItem[i];
			
			// Icons are loaded the first time they are needed.
			if (pItem.m_pItemTemplate.m_sptIconTexture==null)
			{
				pItem.m_pItemTemplate.OnIconLoad(pItem.m_pItemTemplate.m_szIconName);
			}
			FCGUIExtendStatic.DrawTexture(m_RectEquipPos[pItem.m_pItemTemplate.m_bPos], pItem.m_pItemTemplate.m_sptIconTexture);
			// A grade of 0 or lower shows no label; a grade of 3 reads '+3'.
			if(pItem.m_nEnhanceGrade>0)
			{
				GUI.Label(m_RectEquipItemEnhanceGrade[pItem.m_pItemTemplate.m_bPos], "+" + pItem.m_nEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text36));
			}
			
			if(m_pCurEquipItem!=null && pItem.m_dwID ==m_pCurEquipItem.m_dwID)
			{
				FCGUIExtendStatic.DrawTexture(m_RectEquipPos[pItem.m_pItemTemplate.m_bPos], m_TexItemSlotCursor);
			}			
		}	
	}
	
	/// <summary>
	/// Both tabs clear the selected item, so no popup stays open for an item from the other side.
	/// </summary>
	private void SetLeftTabPos()
	{	// 텝 전환하면 아이템 선택 제거
		switch(UILeftTab)
		{
			case UISideTwoTab.Elder:
				m_pCurEquipItem = null;
				break;
			case UISideTwoTab.Brother:
				m_pCurEquipItem = null;
				break;
		}			
	}
	
	/// <summary>
	/// Requests the visited friend's equipped items for the active side: 1 for the brother tab, 0
	/// for the elder tab. m_pEquipInventory is read as it stands in the meantime.
	/// </summary>
	private void OnChaneEquip()
	{
		if(UILeftTab==UISideTwoTab.Brother)
		{
			if(m_pCurFriend!=null)
			{
				// 접속한 사람의 장비 정보를 요청한다.
				SingleTon.MyChar.SendCS_IM_OBJECTINVENTORYITEMLIST_REQ(1, m_pCurFriend.m_dwObjectID);
			}
		}
		else
		{
			if(m_pCurFriend!=null)
			{
				// 접속한 사람의 장비 정보를 요청한다.
				SingleTon.MyChar.SendCS_IM_OBJECTINVENTORYITEMLIST_REQ(0, m_pCurFriend.m_dwObjectID);
			}
		}
	}
	
	// 18-1. 울정보 보기
	private void OnViewInfo()
	{
		// Draws the visitor board, the friend's profile, closeness, rank, fame, guild and brother
		// stats, plus the praise, gift and wall buttons. Nothing is drawn without a friend. Past
		// this check, m_pBrotherInfo and m_pElderInfo are dereferenced as well.
		if(m_pCurFriend==null)
		{
			return;
		}

		// 방문자 이미지, 방문자 수
		OnViewVisitInfo();
		
		// The outer panel first, then the two registered inner panels over it.
		FCGUIExtendStatic.DrawTexture(m_RectFirstPopup, m_TexPopup);

		FCGUIExtendStatic.DrawTexture(m_RectFirstPopupInner.rect, m_TexDefaultPopupInner);
		FCGUIExtendStatic.DrawTexture(m_RectSecondPopupInner.rect, m_TexDefaultPopupInner);
		
		// With 		140
		// 2000 	100
		// x  		pCurFriend.m_wClose
		// pCurFriend.m_wClose / 2000 * 140 = x 
		
		m_RectFriendElderRelBar.width = m_pCurFriend.m_wClose / 2000f * GlobalData.CalScreenWidth(140);
		// Closeness is scaled against 2000. An m_wClose of 1000 gives a bar 0.5 × 140 = 70 units
		// wide and a stored fraction of 0.5, and the label shows 1000 / 20 = 50%.
		m_fFriendElderRelBarWidth = m_pCurFriend.m_wClose / 2000f;
		
		FCGUIExtendStatic.DrawTexture(m_RectFriendElderTitle, m_TexFriendElderTitle);
		
		// Connection state is shown only when the global flag allows. Offline friends get their
		// last-logout text and an offline icon; online friends get a fixed string and an online
		// icon.
		if(GlobalData.g_flagShowConnentImg)
		{
			if(m_pCurFriend.m_bFlagConnect == 0)
			{
				m_szLatestDate = GlobalData.GetLatestLogout(m_pCurFriend);
				
				FCGUIExtendStatic.DrawTexture(m_RectFriendConnectImg, m_TexOffline);
				
				GUI.Label(m_RectFriendConnectDate, m_szLatestDate, GlobalData.GetGUIStyle(eGUIStyle.Text40));
			}
			else
			{
				GUI.Label(m_RectFriendConnectDate, StringData.GetStringData(StringData.GlobalData_1), GlobalData.GetGUIStyle(eGUIStyle.Text40));
				FCGUIExtendStatic.DrawTexture(m_RectFriendConnectImg, m_TexOnline);
			}
		}
		
		// The name rect was shifted in OnOnGUI so the name sits after the title drawn on the next
		// line.
		GUI.Label(m_RectFriendElderName, m_pCurFriend.m_szName + "[Lv." + m_pCurFriend.m_wLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		GlobalData.g_AchievementTemplateMgr.OnDrawTitle(m_pCurFriend.m_pBrotherInfo.m_wTitleID,m_RectFriendElderAchievement,TextAnchor.MiddleLeft);
		
		GUI.Label(m_RectFriendElderRel, StringData.GetStringData(StringData.UICommunity_33), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		FCGUIExtendStatic.DrawTexture(m_RectFriendElderRelBarBG, m_TexFriendElderRelBarBg);
		
		// The bar texture is drawn only on Repaint events.
		if(Event.current.type == EventType.Repaint)
		{
			FCGUIExtendStatic.DrawTexture(m_RectFriendElderRelBar, m_TexFriendElderRelBar);		
		}
		GUI.Label(m_RectFriendElderRelText, (m_pCurFriend.m_wClose/20)+"%", GlobalData.GetGUIStyle(eGUIStyle.Text1));

		GUI.Label(m_RectFriendElderRanking, StringData.GetStringData(StringData.UICommunity_34), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		GUI.Label(m_RectFriendElderRankingText, "" + m_pCurFriend.m_pElderInfo.m_dwRank, GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		GUI.Label(m_RectFriendElderFame, StringData.GetStringData(StringData.UIBrotherStatus_43), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		GUI.Label(m_RectFriendElderFameText, "" + m_pCurFriend.m_pElderInfo.m_wFame, GlobalData.GetGUIStyle(eGUIStyle.Text30));

		GUI.Label(m_RectFriendElderNotorious, StringData.GetStringData(StringData.UICommunity_35), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		GUI.Label(m_RectFriendElderNotoriousText, "" + m_pCurFriend.m_pElderInfo.m_wNotorious, GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		// The guild rows appear only when the guild ID is nonzero.
		if(m_pCurFriend.m_dwGuildID!=0)
		{
			GUI.Label(m_RectFriendElderGuild, StringData.GetStringData(StringData.UICommunity_36), GlobalData.GetGUIStyle(eGUIStyle.Text30));
			GUI.Label(m_RectFriendElderGuildText, "<" + m_pCurFriend.m_szGuildName + ">", GlobalData.GetGUIStyle(eGUIStyle.Text30));
		}		
		
		GUI.Label(m_RectFriendBrotherTitle, StringData.GetStringData(StringData.GlobalData_7), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		GUI.Label(m_RectFriendBrotherName, m_pCurFriend.m_pBrotherInfo.m_szName + "[Lv." + m_pCurFriend.m_pBrotherInfo.m_wLevel + "]", GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		// A brother status of 0 picks one line of text; any other value picks the other.
		if(m_pCurFriend.m_pBrotherInfo.m_wStatus==0)
		{
			GUI.Label(m_RectFriendBrotherStatus, StringData.GetStringData(StringData.UICommunity_37), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		}
		else
		{	// "열심히 수련중..."		
			GUI.Label(m_RectFriendBrotherStatus, StringData.GetStringData(StringData.UICommunity_38), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		}
		
		GUI.Label(m_RectFriendBrotherHappy, StringData.GetStringData(StringData.UICommunity_39), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		// Brother stats are shown halved as percentages. An m_wHappy of 150 shows 75%, and 151
		// also shows 75%, because the fraction is dropped.
		GUI.Label(m_RectFriendBrotherHappyText, ((int)(m_pCurFriend.m_pBrotherInfo.m_wHappy/2)).ToString()+"%", GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		GUI.Label(m_RectFriendBrotherAnnoy, StringData.GetStringData(StringData.UICommunity_43), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		GUI.Label(m_RectFriendBrotherAnnoyText, ((int)(m_pCurFriend.m_pBrotherInfo.m_wAnnoy/2)).ToString()+"%", GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		GUI.Label(m_RectFriendBrotherAtkPwr, StringData.GetStringData(StringData.UIOtherHome_18), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		GUI.Label(m_RectFriendBrotherAtkPwrText, ((int)(m_pCurFriend.m_pBrotherInfo.m_wAtkPwr/2)).ToString()+"%", GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		GUI.Label(m_RectFriendBrotherAngel, StringData.GetStringData(StringData.UIOtherHome_19), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		GUI.Label(m_RectFriendBrotherAngelText, ((int)(m_pCurFriend.m_pBrotherInfo.m_wAngel/2)).ToString()+"%", GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		GUI.Label(m_RectFriendBrotherDevil, StringData.GetStringData(StringData.UIOtherHome_20), GlobalData.GetGUIStyle(eGUIStyle.Text30));
		GUI.Label(m_RectFriendBrotherDevilText, ((int)(m_pCurFriend.m_pBrotherInfo.m_wDevil/2)).ToString()+"%", GlobalData.GetGUIStyle(eGUIStyle.Text30));
		
		// 칭찬하기
		if(FCGUIExtendStatic.Button(m_RectPopupBtn1, m_pBtn1, StringData.GetStringData(StringData.UIOtherHome_0)))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			
			// A fake friend who is not in the player's friend list gets a message instead. The
			// return ends this method for the pass, so the buttons after it are not drawn this
			// time.
			if(m_pCurFriend.m_bFakeFriend && SingleTon.MyChar.m_FriendMgr.GetFriend(m_pCurFriend.m_dwObjectID)==null)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIOtherHome_1));
				return;
			}
			SingleTon.MyChar.OnSendPrise(m_pCurFriend.m_dwObjectID);
		}
		
		// 선물주기
		if(FCGUIExtendStatic.Button(m_RectPopupBtn2, m_pBtn1, StringData.GetStringData(StringData.UIOtherHome_2)))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			
			if(m_pCurFriend.m_bFakeFriend && SingleTon.MyChar.m_FriendMgr.GetFriend(m_pCurFriend.m_dwObjectID)==null)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIOtherHome_1));
				return;
			}
			// The gift request carries the friend's ID, their name and the value 1001.
			SingleTon.MyChar.OnSendGift(m_pCurFriend.m_dwObjectID, m_pCurFriend.m_szName, 1001);
		}
		
		// 울보기
		if(FCGUIExtendStatic.Button(m_RectPopupBtn3, m_pBtn1, StringData.GetStringData(StringData.UIOtherHome_3)))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			
			// Resizes the wall list before the wall opens; OnAnimationPopup then slides it in.
			OnCheckChangeCount(m_RectPopupListScroll, ref m_RectPopupListScrollView);		
			m_flagPopupWall = true;
		}
	}
	
	/// <summary>
	/// Draws both counters as sprite digits, right-aligned in five slots by splitting each count
	/// into places. A count of 347 puts 3 in slot 2, 4 in slot 3 and 7 in slot 4. Counts of 100000
	/// or more show as 99999.
	/// </summary>
	private void OnViewVisitInfo()
	{
		// Without brother info, the previous counts are drawn again.
		if(m_pCurFriend.m_pBrotherInfo!=null)
		{
			m_nVisitDayCount = (int) m_pCurFriend.m_pBrotherInfo.m_dwTodayVisitorCount;
			m_nVisitAllCount = (int) m_pCurFriend.m_pBrotherInfo.m_dwTotalVisitorCount;
		}		
		
		FCGUIExtendStatic.DrawTexture(m_RectInfoBoard, m_TexInfoBoard);
		
		// Each branch handles one digit length, so higher places stay blank rather than showing
		// leading zeros.
		if(m_nVisitDayCount < 10)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[4], GlobalData.g_TexSpriteNumber[m_nVisitDayCount]);
		}
		else if(m_nVisitDayCount < 100)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[3], GlobalData.g_TexSpriteNumber[m_nVisitDayCount / 10]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[4], GlobalData.g_TexSpriteNumber[m_nVisitDayCount % 10]);
		}
		else if(m_nVisitDayCount < 1000)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[2], GlobalData.g_TexSpriteNumber[m_nVisitDayCount / 100]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[3], GlobalData.g_TexSpriteNumber[(m_nVisitDayCount % 100) / 10]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[4], GlobalData.g_TexSpriteNumber[(m_nVisitDayCount % 100) % 10]);
		}
		else if(m_nVisitDayCount < 10000)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[1], GlobalData.g_TexSpriteNumber[m_nVisitDayCount / 1000]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[2], GlobalData.g_TexSpriteNumber[(m_nVisitDayCount % 1000) / 100]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[3], GlobalData.g_TexSpriteNumber[((m_nVisitDayCount % 1000) % 100) / 10]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[4], GlobalData.g_TexSpriteNumber[((m_nVisitDayCount % 1000) % 100) % 10]);
		}
		else if(m_nVisitDayCount < 100000)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[0], GlobalData.g_TexSpriteNumber[m_nVisitDayCount / 10000]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[1], GlobalData.g_TexSpriteNumber[(m_nVisitDayCount % 10000) / 1000]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[2], GlobalData.g_TexSpriteNumber[((m_nVisitDayCount % 10000) % 1000) / 100]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[3], GlobalData.g_TexSpriteNumber[(((m_nVisitDayCount % 10000) % 1000) % 100) / 10]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[4], GlobalData.g_TexSpriteNumber[(((m_nVisitDayCount % 10000) % 1000) % 100) % 10]);
		}
		else
		{
			// Five nines cap the display.
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[0], GlobalData.g_TexSpriteNumber[9]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[1], GlobalData.g_TexSpriteNumber[9]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[2], GlobalData.g_TexSpriteNumber[9]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[3], GlobalData.g_TexSpriteNumber[9]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardDayVisitNumber[4], GlobalData.g_TexSpriteNumber[9]);
		}
		
		// The total count uses the same digit split on its own row.
		if(m_nVisitAllCount < 10)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[4], GlobalData.g_TexSpriteNumber[m_nVisitAllCount]);
		}
		else if(m_nVisitAllCount < 100)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[3], GlobalData.g_TexSpriteNumber[m_nVisitAllCount / 10]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[4], GlobalData.g_TexSpriteNumber[m_nVisitAllCount % 10]);
		}
		else if(m_nVisitAllCount < 1000)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[2], GlobalData.g_TexSpriteNumber[m_nVisitAllCount / 100]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[3], GlobalData.g_TexSpriteNumber[(m_nVisitAllCount % 100) / 10]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[4], GlobalData.g_TexSpriteNumber[(m_nVisitAllCount % 100) % 10]);
		}
		else if(m_nVisitAllCount < 10000)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[1], GlobalData.g_TexSpriteNumber[m_nVisitAllCount / 1000]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[2], GlobalData.g_TexSpriteNumber[(m_nVisitAllCount % 1000) / 100]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[3], GlobalData.g_TexSpriteNumber[((m_nVisitAllCount % 1000) % 100) / 10]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[4], GlobalData.g_TexSpriteNumber[((m_nVisitAllCount % 1000) % 100) % 10]);
		}
		else if(m_nVisitAllCount < 100000)
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[0], GlobalData.g_TexSpriteNumber[m_nVisitAllCount / 10000]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[1], GlobalData.g_TexSpriteNumber[(m_nVisitAllCount % 10000) / 1000]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[2], GlobalData.g_TexSpriteNumber[((m_nVisitAllCount % 10000) % 1000) / 100]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[3], GlobalData.g_TexSpriteNumber[(((m_nVisitAllCount % 10000) % 1000) % 100) / 10]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[4], GlobalData.g_TexSpriteNumber[(((m_nVisitAllCount % 10000) % 1000) % 100) % 10]);
		}
		else
		{
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[0], GlobalData.g_TexSpriteNumber[9]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[1], GlobalData.g_TexSpriteNumber[9]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[2], GlobalData.g_TexSpriteNumber[9]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[3], GlobalData.g_TexSpriteNumber[9]);
			FCGUIExtendStatic.DrawTexture(m_RectInfoBoardAllVisitNumber[4], GlobalData.g_TexSpriteNumber[9]);
		}
	}	
	
	// 덧글 작성 창
	private void OnViewPopupWall()
	{
		// Draws the sliding comment wall: the input box, the friend's title comment, the scrolled
		// comment list and the OK, canned-phrase and cancel buttons. Everything is inside a group
		// at m_RectPopupArea, so every rect here is relative to the sliding origin.
		if(m_pCurFriend==null)
		{
			return;
		}
		
		// Wall controls go inert while the phrase popup is over them.
		GUI.enabled = !m_flagDefaultPopup;
		
		FCGUIExtendStatic.BeginGroup(m_RectPopupArea);
		
		FCGUIExtendStatic.DrawTexture(m_RectPopup, m_TexFrame);
		FCGUIExtendStatic.DrawTexture(m_RectPopupInner.rect, m_TexDefaultPopupInner);		
			// TextArea caps input at 50 characters; mobile uses a separate text style.
			if (GlobalData.g_SystemInfo.IsPcFlatform())
			{
				m_szPopupTextInput = GUI.TextArea(m_RectPopupTextInput, m_szPopupTextInput, 50);
			}
			else
			{
				m_szPopupTextInput = GUI.TextArea(m_RectPopupTextInput, m_szPopupTextInput, 50, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
			}		
		
		ArrayList	arrWriteList = m_pCurFriend.m_CommentMgr.GetList();
		// The list content size is kept in step with the number of comments on each pass.
		OnCheckChangeCount(ref m_nCommentCount, m_RectPopupListScroll, ref m_RectPopupListScrollView, arrWriteList.Count);
		
		// The friend's title comment sits above the list.
		GUI.Label(m_RectWallOwnWriting, m_pCurFriend.m_CommentMgr.m_TitleComment.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.TextField1));
		
		m_PopupListScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectPopupListScroll, m_PopupListScrollPos, m_RectPopupListScrollView);
		
		if(arrWriteList.Count>0)
		{
			for(int i=0;i<arrWriteList.Count;i++)
			{
				Comment pComment = (Comment)arrWriteList[i];
				
				// A button in the transparent style forms each row's background. Every comment
				// carries its own layout rects for the time, the writer, the dividers and the
				// message.
				FCGUIExtendStatic.Button(pComment.m_RectList, m_AlphaStyle);					
				FCGUIExtendStatic.Label(pComment.m_RectTime, pComment.m_szCreateDate, GlobalData.GetGUIStyle(eGUIStyle.Text1));
				FCGUIExtendStatic.DrawTexture(pComment.m_RectDiv1, m_TexDivide);
				FCGUIExtendStatic.Label(pComment.m_RectWriterName, pComment.m_szWriterName, GlobalData.GetGUIStyle(eGUIStyle.Text1));
				FCGUIExtendStatic.DrawTexture(pComment.m_RectDiv2, m_TexDivide);
				FCGUIExtendStatic.Label(pComment.m_RectMessage, pComment.m_szMessage, GlobalData.GetGUIStyle(eGUIStyle.Text16));
			}
		}
		FCGUIExtendStatic.EndScrollView();

		
		if(FCGUIExtendStatic.Button(m_RectPopupOkBtn, m_pBtn1, StringData.GetStringData(StringData.UIOtherHome_4)))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			
			// The empty, over-long and missing-friend cases show a message and close the group
			// before returning, because BeginGroup and EndGroup must stay paired within the GUI
			// pass.
			if(m_szPopupTextInput.Length==0)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIOtherHome_5));
				FCGUIExtendStatic.EndGroup();
				return;
			}
			if(m_szPopupTextInput.Length>50)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIOtherHome_6));
				FCGUIExtendStatic.EndGroup();
				return;
			}
						
			if(m_pCurFriend==null)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIOtherHome_7));
				FCGUIExtendStatic.EndGroup();
				return;
			}
			
			// Sends the comment with the friend's object ID, then clears the box so the same text
			// is not sent again.
			SingleTon.MyChar.OnSendMakeComment(1, m_pCurFriend.m_dwObjectID, 0, m_szPopupTextInput);
			m_szPopupTextInput = "";
		}
		
		// 기본멘트
		if(FCGUIExtendStatic.Button(m_RectPopupDefaultBtn, m_pBtn1, StringData.GetStringData(StringData.UIOtherHome_8)))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			
			// Opens the phrase popup; OnAnimationPopup slides it in.
			m_flagDefaultPopup = true;
		}
		
		// 취소
		if(FCGUIExtendStatic.Button(m_RectPopupCancelBtn, m_pBtn1, StringData.GetStringData(StringData.LoginMain_20)))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			
			// Status 2 starts the slide-out. The wall keeps being drawn until it is fully off
			// screen.
			m_nPopupStatus = 2;		
		}
		
		FCGUIExtendStatic.EndGroup();
	}
	
	// 기본멘트 입력창
	private void OnViewDefaultPopup()
	{
		// Draws the canned-phrase picker over the wall. GUI is re-enabled here because the wall
		// disabled its own controls while this popup is open.
		GUI.enabled = true;		
		
		FCGUIExtendStatic.BeginGroup(m_RectDefaultPopupArea);
		
		FCGUIExtendStatic.DrawTexture(m_RectDefaultPopup,m_TexDefaultPopup);
		FCGUIExtendStatic.DrawTexture(m_rtTexDefaultPopup.rect,m_TexDefaultPopupInner);

		// 기본문장 배열
		string[] szDefaultComment = new string[9] { 	StringData.GetStringData(StringData.UIOtherHome_9), 
														StringData.GetStringData(StringData.UIOtherHome_10),
														StringData.GetStringData(StringData.UIOtherHome_11),
														StringData.GetStringData(StringData.UIOtherHome_12),
														StringData.GetStringData(StringData.UIOtherHome_13),
														StringData.GetStringData(StringData.UIOtherHome_14),
														StringData.GetStringData(StringData.UIOtherHome_15),
														StringData.GetStringData(StringData.UIOtherHome_16),
														StringData.GetStringData(StringData.UIOtherHome_17)};

		// Nine phrases, built on each pass, match the nine rows in m_RectComment by index.
		m_PosCommentScroll = FCGUIExtendStatic.BeginScrollView(m_RectCommentScroll, m_PosCommentScroll, m_RectCommentScrollView);
		
		for(int i=0;i<szDefaultComment.Length;i++)
		{
			// Each row draws its button, then the cursor if it is the chosen row, then the text,
			// so the text lies on top.
			if(FCGUIExtendStatic.Button(m_RectComment[i], m_stylongBtn))
			{
			    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				
				nComment = i;
			}
			
			if(nComment==i)
			{
				FCGUIExtendStatic.DrawTexture(m_RectComment[i], m_TexCursor);
			}
	
			GUI.Label(m_RectComment[i], szDefaultComment[i], GlobalData.GetGUIStyle(eGUIStyle.Text12));
		}
		
		FCGUIExtendStatic.EndScrollView();
		
		if(FCGUIExtendStatic.Button(m_RectDefaultOKBtn, m_pBtn1, StringData.GetStringData(StringData.UICommunity_65)))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			
			// OK copies the chosen phrase into the input box and starts the slide-out. Nothing is
			// sent until the wall's OK is pressed.
			m_szPopupTextInput = szDefaultComment[nComment];
			m_nDefaultPopupStatus = 2;
		}
		
		if(FCGUIExtendStatic.Button(m_RectDefaultCancelBtn, m_pBtn1, StringData.GetStringData(StringData.LoginMain_20)))
		{
		    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			// Cancel slides the popup out without touching the input.
			m_nDefaultPopupStatus = 2;			
		}
		
		FCGUIExtendStatic.EndGroup();
		
	}
	
	/// <summary>
	/// Steps the wall and phrase popups through their states (0 sliding in, 1 shown, 2 sliding out)
	/// and hides the visited brother model while the wall is up. Slides move 40 × 40 = 1600 design
	/// units per second, so the 480-unit trip takes 0.3 s. Overshoot on the last step is clamped to
	/// 0 or -480.
	/// </summary>
	private void OnAnimationPopup()
	{
		if(m_flagPopupWall==true)
		{
			// On every tick while the wall is up, global GUI stays off and the FriendInfoUI
			// buttons are paused, the object being looked up by name.
			GlobalData.g_flagGUIEnabled = false;
			if(GameObject.Find("FriendInfoUI") != null)
			{
				GameObject.Find("FriendInfoUI").GetComponent<FriendInfoMain>().m_pUI.OnRSGuiButtonPause();
			}
			
			if(m_nPopupStatus==0)
			{
				if(m_RectPopupArea.y<GlobalData.CalScreenHeight(0))
				{
					m_RectPopupArea.y += GlobalData.CalScreenHeight(40)*Time.deltaTime*40;
				}
				
				// Snapping to 0 and moving to status 1 stops the slide.
				if(m_RectPopupArea.y >= GlobalData.CalScreenHeight(0))
				{
					m_RectPopupArea.y = GlobalData.CalScreenHeight(0);
		
					m_nPopupStatus = 1;					
				}
			}
			
			if(m_nPopupStatus==2)		// UI 사라짐
			{
				if(m_RectPopupArea.y> GlobalData.CalScreenHeight(-480))
				{
					m_RectPopupArea.y -= GlobalData.CalScreenHeight(40)*Time.deltaTime*40;
				}
				else
				{
					// Fully off screen: reset the group, close the wall, set status 0 for the next
					// opening, and give GUI and the FriendInfoUI buttons back.
					m_RectPopupArea.y = GlobalData.CalScreenHeight(-480);
					m_flagPopupWall = false;					
					m_nPopupStatus = 0;
					if(GameObject.Find("FriendInfoUI") != null)
					{
						GameObject.Find("FriendInfoUI").GetComponent<FriendInfoMain>().m_pUI.OnRSGuiButtonResume();
					}					
					GlobalData.g_flagGUIEnabled = true;
				}
			}			
			
			// The brother model is found by name once and cached. It is hidden on every tick while
			// the wall is up and shown otherwise.
			if(m_pBrotherObject != null)
			{
				m_pBrotherObject.setVisibleBrother(false);
			}
			else if (GameObject.Find("OtherBrother") != null)
			{
				m_pBrotherObject = GameObject.Find("OtherBrother").GetComponent<BrotherObject>();
				m_pBrotherObject.setVisibleBrother(false);
			}			
		}
		else
		{
			if(m_pBrotherObject != null)
			{
				m_pBrotherObject.setVisibleBrother(true);
			}
			else if (GameObject.Find("OtherBrother") != null)
			{
				m_pBrotherObject = GameObject.Find("OtherBrother").GetComponent<BrotherObject>();
				m_pBrotherObject.setVisibleBrother(true);
			}	
		}
		
		// Same slide for the phrase popup. Closing it does not restore GUI, because the wall under
		// it keeps the flag cleared.
		if(m_flagDefaultPopup)
		{
			GlobalData.g_flagGUIEnabled = false;
			if(GameObject.Find("FriendInfoUI") != null)
			{
				GameObject.Find("FriendInfoUI").GetComponent<FriendInfoMain>().m_pUI.OnRSGuiButtonPause();
			}			
			
			if(m_nDefaultPopupStatus==0)		// UI 나타남
			{
				if(m_RectDefaultPopupArea.y<GlobalData.CalScreenHeight(0))
				{
					m_RectDefaultPopupArea.y += GlobalData.CalScreenHeight(40)*Time.deltaTime*40;
				}
				
				if(m_RectDefaultPopupArea.y >= GlobalData.CalScreenHeight(0))
				{
					m_RectDefaultPopupArea.y = GlobalData.CalScreenHeight(0);
					m_nDefaultPopupStatus = 1;					
				}
			}
			
			if(m_nDefaultPopupStatus==2)		// UI 사라짐
			{
				if(m_RectDefaultPopupArea.y> GlobalData.CalScreenHeight(-480))
				{
					m_RectDefaultPopupArea.y -= GlobalData.CalScreenHeight(40)*Time.deltaTime*40;
				}
				else
				{
					// Reset to the off-screen start and status 0, so the next opening slides in
					// again.
					m_RectDefaultPopupArea.y = GlobalData.CalScreenHeight(-480);
					m_flagDefaultPopup = false;					
					m_nDefaultPopupStatus = 0;
				}
			}			
		}
		
	}	
		
	/// <summary>
	/// A drag scrolls the list of whichever popup is on top: the wall list when only the wall is
	/// open, the phrase list while the phrase popup is open.
	/// </summary>
	private void OnDragScroll()
	{
		if(m_flagPopupWall && !m_flagDefaultPopup)
		{
			GlobalData.OnDragList(m_RectPopupListScroll, ref m_PopupListScrollPos, false,0);
		}
		
		if(m_flagDefaultPopup)
		{
			GlobalData.OnDragList(m_RectCommentScroll, ref m_PosCommentScroll, false,1);	
		}			
	}
		
	/// <summary>
	/// Lets outside code resize the wall list's scroll content.
	/// </summary>
	public void SettingWall()
	{
		OnCheckChangeCount(m_RectPopupListScroll, ref m_RectPopupListScrollView);
	}
	
	/// <summary>
	/// Builds the item popup: a transparent 240 by 160 background, the text rects, the slot text UI
	/// and m_RectPopupInner. Most text rects share the origin 10,10, and the labels move down by
	/// leading newlines instead.
	/// </summary>
	private void SetItemInfoPopup()
	{		
		m_TexItemInfoPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Bg_alpha", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);
		
		m_RectItemInfoBg = new Rect(GlobalData.CalScreenWidth(0),GlobalData.CalScreenHeight(0),GlobalData.CalScreenWidth(240),GlobalData.CalScreenHeight(160));
		m_RectPopupInner = UIManager.CommonUIRectManager.RegisterRect("UIOtherHome", "m_RectPopupInner",0,0,0,0);
		
		m_RectItemInfoName = new Rect(GlobalData.CalScreenWidth(10),  GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
		m_RectItemInfoLevel = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
		m_RectItemInfoClass = new Rect(GlobalData.CalScreenWidth(50),  GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
		m_RectItemInfoStat1 = new Rect(GlobalData.CalScreenWidth(10),  GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(260), GlobalData.CalScreenHeight(50));
		m_RectItemInfoStat2 = new Rect(GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(10), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
		
		// A new slot text UI is made on each OnStart. Its class is set from the tab here because
		// the setter ran before the UI existed.
		m_pItemSlotTextUI = new ItemSlotTextUI("UIOtherHome");
		
		if (m_pItemSlotTextUI != null)
		{
			switch(UILeftTab)
			{
				case UISideTwoTab.Elder:	m_pItemSlotTextUI.SelectedClass = 1;	break;
				case UISideTwoTab.Brother:	m_pItemSlotTextUI.SelectedClass = 2;	break;
			}
		}		
	}
	
	/// <summary>
	/// Draws the selected item's details inside m_RectItemInfoArea. The group clips to the animated
	/// area, so the content is revealed as the area grows.
	/// </summary>
	private void OnViewItemInfoPopup()
	{
		FCGUIExtendStatic.BeginGroup(m_RectItemInfoArea);
		FCGUIExtendStatic.DrawTexture(m_RectItemInfoBg, m_TexItemInfoPopup);
		
		// 아이템 이름
		if(m_pCurEquipItem.m_nEnhanceGrade > 0)
		{	//  + 강화 단계
			// m_bData[0] values 1, 2 and 3 each pick a text style for the name, and any other
			// value uses Text20. Enhanced items append their grade text.
			if(m_pCurEquipItem.m_bData[0] == 1)
			{
				GUI.Label(m_RectItemInfoName, m_pCurEquipItem.m_szName + m_pCurEquipItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text21));
			}
			else if(m_pCurEquipItem.m_bData[0] == 2)
			{
				GUI.Label(m_RectItemInfoName, m_pCurEquipItem.m_szName + m_pCurEquipItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text4));
			}
			else if(m_pCurEquipItem.m_bData[0] == 3)
			{
				GUI.Label(m_RectItemInfoName, m_pCurEquipItem.m_szName + m_pCurEquipItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text42));
			}	
			else
			{
				GUI.Label(m_RectItemInfoName, m_pCurEquipItem.m_szName + m_pCurEquipItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text20));
			}					
		}
		else
		{
			if(m_pCurEquipItem.m_bData[0] == 1)
			{
				GUI.Label(m_RectItemInfoName, m_pCurEquipItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
			}
			else if(m_pCurEquipItem.m_bData[0] == 2)
			{
				GUI.Label(m_RectItemInfoName, m_pCurEquipItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text4));
			}
			else if(m_pCurEquipItem.m_bData[0] == 3)
			{
				GUI.Label(m_RectItemInfoName, m_pCurEquipItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
			}	
			else
			{
				GUI.Label(m_RectItemInfoName, m_pCurEquipItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text20));
			}				
		}
		
		// 아이템 레벨
		GUI.Label(m_RectItemInfoClass, m_pCurEquipItem.m_pItemTemplate.m_szClassString, m_pCurEquipItem.m_pItemTemplate.m_ClassStyle);
		// Leading newlines stack these labels: the level one line below the name, the power info
		// three lines below.
		GUI.Label(m_RectItemInfoLevel, "\nLv. " + m_pCurEquipItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
		
		// 무기방패 능력치
		GUI.Label(m_RectItemInfoStat1, "\n\n\n" + m_pCurEquipItem.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
		// 기타 능력치 보여주기
		GUI.Label(m_RectItemInfoStat2, m_pCurEquipItem.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text4));		
		
		// The extra description is drawn only when the slot text UI reports one.
		bool flagHaveDesc = m_pItemSlotTextUI.MakeSlotItemInfo(m_pCurEquipItem);
		if(flagHaveDesc)
		{
			m_pItemSlotTextUI.OnOnGUI();
		}
		
		FCGUIExtendStatic.EndGroup();
	}	
	
	/// <summary>
	/// Turns pointer entry and exit on the selected item's slot into one grow and one shrink. On
	/// PC, entering sets the popup flag and starts the grow once, and leaving after a grow starts
	/// the shrink once. On touch, a touch inside does the same, but the shrink starts only when no
	/// finger is down, so sliding a finger off the slot leaves the popup open.
	/// </summary>
	public void MoveItemInfoPopup(Rect RectItem)
	{
		if(GlobalData.g_SystemInfo.IsPcFlatform())
		{
			if(RectItem.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
			{
				m_flagItemInfoPopup = true;
				
				if(!m_flagItemInfoPopupClickOnce1)
				{
					m_flagItemInfoPopupAni1 = true;
					m_flagItemInfoPopupClickOnce1 = true;
					m_flagItemInfoPopupClickOnce2 = false;
					m_flagItemInfoPopupAni2 = false;
				}
			}
			else
			{
				if(m_flagItemInfoPopupClickOnce1 && !m_flagItemInfoPopupClickOnce2)
				{
					m_flagItemInfoPopupClickOnce2 = true;
					m_flagItemInfoPopupAni2 = true;
					m_flagItemInfoPopupAni1 = false;
					m_flagItemInfoPopupClickOnce1 = false;
				}
			}
		}
		else
		{
			if(Input.touchCount>0)
			{
				// Only the first touch is tested.
				if(RectItem.Contains(new Vector3(Input.GetTouch(0).position.x, Screen.height - Input.GetTouch(0).position.y, 0)))
				{
					m_flagItemInfoPopup = true;
				
					if(!m_flagItemInfoPopupClickOnce1)
					{
						m_flagItemInfoPopupAni1 = true;
						m_flagItemInfoPopupClickOnce1 = true;
						m_flagItemInfoPopupClickOnce2 = false;
						m_flagItemInfoPopupAni2 = false;
					}
				}
			}
			else
			{
				if(m_flagItemInfoPopupClickOnce1 && !m_flagItemInfoPopupClickOnce2)
				{
					m_flagItemInfoPopupClickOnce2 = true;
					m_flagItemInfoPopupAni2 = true;
					m_flagItemInfoPopupAni1 = false;
					m_flagItemInfoPopupClickOnce1 = false;
				}
			}
		}
	}	
		
	/// <summary>
	/// Grows the popup from the slot center to 240 by 160 and shrinks it back. At deltaTime × 40 =
	/// 1, each grow step adds 24 and 16 to the size and moves the corner 3 right and 8 up. Ten
	/// steps therefore reach exactly 240 by 160 at the start point plus (30, -80), the values the
	/// snap uses.
	/// </summary>
	private void OnAnimationItemInfoPopup()
	{
		if(m_flagItemInfoPopupAni1)
		{
			// Once the width reaches 240, any overshoot from the last step is replaced by the
			// exact end rect.
			if(m_RectItemInfoArea.width>=GlobalData.CalScreenWidth(240))
			{
				m_RectItemInfoArea.x = GlobalData.CalScreenWidth(30) + m_nStartX;
				m_RectItemInfoArea.y = GlobalData.CalScreenHeight(-80) + m_nStartY;
				
				m_RectItemInfoArea.width = GlobalData.CalScreenWidth(240);
				m_RectItemInfoArea.height = GlobalData.CalScreenHeight(160);			
				
				m_flagItemInfoPopupAni1 = false;
			}
			else
			{
				m_RectItemInfoArea.x += GlobalData.CalScreenWidth(3)*Time.deltaTime*40;
				m_RectItemInfoArea.y -= GlobalData.CalScreenHeight(8)*Time.deltaTime*40;
				
				m_RectItemInfoArea.width += GlobalData.CalScreenWidth(24)*Time.deltaTime*40;
				m_RectItemInfoArea.height += GlobalData.CalScreenHeight(16)*Time.deltaTime*40;			
			}		
		}
		
		
		if(m_flagItemInfoPopupAni2)
		{
			// The shrink runs the same steps in reverse until the width is 0 or less.
			if(m_RectItemInfoArea.width>GlobalData.CalScreenWidth(0))
			{
				
				m_RectItemInfoArea.x -= GlobalData.CalScreenWidth(3)*Time.deltaTime*40;
				m_RectItemInfoArea.y += GlobalData.CalScreenHeight(8)*Time.deltaTime*40;
				
				m_RectItemInfoArea.width -= GlobalData.CalScreenWidth(24)*Time.deltaTime*40;
				m_RectItemInfoArea.height -= GlobalData.CalScreenHeight(16)*Time.deltaTime*40;
			}
			else
			{
				m_RectItemInfoArea.x = m_nStartX;
				m_RectItemInfoArea.y = m_nStartY;			
				
				m_RectItemInfoArea.width = GlobalData.CalScreenWidth(0);
				m_RectItemInfoArea.height = GlobalData.CalScreenHeight(0);	
				
				m_flagItemInfoPopupAni2 = false;						
				// Clearing m_flagItemInfoPopup lets the hover loop in OnFixedUpdate release
				// m_flagIn, so another slot can be picked.
				m_flagItemInfoPopup = false;				
			}
		}
	}
}
