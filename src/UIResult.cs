/*
 * Builds, polls and tears down the schedule-result popup: one panel of figures from
 * SingleTon.MyChar.m_ScheduleResult and a second panel showing SingleTon.m_Brother's m_wHappy
 * value. Every element is created through one RSGuiManager under a SCHEDULE_RESULT_RSGUI_ID, given
 * a background, text or button component, and set up with the GameObject passed to the
 * constructor. OnView builds the second layout, and OnUpdate runs each frame and removes the popup
 * when Fire1 is held over the OK button. GlobalData.g_Once gates everything: building happens only
 * while it is false, and OnRemoveResult sets it true after clearing all elements and
 * GlobalData.g_flagResult.
 */
using UnityEngine;

public class UIResult
{
    private GameObject m_pGameObject;
    public RSGuiManager m_pResultRSGuiMgr;

    public UIResult( GameObject pGameObject )
    {
        // Kept so that every element's SetUpInfo receives this object as its owner argument.
        m_pGameObject = pGameObject;
        // One manager per popup instance: OnUpdate looks elements up through it by id and
        // OnRemoveResult clears it with RemoveAll, so an element must be created through this
        // manager for either of them to reach it.
        m_pResultRSGuiMgr = new RSGuiManager( pGameObject );
    }

    // 출력
    public void OnView()
    {
        // Only the second layout is shown from here; OnViewResultSchedule stays public and builds
        // the first layout, which includes the OK button.
        OnViewResultSchedule2();
    }

    // 업데이트
    public void OnUpdate()
    {
        // 리절트 내역이 없으면 리턴
        GameObject pResultOKButton = m_pResultRSGuiMgr.GetRSGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_OK_BUTTON );
        // Without an OK button registered in the manager there is nothing to hit-test, so the
        // frame ends here; only OnViewResultSchedule registers one.
        if( pResultOKButton == null )
        {
            return;
        }
        
        // The button's own GameObject carries the GUITexture used for the hit test below.
        RSGuiButton pResultOKButtonRSgui = pResultOKButton.GetComponent<RSGuiButton>();

