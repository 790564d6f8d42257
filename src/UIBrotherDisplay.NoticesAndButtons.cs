/*
 * Draws and drives the immediate-mode overlays of the brother display: the level-up reward popup,
 * the blinking notification icons and the sliding mini-notice banner, plus helpers that pause,
 * resume or highlight retained RSGui buttons. The OnView methods and OnMiniNotice run once per GUI
 * pass and advance timers with Time.deltaTime, so their animation state lives in fields that
 * persist between frames. Clicking a notification icon fills the fields (m_nPopupStatus2,
 * m_nActionType, the level-up rects) that the reward popup and the action popup then read. Mini
 * notices pass through a queue: OnShowMoveMiniNotice enqueues, OnMiniNotice slides the banner up,
 * holds it and slides it down, and HideMiniNotice pulls the next queued text. The pause and resume
 * helpers share the TopMenuTouchable flags, so each acts only on a change of state unless forced.
 */
using UnityEngine;
using System.Collections;

public partial class UIBrotherDisplay
{
	/// <summary>
	/// Runs the reward popup as a state machine on m_nLevelUpItemPopupType: 0 lets the player pick
	/// a box, 1 to 3 spin a clock on the picked slot for about six seconds, and 4 shows
	/// m_pCurLevelUpItem with a close button. Every rect below is relative to
	/// m_RectLevelUpItemPopupArea because drawing happens inside that group.
	/// </summary>
	private void OnViewLevelUpItemPopup()
	{
		// Clears the global GUI flag but forces GUI.enabled on for the draws below, so this
		// popup's buttons still respond.
		GlobalData.g_flagGUIEnabled = false;
		GUI.enabled = true;
		GUI.BeginGroup(m_RectLevelUpItemPopupArea);
		GUI.DrawTexture(m_RectLevelUpItemPopup, m_TexPopup);
		GUI.DrawTexture(m_RectLevelUpItemPopupTitle, m_TexLevelUpItemPopupTitle);
		// State 0 is the only one that takes box input; the third box exists only when the
		// character's level is neither 9 nor 15, matching the two-box layout chosen in
		// OnViewNotify.
		if(m_nLevelUpItemPopupType == 0) //초기메시지
		{
			GUI.Label(m_RectLevelUpItemText, StringData.GetStringData(StringData.UIBrotherDisplay_31), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			GUIStyle _buttonStyle = new GUIStyle();
			_buttonStyle.normal.background = m_TexQuestionMarkItem;
			// A click only records the choice in m_nSelect. When the sack's count equals its total
			// size, the choice is refused, a message is shown and m_nPopupStatus5 is set to 2
			// instead; the same check repeats for each box.
			if(GUI.Button(m_RectLevelUpItem1, "", _buttonStyle))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				if(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetCount() == SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_bTotalSize)
				{
					//인벤토리가 전부 차있는 경우
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherDisplay_32));
					m_nPopupStatus5 = 2;
				}
				else
				{
					m_nSelect = 1;
				}
			}
			if(GUI.Button(m_RectLevelUpItem2, "", _buttonStyle))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				if(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetCount() == SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_bTotalSize)
				{
					//인벤토리가 전부 차있는 경우
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherDisplay_32));
					m_nPopupStatus5 = 2;
				}
				else
				{
					m_nSelect = 2;
				}
			}
			if (SingleTon.MyChar.m_ObjectInfo.m_wLevel != 9 && SingleTon.MyChar.m_ObjectInfo.m_wLevel != 15)
			{
				if(GUI.Button(m_RectLevelUpItem3, "", _buttonStyle))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					if(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetCount() == SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_bTotalSize)
					{
						//인벤토리가 전부 차있는 경우
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherDisplay_32));
						m_nPopupStatus5 = 2;
					}
					else
					{
						m_nSelect = 3;
					}
				}
			}
			// Draws the cursor over the chosen box; an m_nSelect of 0 draws none, so a fresh popup
			// shows no highlight.
			switch(m_nSelect)
			{
			case 1:
				GUI.DrawTexture(m_RectLevelUpItem1, m_TexItemCursor);
				break;
			case 2:
				GUI.DrawTexture(m_RectLevelUpItem2, m_TexItemCursor);
				break;
			case 3:
				GUI.DrawTexture(m_RectLevelUpItem3, m_TexItemCursor);
				break;
			}
			// Confirm acts only once a box is picked. It moves the state to the slot number, sends
			// the request with that slot as a byte, and clears m_nSelect so the next popup starts
			// unselected. Example: picking box 2 sends (1, 2) and enters the spinning state for
			// slot 2.
			if(GUI.Button(m_RectLevelUpItemPopupBtn2, StringData.GetStringData(StringData.UIBrotherDisplay_33), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				if(m_nSelect != 0)
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1008);
					m_nLevelUpItemPopupType = m_nSelect;
					SingleTon.MyChar.SendCS_IF_LEVELUPGIFT_REQ(1 , (byte)m_nLevelUpItemPopupType);
					m_nSelect = 0;
				}
			}
		}
		else if(m_nLevelUpItemPopupType == 1) //선택중
		{
			GUI.Label(m_RectLevelUpItemText, StringData.GetStringData(StringData.UIBrotherDisplay_31), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			GUI.DrawTexture(m_RectLevelUpItem2, m_TexQuestionMarkItem);
			if (SingleTon.MyChar.m_ObjectInfo.m_wLevel != 9 && SingleTon.MyChar.m_ObjectInfo.m_wLevel != 15)
			{
				GUI.DrawTexture(m_RectLevelUpItem3, m_TexQuestionMarkItem);
			}
			
			// m_fBar sums frame time, so after just over 6 seconds the state moves to 4 whether or
			// not an item has arrived, and m_fBar is zeroed for the next popup.
			if(m_fBar > 6)
			{
				m_fBar = 0;
				m_nLevelUpItemPopupType = 4;
			}
			else
			{
				m_fBar += Time.deltaTime;
				//ani
				m_fDelay += Time.deltaTime;
				// Every 0.2 seconds of accumulated time the clock frame advances and wraps from 7
				// back to 0, so m_TexClockAni needs at least eight textures; the mini-notice
				// banner also reads and writes m_nAniNum.
				if(m_fDelay > 0.2f)
				{
					m_fDelay = 0;
					m_nAniNum++;
					if(m_nAniNum > 7)
					{
						m_nAniNum = 0;
					}
				}
				GUI.DrawTexture(m_RectLevelUpItem1, m_TexClockAni[m_nAniNum]);
			}
		}
		else if(m_nLevelUpItemPopupType == 2) //선택중
		{
			// Same timing as state 1, with the clock on the middle slot and the other slots shown
			// as question marks.
			GUI.Label(m_RectLevelUpItemText, StringData.GetStringData(StringData.UIBrotherDisplay_31), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			GUI.DrawTexture(m_RectLevelUpItem1, m_TexQuestionMarkItem);
			if (SingleTon.MyChar.m_ObjectInfo.m_wLevel != 9 && SingleTon.MyChar.m_ObjectInfo.m_wLevel != 15)
			{
				GUI.DrawTexture(m_RectLevelUpItem3, m_TexQuestionMarkItem);
			}
			
			if(m_fBar > 6)
			{
				m_fBar = 0;
				m_nLevelUpItemPopupType = 4;
			}
			else
			{
				m_fBar += Time.deltaTime;
				//ani
				m_fDelay += Time.deltaTime;
				if(m_fDelay > 0.2f)
				{
					m_fDelay = 0;
					m_nAniNum++;
					if(m_nAniNum > 7)
					{
						m_nAniNum = 0;
					}
				}
				
				GUI.DrawTexture(m_RectLevelUpItem2, m_TexClockAni[m_nAniNum]);
			}
		}
		else if(m_nLevelUpItemPopupType == 3) //선택중
		{
			// Slot 3 is only offered at levels other than 9 and 15, so this state needs no level
			// check and shows both remaining slots.
			GUI.Label(m_RectLevelUpItemText, StringData.GetStringData(StringData.UIBrotherDisplay_31), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			GUI.DrawTexture(m_RectLevelUpItem1, m_TexQuestionMarkItem);
			GUI.DrawTexture(m_RectLevelUpItem2, m_TexQuestionMarkItem);
			
			if(m_fBar > 6)
			{
				m_fBar = 0;
				m_nLevelUpItemPopupType = 4;
			}
			else
			{
				m_fBar += Time.deltaTime;
				//ani
				m_fDelay += Time.deltaTime;
				if(m_fDelay > 0.2f)
				{
					m_fDelay = 0;
					m_nAniNum++;
					if(m_nAniNum > 7)
					{
						m_nAniNum = 0;
					}
				}
				GUI.DrawTexture(m_RectLevelUpItem3, m_TexClockAni[m_nAniNum]);
			}
		}
		else if(m_nLevelUpItemPopupType == 4)
		{			
			// While m_pCurLevelUpItem is null, state 4 draws only the close button. The icon
			// texture is loaded the first time it is needed, when the template does not have one
			// yet.
			if(m_pCurLevelUpItem != null)
			{
				if(m_pCurLevelUpItem.m_pItemTemplate.m_sptIconTexture == null)
					m_pCurLevelUpItem.m_pItemTemplate.OnIconLoad(m_pCurLevelUpItem.m_pItemTemplate.m_szIconName);
				FCGUIExtendStatic.DrawTexture(m_RectLevelUpItemPopupItemIcon, m_pCurLevelUpItem.m_pItemTemplate.m_sptIconTexture);
				
				//아이템 한글이름
				if(m_pCurLevelUpItem.m_bData[0] == 1) //블루
				{
					// The first data byte selects the name style; any value other than 1, 2 or 3
					// falls back to the plain Text20 style.
					GUI.Label(m_RectLevelUpItemPopupItemInfo1, m_pCurLevelUpItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
				}
				else if(m_pCurLevelUpItem.m_bData[0] == 2) //보라
				{
					GUI.Label(m_RectLevelUpItemPopupItemInfo1, m_pCurLevelUpItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text4));
				}
				else if(m_pCurLevelUpItem.m_bData[0] == 3) //핑크
				{
					GUI.Label(m_RectLevelUpItemPopupItemInfo1, m_pCurLevelUpItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
				}
				else
				{
					GUI.Label(m_RectLevelUpItemPopupItemInfo1, m_pCurLevelUpItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text20));
				}
				
				//Lv.?
				GUI.Label(m_RectLevelUpItemPopupItemInfo2, "Lv."+m_pCurLevelUpItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
				
				//옵션
				GUI.Label(m_RectLevelUpItemPopupItemInfo3, m_pCurLevelUpItem.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
				GUI.Label(m_RectLevelUpItemPopupItemInfo4, m_pCurLevelUpItem.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text32));
			}
			// Closing sets m_nPopupStatus5 to 2, the same value the full-sack branch uses, and
			// leaves the teardown to whatever reads that status.
			if(GUI.Button(m_RectLevelUpItemPopupBtn4, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				m_nPopupStatus5 = 2;
			}
		}
		GUI.EndGroup();
	}
	
	
	/// <summary>
	/// Draws up to four independent notification icons, each shown only while its character flag is
	/// set, so several can appear in one frame. Each icon blinks by swapping its style background
	/// between a normal and an effect texture, using its own timer.
	/// </summary>
	private void OnViewNotify()
	{
		//레벨업 보상 (공장장 or 다른 형제들)
		if(SingleTon.MyChar.m_flagElderLevelUpCheck || SingleTon.MyChar.m_flagBrotherLevelUpCheck)
		{
			//아이콘 이펙트
			if(m_fNotifyIconEffectTime1 < 0.5f)
			{
				m_fNotifyIconEffectTime1 += Time.deltaTime;
			}
			else
			{
				// Example: at 60 fps the timer passes 0.5 after about 30 frames, the background
				// swaps and the timer restarts from 0, giving about one swap every half second.
				m_fNotifyIconEffectTime1 = 0;
				if(m_GUIStyle1.normal.background == m_TexNotifyLevelup)
				{
					m_GUIStyle1.normal.background = m_TexNotifyLevelupEffect;
				}
				else
				{
					m_GUIStyle1.normal.background = m_TexNotifyLevelup;
				}
			}
			//아이콘
			if(GUI.Button(m_CRectNotify1.rect, "", m_GUIStyle1))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// When both level-up flags are set, the elder branch wins; the brother branch is
				// reached only after the elder flag clears.
				if(SingleTon.MyChar.m_flagElderLevelUpCheck)
				{
					//공장장 Action
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_34);
					m_nPopupStatus2 = 2;
					m_flagLevelUpItemPopup = true;
					// Sets the popup layout before it opens. Normally there are three boxes and
					// three buttons at scaled x 272, 368 and 469; at levels 9 and 15 there are
					// only two, spread to 292 and 449. OnViewLevelUpItemPopup uses the same level
					// test to decide whether box 3 exists.
					if (SingleTon.MyChar.m_ObjectInfo.m_wLevel != 9 && SingleTon.MyChar.m_ObjectInfo.m_wLevel != 15)
					{
						m_RectLevelUpItemPopupBtn1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
						m_RectLevelUpItemPopupBtn2 = new Rect(GlobalData.CalScreenWidth(367), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
						m_RectLevelUpItemPopupBtn3 = new Rect(GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
						m_RectLevelUpItem1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
						m_RectLevelUpItem2 = new Rect(GlobalData.CalScreenWidth(368), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
						m_RectLevelUpItem3 = new Rect(GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
					}
					else
					{
						m_RectLevelUpItemPopupBtn1 = new Rect(GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
						m_RectLevelUpItemPopupBtn2 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
						m_RectLevelUpItem1 = new Rect(GlobalData.CalScreenWidth(292), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
						m_RectLevelUpItem2 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
					}

				}
				else if(SingleTon.MyChar.m_flagBrotherLevelUpCheck)
				{
					//형제들 Action
					m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_35);
					// The brother, attacked and HP icons all reuse the action popup and are told
					// apart by m_nActionType: 2 here, 3 for attacked and 1 for healing.
					m_nPopupStatus2 = 2;
					m_nActionType = 2;
					m_flagAction2Popup = true;
				}
			}
		}
		
		//적정   
		if(SingleTon.MyChar.m_flagBrotherAttacked)
		{
			//아이콘 이펙트
			if(m_fNotifyIconEffectTime2 < 0.5f)
			{
				m_fNotifyIconEffectTime2 += Time.deltaTime;
			}
			else
			{
				m_fNotifyIconEffectTime2 = 0;
				if(m_GUIStyle2.normal.background == m_TexNotifyBrotherAttacked)
				{
					m_GUIStyle2.normal.background = m_TexNotifyBrotherAttackedEffect;
				}
				else
				{
					m_GUIStyle2.normal.background = m_TexNotifyBrotherAttacked;
				}
			}
			//아이콘
			if(GUI.Button(m_CRectNotify2.rect, "", m_GUIStyle2))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_36);
				m_nPopupStatus2 = 2;
				m_nActionType = 3;
				m_flagAction2Popup = true;
			}
		}
		if(SingleTon.MyChar.m_flagHpCheck)
		{
			//아이콘 이펙트
			if(m_fNotifyIconEffectTime3 < 0.5f)
			{
				m_fNotifyIconEffectTime3 += Time.deltaTime;
			}
			else
			{
				m_fNotifyIconEffectTime3 = 0;
				if(m_GUIStyle3.normal.background == m_TexNotifyHpCheck)
				{
					m_GUIStyle3.normal.background = m_TexNotifyHpCheckEffect;
				}
				else
				{
					m_GUIStyle3.normal.background = m_TexNotifyHpCheck;
				}
			}
			//아이콘
			if(GUI.Button(m_CRectNotify3.rect, "", m_GUIStyle3))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// The heal amount is the missing HP. For example, 120 max and 75 current gives 45,
				// which is passed through CalGoldComma before it goes into the message.
				int _nHeal = SingleTon.MyChar.m_ObjectInfo.m_wHpMax - SingleTon.MyChar.m_ObjectInfo.m_wHp;
				m_szAction2Text = StringData.GetStringData(StringData.UIBrotherDisplay_37, GlobalData.CalGoldComma((uint)_nHeal).ToString());
				m_nPopupStatus2 = 2;
				m_nActionType = 1;
				m_flagAction2Popup = true;
			}
		}
		
		if(SingleTon.MyChar.m_flagWantedCheck)
		{
			//아이콘 이펙트
			if(m_fNotifyIconEffectTime4 < 0.5f)
			{
				m_fNotifyIconEffectTime4 += Time.deltaTime;
			}
			else
			{
				m_fNotifyIconEffectTime4 = 0;
				if(m_GUIStyle4.normal.background == m_TexNotifyWantedCheck)
				{
					m_GUIStyle4.normal.background = m_TexNotifyWantedCheckEffect;
				}
				else
				{
					m_GUIStyle4.normal.background = m_TexNotifyWantedCheck;
				}
			}
			//아이콘
			if(GUI.Button(m_CRectNotify4.rect, "", m_GUIStyle4))
			{
				// Clearing m_flagWantedCheck hides this icon from the next frame on, so unlike the
				// other icons it fires once until the flag is set again.
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				//는길항목 풀어준다. 그래야 다시 버튼이 재생됨.
				SingleTon.MyChar.m_flagWantedCheck = false;
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherDisplay_38));
			}
		}
	}
	
	/// <summary>
	/// Draws the banner at its current slide position. ShowMiniNotice and HideMiniNotice move
	/// m_RectMiniNoticeArea.y, and the inner rects are relative to it.
	/// </summary>
	private void OnViewMiniNotice()
	{
		GUI.BeginGroup(m_RectMiniNoticeArea);

		GUI.DrawTexture(m_RectMiniNoticeBg, m_TexMiniNoticeBg);
		
		//이미지 에니
		m_fDelay2 += Time.deltaTime;
		// Frames cycle through 0, 1 and 2. The Length check skips drawing when the array is
		// shorter than the current index, for example when the clock animation left m_nAniNum at
		// 5.
		if(m_fDelay2 < 0.7f)
		{
			m_fDelay2 += Time.deltaTime;
		}
		else
		{
			m_fDelay2 = 0;
			m_nAniNum++;
			if(m_nAniNum > 2)
			{
				m_nAniNum = 0;
			}
		}
		if(m_TexMiniNoticeImg != null)
		{
			if(m_TexMiniNoticeImg.Length > m_nAniNum)
			{
				GUI.DrawTexture(m_RectMiniNoticeImg, m_TexMiniNoticeImg[m_nAniNum]);
			}
		}
		//텍스트
		GUI.Label(m_RectMiniNoticeText, m_szMiniNotice, GlobalData.GetGUIStyle(eGUIStyle.Text48));
		
		GUI.EndGroup();
	}
	
	private void ShowMiniNotice() //정기청소출발!!  다음스테이지!!  청소레벨업!!  
	{
		// Slides up by CalScreenHeight(10) × 40 per second. From the hidden y of 547 to 411 is 136
		// units, about 0.34 s. The second test clamps any overshoot and marks the banner as fully
		// shown, which starts the hold timer in OnMiniNotice.
		if(m_RectMiniNoticeArea.y > GlobalData.CalScreenHeight(411))
		{
			m_RectMiniNoticeArea.y -= GlobalData.CalScreenHeight(10) * Time.deltaTime * 40;
		}
		if(m_RectMiniNoticeArea.y <= GlobalData.CalScreenHeight(411))
		{
			m_RectMiniNoticeArea.y = GlobalData.CalScreenHeight(411);
			m_eShowMiniNotice = UIBrotherDisplay.eMiniNoticeStatus.STOP;
			m_flagMiniNoticeShow = true;
		}
	}
	
	private void HideMiniNotice()
	{
		// Mirrors ShowMiniNotice but slides down to 547. Once the banner is hidden, the next
		// queued text, if any, is taken from the head and the state returns to SHOW, so queued
		// notices play back one after another.
		if(m_RectMiniNoticeArea.y < GlobalData.CalScreenHeight(547))
		{
			m_RectMiniNoticeArea.y += GlobalData.CalScreenHeight(10) * Time.deltaTime * 40;
		}
		if(m_RectMiniNoticeArea.y >= GlobalData.CalScreenHeight(547))
		{
			m_RectMiniNoticeArea.y = GlobalData.CalScreenHeight(547);
			m_eShowMiniNotice = UIBrotherDisplay.eMiniNoticeStatus.STOP;
			m_flagMiniNoticeShow = false;
			if(m_MiniNoticeList.Count != 0)
			{
				m_eShowMiniNotice = UIBrotherDisplay.eMiniNoticeStatus.SHOW;
				m_szMiniNotice = (string)m_MiniNoticeList[0];
				m_MiniNoticeList.RemoveAt(0);
				m_flagMiniNotice = false;
			}
		}
	}
	
	/// <summary>
	/// Per-frame driver. While the banner slides in, m_fMiniNoticeTime is held at 0, so the
	/// three-second hold counts from the moment it reaches the top. After the hold, a banner at
	/// rest is switched to HIDE.
	/// </summary>
	private void OnMiniNotice()
	{
		if(m_eShowMiniNotice == UIBrotherDisplay.eMiniNoticeStatus.SHOW)
		{
			m_flagMiniNotice = true;
			ShowMiniNotice();
			m_fMiniNoticeTime = 0;
		}
		else if(m_eShowMiniNotice == UIBrotherDisplay.eMiniNoticeStatus.HIDE)
		{
			HideMiniNotice();
		}
		if(m_flagMiniNoticeShow)
		{
			if(m_fMiniNoticeTime < 3)
			{
				m_fMiniNoticeTime += Time.deltaTime;
			}
			else
			{
				if(m_eShowMiniNotice == UIBrotherDisplay.eMiniNoticeStatus.STOP)
				{
					m_eShowMiniNotice = UIBrotherDisplay.eMiniNoticeStatus.HIDE;
				}
			}
		}
	}
	
	public void OnShowMoveMiniNotice(string szMiniNotice, bool bImmediately = false)
	{
		// Outside the normal UI mode the notice is dropped, not queued.
		if(SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode != Constant.eUI_Mode.eUI_Normal)
		{
			return;
		}
		// Immediate mode empties the queue and snaps the banner to its hidden position in STOP, so
		// the new text below starts a fresh slide-in.
		if(bImmediately)
		{
			m_MiniNoticeList.Clear();
			m_fMiniNoticeTime = 10;
			m_eShowMiniNotice = UIBrotherDisplay.eMiniNoticeStatus.STOP;
			m_RectMiniNoticeArea.y = GlobalData.CalScreenHeight(547);
			m_eShowMiniNotice = UIBrotherDisplay.eMiniNoticeStatus.STOP;
			m_flagMiniNoticeShow = false;
			if(m_MiniNoticeList.Count != 0)
			{
				m_eShowMiniNotice = UIBrotherDisplay.eMiniNoticeStatus.SHOW;
				m_szMiniNotice = (string)m_MiniNoticeList[0];
				m_MiniNoticeList.RemoveAt(0);
				m_flagMiniNotice = false;
			}
		}
		AddMiniNotice(szMiniNotice);
		// While the banner is sliding in, fully shown or sliding out, the text waits in the queue
		// for HideMiniNotice. Only an idle banner in STOP starts at once, showing this text and
		// removing the queue head.
		if(m_flagMiniNoticeShow)
			return;
		if(m_eShowMiniNotice == UIBrotherDisplay.eMiniNoticeStatus.STOP)
		{
			m_eShowMiniNotice = UIBrotherDisplay.eMiniNoticeStatus.SHOW;
			m_szMiniNotice = szMiniNotice;
			m_MiniNoticeList.RemoveAt(0);
		}
	}
	
	/// <summary>
	/// Starts the slide-out only from rest, so a banner still moving is left alone. If the banner
	/// is already hidden and idle, HideMiniNotice just clamps it and pulls the next queued text.
	/// </summary>
	public void OnHideMoveMiniNotice()
	{
		if(m_eShowMiniNotice == UIBrotherDisplay.eMiniNoticeStatus.STOP)
		{
			m_eShowMiniNotice = UIBrotherDisplay.eMiniNoticeStatus.HIDE;
		}
	}
	
	public void AddMiniNotice(string szMiniNotice)
	{
		m_MiniNoticeList.Add(szMiniNotice);
	}

    /// <summary>
    /// Marks the option popup open and attaches OptionUI to the common UI root only once, reusing
    /// the existing component on later calls.
    /// </summary>
    public void OnViewOptionPopup() {
        m_nOptionPopupStatus = 2;

        //OptionUI 생성
        OptionUI _OptionUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<OptionUI>();
        if( _OptionUI == null ){
            _OptionUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<OptionUI>();
        }
    }

    /// <summary>
    /// nGUIMgr picks the manager: 2 is m_pMenuListRSGuiMgr and 3 is m_pButtonDownRsGuiMgr; 0, 1 and
    /// any other value change nothing. A flag of true unpauses the button and false pauses it. A
    /// missing object or component is skipped without error.
    /// </summary>
    public void SetButtonEnabled(int nGUIMgr, short wId, bool flag) {
        RSGuiManager pRSGuiMgr = null;

        switch(nGUIMgr) {
            case 0:
                break;
            case 1:
                break;
            case 2:
                pRSGuiMgr = m_pMenuListRSGuiMgr;
                break;
            case 3:
                pRSGuiMgr = m_pButtonDownRsGuiMgr;
                break;
        }

        if (pRSGuiMgr != null) {
            GameObject RSGuiObj = pRSGuiMgr.GetRSGuiObject(wId);
            if (RSGuiObj != null) {
                RSGuiButton btn = RSGuiObj.GetComponent<RSGuiButton>();

                if (btn != null) {
                    btn.SetPause(!flag);
                    Debug.Log(StringData.GetStringData(StringData.UIBrotherDisplay_53, flag.ToString(), wId.ToString()));
                }
            }
        }
    }

    /// <summary>
    /// Uses the same lookup as SetButtonEnabled, but sets the button's effect to match flag instead
    /// of pausing it, and logs the same string.
    /// </summary>
    public void SetButtonEffect(int nGUIMgr, short wId, bool flag) {
        RSGuiManager pRSGuiMgr = null;

        switch(nGUIMgr) {
            case 0:
                break;
            case 1:
                break;
            case 2:
                pRSGuiMgr = m_pMenuListRSGuiMgr;
                break;
            case 3:
                pRSGuiMgr = m_pButtonDownRsGuiMgr;
                break;
        }

        if (pRSGuiMgr != null) {
            GameObject RSGuiObj = pRSGuiMgr.GetRSGuiObject(wId);
            if (RSGuiObj != null) {
                RSGuiButton btn = RSGuiObj.GetComponent<RSGuiButton>();

                if (btn != null) {
                    btn.SetEffect(flag);
                    Debug.Log(StringData.GetStringData(StringData.UIBrotherDisplay_53, flag.ToString(), wId.ToString()));
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the new-content markers only when the top menu is shown or the caller forces it. A
    /// new mission shows menu element 1 only if the remembered UI mode is normal; no new mission
    /// hides it.
    /// </summary>
    public void OnCheckNew(bool bForceVisible = false) {

        if( FlagShowTopMenu || bForceVisible ) {

            if(SingleTon.Brother.m_MissionMgr.m_flagNew) {
                if(SingleTon.MyChar.UIModeMemoriedScene == Constant.eUI_Mode.eUI_Normal) {
                    m_pMenuListRSGuiMgr.OnShow(1);
                }
            }
            else {
                m_pMenuListRSGuiMgr.OnHide(1);
            }

            // Every element is cast to Item, so the sack list must hold only Item objects.
            System.Collections.ArrayList _alSackInventory = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();
            // m_flagNewItem ends true when any item in the sack is new, false when none is; an
            // empty sack leaves it unchanged.
            for(int i = 0; i < _alSackInventory.Count; i++) {
                Item item = (Item)_alSackInventory[i];
                if(item.m_flagNew) {
                    m_flagNewItem = true;
                    break;
                }
                else {
                    m_flagNewItem = false;
                }
            }
        }

    }

    // 3 하부 메뉴 "<그대로" 3개 비활성화
    public void OnRSGuiButtonPause(bool bForce = false) {

        // Acts only while the top menu is touchable, so a repeat call does nothing unless forced.
        // It pauses result button 33, menu button 39 and button 5 of m_pButtonDownRsGuiMgr, then
        // clears both TopMenuTouchable flags that OnRSGuiButtonResume tests.
        if( FCPopUpUI.TopMenuTouchable || bForce ) {

            GameObject aObject = null;
            RSGuiButton aButton = null;

            aObject = m_pResultRSGuiMgr.GetRSGuiObject(33);
            if (aObject != null) {
                aButton = aObject.GetComponent<RSGuiButton>();
                aButton.SetPause(true);
            }
            aObject = m_pMenuListRSGuiMgr.GetRSGuiObject(39); // <그대로 버튼
            if (aObject != null) {
                aButton = aObject.GetComponent<RSGuiButton>();
                aButton.SetPause(true);
            }
            aObject = m_pButtonDownRsGuiMgr.GetRSGuiObject(5); // << 꺽쇠버튼
            if (aObject != null) {
                aButton = aObject.GetComponent<RSGuiButton>();
                aButton.SetPause(true);
            }

            // With these bounds the loop runs once, with i = 30.
            for (short i = 30; i < 31; i++) {
                aObject = m_pResultRSGuiMgr.GetRSGuiObject(i);
                if (aObject == null) continue;
                aButton = aObject.GetComponent<RSGuiButton>();
                aButton.SetPause(true);
            }

            FCPopUpUI.TopMenuTouchable = false;
            FCNGUIBase.TopMenuTouchable = false;
        }
    }

    // 3 하부 버튼 활성화
    public void OnRSGuiButtonResume(bool bForce = false) {
        // Mirrors the pause path and acts only while the menu is not touchable. It also resets
        // m_nTalkDepth to 0 before marking the top menu touchable again.
        if( !FCPopUpUI.TopMenuTouchable || bForce ) {

            GameObject aObject = null;
            RSGuiButton aButton = null;

            aObject = m_pResultRSGuiMgr.GetRSGuiObject(33);
            if (aObject != null) {
                aButton = aObject.GetComponent<RSGuiButton>();
                aButton.SetPause(false);
            }

            aObject = m_pMenuListRSGuiMgr.GetRSGuiObject(39); // <그대로 버튼
            if (aObject != null) {
                aButton = aObject.GetComponent<RSGuiButton>();
                aButton.SetPause(false);
            }
            aObject = m_pButtonDownRsGuiMgr.GetRSGuiObject(5); // << 꺽쇠버튼
            if (aObject != null) {
                aButton = aObject.GetComponent<RSGuiButton>();
                aButton.SetPause(false);
            }

            for (short i = 30; i < 31; i++) {
                aObject = m_pResultRSGuiMgr.GetRSGuiObject(i);
                if (aObject == null) continue;
                aButton = aObject.GetComponent<RSGuiButton>();
                aButton.SetPause(false);
            }

            m_nTalkDepth = 0;

            FCPopUpUI.TopMenuTouchable = true;
            FCNGUIBase.TopMenuTouchable = true;
        }
    }

    /// <summary>
    /// Turns off the effect on the same buttons the pause and resume paths touch. It has no
    /// touchable check, so it runs on every call whatever bForce is.
    /// </summary>
    public void OnRSGuiButtonNoEffect( bool bForce = false ) {

        GameObject aObject = null;
        RSGuiButton aButton = null;

        aObject = m_pResultRSGuiMgr.GetRSGuiObject(33);
        if (aObject != null) {
            aButton = aObject.GetComponent<RSGuiButton>();
            aButton.SetEffect(false);
        }

        aObject = m_pMenuListRSGuiMgr.GetRSGuiObject(39); // <그대로 버튼
        if (aObject != null) {
            aButton = aObject.GetComponent<RSGuiButton>();
            aButton.SetEffect(false);
        }
        aObject = m_pButtonDownRsGuiMgr.GetRSGuiObject(5); // << 꺽쇠버튼
        if (aObject != null) {
            aButton = aObject.GetComponent<RSGuiButton>();
            aButton.SetEffect(false);
        }

        for (short i = 30; i < 31; i++) {
            aObject = m_pResultRSGuiMgr.GetRSGuiObject(i);
            if (aObject == null) continue;
            aButton = aObject.GetComponent<RSGuiButton>();
            aButton.SetEffect(false);
        }
    }
	
	// 카메라 이동 후 리로딩 시
    public void OnRemvoeAllObject() {

        // Removes the result manager's objects first, then hides the brother object.
        m_pResultRSGuiMgr.RemoveAll();
        SingleTon.Brother.OnHideBrotherObject();
    }

    public void OnChangeTopMenuText()
    {
    }
	
	
}
