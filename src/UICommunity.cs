/*
 * Holds the state behind the community screen and sets it up when the screen is created. Sprite,
 * style and rectangle fields hold drawing resources and layout, while counters, page numbers,
 * popup status values and "current" references track what the user is looking at. The static
 * fields keep the shown mode, the friend and honor sub-modes and the scroll positions. Because
 * they are static, all instances share them. The constructor needs the player's character to exist
 * already. It builds the main style and creates a RectManager on a new GameObject tied to that
 * character. It then resets search and popup state, enables GUI input and asks for the character's
 * comment list.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;






//--------------------------------------------
// Name : UICommunity
// Desc : 커뮤니티 클래스
//--------------------------------------------
public partial class UICommunity
{
	/// <summary>
	/// Created in the constructor from the Community atlas, using one normal and one effect sprite
	/// name.
	/// </summary>
	VALRERENStyle		m_GUIStyle;
	VALRERENSprite		m_TexFrame;
	VALRERENSprite		m_TexBlackFrame;
	VALRERENSprite		m_TexPopup;
	VALRERENSprite		m_TexFrameText;
	VALRERENSprite		m_TexDivide;
	VALRERENSprite		m_TexOnline;
	VALRERENSprite		m_TexOffline;
	
	Rect			m_RectBlackFrame;
	Rect			m_RectWallBlackFrame;
	Rect			m_RectFrame;
	Rect			m_RectFrameText;
	Rect			m_RectCountText;
	/// <summary>
	/// The constructor attaches this component to a new GameObject of its own and initialises it
	/// against the player's character.
	/// </summary>
	RectManager		m_RectManager;

	// 좌측 탭
	VALRERENStyle		m_LeftTapStyle1;
	VALRERENStyle		m_LeftTapStyle2;
	VALRERENStyle		m_LeftTapStyle3;
	VALRERENStyle		m_LeftTapStyle4;
	Rect			m_RectLeftTap1;
	Rect			m_RectLeftTap2;
	Rect			m_RectLeftTap3;
	Rect			m_RectLeftTap4;

	// 상단 탭
	Rect			m_RectTopTab1;
	Rect			m_RectTopTab2;
	Rect			m_RectTopTab3;

	// 메인 버튼
	Rect			m_RectBtn1;
	Rect			m_RectBtn2;
	Rect			m_RectBtn3;

	// Empty Message
	Rect			m_RectEmptyMessage;

	// Scroll
	Rect			m_RectScroll;
	/// <summary>
	/// This is static, so the scroll view rectangle and position carry over to the next UICommunity
	/// and are seen by code outside the instance.
	/// </summary>
	public static Rect m_RectScrollView;
	public static Vector2 m_ScrollPos;
	/// <summary>
	/// The setter stores every value it is given into the shared static field, so reading back
	/// always returns the last value set.
	/// </summary>
	public static Vector2 ScrollPos { set { if (value.x == 0 && value.y == 0 && value != m_ScrollPos) {} m_ScrollPos = value; } get { return m_ScrollPos; } }
	bool								m_flagFirstPopup = false;

	/// <summary>
	/// Being static with a WALL default, the selected mode stays as it was when a new UICommunity
	/// is built, and starts on the wall only the first time.
	/// </summary>
	public static UICommunityMode		m_eUIMode = UICommunityMode.WALL;	// 어떤 창을 보여주는지 알려준다.
	int									m_nVisibleListCnt, m_nStartList, m_nEndList;
	// 친구 변수
	public static UIFriendMode			m_UIFriendMode;
	VALRERENSprite							m_TexFriendTopTab1;
	VALRERENSprite							m_TexFriendTopTab2;
	VALRERENSprite							m_TexFriendTopTab3;
	VALRERENSprite							m_TexFriendTopSelTab1;
	VALRERENSprite							m_TexFriendTopSelTab2;
	VALRERENSprite							m_TexFriendTopSelTab3;
	VALRERENSprite							m_TexFirendText;
	Rect								m_RectSerchID;
	Rect								m_RectSearchFiled;

	public int							m_nFriendCount;
	public int							m_nRecommendCount;
	public int							m_nSearchCount;
	string								m_szSearchFriend;
	// ELDER
	VALRERENSprite							m_TexFriendElderTitle;
	VALRERENSprite							m_TexFriendElderRelBarBg;
	VALRERENSprite							m_TexFriendElderRelBar;
	Rect								m_RectFriendConnectDate;
	Rect								m_RectFriendConnectImg;
	Rect								m_RectFriendElderTitle;
	Rect								m_RectFriendElderName;
	Rect								m_RectFriendElderAchievement;
	Rect								m_RectFriendElderStatus;
	Rect								m_RectFriendElderRel;
	Rect								m_RectFriendElderRelBarBG;
	Rect								m_RectFriendElderRelBar;
	Rect								m_RectFriendElderRelText;
	Rect								m_RectFriendElderRanking;
	Rect								m_RectFriendElderRankingText;
	Rect								m_RectFriendElderFame;
	Rect								m_RectFriendElderFameText;
	Rect								m_RectFriendElderNotorious;
	Rect								m_RectFriendElderNotoriousText;
	Rect								m_RectFriendElderGuild;
	Rect								m_RectFriendElderGuildText;
	Rect								m_RectFriendElderGuildImg;

	float m_fFriendElderRelBarWidth;
	// BROTHER
	Rect								m_RectFriendBrotherTitle;
	Rect								m_RectFriendBrotherName;
	Rect								m_RectFriendBrotherStatus;
	Rect								m_RectFriendBrotherHappy;
	Rect								m_RectFriendBrotherHappyText;
	Rect								m_RectFriendBrotherCompetitive;
	Rect								m_RectFriendBrotherCompetitiveText;
	Rect								m_RectFriendBrotherActive;
	Rect								m_RectFriendBrotherActiveText;
	Rect								m_RectFriendBrotherFear;
	Rect								m_RectFriendBrotherFearText;
	Rect								m_RectFriendBrotherStress;
	Rect								m_RectFriendBrotherStressText;
	Rect								m_RectFriendBrotherHunger;
	Rect								m_RectFriendBrotherHungerText;
	// Button
	Rect								m_RectFriendDayPraise;
	Rect								m_RectFriendDayGift;

	//hostile
	VALRERENSprite							m_TexHostileText;

	bool								m_flagWantedPopup = false;

	VALRERENSprite							m_TexHostileElderTitle;
	VALRERENSprite							m_TexHostileElderRelBarBg;
	VALRERENSprite							m_TexHostileElderRelBar;
	Rect								m_RectHostileElderTitle;
	Rect								m_RectHostileElderName;
	Rect								m_RectHostileElderStatus;
	Rect								m_RectHostileElderRel;
	Rect								m_RectHostileElderRelBarBG;
	Rect								m_RectHostileElderRelBar;
	Rect								m_RectHostileElderRelText;
	Rect								m_RectHostileElderRanking;
	Rect								m_RectHostileElderRankingText;
	Rect								m_RectHostileElderFame;
	Rect								m_RectHostileElderFameText;
	Rect								m_RectHostileElderNotorious;
	Rect								m_RectHostileElderNotoriousText;
	Rect								m_RectHostileElderAchievement;
	Rect								m_RectHostileElderGuild;
	Rect								m_RectHostileElderGuildText;
	Rect								m_RectHostileElderGuildImg;
	float m_fHostileElderRelBarWidth;

	Rect								m_RectHostileBrotherTitle;
	Rect								m_RectHostileBrotherName;
	Rect								m_RectHostileBrotherStatus;

	// 명예 변수
	public static UIHonorMode			m_UIHonorMode;
	VALRERENSprite							m_TexHonorTopTab1;
	VALRERENSprite							m_TexHonorTopTab2;
	VALRERENSprite							m_TexHonorTopTab3;
	VALRERENSprite							m_TexHonorTopSelTab1;
	VALRERENSprite							m_TexHonorTopSelTab2;
	VALRERENSprite							m_TexHonorTopSelTab3;
	VALRERENSprite							m_TexHonorText;
	VALRERENSprite							m_TexCheck;

	Rect								m_RectLeftArrow;
	Rect								m_RectRightArrow;
	Rect								m_RectPageNumber;
	Rect								m_RectFirstBtn;
	Rect								m_RectMyBtn;

	VALRERENStyle							m_LeftArrowStyle;
	VALRERENStyle							m_RightArrowStyle;
	
	/// <summary>
	/// The three page counters start at 1 and are bytes, so they can only hold values from 0 to
	/// 255.
	/// </summary>
	byte								m_nFamePage = 1;
	byte								m_nNotoriousPage = 1;
	byte								m_nRankingPage = 1;	
	public int							m_nHostileCount;
	public int							m_nPraiseCount;
	public int							m_nFameCount;
	public int							m_nNotoriousCount;
	public int							m_nRankingCount;
	bool								m_flagMyRanking;
	bool								m_flagMyFame;
	bool								m_flagMyNotorious;

	//담벼락 변수들
	VALRERENSprite							m_TexRadioOn;
	VALRERENSprite							m_TexWallText;

	Rect								m_RectWallOptionBtn;
	Rect								m_RectWallWriteBtn;
	Rect								m_RectWallMyWriting;
	Rect								m_RectWallListScroll;
	Rect								m_RectWallListScrollView;
	/// <summary>
	/// Static, so the wall list keeps its scroll offset across instances.
	/// </summary>
	public static Vector2				m_WallListScrollPos;

	Rect								m_RectSetWallAllBtn;
	Rect								m_RectSetWallFriendBtn;
	Rect								m_RectSetWallNotBtn;
	Rect								m_RectSetWallAllText;
	Rect								m_RectSetWallFriendText;
	Rect								m_RectSetWallNotText;
	Rect								m_RectSetWallOk;
	Rect								m_RectWallEmptyMsg;

	string								m_szMyComment;

	VALRERENSprite							m_TexRelationBar;
	VALRERENSprite							m_TexRelationBarBG;

	public int							m_nWallCount;

	bool 								m_flagHostile;
	bool								m_flagUpdateBeforeOnGui;

	/// <summary>
	/// These "current" references are left at their null default by the constructor, so code that
	/// reads them has to handle null until a row is chosen.
	/// </summary>
	Friend								m_pCurFriend;
	Hostile								m_pCurHostile;
	Praise								m_pCurPraise;
	Escort								m_pCurRecvEscort;
	Escort								m_pCurRegistEscort;
	Escort								m_pCurSendEscort;
	UserInfo							m_pCurUserInfo;

	byte								m_bButtonType;

	bool								m_flagShowVisitBtn;

	// first popup
	Rect								m_RectFirstPopupArea;
	Rect								m_RectFirstPopup;
	Rect								m_RectFirstStickBottom;
	Rect								m_RectFirstPopupBtn1;
	Rect								m_RectFirstPopupBtn2;
	Rect								m_RectFirstPopupBtn3;
	Rect								m_RectFirstPopupBtn4;
	int									m_nPopupStatus1;

	// second popup
	Rect								m_RectSecondPopupArea;
	Rect								m_RectSecondPopupTitle;
	Rect								m_RectSecondPopup;
	Rect								m_RectSecondPopupName;
	Rect								m_RectSecondPopupInputName;
	Rect								m_RectSecondPopupReconcileMoney;
	Rect								m_RectSecondPopupReconcileInputMoney;
	Rect								m_RectSecondPopupSendMsgTextField;

	Rect								m_RectOKBtn;
	Rect								m_RectCancelBtn;
	int									m_nPopupStatus2;
	/// <summary>
	/// The popup strings start as empty or "0" rather than null, so text fields and number parsing
	/// get a usable value even before the user types anything.
	/// </summary>
	string								m_szPopupTitle = string.Empty;
	string								m_szRcvName = string.Empty;
	string								m_szSendMessage = string.Empty;
	string								m_szRecverTypeName = string.Empty;
	string								m_szReconcileMoney = "0";

	Rect								m_RectSendMsgPopup;

	// wanted popup
	Rect								m_RectWantedPopupArea;
	Rect								m_RectWantedPopupTitle;
	Rect								m_RectWantedStickTop;
	Rect								m_RectWantedStickBottom;
	Rect								m_RectWantedName;
	Rect								m_RectWnatedMoneyText;
	Rect								m_RectWantedMoney;
	Rect								m_RectWantedOKBtn;
	Rect								m_RectWantedCancelBtn;
	int									m_nPopupStatus3;
	string								m_szWantedMoney = "0";
	
	// item send popup
	VALRERENSprite							m_TexEmptySlot;
	VALRERENSprite							m_TexItemSlotCursor;

	Rect								m_RectItemPopupMoneyText;
	Rect								m_RectItemPopupMessageText;
	Rect								m_RectItemPopupInputMoney;
	/// <summary>
	/// There are exactly two slot rectangles, so valid slot indexes are 0 and 1.
	/// </summary>
	Rect[]								m_RectItemPopupSlot = new Rect[2];
	Rect								m_RectItemName;
	Rect								m_RectItemLevel;
	Rect								m_RectItemClass;
	Rect								m_RectItemStat1;
	Rect								m_RectItemStat2;
	string								m_szItempopupMoney = "0";
	Rect								m_RectItemPopupName;
	Rect								m_RectItemPopupIcon;
	Rect								m_RectItemPopupLevel;
	Rect								m_RectItemPopupList;

	Rect								m_RectItemPopupSendBtn;
	Rect								m_RectItemPopupCancelBtn;

	Rect								m_RectItemPopupFrame;
	Rect								m_RectItemPopupFrameTitle;
	Rect								m_RectItemPopupScroll;
	Rect								m_RectItemPopupScrollView;
	Vector2								m_ItemPopupScrollPos;
	
	/// <summary>
	/// The slot item and cursor lists are created with the field, so they are never null even
	/// before anything fills them.
	/// </summary>
	List <Item>							m_pSlotItem = new List<Item>();
	/// <summary>
	/// It starts at -1, which lies outside every valid list index.
	/// </summary>
	int									m_nSlotItemNum = -1;
	List<Rect>							m_pRectCursor = new List<Rect>();
	Item								m_pCurItem;
	VALRERENStyle							m_ItemPopupStyle;


	/// <summary>
	/// Created empty with the field, so it is non-null from construction onward.
	/// </summary>
	ArrayList							m_pList = new ArrayList();


	// 게이트 열기 팝업
	bool								m_flagSecondPopup;

	// 담벼락 설정 팝업
	public byte							m_bWriteOption;

	/// <summary>
	/// The true default is replaced straight away in the constructor by the value kept in
	/// GlobalData.
	/// </summary>
	public bool							m_flagSetAchievementOnce = true;					//담벼락 자동업적 팝업 on/off용
	private string						m_szLatestDate = string.Empty;						//최근접속날짜
	private float						m_nStartX;
	private float						m_nStartY;

	eCommuntyPopUp				_eCPU;

	Rect	m_RectPopupBack;
	Rect	m_RectPopupTxtTitle;
	Rect	m_RectPopupTxtExpression;
	Rect	m_RectPopupBtn0;
	Rect	m_RectPopupBtn1;
	VALRERENStyle						m_ButtonStyle;
	VALRERENStyle						m_LongButtonStyle;
	VALRERENStyle						m_AlphaStyle;
	VALRERENStyle						m_RadioButtonStyle;

	Hostile				_pCurrentHostile;
	Friend				_pCurrentFriend;
	
	/// <summary>
	/// This field has no initializer and is not set in the constructor, so it stays null until
	/// something assigns it.
	/// </summary>
	ArrayList			m_pPostItemList;
	VALRERENSprite			m_pNotUseItem;

	//--------------------------------------------
	// Name : UICommunity()
	// Desc : 생성자
	//--------------------------------------------
	public UICommunity()
	{
		// The main style takes its sprites from the Community atlas and passes null as its last
		// argument.
		m_GUIStyle = new VALRERENStyle( VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "community_top_friend", "community_top_friend_effect", null );
		m_flagSecondPopup = false;

		// SingleTon.MyChar must already exist at this point, or this line throws a
		// NullReferenceException before any other setup runs.
		GameObject pOwner = SingleTon.MyChar.gameObject;
		// The new GameObject is named with the class's type string, "UICommunity".
		GameObject pRectObject = new GameObject( typeof(UICommunity).ToString() );
		m_RectManager = pRectObject.AddComponent<RectManager>();
		// The RectManager is bound to the player character's GameObject, with false passed as its
		// second argument.
		m_RectManager.Init( pOwner, false );

		m_szSearchFriend = string.Empty;
		// Sets the global GUI flag to true, so GUI handling is enabled as soon as the screen is
		// built.
		GlobalData.g_flagGUIEnabled = true;
		// Sends the request for the player's own comment list, keyed by the character's object ID,
		// on every construction.
		SingleTon.MyChar.OnSendCommentList( SingleTon.MyChar.m_dwObjectID );
		// Clears the visited friend, so a new community screen opens on the player's own data
		// rather than on a friend's.
		SingleTon.MyChar.m_pVisitFriend = null;

		// No popup is open and no friend or hostile is selected at start.
		_eCPU = eCommuntyPopUp.eCPU_None;
		_pCurrentFriend = null;
		_pCurrentHostile = null;

		// Copies the stored achievement-popup flag, so the setting carries over from earlier
		// instances.
		m_flagSetAchievementOnce = GlobalData.FlagSetAchievementOnce;
	}

	~UICommunity()
	{
	}
}
