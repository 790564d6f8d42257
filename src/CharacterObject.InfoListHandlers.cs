/*
 * Reads server replies to the character's data requests and stores what they carry in this
 * character's managers and those of SingleTon.m_Brother and SingleTon.MyChar, covering
 * achievements, guilds, inventories, missions, friends, hostiles, gifts, posts, escorts and
 * comment walls, then refreshes any open UI. Every handler reads its packet field by field in a
 * fixed order, so the read order has to match the server's layout. An early return on a nonzero
 * result byte leaves the rest of that packet unread. The inventory-list reply starts a chain of
 * follow-up requests that fill the other lists, and several list replies update the "LoginPopUp"
 * text while loading. Helpers near the end split long notice text into fixed-size chunks.
 */
using UnityEngine;


using System.Collections;



public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface {



	#region CS_MY 처리 Handler



	/// <summary>
	/// The achievement list parses the whole packet itself; this handler only forwards it.
	/// </summary>
	private void OnCS_MY_ACHIEVEMENTLIST_ACK(Packet pPacket)

	{

		SingleTon.MyChar.m_AchievementList.GetSimpleInfoPacket(pPacket	);

	}



	private void OnCS_MY_ACHIEVEMENTDETAIL_ACK(Packet pPacket)

	{

		ushort	wID	= pPacket.ReadWord();



		// When AddAchievement returns null the record that follows the id is not read.
		Achievement pAchievement	= SingleTon.MyChar.m_AchievementList.AddAchievement(wID);



		if(pAchievement	!= null)

		{

			pAchievement.GetInfoPacket(pPacket);

		}

	}



	/// <summary>
	/// The packet carries two id-plus-record pairs back to back: the achievement just finished,
	/// then the next one in its series.
	/// </summary>
	private void OnCS_MY_ACHIEVEMENTCOMPLETE_ACK(Packet pPacket)

	{

		string szTemp = string.Empty;

		string szTemp1= string.Empty;



		ushort	wID	= pPacket.ReadWord();



		Achievement pAchievement	= SingleTon.MyChar.m_AchievementList.AddAchievement(wID);



		if(pAchievement	!= null)

		{

			pAchievement.GetInfoPacket(pPacket);



			// szTemp1 holds the accumulated-value message and is built only when the first record
			// was parsed.
			szTemp1	= StringData.GetStringData(StringData.CharacterObject_77, pAchievement.m_biAchievementAccumValue.ToString());

		}



		wID	= pPacket.ReadWord();



		Achievement pNextAchievement	= SingleTon.MyChar.m_AchievementList.AddAchievement(wID);



		if(pNextAchievement	!= null)

		{

			pNextAchievement.GetInfoPacket(pPacket);



			// The complete count goes up and the mini notice is shown only when the second record
			// has m_bIsComplete equal to 1. The notice text is the title message followed by the
			// accumulated-value message, and either part may be empty.
			if(pNextAchievement.m_bIsComplete == 1)

			{

				SingleTon.MyChar.m_AchievementList.m_wCompleteCount++;



				// The first achievement is null if AddAchievement
				// returned null above.
				if(pAchievement != null && pAchievement.m_pAchievementTemplate != null)

				{

					szTemp	= StringData.GetStringData(StringData.CharacterObject_78, pAchievement.m_pAchievementTemplate.m_szTitleName.ToString());

				}



				if(SingleTon.MyChar.m_pInfoMain != null)

				{

					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(szTemp + szTemp1	, false);

				}

			}

		}

	}



	private void OnCS_MY_UPDATEACHIEVEMENT_ACK(Packet pPacket)

	{

		ushort	wID	= pPacket.ReadWord();



		Achievement pAchievement	= SingleTon.MyChar.m_AchievementList.AddAchievement(wID);



		if(pAchievement	!= null)

		{

			pAchievement.GetInfoPacket(pPacket);

		}

	}



	private void OnCS_MY_MYGUILDINFO_ACK(Packet pPacket)

	{

		// Any nonzero result is treated as a failure, and m_MyGuild is left as it was.
		byte bResult = pPacket.ReadByte();



		if(bResult > 0)

		{

			return;

		}



		if(m_MyGuild == null)

		{

			// The guild object is created on the first successful reply and reused after that, so
			// later replies overwrite its fields in place.
			m_MyGuild = new GuildInfo();

		}



		// 길드 정보 얻어옴

		m_MyGuild.GetInfoPacket(pPacket);



		m_ObjectInfo.m_dwGuildID	= m_MyGuild.m_dwID;

		m_ObjectInfo.m_szGuildName	= m_MyGuild.m_szName;



		// Level 1 is set only when this character is the guild master. Otherwise the level keeps
		// its old value until the member-list reply sets it from the member record. The
		// member-list request goes out after m_MyGuild exists, because its reply is dropped while
		// m_MyGuild is null.
		if(m_MyGuild.m_dwGuildMasterID == m_dwObjectID)

		{

			m_ObjectInfo.m_bGuildLevel	= 1;

		}



		// 길드원 리스트 요청

		SendCS_MY_MYGUILDMEMBERLIST_REQ();



		// 길드 한마디 리스트 요청

		SendCS_RL_GUILDCOMMENTLIST_REQ(1);



		// This global flag is set only on the success path.
		GlobalData.BInGuild = true;

	}



	private void OnCS_MY_MYGUILDMEMBERLIST_ACK(Packet pPacket)

	{

		byte bResult = pPacket.ReadByte();



		if(bResult > 0)

		{

			return;

		}



		// Without an earlier successful guild-info reply there is no guild object to hold the
		// members, so this reply is dropped.
		if(m_MyGuild == null)

		{

			return;

		}



		// 길드원 정보 얻어옴

		m_MyGuild.GetMemberInfoPacket(pPacket);



		// 가입승인대기 리스트 얻어옴

		m_MyGuild.GetEntryMemberInfoPacket(pPacket);



		// The level from this character's member record replaces the value set in the guild-info
		// handler. If the character is not in the member list, the level stays unchanged.
		GuildMember pGuildMember = m_MyGuild.GetGuildMember(m_dwObjectID);

		if(pGuildMember != null)

		{

			m_ObjectInfo.m_bGuildLevel	= pGuildMember.m_bLevel;

		}

		else	// 아직 길드원에는 없고 가입승인대기 상태라면

		{



		}



		// 길드원 화면 갱신

		if(UIManager.m_UIGuild != null)

		{

			UIGuild pUIGuild	= UIManager.m_UIGuild;

			pUIGuild.setGuildMemberList(m_MyGuild.m_GuildMemberMgr.GetList());

			pUIGuild.setGuildEntryMemberList(m_MyGuild.m_GuildEntryMemberMgr.GetList());

		}

		else

		{



		}

	}



	private void OnCS_MY_MYGUILDCHALLENGERESULT_ACK(Packet pPacket)

	{

		// 길드 도전과제 점수 정보 얻어옴

		if(m_MyGuildChallengeResult == null)

		{

			// The result object is created before the result byte is checked, so a failed reply
			// still leaves a non-null object holding its earlier or default values.
			m_MyGuildChallengeResult	= new GuildChallengeResult();

		}



		byte bResult = pPacket.ReadByte();



		if(bResult > 0)

		{

			OnPopupMessage("OnCS_MY_MYGUILDCHALLENGERESULT_ACK : " + bResult.ToString());				// 서버 오류

			return;

		}



		// The four values are read in this fixed packet order.
		m_MyGuildChallengeResult.m_wTotalGainPoint	= pPacket.ReadWord();

		m_MyGuildChallengeResult.m_wGainPoint		= pPacket.ReadWord();

		m_MyGuildChallengeResult.m_bChallengeResult	= pPacket.ReadByte();

		m_MyGuildChallengeResult.m_wCount			= pPacket.ReadWord();

	}



	private void OnCS_MY_MYGUILDRANK_ACK(Packet pPacket)

	{

		byte bResult = pPacket.ReadByte();



		if(bResult == 0)

		{

			// The reply carries one rank record. The manager is cleared first, so afterwards it
			// holds only this guild's rank.
			GuildRank pGuildRank	= new GuildRank();

			pGuildRank.GetInfoPacket(pPacket);



			m_GuildRankMgr.RemoveAll();



			m_GuildRankMgr.AddGuildRank(pGuildRank);



			if(UIManager.m_UIGuild != null)

			{

				UIManager.m_UIGuild.OnSetGuildRankList();

			}

		}

		else

		{



		}

	}



	#endregion



	#region IF 처리 Handler



	private void OnCS_IF_INVENTORYINFOLIST_ACK(Packet pPacket)

	{

		// A byte count caps the list at 255 inventories.
		byte bCount = pPacket.ReadByte();



		for(byte i = 0 ; i < bCount ; i ++)

		{

			// 인벤토리 정보 설정

			Inventory pInventory	= new Inventory();

			pInventory.GetInfoPacket(pPacket);

			// Each inventory goes to the brother's manager or to this character's by
			// IsBrotherInventory. An item-list request is then sent with its id inside the loop,
			// one request per inventory.
			if(pInventory.IsBrotherInventory() == false)

			{

				m_InventoryMgr.AddInventory(pInventory);

			}

			else

			{

				SingleTon.m_Brother.m_InventoryMgr.AddInventory(pInventory);

			}



			// 인벤토리 아이템 리스트 요청

			SendCS_IM_INVENTORYITEMLIST_REQ(pInventory.m_dwID);

		}



		// The popup is looked up by object name. When it is absent, both text updates in this
		// handler are skipped. Receiving this reply then sends the requests for the mission,
		// event, effect, friend, hostile, gift, post, message, guild, occupation and cost lists in
		// this order.
		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_79);

		}



		// 미션 정보 요청

		SendCS_IF_MISSIONLIST_REQ();



		// 이벤트 정보 요청

		SendCS_IF_EVENTLIST_REQ();



		// 괜찮은 효과(긍정적 효과) 리스트 요청

		SendCS_IF_POSITIVEEFFECTLIST_REQ();



		// 친구 리스트 요청

		SendCS_IF_FRIENDLIST_REQ();



		// 적대 관계 리스트 요청

		SendCS_IF_HOSTILELIST_REQ();



		// 받은 선물 리스트 요청

		SendCS_IF_RECVGIFTLIST_REQ();



		// 보낸 편지 리스트 요청

		SendCS_IF_SENDPOSTLIST_REQ();



		// 받은 편지 리스트 요청

		SendCS_IF_RECVPOSTLIST_REQ();



		// 메세지(소식) 리스트 요청

		SendCS_IF_MESSAGELIST_REQ();



		// 길드 정보 요청

		SendCS_MY_MYGUILDINFO_REQ();



		// 점령지 정보 로딩

		SendCS_IF_MAPOCCUPATIONLIST_REQ();



		// 비용 리스트 요청

		SendCS_IF_COSTINFOLIST_REQ();



		// The popup found earlier is reused, so its text is set twice in this call: once before
		// the requests are sent and once after.
		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup._szText = StringData.GetStringData(StringData.CharacterObject_80);

		}

	}



	private void OnCS_IF_INVENTORYINFO_ACK(Packet pPacket)

	{

		// 인벤토리 설정

		Inventory pInventory	= new Inventory();

		pInventory.GetInfoPacket(pPacket);

		if(pInventory.IsBrotherInventory() == false)	// 일반 인벤토리

		{

			// For an inventory id that is already known, only the width and height are copied over
			// and the rest of the parsed record is discarded. An unknown id adds the parsed
			// object.
			Inventory pMyInventory	= m_InventoryMgr.GetInventory(pInventory.m_dwID);

			if(pMyInventory != null)

			{

				pMyInventory.SetSize(pInventory.m_bWidth, pInventory.m_bHiehgt);

			}

			else

			{

				m_InventoryMgr.AddInventory(pInventory);

			}

		}

		else	// 동생 인벤토리

		{

			Inventory pBrotherInventory	= SingleTon.m_Brother.m_InventoryMgr.GetInventory(pInventory.m_dwID);

			if(pBrotherInventory != null)

			{

				pBrotherInventory.SetSize(pInventory.m_bWidth, pInventory.m_bHiehgt);

			}

			else

			{

				SingleTon.m_Brother.m_InventoryMgr.AddInventory(pInventory);

			}

		}

		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_81);

		}

	}



	private void OnCS_IF_MISSIONLIST_ACK(Packet pPacket)

	{

		// Both mission managers parse from the same packet, this character's first and then the
		// brother's, so this order must match the reply's layout.
		m_MissionMgr.GetInfoPacket(pPacket, GlobalData.g_MissionTemplateMgr);

		SingleTon.m_Brother.m_MissionMgr.GetInfoPacket(pPacket, GlobalData.g_MissionTemplateMgr);

		SingleTon.Brother.OnViewMissionList();



		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_82);

		}



		// The schedule list is requested only after missions arrive. The object-info requests for
		// revenge missions follow.
		SendCS_IF_SCHEDULELIST_REQ();



		OnSendMissionObjectInfo();

	}



	private void OnSendMissionObjectInfo()

	{

		// For each mission from GetRevengeList, object info is requested with that mission's
		// target type and id. OnCS_IF_OBJECTINFO_ACK later attaches the answers to matching
		// missions.
		ArrayList alMission = SingleTon.Brother.m_MissionMgr.GetRevengeList();

		for (int i = 0; i < alMission.Count; i++)

		{

			Mission mission = (Mission)alMission[i];

			this.SendCS_IF_OBJECTINFO_REQ(mission.m_bTargetType, mission.m_dwTargetID, 1, 1);

		}

	}



	private void OnCS_IF_MISSIONITEMLIST_ACK(Packet pPacket)

	{

		ushort wCount = pPacket.ReadWord();

		for (ushort i = 0; i < wCount; ++i)

		{

			uint dwMissionID = pPacket.ReadDWord();

			ushort dwRefItemID = pPacket.ReadWord();



			// Pairs whose mission id is not found are still read, which keeps the next pair
			// aligned.
			Mission mis = GetMission(dwMissionID);

			if (mis != null)

			{

				mis.m_wRefItemID = dwRefItemID;

			}

		}



		// The whole reward display is refreshed once, after all pairs are applied.
		if (UIManager.m_UIMission != null)

		{

			UIManager.m_UIMission.SetAllMissionRewardDisplay();

		}

	}



	private void OnCS_IF_MISSIONITEM_ACK(Packet pPacket)

	{

		uint dwMissionID = pPacket.ReadDWord();

		ushort wRefItemID = pPacket.ReadWord();



		Mission mis = GetMission(dwMissionID);

		// The reward display is refreshed only for a mission that was found.
		if (mis != null)

		{

			mis.m_wRefItemID = wRefItemID;



			if (UIManager.m_UIMission != null)

			{

				UIManager.m_UIMission.SetMissionRewardDisplay(dwMissionID);

			}

		}

	}



	private void OnCS_IF_MISSIONFRIENDINFO_ACK(Packet pPacket)

	{

		uint dwMissionID = pPacket.ReadDWord();

		uint dwFriendID = pPacket.ReadDWord();

		string szFriendName = pPacket.ReadString();



		// All fields are read before the lookup, so an unknown mission id still consumes the whole
		// record.
		Mission mis = GetMission(dwMissionID);

		if (mis != null)

		{

			mis.m_dwFriendID = dwFriendID;

			mis.m_szFriendName = szFriendName;

		}
	}



	private void OnCS_IF_SCHEDULELIST_ACK(Packet pPacket)

	{

		SingleTon.m_Brother.m_ScheduleMgr.GetInfoPacket(pPacket, GlobalData.g_ScheduleTemplateMgr);

		SingleTon.Brother.OnViewScheduleList();



		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_83);

		}



		FCNGUIBase objSchedule	= FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);

		if(objSchedule != null)

		{

			// The schedule window is rebuilt only when it exists and is active.
			if(objSchedule.active == true)

			{

				FCNGUISchedule pFCNGUISchedule	= objSchedule.GetComponent<FCNGUISchedule>();

				pFCNGUISchedule.CreateScheduleList();

				pFCNGUISchedule.ButtonVisibleSetting(false);

			}

		}



	}



	private void OnCS_IF_EVENTLIST_ACK(Packet pPacket)

	{

		SingleTon.m_Brother.m_EventMgr.GetInfoPacket(pPacket, GlobalData.g_EventTemplateMgr);

		SingleTon.Brother.OnViewEventList();



		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_84);

		}

	}



	private void OnCS_IF_EPISODELIST_ACK(Packet pPacket)

	{

		m_EpisodeMgr.GetInfoPacket(pPacket, GlobalData.g_EpisodeTemplateMgr);

	}



	private void OnCS_IF_MESSAGELIST_ACK(Packet pPacket)

	{

		m_MessageMgr.GetInfoPacket(pPacket);

		// The data-load request goes out when the message list arrives.
		SendCS_MY_DATALOAD_REQ();

		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_85);

		}

	}



	private void OnCS_IF_FRIENDLIST_ACK(Packet pPacket)

	{

		m_FriendMgr.GetInfoPacket(pPacket);



		ArrayList FriendArr	= m_FriendMgr.GetList();

		// After the friend list is parsed, one object-info request with type 1 is sent per friend.
		for(int i = 0 ; i < FriendArr.Count ; i ++)

		{

			Friend tempFriend	= (Friend)FriendArr[i];

			SendCS_IF_OBJECTINFO_REQ(1, tempFriend.m_dwObjectID, 1, 0);

		}

		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_86);

		}



		// This reply also tears down the login screen. The reference is nulled so the teardown
		// runs once, and UnloadUnusedAssets then frees the assets it no longer uses.
		if (m_pLoginMain != null)

		{

			m_pLoginMain.Destroy();

			m_pLoginMain = null;

			Resources.UnloadUnusedAssets();

		}

	}



	private void OnCS_IF_HOSTILELIST_ACK(Packet pPacket)

	{

		m_HostileMgr.GetInfoPacket(pPacket);



		ArrayList HostileArr	= m_HostileMgr.GetList();

		for(int i = 0 ; i < HostileArr.Count ; i ++)

		{

			Hostile tempHostile	= (Hostile)HostileArr[i];

			SendCS_IF_OBJECTINFO_REQ(1, tempHostile.m_dwObjectID, 1, 0);

		}

		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_87);

		}

	}



	private void OnCS_IF_FRIENDHOSTILELIST_ACK(Packet pPacket)

	{

		byte	bResult	= pPacket.ReadByte();



		if(bResult == 0)

		{

			uint	dwObjectID	= pPacket.ReadDWord();



			// A new manager is always built and parsed, so the packet is consumed even when the
			// friend is not found. When the friend is found, the new manager replaces the friend's
			// previous one.
			HostileMgr	pHostileMgr	= new HostileMgr();



			// Hostile 정보 얻어옴

			pHostileMgr.GetInfoPacket(pPacket);



			// 해당 친구의 객체 찾아서 HostileMgr에 설정

			Friend		pFriend		= m_FriendMgr.GetFriend(dwObjectID);

			if(pFriend != null)

			{

				pFriend.m_HostileMgr	= pHostileMgr;

			}

		}

		else

		{



		}

	}



	private void OnCS_IF_REQUESTMAKEUP_ACK(Packet pPacket)

	{

		// All four fields are read before the result is checked.
		byte bResult = pPacket.ReadByte();

		uint dwObjectID = pPacket.ReadDWord();

		string szObjectName = pPacket.ReadString();

		uint dwObjectID1 = pPacket.ReadDWord();



		if (bResult == 0)

		{

			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_88, szObjectName.ToString()));

		}

		else

		{

			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_89, bResult.ToString()));

		}

	}



	private void OnCS_IF_REPLYMAKEUP_ACK(Packet pPacket)

	{

		byte bResult = pPacket.ReadByte();

		uint dwObjectID = pPacket.ReadDWord();

		byte bType = pPacket.ReadByte();



		// Success shows nothing here; only a failure produces a popup with the result code.
		if (bResult == 0)

		{

		}

		else

		{

			OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_90, bResult.ToString()));

		}

	}



	public void OnDisplayNoticePopup(string szContent)

	{

		// Text is split into 15-character notices, each shown for 8 seconds. For example, 40
		// characters gives itimes = 2 + 1 = 3 and chunks of 15, 15 and 10. Exactly 15 characters
		// takes the single-notice branch, and an empty string adds one empty notice.
		int iTemp = szContent.Length;



		if (iTemp <= 15)

		{

			GlobalData.g_NoticeMgr.AddNotice(0, 0, szContent, 8.0f);

		}

		else

		{

			int itimes = iTemp / 15;

			if (iTemp % 15 > 0)

			{

				itimes++;

			}



			int iLastSize = iTemp;



			for (int i = 0; i < itimes; i++)

			{

				if (iLastSize >= 15)

				{

					string szTemp = szContent.Substring(i * 15, 15);

					GlobalData.g_NoticeMgr.AddNotice(0, 0, szTemp, 8.0f);

				}

				else

				{

					string szTemp = szContent.Substring(i * 15, iLastSize);

					GlobalData.g_NoticeMgr.AddNotice(0, 0, szTemp, 8.0f);
				}

				// iLastSize tracks the characters left. Once it drops below 15, the else branch
				// takes the remainder; at 30 characters there is no remainder, so the loop ends
				// after two full chunks.
				iLastSize -= 15;
			}
		}
	}
	
	/// <summary>
	/// This overload splits the text the same way as the one above and passes bType as the first
	/// AddNotice argument.
	/// </summary>
	public void OnDisplayNoticePopup(string szContent, byte bType)

	{

		int iTemp = szContent.Length;



		if (iTemp <= 15)

		{

			GlobalData.g_NoticeMgr.AddNotice(bType, 0, szContent, 8.0f);

		}

		else

		{

			int itimes = iTemp / 15;

			if (iTemp % 15 > 0)

			{

				itimes++;

			}



			int iLastSize = iTemp;



			for (int i = 0; i < itimes; i++)

			{

				if (iLastSize >= 15)

				{

					string szTemp = szContent.Substring(i * 15, 15);

					GlobalData.g_NoticeMgr.AddNotice(bType, 0, szTemp, 8.0f);
				}

				else

				{

					string szTemp = szContent.Substring(i * 15, iLastSize);

					GlobalData.g_NoticeMgr.AddNotice(bType, 0, szTemp, 8.0f);
				}

				iLastSize -= 15;
			}
		}

	}



	public void OnDisplayPopup(string szContent, string szTitle = "")

	{

		int iTemp = szContent.Length;



		// The content is cut into 20-character lines, each followed by a newline. For example, 45
		// characters gives 2 + 1 = 3 lines of 20, 20 and 5. Empty content gives no lines and
		// leaves only the heading.
		int itimes = iTemp / 20;

		if (iTemp % 20 > 0)

		{

			itimes++;

		}



		int iLastSize = iTemp;

		string szPopupMsg = StringData.GetStringData(StringData.CharacterObject_91);

		// A non-empty title replaces the default heading from the string table rather than adding
		// to it.
		if (szTitle.Length != 0)

		{

			szPopupMsg = szTitle + "\n";

		}



		for (int i = 0; i < itimes; i++)

		{

			if (iLastSize >= 20)

			{

				string szTemp = szContent.Substring(i * 20, 20);

				szPopupMsg = szPopupMsg + szTemp + "\n";

			}

			else

			{

				string szTemp = szContent.Substring(i * 20, iLastSize);

				szPopupMsg = szPopupMsg + szTemp + "\n";
			}

			iLastSize -= 20;
		}

		// Without m_pGameMain the text is shown as a popup. Otherwise the whole multi-line string
		// becomes a single 8-second notice.
		if (m_pGameMain == null)
			OnPopupMessage(szPopupMsg, true, false, true);
		else
			GlobalData.g_NoticeMgr.AddNotice(0, 0, szPopupMsg, 8.0f);
	}

	private void OnCS_IF_NOTICE_ACK(Packet pPacket)

	{

		byte bLocation = pPacket.ReadByte();

		string szContent = pPacket.ReadString();

		byte bCount = pPacket.ReadByte();



		// Location 1 splits the text into notices. Locations 2 and 3 show a popup without a title,
		// and 4 shows one with a string-table title. Any other value displays nothing.
		switch (bLocation)

		{

			case 1:

				OnDisplayNoticePopup(szContent);

				break;

			case 2:

				OnDisplayPopup(szContent, string.Empty);

				break;

			case 3:

				OnDisplayPopup(szContent, string.Empty);

				break;

			case 4:

				OnDisplayPopup(szContent, StringData.GetStringData(StringData.CharacterObject_537));

				break;

		}

	}



	private void OnCS_IF_GUILDINFOLIST_ACK(Packet pPacket)

	{

		byte bResult	= pPacket.ReadByte();

		// The count and page are read before the result byte is checked.
		ushort wInfoCount = pPacket.ReadWord();

		byte bPageCount = pPacket.ReadByte();



		if(bResult == 0)

		{

			m_GuildMgr.GetInfoPacket(pPacket);

			m_GuildMgr.m_nNowPage	= (int)bPageCount;

			// The total assumes 15 guilds per page plus one. For example, 29 guilds gives 1 + 1 =
			// 2 pages, but 30 gives 2 + 1 = 3, and 0 gives 1.
			m_GuildMgr.m_nTotalPage	= wInfoCount / 15 + 1;

		}

		else	// 서버 오류

		{

			string szValue = StringData.GetStringData(StringData.StringManager_98);

			OnPopupMessage(szValue);

		}



	}



	private void OnCS_IF_GUILDINFO_ACK(Packet pPacket)

	{

		byte bResult	= pPacket.ReadByte();



		if(bResult == 0)

		{

			uint dwID	= pPacket.ReadDWord();



			// A guild already in the manager is updated in place; an unknown id is added as a new
			// entry.
			GuildInfo	pGuildInfo	= m_GuildMgr.GetGuildInfo(dwID);

			if(pGuildInfo != null)	// 이미 존재한다면

			{

				pGuildInfo.GetInfoPacket(pPacket);

			}

			else					// 새롭게 추가한다면

			{

				pGuildInfo	= new GuildInfo();

				pGuildInfo.GetInfoPacket(pPacket);

				m_GuildMgr.AddGuildInfo(pGuildInfo);

			}

		}

		else	// 서버 오류

		{



		}

	}



	private void OnCS_IF_GUILDMEMBERLIST_ACK(Packet pPacket)

	{

		byte bResult	= pPacket.ReadByte();



		if(bResult == 0)

		{

			uint dwID	= pPacket.ReadDWord();



			// Member lists for guilds not already in the manager are ignored.
			GuildInfo	pGuildInfo	= m_GuildMgr.GetGuildInfo(dwID);

			if(pGuildInfo != null)	// 이미 존재한다면

			{

				pGuildInfo.GetMemberInfoPacket(pPacket);

			}

		}

	}



	private void OnCS_IF_GUILDMEMBER_ACK(Packet pPacket)

	{

		byte bResult	= pPacket.ReadByte();

		uint dwID		= pPacket.ReadDWord();

		uint dwMemberID	= pPacket.ReadDWord();



		if(bResult == 0)

		{

			GuildInfo pGuildInfo		= m_GuildMgr.GetGuildInfo(dwID);

			// When the id is this character's own guild, m_MyGuild takes the update instead of any
			// copy in m_GuildMgr.
			if(m_MyGuild != null && m_MyGuild.m_dwID == dwID)

			{

				pGuildInfo	= m_MyGuild;

			}



			GuildMember pGuildMember	= null;



			if(pGuildInfo != null)	// 길드정보가 이미 존재한다면

			{

				pGuildMember	= pGuildInfo.GetGuildMember(dwMemberID);

				if(pGuildMember != null)

				{

					pGuildMember.GetInfoPacket(pPacket);

				}

				else

				{

					pGuildMember	= new GuildMember();

					pGuildMember.GetInfoPacket(pPacket);

					pGuildInfo.m_GuildMemberMgr.AddGuildMember(pGuildMember);

				}

			}

			else	// 길드정보 없이 길드원 정보만 온다면

			{

				// With no guild to hold it, the member record is parsed and then discarded.
				pGuildMember	= new GuildMember();

				pGuildMember.GetInfoPacket(pPacket);

				return;

			}

		}

		else	// 서버 오류

		{



		}

	}



	private void OnCS_IF_GUILDRANKLIST_ACK(Packet pPacket)

	{

		byte bResult	= pPacket.ReadByte();

		byte bTotalPage = pPacket.ReadByte();

		if(bResult == 0)

		{

			// The rank list is replaced completely, not merged.
			m_GuildRankMgr.RemoveAll();



			m_GuildRankMgr.GetInfoPacket(pPacket);



			if(UIManager.m_UIGuild != null)

			{

				UIManager.m_UIGuild.OnSetGuildRankList();

				GuildRankView pView = UIManager.m_UIGuild.GuildRank_View;

				if(pView != null)

				{

					// The byte read as bTotalPage is what is passed to setNowPage.
					pView.setNowPage(bTotalPage);

				}



			}

		}

	}



	private void OnCS_IF_OBJECTGUILDINFO_ACK(Packet pPacket)

	{

		uint dwObjectID	= pPacket.ReadDWord();



		// 길드 정보 얻어옴

		uint dwGuildID		= pPacket.ReadDWord();

		string szGuildName	= pPacket.ReadString();



		// Only a matching hostile entry receives the guild id and name.
		Hostile pHostile	= m_HostileMgr.GetHostile(dwObjectID);

		if(pHostile != null)

		{

			pHostile.m_dwGuildID	= dwGuildID;

			pHostile.m_szGuildName	= szGuildName;

		}

	}



	private void OnCS_IF_SENDGIFTLIST_ACK(Packet pPacket)

	{

	}



	private void OnCS_IF_RECVGIFTLIST_ACK(Packet pPacket)

	{

		m_RecvGiftMgr.GetInfoPacket(pPacket);

		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_92);

		}

	}



	private void OnCS_IF_SENDPOSTLIST_ACK(Packet pPacket)

	{

		m_SendPostMgr.GetInfoPacket(pPacket);

	}



	private void OnCS_IF_RECVPOSTLIST_ACK(Packet pPacket)

	{

		m_RecvPostMgr.GetInfoPacket(pPacket);

		GameObject obj = GameObject.Find("LoginPopUp");

		if (obj != null)

		{

			RSGuiPopUp popup = obj.GetComponent<RSGuiPopUp>();

			popup.m_flagOk = false;

			popup._szText = StringData.GetStringData(StringData.CharacterObject_93);

		}

	}



	private void OnCS_IF_PRAISELIST_ACK(Packet pPacket)

	{

		m_PraiseMgr.GetInfoPacket(pPacket);

	}



	private void OnCS_IF_ESCORTLIST_ACK(Packet pPacket)

	{

		Escort tempEscort;



		ushort wCount = pPacket.ReadWord();

		for (ushort i = 0; i < wCount; i++)

		{

			tempEscort = new Escort();

			tempEscort.GetInfoPacket(pPacket);

			// Each escort record is parsed and passed to AddEscort.
			AddEscort(tempEscort);

		}

	}



	private void OnCS_IF_RECVESCORTLIST_ACK(Packet pPacket)

	{

		Escort tempEscort;



		ushort wCount = pPacket.ReadWord();

		for (ushort i = 0; i < wCount; i++)

		{

			tempEscort = new Escort();

			tempEscort.GetInfoPacket(pPacket);

			AddEscort(tempEscort);

		}

	}



	private void OnCS_IF_REGISTESCORTLIST_ACK(Packet pPacket)

	{

		Escort tempEscort;



		ushort wCount = pPacket.ReadWord();

		for (ushort i = 0; i < wCount; i++)

		{

			tempEscort = new Escort();

			// For the character's own registered escorts, the owner id and name are set from this
			// character after the record is parsed.
			tempEscort.GetMyInfoPacket(pPacket);

			tempEscort.m_dwObjectID = m_dwObjectID;

			tempEscort.m_szName = m_ObjectInfo.m_szName;

			AddEscort(tempEscort);

		}

	}



	private void OnCS_IF_OBJECTINFO_ACK(Packet pPacket)

	{

		byte bResult = pPacket.ReadByte();



		byte bCount1 = pPacket.ReadByte();

		byte bType = pPacket.ReadByte();



		

		// On failure the object id is read, the visited friend is cleared, and the handler returns
		// before FlagSetAchievementOnce is reset.
		if(bResult > 0)

		{

			uint dwObjectID = pPacket.ReadDWord();

			m_pVisitFriend	= null;

			return;

		}



		switch (bType)

		{



			// Type 1 carries an elder record, a brother record and optional equipment. The same
			// two new objects are shared by reference among the matching friend, hostile,
			// missions, wanted entries and the fake-friend visit.
			case 1:

				GameObjectInfo tempGameObject = new GameObjectInfo();

				tempGameObject.GetShortInfoPacket(pPacket);



				BrotherObjectInfo tempBrother = new BrotherObjectInfo();

				tempBrother.GetShortInfoPacket(pPacket);

				tempGameObject.m_dwBrotherID = tempBrother.m_dwObjectID;



				byte bCount2 = pPacket.ReadByte();

				if (bCount2 > 0)

				{

					tempBrother.GetEquipInfoPacket(pPacket);

				}



				Friend tempFriend	= GetFriend(tempGameObject.m_dwID);

				if(tempFriend != null)

				{

					tempFriend.SetDetailInfo(tempGameObject, tempBrother);

				}



				Hostile	tempHostile	= m_HostileMgr.GetHostile(tempGameObject.m_dwID);

				if(tempHostile != null)

				{

					tempHostile.SetDetailInfo(tempGameObject, tempBrother);

				}



				ArrayList alMissionElder = SingleTon.Brother.m_MissionMgr.GetMissionElderObject(tempGameObject.m_dwID);

				for (int i = 0; i < alMissionElder.Count; i++)

				{

					Mission ms = (Mission)alMissionElder[i];

					ms.m_pBrotherObject = tempBrother;

					ms.m_pElderObject = tempGameObject;

				}



				// For each wanted entry on this elder, the open mission UI is refreshed again, so
				// it runs once per entry.
				ArrayList tempWantedArr	= m_WantedMgr.GetWantedList(tempGameObject.m_dwID);

				for (int k=0; k<tempWantedArr.Count; k++)

				{

					Wanted pWanted	= (Wanted)tempWantedArr[k];

					pWanted.m_pBrotherInfo	= tempBrother;

					pWanted.m_pElderInfo	= tempGameObject;

					pWanted.m_flagLoad		= true;



					// Wanted UI

					FCNGUIBase pUIWanted	= FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);

					if(pUIWanted != null)

					{

						FCNGUIMission	pUIMission	= pUIWanted.GetComponent<FCNGUIMission>();

						pUIMission.WantedListAllSetting(tempBrother, tempGameObject);

					}

				}



				ArrayList alMission = SingleTon.Brother.m_MissionMgr.GetMissionBrotherObject(tempBrother.m_dwObjectID);

				for (int i = 0; i < alMission.Count; i++)

				{

					Mission ms = (Mission)alMission[i];

					ms.m_pBrotherObject = tempBrother;

					ms.m_pElderObject = tempGameObject;

				}



				VisitFakeFriendAck(tempGameObject, tempBrother);

				break;



			// Type 2 carries only a brother record, which is attached to the missions that name
			// that brother.
			case 2:

				BrotherObjectInfo tempBrother1 = new BrotherObjectInfo();

				tempBrother1.GetShortInfoPacket(pPacket);



				byte bCount3 = pPacket.ReadByte();

				if (bCount3 > 0)

				{

					tempBrother1.GetEquipInfoPacket(pPacket);

				}



				ArrayList alMissionBrother = SingleTon.Brother.m_MissionMgr.GetMissionBrotherObject(tempBrother1.m_dwObjectID);

				for (int i = 0; i < alMissionBrother.Count; i++)

				{

					Mission ms = (Mission)alMissionBrother[i];

					ms.m_pBrotherObject = tempBrother1;

				}



				break;



			case 3:

				break;

		}

		// This reset runs for every type, including 3 and unknown values, but not on the failure
		// path above.
		GlobalData.FlagSetAchievementOnce = false;
	}



	private void OnCS_IF_CONNECTINFO_ACK(Packet pPacket)

	{

		uint dwObjectID	= pPacket.ReadDWord();

		byte bStatus	= pPacket.ReadByte();



		RSTime dateLogout	= new RSTime();



		// A logout time follows only when the status is 0. Otherwise the friend gets a default
		// RSTime.
		if(bStatus == 0)

		{

			dateLogout.GetInfoPacket(pPacket);

		}



		Friend pFriend	= m_FriendMgr.GetFriend(dwObjectID);



		if(pFriend != null)

		{

			pFriend.SetStatus(bStatus);

			pFriend.m_dateLogout	= dateLogout;

		}



		Hostile	pHostile	= m_HostileMgr.GetHostile(dwObjectID);

		if(pHostile != null)

		{

			// 온라인 오프라인은 여기서 처리안하고 초기화시에 친구인지 적대관계인지를

			// 체크하고 친구일 경우만 IF_CONNECTIONINFO_REQ를 하도록한다.

		}



        // A matching entry in the search-result list gets only the status, not the logout time.
        pFriend = m_SearchFriendMgr.GetFriend(dwObjectID);



        if(pFriend != null)

        {

            pFriend.SetStatus(bStatus);

        }



	}



	private void OnCS_IF_COMMENTLIST_ACK(Packet pPacket)

	{

		Debug.Log("OnCS_IF_COMMENTLIST_ACK Call");



        uint dwObjectID = pPacket.ReadDWord();

		// Comments are stored for this character, a listed friend, or the fake friend being
		// visited whose id matches. In any other case the comments are not read.
		if(dwObjectID == m_dwObjectID)	// My Home

		{

			Debug.Log("OnCS_IF_COMMENTLIST_ACK Call : 1");

			// Comment

            ushort wCount = pPacket.ReadWord();

			// Each list is cleared before filling, so the reply replaces the old comments. The
			// title flag is only ever set to true here, so a flag set by an earlier reply stays
			// true.
			m_CommentMgr.RemoveAll();

            for (ushort j = 0; j < wCount; j++)

            {

                Comment tempComment = new Comment();

                tempComment.GetInfoPacket(pPacket);

                m_CommentMgr.AddComment(tempComment);

            }



            // Title Comment

            byte bCount = pPacket.ReadByte();

            if (bCount > 0)

            {

				m_CommentMgr.m_flagTitleComment	= true;

                m_CommentMgr.m_TitleComment.GetInfoPacket(pPacket);

            }



			if(UIManager.m_UICommunity != null)

			{

				UIManager.m_UICommunity.OnSetMyComment();

			}

		}

		else							// Other Home

		{

			Debug.Log("OnCS_IF_COMMENTLIST_ACK Call : 2");

			Friend pFriend	= m_FriendMgr.GetFriend(dwObjectID);

			if(pFriend != null)

			{

				Debug.Log("OnCS_IF_COMMENTLIST_ACK Call : 3");

				// Comment

	            ushort wCount = pPacket.ReadWord();

				pFriend.m_CommentMgr.RemoveAll();

	            for (ushort j = 0; j < wCount; j++)

	            {

	                Comment tempComment = new Comment();

	                tempComment.GetInfoPacket(pPacket);

	                pFriend.m_CommentMgr.AddComment(tempComment);

	            }



	            // Title Comment

	            byte bCount = pPacket.ReadByte();

	            if (bCount > 0)

	            {

					pFriend.m_CommentMgr.m_flagTitleComment	= true;

	                pFriend.m_CommentMgr.m_TitleComment.GetInfoPacket(pPacket);

	            }

			}

			else if(SingleTon.MyChar.m_pVisitFriend != null)

			{

				if(SingleTon.MyChar.m_pVisitFriend.m_bFakeFriend == true)

				{

					Debug.Log("OnCS_IF_COMMENTLIST_ACK Call : 4");

					if(SingleTon.MyChar.m_pVisitFriend.m_dwObjectID == dwObjectID)

					{

						Debug.Log("OnCS_IF_COMMENTLIST_ACK Call : 5");

						ushort wCount = pPacket.ReadWord();

						m_pVisitFriend.m_CommentMgr.RemoveAll();

						for (ushort j = 0; j < wCount; j++)

						{

							Comment tempComment = new Comment();

							tempComment.GetInfoPacket(pPacket);

							m_pVisitFriend.m_CommentMgr.AddComment(tempComment);

							Debug.Log("OnCS_IF_COMMENTLIST_ACK Call : 6");

						}



						// Title Comment

						byte bCount = pPacket.ReadByte();

						if (bCount > 0)

						{

							m_pVisitFriend.m_CommentMgr.m_flagTitleComment	= true;

							m_pVisitFriend.m_CommentMgr.m_TitleComment.GetInfoPacket(pPacket);

							Debug.Log("OnCS_IF_COMMENTLIST_ACK Call : 7");

						}





						Debug.Log(StringData.GetStringData(StringData.CharacterObject_667));

					}

				}

			}



			// The other-home wall is refreshed for any id that is not this character's, even when
			// no comments were stored.
			if(UIManager.m_UIOtherHome != null)

			{

				UIManager.m_UIOtherHome.SettingWall();

			}

		}

	}



	#endregion

}
