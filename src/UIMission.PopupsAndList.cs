/*
 * Draws and animates the mission screen's modal popups (mission start confirmation, bounty entry,
 * friend request picker, item info tooltip) and keeps the general and revenge mission lists. The
 * start, bounty and request popups each use a status counter: 0 slides the area down into view, 1
 * holds it open, and 2 slides it back up to -480 and then clears its flags. The OnView* methods
 * set status 2 on button presses, and OnAnimationPopup moves the areas each frame. While one of
 * these popups is open, GlobalData.g_flagGUIEnabled is false, and OnDragScroll reads that flag to
 * pick which scroll areas it drags. Mission rows are GuiMissionData entries spaced 54 units apart:
 * AddMission appends them, RemoveMission reflows them, and SetScrollView sizes the content rect
 * from the row count.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;

public partial class UIMission
{
	/// <summary>
	/// Draws the mission start confirmation inside m_RectPopupArea, whose y is moved by
	/// OnAnimationPopup. It builds the target name, AP text and reward text from
	/// m_pCurGuiMissionData, then handles the heal, OK and cancel buttons.
	/// </summary>
	private void OnViewProcPopup()
	{
		// Clearing the global flag stops OnDragScroll from dragging the main lists while the popup
		// is up. GUI.enabled is forced true so the popup's own buttons still respond.
		GlobalData.g_flagGUIEnabled = false;
		GUI.enabled = true;
		GuiMissionData guiMissionData = m_pCurGuiMissionData;
		string szTargetName = string.Empty;
		string szAPInfo = string.Empty;
		string szReward = string.Empty;;
		ItemTemplate itemTemplate = null;
		Mission pMissionData = null;
		if ( guiMissionData != null ) 
		{
			pMissionData = guiMissionData.m_pMission;
			uint exp = pMissionData.m_dwExp;
			uint money = pMissionData.m_dwMoney;
			// Revenge missions (ELDER or BROTHER target) take their name from the linked game
			// object. Every other target type looks up an NPC template by target ID.
			if ( guiMissionData.m_pMission.m_bTargetType == (byte)E_MISSION_TARGET_TYPE.ELDER || guiMissionData.m_pMission.m_bTargetType == (byte)E_MISSION_TARGET_TYPE.BROTHER )
			{
				if ( pMissionData.m_bTargetType == (byte)E_MISSION_TARGET_TYPE.ELDER )
				{
					// For elder targets the shown exp replaces m_dwExp with 7 × mission level, so
					// a level 12 mission shows Exp +84.
					exp = (uint)( 7 * pMissionData.m_wLevel);
				}
				string szTargetTypeName = string.Empty;
				if ( guiMissionData.m_pMission.m_bTargetType == (byte)E_MISSION_TARGET_TYPE.ELDER )
				{
					szTargetTypeName = guiMissionData.m_pMission.m_pElderObject.m_szName;
				}
				else
				{
					szTargetTypeName = guiMissionData.m_pMission.m_pBrotherObject.m_szName;
				}
				// Shows the elder's level when it is higher than the mission level, otherwise the
				// mission level. For example, elder 30 and mission 25 gives "[Lv.30]".
				if ( guiMissionData.m_pMission.m_pElderObject != null && guiMissionData.m_pMission.m_pElderObject.m_wLevel > guiMissionData.m_pMission.m_wLevel )
				{
					szTargetName = szTargetTypeName + "[Lv." + guiMissionData.m_pMission.m_pElderObject.m_wLevel + "]";
				}
				else
				{
					szTargetName = szTargetTypeName + "[Lv." + guiMissionData.m_pMission.m_wLevel + "]";
				}
				szAPInfo = "AP -5";
				szReward = "Exp +" + exp + "\nGold +" + GlobalData.CalGoldComma( money );
			}
			else
			{
				// The target ID is cast to ushort for the template lookup. When no template is
				// found, the generic UIMission_28 string is used as the name.
				NpcTemplate npcTemplate = GlobalData.g_NpcTemplateMgr.GetNpcTemplate( (ushort) guiMissionData.m_pMission.m_dwTargetID );
				string strTargetType = StringData.GetStringData( StringData.UIMission_28 );
				if ( npcTemplate != null )
				{
					strTargetType = npcTemplate.m_szName;
				}
				szTargetName = strTargetType + "[Lv." + guiMissionData.m_pMission.m_wLevel + "]";
				szAPInfo = "AP -5";
				szReward = "Exp +" + exp + "\nGold +" + money;
			}
		}
		GUI.BeginGroup( m_RectPopupArea );
		GUI.DrawTexture( m_RectPopup, m_TexPopup );
		GUI.Label( m_RectPopupDes1, szTargetName, GlobalData.GetGUIStyle( eGUIStyle.Text1 ) );
		GUI.Label( m_RectPopupDes2, StringData.GetStringData( StringData.UIMission_34 ), GlobalData.GetGUIStyle( eGUIStyle.Text20 ) );
		GUI.Label( m_RectPopupDes3, szAPInfo, GlobalData.GetGUIStyle( eGUIStyle.Text9 ) );
		GUI.Label( m_RectPopupDes4, StringData.GetStringData( StringData.UIMission_35 ), GlobalData.GetGUIStyle( eGUIStyle.Text20 ) );
		GUI.Label( m_RectPopupDes5, szReward, GlobalData.GetGUIStyle( eGUIStyle.Text32 ) );
		// The reward item icon and name are drawn only when the mission has a nonzero item ID and
		// a template exists for it.
		if ( pMissionData.m_wRefItemID > 0 )
		{
			itemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate( pMissionData.m_wRefItemID ); 
			if ( itemTemplate != null )
			{
				FCGUIExtendStatic.DrawTexture( m_RectPopupDes6, itemTemplate.m_sptIconTexture );
				GUI.Label( m_RectPopupDes7, itemTemplate.m_szName, GlobalData.GetGUIStyle( eGUIStyle.Text1 ) );
			}
		}
		GUI.Label( m_RectPopupTitle, guiMissionData.m_pMission.m_pMissionTemplate.m_szName, GlobalData.GetGUIStyle( eGUIStyle.Text15 ) );
		GUI.DrawTexture( m_RectPopupTextImg, m_TexPopupBattleText );

		// The heal button appears only while current HP is below max HP. Clicking it closes this
		// popup and attaches ElderHealingUI to the common UI root only if that component is not
		// already there, so repeated clicks never add a second one.
		if ( SingleTon.MyChar.m_ObjectInfo != null && SingleTon.MyChar.m_ObjectInfo.m_wHpMax > SingleTon.MyChar.m_ObjectInfo.m_wHp )
		{
			if ( GUI.Button( m_compPopHealing.rect(), string.Empty, m_compPopHealing.style() ) )
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
				m_nPopupStatus = 2;
				ElderHealingUI pUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ElderHealingUI>();
				if ( pUI == null)
				{
					pUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ElderHealingUI>();
				}
			}
		}
		// OK sets the current mission and clears hostile, wanted and guild challenge state before
		// the AP check. Those fields are therefore reset even when the start is refused.
		if ( GUI.Button( m_RectPopupOkBtn, StringData.GetStringData( StringData.LoginMain_17 ), GlobalData.GetGUIStyle( eGUIStyle.Btn1 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			GuiMissionData pGuiMissionInfobak = m_pCurGuiMissionData;
			
			SingleTon.MyChar.m_pCurrentMission = guiMissionData.m_pMission;
			SingleTon.MyChar.m_pHostile = null;
			SingleTon.MyChar.m_flagWanted = false;
			SingleTon.MyChar.m_pCurrentGuildChallenge = null;
			
			// Compares the template's AP cost with the character's AP. When AP is short, a message
			// is shown and the battle brother is cleared; the popup closes in both branches.
			if ( pGuiMissionInfobak.m_pMission.m_pMissionTemplate.m_wUseAp > SingleTon.MyChar.m_ObjectInfo.m_wAP )
			{
				m_nPopupStatus = 2;
				SingleTon.MyChar.OnPopupMessage( StringData.GetStringData( StringData.UIMission_31 ));
				SingleTon.MyChar.m_pBattleBrother = null;
			}
			else
			{
				// Only ELDER targets send the START_ELDER code; BROTHER and general missions both
				// send START_GENERAL.
				if ( pGuiMissionInfobak.m_pMission.m_bTargetType == (byte)E_MISSION_TARGET_TYPE.ELDER )
				{
					SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ( pGuiMissionInfobak.m_pMission.m_dwID, (byte)E_MISSION_TYPE_CODE.START_ELDER );
				}
				else
				{
					SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ( pGuiMissionInfobak.m_pMission.m_dwID, (byte)E_MISSION_TYPE_CODE.START_GENERAL );
				}
				// Both revenge kinds, ELDER included, set the battle brother to the mission's
				// brother object. General missions clear it.
				if ( pGuiMissionInfobak.m_pMission.m_bTargetType == (byte)E_MISSION_TARGET_TYPE.ELDER || pGuiMissionInfobak.m_pMission.m_bTargetType == (byte)E_MISSION_TARGET_TYPE.BROTHER )
				{
					SingleTon.MyChar.m_pBattleBrother = pGuiMissionInfobak.m_pMission.m_pBrotherObject;
				}
				else
				{
					SingleTon.MyChar.m_pBattleBrother = null;
				}
				m_nPopupStatus = 2;
			}
		}

		// Cancel clears the battle brother so no partner carries over, then starts the slide-out.
		if ( GUI.Button( m_RectPopupNoBtn, StringData.GetStringData( StringData.LoginMain_20 ), GlobalData.GetGUIStyle( eGUIStyle.Btn1 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			SingleTon.MyChar.m_pBattleBrother = null;
			m_nPopupStatus = 2;
		}
		
		GUI.EndGroup();
	}
	
	
	//************************위험인물 팝업************************
	private void OnViewWantedPopup()
	{
		// Bounty popup. When m_flagThisWanted is set, the target is the current mission's elder
		// object; otherwise the target is m_pCurWanted. The amount typed in the field is kept in
		// m_szWantedMoney across frames.
		GlobalData.g_flagGUIEnabled = false;
		GUI.enabled = true;
		GUI.BeginGroup( m_RectWantedPopupArea );
		GUI.DrawTexture( m_RectWantedPopup, m_TexPopup );
		GameObjectInfo pObjectInfo = null;
		if ( m_flagThisWanted && m_pCurGuiMissionData != null )
		{
			pObjectInfo = m_pCurGuiMissionData.m_pMission.m_pElderObject;
		}
		if ( m_flagThisWanted )
		{
			GUI.Label( m_RectWantedName, StringData.GetStringData( StringData.UICommunity_63, (pObjectInfo.m_szName.ToString())), GlobalData.GetGUIStyle( eGUIStyle.Text1 ) ); 
		}
		else
		{
			GUI.Label( m_RectWantedName, StringData.GetStringData( StringData.UICommunity_63, (m_pCurWanted.m_szName.ToString())), GlobalData.GetGUIStyle( eGUIStyle.Text1 ) ); 
		}
		GUI.Label( m_RectWnatedMoneyText, StringData.GetStringData( StringData.UICommunity_64 ), GlobalData.GetGUIStyle( eGUIStyle.Text1 ) ); 
		
		// On PC the text field uses the default style; on other platforms it uses TextField2.
		if ( GlobalData.g_SystemInfo.IsPcFlatform() )
		{
			m_szWantedMoney = GUI.TextField( m_RectWantedMoney, m_szWantedMoney );
		}
		else
		{
			m_szWantedMoney = GUI.TextField( m_RectWantedMoney, m_szWantedMoney, GlobalData.GetGUIStyle( eGUIStyle.TextField2 ) );
		}
		
		if ( GUI.Button( m_RectWantedOKBtn, StringData.GetStringData( StringData.UICommunity_65 ), GlobalData.GetGUIStyle( eGUIStyle.Btn1 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			// The popup starts closing before the input is checked, so any error message shows
			// while it slides away.
			m_nPopupStatus3 = 2;
			
			if ( m_szWantedMoney.Length == 0 ) 
			{
				SingleTon.MyChar.OnPopupMessage( StringData.GetStringData( StringData.UICommunity_66 ) );	
			}
			else
			{
				try
				{
					// Convert.ToUInt32 throws FormatException for non-numeric text, and that case
					// shows its own message. A value above uint.MaxValue or a negative number
					// throws OverflowException instead, which shows the same message. An input
					// of 0 passes the parse but no request or message follows.
					uint moneyFormat = Convert.ToUInt32( m_szWantedMoney );
					if ( moneyFormat > 0 )
					{
						// The bounty may equal the character's money but not exceed it. For
						// example, 500 passes with 500 gold, and 501 shows UICommunity_67.
						if ( moneyFormat > SingleTon.MyChar.m_ObjectInfo.m_biMoney )
						{
							SingleTon.MyChar.OnPopupMessage( StringData.GetStringData( StringData.UICommunity_67 ) );
						}
						else
						{
							if ( m_flagThisWanted )
							{
								// After a successful bounty request, the wanted list is requested
								// with argument 1 and m_nWantedCount is reset to -1.
								SingleTon.MyChar.SendCS_IF_MAKEWANTED_REQ( pObjectInfo.m_dwID, moneyFormat );
								SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ( 1 );
								m_nWantedCount = -1;
							}
							else
							{
								// A bounty on the player's own object ID is refused with a message
								// and nothing is sent.
								if ( m_pCurWanted.m_dwObjectID == SingleTon.MyChar.m_dwObjectID )
								{
									SingleTon.MyChar.OnPopupMessage( StringData.GetStringData( StringData.CharacterObject_104 ) );
								}
								else
								{
									SingleTon.MyChar.SendCS_IF_MAKEWANTED_REQ( m_pCurWanted.m_dwObjectID, moneyFormat );
									SingleTon.MyChar.SendCS_IF_WANTEDLIST_REQ( 1 );
									m_nWantedCount = -1;
								}
							}
						}
					}
				}
				catch ( System.FormatException )
				{
					SingleTon.MyChar.OnPopupMessage( StringData.GetStringData( StringData.UICommunity_68 ) );	
				}
				catch ( System.OverflowException )
				{
					SingleTon.MyChar.OnPopupMessage( StringData.GetStringData( StringData.UICommunity_68 ) );	
				}
			}
		}
		
		// Cancel only starts the slide-out; the typed amount stays in m_szWantedMoney.
		if ( GUI.Button( m_RectWantedCancelBtn, StringData.GetStringData( StringData.LoginMain_20 ), GlobalData.GetGUIStyle( eGUIStyle.Btn1 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			m_nPopupStatus3 = 2;
		}
		
		GUI.EndGroup();
	}
	
	//직접 의뢰하기
	private void OnViewRequestPopup()
	{
		// Request popup: lists the friend manager's entries in a scroll view. The chosen friend is
		// marked with the cursor texture, and OK sends the current mission to that friend.
		GlobalData.g_flagGUIEnabled = false;
		GUI.enabled = true;
		GUI.BeginGroup( m_RectRequestPopupArea );
		
		GUI.DrawTexture( m_RectRequestPopup, m_TexRequestPopup );
		GUI.DrawTexture( m_RectRequestPopupInnerFrame, m_TexRequestInnerFrame );
		GUI.Label( m_RectRequestPopupTitle, StringData.GetStringData( StringData.UIMission_2 ), GlobalData.GetGUIStyle( eGUIStyle.Text20 ) ); 
		
		ArrayList pCharAll = SingleTon.MyChar.m_FriendMgr.GetList();
		m_PosRequestPopupScroll = GUI.BeginScrollView ( m_RectRequestPopupScroll , m_PosRequestPopupScroll , m_RectRequestPopupScrollView );
		// Clamps the end index to the friend count so indexing stays in range if the list shrank.
		// For example, an end of 10 with 7 friends draws rows 0 to 6.
		if ( m_nEndList2 > pCharAll.Count )
		{
			m_nEndList2 = pCharAll.Count;
		}
		for ( int i = m_nStartList2; i < m_nEndList2; i++ )
		{
			Friend pFriend = (Friend)pCharAll[i]; 
			// Each row button uses the rect stored on the Friend itself. The highlight is matched
			// by object ID rather than by reference.
			if ( GUI.Button( pFriend.m_RectRequestList, "", GlobalData.GetGUIStyle( eGUIStyle.Menu1 ) ) )
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
				m_pRequestFriend = pFriend;
			}
			if ( m_pRequestFriend != null && m_pRequestFriend.m_dwObjectID == pFriend.m_dwObjectID )
			{
				GUI.DrawTexture( pFriend.m_RectRequestList, m_TexCursor );
			}
			
			GUI.Label( pFriend.m_RectRequestLevel, "Lv." + pFriend.m_wLevel, GlobalData.GetGUIStyle( eGUIStyle.Text10 ) );
			GUI.Label( pFriend.m_RectRequestName, pFriend.m_szName, GlobalData.GetGUIStyle( eGUIStyle.Text10 ) );
		}
		GUI.EndScrollView ();
		
		// With no friend selected, OK plays the sound and the popup stays open. With a selection,
		// it sends the mission ID and friend object ID, then closes.
		if ( GUI.Button( m_RectRequestOKBtn, StringData.GetStringData( StringData.UIMission_38 ), GlobalData.GetGUIStyle( eGUIStyle.Btn1 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			if ( m_pRequestFriend != null )
			{
				SingleTon.MyChar.SendCS_BT_REQUESTMISSION_REQ( m_pCurGuiMissionData.m_pMission.m_dwID, m_pRequestFriend.m_dwObjectID );
				m_nPopupStatus4 = 2;
			}
		}
		
		if ( GUI.Button( m_RectRequestCancelBtn, StringData.GetStringData( StringData.LoginMain_20 ), GlobalData.GetGUIStyle( eGUIStyle.Btn1 ) ) )
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay( 1000 );
			m_nPopupStatus4 = 2;
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Loads the tooltip background and lays out its rects. The area starts at (670,210) with zero
	/// size, which is the collapsed state that OnAnimationItemInfoPopup grows from and returns to.
	/// Inner rects are relative to the group.
	/// </summary>
	private void SetItemInfoPopup()
	{
		m_TexItemInfoPopup = (Texture2D)AssetBundleModule.Load("UI/Frame_Bg_alpha", typeof(Texture2D));
		m_RectItemInfoArea 		= new Rect( GlobalData.CalScreenWidth( 670 ), GlobalData.CalScreenHeight( 210 ), GlobalData.CalScreenWidth( 0 ), GlobalData.CalScreenHeight( 0 ) );
		m_RectItemInfoBg		= new Rect( GlobalData.CalScreenWidth( 0 ),  GlobalData.CalScreenHeight( 0 ),  GlobalData.CalScreenWidth( 240 ), GlobalData.CalScreenHeight( 160 ) );
		m_RectItemInfoName		= new Rect( GlobalData.CalScreenWidth( 10 ),  GlobalData.CalScreenHeight( 10 ),  GlobalData.CalScreenWidth( 160 ),  GlobalData.CalScreenHeight( 50 ) );
		m_RectItemInfoLevel		= new Rect( GlobalData.CalScreenWidth( 10 ),  GlobalData.CalScreenHeight( 10 ),  GlobalData.CalScreenWidth( 160 ),  GlobalData.CalScreenHeight( 50 ) );
		m_RectItemInfoClass		= new Rect( GlobalData.CalScreenWidth( 50 ), GlobalData.CalScreenHeight( 10 ), GlobalData.CalScreenWidth( 160 ), GlobalData.CalScreenHeight( 50 ) );
		m_RectItemInfoStat1		= new Rect( GlobalData.CalScreenWidth( 10 ),  GlobalData.CalScreenHeight( 10 ),  GlobalData.CalScreenWidth( 160 ),  GlobalData.CalScreenHeight( 50 ) );
		m_RectItemInfoStat2		= new Rect( GlobalData.CalScreenWidth( 130 ),  GlobalData.CalScreenHeight( 10 ),  GlobalData.CalScreenWidth( 160 ),  GlobalData.CalScreenHeight( 50 ) );
	}
	
	/// <summary>
	/// Draws the reward item tooltip for the current mission and does nothing when no mission is
	/// selected. Weapons show RSGuiPopUp_0 and armor, amulet and gimmick show RSGuiPopUp_2, each
	/// followed by RSGuiPopUp_1. Quest items show only RSGuiPopUp_3, and other types show no stat
	/// lines.
	/// </summary>
	private void OnViewItemInfoPopup()
	{
		if ( m_pCurGuiMissionData == null )
		{
			return;
		}
		ItemTemplate itemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate( m_pCurGuiMissionData.m_pMission.m_wRefItemID );
		GUI.BeginGroup( m_RectItemInfoArea );
		GUI.DrawTexture( m_RectItemInfoBg, m_TexItemInfoPopup );
		GUI.Label( m_RectItemInfoName, itemTemplate.m_szName, GlobalData.GetGUIStyle( eGUIStyle.Text21 ) );
		GUI.Label( m_RectItemInfoClass, itemTemplate.m_szClassString, itemTemplate.m_ClassStyle ); 
		// The name and level rects share one origin, so the leading newline pushes the level text
		// one line below the name.
		GUI.Label( m_RectItemInfoLevel, "\nLv. " + itemTemplate.m_wLevel, GlobalData.GetGUIStyle( eGUIStyle.Text20 ) );
		switch ( itemTemplate.m_bType )
		{
		case (byte)E_ITEM_TYPE.ITEM_TYPE_EQUIP_WEAPON:
			GUI.Label( m_RectItemInfoStat1, StringData.GetStringData( StringData.RSGuiPopUp_0 ), GlobalData.GetGUIStyle( eGUIStyle.Text20 ) );
			GUI.Label( m_RectItemInfoStat2, StringData.GetStringData( StringData.RSGuiPopUp_1 ), GlobalData.GetGUIStyle( eGUIStyle.Text4 ) );
			break;
		case (byte)E_ITEM_TYPE.ITEM_TYPE_EQUIP_ARMOR:
		case (byte)E_ITEM_TYPE.ITEM_TYPE_EQUIP_AMULET:
		case (byte)E_ITEM_TYPE.ITEM_TYPE_EQUIP_GIMMICK:
			GUI.Label( m_RectItemInfoStat1, StringData.GetStringData( StringData.RSGuiPopUp_2 ), GlobalData.GetGUIStyle( eGUIStyle.Text20 ) );
			GUI.Label( m_RectItemInfoStat2, StringData.GetStringData( StringData.RSGuiPopUp_1 ), GlobalData.GetGUIStyle( eGUIStyle.Text4 ) );
			break;
		case (byte)E_ITEM_TYPE.ITEM_TYPE_QUEST_NORMAL:
		case (byte)E_ITEM_TYPE.ITEM_TYPE_QUEST_IMPORTANT:
			GUI.Label( m_RectItemInfoStat1, StringData.GetStringData( StringData.RSGuiPopUp_3 ), GlobalData.GetGUIStyle( eGUIStyle.Text20 ) );
			break;
		default:
			break;
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Growth steps scale by deltaTime×40, so each 1/40 s moves the area 26 left and 8 up and adds
	/// 24 to width and 16 to height. From (670,210,0,0) it takes ten such steps to reach width 240,
	/// then snaps exactly to (410,130,240,160), about a quarter second.
	/// </summary>
	private void OnAnimationItemInfoPopup()
	{
		if ( m_flagItemInfoPopupAni1 )
		{
			if ( m_RectItemInfoArea.width >= GlobalData.CalScreenWidth( 240 ) )
			{
				m_RectItemInfoArea.x = GlobalData.CalScreenWidth( 410 );
				m_RectItemInfoArea.y = GlobalData.CalScreenHeight( 130 );
				m_RectItemInfoArea.width  = GlobalData.CalScreenWidth( 240 );
				m_RectItemInfoArea.height = GlobalData.CalScreenHeight( 160 );
				m_flagItemInfoPopupAni1 = false;
			}
			else
			{
				m_RectItemInfoArea.x -= GlobalData.CalScreenWidth( 26 ) * Time.deltaTime*40;
				m_RectItemInfoArea.y -= GlobalData.CalScreenHeight( 8 ) * Time.deltaTime*40;
				m_RectItemInfoArea.width  += GlobalData.CalScreenWidth( 24 ) * Time.deltaTime*40;
				m_RectItemInfoArea.height += GlobalData.CalScreenHeight( 16 ) * Time.deltaTime*40;
			}
		} 
		// The shrink runs the same steps in reverse until width is no longer positive, then snaps
		// back to the collapsed rect and clears m_flagItemInfoPopup, which hides the tooltip.
		if ( m_flagItemInfoPopupAni2 )
		{
			if ( m_RectItemInfoArea.width > GlobalData.CalScreenWidth( 0 ) )
			{
				m_RectItemInfoArea.x += GlobalData.CalScreenWidth( 26 ) * Time.deltaTime*40;
				m_RectItemInfoArea.y += GlobalData.CalScreenHeight( 8 ) * Time.deltaTime*40;
				m_RectItemInfoArea.width  -= GlobalData.CalScreenWidth( 24 ) * Time.deltaTime*40;
				m_RectItemInfoArea.height -= GlobalData.CalScreenHeight( 16 ) * Time.deltaTime*40;
			}
			else
			{
				m_RectItemInfoArea.x = GlobalData.CalScreenWidth( 670 );
				m_RectItemInfoArea.y = GlobalData.CalScreenHeight( 210 );
				m_RectItemInfoArea.width  = GlobalData.CalScreenWidth( 0 );
				m_RectItemInfoArea.height = GlobalData.CalScreenHeight( 0 );
				m_flagItemInfoPopupAni2 = false;
				m_flagItemInfoPopup = false;
			}
		}
	}
	
	/// <summary>
	/// Opens the tooltip while the pointer is over m_RectInfoItem1 and closes it on leave. The
	/// ClickOnce1/ClickOnce2 pair makes each grow or shrink start once per enter or leave instead
	/// of every frame. Mouse y is flipped with Screen.height because Input uses a bottom-left
	/// origin while GUI rects are top-left.
	/// </summary>
	private void MoveItemInfoPopup()
	{
		if ( GlobalData.g_SystemInfo.IsPcFlatform() )
		{
			if ( m_RectInfoItem1.Contains( new Vector3( Input.mousePosition.x, Screen.height-Input.mousePosition.y, 0 ) ) )
			{
				m_flagItemInfoPopup = true;
				if (  m_flagItemInfoPopupClickOnce1 == false )
				{
					m_flagItemInfoPopupAni1		= true;
					m_flagItemInfoPopupClickOnce1 = true;
					m_flagItemInfoPopupClickOnce2 = false;
					m_flagItemInfoPopupAni2		= false;
				}
			}
			else
			{
				if ( m_flagItemInfoPopupClickOnce1 == true && m_flagItemInfoPopupClickOnce2 == false )
				{
					m_flagItemInfoPopupClickOnce2 = true;
				 	m_flagItemInfoPopupAni2 	 = true;
					m_flagItemInfoPopupAni1 	 = false;
					m_flagItemInfoPopupClickOnce1 = false;
				}
			}
		}
		else if ( Input.touchCount > 0 )
		{
			if ( m_RectInfoItem1.Contains( new Vector3( Input.GetTouch(0).position.x, Screen.height - Input.GetTouch(0).position.y, 0 ) ) )
			{
				m_flagItemInfoPopup = true;
				if (  m_flagItemInfoPopupClickOnce1 == false )
				{
					m_flagItemInfoPopupAni1		= true;
					m_flagItemInfoPopupClickOnce1 = true;
					m_flagItemInfoPopupClickOnce2 = false;
					m_flagItemInfoPopupAni2		= false;
				}
			}
		}
		else if ( Input.touchCount == 0 )
		{
			if ( m_flagItemInfoPopupClickOnce1 == true && m_flagItemInfoPopupClickOnce2 == false )
			{
				m_flagItemInfoPopupClickOnce2 = true;
			 	m_flagItemInfoPopupAni2 	 = true;
				m_flagItemInfoPopupAni1 	 = false;
				m_flagItemInfoPopupClickOnce1 = false;
			}
		}
	}
	
	/// <summary>
	/// Recounts from zero each call, counting general missions whose status is SUCCESS or FAIL;
	/// revenge missions are not counted.
	/// </summary>
	public void OnSetCompletedMissionCount()
	{
		m_nCompletedMissionCount = 0;
		for ( int i = 0; i < m_GeneralMissionData.Count; i++ )
		{
			if ( m_GeneralMissionData[i].m_pMission.m_bStatus == (byte)E_MISSION_STATUS.SUCCESS || m_GeneralMissionData[i].m_pMission.m_bStatus == (byte)E_MISSION_STATUS.FAIL )
			{
				m_nCompletedMissionCount ++;
			}
		}
	}
	
	public void AddMission( Mission pMission )
	{
		if ( pMission == null )
		{
			return;
		}
		// Both "new" tab flags are cleared on every add, then at most one is set. They reflect
		// only whether the mission just added is INIT.
		m_flagRevengeMissionTabNew = false;
		m_flagGeneralMissionTabNew = false;
		if ( pMission.m_bTargetType == (byte)E_MISSION_TARGET_TYPE.BROTHER || pMission.m_bTargetType == (byte)E_MISSION_TARGET_TYPE.ELDER )
		{
			// Each row is placed at the running Y, which then advances by one 54-unit row.
			m_RevengeMissionData.Add( new GuiMissionData( pMission, m_fRevengePosY ) );
			m_fRevengePosY += 54;
			if ( pMission.m_bStatus == (byte)E_MISSION_STATUS.INIT )
			{
				m_flagRevengeMissionTabNew = true;
			}
		}
		else
		{
			m_GeneralMissionData.Add( new GuiMissionData( pMission, m_fGeneralPosY ) );
			m_fGeneralPosY += 54;
			// During tutorial step 2, every general add reselects the first general mission.
			if ( SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.TutorialStep == (byte)E_TUTORIAL_STEP.STEP2 )
			{
				m_pCurGuiMissionData = GetGeneralMissionData( 0 );
			}
			if ( pMission.m_bStatus == (byte)E_MISSION_STATUS.INIT )
			{
				m_flagGeneralMissionTabNew = true;
			}
		}
	}
	
	/// <summary>
	/// Empties both lists, resets their running Y to 0 and drops the selection. The scroll content
	/// rect is left as it was until SetScrollView runs.
	/// </summary>
	public void RemoveAllMission()
	{
		m_GeneralMissionData.Clear();
		m_fGeneralPosY = 0;
		
		m_RevengeMissionData.Clear();
		m_fRevengePosY = 0;
		
		m_pCurGuiMissionData = null;
	}
	
	/// <summary>
	/// Searches the general list first and then the revenge list, removing only the first entry
	/// whose ID matches. An unknown ID changes nothing. Rows after the removed one are replaced by
	/// new GuiMissionData objects placed at index × 54.
	/// </summary>
	public void RemoveMission( uint dwMissionID )
	{
		for ( int i = 0; i < m_GeneralMissionData.Count; i++ )
		{
			GuiMissionData pGuiMission = (GuiMissionData)m_GeneralMissionData[i];
			if ( pGuiMission.m_pMission.m_dwID == dwMissionID )
			{
				m_GeneralMissionData.RemoveAt( i );
				// After a removal, the next row position is set to the old scroll-view height
				// minus one row, for example 5 rows × 54 = 270 - 54 = 216. The content rect is
				// then rebuilt. The rows below the removed one are rebuilt one row up first.
				for ( int j = i; j < m_GeneralMissionData.Count; j++ )
				{
					m_GeneralMissionData[j] = new GuiMissionData( m_GeneralMissionData[j].m_pMission, j * 54 );
					m_GeneralMissionData[j].SetMissionRewardDisplay();
				}
				m_fGeneralPosY = m_RectScrollView.height;
				m_fGeneralPosY -= 54;
				SetScrollView();
				return;
			}
		}
		for ( int i = 0; i < m_RevengeMissionData.Count; i++ )
		{
			GuiMissionData pGuiMission = (GuiMissionData)m_RevengeMissionData[i];
			if ( pGuiMission.m_pMission.m_dwID == dwMissionID )
			{
				m_RevengeMissionData.RemoveAt( i );
				for ( int j = i; j < m_RevengeMissionData.Count; j++ )
				{
					// Revenge rows are rebuilt at index × 54 in the same way as the general rows.
					m_RevengeMissionData[j] = new GuiMissionData( m_RevengeMissionData[j].m_pMission, j * 54 );
				}
				m_fRevengePosY = m_RectScrollView.height;
				m_fRevengePosY -= 54;
				// SetScrollView sizes for the list of the current UI mode, not necessarily the
				// list that just changed.
				SetScrollView();
				return;
			}
		}
	}
	
	private void RefreshMissionList()
	{
		SingleTon.Brother.OnViewMissionList();
	}
	
	/// <summary>
	/// Content height is row count × 54, scaled to the screen, and width is 262. For example, 5
	/// general missions give CalScreenHeight(270). Revenge TARGET mode and all other modes leave
	/// the rect unchanged.
	/// </summary>
	public void SetScrollView()
	{
		switch ( m_UIMode )
		{
		case UIMissionMode.GENERAL:
			float generalScrollHeight = m_GeneralMissionData.Count * 54;				
			m_RectScrollView = new Rect(0,0,GlobalData.CalScreenWidth( 262 ), GlobalData.CalScreenHeight( generalScrollHeight ));
			break;
		case UIMissionMode.REVENGE:
			switch (m_UIRevengeListMode)
			{
			case UIRevengeListMode.MISSION:
				float revengeScrollHeight = m_RevengeMissionData.Count * 54;				
				m_RectScrollView = new Rect(0,0,GlobalData.CalScreenWidth( 262 ), GlobalData.CalScreenHeight( revengeScrollHeight ));
				break;	
			case UIRevengeListMode.TARGET:
				break;
			}
			break;
		}
	}
	
	/// <summary>
	/// Refreshes the reward display of the first general mission with this ID. Revenge missions are
	/// not searched.
	/// </summary>
	public void SetMissionRewardDisplay( uint dwMissionID )
	{
		for ( int i = 0; i < m_GeneralMissionData.Count; i++ )
		{
			GuiMissionData pGuiMission = (GuiMissionData)m_GeneralMissionData[i];
			if ( pGuiMission.m_pMission.m_dwID == dwMissionID )
			{
				pGuiMission.SetMissionRewardDisplay();
				return;
			}
		}
	}
	
	public void SetAllMissionRewardDisplay( )
	{
		for ( int i = 0; i < m_GeneralMissionData.Count; i++ )
		{
			GuiMissionData pGuiMission = (GuiMissionData)m_GeneralMissionData[i];
			pGuiMission.SetMissionRewardDisplay();
		}
	}
	
	public void SetGameObject( GameObject pGameObject )
	{
	}
	
	//파괴될시에 자기가 생성한 몹을 파괴될수 있도록
	public void OnDestroyNpc()
	{
		// Destroys the mob object this UI spawned and nulls the field, so a second call does
		// nothing.
		if ( m_pMobObject != null )
		{
			MonoBehaviour.Destroy( m_pMobObject );
			m_pMobObject = null;
		}
	}
	
	public GuiMissionData GetGeneralMissionData( int nIndex )
	{
		// An index equal to or past the count returns null instead of throwing.
		if ( m_GeneralMissionData.Count <= nIndex )
		{
			return null;
		}
		return (GuiMissionData)m_GeneralMissionData[nIndex];
	}
	
	public GuiMissionData GetRevengeMissionData( int nIndex )
	{
		if ( m_RevengeMissionData.Count <= nIndex )
		{
			return null;
		}
		return (GuiMissionData)m_RevengeMissionData[nIndex];
	}
	
	/// <summary>
	/// Per-frame driver for the three popup groups; the start popup's area is shared by five popup
	/// flags. Status 0 slides down 40 units per 1/40 s until y reaches 0, which sets status 1; from
	/// -480 that is twelve steps, about 0.3 s. Status 2 slides up to -480, then clears the flags,
	/// re-enables the GUI and resumes the brother display. The pause call repeats every frame while
	/// a popup is open.
	/// </summary>
	private void OnAnimationPopup()
	{
		if ( m_flagProcPop || m_flagGiveupPop || m_flagPersuadePop || m_flagThreatPop || m_flagDirectResultPop )
		{
			GlobalData.g_flagGUIEnabled = false;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause( false );
			if ( m_nPopupStatus == 0 )
			{
				if ( m_RectPopupArea.y < GlobalData.CalScreenHeight( 0 ) )
				{
					m_RectPopupArea.y += GlobalData.CalScreenHeight( 40 ) * Time.deltaTime*40;	
				}
				if ( m_RectPopupArea.y >= GlobalData.CalScreenHeight( 0 ) )
				{
					m_RectPopupArea.y = GlobalData.CalScreenHeight( 0 );
					m_nPopupStatus = 1;	
				}
			}
			if ( m_nPopupStatus == 2 )
			{
				if ( m_RectPopupArea.y > GlobalData.CalScreenHeight( -480 ) )
				{
					m_RectPopupArea.y -= GlobalData.CalScreenHeight( 40 ) * Time.deltaTime*40;	
				}
				else
				{
					m_RectPopupArea.y = GlobalData.CalScreenHeight( -480 );
					m_flagProcess = false;
					m_flagProcPop = false;
					m_flagGiveupPop = false;
					m_flagProcPop = false;	
					m_flagThreatPop = false;
					m_flagPersuadePop = false;
					m_flagDirectResultPop = false;
					m_nPopupType = 0;
					m_nPopupStatus = 0;
					GlobalData.g_flagGUIEnabled = true;
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume( false );
				}
			}
		}
		
		// Same slide-in and slide-out pattern for the bounty popup, driven by m_nPopupStatus3.
		if ( m_flagWantedPopup )
		{
			GlobalData.g_flagGUIEnabled = false;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause( false );
			if ( m_nPopupStatus3 == 0 )
			{
				if ( m_RectWantedPopupArea.y < GlobalData.CalScreenHeight( 0 ) )
				{
					m_RectWantedPopupArea.y += GlobalData.CalScreenHeight( 40 ) * Time.deltaTime*40;	
				}
				if ( m_RectWantedPopupArea.y >= GlobalData.CalScreenHeight( 0 ) )
				{
					m_RectWantedPopupArea.y = GlobalData.CalScreenHeight( 0 );
					m_nPopupStatus3 = 1;	
				}
			}
			if ( m_nPopupStatus3 == 2 )
			{
				if ( m_RectWantedPopupArea.y > GlobalData.CalScreenHeight( -480 ) )
				{
					m_RectWantedPopupArea.y -= GlobalData.CalScreenHeight( 40 ) * Time.deltaTime*40;	
				}
				else
				{
					m_RectWantedPopupArea.y = GlobalData.CalScreenHeight( -480 );
					m_flagWantedPopup = false;
					m_nPopupStatus3 = 0;
					GlobalData.g_flagGUIEnabled = true;
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume( false );
				}
			}
		}
		
		// Same pattern for the request popup, driven by m_nPopupStatus4.
		if ( m_flagRequestPopup )
		{
			GlobalData.g_flagGUIEnabled = false;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause( false );
			if ( m_nPopupStatus4 == 0 )
			{
				if ( m_RectRequestPopupArea.y < GlobalData.CalScreenHeight( 0 ) )
				{
					m_RectRequestPopupArea.y += GlobalData.CalScreenHeight( 40 ) * Time.deltaTime*40;	
				}
				if ( m_RectRequestPopupArea.y >= GlobalData.CalScreenHeight( 0 ) )
				{
					m_RectRequestPopupArea.y = GlobalData.CalScreenHeight( 0 );
					m_nPopupStatus4 = 1;	
				}
			}
			if ( m_nPopupStatus4 == 2 )
			{
				if ( m_RectRequestPopupArea.y > GlobalData.CalScreenHeight( -480 ) )
				{
					m_RectRequestPopupArea.y -= GlobalData.CalScreenHeight( 40 ) * Time.deltaTime*40;	
				}
				else
				{
					m_RectRequestPopupArea.y = GlobalData.CalScreenHeight( -480 );
					m_flagRequestPopup = false;
					m_nPopupStatus4 = 0;
					GlobalData.g_flagGUIEnabled = true;
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume( false );
				}
			}
		}
	}
	
	/// <summary>
	/// With the GUI enabled, survival mode drags only the rank scroll, and every other mode drags
	/// the mission list, detail and wanted scrolls. While a popup holds the GUI, only the request
	/// popup's list is dragged, and it reuses the wanted scroll ID.
	/// </summary>
	private void OnDragScroll()
	{
		if ( GlobalData.g_flagGUIEnabled )
		{
			switch (m_UIMode)
			{
			case UIMissionMode.SURVIVAL:
				GlobalData.OnDragList(  _SurvivalRank_rectScrollViewRect.rect, ref _SurvivalRank_rect_ScrollPos, false ,UIMissionUtil.SCROLLID._SurvivalRank);
				break;
			default:
				GlobalData.OnDragList(  m_RectScroll, ref m_ScrollPos, false ,UIMissionUtil.SCROLLID.GENERAL_MISSION_LIST_SCROLL);
				GlobalData.OnDragList(  m_InfoScrollRect, ref m_InfoScrollPos, false,UIMissionUtil.SCROLLID.GENERAL_MISSION_DETAILINFO_SCROLL );
				GlobalData.OnDragList(  m_RectWantedInfoScroll, ref m_WantedInfoScrollPos, false,UIMissionUtil.SCROLLID.GENERAL_MISSION_WANTED_SCROLL );
				break;
			}
		}
		else
		{
			if ( m_flagRequestPopup )
			{
				GlobalData.OnDragList(  m_RectRequestPopupScroll, ref m_PosRequestPopupScroll, false, UIMissionUtil.SCROLLID.GENERAL_MISSION_WANTED_SCROLL );
			}
		}
	}
	
	/// <summary>
	/// Both outputs are ref parameters, so the caller's own cursor flag and rect fields are updated
	/// directly.
	/// </summary>
	private void OnSetCursor( ref bool flagCursor, ref Rect rectCursor , Rect rectList)
	{
		flagCursor 			= true;
		rectCursor 			= rectList;
	}
}