        // 확인 버튼 Fire1시 다시 출력
		if( (pResultOKButtonRSgui.GetComponent<GUITexture>() as GUIElement).HitTest( new Vector3(Input.mousePosition.x, Input.mousePosition.y) ) )
		{
            // GetButton is true on every frame the button is held, not just the press frame; the
            // repeated calls change nothing because OnRemoveResult does nothing once g_Once is
            // true.
            if( Input.GetButton("Fire1") )
            {
                OnRemoveResult();
            }
        }
    }

    // 스케쥴 진행 결과
    public void OnViewResultSchedule()
    {
        // Nothing is built once g_Once is true, so after OnRemoveResult this layout stays hidden
        // until g_Once is false again.
        if( GlobalData.g_Once == false )
        {
            // 배경
	        GameObject pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BG, "ScheduleResultBG",  new Vector3(0.662f, 0.35f, 0.0f) );
	        RSGuiBG pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    // The as cast yields null rather than throwing if the loaded asset is not a Texture,
		    // and that null is then what SetUpInfo receives.
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BG, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_popup", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth(260.0f), GlobalData.CalScreenHeight(170.0f)) ); 
        
            // 배경 스틱 TOP
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_STICK_TOP, "ScheduleResultStickTop",  new Vector3(0.646f, 0.69f, 1.0f) );
           	pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_STICK_TOP, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_stick_L", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( 284.0f ), GlobalData.CalScreenHeight( 11.0f )) ); 

            // 배경 스틱 BOTTOM
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_STICK_BOTTOM, "ScheduleResultBottom",  new Vector3(0.646f, 0.34f, 1.0f) );
	        pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_STICK_BOTTOM, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_stick_L", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( 284.0f ), GlobalData.CalScreenHeight( 11.0f )) ); 

            // 스케쥴 TEXT0
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_0, "ScheduleResultText0",  new Vector3( 0.825f, 0.67f, 1.0f ) );
		    RSGuiText pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
		    pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_0, m_pGameObject, StringData.GetStringData( StringData.UIResult_0 ), null, TextAnchor.MiddleCenter, Color.white );
            
            // 스케쥴 TEXT1
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_1, "ScheduleResultText1",  new Vector3( 0.825f, 0.62f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            // Each figure is converted with ToString and passed to StringData.GetStringData as an
            // argument for its UIResult string id, so the wording comes from the string table and
            // only the number comes from m_ScheduleResult.
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_1, m_pGameObject, StringData.GetStringData( StringData.UIResult_1, SingleTon.MyChar.m_ScheduleResult.m_szDate.ToString() ), null, TextAnchor.MiddleCenter, Color.white );
           
            // 스케쥴 TEXT2
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_2, "ScheduleResultText2",  new Vector3( 0.69f, 0.57f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            // From here the rows are MiddleLeft and mostly yellow, placed in pairs: event and
            // mission counts at 0.57, exp and money at 0.52, and the item count alone at 0.69,
            // 0.47.
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_2, m_pGameObject, StringData.GetStringData( StringData.UIResult_2, SingleTon.MyChar.m_ScheduleResult.m_wEventCount.ToString() ), null, TextAnchor.MiddleLeft, Color.white );
           
            // 스케쥴 TEXT3
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_3, "ScheduleResultText3",  new Vector3( 0.86f, 0.57f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_3, m_pGameObject, StringData.GetStringData( StringData.UIResult_3, SingleTon.MyChar.m_ScheduleResult.m_wMissionCount.ToString() ), null, TextAnchor.MiddleLeft, Color.yellow );
           
            // 스케쥴 TEXT4
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_4, "ScheduleResultText4",  new Vector3( 0.69f, 0.52f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_4, m_pGameObject, StringData.GetStringData( StringData.UIResult_4 , SingleTon.MyChar.m_ScheduleResult.m_dwExp.ToString()), null, TextAnchor.MiddleLeft, Color.yellow );
          
            // 스케쥴 TEXT5
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_5, "ScheduleResultText5",  new Vector3( 0.86f, 0.52f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_5, m_pGameObject, StringData.GetStringData( StringData.UIResult_5, SingleTon.MyChar.m_ScheduleResult.m_dwMoney.ToString() ), null, TextAnchor.MiddleLeft, Color.yellow );
          
            // 스케쥴 TEXT6
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_6, "ScheduleResultText6",  new Vector3( 0.69f, 0.47f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            // m_bItemCount appears only in this layout; OnViewResultSchedule2 does not show it.
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_6, m_pGameObject, StringData.GetStringData( StringData.UIResult_6 , SingleTon.MyChar.m_ScheduleResult.m_bItemCount.ToString()), null, TextAnchor.MiddleLeft, Color.yellow );
          
            // 배경
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_BG, "BrotherStatusBG",  new Vector3( 0.662f, 0.09f, 0.0f ) );
	        pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_BG, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_popup", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth(260.0f), GlobalData.CalScreenHeight(110.0f)) );
        
            // 배경 스틱 TOP
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_STICK_TOP, "BrotherStatusStickTop",  new Vector3(0.646f, 0.31f, 0.0f) );
           	pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_STICK_TOP, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_stick_L", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( 284.0f ), GlobalData.CalScreenHeight( 11.0f )) ); 

            // 배경 스틱 BOTTOM
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_STICK_BOTTOM, "BrotherStatusStickBottom",  new Vector3(0.646f, 0.08f, 1.0f) );
	        pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_STICK_BOTTOM, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_stick_L", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( 284.0f ), GlobalData.CalScreenHeight( 11.0f )) ); 

           
            // 브라더 상태 TEXT0
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_TEXT_0, "BrotherStatusText0",  new Vector3( 0.825f, 0.29f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
		    // The brother header reuses the title's 0.825 x and centring, and sits 0.02 below its
		    // top stick, the same gap as the result title under its stick at 0.69.
		    pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_TEXT_0, m_pGameObject, StringData.GetStringData( StringData.UIResult_7 ), null, TextAnchor.MiddleCenter, Color.yellow );
            
            // 브라더 상태 TEXT1
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_6, "BrotherStatusText1",  new Vector3( 0.69f, 0.24f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            // The number is turned into a string once, when the popup is built, like every figure
            // in this popup.
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_TEXT_1, m_pGameObject, StringData.GetStringData( StringData.UIResult_8, SingleTon.m_Brother.m_BrotherInfo.m_wHappy.ToString() ), null, TextAnchor.MiddleLeft, Color.green );
                        
            // 스케쥴 보기 버튼
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_OK_BUTTON, "GoScheduleButton",  new Vector3( 0.77f, 0.36f, 1.0f ) );
		    RSGuiButton pRsguiButtonObject = pRSGuiObject.AddComponent< RSGuiButton >();
		    // Empty strings and null are passed here; the label, size and textures come from the
		    // three calls that follow.
		    pRsguiButtonObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_OK_BUTTON, m_pGameObject, string.Empty, string.Empty, null );
            // The label gets its own 50 by 20 text area, while SetGuitextureSizeRect gives the
            // button's texture a 100 by 40 rectangle at the origin. The GUITexture on this object
            // is what OnUpdate hit-tests.
            pRsguiButtonObject.SetUpInfoText( StringData.GetStringData( StringData.UIResult_14 ), null, new Vector2(GlobalData.CalScreenWidth( 50.0f ), GlobalData.CalScreenHeight( 20.0f )), TextAnchor.MiddleCenter, Color.white );
	        pRsguiButtonObject.SetGuitextureSizeRect( GlobalData.CalScreenWidth( 0.0f ), GlobalData.CalScreenHeight( 0.0f ), GlobalData.CalScreenWidth( 100.0f ), GlobalData.CalScreenHeight( 40.0f ) );
            Texture pNormalTexture = (Texture)(AssetBundleModule.Load( "UI/Click_Button/button_S", typeof(Texture) ) as Texture);
		    Texture pHitTexture = (Texture)(AssetBundleModule.Load( "UI/Click_Button/button_S_effect", typeof(Texture) ) as Texture);
		    // The effect texture fills both the second and third slots, and the fourth is null.
		    pRsguiButtonObject.SetTexture( pNormalTexture, pHitTexture, pHitTexture, null );
        }
    }

    // 새로운 스케쥴 진행 결과
    public void OnViewResultSchedule2()
    {
        // Same g_Once gate as OnViewResultSchedule. Every x is moved 0.452 to the left, for
        // example 0.662 to 0.21 and 0.825 to 0.373. The date line is replaced by a cyan
        // UIResult_16 line and a UIResult_17 line, the count, exp and money rows move down one
        // step, and the item count and the OK button are left out. As a result the same id holds
        // different content in the two layouts: RSGUI_ID_RESULT_TEXT_3 is the mission count in one
        // and the event count here.
        if( GlobalData.g_Once == false )
        {
            // 배경
	        GameObject pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BG, "ScheduleResultBG",  new Vector3(0.21f, 0.35f, 0.0f) );
	        RSGuiBG pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BG, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_popup", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth(260.0f), GlobalData.CalScreenHeight(170.0f)) ); 
        
            // 배경 스틱 TOP
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_STICK_TOP, "ScheduleResultStickTop",  new Vector3(0.194f, 0.69f, 1.0f) );
           	pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_STICK_TOP, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_stick_L", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( 284.0f ), GlobalData.CalScreenHeight( 11.0f )) ); 

            // 배경 스틱 BOTTOM
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_STICK_BOTTOM, "ScheduleResultBottom",  new Vector3(0.194f, 0.34f, 1.0f) );
	        pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_STICK_BOTTOM, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_stick_L", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( 284.0f ), GlobalData.CalScreenHeight( 11.0f )) ); 

            // 스케쥴 TEXT0
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_0, "ScheduleResultText0",  new Vector3( 0.373f, 0.67f, 1.0f ) );
		    RSGuiText pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
		    pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_0, m_pGameObject, StringData.GetStringData( StringData.UIResult_15 ), null, TextAnchor.MiddleCenter, Color.white );
            
            // 스케쥴 TEXT1
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_1, "ScheduleResultText1",  new Vector3( 0.373f, 0.62f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_1, m_pGameObject, StringData.GetStringData( StringData.UIResult_16 ), null, TextAnchor.MiddleCenter, Color.cyan );

            // 스케쥴 TEXT2
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_2, "ScheduleResultText2",  new Vector3( 0.373f, 0.57f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_2, m_pGameObject, StringData.GetStringData( StringData.UIResult_17, SingleTon.MyChar.m_ScheduleResult.ToString() ), null, TextAnchor.MiddleCenter, Color.white );
           
            // 스케쥴 TEXT3
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_3, "ScheduleResultText3",  new Vector3( 0.238f, 0.52f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_3, m_pGameObject, StringData.GetStringData( StringData.UIResult_2, SingleTon.MyChar.m_ScheduleResult.m_wEventCount.ToString() ), null, TextAnchor.MiddleLeft, Color.yellow );
           
            // 스케쥴 TEXT4
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_4, "ScheduleResultText4",  new Vector3( 0.408f, 0.52f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_4, m_pGameObject, StringData.GetStringData( StringData.UIResult_3, SingleTon.MyChar.m_ScheduleResult.m_wMissionCount.ToString() ), null, TextAnchor.MiddleLeft, Color.yellow );
           
            // 스케쥴 TEXT5
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_5, "ScheduleResultText5",  new Vector3( 0.238f, 0.47f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_5, m_pGameObject, StringData.GetStringData( StringData.UIResult_4 , SingleTon.MyChar.m_ScheduleResult.m_dwExp.ToString()), null, TextAnchor.MiddleLeft, Color.yellow );
          
            // 스케쥴 TEXT6
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_6, "ScheduleResultText6",  new Vector3( 0.408f, 0.47f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_6, m_pGameObject, StringData.GetStringData( StringData.UIResult_5, SingleTon.MyChar.m_ScheduleResult.m_dwMoney.ToString() ), null, TextAnchor.MiddleLeft, Color.yellow );
          
            // 배경
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_BG, "BrotherStatusBG",  new Vector3( 0.21f, 0.09f, 0.0f ) );
	        pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_BG, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_popup", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth(260.0f), GlobalData.CalScreenHeight(110.0f)) );
        
            // 배경 스틱 TOP
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_STICK_TOP, "BrotherStatusStickTop",  new Vector3(0.194f, 0.31f, 0.0f) );
           	pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_STICK_TOP, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_stick_L", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( 284.0f ), GlobalData.CalScreenHeight( 11.0f )) ); 

            // 배경 스틱 BOTTOM
	        pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_STICK_BOTTOM, "BrotherStatusStickBottom",  new Vector3(0.194f, 0.08f, 1.0f) );
	        pRSguiObjectBG = pRSGuiObject.AddComponent< RSGuiBG >();
		    pRSguiObjectBG.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_STICK_BOTTOM, m_pGameObject,  (Texture)(AssetBundleModule.Load( "UI/Login/login_stick_L", typeof(Texture) ) as Texture),  new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( 284.0f ), GlobalData.CalScreenHeight( 11.0f )) ); 

            // 브라더 상태 TEXT0
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_TEXT_0, "BrotherStatusText0",  new Vector3( 0.373f, 0.29f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
		    pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_TEXT_0, m_pGameObject, StringData.GetStringData( StringData.UIResult_7 ), null, TextAnchor.MiddleCenter, Color.yellow );
            
            // 브라더 상태 TEXT1
            pRSGuiObject = m_pResultRSGuiMgr.CreateGuiObject( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_TEXT_6, "BrotherStatusText1",  new Vector3( 0.238f, 0.24f, 1.0f ) );
		    pRsguiTextObject = pRSGuiObject.AddComponent< RSGuiText >();
            pRsguiTextObject.SetUpInfo( (short)SCHEDULE_RESULT_RSGUI_ID.RSGUI_ID_RESULT_BROTHER_TEXT_1, m_pGameObject, StringData.GetStringData( StringData.UIResult_8, SingleTon.m_Brother.m_BrotherInfo.m_wHappy.ToString() ), null, TextAnchor.MiddleLeft, Color.green );
        }
    }

    // 리절트 삭제
    public void OnRemoveResult()
    {
        // The g_Once check makes removal one-shot: a second call, including one from OnUpdate
        // while Fire1 is still held, leaves the flags and the manager untouched.
        if( GlobalData.g_Once == false )
        {
            GlobalData.g_flagResult = false;
            // RemoveAll goes through this instance's m_pResultRSGuiMgr, so it reaches the elements
            // created by the two build methods here.
            m_pResultRSGuiMgr.RemoveAll();
            // Setting g_Once also stops OnViewResultSchedule and OnViewResultSchedule2 from
            // building again.
            GlobalData.g_Once = true;
        }
    }
}
