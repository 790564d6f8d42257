/*
 * Draws the warehouse screen with Unity's immediate-mode GUI and drives its upgrade flow. Each
 * frame OnOnGUI first runs WareHouseListView, which rebuilds the item list from the character's
 * warehouse inventory, pages through slots nine at a time, tracks the selected slot and sends a
 * move-to-bag request. It then runs GradeUpWareHouse, which offers the next warehouse grade and
 * opens a confirmation popup. That popup is a small state machine that OnViewCheckUpgradeWarePopup
 * and OnAnimationPopup share through m_flagCheckPopup, bCheckPopup, bCheckNaramPopup and
 * m_nCheckPopupStatus. The constructor must run before InitGUI, and InitGUI before any drawing,
 * because InitGUI builds every component and rect the draw methods use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Serialization;

/// @file	UIWareHouse.cs
/// @brief	창고시스템 
public class UIWareHouse
{
    public enum ItemGrade
    {
        eIG_WHITE = 0, ///< 일반
        eIG_GREEN = 1, ///< 언커먼
        eIG_BLUE = 2,  ///< 레어
        eIG_PURPLE = 3 ///< 에픽
    }

    public enum eMousePosition
    {
        eMP_NONE = 0,
        eMP_LIST = 1,
        eMP_INFO = 2
    }

    private eMousePosition m_eMP;
    /// <summary>
    /// Set on each frame a slot is selected, to the item in that slot or to null for an empty slot;
    /// it keeps its last value while nothing is selected.
    /// </summary>
    public Item m_pCurWareItem;
    private Rect m_RectItemInfoArea;
    private Rect m_RectItemInfoBg;
    private Rect m_RectItemInfoName;
    private Rect m_RectItemInfoLevel;
    private Rect m_RectItemInfoStat1;
    private Rect m_RectItemInfoStat2;
    private bool m_flagItemInfoPopup;
    private bool m_flagItemInfoPopupAni1;
    private bool m_flagItemInfoPopupAni2;
    private bool m_flagItemInfoPopupClickOnce1;
    private bool m_flagItemInfoPopupClickOnce2;
    /// <summary>
    /// Current page, counted from 1; the page arrows keep it between 1 and m_bMaxPage, and slot j
    /// on page p is absolute index j + (p - 1) * 9.
    /// </summary>
    private byte m_bPage;
    public byte m_bWidth;
    public byte m_bHeight;
    /// <summary>
    /// Number of usable slots, width times height, kept in a byte; a slot whose absolute index is
    /// not below it gets no button.
    /// </summary>
    private byte bTotal;
    /// <summary>
    /// Page count derived from m_bGradeStatus: grades 0 and 1 give 1, grade 2 gives 2, grade 3
    /// gives 3, and any other grade leaves the old value.
    /// </summary>
    private byte m_bMaxPage;
    private byte bCloseNum;
    /// <summary>
    /// Warehouse grade read from the inventory's GetData1. It selects the page count and the
    /// upgrade offer shown, and each upgrade request sends this value plus one.
    /// </summary>
    public byte m_bGradeStatus;
	/// <summary>
	/// Set to the horizontal center of the selected item's icon, then copied into
	/// m_RectItemInfoArea.x.
	/// </summary>
	public float m_nStartX;//< 창고 시작위치 X
	public float m_nStartY;//< 창고 시작위치 Y
    /// <summary>
    /// Selected slot stored as absolute index plus one, so 0 means no selection; slot 4 on page 2
    /// is index 13 and is stored as 14. Page changes, the move button and FocusClear reset it to 0.
    /// </summary>
    public short m_wSelectBox;
    RectManager m_RectManager;
    VALRERENComponent m_LeftPop_Back; ///< 창고 배경 크게 하나
    VALRERENComponent m_ListTitle;    ///< 창고 리스트 타이틀
    VALRERENComponent m_MoveInvenButton;    ///< 아이템선택시 가방으로 옮기기, 아이템구매시 확인버튼
    VALRERENComponent m_GradeUpButton;    ///< 창고 증축
    VALRERENComponent[] m_CLoseWare_Back;   ///< 창고 켜질 미리보기.
    /// <summary>
    /// Also the stride between pages when turning a page-local slot into an absolute index.
    /// </summary>
    byte m_bMaxPageWareHouseCount = 9;	///< 하나의 창고페이지에서 보여지는 최대 아이템수
    byte bWidthMax = 3;
    byte bHeightMax = 9;
    CRect m_LeftButton;		///< 창고 좌측 넘기기버튼
    CRect m_RightButton;	///< 창고 우측 넘기기버튼
    VALRERENStyle m_pGUIStyle;
    VALRERENSprite m_TexLeftArrow;  ///< 화살표 왼쪽 이미지
    VALRERENSprite m_TexRightArrow; ///< 화살표 오른쪽 이미지
    CRect[] m_UpgradeWareHouseButton;   ///< 창고 증축 버튼
    CRect[] m_WareHouse_List_Area;  ///< 창고 아이템 들어갈 와꾸 갯수는 m_bMaxPageWareHouseCount
    /// <summary>
    /// InitGUI sizes this for 3 * 9 + 1 entries and registers only the first nine, one per visible
    /// slot; the item loop indexes it with a position inside the page.
    /// </summary>
    CRect[] m_RectWareHouse_RealSize;   ///< 창고 리얼 아이템 사이즈

    CRect[] m_RectWareHouse_Using_RealSize; ///< 창고 리얼 아이템 사이즈
    CRect m_WareHouse_PageNum;  ///< 창고!!! 몇/ 몇/// 표네!!!

    //InvenItem(정보 들어가는 부분 와꾸들
    public Rect m_RectInvenItemName;
    Rect m_RectInvenItemName1;
    Rect m_RectInvenItemName1_1;
    Rect m_RectInvenItemName2;
    Rect m_RectInvenItemName2_1;
    Rect m_RectInvenItemName3;
    Rect m_RectInvenItemName3_1;
    Rect m_RectInvenItemLevel;
    Rect m_RectInvenItemStat1;
    Rect m_RectInvenItemStat2;
    Rect m_RectInvenItemStat3_1;
    Rect m_RectInvenItemStat3_2;
    Rect m_RectInvenItemStat3;

    //checkpopup
    Rect m_RectCheckPopupArea;
    Rect m_RectCheckPopupTitle;
    Rect m_RectCheckPopupDes;
    Rect m_RectCheckPopupDes_1;
    Rect m_RectCheckPopupDes1;
    Rect m_RectCheckPopupDes1_1;
    Rect m_RectCheckPopup;
    Rect m_RectCheckPopupOkBtn;
    Rect m_RectCheckPopupNoBtn;

    // 가방팝업 테스트
    VALRERENSprite m_TexPopup;
    VALRERENComponent m_TexPopupInner;
    /// <summary>
    /// Which confirmation is running: 0 none, 1 gold upgrade, 2 first step of the two-step upgrade,
    /// 3 when that step was confirmed or the second step was answered.
    /// </summary>
    byte bCheckPopup;
    /// <summary>
    /// Stage of the second confirmation: 0 not shown, 1 showing after the first step closed with
    /// bCheckPopup 3, 2 answered and sliding out.
    /// </summary>
    byte bCheckNaramPopup;
    /// <summary>
    /// True while a confirmation popup is open or animating; both popup methods skip all work when
    /// it is false.
    /// </summary>
    public bool m_flagCheckPopup;


    /// <summary>
    /// Popup animation phase: 0 sliding in, 1 resting fully shown, 2 sliding out.
    /// </summary>
    int m_nCheckPopupStatus;
    
   
    VALRERENSprite m_texSelectBox;  ///< 아이템 선택창
    VALRERENSprite m_texBlankBox;    ///< 아이템 칸 창
    VALRERENSprite m_texItem;   ///< 임시 아이템 이미지
    VALRERENSprite m_texCloseWare;   ///< 창고 켜질 미리보기.


    /// <summary>
    /// Rebuilt on every WareHouseListView call, so it reflects the inventory as it stands in the
    /// current frame.
    /// </summary>
    private List<Item> m_pShowWareHouseItemList = new List<Item>();

    // 키워드 : GUIStyle
    VALRERENStyle pBlankBoxSkin;

    /// <summary>
    /// If a scene GameObject named after this type already exists, reuses it and its RectManager,
    /// so several instances share one set of registered rects. Otherwise it creates the object and
    /// initialises a new RectManager with the player's character object.
    /// </summary>
    public UIWareHouse()
    {
        GameObject GUIObject = GameObject.Find(typeof(UIWareHouse).ToString());

        if (GUIObject == null)
        {
            // Dereferences SingleTon.MyChar, so the character must exist when the first instance
            // is built.
            GameObject attachingTransform = SingleTon.MyChar.gameObject;
            GUIObject = new GameObject(typeof(UIWareHouse).ToString());
            m_RectManager = GUIObject.AddComponent<RectManager>();
            m_RectManager.Init(attachingTransform, false);
        }
        else
        {
            m_RectManager = GUIObject.GetComponent<RectManager>();
        }

        m_bPage = 1;

        m_eMP = eMousePosition.eMP_NONE;
        m_wSelectBox = 0;
    }
    /// <summary>
    /// Clears the slot selection; the selection box, info panel and move button all depend on
    /// m_wSelectBox being non-zero, so they disappear on the next draw.
    /// </summary>
    public void FocusClear()
    {
        m_wSelectBox = 0;
    }
    /// <summary>
    /// Resets the popup state to idle, reads the warehouse size and grade, and creates every
    /// sprite, component and rect the draw methods use. Calling it again rebuilds all of them.
    /// </summary>
    public void InitGUI()
    {
        // Status 1 with the flag cleared below means no popup; only the upgrade buttons set status
        // 0 to start the slide-in.
        m_nCheckPopupStatus = 1;
        bCheckPopup = 0;
        bCheckNaramPopup = 0;
        
        // If the character or the warehouse inventory is missing, width, height and grade keep
        // their previous values, which are zero on first use.
        if( SingleTon.MyChar != null && SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory != null )
        {
            m_bWidth = SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.m_bWidth;
            m_bHeight = SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.m_bHiehgt;
			m_bGradeStatus = (byte)SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.GetData1();

        }

        bTotal = (byte)(m_bWidth * m_bHeight);
        // For grades 0 to 3, OnSetInvenItemList replaces this value at the end of this method.
        m_bMaxPage = (byte)(bTotal % 8);



        m_flagCheckPopup = false;
        
        m_texSelectBox = VALRERENAtlasManager.Instance.getVALRERENSprite("selectcursor", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);///< Sprite를 입힐 준비
        m_texBlankBox = VALRERENAtlasManager.Instance.getVALRERENSprite("store_box", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);////< Sprite를 입힐 준비

        m_LeftPop_Back = new VALRERENComponent("m_LeftPop_Back", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "window", string.Empty);
        m_MoveInvenButton = new VALRERENComponent("m_MoveInvenButton", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect");
        m_GradeUpButton = new VALRERENComponent("m_GradeUpButton", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect");
        m_ListTitle = new VALRERENComponent("m_ListTitle", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "warehouse_list_title", string.Empty);

        // Sized for the largest grid, 3 by 9 plus one, although the loop below registers only the
        // first nine entries.
        m_WareHouse_List_Area = new CRect[bWidthMax * bHeightMax + 1];
        m_RectWareHouse_RealSize = new CRect[bWidthMax * bHeightMax + 1];

        m_LeftButton = m_RectManager.RegisterRect(typeof(UIWareHouse).ToString(), "m_LeftButton", 0, 0, 0, 0);
        m_RightButton = m_RectManager.RegisterRect(typeof(UIWareHouse).ToString(), "m_RightButton", 0, 0, 0, 0);
        // Shared style whose normal sprite WareHouseListView switches between the left and right
        // arrows just before drawing each arrow button.
        m_pGUIStyle = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, null, null, null);

        m_TexLeftArrow = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_l", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);///< Sprite를 입힐 준비
        m_TexRightArrow = VALRERENAtlasManager.Instance.getVALRERENSprite("store_button_r", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);///< Sprite를 입힐 준비
        // Three buttons (9 / 3). GradeUpWareHouse uses index 1 for grade 0, index 2 for grade 1,
        // and index 0 for grades 2 and 3.
        m_UpgradeWareHouseButton = new CRect[m_bMaxPageWareHouseCount / 3];
        
        
        // Three overlays for locked areas: grade 0 draws the first two, grade 1 the second, and
        // grades 2 and 3 the third.
        m_CLoseWare_Back = new VALRERENComponent[3];
        //창고 켜질 미리보기 다 벨류 주기 , 창고 증축버튼도 주기
        m_CLoseWare_Back[0] = new VALRERENComponent("m_CLoseWare_Back[0]", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "Frame_Bg_alpha_2", string.Empty);
        m_CLoseWare_Back[1] = new VALRERENComponent("m_CLoseWare_Back[1]", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "Frame_Bg_alpha_2", string.Empty);
        m_CLoseWare_Back[2] = new VALRERENComponent("m_CLoseWare_Back[2]", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "Frame_Bg_alpha_2", string.Empty);

        // The popup group spans 800 by 480 scaled units and starts at y -480, entirely above its
        // shown position; OnAnimationPopup slides it to y 0 and back.
        m_RectCheckPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_RectCheckPopup = new Rect(GlobalData.CalScreenWidth(225), GlobalData.CalScreenHeight(100), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
        m_RectCheckPopupTitle = new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(115), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(25));
        m_RectCheckPopupDes = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(90), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(250));
        m_RectCheckPopupDes_1 = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(120), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(250));
        m_RectCheckPopupDes1 = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(95), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(250));
        m_RectCheckPopupDes1_1 = new Rect(GlobalData.CalScreenWidth(252), GlobalData.CalScreenHeight(125), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(250));

        // OK and cancel sit at the same height, their left edges 86 scaled units apart.
        m_RectCheckPopupOkBtn = new Rect(GlobalData.CalScreenWidth(402), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
        m_RectCheckPopupNoBtn = new Rect(GlobalData.CalScreenWidth(488), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
        m_TexPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("window_small", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus);	///< m_TexPopup에 Texture source click
        m_TexPopupInner = new VALRERENComponent("m_TexPopupInner", m_RectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "window_inbox", string.Empty);	///< m_TexPopup에 Texture source click

        // Each visible slot gets a list-area rect and an icon rect, registered by name and index
        // with zero size here; drawing later reads their rect property.
        for( int i=0; i < m_bMaxPageWareHouseCount; ++i )
        {
            m_WareHouse_List_Area[ i ] = m_RectManager.RegisterRect(typeof(UIWareHouse).ToString(), "m_WareHouse_List_Area[" + i + "]", 0, 0, 0, 0);
            m_RectWareHouse_RealSize[ i ] = m_RectManager.RegisterRect(typeof(UIWareHouse).ToString(), "m_RectWareHouse_RealSize[" + i + "]", 0, 0, 0, 0);
        }
        for( int i=0; i < m_bMaxPageWareHouseCount / 3; ++i )
        {
           m_UpgradeWareHouseButton[ i ] = m_RectManager.RegisterRect(typeof(UIWareHouse).ToString(), "m_UpgradeWareHouseButton[" + i + "]", 0, 0, 0, 0);
        }

        // Style for the clickable blank slot buttons.
        pBlankBoxSkin = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "store_box", "store_box", null);
        m_WareHouse_PageNum = m_RectManager.RegisterRect(typeof(UIWareHouse).ToString(), "m_WareHouse_PageNum", 0, 0, 0, 0);
        m_pCurWareItem = null;


        // Fills the item list and sets the page count from the grade before the first draw.
        OnSetInvenItemList();

        // Label rects for the upgrade offers: pairs 1 and 2 for the gold grades, pair 3 for grades
        // 2 and 3. Each _1 line sits 30 units below its title line.
        m_RectInvenItemName1 = new Rect(GlobalData.CalScreenWidth(105), GlobalData.CalScreenHeight(230), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemName1_1 = new Rect(GlobalData.CalScreenWidth(105), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));

        m_RectInvenItemName2 = new Rect(GlobalData.CalScreenWidth(105), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemName2_1 = new Rect(GlobalData.CalScreenWidth(105), GlobalData.CalScreenHeight(355), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));

        m_RectInvenItemName3 = new Rect(GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(200), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemName3_1 = new Rect(GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(230), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));

        // Name, level and power labels share one origin; OnViewItemInfoPopup offsets the level and
        // power lines with leading newlines instead.
        m_RectInvenItemName = new Rect(GlobalData.CalScreenWidth(456), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50)); 
        m_RectInvenItemLevel = new Rect(GlobalData.CalScreenWidth(456), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemStat1 = new Rect(GlobalData.CalScreenWidth(456), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(260), GlobalData.CalScreenHeight(50));
        m_RectInvenItemStat2 = new Rect(GlobalData.CalScreenWidth(616), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));

        m_RectInvenItemStat3_1 = new Rect(GlobalData.CalScreenWidth(456), GlobalData.CalScreenHeight(345), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
        m_RectInvenItemStat3_2 = new Rect(GlobalData.CalScreenWidth(456), GlobalData.CalScreenHeight(375), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));

        m_RectInvenItemStat3 = new Rect(GlobalData.CalScreenWidth(456), GlobalData.CalScreenHeight(360), GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(50));
    }

    /// <summary>
    /// In immediate-mode GUI the call order is the draw order, so the upgrade overlays and the
    /// confirmation popup appear on top of the item list.
    /// </summary>
    public void OnOnGUI()
    {
        WareHouseListView();	//< 창고 아이템 리스트
		GradeUpWareHouse();		//< 창고 업그레이드
    }

	/// @brief	창고 업그레이드
	public void GradeUpWareHouse()
	{
        // Shows the offer for the next grade. Grades 0 and 1 use cost template 30001 and appear on
        // every page; grades 2 and 3 use template 30003 and appear only on page 2 or 3. Any other
        // grade shows no offer.
        CostTemplate pWareHouseGotPay = null;
        switch (m_bGradeStatus)//<창고 차수
        {
            // Grade 0 draws two overlays and two pairs of cost labels, but only button 1 starts
            // the upgrade.
            case 0:	//< m_bGradeStatus == 0 1->2
                // 창고 확장 미리보기.
                FCGUIExtendStatic.DrawTexture(m_CLoseWare_Back[0].rect(), m_CLoseWare_Back[0].Normal);
                
                //< 창고 이미지 새로운 이미지 출력
                FCGUIExtendStatic.DrawTexture(m_CLoseWare_Back[1].rect(), m_CLoseWare_Back[1].Normal);

                // Without this template the labels and the upgrade button are skipped, and only
                // the overlays remain.
                pWareHouseGotPay = GlobalData.g_CostTemplateMgr.GetTemplate(30001);
                if( pWareHouseGotPay != null )
                {
                    string strCalGold = GlobalData.CalGoldComma(pWareHouseGotPay.m_dwCost);

                    //< 창고 차수 업그레이드 버튼 클릭시 Text 만들어주기.
                    GUI.Label(m_RectInvenItemName1, StringData.GetStringData(StringData.UIWareHouse_0), GlobalData.GetGUIStyle("Text8"));
                    GUI.Label(m_RectInvenItemName1_1, StringData.GetStringData(StringData.UIWareHouse_1, strCalGold.ToString()), GlobalData.GetGUIStyle("Text50"));
                    
                    GUI.Label(m_RectInvenItemName2, StringData.GetStringData(StringData.UIWareHouse_0), GlobalData.GetGUIStyle("Text8"));
                    GUI.Label(m_RectInvenItemName2_1, StringData.GetStringData(StringData.UIWareHouse_1, strCalGold.ToString()), GlobalData.GetGUIStyle("Text50"));
                    
                    if (FCGUIExtendStatic.Button(m_UpgradeWareHouseButton[1].rect, m_GradeUpButton, StringData.GetStringData(StringData.UIWareHouse_2)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
                        // Opens the popup: flag on, type 1 for gold, and status 0 so
                        // OnAnimationPopup slides it in from above.
                        m_flagCheckPopup = true;
                        bCheckPopup = 1;
                        m_nCheckPopupStatus = 0;
                    }
                }
                break;
            case 1:	//< m_bGradeStatus == 1 2->3
                
                FCGUIExtendStatic.DrawTexture(m_CLoseWare_Back[1].rect(), m_CLoseWare_Back[1].Normal);

                pWareHouseGotPay = GlobalData.g_CostTemplateMgr.GetTemplate(30001);
                if( pWareHouseGotPay != null )
                {
                    string strCalGold = GlobalData.CalGoldComma(pWareHouseGotPay.m_dwCost);
                    GUI.Label(m_RectInvenItemName2, StringData.GetStringData(StringData.UIWareHouse_0), GlobalData.GetGUIStyle("Text8"));
                    GUI.Label(m_RectInvenItemName2_1, StringData.GetStringData(StringData.UIWareHouse_1, strCalGold.ToString()), GlobalData.GetGUIStyle("Text50"));

                    if (FCGUIExtendStatic.Button(m_UpgradeWareHouseButton[2].rect, m_GradeUpButton, StringData.GetStringData(StringData.UIWareHouse_2)))
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
                        m_flagCheckPopup = true;
                        bCheckPopup = 1;
                        m_nCheckPopupStatus = 0;
                    }
                }
                break;
            // Grades 2 and 3 show their offer only on the page matching the grade, and print the
            // raw cost without the gold formatting.
            case 2:	//< m_bGradeStatus == 2 3->4 (나람으로..)
                if( m_bPage == 2 )
                {
                    pWareHouseGotPay = GlobalData.g_CostTemplateMgr.GetTemplate(30003);
                    if( pWareHouseGotPay != null )
                    {
                        FCGUIExtendStatic.DrawTexture(m_CLoseWare_Back[2].rect(), m_CLoseWare_Back[2].Normal);

                        GUI.Label(m_RectInvenItemName3, StringData.GetStringData(StringData.UIWareHouse_3), GlobalData.GetGUIStyle("Text8"));
                        GUI.Label(m_RectInvenItemName3_1, StringData.GetStringData(StringData.UIWareHouse_4, pWareHouseGotPay.m_dwCost.ToString()), GlobalData.GetGUIStyle("Text50"));

                        if (FCGUIExtendStatic.Button(m_UpgradeWareHouseButton[0].rect, m_GradeUpButton, StringData.GetStringData(StringData.UIWareHouse_2)))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
                            // Type 2 sends the upgrade through two confirmations instead of one.
                            bCheckPopup = 2;
                            m_flagCheckPopup = true;
                            m_nCheckPopupStatus = 0;
                        }
                    }
                }
                break;
            case 3:	//< m_bGradeStatus == 3 4->5 (나람으로..)
                if( m_bPage == 3 )
                {
                    pWareHouseGotPay = GlobalData.g_CostTemplateMgr.GetTemplate(30003);
                    if( pWareHouseGotPay != null )
                    {
                        FCGUIExtendStatic.DrawTexture(m_CLoseWare_Back[2].rect(), m_CLoseWare_Back[2].Normal);

                        GUI.Label(m_RectInvenItemName3, StringData.GetStringData(StringData.UIWareHouse_3), GlobalData.GetGUIStyle("Text8"));
                        GUI.Label(m_RectInvenItemName3_1, StringData.GetStringData(StringData.UIWareHouse_4, pWareHouseGotPay.m_dwCost.ToString()), GlobalData.GetGUIStyle("Text50"));

                        if (FCGUIExtendStatic.Button(m_UpgradeWareHouseButton[0].rect, m_GradeUpButton, StringData.GetStringData(StringData.UIWareHouse_2)))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
                            bCheckPopup = 2;
                            m_nCheckPopupStatus = 0;
                            m_flagCheckPopup = true;
                        }
                    }
                }
                break;
        }

        // An upgrade button sets bCheckPopup once, and it stays non-zero until OnAnimationPopup or
        // InitGUI resets it. The popup therefore keeps drawing and animating every frame without
        // further clicks.
        if( bCheckPopup != 0 )
        {
            OnViewCheckUpgradeWarePopup(bCheckPopup);
            OnAnimationPopup();
        }
	}


    /// @brief		창고 업그레이드 비용 체크
    /// @param		bLabelType	: 1 이면 골드, 2 이면 나람 확장
    /// @return		없음
    void OnViewCheckUpgradeWarePopup(byte bLabelType)
    {
        // Draws the first confirmation while bCheckNaramPopup is 0 and the second once it is
        // non-zero. Both set g_flagGUIEnabled false to lock the rest of the UI, while GUI.enabled
        // stays on so the popup's own buttons respond.
        if (m_flagCheckPopup)
        {
            // 창고확장, 다음창고켜기
            if (bLabelType != 0 && bCheckNaramPopup == 0)
            {
                GlobalData.g_flagGUIEnabled = false;
                GUI.enabled = true;

                FCGUIExtendStatic.BeginGroup(m_RectCheckPopupArea);

                FCGUIExtendStatic.DrawTexture(m_RectCheckPopup, m_TexPopup);
                FCGUIExtendStatic.DrawTexture(m_TexPopupInner.rect(), m_TexPopupInner.Normal);

                GUI.Label(m_RectCheckPopupTitle, StringData.GetStringData(StringData.UIWareHouse_2), GlobalData.GetGUIStyle("Text23"));
                // 확장에 사용될 재화가 골드.
                if (bLabelType == 1)
                {
                    // Only type 1 shows the gold text; every other type shows the template 30003
                    // cost with the other description string.
                    CostTemplate pWareHouseGotPay = GlobalData.g_CostTemplateMgr.GetTemplate(30001);
                    if (pWareHouseGotPay != null)
                    {
                        string strCalGold = GlobalData.CalGoldComma(pWareHouseGotPay.m_dwCost);
                        GUI.Label(m_RectCheckPopupDes, StringData.GetStringData(StringData.UIWareHouse_5, strCalGold.ToString()), GlobalData.GetGUIStyle("Text8"));
                        GUI.Label(m_RectCheckPopupDes_1, StringData.GetStringData(StringData.UIWareHouse_6), GlobalData.GetGUIStyle("Text1"));
                    }
                }
                // 확장에 사용될 재화가 나람
                else
                {
                    CostTemplate pWareHouseNaramPay = GlobalData.g_CostTemplateMgr.GetTemplate(30003);
                    if (pWareHouseNaramPay != null)
                    {
                        string strCalGold = GlobalData.CalGoldComma(pWareHouseNaramPay.m_dwCost);
                        GUI.Label(m_RectCheckPopupDes, StringData.GetStringData(StringData.UIWareHouse_7, strCalGold.ToString()), GlobalData.GetGUIStyle("Text8"));
                        GUI.Label(m_RectCheckPopupDes_1, StringData.GetStringData(StringData.UIWareHouse_6), GlobalData.GetGUIStyle("Text1"));
                    }
                }

                // For any type except 2, OK sends the upgrade request for grade + 1 and starts the
                // slide-out. For type 2 it sends nothing and sets type 3, so the second
                // confirmation follows once this popup has slid away.
                if (FCGUIExtendStatic.Button(m_RectCheckPopupOkBtn, m_MoveInvenButton, StringData.GetStringData(StringData.UIMessage_19)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
                    
                    if (bLabelType != 2)
                    {
                        GlobalData.g_flagGUIEnabled = true;
                        // Turning GUI.enabled off here disables the controls drawn after this
                        // point in the frame, while g_flagGUIEnabled hands input back to the rest
                        // of the UI.
                        GUI.enabled = false;
                        m_nCheckPopupStatus = 2;

                        //패킷 호출.
                        SingleTon.MyChar.SendCS_IM_UPGRADEWAREHOUSE_REQ( (byte)( m_bGradeStatus + 1 ) );
                    }
                    else
                    {
                        bCheckPopup = 3;
                        GlobalData.g_flagGUIEnabled = true;
                        GUI.enabled = false;
                        m_nCheckPopupStatus = 2;
                    }
                }
                // Cancel only starts the slide-out. bCheckPopup is not set to 3, so no second
                // confirmation follows.
                if (FCGUIExtendStatic.Button(m_RectCheckPopupNoBtn, m_MoveInvenButton, StringData.GetStringData(StringData.UIMessage_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
                    GlobalData.g_flagGUIEnabled = true;
                    GUI.enabled = false;
                    m_nCheckPopupStatus = 2;
                }
                FCGUIExtendStatic.EndGroup();
            }

            // 다음 창고 확장을 위한 재화 체크
            if (bCheckNaramPopup != 0)
            {
                // Second step of the two-step upgrade. It opens only after OnAnimationPopup has
                // set stage 1, and uses the same group and slide animation as the first step.
                GlobalData.g_flagGUIEnabled = false;
                GUI.enabled = true;
                FCGUIExtendStatic.BeginGroup(m_RectCheckPopupArea);

                FCGUIExtendStatic.DrawTexture(m_RectCheckPopup, m_TexPopup);
                FCGUIExtendStatic.DrawTexture(m_TexPopupInner.rect(), m_TexPopupInner.Normal);

                GUI.Label(m_RectCheckPopupTitle, StringData.GetStringData(StringData.UIWareHouse_2), GlobalData.GetGUIStyle("Text23"));

                // The fixed texts appear only when template 30003 exists; the buttons below work
                // either way.
                CostTemplate pWareHouseNaramPay = GlobalData.g_CostTemplateMgr.GetTemplate(30003);
                if (pWareHouseNaramPay != null)
                {
                    GUI.Label(m_RectCheckPopupDes1, StringData.GetStringData(StringData.UIWareHouse_8), GlobalData.GetGUIStyle("Text50"));
                    GUI.Label(m_RectCheckPopupDes1_1, StringData.GetStringData(StringData.UIWareHouse_9), GlobalData.GetGUIStyle("Text1"));
                }

                // Sends the request for grade + 1. Stage 2 with bCheckPopup still 3 makes
                // OnAnimationPopup clear all popup state once the slide-out ends.
                if (FCGUIExtendStatic.Button(m_RectCheckPopupOkBtn, m_MoveInvenButton, StringData.GetStringData(StringData.UIMessage_19)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
                    GlobalData.g_flagGUIEnabled = true;
                    GUI.enabled = false;
                    m_nCheckPopupStatus = 2;
                    bCheckNaramPopup = 2;
                    //패킷 호출.
                    SingleTon.MyChar.SendCS_IM_UPGRADEWAREHOUSE_REQ( (byte)(m_bGradeStatus + 1));
                    
                }
                // Sets the same stages as confirm, so closing resets everything in the same way,
                // but without a request.
                if (FCGUIExtendStatic.Button(m_RectCheckPopupNoBtn, m_MoveInvenButton, StringData.GetStringData(StringData.UIMessage_20)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
                    GlobalData.g_flagGUIEnabled = true;
                    GUI.enabled = false;
                    m_nCheckPopupStatus = 2;
                    bCheckPopup = 3;
                    bCheckNaramPopup = 2;
                }
                FCGUIExtendStatic.EndGroup();
            }

        }
    }

    /// @brief		확인 팝업 열고 닫기 애니메이션
    /// @return		없음
    void OnAnimationPopup()
    {
        // Moves the popup group 40 * CalScreenHeight(40) per second, scaled by Time.deltaTime so
        // the speed does not depend on frame rate. For every frame the flag is set, the rest of
        // the UI is locked and the other display's buttons are paused.
        if (m_flagCheckPopup)
        {
            // 유저 버튼잠금
            GlobalData.g_flagGUIEnabled = false;
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
            // 열릴때
            if (m_nCheckPopupStatus == 0)
            {
                if (m_RectCheckPopupArea.y < GlobalData.CalScreenHeight(0))
                {
                    m_RectCheckPopupArea.y += (GlobalData.CalScreenHeight(40)) * Time.deltaTime * 40;
                }

                // Clamps any overshoot to 0 and switches to status 1; the popup rests there until
                // one of its buttons sets status 2.
                if (m_RectCheckPopupArea.y >= GlobalData.CalScreenHeight(0))
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
                    m_RectCheckPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nCheckPopupStatus = 1;
                }
            }

            // 닫힐때
            if (m_nCheckPopupStatus == 2)
            {
                if (m_RectCheckPopupArea.y > GlobalData.CalScreenHeight(-480))
                {
                    m_RectCheckPopupArea.y -= (GlobalData.CalScreenHeight(40)) * Time.deltaTime * 40;
                }
                else
                {
                    // Clamps the popup at its hidden position; from here only bCheckPopup 3
                    // changes the popup state.
                    m_RectCheckPopupArea.y = GlobalData.CalScreenHeight(-480);
                    if (bCheckPopup == 3)
                    {
                        // 다음 나람창에서 X 버튼 누른거임.
                        if (bCheckNaramPopup != 0)
                        {
                            // Second confirmation answered: clears all popup state so the next
                            // upgrade starts from scratch.
                            m_flagCheckPopup = false;
                            m_nCheckPopupStatus = 0;
                            bCheckPopup = 0;
                            bCheckNaramPopup = 0;
                        }
                        // 일단 들어 온거임
                        else
                        {
                            // First step finished: status 0 with stage 1 slides the second
                            // confirmation in over the next frames.
                            m_nCheckPopupStatus = 0;
                            bCheckNaramPopup = 1;
                        }
                    }
                    // While the flag stays set with the popup hidden, this runs every frame, so
                    // the buttons paused at the top of the method are resumed within the same
                    // frame.
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                }
            }
        }
    }

	/// <summary>
	/// Copies the warehouse items into the display list in the inventory's own order. It then
	/// refreshes width, height, slot total, grade and page count from the same inventory;
	/// WareHouseListView calls it every frame.
	/// </summary>
	public void OnSetInvenItemList()
	{
		m_pShowWareHouseItemList.Clear();
		
		if( SingleTon.MyChar.m_InventoryMgr != null && SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory != null )
		{
			ArrayList pWareHouseItemList = SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.GetList();
			for( int i = 0; i < pWareHouseItemList.Count; ++i )
			{
				// The source is an untyped ArrayList, so each entry is cast to Item, and an entry
				// of another type would throw here.
				m_pShowWareHouseItemList.Add((Item)pWareHouseItemList[i]);
			}
		}
		
		if( SingleTon.MyChar != null && SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory != null )
		{
			m_bWidth = SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.m_bWidth;
			m_bHeight = SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.m_bHiehgt;
			bTotal = (byte)(m_bWidth * m_bHeight);
			m_bGradeStatus = (byte)SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.GetData1();
		}
		// Page count by grade, for example grade 2 gives 2 pages, covering absolute slots 0 to 17.
		switch( m_bGradeStatus )
		{
		case 0://< 창고 차수
		case 1:
			m_bMaxPage = 1;
			break;
		case 2://< 창고 차수
			m_bMaxPage = 2;
			break;
		case 3://< 창고 차수
			m_bMaxPage = 3;
			break;
        }
    }
    /// <summary>
    /// Draws the background, page arrows, page label, slot buttons and item icons for the current
    /// page, then the selection box, info panel and move button for the selected slot. The
    /// selection exists only as m_wSelectBox, and the selected item is found again each frame by
    /// matching item positions against it.
    /// </summary>
    public void WareHouseListView()
    {
		OnSetInvenItemList();
        FCGUIExtendStatic.DrawTexture(m_LeftPop_Back.rect(), m_LeftPop_Back.Normal);//< OnOnGUI 아이템 뒤에 배경 창고 그리기

        FCGUIExtendStatic.DrawTexture(m_ListTitle.rect(), m_ListTitle.Normal);//< OnOnGUI 아이템 뒤에 배경 창고 그리기


		//< 좌우 넘기기
		m_pGUIStyle.normal = m_TexLeftArrow;
		if (FCGUIExtendStatic.Button(m_LeftButton.rect, m_pGUIStyle, null))
        { 
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
			// Stays at page 1 as the lower limit; turning the page also clears the selection.
			if( m_bPage != 1 )
			{
				m_wSelectBox = 0;
				m_bPage--;
			}
		}

		m_pGUIStyle.normal = m_TexRightArrow;
		if (FCGUIExtendStatic.Button(m_RightButton.rect, m_pGUIStyle, null))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
			if( m_bPage != m_bMaxPage )
			{
				m_wSelectBox = 0;
				m_bPage++;
			}
		}
		// Same grade-to-page mapping as in OnSetInvenItemList, which has already run this frame.
		switch( m_bGradeStatus )
		{
		    case 0://< 창고 차수
		    case 1:
    		    m_bMaxPage = 1;
                break;
		    case 2://< 창고 차수
    		    m_bMaxPage = 2;
                break;
		    case 3://< 창고 차수
    		    m_bMaxPage = 3;
                break;
        }
        // Shows the current and last page, for example "2 / 3".
        GUI.Label(m_WareHouse_PageNum.rect, m_bPage.ToString() + " / " + m_bMaxPage.ToString(), GlobalData.GetGUIStyle("Text12"));

        Item pSelectItem = null;

        //< OnOnGUI 아이템 배경 창고 블랙 칸 그리기
        for( int j = 0; j < m_bMaxPageWareHouseCount; j++ )
        {
			// Absolute slot index: on page 2, j = 4 gives 4 + 1 * 9 = 13.
			byte bNewIndex = (byte)( j + ( m_bPage - 1 ) * m_bMaxPageWareHouseCount );
			//창고 아이템?
			if( bTotal > bNewIndex )
			{
				// Only unlocked slots get a button; with a 3 by 3 warehouse (bTotal 9), page 2 has
				// no clickable slots.
				if (FCGUIExtendStatic.Button(m_WareHouse_List_Area[j].rect, pBlankBoxSkin, null))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
					// Stored one higher, so slot 13 becomes 14 and 0 still means no selection; the
					// bag screen's current item is cleared at the same time.
					m_wSelectBox = (short)(bNewIndex + 1);
					pSelectItem = SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.GetItem(bNewIndex);
					UIManager.m_UIBrotherStatus.m_pCurInvenItem = null;
				}
			}
		}
		// 현실적으로 10개를 넘어가지 않을것 같아서.. 인벤 갯수만큼 루프를 돌아 일일이 체크하는 방법으로..
		for( int i = 0 ; i < m_pShowWareHouseItemList.Count ; ++i )
		{
			// Each item's slot comes from GetItemPos by item ID, not from its place in the list.
			Inventory pWareHouse = SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory;
			byte Pos = (byte)pWareHouse.GetItemPos(m_pShowWareHouseItemList[ i ].m_dwID);
			// Position within the page: Pos 13 gives 13 % 9 = 4, the fifth icon rect.
			byte page3_Pos = (byte)(Pos % 9);

			// Loads the icon the first time it is needed, so DrawTexture receives a texture.
			if (null == m_pShowWareHouseItemList[i].m_pItemTemplate.m_sptIconTexture)
			{
				m_pShowWareHouseItemList[i].m_pItemTemplate.OnIconLoad(m_pShowWareHouseItemList[i].m_pItemTemplate.m_szIconName);
			}

			// The pages cover positions 0 to 8, 9 to 17 and 18 to 26; items outside the current
			// page are neither positioned nor drawn.
			if( m_bPage == 1 )
			{
				if( Pos <= 8 )
				{
					//최종 결과.
					if(Pos == (m_wSelectBox - 1))
					{
						// Recovers the selected item on every frame, including frames without a
						// click, by matching its position to m_wSelectBox - 1.
						pSelectItem = m_pShowWareHouseItemList[i];
					}
					// Passes the icon rect's position to the item before drawing its icon there.
					m_pShowWareHouseItemList[i].SetShopGeneralUIData( m_RectWareHouse_RealSize[Pos].rect.x, m_RectWareHouse_RealSize[Pos].rect.y );

				FCGUIExtendStatic.DrawTexture(m_RectWareHouse_RealSize[ Pos ].rect, m_pShowWareHouseItemList[ i ].m_pItemTemplate.m_sptIconTexture);

				
				}
			}
			else if( m_bPage == 2 )
			{
                if( Pos >= 9 && Pos <= 17 )
				{
					if(Pos == (m_wSelectBox - 1))
					{
						pSelectItem = m_pShowWareHouseItemList[i];
					}
					m_pShowWareHouseItemList[i].SetShopGeneralUIData( m_RectWareHouse_RealSize[page3_Pos].rect.x, m_RectWareHouse_RealSize[page3_Pos].rect.y );
				FCGUIExtendStatic.DrawTexture(m_RectWareHouse_RealSize[ page3_Pos ].rect, m_pShowWareHouseItemList[ i ].m_pItemTemplate.m_sptIconTexture);

				}

			}
			else if( m_bPage == 3 )
			{
				if( Pos >= 18 && Pos <= 26 )
				{
					if(Pos == (m_wSelectBox - 1))
					{
						pSelectItem = m_pShowWareHouseItemList[i];
					}
					m_pShowWareHouseItemList[i].SetShopGeneralUIData( m_RectWareHouse_RealSize[page3_Pos].rect.x, m_RectWareHouse_RealSize[page3_Pos].rect.y );
				FCGUIExtendStatic.DrawTexture(m_RectWareHouse_RealSize[ page3_Pos ].rect, m_pShowWareHouseItemList[ i ].m_pItemTemplate.m_sptIconTexture);

				}
			}
		}

		// Runs only for a non-zero selection below 100 that lies inside the unlocked total. For
		// example, m_wSelectBox 14 with bTotal 18 passes because 13 < 18, and the box is drawn at
		// (14 - 1) % 9 = 4 on whichever page is shown.
		if( m_wSelectBox != 0 && m_wSelectBox < 100 && bTotal > (byte)(m_wSelectBox - 1) )
		{
            // 빈칸을 입력했을 때 셀렉트 박스 출력..
                FCGUIExtendStatic.DrawTexture(m_RectWareHouse_RealSize[ (m_wSelectBox - 1) % m_bMaxPageWareHouseCount ].rect, m_texSelectBox);

			//< 박스가 선택되어 있는 창고라면 Info창에 출력
			Item toolTipItem = pSelectItem;

			// Null when the selected slot is empty.
			m_pCurWareItem = pSelectItem;

			if( toolTipItem != null )
			{
				// Center of the selected icon; an icon at x 100 with width 60 gives 130, which
				// also becomes the info area's origin.
				m_nStartX = toolTipItem.m_RectIcon.width / 2f + toolTipItem.m_RectIcon.x;
				m_nStartY = toolTipItem.m_RectIcon.height / 2f + toolTipItem.m_RectIcon.y;
				m_RectItemInfoArea.x = m_nStartX;
				m_RectItemInfoArea.y = m_nStartY;
				OnViewItemInfoPopup(toolTipItem);
			}
			//< OnOnGUI 이동 버튼 출력
			if( FCGUIExtendStatic.Button(m_MoveInvenButton.rect(), m_MoveInvenButton, StringData.GetStringData(StringData.UIWareHouse_10)) )
			{
				// The move button appears for any valid selection; with an empty slot, pressing it
				// only clears the selection.
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)1000 );
				Item pMoveItem = pSelectItem;

				if( pMoveItem != null )
				{
					// Sends the item's warehouse slot and the first free slot of the sack
					// inventory, together with both inventory IDs and the item ID.
					byte bWareHousePos =(byte)SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.GetItemPos(pMoveItem.m_dwID);
					byte bEmptySackPos = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetEmptyPos();
					Debug.Log("bWareHousePos["+bWareHousePos+"]bEmptySackPos["+bEmptySackPos+"]");
					//패킷 호출.
					SingleTon.MyChar.SendCS_IM_MOVEITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory.m_dwID, pMoveItem.m_dwID, bWareHousePos, SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, bEmptySackPos);
				}
				// Clears the selection whether or not a request was sent.
				m_wSelectBox = 0;
			}
		}
    }

    /// @brief		아이템 정보칸 
    /// @param		pCurItem : 정보를 보여줄 아이템
    /// @return		없음
    public void OnViewItemInfoPopup(Item pCurItem)
    {
        // Chooses the name style from m_bData[0]: 1 gives Text21, 2 gives Text4, 3 gives Text42,
        // and anything else gives Text20. An enhance grade above 0 appends m_szEnhanceGrade to the
        // name; the item and its template must not be null.
        if (pCurItem.m_nEnhanceGrade > 0)
        {
            if (pCurItem.m_bData[0] == 1)
            {
                GUI.Label(m_RectInvenItemName, pCurItem.m_szName + pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle("Text21"));
            }
            else if (pCurItem.m_bData[0] == 2)
            {
                GUI.Label(m_RectInvenItemName, pCurItem.m_szName + pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle("Text4"));
            }
            else if (pCurItem.m_bData[0] == 3)
            {
                GUI.Label(m_RectInvenItemName, pCurItem.m_szName + pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle("Text42"));
            }
            else
            {
                GUI.Label(m_RectInvenItemName, pCurItem.m_szName + pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle("Text20"));
            }
        }
        else
        {
            if (pCurItem.m_bData[0] == 1)
            {
                GUI.Label(m_RectInvenItemName, pCurItem.m_szName, GlobalData.GetGUIStyle("Text21"));
            }
            else if (pCurItem.m_bData[0] == 2)
            {
                GUI.Label(m_RectInvenItemName, pCurItem.m_szName, GlobalData.GetGUIStyle("Text4"));
            }
            else if (pCurItem.m_bData[0] == 3)
            {
                GUI.Label(m_RectInvenItemName, pCurItem.m_szName, GlobalData.GetGUIStyle("Text42"));
            }
            else
            {
                GUI.Label(m_RectInvenItemName, pCurItem.m_szName, GlobalData.GetGUIStyle("Text20"));
            }
        }

        // Level and power share the name's rect and are pushed down one and two lines by their
        // leading newlines.
        GUI.Label(m_RectInvenItemLevel, "\n" + "Lv. " + pCurItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle("Text20"));
        GUI.Label(m_RectInvenItemStat1, "\n\n" + pCurItem.m_szItemPowerInfo, GlobalData.GetGUIStyle("Text20"));
        GUI.Label(m_RectInvenItemStat2, pCurItem.m_szItemStatInfo, GlobalData.GetGUIStyle("Text4"));
    }

    /// <summary>
    /// Drops references to the main components, textures and rect arrays. OnOnGUI dereferences
    /// several of them, so InitGUI must run again before the next draw.
    /// </summary>
    public void finalizeGUI()
    { 
        m_LeftPop_Back = null;
        m_ListTitle = null;
        m_LeftButton = null;
        m_MoveInvenButton = null;

        m_UpgradeWareHouseButton = null;
        m_WareHouse_PageNum = null;
        m_WareHouse_List_Area = null;
        m_GradeUpButton = null;

        m_texSelectBox = null;
        m_texBlankBox = null;
        m_texItem = null;
        m_CLoseWare_Back = null;
    }
}
