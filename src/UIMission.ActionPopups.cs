/*
 * Draws the mission window's action popups (persuade, threat, direct) and the give-up popup, using
 * Unity's immediate-mode GUI, and holds the click handlers that open them. A click handler sets
 * m_nPopupType, resets the clock frame, pauses the brother display's buttons and raises one popup
 * flag. The matching OnView method then redraws each GUI pass: first a confirm phase with reward
 * text and OK and cancel buttons, then, once OK passes the AP check and sets m_flagProcess, a
 * processing phase. That phase runs the shared m_fBar timer and clock animation, and after six
 * seconds sends the mission update request. The methods share m_flagProcess, m_fBar, m_fDelay,
 * m_nAniNum and m_nPopupStatus, and they close the popup by setting m_nPopupStatus to 2.
 */
using System;
using UnityEngine;

public partial class UIMission
{
    // 미션 버튼에 설득,협박,날림 팝업창을 띄우기 위해 필요한 것들...
    //----------------------------------------
	//설득 버튼을 눌렀을때...
    public void OnClickMissionPersuade()
    {
		// Popup type 1 is persuade; the threat and direct handlers use 2 and 3. m_nAniNum goes
		// back to 0 because the draw methods index m_TexClockAni with it, so the processing clock
		// starts on its first frame.
		m_nPopupType = 1;
		m_nAniNum = 0;
        // Pauses the brother display's buttons while the popup is open. The processing phases call
        // OnRSGuiButtonResume once their six-second timer completes.
        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
        // Raises the persuade popup flag and marks persuade as the chosen action. Each sibling
        // handler writes all three action flags, so after any of them at most one of persuade,
        // threat and direct is true.
        m_flagPersuadePop     = true ;
        m_flagPersuade        = true ;
        m_flagThreat          = false;
        m_flagDirectResult    = false;
    }
    //----------------------------------------
	//협박 버튼을 눌렀을때...
    public void OnClickMissionThreat()
    {
		// Threat is popup type 2. The frame reset and button pause work as in the persuade
		// handler.
		m_nPopupType = 2;
		m_nAniNum = 0;
        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
        // Raises the threat popup flag and marks threat as the only chosen action.
        m_flagThreatPop       = true ;
        m_flagPersuade        = false;
        m_flagThreat          = true ;
        m_flagDirectResult    = false;
    }
    //----------------------------------------
    public void OnClickMissionProc()
    {
        // Unlike the other handlers, this one sets no popup type and no animation frame. It clears
        // all three action flags and raises only m_flagProcPop.
        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
        //---------------
        m_flagPersuade      = false;
        m_flagThreat        = false;
        m_flagDirectResult  = false;
        //---------------
        m_flagProcPop = true ;
		
    }
    //--------------------------------------
	//날림 버튼을 눌렀을때...
    public void OnClickMissionDirect()
    {
		// Direct is popup type 3. Its draw method later sends request mode 5.
		m_nPopupType = 3;
		m_nAniNum = 0;
        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause(false);
        //------------
        m_flagDirectResultPop = true ;        
        m_flagPersuade        = false;
        m_flagThreat          = false;
        m_flagDirectResult    = true ; 
    }
	
