/*
 * Draws a scrollable list of store products, lets the player pick one, and runs a sliding
 * confirmation popup that starts the platform purchase call. Start loads the product list through
 * setList, which builds an icon cache that OnGUI reads by the same index as the list. OnGUI draws
 * the list and buttons. The pay button sets m_flagCheckBuyItem, which OnAnimationPopup (run from
 * FixedUpdate) uses to slide the popup down through m_nPopupStatus. The popup's buttons set the
 * status that slides it back out. The cancel button restores the top menu and destroys this UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class CAppPurchaseUI : FCPopUpUI
{
#region 선언
	//UI 프레임
	private VALRERENComponent _IAP_img_Frame;				//전체 바탕화면
	private VALRERENComponent _IAP_img_FrameInner;		//바탕 안에 이미지프레임
	private VALRERENComponent _IAP_img_Title;				//타이틀

	private CRect _IAP_list_rectScrollViewRect;		//스크롤뷰어 영역
	private CRect _IAP_list_rectScroll;
	private Vector2 _IAP_list_rect_ScrollPos;			//현재스크롤뷰어위치

	private VALRERENComponent _IAP_list_img_Item;			//리스트아이템
	private VALRERENSprite _IAP_list_img_ItemSelected;	//선택된 리스트
	private CRect _IAP_list_img_Icon;					//아이콘
	private CRect _IAP_list_txt_Name;					//아이템이름
	private CRect _IAP_list_txt_Cost;					//아이템가격
	private CRect _IAP_list_txt_Info;					//셀렉트된 아이템의 설명

	private CRect _IAP_list_txt_StarInfo;				//별조각 안내


	private VALRERENComponent _IAP_btn_Ok;					//결제버튼

	private VALRERENComponent _IAP_btn_Cance;				//취소버튼

	//-----------------------------
	private GUIStyle _sty_WHITE_LEFT;
	private GUIStyle _sty_WHITE_RIGHT;
	//리스트
	private ArrayList						_pList;
	//리스트 아이콘
	private List<VALRERENSprite>				_pIconList;

	/// <summary>
	/// True from the moment the pay button is pressed until the popup has slid back off-screen.
	/// OnGUI draws the popup while it is set, and OnAnimationPopup clears it at the end of the
	/// slide-out.
	/// </summary>
	private bool m_flagCheckBuyItem;
	/// <summary>
	/// Popup phase read by OnAnimationPopup: 0 slides down, 1 rests at the top of the screen, 2
	/// slides back up and then resets to 0.
	/// </summary>
	private byte m_nPopupStatus;
	/// <summary>
	/// Area of the popup group. OnAnimationPopup moves only its y, between the start height set in
	/// Awake and CalScreenHeight(0).
	/// </summary>
	private Rect m_RectCheckBuyItemPopupArea;
	private CRect m_RectCheckBuyItemPopup;
	private CRect m_RectCheckBuyItemPopupInner;
	private CRect m_RectCheckBuyItemPopupTitle;
	private CRect m_RectCheckBuyItemInfo;
	private CRect m_RectCheckBuyItemText;
	private CRect m_RectNoCancellationOfContract;
	private VALRERENComponent m_RectCheckBuyItemPopupOkBtn;
	private VALRERENComponent m_RectCheckBuyItemPopupNoBtn;
	private VALRERENSprite m_TexPopup;
	/// <summary>
	/// Product the player last clicked in the list. The pay button is drawn only while this is
	/// non-null, and purchaseProductPopup sends its product ID.
	/// </summary>
	private StoreProduct _pSelectedItem;
	#endregion

	/// <summary>
	/// Builds _pIconList with one sprite lookup per product, in list order, because OnGUI indexes
	/// both lists with the same i. A null list leaves the previous icon cache in place.
	/// </summary>
	public void setList( ArrayList refList )
	{
		_pList = refList;
		if( _pList!=null ){
			_pIconList = new List<VALRERENSprite>(_pList.Count);
			// The foreach casts each element to StoreProduct, so an element of another type throws
			// InvalidCastException here.
			foreach( StoreProduct pProduct in _pList ) {
				VALRERENSprite pSprite = VALRERENAtlasManager.Instance.getVALRERENSprite( pProduct.m_szIconName,VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon );
				_pIconList.Add( pSprite );
			}
		}
		SingleTon.MyChar.OnPopupMessageCenterNoCall("正在准备中。。。");
		this.Destroy();
	}

	/// <summary>
	/// Registers every frame, list, text and button element of the store and of the confirmation
	/// popup under this UI's name in the shared rect manager. RegisterRect receives zero rects
	/// here.
	/// </summary>
	protected override void Awake() {
		base.Awake();
		_IAP_img_Frame = new VALRERENComponent( this.UIName,"_IAP_img_Frame",UIManager.CommonUIRectManager
			,VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,"window", string.Empty );
		_IAP_img_FrameInner = new VALRERENComponent( this.UIName,"_IAP_img_FrameInner",UIManager.CommonUIRectManager
			,VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,"window_inbox", string.Empty );
		_IAP_img_Title = new VALRERENComponent( this.UIName,"_IAP_img_Title",UIManager.CommonUIRectManager
			,VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,"frame_top_naram_list", string.Empty );
		_IAP_list_rectScrollViewRect = UIManager.CommonUIRectManager.RegisterRect( UIName, "_IAP_list_rectScrollViewRect", 0, 0, 0, 0 );
		_IAP_list_rectScroll = UIManager.CommonUIRectManager.RegisterRect( UIName, "_IAP_list_rectScroll", 0, 0, 0, 0 );
		_IAP_list_img_Item = new VALRERENComponent( this.UIName,"_IAP_list_img_Item",UIManager.CommonUIRectManager
			,VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,"Frame_Bg_alpha", string.Empty );
		_IAP_list_img_ItemSelected = VALRERENAtlasManager.Instance.getVALRERENSprite( "store_selectdot", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus );
		_IAP_list_img_Icon = UIManager.CommonUIRectManager.RegisterRect(UIName,"_IAP_list_img_Icon",0,0,0,0);
		_IAP_list_txt_Name = UIManager.CommonUIRectManager.RegisterRect(UIName,"_IAP_list_txt_Name",0,0,0,0);
		_IAP_list_txt_Cost = UIManager.CommonUIRectManager.RegisterRect(UIName,"_IAP_list_txt_Cost",0,0,0,0);
		_IAP_list_txt_Info = UIManager.CommonUIRectManager.RegisterRect(UIName,"_IAP_list_txt_Info",0,0,0,0);

		_IAP_list_txt_StarInfo = UIManager.CommonUIRectManager.RegisterRect(UIName,"_IAP_list_txt_StarInfo",0,0,0,0);

		_IAP_btn_Ok = new VALRERENComponent( this.UIName,"_IAP_btn_Ok",UIManager.CommonUIRectManager
			,VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,"button_S", "button_S_effect");
		_IAP_btn_Ok._szText = StringData.GetStringData( StringData.UIShop_2 );

		_IAP_btn_Cance = new VALRERENComponent( this.UIName,"_IAP_btn_Cance",UIManager.CommonUIRectManager
			,VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,"button_S", "button_S_effect");
		_IAP_btn_Cance._szText = StringData.GetStringData( StringData.UIBrotherDisplay_12 );

		_sty_WHITE_LEFT = GlobalData.GetGUIStyle( eGUIStyle.TEXT_WHITE_ML_TRUE_CLIP );
		_sty_WHITE_RIGHT= GlobalData.GetGUIStyle( eGUIStyle.TEXT_WHITE_MR );

		// The popup area spans CalScreenWidth(800) and starts at y = CalScreenHeight(-480), its
		// own height above zero, so it is out of view until it slides down.
		m_RectCheckBuyItemPopupArea = new Rect( GlobalData.CalScreenWidth( 0 ),GlobalData.CalScreenHeight( -480 ), GlobalData.CalScreenWidth( 800 ), GlobalData.CalScreenHeight( 480 ) );
		m_RectCheckBuyItemPopup = UIManager.CommonUIRectManager.RegisterRect( this.UIName, "m_RectCheckBuyItemPopup", 0, 0, 0, 0 );
		m_RectCheckBuyItemPopupInner = UIManager.CommonUIRectManager.RegisterRect( this.UIName, "m_RectCheckBuyItemPopupInner", 0, 0, 0, 0 );
		m_RectCheckBuyItemPopupTitle = UIManager.CommonUIRectManager.RegisterRect( this.UIName, "m_RectCheckBuyItemPopupTitle", 0, 0, 0, 0 );
		m_RectCheckBuyItemInfo = UIManager.CommonUIRectManager.RegisterRect( this.UIName, "m_RectCheckBuyItemInfo", 0, 0, 0, 0 );
		m_RectCheckBuyItemText = UIManager.CommonUIRectManager.RegisterRect( this.UIName, "m_RectCheckBuyItemText", 0, 0, 0, 0 );
		m_RectNoCancellationOfContract = UIManager.CommonUIRectManager.RegisterRect( this.UIName, "m_RectNoCancellationOfContract", 0, 0, 0, 0 );
		m_RectCheckBuyItemPopupOkBtn = new VALRERENComponent( this.UIName,"m_RectCheckBuyItemPopupOkBtn",UIManager.CommonUIRectManager
			,VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,"button_S", "button_S_effect");
		m_RectCheckBuyItemPopupOkBtn._szText = StringData.GetStringData( StringData.UIMessage_19 );
		m_RectCheckBuyItemPopupNoBtn = new VALRERENComponent( this.UIName,"m_RectCheckBuyItemPopupNoBtn",UIManager.CommonUIRectManager
			,VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus,"button_S", "button_S_effect");
		m_RectCheckBuyItemPopupNoBtn._szText = StringData.GetStringData( StringData.UIMessage_20 );
		m_TexPopup = VALRERENAtlasManager.Instance.getVALRERENSprite( "window_small",VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus );
	}

	/// <summary>
	/// Runs after Awake. It loads the product list, hides the top menu only if it exists, and
	/// connects the billing listener when one is present and not yet connected.
	/// </summary>
	private void Start() {
		ArrayList pList = GlobalData.g_StoreProductMgr.GetList();
		setList( pList );
		FCNGUIBase ui = FCNGUIManager.Instance.getUI( FCNGUIFactory.eUIType.eUI_TopMenuUI );
		if( ui != null ) {
			FCNGUIManager.Instance.HideUI( FCNGUIFactory.eUIType.eUI_TopMenuUI );
		}
		
		RSIABAndroidEventListener pBillingEventListener = GlobalData.g_StoreProductMgr.m_pBillingEventListener;
		if( pBillingEventListener != null && !pBillingEventListener.FuncConnected ) {
			pBillingEventListener.OnFuncConnect();
		}
	}
	/// <summary>
	/// Scroll dragging and popup sliding run on the fixed step. Here Time.deltaTime is the fixed
	/// step length, so the slide speed follows that setting.
	/// </summary>
	protected void FixedUpdate() 
	{
		OnDragScrollView();
		OnAnimationPopup();
	}
	protected void OnGUI() {
		if( CAlertWaitingUI.BExist ) 
			GUI.enabled = false;
		else 
			GUI.enabled = true;

		if( m_flagCheckBuyItem )
			GUI.enabled = false;
		else
			GUI.enabled = true;

		GUI.depth = -10;

		//UI 프레임 박스
		FCGUIExtendStatic.DrawTexture( _IAP_img_Frame.rect(), _IAP_img_Frame.Normal );
		FCGUIExtendStatic.DrawTexture( _IAP_img_FrameInner.rect(), _IAP_img_FrameInner.Normal );
		// Everything up to EndGroup is positioned relative to the outer frame rect.
		FCGUIExtendStatic.BeginGroup( _IAP_img_Frame.rect() );
		{
			//타이틀
			GUI.Label( _IAP_img_Title.rect(), StringData.GetStringData( StringData.CAppPurchaseUI_1 ), _sty_WHITE_LEFT );
			ArrayList pList = _pList;
			if( pList!=null ) {
				Rect rcListItem = _IAP_list_img_Item.rect();
				Rect rcListIcon = _IAP_list_img_Icon.rect;
				Rect rcListTextName = _IAP_list_txt_Name.rect;
				Rect rcListTextCost = _IAP_list_txt_Cost.rect;
				Rect rcListTextInfo = _IAP_list_txt_Info.rect;

				float fListItemHeight = _IAP_list_img_Item.rect().height +5;

				//스크롤 뷰 영역
				Rect rcScrollView = _IAP_list_rectScrollViewRect.rect;
				// A zero layout width falls back to 100, so the scroll content never has zero
				// width.
				if( rcScrollView.width == 0) rcScrollView.width = 100;
				if( rcScrollView.height == 0) rcScrollView.height=100;

				// Content height is the row pitch times the product count. For example, 60-high
				// items give a 65 pitch, and 10 products give a 650-high content area.
				rcScrollView.height = fListItemHeight*pList.Count;

				//--------------------------------------------------
				_IAP_list_rect_ScrollPos 
					= FCGUIExtendStatic.BeginScrollView( _IAP_list_rectScroll.rect, _IAP_list_rect_ScrollPos, rcScrollView );
				int nMinIdx,nMaxIdx;
				// Returns the y offset of the first visible row and the index range [nMinIdx,
				// nMaxIdx) to draw, so only rows near the scroll position are laid out. Every row
				// rect is shifted by that offset before the loop.
				float fListTopPos = StringManager.OptimizeScrollList( ref fListItemHeight, ref _IAP_list_rect_ScrollPos, pList.Count, out nMinIdx, out nMaxIdx, 7 );
				rcListItem.y += fListTopPos;
				rcListIcon.y += fListTopPos;
				rcListTextName.y += fListTopPos;
				rcListTextCost.y += fListTopPos;
				rcListTextInfo.y += fListTopPos;

				for( int i = nMinIdx; i < nMaxIdx; i++ ){
					StoreProduct pProduct = (StoreProduct)pList[i];
					// Null entries are skipped without advancing the rects, so the next product
					// takes their slot on screen.
					if( pProduct==null ) continue;
					// An invisible button the size of the row makes the whole row clickable. It is
					// drawn first, so the row art lies over it.
					if( GUI.Button( rcListItem, string.Empty ) ) {
						_pSelectedItem = pProduct;
					}

					string szID = pProduct.m_szProductID;
					string szName = pProduct.m_szProductName;
					uint dwCost = pProduct.m_dwCost;
					string szDescription = pProduct.m_szDescription;

					FCGUIExtendStatic.DrawTexture( rcListItem, _IAP_list_img_Item.Normal );
					if( _pSelectedItem == pProduct ) {
						FCGUIExtendStatic.DrawTexture( rcListItem, _IAP_list_img_ItemSelected );
					}
					//아이콘출력
					VALRERENSprite pIcon = _pIconList[i];
					// A missing icon is looked up again and cached, but it is drawn only from the
					// next OnGUI pass on.
					if( pIcon==null ){
						pIcon = VALRERENAtlasManager.Instance.getVALRERENSprite( pProduct.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon );
						_pIconList[i] = pIcon;
					}else {
						FCGUIExtendStatic.DrawTexture( rcListIcon, pIcon );
					}

					string szPrice = string.Empty;

					szPrice = SetItemMoney(pProduct.m_szProductID, pProduct.m_dwCost, pProduct.m_bMoneyType);

					//이름출력
					GUI.Label( rcListTextName, szName, _sty_WHITE_LEFT );
					//가격출력
					GUI.Label( rcListTextCost, szPrice, _sty_WHITE_RIGHT );
					//설명출력
					GUI.Label( rcListTextInfo, szDescription, _sty_WHITE_LEFT );

					// Move every rect down by one row pitch so the next product draws directly
					// below.
					rcListItem.y += fListItemHeight;
					rcListIcon.y += fListItemHeight;
					rcListTextName.y += fListItemHeight;
					rcListTextCost.y += fListItemHeight;
					rcListTextInfo.y += fListItemHeight;
				}
				FCGUIExtendStatic.EndScrollView();
			}

			//별조각 충전 비용 안내 
			Rect rcListTextStarInfo = _IAP_list_txt_StarInfo.rect;

			string szMessageStar = "";
			szMessageStar = StringData.GetStringData( StringData.CAppPurchaseUI_2 );
			GUI.Label( rcListTextStarInfo, szMessageStar, GlobalData.GetGUIStyle(eGUIStyle.Text31));

			//결제버튼
			if( _pSelectedItem!=null && _IAP_btn_Ok.Button( StringData.GetStringData( StringData.UIShop_2  ) ) ) {
				m_nPopupStatus = 0;
				m_flagCheckBuyItem = true;
			}
			//닫기버튼 혹은 뒤로가기( _IAP_btn_Cance )
			if( _IAP_btn_Cance.Button( null ) ) {
				FCNGUIBase pUI = FCNGUIManager.Instance.getUI( FCNGUIFactory.eUIType.eUI_TopMenuUI );
				if( pUI == null )
					FCNGUIFactory.Instance.CreateUI( FCNGUIFactory.eUIType.eUI_TopMenuUI );
				else {
					FCNGUIManager.Instance.ShowUI( FCNGUIFactory.eUIType.eUI_TopMenuUI );
				}
				pUI = FCNGUIManager.Instance.getUI( FCNGUIFactory.eUIType.eUI_PopUp );
				if ( pUI != null ) {
					if( !StringData.IsNewDeleteLoop() ) {
						FCNGUIManager.Instance.HideUI( FCNGUIFactory.eUIType.eUI_PopUp );
					} else {
						FCNGUIManager.Instance.RemoveUI( FCNGUIFactory.eUIType.eUI_PopUp );
					}
				}
				// Both branches close the group opened above, so each BeginGroup is matched by
				// exactly one EndGroup.
				FCGUIExtendStatic.EndGroup();
				GUI.enabled = true;
				this.Destroy();
			}else{
				FCGUIExtendStatic.EndGroup();
				// The main controls stay disabled while the popup draws. OnViewCheckBuyItemPopup
				// turns GUI.enabled back on for its own buttons.
				GUI.enabled = false;

				if( m_flagCheckBuyItem )
					OnViewCheckBuyItemPopup();
			}

		}
	}

	protected void OnDragScrollView(){
		GlobalData.OnDragList( _IAP_list_rectScroll.rect, ref _IAP_list_rect_ScrollPos, false, 0 );
	}
	private void Update() {
	}

	private static Dictionary<string, int> bc;

	private string szMoney = string.Empty;

	/// <summary>
	/// Five fixed product IDs map to fixed price strings, and any other ID formats dwCost with
	/// CalGoldComma. A bMoneyType of 0, 1 or 2 then adds a full-width won, yen or dollar sign in
	/// front; any other value adds no symbol. For example, the first listed ID with type 2 gives
	/// "＄4.99".
	/// </summary>
	private string SetItemMoney(string szProductID, uint dwCost, byte bMoneyType)
	{
		string szMoney = string.Empty;
		switch( szProductID )
		{
		case "com.dornevia.oppahelpme.5006":
			szMoney = "4.99";
			break;
		case "com.dornevia.oppahelpme.5007":
			szMoney = "17.99"; 
			break;
		case "com.dornevia.oppahelpme.5008":
			szMoney = "26.99"; 
			break;
		case "com.dornevia.oppahelpme.5009":
			szMoney = "35.99"; 
			break;
		case "com.dornevia.oppahelpme.5010":
			szMoney = "44.99"; 
			break;
		default:
			szMoney = GlobalData.CalGoldComma( dwCost );
			break;
		}

		switch(bMoneyType)
		{
		case 0:	szMoney = "￦" + szMoney;	break;
		case 1:	szMoney = "￥" + szMoney;	break;
		case 2:	szMoney = "＄" + szMoney;	break;
		}

		return szMoney;
	}

	/// <summary>
	/// While the popup is active, this keeps global GUI input off and calls the brother display's
	/// pause on every fixed step. In status 0 the area moves down by CalScreenHeight(40) ×
	/// deltaTime × 40 per step, which is 0.8 × CalScreenHeight(40) with a 0.02 s step.
	/// </summary>
	private void OnAnimationPopup()
	{
		if( m_flagCheckBuyItem )
		{	
			GlobalData.g_flagGUIEnabled = false;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);

			if( m_nPopupStatus == 0 ){
				if( m_RectCheckBuyItemPopupArea.y < GlobalData.CalScreenHeight( 0 )){
					m_RectCheckBuyItemPopupArea.y += (GlobalData.CalScreenHeight( 40 ) * Time.deltaTime * 40);
				}

				// Clamp so an overshoot lands exactly at 0. Status 1 then holds the popup there
				// until a button sets 2.
				if( m_RectCheckBuyItemPopupArea.y >= GlobalData.CalScreenHeight( 0 )){
					m_RectCheckBuyItemPopupArea.y = GlobalData.CalScreenHeight( 0 );
					m_nPopupStatus = 1;
				}
			}

			if( m_nPopupStatus == 2 ){
				if( m_RectCheckBuyItemPopupArea.y > GlobalData.CalScreenHeight( -480 )){
					m_RectCheckBuyItemPopupArea.y -= (GlobalData.CalScreenHeight( 40 ) * Time.deltaTime * 40);
				}else{
					// Back at the start height: reset the flag and status so the next pay press
					// starts a fresh slide-in, and restore GUI input and the paused display
					// buttons.
					m_RectCheckBuyItemPopupArea.y = GlobalData.CalScreenHeight( -480 );
					m_flagCheckBuyItem = false;
					m_nPopupStatus = 0;
					GlobalData.g_flagGUIEnabled = true;
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume( false );
				}
			}
		}
	}

	/// <summary>
	/// Draws the popup inside the animated area. GUI.enabled is forced on so its buttons respond
	/// while OnGUI has the list disabled.
	/// </summary>
	private void OnViewCheckBuyItemPopup()
	{
		GUI.enabled = true;

		FCGUIExtendStatic.BeginGroup( m_RectCheckBuyItemPopupArea );

		FCGUIExtendStatic.DrawTexture( m_RectCheckBuyItemPopup.rect, m_TexPopup );
		FCGUIExtendStatic.DrawTexture( m_RectCheckBuyItemPopupInner.rect, _IAP_img_FrameInner.Normal );

		GUI.Label( m_RectCheckBuyItemPopupTitle.rect ,StringData.GetStringData( StringData.UIShop_12 )  ,GlobalData.GetGUIStyle(eGUIStyle.Text16));
		if( _pSelectedItem != null ) {
			string szItemInfo = string.Empty;
			// The message joins the product name, a fixed line, and a line with the same price
			// string as the list and the player character's name.
			szItemInfo = StringData.GetStringData(StringData.CAppPurchaseUI_3,_pSelectedItem.m_szProductName.ToString()) + StringData.GetStringData(StringData.CAppPurchaseUI_4);
			szItemInfo += StringData.GetStringData(StringData.CAppPurchaseUI_5, SetItemMoney(_pSelectedItem.m_szProductID, _pSelectedItem.m_dwCost, _pSelectedItem.m_bMoneyType),SingleTon.MyChar.m_ObjectInfo.m_szName);
			GUI.Label( m_RectCheckBuyItemInfo.rect, szItemInfo, GlobalData.GetGUIStyle(eGUIStyle.Text16));

			string szRenewalText = string.Empty;
			szRenewalText = StringData.GetStringData(StringData.CAppPurchaseUI_6); 
			GUI.Label( m_RectCheckBuyItemText.rect ,szRenewalText ,GlobalData.GetGUIStyle("Text1"));
		}
		// Both buttons start the slide-out. Only OK also issues the purchase.
		if(m_RectCheckBuyItemPopupOkBtn.Button(null))
		{
			m_nPopupStatus = 2;

			purchaseProductPopup();

		}

		if(m_RectCheckBuyItemPopupNoBtn.Button(null))
		{
			m_nPopupStatus = 2;
		}

		FCGUIExtendStatic.EndGroup();
	}


	/// <summary>
	/// Needs _pSelectedItem to be non-null. It sends the product ID to IABAndroid in the argument
	/// array each client version case builds, and one case adds a second fixed argument. Any other
	/// version code sends nothing, yet the waiting alert still starts.
	/// </summary>
	public void purchaseProductPopup()
	{
		switch( GlobalData.ECVC )
		{
		case GlobalData.eClientVerSionCode.eCVS_Tstore:
			IABAndroid.purchaseProduct(new object[]{_pSelectedItem.m_szProductID});
			break;
		case GlobalData.eClientVerSionCode.eCVS_KT:
			IABAndroid.purchaseProduct(new object[]{_pSelectedItem.m_szProductID,"81010359"});
			break;
		case GlobalData.eClientVerSionCode.eCVS_AndroidMarket:
			IABAndroid.purchaseProduct(new object[]{_pSelectedItem.m_szProductID});
			break;
		}
		CAlertWaitingUI.StartAlert();
	}
}
