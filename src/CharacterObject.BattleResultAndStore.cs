/*
 * Handles what a character does around the end of battles and around leaving the game: reporting
 * the battle outcome to the server for each game mode, starting revenge fights, moving items
 * across from the brother's sack, visiting another account's home and returning to the PreLoad
 * scene. Most methods act through the SingleTon statics MyChar and Brother and send request
 * packets over m_Sock, so their effects come back as later server replies rather than as return
 * values. OnPreLoad relies on OnServerDisconnect running first. The memory helpers share the
 * m_nCallMemoryPopUp counter with OnDisable, and the store methods send item-list and purchase
 * requests for four stores.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
	/// <summary>
	/// Game mode read through EGameMainType; OnSendBattleResult uses it to choose which result
	/// request to send, and eGMT_None sends nothing.
	/// </summary>
	public enum eGameMainType
	{
		eGMT_None = 0,
		eGMT_Revenge,
		eGMT_Wanted,
		eGMT_Mission,
		eGMT_GuildMission,
		eGMT_GuildChallenge,
		eGMT_GuildBattleMember,
		eGMT_SurvivalSingleGame,
	};

	/// <summary>
	/// Acts only on an escort owned by this object whose status is 1: it leaves this object's
	/// registered list and joins the brother's received list. Any other owner or status is ignored.
	/// </summary>
	public void ChangeStatusEscort(Escort pEscort)
	{
		if(pEscort.m_dwObjectID == m_dwObjectID)
		{
			if(pEscort.m_bStatus == 1)
			{
				m_MyRegistEscortMgr.RemoveEscort(pEscort.m_dwID);
				SingleTon.Brother.m_RecvEscortMgr.AddEscort(pEscort);
			}
		}
	}

	/// <summary>
	/// Removes the ID from this object's three escort lists and from the brother's received list,
	/// so no escort list in this code still holds it.
	/// </summary>
	public void DelEscort(uint dwID)
	{
		m_TotalEscortMgr.RemoveEscort(dwID);
		m_MyRegistEscortMgr.RemoveEscort(dwID);
		m_EscortMgr.RemoveEscort(dwID);
		SingleTon.Brother.m_RecvEscortMgr.RemoveEscort(dwID);
	}

	/// <summary>
	/// Sends one move request per item from the brother's sack into this object's sack, in list
	/// order, for as many items as there are empty slots. Nothing is moved locally here.
	/// </summary>
	public void OnGainItemFromBrother()
	{
		if(SingleTon.Brother == null || SingleTon.Brother.m_InventoryMgr.m_pSackInventory == null)
			return;

		Inventory pBrotherInven = SingleTon.Brother.m_InventoryMgr.m_pSackInventory;

		// 아이템을 보내준다.
		if(pBrotherInven.GetCount() > 0)
		{
			Inventory pMyInventory = m_InventoryMgr.m_pSackInventory;
			// Free slots are counted once. For example, with 5 items and 3 free slots, items 0 to
			// 2 get move requests; at i = 3 two notices are shown, the second with 5 - 3 = 2, and
			// the loop stops.
			int nMaxGetCount = pMyInventory.GetEmptyPosCount();
			ArrayList pList = pBrotherInven.GetList();
			for(int i = 0; i < pList.Count; ++i)
			{
				if(i < nMaxGetCount)
				{
					Item pItem = (Item)pList[i];
					
					// Flags the item as new on the Item object itself before its move is
					// requested.
					pItem.m_flagNew = true;

					uint dwID = pItem.m_dwID;
					byte bFrompos = pBrotherInven.GetItemPos(dwID);
					
					// The source is the brother's sack and the item's slot there; the destination
					// is this sack, with 0xFF as the position argument.
					SendCS_IM_MOVEITEM_REQ(pBrotherInven.m_dwID, dwID, bFrompos, pMyInventory.m_dwID, 0xFF);
				}
				else
				{
					GlobalData.g_NoticeMgr.AddNotice((byte)0, (uint)0, StringData.GetStringData(StringData.CharacterObject_526), 8.0f);
					GlobalData.g_NoticeMgr.AddNotice((byte)0, (uint)0, StringData.GetStringData(StringData.CharacterObject_527, (pList.Count - nMaxGetCount).ToString()), 8.0f);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Finds the mission tied to the target and, unless its status is 9, makes it the current
	/// battle and asks the server to update it. An ID of 0 means the last recorded attacker. An
	/// m_bAttackerType of 2 searches brother missions and sends status 3; any other type searches
	/// elder missions and sends status 4.
	/// </summary>
	public void OnRevengeAttack(uint dwAccountID)
	{
		uint dwTargetID = dwAccountID;
		ArrayList pList = null;

		if (0 == dwTargetID)
		{
			dwTargetID = m_dwAttackerID;
		}

		if (2 == m_bAttackerType)
		{
			pList = SingleTon.Brother.m_MissionMgr.GetMissionBrotherObject(dwTargetID);
		}
		else
		{
			pList = SingleTon.Brother.m_MissionMgr.GetMissionElderObject(dwTargetID);
		}

		// If the target has no mission, a message is shown and none of the battle fields are
		// changed.
		if(pList.Count < 1)
		{
			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_529));
			return;
		}
		// Only the first matching mission is used.
		Mission pMission = (Mission)pList[0];

		// 9 is the status OnSendBattleResult writes to a mission after a Kill or Die result, and
		// such a mission is refused here with a message.
		if (9 == pMission.m_bStatus)
		{
			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_530));		

		}
		else
		{
			// Binds the battle to this mission's brother and clears the hostile and wanted targets
			// that other modes use.
			m_pBattleBrother = pMission.m_pBrotherObject;
			m_pCurrentMission = pMission;
			m_pHostile = null;
			m_flagWanted = false;
			m_pCurWanted = null;

			if (2 == m_bAttackerType)
			{
				SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(pMission.m_dwID, 3);
			}
			else
			{
				SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(pMission.m_dwID, 4);
			}
		}
	}

	/// <summary>
	/// Reports the result stored in GlobalData.g_Map.m_bBattleResult for the current game mode. The
	/// first switch fetches the ID the mission modes need. The second picks the request by result:
	/// 0 and 1 send nothing, 2 sends the winning values, and 3 and 9 send the losing values. For
	/// example, a Mission win sends SendCS_IF_UPDATEMISSION_REQ(missionID, 10), and a Mission Kill
	/// or Die sends (missionID, 9).
	/// </summary>
	public void OnSendBattleResult()
	{
		byte bBattleEndType = GlobalData.g_Map.m_bBattleResult;
		uint dwIndex = 0;

		// The mode and all current-battle fields are read from SingleTon.MyChar, not from this
		// instance.
		eGameMainType eMainType = SingleTon.MyChar.EGameMainType;
		switch (eMainType)
		{
			case eGameMainType.eGMT_None: break;
			case eGameMainType.eGMT_Wanted: break;
			case eGameMainType.eGMT_Revenge: break;
			// Mission modes need their current mission or challenge object for the index. A null
			// object triggers OnApplicationQuit and nothing is reported.
			case eGameMainType.eGMT_Mission:
			{
				Mission pMission = SingleTon.MyChar.m_pCurrentMission;
				if (null == pMission)
				{
					OnApplicationQuit();
					return;
				}
				
				dwIndex = pMission.m_dwID;
				break;
			}

			case eGameMainType.eGMT_GuildMission:
			{
				GuildMission pMission = SingleTon.MyChar.m_pCurrentGuildMission;
				if (null == pMission)
				{
					OnApplicationQuit();
					return;
				}
				
				dwIndex = pMission.m_dwMissionID;
				break;
			}
			case eGameMainType.eGMT_GuildChallenge:
			{
				GuildChallenge pChallenge = SingleTon.MyChar.m_pCurrentGuildChallenge;
				if (null == pChallenge)
				{
					OnApplicationQuit();
					return;
				}
				
				// Guild challenges use the object ID as the index, but the challenge result
				// requests below do not take it.
				dwIndex = pChallenge.m_dwObjectID;
				break;
			}
			case eGameMainType.eGMT_GuildBattleMember: break;
			case eGameMainType.eGMT_SurvivalSingleGame: break;
		}
	
		switch (bBattleEndType)
		{
			case 0: break;//타임아웃승
			case 1: break;
			
			// On a win, the revenge, wanted and guild battle reports pass 0 as the third argument
			// where Kill and Die pass 9. Guild challenge and survival pass 0 where the losing
			// paths pass 1.
			case 2://승(Win)
				switch (eMainType)
				{
					case eGameMainType.eGMT_None: break;
					case eGameMainType.eGMT_Wanted:
						SingleTon.MyChar.SendCS_BT_WANTEDRESULT_REQ(
							SingleTon.MyChar.m_pCurWanted.m_dwObjectID,
							SingleTon.MyChar.m_pCurWanted.m_dwID,
							0, 0);
						break;
					case eGameMainType.eGMT_Revenge:
						// Revenge and guild battle reports are addressed to m_pBattleBrother, so
						// that field must be set before the battle, as OnRevengeAttack does.
						SingleTon.MyChar.SendCS_BT_REVENGERESULT_REQ(2, SingleTon.MyChar.m_pBattleBrother.m_dwObjectID, 0, 0);
						break;
					case eGameMainType.eGMT_Mission:
						{
							Mission pMission = SingleTon.MyChar.m_pCurrentMission;
							if (null == pMission)
								OnApplicationQuit();

							SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(dwIndex, 10);
							break;
						}

					case eGameMainType.eGMT_GuildMission:
						{
							GuildMission pMission = SingleTon.MyChar.m_pCurrentGuildMission;
							if (null == pMission)
								OnApplicationQuit();

							SingleTon.MyChar.SendCS_RL_GUILDMISSIONRESULT_REQ(dwIndex, 10);
							break;
						}

					case eGameMainType.eGMT_GuildChallenge:
						{
							GuildChallenge pChallenge = SingleTon.MyChar.m_pCurrentGuildChallenge;
							if (null == pChallenge)
								OnApplicationQuit();

							SingleTon.MyChar.SendCS_RL_GUILDCHALLENGEMISSIONRESULT_REQ(0);//승
							break;
						}

					case eGameMainType.eGMT_GuildBattleMember:
					{
						SingleTon.MyChar.SendCS_BT_GUILDBATTLERESULT_REQ(2, SingleTon.MyChar.m_pBattleBrother.m_dwObjectID, 0, 0);
						break;
					}

					case eGameMainType.eGMT_SurvivalSingleGame:
					{
						SurvivalSinglePlay pPlay = SingleTon.MyChar.m_pCurrentSurvivalSinglePlay;
						if (null == pPlay)
							OnApplicationQuit();

						SingleTon.MyChar.SendCS_BT_SURVIVALRESULT_REQ(0);//승
						break;
					}
				}
				break;

			// Kill and Die send the same request arguments for each mode. They differ only in how
			// the Mission case handles a missing mission.
			case 3://졸(Kill)
				switch (eMainType)
				{
					case eGameMainType.eGMT_None: break;
					case eGameMainType.eGMT_Revenge:
						SingleTon.MyChar.SendCS_BT_REVENGERESULT_REQ(2, SingleTon.MyChar.m_pBattleBrother.m_dwObjectID, 9, 0);
						break;
					case eGameMainType.eGMT_Wanted:
						SingleTon.MyChar.SendCS_BT_WANTEDRESULT_REQ(
							SingleTon.MyChar.m_pCurWanted.m_dwObjectID,
							SingleTon.MyChar.m_pCurWanted.m_dwID,
							9, 0);
						break;

					case eGameMainType.eGMT_Mission:
						{
							Mission pMission = SingleTon.MyChar.m_pCurrentMission;
							if (null == pMission)
								OnApplicationQuit();

							if (null != SingleTon.MyChar.m_pCurrentMission)
							{
								// Writes 9 to the local mission, the status that OnRevengeAttack
								// refuses.
								SingleTon.MyChar.m_pCurrentMission.m_bStatus = 9;
							}

							SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(dwIndex, 9);
							break;
						}

					case eGameMainType.eGMT_GuildMission:
						{
							GuildMission pMission = SingleTon.MyChar.m_pCurrentGuildMission;
							if (null == pMission)
							{
								SingleTon.MyChar.SendCS_RL_GUILDMISSIONRESULT_REQ(dwIndex, 9);
								OnApplicationQuit();
							}

							SingleTon.MyChar.m_pCurrentGuildMission.m_bStatus = 9;
							SingleTon.MyChar.SendCS_RL_GUILDMISSIONRESULT_REQ(dwIndex, 9);
							break;
						}

					case eGameMainType.eGMT_GuildChallenge:
						{
							GuildChallenge pChallenge = SingleTon.MyChar.m_pCurrentGuildChallenge;
							if (null == pChallenge)
								OnApplicationQuit();

							SingleTon.MyChar.SendCS_RL_GUILDCHALLENGEMISSIONRESULT_REQ(1);//졸
							break;
						}
					case eGameMainType.eGMT_GuildBattleMember:
					{
						SingleTon.MyChar.SendCS_BT_GUILDBATTLERESULT_REQ(2, SingleTon.MyChar.m_pBattleBrother.m_dwObjectID, 9, 0);
						break;
					}

					case eGameMainType.eGMT_SurvivalSingleGame:
					{
						SurvivalSinglePlay pPlay = SingleTon.MyChar.m_pCurrentSurvivalSinglePlay;
						if (null == pPlay)
							OnApplicationQuit();

						SingleTon.MyChar.SendCS_BT_SURVIVALRESULT_REQ(1);//졸
						break;
					}
				}
				break;

			case 9://패배(Die)
				switch (eMainType)
				{
					case eGameMainType.eGMT_None: break;
					case eGameMainType.eGMT_Revenge:
						SingleTon.MyChar.SendCS_BT_REVENGERESULT_REQ(2, SingleTon.MyChar.m_pBattleBrother.m_dwObjectID, 9, 0);
						break;
					case eGameMainType.eGMT_Wanted:
						SingleTon.MyChar.SendCS_BT_WANTEDRESULT_REQ(
							SingleTon.MyChar.m_pCurWanted.m_dwObjectID,
							SingleTon.MyChar.m_pCurWanted.m_dwID,
							9, 0);
						break;
					case eGameMainType.eGMT_Mission:
						{
							Mission pMission = SingleTon.MyChar.m_pCurrentMission;
							if (null == pMission)
							{
								SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(dwIndex, 9);
								OnApplicationQuit();
							}

							SingleTon.MyChar.m_pCurrentMission.m_bStatus = 9;
							SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(dwIndex, 9);
							break;
						}

					case eGameMainType.eGMT_GuildMission:
						{
							GuildMission pMission = SingleTon.MyChar.m_pCurrentGuildMission;
							if (null == pMission)
							{
								SingleTon.MyChar.SendCS_RL_GUILDMISSIONRESULT_REQ(dwIndex, 9);
								OnApplicationQuit();
							}

							SingleTon.MyChar.m_pCurrentGuildMission.m_bStatus = 9;
							SingleTon.MyChar.SendCS_RL_GUILDMISSIONRESULT_REQ(dwIndex, 9);
							break;
						}

					case eGameMainType.eGMT_GuildChallenge:
						{
							GuildChallenge pChallenge = SingleTon.MyChar.m_pCurrentGuildChallenge;
							if (null == pChallenge)
								OnApplicationQuit();

							SingleTon.MyChar.SendCS_RL_GUILDCHALLENGEMISSIONRESULT_REQ(1);//패
							break;
						}

					case eGameMainType.eGMT_GuildBattleMember:
					{
						SingleTon.MyChar.SendCS_BT_GUILDBATTLERESULT_REQ(2, SingleTon.MyChar.m_pBattleBrother.m_dwObjectID, 9, 0);
						break;
					}

					case eGameMainType.eGMT_SurvivalSingleGame:
					{
						SurvivalSinglePlay pPlay = SingleTon.MyChar.m_pCurrentSurvivalSinglePlay;
						if (null == pPlay)
							OnApplicationQuit();

						SingleTon.MyChar.SendCS_BT_SURVIVALRESULT_REQ(1);//패
						break;
					}
				}
				break;
		}//switch
	}//void OnSendBattleResult()

	/// <summary>
	/// The AP cost grows with how far this character's level exceeds wLevel. A gap of zero or less
	/// costs 20; a gap under 5 costs 20 plus 5 per level (a gap of 3 gives 35); a gap of 5 to 10
	/// costs 70; a gap of 11 or more costs 90.
	/// </summary>
	public ushort OnGetApForRevengeAttack(ushort wLevel)
	{
		ushort wAp = 20;

		if (m_ObjectInfo.m_wLevel <= wLevel)
		{
			return wAp;
		}

		// The early return guarantees this character's level is higher, so the difference is at
		// least 1.
		ushort wGap = (ushort)(m_ObjectInfo.m_wLevel - wLevel);
		if (5 > wGap)
		{
			wAp += (ushort)(wGap * 5);
		}
		else if(5 <= wGap && 10 >= wGap)
		{
			wAp = 70;
		}
		else if (wGap >= 11)
		{
			wAp = 90;
		}	

		return wAp;
	}

	/// <summary>
	/// Runs OnPreLoad two seconds later on a coroutine, so this component must stay active for it
	/// to run.
	/// </summary>
	public void OnWaitSocketClose()
	{
		StartCoroutine(OnWaitClose());
	}
	public IEnumerator OnWaitClose()
	{
		yield return new WaitForSeconds(2.0f);
		OnPreLoad();
	}

	/// <summary>
	/// The logout request is sent before any socket is closed, because it goes out over m_Sock. The
	/// auth socket is closed, dropped and flagged as disconnected, while the game socket is only
	/// closed and its reference kept.
	/// </summary>
	public void OnServerDisconnect()
	{
		if (null != m_Sock)
		{
			SendCS_MY_LOGOUT_REQ();
		}

		if (null != SingleTon.MyChar.m_AuthSock)
		{
			SingleTon.MyChar.m_AuthSock.ServerDisConnect();
			SingleTon.MyChar.m_AuthSock = null;
			SingleTon.MyChar.m_flagAuthServerConnect = false;
		}
		
		if (null != SingleTon.MyChar.m_Sock)
		{
			SingleTon.MyChar.m_Sock.ServerDisConnect();
		}
		// After the sockets, signs out of the two external bindings.
		RSGPlusBinding.gplus_logOut();
		gameplus.ExitGamePlus();
	}

	/// <summary>
	/// Returns to the PreLoad scene: stops all networking, destroys each listed UI window that is
	/// open, removes the SingleTon character object and loads the scene. Unused assets are unloaded
	/// and garbage is collected both before and after LoadLevel.
	/// </summary>
	public void OnPreLoad()
	{
		//모든 네트웍 처리를 중단.
		OnServerDisconnect();

		//UI 팝업들 처리
		FCNGUIBase pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);

		if (null != pUI)
		{
			Destroy(pUI.gameObject);
		}

		pUI = null;
		pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_SisterAngelDevilSelectionUI);

		if (null != pUI)
		{
			Destroy(pUI.gameObject);
		}


		pUI = null;
		pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);

		if (null != pUI)
		{
			Destroy(pUI.gameObject);
		}

		pUI = null;
		pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_CashItemList);

		if (null != pUI)
		{
			Destroy(pUI.gameObject);
		}
		pUI = null;
		pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_LuckyCard);

		if (null != pUI)
		{
			Destroy(pUI.gameObject);
		}
		pUI = null;
		pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_PopUp);

		if (null != pUI)
		{
			Destroy(pUI.gameObject);
		}

		pUI = null;
		pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);

		if (null != pUI)
		{
			Destroy(pUI.gameObject);
		}

		pUI = null;
		pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);

		if (null != pUI)
		{
			Destroy(pUI.gameObject);
		}

		// The SingleTon's GameObject is captured before OnRemoveCharacter and destroyed at once
		// rather than at the end of the frame, before the scene load starts.
		GameObject go = SingleTon.Instance.gameObject;
		SingleTon.OnRemoveCharacter();
		DestroyImmediate(go);
		UIManager.OnDeleteAll();
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		Application.LoadLevel("PreLoad");
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	/// <summary>
	/// Only sends requests; VisitFakeFriendAck fills in m_pVisitFriend later. Visiting oneself is
	/// ignored. An account missing from the friend list gets a temporary Friend flagged as fake
	/// with closeness 0, which is held in m_pVisitFriend but not added to m_FriendMgr.
	/// </summary>
	public void VisitFakeFriendReq(uint dwAccountID)//상대방집 가기 요청(요청과 응답의 경우)
	{
		if (SingleTon.MyChar.m_dwObjectID == dwAccountID)
		{
			return;
		}

		SendCS_IF_OBJECTINFO_REQ(1, dwAccountID, 1, 0);

		Friend pFriend = m_FriendMgr.GetFriend(dwAccountID);
		if (null == pFriend)
		{
			pFriend = new Friend();
			pFriend.m_dwObjectID = dwAccountID;
			pFriend.m_bFakeFriend = true;
			pFriend.m_wClose = 0;
		}
		m_pVisitFriend = pFriend;

		//회심의 한방 리스트
		SendCS_IF_COMMENTLIST_REQ(dwAccountID);
	}

	/// <summary>
	/// Needs m_pVisitFriend to have been set by VisitFakeFriendReq. It copies the level, name and
	/// both info objects onto it, hides this object's own brother, sets m_flagOtherVisited, then
	/// requests the home visit and the other brother's equipment.
	/// </summary>
	public void VisitFakeFriendAck(GameObjectInfo pElderInfo, BrotherObjectInfo pBrotherInfo)
	{
		if (null == pElderInfo || null == pBrotherInfo || null == m_pVisitFriend) return;

		m_pVisitFriend.m_wLevel = pElderInfo.m_wLevel;
		m_pVisitFriend.m_szName = pElderInfo.m_szName;
		m_pVisitFriend.m_pBrotherInfo = pBrotherInfo;
		m_pVisitFriend.m_pElderInfo = pElderInfo;
		SingleTon.Brother.OnHideBrotherObject();
		m_flagOtherVisited = true;
		SendCS_RL_VISITOTHERHOME_REQ(m_pVisitFriend.m_dwObjectID);		
		SendCS_IF_OBJECTEQUIPINFO_REQ(pElderInfo.m_dwBrotherID);
	}

	/// <summary>
	/// Checks every running process name, lowercased, for either of two substrings. It sets
	/// m_bFindHackTool only while the loaded scene name contains InfoMode or BattleMode, and never
	/// clears the flag.
	/// </summary>
	public void CheckHackTool()
	{
		var p = Process.GetProcesses();
		foreach (var process in p)
		{
			string szProcessName = process.ProcessName.ToLower();
			if (szProcessName.Contains("gamecih") || szProcessName.Contains("gamekiller"))
			{
				if (Application.loadedLevelName.Contains("InfoMode") || Application.loadedLevelName.Contains("BattleMode"))
				{
					m_bFindHackTool = true;
				}
			}
		}
	}

	/// <summary>
	/// Empty handlers required by FCNGUICreateEventInterface.
	/// </summary>
	public void NGUIEventAwake( GameObject pObject )
	{
	}
	public void NGUIEventStart( GameObject pObject )
	{
	}
	public void NGUIEventDestroy( GameObject pObject )
	{
	}

	public void SendAnalytics_SystemInfo()
	{
	}

	/// <summary>
	/// Each store's item-list request has its own packet ID and carries no payload.
	/// </summary>
	public void SendCS_IF_APPLEITEMLIST_REQ()
	{
		UnityEngine.Debug.Log("CS_IF_APPLEITEMLIST_REQ");
		Packet pPacket = new Packet((ushort)8918);
		m_Sock.OnSendPacket(pPacket);
	}
	public void SendCS_IF_TSTOREITEMLIST_REQ()
	{
		Packet pPacket = new Packet((ushort)8920);
		m_Sock.OnSendPacket(pPacket);
	}
	public void SendCS_IF_OLLEHITEMLIST_REQ()
	{
		UnityEngine.Debug.Log("CS_IF_OLLEHITEMLIST_REQ");
		Packet pPacket = new Packet((ushort)8922);
		m_Sock.OnSendPacket(pPacket);
	}
	public void SendCS_IF_GOOGLEITEMLIST_REQ()
	{
		Packet pPacket = new Packet((ushort)8924);
		m_Sock.OnSendPacket(pPacket);
	}
	/// <summary>
	/// Each purchase request writes the product ID as a string and then the receipt through
	/// WriteByteData; that order is part of the packet layout.
	/// </summary>
	public void SendCS_EC_APPLEBUYITEM_REQ(string szProductID, string szReceipt)
	{
		Packet pPacket = new Packet((ushort)9748);
		pPacket.Write(szProductID);
		pPacket.WriteByteData(szReceipt);
		m_Sock.OnSendPacket(pPacket);
	}
	public void SendCS_EC_TSTOREBUYITEM_REQ(string szProductID, string szReceipt)
	{
		Packet pPacket = new Packet((ushort)9750);
		pPacket.Write(szProductID);
		pPacket.WriteByteData(szReceipt);
		m_Sock.OnSendPacket(pPacket);
	}
	public void SendCS_EC_OLLEHBUYITEM_REQ(string szProductID, string szReceipt)
	{
		Packet pPacket = new Packet((ushort)9752);
		pPacket.Write(szProductID);
		pPacket.WriteByteData(szReceipt);
		m_Sock.OnSendPacket(pPacket);
	}
	public void SendCS_EC_GOOGLEBUYITEM_REQ(string szProductID, string szReceipt)
	{
		Packet pPacket = new Packet((ushort)9754);
		pPacket.Write(szProductID);
		pPacket.WriteByteData(szReceipt);
		m_Sock.OnSendPacket(pPacket);
	}
	
	/// <summary>
	/// Shows a wait popup, unloads unused assets and closes the popup when done. m_nCallMemoryPopUp
	/// counts calls still in progress. A coroutine cannot start on an inactive object, so in that
	/// case the work runs inline and the counter drops straight back.
	/// </summary>
	public void UnLoadUnusedAssets()
	{
		RSGuiPopUp.SetUpInfoWaitForSecond();
		m_nCallMemoryPopUp++;
		if( gameObject.active == true )
		{
			StartCoroutine(UnloadUnusedAssetsCoroutine());
		}
		else
		{
			Resources.UnloadUnusedAssets();
			SingleTon.MyChar.OnClosePopupMessage();
			m_nCallMemoryPopUp--;
		}
	}
	
	private IEnumerator UnloadUnusedAssetsCoroutine()
	{
		// Yielding the AsyncOperation keeps the popup open until the unload finishes.
		yield return Resources.UnloadUnusedAssets();
		SingleTon.MyChar.OnClosePopupMessage();
		m_nCallMemoryPopUp--;
		yield return null;
	}
	
	/// <summary>
	/// Follows the same pattern as UnLoadUnusedAssets, but runs a garbage collection instead.
	/// </summary>
	public void GabageCollect()
	{
		RSGuiPopUp.SetUpInfoWaitForSecond();
		m_nCallMemoryPopUp++;
		if( gameObject.active == true )
		{
			StartCoroutine(GabageCollectCoroutine());
		}
		else
		{
			System.GC.Collect();
			SingleTon.MyChar.OnClosePopupMessage();
			m_nCallMemoryPopUp--;
		}
	}
	
	private IEnumerator GabageCollectCoroutine()
	{
		System.GC.Collect();
		// Waits one frame after collecting before closing the popup.
		yield return null;
		SingleTon.MyChar.OnClosePopupMessage();
		m_nCallMemoryPopUp--;
		yield return null;
	}
	
	/// <summary>
	/// Unity stops this object's coroutines when it is disabled, so a nonzero counter means a popup
	/// was left open. This closes it and turns GUI input back on for whichever of the login, info
	/// and friend screens exist. The counter itself is not reset.
	/// </summary>
	private void OnDisable()
	{
		if( m_nCallMemoryPopUp != 0 )
		{
			OnClosePopupMessage();
			
			GUI.enabled = true;
			GlobalData.g_flagGUIEnabled = true;
			
			if( m_pLoginMain != null )
			{
				m_pLoginMain.OnRSGuiResume();
			}
			
			if( m_pInfoMain != null )
			{
				m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
				GlobalData.g_flagGUIEnabled = true;
			}
			
			if (m_pFriendInfoMain != null && m_pFriendInfoMain.m_pUI != null)
			{
				m_pFriendInfoMain.m_pUI.OnRSGuiButtonResume();				
			}
		}
	}
}