	//미션 난이도에 따라 별을 출력하는 것을 표시함...
	private void OnViewDifficultyStar()
	{
		// Draws nothing until a mission is selected.
		if(m_pCurGuiMissionData == null)
		{
		    return;		
		}
		
		// The level gap is the mission level minus the character's level, computed as int so it
		// can be negative. For example, a level 12 mission and a level 10 character give a gap of
		// 2, which selects the top icon.
		int nGap = m_pCurGuiMissionData.m_pMission.m_wLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;
		// The NPC template for the mission's NPC type decides how many icons appear. If the
		// template is missing, nothing is drawn.
		NpcTemplate pNpcTemplate = GlobalData.GetNpcTemplate(m_pCurGuiMissionData.m_pMission.m_pMissionTemplate.m_wNpcType);
		if(pNpcTemplate != null)
		{
		    // m_bType 1, 2 or 3 draws that many icons into slots 0 to m_bType-1. Any other type
		    // draws none. Every icon in one call uses the same texture, picked by the clamped gap:
		    // -2 or less gives index 0, -1 gives 1, 0 gives 2, 1 gives 3, and 2 or more gives 4.
		    switch(pNpcTemplate.m_bType)
			{
			    // One icon, in slot 0.
			    case 1:
					if(nGap <= -2)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[0]);
					}
					else if(nGap == -1)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[1]);
					}
					else if(nGap == 0 )
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[2]);
					}
					else if(nGap == 1 )
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[3]);
					}
					else if(nGap >= 2 )
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[4]);
					}
				    break;
					
			    // Two identical icons, in slots 0 and 1.
			    case 2:
					if(nGap <= -2)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[0]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[0]);
					}
					else if(nGap == -1)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[1]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[1]);
					}
					else if(nGap == 0)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[2]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[2]);
					}
					else if(nGap == 1)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[3]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[3]);
					}
					else if(nGap >= 2)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[4]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[4]);
					}
				    break;
					
			    // Three identical icons, in slots 0 to 2. With a gap of -1, all three use texture
			    // index 1.
			    case 3:
					if(nGap <= -2)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[0]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[0]);
						GUI.DrawTexture(m_RectInfoDifficulty[2], m_TexLevelGapIcon[0]);
					}
					else if(nGap == -1)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[1]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[1]);
						GUI.DrawTexture(m_RectInfoDifficulty[2], m_TexLevelGapIcon[1]);
					}
					else if(nGap == 0)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[2]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[2]);
						GUI.DrawTexture(m_RectInfoDifficulty[2], m_TexLevelGapIcon[2]);
					}
					else if(nGap == 1)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[3]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[3]);
						GUI.DrawTexture(m_RectInfoDifficulty[2], m_TexLevelGapIcon[3]);
					}
					else if(nGap >= 2)
					{
						GUI.DrawTexture(m_RectInfoDifficulty[0], m_TexLevelGapIcon[4]);
						GUI.DrawTexture(m_RectInfoDifficulty[1], m_TexLevelGapIcon[4]);
						GUI.DrawTexture(m_RectInfoDifficulty[2], m_TexLevelGapIcon[4]);
					}
				    break;
			}
		}
	}
    
	/// <summary>
    /// 미션 메인UI 창에 쓰여지는 글씨들 및 '준비중' 버튼에 대한 활성화 구현
    /// </summary>
    private void OnViewIsNotScheduling()
    {
        // Shows the text for the schedule button, drawn every pass.
        GUI.Label(m_RectIsNotSchedulingText, StringData.GetStringData(StringData.UIMission_27), GlobalData.GetGUIStyle(eGUIStyle.Text1));
        // Makes the button blink. After more than half a second has built up in m_fButtonEffect,
        // it swaps the background texture and resets the timer.
        if(m_fButtonEffect > 0.5f)
        {
            // The swap is chosen by the current texture's name, so the two textures alternate. If
            // the name matches neither, no swap happens but the timer still resets.
            if(m_GUIStyle.normal.background.name.Equals("main_icon_schedule"))
            {
                m_GUIStyle.normal.background = texButtonEffect2;
            }
            else if(m_GUIStyle.normal.background.name.Equals("main_icon_schedule_effect"))
            {
                m_GUIStyle.normal.background = texButtonEffect1;
            }
            m_fButtonEffect = 0.0f;
        }
        else
        {
            m_fButtonEffect  += Time.deltaTime;
        }
        // The button draws with the blinking style and no caption.
        if (GUI.Button(m_RectIsNotSchedulingBtn, string.Empty, m_GUIStyle))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            // Looks up the InfoModeUI object by name on every click and forwards the
            // schedule-manager button event to its InfoMain component.
            GameObject.Find("InfoModeUI").GetComponent<InfoMain>().OnBrotherDisplayEvent((int)eBrotherButtonCtner.BUTTON_SCHEDULE_MGR);
        }
    }
	
	/// <summary>
	/// 미션 설득 선택시 나타나는 Popup 창에 대한 구현
	/// </summary>
	private void OnViewPersuadePopup()
	{
		// Sets the global GUI flag off while setting GUI.enabled on, so the popup's own controls
		// stay clickable in this pass.
		GlobalData.g_flagGUIEnabled = false;
        GUI.enabled = true;
			
		GuiMissionData GMissionData = m_pCurGuiMissionData;		
		string szExpValue = string.Empty;
		string szApValue = string.Empty;
		string szAddable = string.Empty;
		ItemTemplate pItemTemplate = null;
		Mission pMission = null;
		
		// Persuade always costs a flat 8 AP, whatever the mission's own AP value is.
		ushort wUseAP = 8;
					
		// With no mission selected, the method returns before drawing, and m_nPopupStatus is left
		// unchanged.
		if(GMissionData != null)
		{
			pMission = GMissionData.m_pMission;
			uint dwDefaultExp   = pMission.m_dwExp;
			uint dwDefaultMoney = pMission.m_dwMoney;
			// Reward strings are built only for target types above 2. For other types the three
			// strings stay empty and their labels draw blank.
			if(GMissionData.m_pMission.m_bTargetType > 2)
			{
				// The target ID is narrowed to ushort for the NPC lookup. If no template is found,
				// a fallback string is used as the name.
				NpcTemplate pNpcTemplate    = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((ushort)GMissionData.m_pMission.m_dwTargetID);
				string      szNpcName       = StringData.GetStringData(StringData.UIMission_28);
				if(pNpcTemplate != null)
				{
					szNpcName = pNpcTemplate.m_szName;
				}				
				
				// Integer math adds 30 percent, rounded down. For example, 100 exp becomes 100 +
				// 3000/100 = 130, and 7 exp becomes 7 + 210/100 = 9.
				dwDefaultExp += dwDefaultExp * 30 / 100;
				szExpValue  = szNpcName + "[Lv." + GMissionData.m_pMission.m_wLevel + "]";
				
				szApValue = "AP -" + wUseAP;
				szAddable = "AP +2\nExp +" + dwDefaultExp + "(30%Up)\nGold +" + GlobalData.CalGoldComma(dwDefaultMoney);
				
			}		
		}
		else
			return;

		/*------------------------------------------------------------------
          Situation Persuade Popup..
        ------------------------------------------------------------------*/
            GUI.BeginGroup(m_RectPopupArea);

            // Rects inside the group are relative to m_RectPopupArea.
            GUI.DrawTexture(m_RectPopup           , m_TexPopup       );
			//설득 선택시 뜨는 팝업창에 대한 Text 부분 및 준비중에 대한 Text 부분 구현..
			if(!m_flagProcess)
			{
	            // The description labels and the reward item show only in the confirm phase; they
	            // are hidden while processing.
	            GUI.Label(m_RectPopupDes1, szExpValue                                     , GlobalData.GetGUIStyle(eGUIStyle.Text1 ));
	            GUI.Label(m_RectPopupDes2, StringData.GetStringData(StringData.UIMission_29), GlobalData.GetGUIStyle(eGUIStyle.Text20));
	            GUI.Label(m_RectPopupDes3, szApValue                                      , GlobalData.GetGUIStyle(eGUIStyle.Text9 ));
	            GUI.Label(m_RectPopupDes4, StringData.GetStringData(StringData.UIMission_30), GlobalData.GetGUIStyle(eGUIStyle.Text20));
	            GUI.Label(m_RectPopupDes5, szAddable                                      , GlobalData.GetGUIStyle(eGUIStyle.Text32));
			    // The item icon and name appear only when the mission refers to an item and that
			    // item's template is found.
			    if(pMission.m_wRefItemID > 0)
			    {
				    pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(pMission.m_wRefItemID);
				    if(pItemTemplate != null)
				    {
				        FCGUIExtendStatic.DrawTexture(m_RectPopupDes6,pItemTemplate.m_sptIconTexture);
				        GUI.Label(m_RectPopupDes7, pItemTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text1));
				    }
			    }
            }
		    // The title and the persuade caption image are drawn in both phases.
		    GUI.Label(m_RectPopupTitle, GMissionData.m_pMission.m_pMissionTemplate.m_szName       , GlobalData.GetGUIStyle(eGUIStyle.Text15));
            GUI.DrawTexture(m_RectPopupTextImg, m_TexPopupPersuadeText);        
			/*------------------------------------------------------------------
	          받은 Att로 인해 Ap가 모자란 경우 팝업유저 Action
	        ------------------------------------------------------------------*/
			if(!m_flagProcess)
			{	
				//UI 치료하기 버튼(HP물약아닌 엘더에게 치료)
				if (SingleTon.MyChar.m_ObjectInfo != null && SingleTon.MyChar.m_ObjectInfo.m_wHpMax > SingleTon.MyChar.m_ObjectInfo.m_wHp)
				{
	                // The healing button appears only when the character's HP is below max.
	                // Clicking it closes this popup and makes sure an ElderHealingUI component
	                // exists on the common UI root, adding one if absent.
	                if (GUI.Button(m_compPopHealing.rect(), string.Empty, m_compPopHealing.style()))
	                {
	                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);	
						m_nPopupStatus = 2;
						ElderHealingUI pElderHealingUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ElderHealingUI>();
						
						if (pElderHealingUI == null)
                            pElderHealingUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ElderHealingUI>();
						
	                }
	            }
                // OK checks AP. Enough AP starts the processing phase on the next pass. Too little
                // AP closes the popup and shows a message.
                if (GUI.Button(m_RectPopupOkBtn, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					// For example, with 6 AP against a cost of 8, the popup closes with the
					// not-enough-AP message. With exactly 8 AP, it proceeds, because the check is
					// strictly greater. No AP is subtracted in this method.
					if (wUseAP > SingleTon.MyChar.m_ObjectInfo.m_wAP)
					{
						m_nPopupStatus = 2;
                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_31));
					}
					else
					{
					    m_flagProcess = true;
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1008);
					}
                }
                // Cancel closes the popup without sending anything.
                if (GUI.Button(m_RectPopupNoBtn, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nPopupStatus = 2;
                }
            }
			/*------------------------------------------------------------------
              진행중........OK 버튼 눌러졌을 때... 6초 후 도전버튼 활성화
            ------------------------------------------------------------------*/
			else if(m_flagProcess)
            {
                //몇초동안... 도전하 버튼이 활성화될때를 가정하여...
                if(m_fBar > 6.0f)
                {
                    // The current selection is read again at completion time. If it is null, no
                    // request is sent, but the popup still closes.
                    GuiMissionData pCurGMission = m_pCurGuiMissionData;
                    if(pCurGMission != null)
                    {
				        // Before the request, makes this mission current and clears the hostile
				        // target, the wanted flag and any guild challenge.
				        SingleTon.MyChar.m_pCurrentMission = GMissionData.m_pMission;
						SingleTon.MyChar.m_pHostile = null;
						SingleTon.MyChar.m_flagWanted = false;
						SingleTon.MyChar.m_pCurrentGuildChallenge = null;
				        // Mode 1 marks the persuade action. The threat popup sends 2 and the
				        // direct popup sends 5.
				        SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(pCurGMission.m_pMission.m_dwID, 1);
				        //-------
				        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
				    }
    				
                    // The popup is closed after six seconds, whether or not a request was sent.
                    m_nPopupStatus = 2;
    				
                    // m_fBar is reset only here, so the next processing phase starts from zero.
                    m_fBar = 0.0f;
                }
                else
                {
                    // m_fBar grows by frame time until it passes six seconds. m_fDelay drives the
                    // clock animation separately.
                    m_fBar += Time.deltaTime;
                    m_fDelay += Time.deltaTime;
                    //-------
                    if(m_fDelay > 0.2f)
                    {
                        // Each time more than 0.2 s builds up, the frame advances. Frames 0 to 7
                        // wrap, so eight frames make one clock turn of at least 1.6 s.
                        m_fDelay = 0.0f;
                        //-------
						m_nAniNum++;
						if(m_nAniNum > 7)
						{
						    m_nAniNum = 0;
						}
                    }
                    // Draws the current clock frame with the persuade in-progress caption.
                    GUI.DrawTexture(m_RectPopupClockAni, m_TexClockAni[m_nAniNum]);
					GUI.DrawTexture(m_RectPopupIngText , m_TexPopupPersuade);
                }
            }            
          GUI.EndGroup();
		
		
	}
	
	/// <summary>
	/// 미션 협박 선택시 나타나는 Popup 창에 대한 구현
	/// </summary>
	private void OnViewThreatPopup()
	{
		 // Same GUI flag setup as the persuade popup.
		 GlobalData.g_flagGUIEnabled = false;
        GUI.enabled = true;
		
		GuiMissionData GMissionData = m_pCurGuiMissionData;		 
		string szExpValue = string.Empty;
		string szApValue = string.Empty;
		string szAddable = string.Empty;
		Mission pMission = null;
		ItemTemplate pItemTemplate = null;    
		
		// The default 8 is replaced as soon as a mission is selected.
		ushort wUseAP = 8;
					
		if(GMissionData != null)
		{
			// Threat costs the mission's own AP plus 3. For example, m_wUseAp 5 gives a cost of 8,
			// and m_wUseAp 2 gives 5.
			ushort wCurAP = GMissionData.m_pMission.m_wUseAp;
			wUseAP        = (ushort)(wCurAP+3);
			pMission = GMissionData.m_pMission;
			uint dwDefaultExp   = pMission.m_dwExp;
			uint dwDefaultMoney = pMission.m_dwMoney;
			if(GMissionData.m_pMission.m_bTargetType > 2)
			{

				// Same NPC-name lookup and fallback as in the persuade popup.
				NpcTemplate pNpcTemplate    = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((ushort)GMissionData.m_pMission.m_dwTargetID);
				string      szNpcName       = StringData.GetStringData(StringData.UIMission_28);
				if(pNpcTemplate != null)
				{
					szNpcName = pNpcTemplate.m_szName;
				}
				
				// Same 30 percent exp bonus as persuade; for example, 50 exp shows as 65.
				dwDefaultExp += dwDefaultExp * 30 / 100;
				szExpValue  = szNpcName + "[Lv." + GMissionData.m_pMission.m_wLevel + "]";
                szApValue   = "AP -" + wUseAP;
				szAddable = "AP +2\nExp +" + dwDefaultExp + "(30%Up)\nGold +" + GlobalData.CalGoldComma(dwDefaultMoney);
				
			}		
			
		}
		else
		{
			// Unlike persuade and direct, a missing mission here closes the popup through
			// m_nPopupStatus before returning.
			m_nPopupStatus = 2;
            return;
		}

		/*------------------------------------------------------------------
          Situation Threat Popup..
        ------------------------------------------------------------------*/
            GUI.BeginGroup(m_RectPopupArea);
            GUI.DrawTexture(m_RectPopup           , m_TexPopup       );
			//협박 선택시 뜨는 팝업창에 대한 Text 부분 및 준비중에 대한 Text 부분 구현..
			if(!m_flagProcess)
			{
	            // The confirm-phase labels use the threat description strings in place of the
	            // persuade ones.
	            GUI.Label(m_RectPopupDes1, szExpValue                                     , GlobalData.GetGUIStyle(eGUIStyle.Text1 ));
	            GUI.Label(m_RectPopupDes2, StringData.GetStringData(StringData.UIMission_32), GlobalData.GetGUIStyle(eGUIStyle.Text20));
	            GUI.Label(m_RectPopupDes3, szApValue                                      , GlobalData.GetGUIStyle(eGUIStyle.Text9 ));
	            GUI.Label(m_RectPopupDes4, StringData.GetStringData(StringData.UIMission_33), GlobalData.GetGUIStyle(eGUIStyle.Text20));
	            GUI.Label(m_RectPopupDes5, szAddable                                      , GlobalData.GetGUIStyle(eGUIStyle.Text32));
			    if(pMission.m_wRefItemID > 0)
			    {
				    pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(pMission.m_wRefItemID);
				    if(pItemTemplate != null)
				    {
				        FCGUIExtendStatic.DrawTexture(m_RectPopupDes6,pItemTemplate.m_sptIconTexture);
				        GUI.Label(m_RectPopupDes7, pItemTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text1));
				    }
			    }
            }
		    GUI.Label(m_RectPopupTitle, GMissionData.m_pMission.m_pMissionTemplate.m_szName       , GlobalData.GetGUIStyle(eGUIStyle.Text15));
            // Draws the threat caption image in both phases.
            GUI.DrawTexture(m_RectPopupTextImg, m_TexPopupThreatText);
			/*------------------------------------------------------------------
	          받은 Att로 인해 Ap가 모자란 경우 팝업유저 Action
	        ------------------------------------------------------------------*/
			if(!m_flagProcess)
			{
				//UI 치료하기 버튼(HP물약아닌 엘더에게 치료)
				if (SingleTon.MyChar.m_ObjectInfo != null && SingleTon.MyChar.m_ObjectInfo.m_wHpMax > SingleTon.MyChar.m_ObjectInfo.m_wHp)
				{
	                // The healing button works exactly as in the persuade popup.
	                if (GUI.Button(m_compPopHealing.rect(), string.Empty, m_compPopHealing.style()))
	                {
	                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);	
						m_nPopupStatus = 2;
						ElderHealingUI pElderHealingUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ElderHealingUI>();
						
						if (pElderHealingUI == null)
                            pElderHealingUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ElderHealingUI>();
						
	                }
	            }
                if (GUI.Button(m_RectPopupOkBtn, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					// The AP check uses the mission-based cost from above. For example, with
					// m_wUseAp 5 and 7 AP, the cost of 8 is more than 7, so the popup closes.
					if (wUseAP > SingleTon.MyChar.m_ObjectInfo.m_wAP)
					{
						m_nPopupStatus = 2;
                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_31));
					}
					else
					{
					    m_flagProcess = true;
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1008);
					}
                }
                if (GUI.Button(m_RectPopupNoBtn, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nPopupStatus = 2;
                }
            }
			/*------------------------------------------------------------------
              진행중........OK 버튼 눌러졌을 때... 6초 후 도전버튼 활성화
            ------------------------------------------------------------------*/
			else if(m_flagProcess)
            {
                //몇초동안... 도전하 버튼이 활성화될때를 가정하여...
                if(m_fBar > 6.0f)
                {
                    // Completion works as in the persuade popup, but sends mode 2.
                    GuiMissionData pCurGMission = m_pCurGuiMissionData;
                    if(pCurGMission != null)
                    {
				        SingleTon.MyChar.m_pCurrentMission = GMissionData.m_pMission;
						SingleTon.MyChar.m_pHostile = null;
						SingleTon.MyChar.m_flagWanted = false;
						SingleTon.MyChar.m_pCurrentGuildChallenge = null;
				        // Mode 2 marks the threat action.
				        SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(pCurGMission.m_pMission.m_dwID, 2);
				        //-------
				        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
				    }
    				
                    m_nPopupStatus = 2;
                    m_fBar = 0.0f;
                }
                else
                {
                    // Same six-second timer and eight-frame clock as persuade.
                    m_fBar += Time.deltaTime;
                    m_fDelay += Time.deltaTime;
                    //-------
                    if(m_fDelay > 0.2f)
                    {
                        m_fDelay = 0.0f;
                        //-------
						m_nAniNum++;
						if(m_nAniNum > 7)
						{
						    m_nAniNum = 0;
						}
                    }
                    GUI.DrawTexture(m_RectPopupClockAni, m_TexClockAni[m_nAniNum]);
					// Draws the threat in-progress caption under the clock.
					GUI.DrawTexture(m_RectPopupIngText , m_TexPopupThreat);
                }
            }
          GUI.EndGroup();
		
		
	}
	
	/// <summary>
	/// 미션 날림 선택시 나타나는 Popup 창에 대한 구현
	/// </summary>
	private void OnViewDirectResultPopup()
	{
		// Same GUI flag setup as the other popups.
		GlobalData.g_flagGUIEnabled = false;
        GUI.enabled = true;
		GuiMissionData GMissionData = m_pCurGuiMissionData;		
		string szExpValue = string.Empty;
		string szApValue = string.Empty;
		string szAddable = string.Empty;
		ItemTemplate pItemTemplate = null;
		Mission pMission = null;
		// Direct always costs a flat 5 AP.
		ushort wUseAP = 5;
					
		if(GMissionData != null)
		{
			pMission = GMissionData.m_pMission;
			// Also returns when the selected entry has no mission.
			if(pMission == null)
			    return;
				
			uint dwDefaultExp   = pMission.m_dwExp;
			uint dwDefaultMoney = pMission.m_dwMoney;
			if(GMissionData.m_pMission.m_bTargetType > 2)
			{
				NpcTemplate pNpcTemplate    = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((ushort)GMissionData.m_pMission.m_dwTargetID);
				string      szNpcName       = StringData.GetStringData(StringData.UIMission_28);
				if(pNpcTemplate != null)
				{
					szNpcName = pNpcTemplate.m_szName;
				}
				
				// Uses the same name-and-level line as the other popups.
				szExpValue  = szNpcName + "[Lv." + GMissionData.m_pMission.m_wLevel + "]";
                szApValue   = "AP -" + wUseAP;
				// Unlike persuade and threat, the exp is shown without the 30 percent bonus and
				// without the AP +2 line.
				szAddable   = "Exp +" + dwDefaultExp + "\nGold +" + GlobalData.CalGoldComma(dwDefaultMoney);
			}		
		}
		else
		{
			return;
		}

		/*------------------------------------------------------------------
          Direct Result Popup Popup..
        ------------------------------------------------------------------*/
            GUI.BeginGroup(m_RectPopupArea);
            // The group and background match the other popups, so they share one layout.
            GUI.DrawTexture(m_RectPopup           , m_TexPopup       );
			//날림 선택시 뜨는 팝업창에 대한 Text 부분 및 준비중에 대한 Text 부분 구현..
			if(!m_flagProcess)
			{
	            // The confirm-phase labels use the direct description strings.
	            GUI.Label(m_RectPopupDes1, szExpValue                                     , GlobalData.GetGUIStyle(eGUIStyle.Text1 ));
	            GUI.Label(m_RectPopupDes2, StringData.GetStringData(StringData.UIMission_34), GlobalData.GetGUIStyle(eGUIStyle.Text20));
	            GUI.Label(m_RectPopupDes3, szApValue                                      , GlobalData.GetGUIStyle(eGUIStyle.Text9 ));
	            GUI.Label(m_RectPopupDes4, StringData.GetStringData(StringData.UIMission_35), GlobalData.GetGUIStyle(eGUIStyle.Text20));
	            GUI.Label(m_RectPopupDes5, szAddable                                      , GlobalData.GetGUIStyle(eGUIStyle.Text32));
			    if(pMission.m_wRefItemID > 0)
			    {
				    pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(pMission.m_wRefItemID);
				    if(pItemTemplate != null)
				    {
				        FCGUIExtendStatic.DrawTexture(m_RectPopupDes6,pItemTemplate.m_sptIconTexture);
				        GUI.Label(m_RectPopupDes7, pItemTemplate.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text1));
				    }
			    }
            }
		    GUI.Label(m_RectPopupTitle, GMissionData.m_pMission.m_pMissionTemplate.m_szName       , GlobalData.GetGUIStyle(eGUIStyle.Text15));
            // Draws the direct caption image in both phases.
            GUI.DrawTexture(m_RectPopupTextImg, m_TexPopupDirectText);
			/*------------------------------------------------------------------
	          받은 Att로 인해 Ap가 모자란 경우 팝업유저 Action
	        ------------------------------------------------------------------*/
			if(!m_flagProcess)
			{	
                // This popup has no healing button, so only OK and cancel appear in the confirm
                // phase.
                if (GUI.Button(m_RectPopupOkBtn, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					// For example, with 4 AP the flat cost of 5 is too much, so the popup closes
					// with the message.
					if (wUseAP > SingleTon.MyChar.m_ObjectInfo.m_wAP)
					{
						m_nPopupStatus = 2;
                        SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIMission_31));
					}
					else
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1008);
					    m_flagProcess = true;
					}
                }
                if (GUI.Button(m_RectPopupNoBtn, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    m_nPopupStatus = 2;
                }
            }
			/*------------------------------------------------------------------
              진행중........OK 버튼 눌러졌을 때...
            ------------------------------------------------------------------*/
			else
			{	
                // Any branch other than confirm is the processing phase; here it is a plain else.
                if(m_fBar > 6.0f)
                {
                    // Unlike the other two popups, there is no null check on the selection at
                    // completion.
                    GuiMissionData pCurGMission = m_pCurGuiMissionData;
				    // Makes this mission current and clears the same fields as the other
				    // completions.
				    SingleTon.MyChar.m_pCurrentMission = GMissionData.m_pMission;
					SingleTon.MyChar.m_pHostile = null;
					SingleTon.MyChar.m_flagWanted = false;
					SingleTon.MyChar.m_pCurrentGuildChallenge = null;
				    //-------
				    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    // Mode 5 marks the direct action.
                    SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(pCurGMission.m_pMission.m_dwID, 5);
				    //-------
					m_nPopupStatus = 2;
                    m_fBar = 0.0f;
                }
                else
                {
                    // Same timer and clock advance as the other processing phases.
                    m_fBar += Time.deltaTime;
                    m_fDelay += Time.deltaTime;
                    //-------
                    if(m_fDelay > 0.2f)
                    {
                        m_fDelay = 0.0f;
                        //-------
						m_nAniNum++;
						if(m_nAniNum > 7)
						{
						    m_nAniNum = 0;
						}
                    }
                    GUI.DrawTexture(m_RectPopupClockAni, m_TexClockAni[m_nAniNum]);
					// Draws the direct in-progress caption under the clock.
					GUI.DrawTexture(m_RectPopupIngText , m_TexPopupDirect);
                }
            }          
          GUI.EndGroup();
		
		
		
		
	}
	
	//-------------------------------------------------------
	//포기창 팝업 UI
	//--------------------------------------------------------
	private void OnViewGiveupPopup()
	{
		// Same GUI flag setup as the action popups.
		GlobalData.g_flagGUIEnabled = false;
        GUI.enabled = true;

		/*------------------------------------------------------------------
          Situation Giveup Popup..
        ------------------------------------------------------------------*/
            GUI.BeginGroup(m_RectPopupArea);
            // The body text label uses the whole popup rect, so it covers the same area as the
            // background.
            GUI.DrawTexture(m_RectPopup           , m_TexPopup       );
			// Draws the give-up message text.
			GUI.Label(m_RectPopup, StringData.GetStringData(StringData.UIMission_36), GlobalData.GetGUIStyle(eGUIStyle.Text1 ));
			GUI.Label(m_RectPopupTitle, StringData.GetStringData(StringData.UIMission_37), GlobalData.GetGUIStyle(eGUIStyle.Text15));
			/*------------------------------------------------------------------
	          포기버튼 누를때 Action
	        ------------------------------------------------------------------*/
            if (GUI.Button(m_RectPopupOkBtn, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// Confirming sends a delete request for the selected mission and marks its local
				// status as given up right away, without waiting for a reply. With no selection,
				// only the close step runs.
				GuiMissionData pCurGMission = m_pCurGuiMissionData;
                if(pCurGMission != null)
                {
					//해당 GUI발동 미션 포기...
					SingleTon.MyChar.SendCS_IF_DELMISSION_REQ(pCurGMission.m_pMission.m_dwID);
					//-----------
					pCurGMission.m_pMission.m_bStatus = (byte)eMISSION_STATE.eMISSION_STATE_GIVE_UP;
                }
                
				// The popup closes after confirm, whether or not a mission was selected.
				m_nPopupStatus = 2;
            }
			/*------------------------------------------------------------------
	          취소버튼 누를때 Action
	        ------------------------------------------------------------------*/
			
            if (GUI.Button(m_RectPopupNoBtn, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
            {
                // Cancel closes the give-up popup and leaves the mission untouched.
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                m_nPopupStatus = 2;
            }
			
          // Ends the group opened for the give-up popup.
          GUI.EndGroup();
		
	}

}
