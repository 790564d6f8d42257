/*
 * Builds the schedule result panel for the home scene and fills in the brother's status gauges.
 * OnViewResultBeBrother creates every object through m_pResultRSGuiMgr, keyed by short ids: a
 * frame, a button, five caption/value rows from the last schedule result, and the happiness,
 * annoyance and attack power bars. Before each text or bar is bound to one of the class's layout
 * rect fields with SetGuitextureSizeCRect, that rect has its GroupRect cleared. Once the manager
 * holds any object, a later call only shows what exists. OnViewResultBeBrother_makeAngelDevilGage
 * builds the angel/devil part: it checks which of its ids already exist, updates those in place,
 * creates the missing ones and removes the ones the current alignment does not use. Both methods
 * return at once unless the remembered UI scene is BASIC.
 */
using UnityEngine;

public partial class UIBrotherDisplay
{
	//--------------------------------------inform결과--------------------------------------//
	public void OnViewResultBeBrother()
	{
		// The panel is built only while the remembered UI scene is the home view. In any other
		// scene this returns without creating or showing anything.
		if( SingleTon.MyChar.UIModeMemoriedScene != (byte)eUIMM_Mode.BASIC ) return;
		//////////////////GUI띄우기///////////////////
		if (m_pResultRSGuiMgr.GetCount() > 0)
		{
			// If the manager already holds any object, the panel counts as built. It is shown
			// again and nothing below runs, so the texts and bar widths set here are not rewritten
			// on this path, and makeAngelDevilGage is not reached from here.
			m_pResultRSGuiMgr.OnShowAll();
			return;
		}
		// Object 0 is the panel frame. Its texture path gets the suffix returned by
		// StringData.GetSizeOfScreenAddTailName, while every other texture in this file uses a
		// fixed path. All pixel sizes in this file go through
		// GlobalData.CalScreenWidth/CalScreenHeight rather than being used raw; here they are 287
		// by 315.
		GameObject pScheduleResult = m_pResultRSGuiMgr.CreateGuiObject((short)0, "ScheduleResultBG", new Vector3(0.64f, 0.055f, 0.0f));
		RSGuiBG pTmpBG = pScheduleResult.AddComponent<RSGuiBG>();
		pTmpBG.SetUpInfo((short)0, m_pGameObject, (Texture)AssetBundleModule.Load("UI/Main_UI/Frame_Schedule_01" + StringData.GetSizeOfScreenAddTailName(), typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(287.0f), (float)GlobalData.CalScreenHeight(315.0f)));
		
		// Object 1 is a 141 by 23 background at (0.735, 0.636), close to the caption column's top
		// row at y 0.640.
		GameObject pScheduleResultTextBG = m_pResultRSGuiMgr.CreateGuiObject((short)1, "ScheduleResultTextBG", new Vector3(0.735f, 0.636f, 1.0f));
		pTmpBG = pScheduleResultTextBG.AddComponent<RSGuiBG>();
		pTmpBG.SetUpInfo((short)1, m_pGameObject, (Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_result", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(141.0f), (float)GlobalData.CalScreenHeight(23.0f)));

		//"나갈래요" 버튼:
		GameObject pGoScheduleButton = m_pResultRSGuiMgr.CreateGuiObject((short)33, "GoScheduleButton", new Vector3(0.7f, 0.430f, 1.0f));		
		RSGuiButton pGoScheduleButtonInfo = pGoScheduleButton.AddComponent<RSGuiButton>();
		// The two string arguments name the method on m_pGameObject that receives this button's
		// events, and both name the same handler. Id 33 is the button's key in the manager.
		pGoScheduleButtonInfo.SetUpInfo((short)33, m_pGameObject, "OnBrotherDisplayMouseUpEvent", "OnBrotherDisplayMouseUpEvent", null, false, true);
		pGoScheduleButtonInfo.SetGuitextureSizeRect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(63), GlobalData.CalScreenHeight(63));
		Texture pTexture = (Texture)AssetBundleModule.Load("UI/Main_UI/main_icon_schedule", typeof(Texture));
		Texture pTexturePressed = (Texture)AssetBundleModule.Load("UI/Main_UI/main_icon_schedule_effect", typeof(Texture));
		// The pressed texture fills both the second and third texture slots, and the fourth slot
		// is left null.
		pGoScheduleButtonInfo.SetTexture(pTexture, pTexturePressed, pTexturePressed, null);

		// Each layout rect is reset here before a text below binds to it. The L rects take the
		// five row captions, the R rects take the five numbers, and m_prectRestString takes the
		// status caption.
		m_prectEventL.GroupRect = null;
		m_prectEventR.GroupRect = null;
		m_prectMissionL.GroupRect = null;
		m_prectMissionR.GroupRect = null;
		m_prectExpL.GroupRect = null;
		m_prectExpR.GroupRect = null;
		m_prectMoneyL.GroupRect = null;
		m_prectMoneyR.GroupRect = null;
		m_prectItemL.GroupRect = null;
		m_prectItemR.GroupRect = null;
		m_prectRestString.GroupRect = null;

		GUIStyle pStyle = GlobalData.GetGUIStyle(eGUIStyle.TEXT_BROWN_UR);
		GUIStyle pTitleStyle = GlobalData.GetGUIStyle(eGUIStyle.Text8);
	
		// The five rows step down by 0.04 in y, from 0.640 to 0.480. Caption ids run from 103 to
		// 107. Each number further down reuses its row's position and takes the caption id times
		// ten plus one (103 pairs with 1031, 107 with 1071), so each pair differs only in
		// alignment and in L/R rect.
		GameObject pScheduleResultText3 = m_pResultRSGuiMgr.CreateGuiObject((short)103, "ScheduleResultText3", new Vector3(0.518f, 0.640f, 1.0f));
		RSGuiText pText = pScheduleResultText3.AddComponent<RSGuiText>();
		// Captions come from StringData entries UIBrotherDisplay_41 to _45, in row order, all in
		// the TEXT_BROWN_UR text colour.
		pText.SetUpInfo((short)103, pScheduleResultText3, StringData.GetStringData( StringData.UIBrotherDisplay_41), null, TextAnchor.MiddleLeft, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectEventL );
		GameObject pScheduleResultText4 = m_pResultRSGuiMgr.CreateGuiObject((short)104, "ScheduleResultText4", new Vector3(0.518f, 0.600f, 1.0f));
		pText = pScheduleResultText4.AddComponent<RSGuiText>();
		pText.SetUpInfo((short)104, pScheduleResultText4, StringData.GetStringData( StringData.UIBrotherDisplay_42), null, TextAnchor.MiddleLeft, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectMissionL );
		GameObject pScheduleResultText5 = m_pResultRSGuiMgr.CreateGuiObject((short)105, "ScheduleResultText5", new Vector3(0.518f, 0.560f, 1.0f));
		pText = pScheduleResultText5.AddComponent<RSGuiText>();
		pText.SetUpInfo((short)105, pScheduleResultText5, StringData.GetStringData( StringData.UIBrotherDisplay_43), null, TextAnchor.MiddleLeft, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectExpL );
		GameObject pScheduleResultText6 = m_pResultRSGuiMgr.CreateGuiObject((short)106, "ScheduleResultText6", new Vector3(0.518f, 0.520f, 1.0f));
		pText = pScheduleResultText6.AddComponent<RSGuiText>();
		pText.SetUpInfo((short)106, pScheduleResultText6, StringData.GetStringData( StringData.UIBrotherDisplay_44), null, TextAnchor.MiddleLeft, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectMoneyL );
		GameObject pScheduleResultText7 = m_pResultRSGuiMgr.CreateGuiObject((short)107, "ScheduleResultText7", new Vector3(0.518f, 0.480f, 1.0f));
		pText = pScheduleResultText7.AddComponent<RSGuiText>();
		pText.SetUpInfo((short)107, pScheduleResultText7, StringData.GetStringData( StringData.UIBrotherDisplay_45), null, TextAnchor.MiddleLeft, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectItemL );

		GameObject pScheduleResultText3_text = m_pResultRSGuiMgr.CreateGuiObject((short)1031, "pScheduleResultText3_text", new Vector3(0.518f, 0.640f, 1.0f));
		pText = pScheduleResultText3_text.AddComponent<RSGuiText>();
		// The numbers are read from SingleTon.MyChar.m_ScheduleResult once, when the panel is
		// built. Because of the early return above, they stay as they were on later calls.
		pText.SetUpInfo((short)1031, pScheduleResultText3_text, SingleTon.MyChar.m_ScheduleResult.m_wEventCount.ToString(), null, TextAnchor.MiddleRight, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectEventR );
		GameObject pScheduleResultText4_text = m_pResultRSGuiMgr.CreateGuiObject((short)1041, "pScheduleResultText4_text", new Vector3(0.518f, 0.600f, 1.0f));
		pText = pScheduleResultText4_text.AddComponent<RSGuiText>();
		pText.SetUpInfo((short)1041, pScheduleResultText4_text, SingleTon.MyChar.m_ScheduleResult.m_wMissionCount.ToString(), null, TextAnchor.MiddleRight, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectMissionR );
		GameObject pScheduleResultText5_text = m_pResultRSGuiMgr.CreateGuiObject((short)1051, "pScheduleResultText5_text", new Vector3(0.518f, 0.560f, 1.0f));
		pText = pScheduleResultText5_text.AddComponent<RSGuiText>();
		pText.SetUpInfo((short)1051, pScheduleResultText5_text, SingleTon.MyChar.m_ScheduleResult.m_dwExp.ToString(), null, TextAnchor.MiddleRight, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectExpR );
		GameObject pScheduleResultText6_text = m_pResultRSGuiMgr.CreateGuiObject((short)1061, "pScheduleResultText6_text", new Vector3(0.518f, 0.520f, 1.0f));
		pText = pScheduleResultText6_text.AddComponent<RSGuiText>();
		// Only the money value goes through GlobalData.CalGoldComma. The other four values use
		// plain ToString.
		string tmpCommaString = GlobalData.CalGoldComma( SingleTon.MyChar.m_ScheduleResult.m_dwMoney );
		pText.SetUpInfo((short)1061, pScheduleResultText6_text, tmpCommaString, null, TextAnchor.MiddleRight, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectMoneyR );
		GameObject pScheduleResultText7_text = m_pResultRSGuiMgr.CreateGuiObject((short)1071, "pScheduleResultText7_text", new Vector3(0.518f, 0.480f, 1.0f));
		pText = pScheduleResultText7_text.AddComponent<RSGuiText>();
		pText.SetUpInfo((short)1071, pScheduleResultText7_text, SingleTon.MyChar.m_ScheduleResult.m_bItemCount.ToString(), null, TextAnchor.MiddleRight, pStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectItemR );

		GameObject pRestString = m_pResultRSGuiMgr.CreateGuiObject((short)100, "RestString", new Vector3(0.895f, 0.597f, 1.0f));
		pText = pRestString.AddComponent<RSGuiText>();
		// Object 100 is a centred caption drawn in the Text8 style colour, unlike the rows above,
		// which use TEXT_BROWN_UR.
		pText.SetUpInfo((short)100, pRestString, StringData.GetStringData( StringData.UIBrotherDisplay_46), null, TextAnchor.MiddleCenter, pTitleStyle.normal.textColor);
		pText.SetGuitextureSizeCRect( m_prectRestString );
		
		//도우미 스테이터스 기입
		m_rectHappyValue.GroupRect = null;
		// The status rects are reset the same way as the result rects. Some are bound below, the
		// rest in makeAngelDevilGage, which is called at the end of this method.
		m_rectHappyBar.GroupRect = null;
		m_rectAnnoyValue.GroupRect = null;
		m_rectAnnoyBar.GroupRect = null;
		m_rectAttackPwrValue.GroupRect = null;
		m_rectAttackPwrBar.GroupRect = null;
		m_rectAngelValue.GroupRect = null;
		m_rectAngelBar.GroupRect = null;
		m_rectDevilValue.GroupRect = null;
		m_rectDevilBar.GroupRect = null;
		m_rectFullAngelValue.GroupRect = null;
		m_rectFullAngelBar.GroupRect = null;
		m_rectFullDevilValue.GroupRect = null;
		m_rectFullDevilBar.GroupRect = null;
		
		// The wing rect and the two bonus rects are reset here, but only makeAngelDevilGage binds
		// them (to ids 200, 201 and 202).
		m_rectAngelDevilWing.GroupRect = null;
		
		m_rectAngelDevilIncreaseStat1.GroupRect = null;
		m_rectAngelDevilIncreaseStat2.GroupRect = null;
		
		GameObject pBrotherStatusText1 = m_pResultRSGuiMgr.CreateGuiObject((short)108, "BrotherStatusText1", new Vector3(0.782f, 0.243f, 3.0f) );
		pText = pBrotherStatusText1.AddComponent<RSGuiText>();
		// Each status value is halved to give the percent shown, so a stored 200 reads as 100%.
		// Unlike the angel and devil percents, the result is not passed through Math.Round.
		pText.SetUpInfo((short)108, pBrotherStatusText1, (SingleTon.m_Brother.m_BrotherInfo.m_wHappy / 2) + "%", null, TextAnchor.MiddleCenter, m_colorPercentText);
		pText.SetGuitextureSizeCRect( m_rectHappyValue );
		
		GameObject pBrotherStatusText4 = m_pResultRSGuiMgr.CreateGuiObject((short)111, "BrotherStatusText4", new Vector3(0.860f, 0.243f, 3.0f) );
		pText = pBrotherStatusText4.AddComponent<RSGuiText>();
		pText.SetUpInfo((short)111, pBrotherStatusText4, (SingleTon.m_Brother.m_BrotherInfo.m_wAnnoy / 2) + "%", null, TextAnchor.MiddleCenter, m_colorPercentText);
		pText.SetGuitextureSizeCRect( m_rectAnnoyValue );
		
		GameObject pBrotherStatusText2 = m_pResultRSGuiMgr.CreateGuiObject((short)109, "BrotherStatusText2", new Vector3(0.782f, 0.201f, 3.0f) );
		pText = pBrotherStatusText2.AddComponent<RSGuiText>();
		pText.SetUpInfo((short)109, pBrotherStatusText2, (SingleTon.m_Brother.m_BrotherInfo.m_wAtkPwr / 2) + "%", null, TextAnchor.MiddleCenter, m_colorPercentText);
		// Attack power sits one row lower, at y 0.201. Its bar below is at y 0.186, and no second
		// bar is created on that row here.
		pText.SetGuitextureSizeCRect( m_rectAttackPwrValue );	

		//만족도 배경
		GameObject pBrotherStatusBG1 = m_pResultRSGuiMgr.CreateGuiObject((short)6, "BrotherStatusBG1", new Vector3(0.820f, 0.227f, 2.0f));
		pTmpBG = pBrotherStatusBG1.AddComponent<RSGuiBG>();
		pTmpBG.SetUpInfo((short)6, pBrotherStatusBG1, (Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar201", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
		// The visible width starts as value/200 of the 61-unit bar. For example, a happiness of
		// 100 gives 30.5 units before CalScreenWidth converts it.
		pTmpBG.m_pGUITexture.pixelInset = new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( (float)(SingleTon.m_Brother.m_BrotherInfo.m_wHappy / 200.0f * 61.0f) ), (float)GlobalData.CalScreenHeight(14.0f));
		// The happiness fraction is stored negated, as the angel bar's is in the neutral state.
		// The annoyance and attack power bars below use the positive fraction, so a happiness of
		// 100 gives -0.5.
		m_rectHappyBar.WidthPercent = -SingleTon.m_Brother.m_BrotherInfo.m_wHappy / 200.0f;
		pTmpBG.SetGuitextureSizeCRect( m_rectHappyBar );
		
		//성가심 배경
		GameObject pBrotherStatusBG4 = m_pResultRSGuiMgr.CreateGuiObject((short)9, "BrotherStatusBG4", new Vector3(0.821f, 0.227f, 2.0f));
		// Bar 9 sits at x 0.821, next to bar 6 at 0.820 on the same row (y 0.227). Their numbers
		// are printed at 0.782 and 0.860, on either side.
		pTmpBG = pBrotherStatusBG4.AddComponent<RSGuiBG>();
		pTmpBG.SetUpInfo((short)9, pBrotherStatusBG4, (Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar202", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
		// The width follows the same value/200 times 61 rule as the happiness bar.
		pTmpBG.m_pGUITexture.pixelInset = new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth( (float)(SingleTon.m_Brother.m_BrotherInfo.m_wAnnoy / 200.0f * 61.0f) ), (float)GlobalData.CalScreenHeight(14.0f));
		m_rectAnnoyBar.WidthPercent = SingleTon.m_Brother.m_BrotherInfo.m_wAnnoy / 200.0f;
		pTmpBG.SetGuitextureSizeCRect(m_rectAnnoyBar);		
		
		//공격력 배경
		GameObject pBrotherStatusBG2 = m_pResultRSGuiMgr.CreateGuiObject((short)7, "BrotherStatusBG2", new Vector3(0.820f, 0.186f, 2.0f));
		pTmpBG = pBrotherStatusBG2.AddComponent<RSGuiBG>();
		pTmpBG.SetUpInfo((short)7, pBrotherStatusBG2, (Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar201", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
		pTmpBG.m_pGUITexture.pixelInset = new Rect(0.0f, 0.0f, GlobalData.CalScreenWidth( (float)(SingleTon.m_Brother.m_BrotherInfo.m_wAtkPwr / 200.0f * 61.0f) ), (float)GlobalData.CalScreenHeight(14.0f));
		m_rectAttackPwrBar.WidthPercent = SingleTon.m_Brother.m_BrotherInfo.m_wAtkPwr / 200.0f;
		pTmpBG.SetGuitextureSizeCRect( m_rectAttackPwrBar );
		
		//--------------------------------------

		OnViewResultBeBrother_makeAngelDevilGage();

		// OnChangeBrotherStatusText runs last, after every object of the panel, the gauge
		// included, has been created on this first-build path.
		OnChangeBrotherStatusText();
	}
	
	/////object//////////////초기화만 해주면됨
	protected void OnViewResultBeBrother_makeAngelDevilGage()
	{
		// This repeats the scene check from OnViewResultBeBrother, so a direct call outside the
		// home scene does nothing either.
		if( SingleTon.MyChar.UIModeMemoriedScene != (byte)eUIMM_Mode.BASIC ) return;
		
		// Both values are shown halved and rounded. For example, 101 gives 50.5, and Math.Round
		// rounds halves to even, so it shows 50%; 103 gives 51.5 and shows 52%.
		ushort BrotherAngel = SingleTon.m_Brother.m_BrotherInfo.m_wAngel;		//0~200
		ushort BrotherDevil = SingleTon.m_Brother.m_BrotherInfo.m_wDevil;		//0~200

		//////생성해야하는지 조회
		bool b110 = false;
		bool b113 = false;
		bool b8 = false;
		bool b11 = false;
		bool b200 = false;
		bool b201 = false;
		bool b202 = false;
		
		// Whether each gauge id exists is read once, here. The branches below choose create or
		// update from these flags, not from fresh lookups, so an id removed or created later in
		// the call still reads as it did here unless the flag is set by hand, as b200 is in two
		// places.
		b110 = (m_pResultRSGuiMgr.GetRSGuiObject(110) != null);
		b113 = (m_pResultRSGuiMgr.GetRSGuiObject(113) != null);
		b8 = (m_pResultRSGuiMgr.GetRSGuiObject(8) != null);
		b11 = (m_pResultRSGuiMgr.GetRSGuiObject(11) != null);
		b200 = (m_pResultRSGuiMgr.GetRSGuiObject(200) != null);
		b201 = (m_pResultRSGuiMgr.GetRSGuiObject(201) != null);
		b202 = (m_pResultRSGuiMgr.GetRSGuiObject(202) != null);
		
        // EADT picks the layout. None shows both the angel and devil percents and bars, with no
        // wing or bonus lines. Angel or Devil keeps only that side, on the Full rects, and adds a
        // wing image (id 200) and two bonus lines (201, 202). Ids 110 and 8 always carry the angel
        // side, 113 and 11 the devil side. A value matching no case leaves the panel as it is.
        switch (SingleTon.Brother.m_BrotherInfo.EADT)
        {
            case eAngelDevilType.eADT_None:
                #region create
                //만약 능력치가 0이되면 또 만들어 주어야 한다.

                RSGuiText textInfo;
                if (!b110)   //b110안만들어짐
                {

                    GameObject m_oBrotherStatusText3 = m_pResultRSGuiMgr.CreateGuiObject((short)110, "BrotherStatusText3", new Vector3(0.782f, 0.158f, 3.0f));
                    textInfo = m_oBrotherStatusText3.AddComponent<RSGuiText>();
                    // The neutral state binds text 110 to m_rectAngelValue, whereas the Angel case
                    // binds the same id to m_rectFullAngelValue.
                    textInfo.SetUpInfo((short)110, m_oBrotherStatusText3, System.Math.Round((BrotherAngel / 2f)) + "%", null, TextAnchor.MiddleCenter, m_colorPercentText);
                    textInfo.SetGuitextureSizeCRect(m_rectAngelValue);
                }
                else
                {
                    // When updating, only the text changes, and the object keeps the rect it was
                    // bound to when it was created.
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(110);
                    textInfo = objCM62.GetComponent<RSGuiText>();
                    textInfo.m_pGuiText.text = System.Math.Round((BrotherAngel / 2f)) + "%";
                }
                
                if (!b113)   //b113안만들어짐
                {
                    // The devil percent is placed on the right, at x 0.860, matching the annoyance
                    // value above it.
                    GameObject m_oBrotherStatusText6 = m_pResultRSGuiMgr.CreateGuiObject((short)113, "BrotherStatusText6", new Vector3(0.860f, 0.158f, 3.0f));
                    textInfo = m_oBrotherStatusText6.AddComponent<RSGuiText>();
                    textInfo.SetUpInfo((short)113, m_oBrotherStatusText6, System.Math.Round((BrotherDevil / 2f)) + "%", null, TextAnchor.MiddleCenter, m_colorPercentText);
                    textInfo.SetGuitextureSizeCRect(m_rectDevilValue);
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(113);
                    textInfo = objCM62.GetComponent<RSGuiText>();
                    textInfo.m_pGuiText.text = System.Math.Round((BrotherDevil / 2f)) + "%";
                }
                
                RSGuiBG pTmpBG;
                if (!b8)   //b8안만들어짐
                {
                    // Angel bar 8 and devil bar 11 share the row at y 0.143. The angel fraction is
                    // negated, as the happiness one is, so an angel value of 100 gives -0.5.
                    GameObject m_oBrotherStatusBG3 = m_pResultRSGuiMgr.CreateGuiObject((short)8, "BrotherStatusBG3", new Vector3(0.820f, 0.143f, 2.0f));
                    pTmpBG = m_oBrotherStatusBG3.AddComponent<RSGuiBG>();
                    pTmpBG.SetUpInfo((short)8, m_oBrotherStatusBG3, (Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar201", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
                    m_rectAngelBar.WidthPercent = - (float)BrotherAngel / 200f;

                    pTmpBG.SetGuitextureSizeCRect(m_rectAngelBar);
                    
                    // A wing 200 is built at bar 8's position, with no rect bound, whenever bar 8
                    // is first created in the neutral state.
                    GameObject m_oBrotherStatusBGWing = m_pResultRSGuiMgr.CreateGuiObject((short)200, "pBrotherStatusBGWing", new Vector3(0.820f, 0.143f, 2.0f));
                    pTmpBG = m_oBrotherStatusBGWing.AddComponent<RSGuiBG>();
                    pTmpBG.SetUpInfo((short)200, m_oBrotherStatusBGWing, (Texture)AssetBundleModule.Load("UI/Status/angel_wing", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
                    b200 = true;
                }
                else
                {
                    // When bar 8 already exists, only the fraction on m_rectAngelBar is set.
                    // SetGuitextureSizeCRect is not called again here, whereas the Angel and Devil
                    // update branches do call it.
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(8);
                    pTmpBG = objCM62.GetComponent<RSGuiBG>();
                    m_rectAngelBar.WidthPercent = - (float)BrotherAngel / 200f;
                }
                
                if (!b11)   //b11안만들어짐
                {
                    GameObject m_oBrotherStatusBG6 = m_pResultRSGuiMgr.CreateGuiObject((short)11, "BrotherStatusBG6", new Vector3(0.821f, 0.143f, 2.0f));
                    pTmpBG = m_oBrotherStatusBG6.AddComponent<RSGuiBG>();
                    pTmpBG.SetUpInfo((short)11, m_oBrotherStatusBG6, (Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar202", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
                    // The devil fraction is positive, so a devil value of 50 gives 0.25.
                    m_rectDevilBar.WidthPercent = BrotherDevil / 200f;
                    pTmpBG.SetGuitextureSizeCRect(m_rectDevilBar);
					// OnViewChangedFrame is called after bar 11 is created. In this case, creating
					// bar 8 does not call it.
					OnViewChangedFrame();
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(11);
                    pTmpBG = objCM62.GetComponent<RSGuiBG>();
                    m_rectDevilBar.WidthPercent = BrotherDevil / 200f;
               }
                // These removals use the snapshots taken at the top. A wing created earlier in
                // this same call is marked in them as well.
                if (b200)
                {
                    
                    m_pResultRSGuiMgr.RemoveRSGuiObject(200);
                }
                
                if (b201)
                {
                    
                    m_pResultRSGuiMgr.RemoveRSGuiObject(201);
                }
                
                if (b202)
                {
                    m_pResultRSGuiMgr.RemoveRSGuiObject(202);
                }
                #endregion
                break;
            case eAngelDevilType.eADT_Angel:
                #region create
                // Switching to Angel drops the devil text 113 and bar 11. The remove calls are
                // made whether or not those ids existed.
                m_pResultRSGuiMgr.RemoveRSGuiObject(113);
                m_pResultRSGuiMgr.RemoveRSGuiObject(11);
                if (!b110)
                {
                    GameObject m_oBrotherStatusText3 = m_pResultRSGuiMgr.CreateGuiObject((short)110, "BrotherStatusText3", new Vector3(0.782f, 0.158f, 3.0f));
                    textInfo = m_oBrotherStatusText3.AddComponent<RSGuiText>();
                    textInfo.SetUpInfo((short)110, m_oBrotherStatusText3, System.Math.Round((BrotherAngel / 2f)) + "%" , null, TextAnchor.MiddleCenter, m_colorPercentText);
                    // The angel percent keeps the neutral position (0.782, 0.158) but binds to the
                    // Full rect. OnViewChangedFrame follows the creation.
                    textInfo.SetGuitextureSizeCRect(m_rectFullAngelValue);
					OnViewChangedFrame();
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(110);
                    textInfo = objCM62.GetComponent<RSGuiText>();
                    textInfo.m_pGuiText.text = System.Math.Round((BrotherAngel / 2f)) + "%";
                }
                
                if (!b8)
                {
                    GameObject m_oBrotherStatusBG3 = m_pResultRSGuiMgr.CreateGuiObject((short)8, "BrotherStatusBG3", new Vector3(0.820f, 0.143f, 2.0f));
                    pTmpBG = m_oBrotherStatusBG3.AddComponent<RSGuiBG>();
                    pTmpBG.SetUpInfo((short)8, m_oBrotherStatusBG3, (Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar201", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
                    // Unlike in the neutral state, the angel fraction is positive here, so 100
                    // gives 0.5.
                    m_rectFullAngelBar.WidthPercent = BrotherAngel / 200f;
                    pTmpBG.SetGuitextureSizeCRect(m_rectFullAngelBar);
					OnViewChangedFrame();
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(8);
                    pTmpBG = objCM62.GetComponent<RSGuiBG>();
                    m_rectFullAngelBar.WidthPercent = BrotherAngel / 200f;
                    // An existing bar 8 is rebound to m_rectFullAngelBar, so a bar first made in
                    // the neutral state takes the Full rect once the state is Angel.
                    pTmpBG.SetGuitextureSizeCRect(m_rectFullAngelBar);
                }
                
                //날개
                float BrotherAngel1 = SingleTon.Brother.m_BrotherInfo.m_wAngel;
                float BrotherLevel1 = SingleTon.Brother.m_BrotherInfo.m_wLevel;
                // Both bonuses grow with (angel/35)^2 times (level/35)^2, rounded to a whole
                // number first. For angel 61 at level 35, 3.04 rounds to 3, so stat1 is 3*2+10 =
                // 16 and stat2 is 3*1.5+6 = 10.5, which the int cast truncates to 10. At angel 0
                // or level 0 they stay at 10 and 6.
                int tmpStat1 = (int)(System.Math.Round((BrotherAngel1/35f * BrotherAngel1/35f * BrotherLevel1/35f * BrotherLevel1/35f)) * 2 + 10);
                int tmpStat2 = (int)(System.Math.Round((BrotherAngel1/35f * BrotherAngel1/35f * BrotherLevel1/35f * BrotherLevel1/35f)) * 1.5 + 6);
                
                if (!b200)   //b200 angel wing 만들어져 있지 않음
                {
                    //wing
                    GameObject m_oBrotherStatusBGWing = m_pResultRSGuiMgr.CreateGuiObject((short)200, "pBrotherStatusANGELDEVIL_WING", new Vector3(0.820f, 0.143f, -1.0f));
                    pTmpBG = m_oBrotherStatusBGWing.AddComponent<RSGuiBG>();		
                    pTmpBG.SetUpInfo((short)200, m_oBrotherStatusBGWing, (Texture)AssetBundleModule.Load("UI/Status/angel_wing", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
                  	pTmpBG.SetGuitextureSizeCRect(m_rectAngelDevilWing);
                }
                
                // When created, the label starts with its bonus string. A later call refreshes
                // it once the object exists.
                if (!b201)   //b201안만들어져있음
                {
                    m_pResultRSGuiMgr.RemoveRSGuiObject(201);
                    GameObject m_oBrotherStatusBGWing = m_pResultRSGuiMgr.CreateGuiObject((short)201, "pBrotherANGELDEVIL_STAT1", new Vector3(0.782f, 0.158f, 3.0f));
                    textInfo = m_oBrotherStatusBGWing.AddComponent<RSGuiText>();
                    textInfo.SetUpInfo((short)201, m_oBrotherStatusBGWing, StringData.GetStringData( StringData.UIBrotherDisplay_47, tmpStat1.ToString()), null, TextAnchor.MiddleLeft, m_colorAngelDevilStat);
                   	textInfo.SetGuitextureSizeCRect(m_rectAngelDevilIncreaseStat1);
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(201);
                    textInfo = objCM62.GetComponent<RSGuiText>();
                    textInfo.m_pGuiText.text = StringData.GetStringData( StringData.UIBrotherDisplay_47, tmpStat1.ToString());
                }
                
                if (!b202)   //b202안만들어져있슴 
                {
                    m_pResultRSGuiMgr.RemoveRSGuiObject(202);
                    GameObject m_oBrotherStatusBGWing = m_pResultRSGuiMgr.CreateGuiObject((short)202, "pBrotherANGELDEVIL_STAT2", new Vector3(0.782f, 0.158f, 3.0f));
                    textInfo = m_oBrotherStatusBGWing.AddComponent<RSGuiText>();
                    textInfo.SetUpInfo((short)202, m_oBrotherStatusBGWing, StringData.GetStringData( StringData.UIBrotherDisplay_48, tmpStat2.ToString() ), null, TextAnchor.MiddleLeft, m_colorAngelDevilStat);
                    textInfo.SetGuitextureSizeCRect(m_rectAngelDevilIncreaseStat2);
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(202);
                    textInfo = objCM62.GetComponent<RSGuiText>();
                    // Both bonus lines are rewritten on every Angel call once they exist, so they
                    // follow changes in angel value and level.
                    textInfo.m_pGuiText.text = StringData.GetStringData( StringData.UIBrotherDisplay_48, tmpStat2.ToString() );
                }
                #endregion
                break;
            case eAngelDevilType.eADT_Devil:
                #region create
                // Switching to Devil drops the angel text 110 and bar 8, mirroring the Angel case.
                m_pResultRSGuiMgr.RemoveRSGuiObject(110);
                m_pResultRSGuiMgr.RemoveRSGuiObject(8);

                if (!b113)   //b113안만들어져 있슴 
                {
                    // The devil percent keeps id 113 but is created at x 0.782, the angel-side
                    // column, where the neutral state places it at 0.860. The position applies
                    // only when the object is created here.
                    GameObject m_oBrotherStatusText3 = m_pResultRSGuiMgr.CreateGuiObject((short)113, "BrotherStatusText3", new Vector3(0.782f, 0.158f, 3.0f));
                    textInfo = m_oBrotherStatusText3.AddComponent<RSGuiText>();
                    textInfo.SetUpInfo((short)113, m_oBrotherStatusText3, System.Math.Round((BrotherDevil / 2f)) + "%", null, TextAnchor.MiddleCenter, m_colorPercentText);
                    textInfo.SetGuitextureSizeCRect(m_rectFullDevilValue);
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(113);
                    textInfo = objCM62.GetComponent<RSGuiText>();
                    // An existing 113 only gets its text changed, so it stays where it was first
                    // placed.
                    textInfo.m_pGuiText.text = System.Math.Round((BrotherDevil / 2f)) + "%";
                }
                
                if (!b11)   //b11안만들어져 있슴 
                {

                    // When created here, bar 11 is at x 0.820 rather than the neutral 0.821. Its
                    // positive fraction is bound to m_rectFullDevilBar.
                    GameObject m_oBrotherStatusBG3 = m_pResultRSGuiMgr.CreateGuiObject((short)11, "BrotherStatusBG3", new Vector3(0.820f, 0.143f, 2.0f));
                    pTmpBG = m_oBrotherStatusBG3.AddComponent<RSGuiBG>();
                    pTmpBG.SetUpInfo((short)11, m_oBrotherStatusBG3, (Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar202", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
                    m_rectFullDevilBar.WidthPercent = BrotherDevil / 200f;

                    pTmpBG.SetGuitextureSizeCRect(m_rectFullDevilBar);
					OnViewChangedFrame();
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(11);
                    pTmpBG = objCM62.GetComponent<RSGuiBG>();
                    m_rectFullDevilBar.WidthPercent = BrotherDevil / 200f;
                    // As on the angel side, an existing bar is rebound to the Full rect so that it
                    // takes the single-side layout.
                    pTmpBG.SetGuitextureSizeCRect(m_rectFullDevilBar);
                }
                
                //날개
                float BrotherDevil1 = SingleTon.Brother.m_BrotherInfo.m_wDevil;
                float BrotherLevel2 = SingleTon.Brother.m_BrotherInfo.m_wLevel;
                // This uses the same growth term as the angel bonuses, with other factors and
                // offsets. For devil 70 at level 35 the term is 2^2 * 1^2 = 4, so stat1 is
                // 4*1.5+20 = 26 and stat2 is 4*1.5+1 = 7. At devil 0 or level 0 they stay at 20
                // and 1.
                int tmpDevilStat1 = (int)(System.Math.Round((BrotherDevil1/35f * BrotherDevil1/35f * BrotherLevel2/35f * BrotherLevel2/35f)) * 1.5 + 20);
                int tmpDevilStat2 = (int)(System.Math.Round((BrotherDevil1/35f * BrotherDevil1/35f * BrotherLevel2/35f * BrotherLevel2/35f)) * 1.5 + 1);
                // Clearing b200 after the removal makes the check below always true, so every
                // Devil call rebuilds the wing.
                m_pResultRSGuiMgr.RemoveRSGuiObject(200);
                b200 = false;
                
                
                if (!b200)   //wing 안만들어져있슴 
                {
                    GameObject m_oBrotherStatusBGWing = m_pResultRSGuiMgr.CreateGuiObject((short)200, "pBrotherStatusANGELDEVIL_WING", new Vector3(0.820f, 0.143f, -1.0f));
                    pTmpBG = m_oBrotherStatusBGWing.AddComponent<RSGuiBG>();
                    // This uses the same id 200 as the angel wing, so an existing wing is
                    // removed above before this one is created.
                    pTmpBG.SetUpInfo((short)200, m_oBrotherStatusBGWing, (Texture)AssetBundleModule.Load("UI/Status/devil_wing", typeof(Texture)), new Rect(0.0f, 0.0f, (float)GlobalData.CalScreenWidth(61.0f), (float)GlobalData.CalScreenHeight(14.0f)));
                    pTmpBG.SetGuitextureSizeCRect(m_rectAngelDevilWing);
                }
                
                if (!b201)   //wing(b201) 안만들어져있슴 
                {
                    m_pResultRSGuiMgr.RemoveRSGuiObject(201);
                    GameObject m_oBrotherStatusBGWing = m_pResultRSGuiMgr.CreateGuiObject((short)201, "pBrotherANGELDEVIL_STAT1", new Vector3(0.782f, 0.158f, 3.0f));
                    textInfo = m_oBrotherStatusBGWing.AddComponent<RSGuiText>();
                    // The devil state formats its bonus lines with strings _49 and _50, where the
                    // angel state uses _47 and _48.
                    textInfo.SetUpInfo((short)201, m_oBrotherStatusBGWing, StringData.GetStringData( StringData.UIBrotherDisplay_49, tmpDevilStat1.ToString() ), null, TextAnchor.MiddleLeft, m_colorAngelDevilStat);
                  	textInfo.SetGuitextureSizeCRect(m_rectAngelDevilIncreaseStat1);
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(201);
                    textInfo = objCM62.GetComponent<RSGuiText>();
                    // As on the angel side, the bonus string is refreshed here when 201 already
                    // existed before this call.
                    textInfo.m_pGuiText.text = StringData.GetStringData( StringData.UIBrotherDisplay_49, tmpDevilStat1.ToString() );
                }
                
                if (!b202)   //wing(b202) 안만들어져있슴
                {
                    m_pResultRSGuiMgr.RemoveRSGuiObject(202);
                    GameObject m_oBrotherStatusBGWing = m_pResultRSGuiMgr.CreateGuiObject((short)202, "pBrotherANGELDEVIL_STAT2", new Vector3(0.782f, 0.158f, 3.0f));
                    textInfo = m_oBrotherStatusBGWing.AddComponent<RSGuiText>();
                    textInfo.SetUpInfo((short)202, m_oBrotherStatusBGWing, StringData.GetStringData( StringData.UIBrotherDisplay_50, tmpDevilStat2.ToString() ), null, TextAnchor.MiddleLeft, m_colorAngelDevilStat);
                    textInfo.SetGuitextureSizeCRect(m_rectAngelDevilIncreaseStat2);
                }
                else
                {
                    GameObject objCM62 = m_pResultRSGuiMgr.GetRSGuiObject(202);
                    textInfo = objCM62.GetComponent<RSGuiText>();
                    textInfo.m_pGuiText.text = StringData.GetStringData( StringData.UIBrotherDisplay_50, tmpDevilStat2.ToString() );
                }
                #endregion
                break;
        }
    }
}
