/*
 * Acts as the character object's network and popup hub: thin Send* wrappers build one packet per
 * request and hand it to the session socket m_Sock. FixedUpdate polls the auth or session socket
 * by game mode, feeding queued packets to OnProcessPacket, then runs periodic timers for ping, the
 * lag warning, NEW badges, mission cleanup and guide missions. When FixedUpdate or other code
 * raises m_bNotNormalServerDisconnect, the next OnGUI disconnects and shows a popup; OnGUI also
 * draws the battle loading screen armed by OnSetLodingBattleMode and then loads the BattleMode
 * scene. The connect methods swap in fresh RSSocket instances and change the global game mode,
 * which decides which FixedUpdate branch runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;


//=========================================
// 캐릭터 오브젝트 class;		(2008.09.24);
//=========================================
public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
	public void SendCS_RL_CHANGEGUILDMEMBERCOUNT_REQ()
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_CHANGEGUILDMEMBERCOUNT_REQ);

		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_GUILDBATTLEAPPLY_REQ(ushort wMapID)
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_GUILDBATTLEAPPLY_REQ);
	
		// The map ID is the only payload, so the server reads exactly one ushort after the
		// protocol header.
		packet.Write((ushort)wMapID);
		
		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_GUILDBATTLEACCEPT_REQ(uint dwApplyID, byte bAcceptType)
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_GUILDBATTLEACCEPT_REQ);
		
		// Write order is the wire order: the apply ID as a uint, then the accept type as a byte.
		packet.Write((uint)dwApplyID);
		packet.Write((byte)bAcceptType);

		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_VISITOTHERHOME_REQ(uint dwTargetID)
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_VISITOTHERHOME_REQ);
		
		packet.Write(dwTargetID);
		
		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_GUILDMISSIONLIST_REQ()
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_GUILDMISSIONLIST_REQ);

		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_GUILDUPDATEMISSION_REQ(uint dwMissionID)
	{
		// The lookup goes to the brother's mission manager, not this character's own. If that
		// mission is already there, a notice is shown and nothing is sent.
		Mission pMission = SingleTon.m_Brother.m_MissionMgr.GetMission(dwMissionID);
		if(pMission != null)
		{
			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_507));
			return;
		}
		
		Packet packet = new Packet((ushort)Protocol.CS_RL_GUILDUPDATEMISSION_REQ);
		
		packet.Write(dwMissionID);
		
		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_GUILDMISSIONRESULT_REQ(uint dwMissionID, byte bStatus)
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_GUILDMISSIONRESULT_REQ);
		
		packet.Write(dwMissionID);
		packet.Write(bStatus);
		
		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_BT_SURVIVALATTACK_REQ()
	{
		Packet packet = new Packet((ushort)Protocol.CS_BT_SURVIVALATTACK_REQ);

		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_BT_SURVIVALRESULT_REQ(byte bSurvivalResult)
	{
		Packet packet = new Packet((ushort)Protocol.CS_BT_SURVIVALRESULT_REQ);
		
		packet.Write(bSurvivalResult);

		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_GUILDCHALLENGEMISSION_REQ()
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_GUILDCHALLENGEMISSION_REQ);
		
		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_GUILDCHALLENGEMISSIONRESULT_REQ(byte bChallengeResult)
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_GUILDCHALLENGEMISSIONRESULT_REQ);
		
		packet.Write(bChallengeResult);
		
		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_GUILDCOMMENTLIST_REQ(byte bPageCount)
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_GUILDCOMMENTLIST_REQ);		
		
		packet.Write(bPageCount);
		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_ADDGUILDCOMMENT_REQ(string szMessage)
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_ADDGUILDCOMMENT_REQ);	
		
		// The message goes through as given; length limits are enforced elsewhere, if at all.
		packet.Write(szMessage);
		
		m_Sock.OnSendPacket(packet);
	}

	public void SendCS_RL_GIVEUPMAPOCCUPATION_REQ(ushort wMapID)
	{
		Packet packet = new Packet((ushort)Protocol.CS_RL_GIVEUPMAPOCCUPATION_REQ);
		
		packet.Write(wMapID);
		
		m_Sock.OnSendPacket(packet);
	}

	//(SendPacket)================================
	void FixedUpdate()
	{
	// The scrolling notice advances only while the info screen is in UI mode 0; other modes freeze
	// it.
	if(m_pInfoMain != null && m_pInfoMain.m_pUI != null && m_pInfoMain.m_pUI.UIMode == 0)			// 기본 화면일때만;
	{
		GlobalData.g_NoticeMgr.OnFixedUpdate();				// 공시사항 이동 처리;
	}
//----------------------------------------------------------------------------
//----------------------------------------------------------------------------
		//(ProcessPacket)=========================
		//---------------------------
		switch(GlobalData.gGameMode)
		{
			// In Login mode FixedUpdate returns at once, so none of the timers below run.
			case (ushort)GlobalData.eGameMode.Login:
			{
				return;
			}
			case (ushort)GlobalData.eGameMode.Connect:
			{
				if(m_AuthSock == null)
				return;
				
				// A dropped auth connection is copied into this object's own flag and cleared on
				// the socket so it is seen once. OnGUI then shows the disconnect popup on its next
				// pass.
				if(m_AuthSock.m_bNotNormalServerDisconnect)
				{
					m_AuthSock.m_bNotNormalServerDisconnect = false;
					//---------------------------

					m_bNotNormalServerDisconnect = true;
					m_flagAuthServerConnect = false;
					Debug.Log("[1] m_bNotNormalServerDisconnect = true;");
					return;
				}

				//-------------------------------------------

				// 패킷 목록 변수;
				m_fCheckAuthPacket += Time.deltaTime;
				// Packets are drained at most about every 0.1 s. Each drain processes the whole
				// list returned by GetPacketList in order.
				if(m_fCheckAuthPacket > 0.1f)
				{
					m_fCheckAuthPacket = 0.0f;
				ArrayList	list = m_AuthSock.GetPacketList();
				
				// A null list exits only the switch, so the timers below can still run; a null
				// socket returns from the whole method.
				if(list == null)
					break;
				
				int		day = list.Count;
				for(short i = 0; i < day; ++i)
				{
					Packet packet = (Packet)list[i];
					OnProcessPacket(packet);
				}
				}
			}
			break;
			default:
			{
				// Outside Connect mode, a lingering auth socket is closed once the accumulated
				// time passes one second, and the reference is dropped.
				if(m_AuthSock != null)
				{
					m_fAuthServerClose += Time.deltaTime;
					if(m_fAuthServerClose > 1.0f)
					{
			            m_AuthSock.ServerDisConnect(true);
			            m_AuthSock = null;
							m_flagAuthServerConnect = false;
					}
				}
				if(m_Sock == null)
				return;
				
				// Same one-shot handover as the auth branch, but for the session socket.
				if(m_Sock.m_bNotNormalServerDisconnect)
				{
					m_Sock.m_bNotNormalServerDisconnect = false;
					//---------------------------
					
					m_bNotNormalServerDisconnect = true;
					m_flagAuthServerConnect = false;
					Debug.Log("[2] m_bNotNormalServerDisconnect = true;");
					return;
				}

				//-------------------------------------------

				// 패킷 목록 변수;
				m_fCheckSessionPacket += Time.deltaTime;
				if(m_fCheckSessionPacket > 0.1f)
				{
					m_fCheckSessionPacket = 0.0f;
				ArrayList	list = m_Sock.GetPacketList();
				
				if(list == null)
					break;
				
				int		day = list.Count;
				for(short i = 0; i < day; ++i)
				{
					Packet packet = (Packet)list[i];
					OnProcessPacket(packet);
				}
				}
			}
			break;
		}
		//---------------------------
		//--------------------------------
		//(IGameTool)=============================
		if(GlobalData.gGameMode < (ushort)GlobalData.eGameMode.Battle)
			return;

		// 핑(Ping);
		m_fPingTime += Time.deltaTime;
		// Each ping carries the send time in milliseconds. The receive time is zeroed so the check
		// below can tell whether a reply arrived.
		if(m_fPingTime > CHECK_PING_UPDATE)
		{
			m_fPingTime = 0f;
			SendCS_MY_PING_REQ((uint)(Time.time * 1000f));
			//---------------------------
			m_fLastSendPingTime = Time.time;
			m_fLastRecvPingTime = 0f;
		}

		// (핵툴);
		m_fCheckHackToolUpdateTime += Time.deltaTime;	
		if(m_fCheckHackToolUpdateTime > 7f)
		{
			m_fCheckHackToolUpdateTime = 0f;
		}

		// 핑(Ping);
		m_fPingCheckTime += Time.deltaTime;
		// The lag check only runs while the strike count is below 9. Delay is the gap between the
		// last send and receive times, converted back to whole seconds.
		if(m_fPingCheckTime > CHECK_PINGINFO_UPDATE && m_dwRowNetworkCount < 9)
		{
			m_fPingCheckTime = 0f;
			//---------------------------
			
			float fPingTime = Mathf.Abs((m_fLastRecvPingTime * 1000f) - (m_fLastSendPingTime * 1000f));
			
			int nPingTime = (int)(fPingTime / 1000.0f);
			// If no reply came, the receive time is 0, so the gap is the send time itself. For
			// example, a send at 120 s gives 120000 ms, which becomes 120 s and counts as a
			// strike. The warning notice appears only from the second consecutive strike onward.
			if(nPingTime > 15)
			{
				if(m_dwRowNetworkCount > 0)
				GlobalData.g_NoticeMgr.AddNotice((ushort)NoticeMgr.eNoticeType.System, 0, StringData.GetStringData(StringData.CharacterObject_508), 8.0f);
				m_dwRowNetworkCount++;	
			}
			else
			{
				m_dwRowNetworkCount = 0;
			}
		}
		
		// Seven consecutive strikes reset the count and raise the disconnect flag. The popup is
		// then shown by OnGUI.
		if(m_dwRowNetworkCount >= 7)
		{
 			m_dwRowNetworkCount = 0;
			m_bNotNormalServerDisconnect = true;
		}
		//---------------------------
		//--------------------------------
		//(CheckNew)==============================
		// NEW표시
		m_fNewCheck += Time.deltaTime;
		// NEW badges are recomputed every 3 s for the brother's missions, messages and the brother
		// display.
		if(m_fNewCheck > 3f)
		{
			m_fNewCheck = 0f;
			//---------------------------
			SingleTon.Brother.m_MissionMgr.CheckNew();
			m_MessageMgr.CheckNew();
			if(SingleTon.MyChar.m_pInfoMain != null)
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnCheckNew(true);	
		}
		//--------------------------------
		//(Auto Delete Mission)===================
		m_fCheckDeleteMission += Time.deltaTime;
		if(m_fCheckDeleteMission > 5f)
		{
			m_fCheckDeleteMission = 0f;

			FCNGUIBase ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
			// Missions are auto-deleted only while the mission UI exists but is hidden. The 5 s
			// plus the last frame's delta approximates the time elapsed since the previous check.
			if(ui != null && !ui.active)
				SingleTon.Brother.m_MissionMgr.OnCheckDeleteMission(Time.deltaTime + 5f);
		}
		//--------------------------------
		//(Guide Mission)===================
		m_fCheckGuideMission += Time.deltaTime;
		if(m_fCheckGuideMission > 1f)
		{
			m_fCheckGuideMission = 0f;

			m_pGuideMissionUpdater.OnUpdateGuideMission();
		}
		//-------------------
		if(m_pGameMain == null && m_pInfoMain == null)
			return;
		
		// (messagebox)=======================
		if(m_pInfoMain != null)
		{
			// With the info screen present, notices pop only outside the default UI mode. Without
			// it, they pop whenever any notice is queued.
			if(m_pInfoMain.m_pUI.UIMode > 0)
			{
				GlobalData.g_NoticeMgr.OnNoticeDisplay(this.gameObject);
			}
		}
		else
		{
			if(GlobalData.g_NoticeMgr.GetCount() > 0)
				GlobalData.g_NoticeMgr.OnNoticeDisplay(this.gameObject);
		}
		// 현상수배 체크;
		CheckWanted();
	}

	//(Option)=============================
	void OnReceiveMsgFromObjectC(string strParam)
	{
		// 메모리 정리;
		GlobalData.GabageCollect();
		// Memory is freed before the popup is created.
		GlobalData.UnLoadUnusedAssets();
		//---------------------------

		OnPopupMessageCenter(StringData.GetStringData(StringData.CharacterObject_509));
	}
	//(OnGUI)=============================
	void OnGUI()
	{
		//----------------------
		// 모바일 확대 마우스 터치 위치 에러 해결;
		FCGUIExtendStatic.OnUpdateMousePosition();
		//----------------------
		SingleTon.MyChar.CheckGUIVisible();
		
		// 서버 연결이 끊어질때..;
		if(m_bNotNormalServerDisconnect)
		{
			// Clearing the flag first means the popup is built once, not on every OnGUI call.
			// Returning skips the loading-screen drawing for this pass.
			m_bNotNormalServerDisconnect = false;
			//---------------------------
			
			OnServerDisconnect();
			
			GameObject objMassage = new GameObject("Message_UIPopUp");
			RSGuiPopUp rsPopUp = objMassage.gameObject.AddComponent<RSGuiPopUp>();
					
			rsPopUp.SetUpInfoServerDisconnectPopUp(3, this.gameObject, StringData.GetStringData(StringData.CharacterObject_510));
			rsPopUp.SetStartCenter();
			
			return;
		}
		else if(m_bFindHackTool)
		{
			// Handled the same way as a dropped connection, with a different message. The
			// disconnect check runs first, so it wins if both flags are set.
			m_bFindHackTool = false;
			//---------------------------
			
			OnServerDisconnect();
			
			GameObject objMassage = new GameObject("Message_UIPopUp");
			RSGuiPopUp rsPopUp = objMassage.gameObject.AddComponent<RSGuiPopUp>();
			
			rsPopUp.SetUpInfoServerDisconnectPopUp(3, this.gameObject, StringData.GetStringData(StringData.CharacterObject_708));
			rsPopUp.SetStartCenter();
			
			return;
		}
		
		GUI.depth = -100;
	
		// OnGUI keeps drawing the loading texture and text until the scene loads. The texture is
		// lazily set up if it was never loaded.
		if(m_flagLoadBattleModeScreen)
		{
			//(loading)---------------------
			if(m_TexLoading == null)
			OnSetLodingBattleMode();

			//---------------------
			GUI.DrawTexture(m_RectLoading, m_TexLoading);				
			GUI.Label(m_RectLoadingText, m_szLoadingText, GlobalData.GetGUIStyle(eGUIStyle.Text30));
			//---------------------------
			if(!SingleTon.MyChar.BattleView)
			{
				// On PC the scene load waits until about 4 s of frame time has accumulated. Other
				// platforms load right away.
				if(GlobalData.g_SystemInfo.IsPcFlatform())
				{
					if(m_fDelayTime < 4.0f)
					{
						m_fDelayTime += Time.deltaTime;
					}
					else
					{
						m_fDelayTime = 0f;

						if(SingleTon.Brother.m_pBrotherObject != null)
							SingleTon.Brother.m_pBrotherObject = null;
						
						// UI objects are deleted and the brother object reference dropped before
						// the scene switch. Memory is reclaimed only when
						// StringData.IsNewDeleteLoop() is true.
						UIManager.OnDeleteAll();
						
						if(StringData.IsNewDeleteLoop())	// 삼성 갤럭시 S 앱 삭제 문제;
						{
							System.GC.Collect();  
							Resources.UnloadUnusedAssets();
						}

						Debug.Log(" Application.LoadLevel(BattleMode) 2-1");
						Application.LoadLevel("BattleMode");
						// Setting BattleView stops this block from issuing another LoadLevel on
						// the following OnGUI calls.
						SingleTon.MyChar.BattleView = true;
					}
				}
				else
				{
					m_fDelayTime = 0f;

					if(SingleTon.Brother.m_pBrotherObject != null)
						SingleTon.Brother.m_pBrotherObject = null;
					
					UIManager.OnDeleteAll();
					
					if(StringData.IsNewDeleteLoop())	// 삼성 갤럭시 S 앱 삭제 문제;
					{
						System.GC.Collect();  
						Resources.UnloadUnusedAssets();
					}

					Application.LoadLevel("BattleMode");
					SingleTon.MyChar.BattleView = true;
				}
			}
		}
	}
	
	// (loading batle mode)==================
	public void OnSetLodingBattleMode()
	{
		SingleTon.MyChar.m_flagOtherBrotherRunaway = false;
		
		FCNGUIBase ui;
		// Each of the three panels is hidden only if it currently exists.
		ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
		if(ui != null)
		{
			FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
		}
		ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
		if(ui != null)
		{
			FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_Mission);
		}
		ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
		if(ui != null)
		{
			FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_Schedule);
		}

		//---------------------------

		m_flagLoadBattleModeScreen = true;
		//---------------------------
		m_flagLoadBattleMode = true;
		//---------------------------
		//(Texture)-----------------------.
		byte day = (byte)UnityEngine.Random.Range(1, 4);
		
		m_TexLoading = (Texture2D)AssetBundleModule.Load("UI/Login/LOGIN_0" + day.ToString() + StringData.GetLocalizedFilePostFix() + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));

		//---------------------------
		day = (byte)UnityEngine.Random.Range(0, 10);

		// (글귀)
		switch(day)
		{
			case 0:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_511);
				break;
			case 1:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_512);
				break;
			case 2:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_513);
				break;
			case 3:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_514);
				break;
			case 4:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_515);
				break;
			case 5:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_516);
				break;
			case 6:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_517);
				break;
			case 7:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_518);
				break;
			case 8:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_519);
				break;
			case 9:
				m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_520);
				break;
		} //switch	
	}
	public void OnSetUnLodingBattleMode()
	{
		//(loading)---------------------		
		m_TexLoading = null;
		// Nulling the texture makes the next OnSetLodingBattleMode load a fresh random image.
		m_szLoadingText = null;
		m_flagLoadBattleModeScreen = false;
	}
	
	// (ApplictionQuit)======================	
	void OnApplicationQuit()
	{
		// Sockets are closed before asset bundles are released and the external login and game
		// services are shut down.
		ServerDisConnect();
		
		//(Application Quit) For Unity Crash================
		AssetBundleModule.Release();
		//---------------------
		RSGPlusBinding.gplus_logOut();
		//---------------------
		gameplus.ExitGamePlus();	
	}
	// (server connect)=========================
	public bool AuthServerConnect(string szIpAddr, int dwPort)
	{
        // Any existing auth socket is closed first. A new RSSocket replaces it even if the connect
        // then fails.
        if (m_AuthSock != null)
        {
            m_AuthSock.ServerDisConnect(true);
            m_AuthSock = null;
        }
        m_AuthSock = new RSSocket();
        //--------------------
        bool bResult = m_AuthSock.ServerConnect(szIpAddr, dwPort);
        // Only a successful connect sends client info, switches the game mode to Connect and marks
        // the auth link as up. On failure the caller just gets false.
        if (bResult)
        {
			m_AuthSock.SendClientInfo();
			//---------------------
			GlobalData.OnChangeGameMode(GlobalData.eGameMode.Connect, GlobalData.eLoadingType.Main);
			m_flagAuthServerConnect = true;
        }
        return bResult;
	}
	// 게임 세션 서버;
	public bool SessionServerConnect(string szIpAddr, int dwPort)
	{
        // The old session socket is closed without the argument the auth socket receives. On
        // success the game mode switches to Battle, which routes FixedUpdate to the session
        // branch.
        if (m_Sock != null)
        {
            m_Sock.ServerDisConnect();
            m_Sock = null;
        }
        m_Sock = new RSSocket();
        //--------------------
        bool bResult = m_Sock.ServerConnect(szIpAddr, dwPort);
        if (bResult)
        {
			m_Sock.SendClientInfo();
			//---------------------
			GlobalData.OnChangeGameMode(GlobalData.eGameMode.Battle, GlobalData.eLoadingType.Main);
        }
        return bResult;
	}
	// 게임 세션 서버 재접속;
	public void SessionServerReConnect()
	{
		if (m_Sock != null)
        {
            m_Sock.ServerDisConnect();
            m_Sock = null;
        }
        m_Sock = new RSSocket();
        //--------------------
        bool bResult = m_Sock.ServerConnect(GlobalData.g_szSessionIPAddr, GlobalData.g_dwSessionPort);
        if (bResult)
        {
			m_Sock.SendClientInfo();
			//---------------------
			GlobalData.OnChangeGameMode(GlobalData.eGameMode.Battle, GlobalData.eLoadingType.Main);
			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_709));
        }
		else
		{
			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_710));
			
			OnPreLoad();
		}
	}
	
	public void ServerDisConnect()
	{
		// Both sockets are asked to disconnect, but the references are kept, so FixedUpdate can
		// still see them.
		if(m_Sock != null)
		{
			m_Sock.ServerDisConnect();
		}
        if (m_AuthSock != null)
        {
            m_AuthSock.ServerDisConnect(true);
        }
		m_flagAuthServerConnect = false;
	}
	
	// (inventory)==========================
	public Inventory GetInventory(uint dwInventoryID)
	{
		// 형제의 인벤토리일듯 하다;
		Inventory pInventory = m_InventoryMgr.GetInventory(dwInventoryID);
		// This character's inventories are checked first, then the brother's. The result is null
		// if neither has the ID.
		if(pInventory == null)
		{
			pInventory = SingleTon.m_Brother.m_InventoryMgr.GetInventory(dwInventoryID);
		}

		return pInventory;
	}
	public bool IsBrotherInventory(uint dwInventoryID)
	{
		// 내 인벤토리가 확실 하다;
		Inventory pInventory = m_InventoryMgr.GetInventory(dwInventoryID);
		// Returns true only when the ID is absent from this character's inventories but present in
		// the brother's.
		if(pInventory != null)
		{
			return false;
		}
		
		// 형제의 인벤토리일듯 하다;
		pInventory = SingleTon.m_Brother.m_InventoryMgr.GetInventory(dwInventoryID);
		if(pInventory != null)
		{
			return true;
		}

		return false;
	}
	// (OnPopupMessage)======================
	public void OnPopupMessage(string szMessage)
	{
		// The first available screen receives the message: game main first, then info, friend
		// info, then login. With none of them present the message is dropped.
		if(m_pGameMain != null)
		{
			GlobalData.g_NoticeMgr.AddNotice((ushort)NoticeMgr.eNoticeType.Normal, 0, szMessage, 8f);
		}
		else if(m_pInfoMain != null)
		{
			m_pInfoMain.OnPopUpMessage(szMessage, true);
		}
		else if(m_pFriendInfoMain != null)
		{
			m_pFriendInfoMain.OnPopUpMessage(szMessage, true);
		}
		else if(m_pLoginMain != null)
		{
			m_pLoginMain.OnPopUpMessage(szMessage, true);
		}
	}
	public void OnPopupMessage(string szMessage, bool flagOK)
	{
		// Each overload creates a new GameObject with a fresh RSGuiPopUp, so repeated calls stack
		// popups rather than reuse one.
		GameObject objMassage = new GameObject("Message_UIPopUp");
		RSGuiPopUp rsPopUp = objMassage.gameObject.AddComponent<RSGuiPopUp>();
				
		rsPopUp.SetUpInfo(3, this.gameObject, szMessage, flagOK);
	}
	public void OnPopupMessage(string szMessage, bool flagOK, bool flagGoBattleMode)
	{
		GameObject objMassage = new GameObject("Message_UIPopUp");
		RSGuiPopUp rsPopUp = objMassage.gameObject.AddComponent<RSGuiPopUp>();
				
		rsPopUp.SetUpInfo(3, this.gameObject, szMessage, flagOK);
		rsPopUp.SetGoBattleMode(flagGoBattleMode);
	}
	public void OnPopupMessage(string szMessage, bool flagOK, bool flagGoBattleMode, bool flagkeep, bool flagCenter)
	{
		GameObject objMassage = new GameObject("Message_UIPopUp");
		RSGuiPopUp rsPopUp = objMassage.gameObject.AddComponent<RSGuiPopUp>();
				
		rsPopUp.SetUpInfo(3, this.gameObject, szMessage, flagOK);
		rsPopUp.SetGoBattleMode(flagGoBattleMode);
		// Keep and centering are only switched on here, never explicitly off.
		if(flagkeep)
			rsPopUp.SetKeep(true);
		
		if(flagCenter)
			rsPopUp.SetStartCenter();
	}
	public void OnPopupMessage(string szMessage, bool flagOK, bool flagGoBattleMode, bool flagkeep)
	{
		GameObject objMassage = new GameObject("Message_UIPopUp");
		RSGuiPopUp rsPopUp = objMassage.gameObject.AddComponent<RSGuiPopUp>();
				
		rsPopUp.SetUpInfo(3, this.gameObject, szMessage, flagOK);
		rsPopUp.SetGoBattleMode(flagGoBattleMode);
		if(flagkeep)
			rsPopUp.SetKeep(true);
	}
	public void OnPopupMessageCenter(string szMessage)
	{
		GameObject objMassage = new GameObject("Message_UIPopUp");
		RSGuiPopUp rsPopUp = objMassage.gameObject.AddComponent<RSGuiPopUp>();
				
		rsPopUp.SetUpInfo(3, this.gameObject, szMessage, false);
		rsPopUp.SetStartCenter();
	}
	public void OnPopupMessageCenterNoCall(string szMessage)
	{
		// Same as the centred popup but set up through SetUpInfoNoCallFunc and given a distinct
		// object name.
		GameObject objMassage = new GameObject("Message_UIPopUp_NoCallFunc");
		RSGuiPopUp rsPopUp = objMassage.gameObject.AddComponent<RSGuiPopUp>();
				
		rsPopUp.SetUpInfoNoCallFunc(3, this.gameObject, szMessage, false);
		rsPopUp.SetStartCenter();
	}
	
	public void OnRSGuiResume()
	{
		// On resume in battle mode, the loading screen is re-armed with a new random image and
		// text.
		if(m_flagBattleMode)
		{
			OnSetLodingBattleMode();
		}
	}
	// popup close;
	public void OnClosePopupMessage()
	{
		// Only the first RSGuiPopUp found is destroyed, so with several stacked popups one call
		// closes just one. GUI input is re-enabled and the open screens are told to resume.
		RSGuiPopUp popup = FindObjectOfType(typeof(RSGuiPopUp)) as RSGuiPopUp;
		if(popup != null)
		{
			GlobalData.g_flagGUIEnabled = true;
			DestroyImmediate(popup.gameObject, true);
			
			if(m_pInfoMain != null)
			{
				m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
			}
			if(m_pFriendInfoMain != null && m_pFriendInfoMain.m_pUI != null)
			{
				m_pFriendInfoMain.m_pUI.OnRSGuiButtonResume();
			}
		}
	}
	
	// (Mission)
	public Mission GetMission(uint dwMissionID)
	{
		// Own missions take precedence; the brother's manager is the fallback, and null is
		// returned if neither has it.
		Mission pMission = m_MissionMgr.GetMission(dwMissionID);
		if(pMission != null)
		{
			return pMission;
		}
		
		// 형제 미션을 찾는다;
		pMission = SingleTon.m_Brother.m_MissionMgr.GetMission(dwMissionID);
		return pMission;
	}
	
	// (Event)
	public Event GetEvent(uint dwEventID)
	{
		// Events are looked up only in the brother's event manager.
		Event pEvent = SingleTon.Brother.m_EventMgr.GetEvent(dwEventID);
		return pEvent;
	}
	
//--------------------
	public IEnumerator GetDownLoadImage(string szUrl)
	{
		m_www = new WWW(szUrl);
		// After the download the pixels are copied into a new texture owned by this object rather
		// than keeping the downloaded one.
		yield return m_www;
		
		Color[] colors = m_www.texture.GetPixels();
		m_TexureMyImage = new Texture2D(m_www.texture.width, m_www.texture.height);
		m_TexureMyImage.SetPixels(colors);
        m_TexureMyImage.Apply();
	}
	
	public IEnumerator GetDownLoadImage(string szUrl, GUITexture pGuiTexture)
	{
		m_www = new WWW(szUrl);
		yield return m_www;
		
		// The downloaded texture is stored on the global character and shown on the given
		// GUITexture.
		SingleTon.MyChar.m_TexureMyImage = m_www.texture;
		pGuiTexture.texture = SingleTon.MyChar.m_TexureMyImage;
	}
	
	public IEnumerator GetDownLoadString(string szUrl, uint dwAccountID, ushort wPage)
	{
		// The comment manager is this character's own when the account ID matches, otherwise a
		// known friend's. With neither, nothing is downloaded.
		CommentMgr pCommentMgr = null;
		//-----------------------------
		if(m_dwObjectID == dwAccountID)
		{	
			pCommentMgr = m_CommentMgr;
		}
		else
		{
			Friend pFriend = m_FriendMgr.GetFriend(dwAccountID);
			if(pFriend != null)
			{	
				pCommentMgr = pFriend.m_CommentMgr;
			}
		}
		
		if(pCommentMgr != null)
		{
			string szGetUrl = szUrl + "?dwAccountID=" + dwAccountID+ "&p=" + wPage;
			
			m_www = new WWW(szGetUrl);
			yield return m_www;
			
			// The response is decoded with the platform default encoding. Existing comments are
			// cleared before parsing, so an empty response leaves the list empty.
			m_szDownLoadString = System.Text.Encoding.Default.GetString(m_www.bytes);
			
			pCommentMgr.RemoveAll();
			if(m_szDownLoadString.Length > 0)
			{
				// Records are separated by a backslash and fields by a pipe. Each record needs
				// eight fields: ID, type, writer ID, writer name, message, reference ID, step,
				// create date. Fewer fields or non-numeric numbers make the Convert or index calls
				// throw.
				string[] szCommentList = m_szDownLoadString.Split('\\');
				for (int i = 0; i < szCommentList.Length; i ++)
				{
					string[] szContent = szCommentList[i].Split('|');
				    Comment pComment = new Comment();
					pComment.m_dwID = Convert.ToUInt32(szContent[0]);
					pComment.m_bType = Convert.ToByte(szContent[1]);
					pComment.m_dwWriterID = Convert.ToUInt32(szContent[2]);
					pComment.m_szWriterName = szContent[3];
					pComment.m_szMessage = szContent[4];
					pComment.m_dwRefID = Convert.ToUInt32(szContent[5]);
					pComment.m_bStep = Convert.ToByte(szContent[6]);
					pComment.m_szCreateDate = szContent[7];

					pCommentMgr.AddComment(pComment);
				}
			}
		}
	}
//--------------------
	//(SendMessage)======================
	public void OnSendNewMessage(uint dwRecverID, string szName, byte bType, uint dwRefID, string szMessage)
	{
		// A nonzero reference ID picks the reply-style confirmation text, otherwise the
		// new-message text. The popup is shown before the length check below.
		if(dwRefID > 0)
		{
			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_521, szName.ToString()));
		}
		else
		{
			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_522, szName.ToString()));
		}
		
		// Messages longer than 100 characters are rejected with a notice and not sent.
		if(szMessage.Length > 100)
		{
			SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_56));
			return;
		}
		SendCS_RL_NEWMESSAGE_REQ(dwRecverID, szName, bType, dwRefID, szMessage);					
	}	
	// update message;
	public void OnSendUpdateMessage(uint dwMessageID, byte bStatus)
	{
		SendCS_RL_UPDATEMESSAGE_REQ(dwMessageID, bStatus);
	}
	
	// (ReqFriend)
	public void OnSendRequestFriend(uint dwAccountID, string szRecverName, string szMessage)
	{
		OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_523, szRecverName.ToString()));
		SendCS_RL_REQUESTFRIEND_REQ(dwAccountID, szRecverName, szMessage);
	}
	
	// (Hostile)
	public void OnSendMakeHostile(uint dwAccountID, string szRecverName)
	{
		SendCS_RL_MAKEHOSTILE_REQ(dwAccountID, szRecverName);
	}
	
	// (Gift)
	public void OnSendGift(uint dwRecverID, string szName, ushort wRefItemID)
	{
		SendCS_RL_SENDGIFT_REQ(dwRecverID, szName, wRefItemID);
	}
	
	// (Post)
	public void OnSendPost(uint dwRecverID, string szName, uint dwMoney, uint[] dwItemID, string szMessage)
	{	
		bool bItem = false;
		// The ID array must have at least three entries. Each nonzero slot must be an item in the
		// sack inventory, or the whole post is cancelled.
		for(byte i = 0; i < 3; i++)
		{
			if(dwItemID[i] > 0)
			{
				Item pItem = m_InventoryMgr.m_pSackInventory.GetItem(dwItemID[i]);
				if(pItem == null)
				{	
					OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_524));
					return;
				}
				bItem = true;
			}
		}
		
		// A post needs at least one item or a non-empty message.
		if(!bItem && szMessage.Length < 1)
		{
			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_525));
			return;	
		}
		
		// A message starting with "/n " is sent as chat instead of a post. After every "/n " is
		// removed, a leading number from 0 to 49 plus a space becomes the quick-chat index. For
		// example, "/n 3 hi" becomes "hi" with index 3; without a number the index stays 0.
		if(szMessage.IndexOf("/n ", 0) == 0)
		{
			szMessage = szMessage.Replace("/n ", string.Empty);
			
			byte bQuickChat = (byte)0;
			for(byte i = 0; i < 50; i++)
			{
				if(szMessage.IndexOf(i.ToString() + " ", 0) == 0)
				{
					szMessage = szMessage.Replace(i.ToString() + " ", string.Empty);
					bQuickChat = i;
				}
			}
			SendCS_RL_CHAT_REQ(bQuickChat, szMessage, bQuickChat);
			return;
		}
		
		SendCS_RL_SENDPOST_REQ(dwRecverID, szName, dwMoney, dwItemID, szMessage);					
	}

	// (Praise)
	public void OnSendPrise(uint dwObjectID)
	{
		SendCS_RL_NEWPRAISE_REQ(dwObjectID);
	}
	// (Friend)
	public void OnSendRemoveFriend(uint dwObjectID)
	{
		SendCS_RL_UPDATEFRIEND_REQ(dwObjectID, 9);					
	}
	// (Hostile)
	public void OnSendRemoveHostile(uint dwObjectID)
	{
		SendCS_RL_UPDATEHOSTILE_REQ(dwObjectID, 9);
	}
	
	// (Friend)
	public Friend GetFriend(uint dwFriendID)
	{
		return m_FriendMgr.GetFriend(dwFriendID);					
	}
	// (Hostile)
	public Hostile GetHostile(uint dwFriendID)
	{
		return m_HostileMgr.GetHostile(dwFriendID);					
	}

	// (List 변경)======================
	public void OnSendUpdatePost(uint dwPostID, byte bPostType, byte bStatus)
	{	
		SendCS_RL_UPDATEPOST_REQ(dwPostID, bPostType, bStatus);					
	}
	public void OnSendUpdateGift(uint dwGiftID, byte bStatus)
	{
		SendCS_RL_UPDATEGIFT_REQ(dwGiftID, bStatus);
	}	
	
	// 칭찬하기(List Del)
	public void OnSendUpdatePraise(uint dwPraiseID, byte bStatus)
	{
		SendCS_RL_UPDATEPRAISE_REQ(dwPraiseID, bStatus);
	}
	// (OnBuyItem)
	public void OnBuyItem(uint dwInventory, ushort wRefID, ushort wAmount)
	{
		SendCS_EC_BUYITEM_REQ(dwInventory, wRefID, wAmount);
	}
	// (OnSellItem)
	public void OnSellItem(Inventory pInventory, Item pItem)
	{
		// The item's slot position is read from the inventory and sent along with its ID.
		byte bPos = pInventory.GetItemPos(pItem.m_dwID);
		SendCS_EC_SELLITEM_REQ(pInventory.m_dwID, bPos, pItem.m_dwID);
	}
	
	// (comment)=====================
	public void OnSendCommentList(uint dwObjectID)
	{	
		// 요청 제한이 3분 이내;
		if(m_dwObjectID == dwObjectID)
		{
			// No request is sent while the comment manager's IsReqData returns false. An unknown
			// friend ID also sends nothing.
			if(!m_CommentMgr.IsReqData())
			{	
				return;
			}
			SendCS_IF_COMMENTLIST_REQ(dwObjectID);
		}
		else
		{
			Friend pFriend = m_FriendMgr.GetFriend(dwObjectID);
			if(pFriend != null)
			{
				if(!pFriend.m_CommentMgr.IsReqData())
				{	
					// 요청 제한이 3분 이내;
					return;
				}
				SendCS_IF_COMMENTLIST_REQ(dwObjectID);
			}
		}
	}
	// (add Comment)
	public void OnSendMakeComment(byte bType, uint dwObjectID, uint dwCommentID, string szMessage)
	{	
		SendCS_RL_MAKECOMMENT_REQ(bType, dwObjectID, dwCommentID, szMessage);
	}
	// (delete comment)
	public void OnSendDeleteComment(uint dwCommentID)
	{	
		SendCS_RL_DELETECOMMENT_REQ(dwCommentID);
	}
	
	
	// (FQ)
	public void OnSendUpdateNewOption()
	{	
		//(New System)================================
		SendCS_MY_UPDATENEWOPTION_REQ(m_NewMyOption.m_bWrite, m_NewMyOption.m_bEnableBgmVolume, m_NewMyOption.m_bBgmVolume, m_NewMyOption.m_bEnableEffectVolume, m_NewMyOption.m_bEffectVolume, m_NewMyOption.m_bPushMessage, m_NewMyOption.m_bOptimization);
	}
	
	// (escort)
	public Escort GetEscort(uint dwID)
	{
		return m_TotalEscortMgr.GetEscort(dwID);
	}
	public void AddEscort(Escort pEscort)
	{
		// Every escort goes into the total manager. Status 0 adds it to the registered list only
		// when it is this character's own. Any other status goes to the brother's received list if
		// it names the brother, otherwise to the general list.
		m_TotalEscortMgr.AddEscort(pEscort);
		
		// 대기 중;
		if(pEscort.m_bStatus == 0)
		{
			if(pEscort.m_dwObjectID == m_dwObjectID)
			{
				// 내 에스코트;
				m_MyRegistEscortMgr.AddEscort(pEscort);
			}
			else
			{
				// 내 에스코트와 관련 없는 것..;
			}
		}
		else
		{
			if(pEscort.m_dwBrotherObjectID == SingleTon.Brother.m_BrotherInfo.m_dwObjectID)
			{
				// 수락된 에스코트;
				SingleTon.Brother.m_RecvEscortMgr.AddEscort(pEscort);
			}
			else
			{
				// 일반 에스코트;
				m_EscortMgr.AddEscort(pEscort);
			}
		}
	}
}
