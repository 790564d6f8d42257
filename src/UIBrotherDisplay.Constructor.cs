public partial class UIBrotherDisplay
{
	/// <summary>
	/// The three-argument Color constructor leaves alpha at 1, so this tint is fully opaque. It is
	/// protected, so derived classes can read or replace it.
	/// </summary>
	protected UnityEngine.Color m_colorAngelDevilStat = new UnityEngine.Color(0.2941f,0,0.5098f);
	/// <summary>
	/// Another opaque RGB tint, built the same way as m_colorAngelDevilStat. Its blue channel is at
	/// the 1.0 maximum.
	/// </summary>
	protected UnityEngine.Color m_colorPercentText = new UnityEngine.Color(0.2666f,0.4274f,1.0f);
	/// <summary>
	/// Six flags, all false at construction, so valid indices are 0 to 5; any other index throws
	/// IndexOutOfRangeException. It is paired with m_flagMenuOut, which has the same length.
	/// </summary>
	private bool[] m_flagMenuIn = new bool[6];
	private bool[] m_flagMenuOut = new bool[6];
	/// <summary>
	/// Starts true, so the top menu begins shown. Because this is a field initializer, it writes
	/// the field directly and does not run the FlagShowTopMenu setter, so OnCheckNew is not called
	/// during construction.
	/// </summary>
	private bool m_flagShowTopMenu = true;
	/// <summary>
	/// Eight animation frames. The constructor fills them in order, so index n holds
	/// StopWatch_0(n+1) and index 7 holds StopWatch_08. Any code that steps through the frames must
	/// wrap at 8.
	/// </summary>
	private UnityEngine.Texture2D[]			m_TexClockAni = new UnityEngine.Texture2D[8];
	/// <summary>
	/// Left as a default GUIStyle here. Only m_OptionGUIStyle2 gets backgrounds in the constructor.
	/// </summary>
	private UnityEngine.GUIStyle		       m_OptionGUIStyle1 = new UnityEngine.GUIStyle();
	private UnityEngine.GUIStyle		       m_OptionGUIStyle2 = new UnityEngine.GUIStyle();
	private int m_nSecondTalkTYpe = 1;
	/// <summary>
	/// Built from the icon atlas name, with the remaining three arguments passed as null.
	/// </summary>
	private VALRERENStyle			m_pPositiveEffectStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon, null, null, null);
	/// <summary>
	/// Starts empty. Nothing is added to it during construction.
	/// </summary>
	private System.Collections.Generic.List<PositiveEffect>	m_ListPositiveEffect = new System.Collections.Generic.List<PositiveEffect>();
	/// <summary>
	/// Three slots, filled by the constructor with Icon_notice_01 to Icon_notice_03 at indices 0 to
	/// 2.
	/// </summary>
	private UnityEngine.Texture2D[]		m_TexMiniNoticeImg = new UnityEngine.Texture2D[3];
	/// <summary>
	/// A field initializer, so it runs before the constructor body. It converts reference
	/// coordinates through GlobalData.CalScreenWidth and CalScreenHeight into screen units. The
	/// result is stored once and is not recomputed here if the screen size changes.
	/// </summary>
	private UnityEngine.Rect			m_RectTalkBtn = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(350),(float)GlobalData.CalScreenHeight(430),
					(float)GlobalData.CalScreenWidth(100),(float)GlobalData.CalScreenHeight(40));
	/// <summary>
	/// A non-generic ArrayList, so its entries come back as object and must be cast when read.
	/// </summary>
	private System.Collections.ArrayList m_MiniNoticeList = new System.Collections.ArrayList();
	/// <summary>
	/// Starts at 3 seconds.
	/// </summary>
	private float						m_fMiniNoticeTime = 3.0f;
	
	/// <summary>
	/// Builds everything the display draws. It binds three separate RSGuiManager instances to the
	/// given GameObject. It then creates a new GameObject to host a RectManager and registers named
	/// rectangles with it. Finally, it loads textures from asset bundles and computes fixed Rects
	/// from reference coordinates scaled to the current screen. The RectManager must be created and
	/// initialised before any RegisterRect call, so that block has to stay ahead of every
	/// registration.
	/// </summary>
	public UIBrotherDisplay(UnityEngine.GameObject pGameObject)
	{
		m_pGameObject			= pGameObject;

		m_bMode					= 10;

		// Three independent managers share the same GameObject but are separate objects, so state
		// held in one is not seen by the others.
		m_pMenuListRSGuiMgr		= new global::RSGuiManager(pGameObject);
		m_pButtonDownRsGuiMgr	= new global::RSGuiManager(pGameObject);
		m_pResultRSGuiMgr		= new global::RSGuiManager(pGameObject);

		// A new GameObject named after the type's full name (typeof(...).ToString()). It exists to
		// host the RectManager component added below.
		UnityEngine.GameObject gameObject = new UnityEngine.GameObject(typeof(UIBrotherDisplay).ToString());
		UnityEngine.GameObject parentCommonRectRoot = UIManager.CommonUIRectRoot;

		// AddComponent returns Component, and the 'as' cast turns it into a RectManager reference.
		// Init attaches it under UIManager.CommonUIRectRoot and must run before the registrations
		// that follow.
		m_pRectManager	= gameObject.AddComponent(typeof(RectManager)) as RectManager;
		m_pRectManager.Init(parentCommonRectRoot, false);
		// Each rectangle is registered under the class name as its group and a string id, with
		// zero position and size. As registered here, these rectangles therefore have no area.
		m_prectEventL	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectEventL",	0, 0, 0, 0);
		m_prectEventR	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectEventR",	0, 0, 0, 0);
		m_prectMissionL	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectMissionL",	0, 0, 0, 0);
		m_prectMissionR	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectMissionR",	0, 0, 0, 0);
		m_prectExpL		= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectExpL",		0, 0, 0, 0);
		m_prectExpR		= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectExpR",		0, 0, 0, 0);
		m_prectMoneyL	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectMoneyL",		0, 0, 0, 0);
		m_prectMoneyR	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectMoneyR",		0, 0, 0, 0);
		m_prectItemL	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectItemL",		0, 0, 0, 0);
		m_prectItemR	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectItemR",		0, 0, 0, 0);
		m_prectRestString = m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_prectRestString",0, 0, 0, 0);
		// The id string passed here is "m_pScheduleResultGroupCRect", without the _Texture suffix,
		// while the text variant on the next call uses its full field name. A lookup by id must
		// use these exact strings.
		m_pScheduleResultGroupCRect_Texture = m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_pScheduleResultGroupCRect",	0.0f,0.0f,0.0f,0.0f);
		m_pScheduleResultGroupCRect_Text = m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_pScheduleResultGroupCRect_Text",0.0f,0.0f,0.0f,0.0f);
		m_rectHappyValue				= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectHappyValue",			0,0,0,0);
		m_rectHappyBar					= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectHappyBar",			0,0,0,0);
		m_rectAnnoyValue				= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectAnnoyValue",			0,0,0,0);
		m_rectAnnoyBar					= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectAnnoyBar",			0,0,0,0);
		m_rectAttackPwrValue			= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectAttackPwrValue",		0,0,0,0);
		m_rectAttackPwrBar				= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectAttackPwrBar",		0,0,0,0);
		m_rectAngelValue				= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectAngelValue",		0,0,0,0);
		m_rectAngelBar					= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectAngelBar",			0,0,0,0);
		m_rectDevilValue				= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectDevilValue",			0,0,0,0);
		m_rectDevilBar					= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectDevilBar",			0,0,0,0);
		m_rectFullAngelValue			= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectFullAngelValue",		0,0,0,0);
		m_rectFullAngelBar				= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectFullAngelBar",		0,0,0,0);
		m_rectFullDevilValue			= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectFullDevilValue",		0,0,0,0);
		m_rectFullDevilBar				= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectFullDevilBar",		0,0,0,0);
		m_rectAngelDevilWing			= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectAngelDevilWing",		0,0,0,0);		
		m_rectAngelDevilIncreaseStat1	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectAngelDevilIncreaseStat1",0,0,0,0);
		m_rectAngelDevilIncreaseStat2	= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_rectAngelDevilIncreaseStat2",0,0,0,0);

		// The direct cast passes a null result through unchanged but throws InvalidCastException
		// if Load returns an object of another type. The same holds for every texture load below.
		m_TextBuffRemainIcon = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_feel", typeof(UnityEngine.Texture2D));
		// Sits at the left edge, x 0, at reference y 430. It is 64 by 64 reference units, scaled
		// separately on each axis.
		m_RectExit = new UnityEngine.Rect(0f, (float)GlobalData.CalScreenHeight(430), (float)GlobalData.CalScreenWidth(64), (float)GlobalData.CalScreenHeight(64));
		
		// Appends the suffix from StringData.GetSizeOfScreenAddTailName, so the texture chosen
		// depends on the screen size. m_TexTalkPopup later loads the same path.
		m_TexPopup		= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Popup_01" + StringData.GetSizeOfScreenAddTailName(), typeof(UnityEngine.Texture2D));
		
		// The area is 800 by 480 reference units starting at y -480, so its bottom edge is at y 0
		// (-480 + 480). It therefore starts entirely above the top of the layout. The action,
		// level-up, option and talk popup areas use the same rectangle.
		m_RectExitPopupArea	= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(0),(float)GlobalData.CalScreenHeight(-480),(float)GlobalData.CalScreenWidth(800),(float)GlobalData.CalScreenHeight(480));
		// The 355-wide box at x 222 is centred in an 800-wide layout: (800 - 355) / 2 = 222.5. It
		// spans y 102 to 379.
		m_RectExitPopup		= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(222),(float)GlobalData.CalScreenHeight(102),(float)GlobalData.CalScreenWidth(355),(float)GlobalData.CalScreenHeight(277));
		m_RectExitPopupTitle= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(238),(float)GlobalData.CalScreenHeight(113),(float)GlobalData.CalScreenWidth(150),(float)GlobalData.CalScreenHeight(25));
		m_RectExitText		= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(234),(float)GlobalData.CalScreenHeight(136),(float)GlobalData.CalScreenWidth(332),(float)GlobalData.CalScreenHeight(191));
		// Three 86 by 43 buttons at x 274, 370 and 466, each 96 apart, leaving a 10-unit gap. The
		// last one ends at x 552, inside the popup's right edge of 577.
		m_RectExitPopupBtn1	= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(274),(float)GlobalData.CalScreenHeight(320),(float)GlobalData.CalScreenWidth(86),(float)GlobalData.CalScreenHeight(43));
		m_RectExitPopupBtn2	= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(370),(float)GlobalData.CalScreenHeight(320),(float)GlobalData.CalScreenWidth(86),(float)GlobalData.CalScreenHeight(43));
		m_RectExitPopupBtn3	= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(466),(float)GlobalData.CalScreenHeight(320),(float)GlobalData.CalScreenWidth(86),(float)GlobalData.CalScreenHeight(43));
		
		m_RectActionPopupArea = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(0),(float)GlobalData.CalScreenHeight(-480),(float)GlobalData.CalScreenWidth(800),(float)GlobalData.CalScreenHeight(480));
		m_RectActionPopup     = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(222),(float)GlobalData.CalScreenHeight(102),(float)GlobalData.CalScreenWidth(355),(float)GlobalData.CalScreenHeight(277));
		
		// The two 50 by 50 action buttons are offset diagonally: the second starts 60 units
		// further right and 60 units lower.
		m_RectActionPopupBtn1	 = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(200),(float)GlobalData.CalScreenHeight(160),(float)GlobalData.CalScreenWidth(50),(float)GlobalData.CalScreenHeight(50));
		m_RectActionPopupBtn2	 = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(260),(float)GlobalData.CalScreenHeight(220),(float)GlobalData.CalScreenWidth(50),(float)GlobalData.CalScreenHeight(50));
		// The talk and cancel buttons share y 320 and the 86 by 43 size used by the exit popup
		// buttons. Cancel sits at the same x 466 as the exit popup's third button.
		m_RectActionPopupTalkBtn = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(245),(float)GlobalData.CalScreenHeight(320),(float)GlobalData.CalScreenWidth(86),(float)GlobalData.CalScreenHeight(43));
		m_RectActionCancelBtn    = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(466),(float)GlobalData.CalScreenHeight(320),(float)GlobalData.CalScreenWidth(86),(float)GlobalData.CalScreenHeight(43));
		
		m_RectAction2PopupArea	= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(0),(float)GlobalData.CalScreenHeight(-480),(float)GlobalData.CalScreenWidth(800),(float)GlobalData.CalScreenHeight(480));
		m_RectAction2Popup		= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(222),(float)GlobalData.CalScreenHeight(102),(float)GlobalData.CalScreenWidth(355),(float)GlobalData.CalScreenHeight(277));
		// The text area matches the popup's x and width, 222 and 355. It starts 55 units below the
		// popup top and is 157 tall.
		m_RectAction2Text		= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(222),(float)GlobalData.CalScreenHeight(157),(float)GlobalData.CalScreenWidth(355),(float)GlobalData.CalScreenHeight(157));
		// These two buttons reuse the positions of the exit popup's second and third buttons, x
		// 370 and 466.
		m_RectAction2PopupBtn1	= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(370),(float)GlobalData.CalScreenHeight(320),(float)GlobalData.CalScreenWidth(86),(float)GlobalData.CalScreenHeight(43));
		m_RectAction2PopupBtn2	= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(466),(float)GlobalData.CalScreenHeight(320),(float)GlobalData.CalScreenWidth(86),(float)GlobalData.CalScreenHeight(43));
		
		m_TexQuestionMarkItem = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_RandomPresent", typeof(UnityEngine.Texture2D));
		m_TexItemCursor	      = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/selectcursor", typeof(UnityEngine.Texture2D));
		
		m_TexLevelUpItemPopupTitle    = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Frame_Top_Level up", typeof(UnityEngine.Texture2D));
		
		// Frames are stored in numeric order so that an index from 0 to 7 selects StopWatch_01 to
		// StopWatch_08.
		m_TexClockAni[0]		      = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_01", typeof(UnityEngine.Texture2D));
		m_TexClockAni[1]			  = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_02", typeof(UnityEngine.Texture2D));
		m_TexClockAni[2]			  = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_03", typeof(UnityEngine.Texture2D));
		m_TexClockAni[3]			  = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_04", typeof(UnityEngine.Texture2D));
		m_TexClockAni[4]			  = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_05", typeof(UnityEngine.Texture2D));
		m_TexClockAni[5]			  = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_06", typeof(UnityEngine.Texture2D));
		m_TexClockAni[6]			  = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_07", typeof(UnityEngine.Texture2D));
		m_TexClockAni[7]			  = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/StopWatch_08", typeof(UnityEngine.Texture2D));
		
		m_RectLevelUpItemPopupArea		  = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(0),(float)GlobalData.CalScreenHeight(-480),(float)GlobalData.CalScreenWidth(800),(float)GlobalData.CalScreenHeight(480));
		// The level-up popup uses the same centred 355 by 277 box as the exit and action popups.
		m_RectLevelUpItemPopup			  = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(222),(float)GlobalData.CalScreenHeight(102),(float)GlobalData.CalScreenWidth(355),(float)GlobalData.CalScreenHeight(277));
		m_RectLevelUpItemPopupTitle		  = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(238),(float)GlobalData.CalScreenHeight(110),(float)GlobalData.CalScreenWidth(105),(float)GlobalData.CalScreenHeight(27));
		m_RectLevelUpItemText			  = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(222),(float)GlobalData.CalScreenHeight(157),(float)GlobalData.CalScreenWidth(355),(float)GlobalData.CalScreenHeight(50));
		m_RectLevelUpItemPopupBtn4		  = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(488),(float)GlobalData.CalScreenHeight(325),(float)GlobalData.CalScreenWidth(66),(float)GlobalData.CalScreenHeight(33));
		// A 64 by 64 icon at x 255. The first info text at x 328 starts 9 units after the icon's
		// right edge at 319.
		m_RectLevelUpItemPopupItemIcon	  = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(255),(float)GlobalData.CalScreenHeight(163),(float)GlobalData.CalScreenWidth(64),(float)GlobalData.CalScreenHeight(64));
		m_RectLevelUpItemPopupItemInfo1   = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(328),(float)GlobalData.CalScreenHeight(160),(float)GlobalData.CalScreenWidth(134),(float)GlobalData.CalScreenHeight(25));
		m_RectLevelUpItemPopupItemInfo2   = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(478),(float)GlobalData.CalScreenHeight(160),(float)GlobalData.CalScreenWidth(60),(float)GlobalData.CalScreenHeight(25));
		m_RectLevelUpItemPopupItemInfo3   = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(340),(float)GlobalData.CalScreenHeight(182),(float)GlobalData.CalScreenWidth(134),(float)GlobalData.CalScreenHeight(25));
		m_RectLevelUpItemPopupItemInfo4   = new UnityEngine.Rect((float)GlobalData.CalScreenWidth(475),(float)GlobalData.CalScreenHeight(182),(float)GlobalData.CalScreenWidth(134),(float)GlobalData.CalScreenHeight(125));
		
		
		m_TexTutorialBtn1	  = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Click_Button/button_S_effect", typeof(UnityEngine.Texture2D));
		m_TexTutorialBtn2	  = (UnityEngine.Texture2D)AssetBundleModule.Load("UI/None", typeof(UnityEngine.Texture2D));

		// Fresh default styles. Any font, colour or alignment they need must be set after
		// construction.
		m_GUIStyle1			  = new UnityEngine.GUIStyle();
		m_GUIStyle2			  = new UnityEngine.GUIStyle();
		m_GUIStyle3			  = new UnityEngine.GUIStyle();
		m_GUIStyle4			  = new UnityEngine.GUIStyle();
		m_GUIGuideMission	  = new UnityEngine.GUIStyle();
		
		// Each notification has a _01 texture and a matching _02 texture loaded into the "Effect"
		// field below, giving two images per notification.
		m_TexNotifyLevelup				= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Lv_01", typeof(UnityEngine.Texture2D));
		m_TexNotifyBrotherAttacked		= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Brother_01", typeof(UnityEngine.Texture2D));
		m_TexNotifyHpCheck				= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Hp_01", typeof(UnityEngine.Texture2D));
		m_TexNotifyWantedCheck			= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Wanted_01", typeof(UnityEngine.Texture2D));

		m_TexNotifyLevelupEffect		= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Lv_02", typeof(UnityEngine.Texture2D));
		m_TexNotifyBrotherAttackedEffect= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Brother_02", typeof(UnityEngine.Texture2D));
		m_TexNotifyHpCheckEffect		= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Hp_02", typeof(UnityEngine.Texture2D));
		m_TexNotifyWantedCheckEffect	= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Wanted_02", typeof(UnityEngine.Texture2D));

		// Loads the same two asset paths as m_TexNotifyBrotherAttacked and its effect texture, so
		// the mark and the brother-attacked notification show the same images.
		m_TexNotifyMark					= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Brother_01", typeof(UnityEngine.Texture2D));
		m_TexNotifyMarkEffect			= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Brother_02", typeof(UnityEngine.Texture2D));
		m_TexGuideMissionOff			= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_guide_off", typeof(UnityEngine.Texture2D));
		m_TexGuideMissionOn				= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Icon/Icon_guide_on", typeof(UnityEngine.Texture2D));

		// Unlike the earlier zero-sized registrations, these rectangles get real scaled positions
		// and a 64 by 64 size at registration. The column at x 640 steps down 70 units at a time:
		// 175, 245, 315, 385.
		m_CRectNotify1					= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_CRectNotify1",(float)GlobalData.CalScreenWidth(375), (float)GlobalData.CalScreenHeight(60), (float)GlobalData.CalScreenWidth(64), (float)GlobalData.CalScreenHeight(64));
		m_CRectNotify2					= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_CRectNotify2",(float)GlobalData.CalScreenWidth(640), (float)GlobalData.CalScreenHeight(175), (float)GlobalData.CalScreenWidth(64), (float)GlobalData.CalScreenHeight(64));
		m_CRectNotify3					= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_CRectNotify3",(float)GlobalData.CalScreenWidth(640), (float)GlobalData.CalScreenHeight(245), (float)GlobalData.CalScreenWidth(64), (float)GlobalData.CalScreenHeight(64));
		m_CRectNotify4					= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_CRectNotify4",(float)GlobalData.CalScreenWidth(640), (float)GlobalData.CalScreenHeight(315), (float)GlobalData.CalScreenWidth(64), (float)GlobalData.CalScreenHeight(64));
		// Registered at the same position as m_CRectNotify4, x 640 and y 315, so the two occupy
		// the same spot.
		m_CRectNotifyGuideMission		= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_CRectNotifyGuideMission",(float)GlobalData.CalScreenWidth(640), (float)GlobalData.CalScreenHeight(315), (float)GlobalData.CalScreenWidth(64), (float)GlobalData.CalScreenHeight(64));	
		m_CRectNotifyMark				= m_pRectManager.RegisterRect(typeof(UIBrotherDisplay).ToString(), "m_CRectNotifyMark",(float)GlobalData.CalScreenWidth(640), (float)GlobalData.CalScreenHeight(385), (float)GlobalData.CalScreenWidth(64), (float)GlobalData.CalScreenHeight(64));	
		
		m_TexScheduleBar		= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar102", typeof(UnityEngine.Texture2D));
		
		// The text rectangle matches the bar but sits one reference unit higher, at y 137 instead
		// of 138.
		m_RectScheduleBar		=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(400),(float)GlobalData.CalScreenHeight(138),(float)GlobalData.CalScreenWidth(125),(float)GlobalData.CalScreenHeight(15));
		m_RectScheduleBarText	=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(400),(float)GlobalData.CalScreenHeight(137),(float)GlobalData.CalScreenWidth(125),(float)GlobalData.CalScreenHeight(15));
		
		m_TexOptionBtn			=	(UnityEngine.Texture2D)AssetBundleModule.Load("UI/main_icon_options", typeof(UnityEngine.Texture2D));
		m_TexOptionBtnEffect	=	(UnityEngine.Texture2D)AssetBundleModule.Load("UI/main_icon_options_effect", typeof(UnityEngine.Texture2D));
		// The checkbox states reuse the login screen's check textures, one for on and one for off.
		m_TexCheckBoxOn			=	(UnityEngine.Texture2D)AssetBundleModule.Load("UI/Login/login_id_check_yes", typeof(UnityEngine.Texture2D));
		m_TexCheckBoxOff		=	(UnityEngine.Texture2D)AssetBundleModule.Load("UI/Login/login_id_check", typeof(UnityEngine.Texture2D));
		
		
		m_RectOptionButton		=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(690),(float)GlobalData.CalScreenHeight(423),(float)GlobalData.CalScreenWidth(115),(float)GlobalData.CalScreenHeight(63));
		m_RectOptionPopupArea	=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(0),(float)GlobalData.CalScreenHeight(-480),(float)GlobalData.CalScreenWidth(800),(float)GlobalData.CalScreenHeight(480));
		m_RectOptionPopup		=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(223),(float)GlobalData.CalScreenHeight(102),(float)GlobalData.CalScreenWidth(355),(float)GlobalData.CalScreenHeight(277));	
		m_RectOptionPopupTitle	=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(238),(float)GlobalData.CalScreenHeight(113),(float)GlobalData.CalScreenWidth(150),(float)GlobalData.CalScreenHeight(25));
		m_RectOptionPopupOk		=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(466),(float)GlobalData.CalScreenHeight(320),(float)GlobalData.CalScreenWidth(86),(float)GlobalData.CalScreenHeight(43));
		
		// The sound and push rows sit at y 175 and 245, 70 apart. Each label and its checkbox
		// share the same y and 53-unit height, so they line up on one row.
		m_RectSoundText			=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(290),(float)GlobalData.CalScreenHeight(175),(float)GlobalData.CalScreenWidth(150),(float)GlobalData.CalScreenHeight(53));
		m_RectPushText			=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(290),(float)GlobalData.CalScreenHeight(245),(float)GlobalData.CalScreenWidth(150),(float)GlobalData.CalScreenHeight(53));
		m_RectSoundCheckBox		=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(430),(float)GlobalData.CalScreenHeight(175),(float)GlobalData.CalScreenWidth(43),(float)GlobalData.CalScreenHeight(53));
		m_RectPushCheckBox		=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(430),(float)GlobalData.CalScreenHeight(245),(float)GlobalData.CalScreenWidth(43),(float)GlobalData.CalScreenHeight(53));
		
		m_RectNotYet			=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(248),(float)GlobalData.CalScreenHeight(157),(float)GlobalData.CalScreenWidth(305),(float)GlobalData.CalScreenHeight(150));
		
		
		// Gives the option button style a normal image and a separate hover image. IMGUI switches
		// between them when the pointer is over a control drawn with this style.
		m_OptionGUIStyle2.normal.background		= m_TexOptionBtn;
		m_OptionGUIStyle2.hover.background		= m_TexOptionBtnEffect;

		// The same screen-size-dependent path as m_TexPopup, loaded into a second field.
		m_TexTalkPopup=(UnityEngine.Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Popup_01" + StringData.GetSizeOfScreenAddTailName(), typeof(UnityEngine.Texture2D));

		m_RectTalkPopupArea	=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(0),(float)GlobalData.CalScreenHeight(-480),(float)GlobalData.CalScreenWidth(800),(float)GlobalData.CalScreenHeight(480));
		m_RectTalkPopupTitle=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(15),(float)GlobalData.CalScreenHeight(113),(float)GlobalData.CalScreenWidth(150),(float)GlobalData.CalScreenHeight(25));
		
		// Unlike the other popups, this 355 by 277 box starts at x 0 rather than 222. Its title
		// sits at x 15 to match.
		m_RectTalkPopup		=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(0),(float)GlobalData.CalScreenHeight(102),(float)GlobalData.CalScreenWidth(355),(float)GlobalData.CalScreenHeight(277));
		
		// Three 290 by 35 buttons at y 163, 215 and 267, each 52 units apart, leaving 17 units
		// between them.
		m_RectTalkPopupBtn1	=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(33),(float)GlobalData.CalScreenHeight(163),(float)GlobalData.CalScreenWidth(290),(float)GlobalData.CalScreenHeight(35));
		m_RectTalkPopupBtn2	=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(33),(float)GlobalData.CalScreenHeight(215),(float)GlobalData.CalScreenWidth(290),(float)GlobalData.CalScreenHeight(35));
		m_RectTalkPopupBtn3	=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(33),(float)GlobalData.CalScreenHeight(267),(float)GlobalData.CalScreenWidth(290),(float)GlobalData.CalScreenHeight(35));
		
		// The close button spans x 243 to 329, inside the talk popup's 355-unit width.
		m_RectTalkPopupCloseBtn	=	new UnityEngine.Rect((float)GlobalData.CalScreenWidth(243),(float)GlobalData.CalScreenHeight(320),(float)GlobalData.CalScreenWidth(86),(float)GlobalData.CalScreenHeight(43));	
		
		
		m_TexMiniNoticeBg			= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Main_UI/Popup_main_notice", typeof(UnityEngine.Texture2D));
		
		m_TexMiniNoticeImg[0]		= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Main_UI/Icon_notice_01", typeof(UnityEngine.Texture2D));
		m_TexMiniNoticeImg[1]		= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Main_UI/Icon_notice_02", typeof(UnityEngine.Texture2D));
		m_TexMiniNoticeImg[2]		= (UnityEngine.Texture2D)AssetBundleModule.Load("UI/Main_UI/Icon_notice_03", typeof(UnityEngine.Texture2D));
		
		// The 320 by 69 area is centred horizontally, (800 - 320) / 2 = 240. It starts at y 547,
		// below the 480-unit height used by the popup areas.
		m_RectMiniNoticeArea		= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(240),(float)GlobalData.CalScreenHeight(547),(float)GlobalData.CalScreenWidth(320),(float)GlobalData.CalScreenHeight(69));
		
		// The background is placed at 0,0 with the same 320 by 69 size as the notice area, so it
		// covers the area exactly when the area's corner is the origin. The image and text
		// rectangles are offsets on that same origin.
		m_RectMiniNoticeBg			= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(0),(float)GlobalData.CalScreenHeight(0),(float)GlobalData.CalScreenWidth(320),(float)GlobalData.CalScreenHeight(69));
		m_RectMiniNoticeImg			= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(12),(float)GlobalData.CalScreenHeight(11),(float)GlobalData.CalScreenWidth(64),(float)GlobalData.CalScreenHeight(51));
		m_RectMiniNoticeText		= new UnityEngine.Rect((float)GlobalData.CalScreenWidth(90),(float)GlobalData.CalScreenHeight(20),(float)GlobalData.CalScreenWidth(210),(float)GlobalData.CalScreenHeight(64));
	}

	/// <summary>
	/// A plain pass-through to m_flagTopMenuMove, with no side effects.
	/// </summary>
	public bool FlagTopMenuMove
	{
		get
		{
			return m_flagTopMenuMove;
		}
		set
		{
			m_flagTopMenuMove = value;
		}
	}

	/// <summary>
	/// Reading it returns the stored flag. Writing stores the value first, and when the new value
	/// is true it then calls OnCheckNew(false).
	/// </summary>
	public bool FlagShowTopMenu
	{
		get 
		{
			return m_flagShowTopMenu;

		}
		set
		{
			m_flagShowTopMenu = value;

			// Runs on every assignment of true, even if the menu was already shown, so repeated
			// writes call OnCheckNew repeatedly. Assigning false only stores the flag.
			if(m_flagShowTopMenu == true)
			{
				OnCheckNew(false);

			}


		}
	}
}
