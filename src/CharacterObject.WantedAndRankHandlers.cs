/*
 * Handles server acknowledgement packets for the character: friend equipment, buffs, losses to an
 * attacker, wanted lists, survival ranking, guild battle timetables, map occupation, friend
 * search, top-100 lists, level-up gifts, level-ups and events. Packet fields are read one after
 * another, so each handler's read order must match the server's layout, and several fields are
 * read only when an earlier value allows it (guild ID nonzero, type byte, result code). Parsed
 * data goes into managers on this object or on SingleTon.MyChar and SingleTon.Brother. UI is
 * refreshed only when the matching UI object exists, so a closed screen never blocks the data
 * update.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class CharacterObject : MonoBehaviour,FCNGUICreateEventInterface {

    //반환처리 함수................................................................................
    private void OnCS_IF_OBJECTEQUIPINFO_ACK(Packet pPacket)
    {
        Byte bObjectType = pPacket.ReadByte();
        uint  dwObjectID  = pPacket.ReadDWord();
        // There are three cases: the ID is a brother object in m_FriendMgr, the visited friend is
        // a fake friend kept outside that manager, or neither.
        Friend tagFriend = m_FriendMgr.GetBrotherObject(dwObjectID);
        if (tagFriend != null)
        {
            // Equipment is parsed before status because both reads consume the same packet in
            // sequence.
            tagFriend.m_pBrotherInfo.GetEquipInfoPacket(pPacket);
            tagFriend.m_pBrotherInfo.GetStatusInfoPacket(pPacket);
            // The scene switches only when the friend currently being visited is the one this
            // packet describes; any other friend just has its cached info updated.
            if (SingleTon.MyChar.m_pVisitFriend != null && SingleTon.MyChar.m_pVisitFriend.m_pBrotherInfo.m_dwObjectID == dwObjectID)
            {
                // The scene load is followed by garbage collection and unloading of unused assets,
                // so the previous scene's assets are released.
                Application.LoadLevel("FriendInfoMode");
                GlobalData.GabageCollect();
                GlobalData.UnLoadUnusedAssets();
            }
        }
        else
        {
            // A fake visit friend is never in m_FriendMgr, so its info is filled directly on
            // m_pVisitFriend.
            if (SingleTon.MyChar.m_pVisitFriend != null && SingleTon.MyChar.m_pVisitFriend.m_bFakeFriend == true)
            {
                if (SingleTon.MyChar.m_pVisitFriend.m_pBrotherInfo.m_dwObjectID == dwObjectID)
                {
                    SingleTon.MyChar.m_pVisitFriend.m_pBrotherInfo.GetEquipInfoPacket(pPacket);
                    SingleTon.MyChar.m_pVisitFriend.m_pBrotherInfo.GetStatusInfoPacket(pPacket);
                    Application.LoadLevel("FriendInfoMode");
                    GlobalData.GabageCollect();
                    GlobalData.UnLoadUnusedAssets();
                }
                // This returns for any fake visit friend, even when the ID did not match, so the
                // fallback below runs only when no fake friend is being visited.
                return;
            }
            tagFriend = new Friend();
            tagFriend.m_pBrotherInfo.GetEquipInfoPacket(pPacket);
        }
    }
    private void OnCS_IF_POSITIVEEFFECTLIST_ACK(Packet pPacket)
    {
        // This object's manager parses first, then Brother's manager parses from the same Packet
        // object, so the call order must stay as it is.
        m_PositiveEffectMgr.GetInfoPacket(pPacket);

        SingleTon.Brother.m_PositiveEffectMgr.GetInfoPacket(pPacket);

        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            // The brother display refreshes only when the info main screen exists.
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnSetPositiveEffect();
        }
    }
    private void OnCS_IF_BROTHERATTACKER_ACK(Packet pPacket)
    {
        byte    bAttackerType;
        uint    dwAttackerID;
        string  szAttackerName;
        uint    dwLostMoney;
        byte    bLostItemCount;
        // Fields arrive in this order: attacker type, attacker ID, name, lost money, lost item
        // count.
        bAttackerType   = pPacket.ReadByte();
        dwAttackerID    = pPacket.ReadDWord();
        szAttackerName  = pPacket.ReadString();
        dwLostMoney     = pPacket.ReadDWord();
        bLostItemCount  = pPacket.ReadByte();
        // The attacker details are kept on this object for later use.
        m_bAttackerType = bAttackerType;
        m_dwAttackerID  = dwAttackerID;
        m_szAttackerName= szAttackerName;
        m_dwLostMoney   = dwLostMoney;
        m_bLostItemCount= bLostItemCount;
        // Schedule-result money is set to zero on every attacker report, whatever the amount lost.
        SingleTon.MyChar.m_ScheduleResult.m_dwMoney = 0;
        // This is a clamped subtraction on a byte. With 5 items and 3 lost, the result is 2. With
        // 5 items and 7 lost (or exactly 5), it becomes 0 instead of wrapping around.
        if  ( SingleTon.MyChar.m_ScheduleResult.m_bItemCount > bLostItemCount )
        {
            SingleTon.MyChar.m_ScheduleResult.m_bItemCount -= bLostItemCount;
        }
        else
        {
            SingleTon.MyChar.m_ScheduleResult.m_bItemCount = 0;
        }

        // This uses the same clamp for uint money. With 100 and a loss of 150, the result is 0
        // instead of wrapping to a value near 4.29 billion.
        if  ( SingleTon.Brother.m_BrotherInfo.m_dwMoney > dwLostMoney )
        {
            SingleTon.Brother.m_BrotherInfo.m_dwMoney -= dwLostMoney;
        }
        else
        {
            SingleTon.Brother.m_BrotherInfo.m_dwMoney = 0;
        }

        // notice 처리
        string strTemp = string.Empty;
        // The message variant depends on what was lost: money and items, money only, or items
        // only. If both are zero, strTemp stays empty.
        if ( dwLostMoney > 0 )
        {
            if ( bLostItemCount > 0 )
            {
                strTemp = StringData.GetStringData(StringData.CharacterObject_94, dwLostMoney.ToString(), bLostItemCount.ToString());
            }
            else
            {
                strTemp = StringData.GetStringData(StringData.CharacterObject_95, dwLostMoney.ToString());
            }
        }
        else
        {
            if ( bLostItemCount > 0 )
            {
                strTemp = StringData.GetStringData(StringData.CharacterObject_96, bLostItemCount.ToString());
            }
        }

        // The length check keeps the empty string (nothing lost) from producing a notice.
        if ( strTemp.Length > 1 )	GlobalData.g_NoticeMgr.AddNotice (0, 0, strTemp, 8.0f);

    }
    private void OnCS_IF_WANTEDLIST_ACK(Packet pPacket)
    {
        byte    bFlagAll;
        ushort  wTotalCount;
        byte    bCurCount;
        // bFlagAll picks the layout. A value of 0 is followed by a total and the list. Any other
        // value adds a current-count byte before the list.
        bFlagAll = pPacket.ReadByte();

        // The mission UI may not be open. ui is null whenever baseUI is null, and both UI calls
        // below check baseUI first.
        FCNGUIBase baseUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
        FCNGUIMission ui = baseUI != null ? baseUI.GetComponent<FCNGUIMission>() : null;
        if (bFlagAll == 0)
        {
            // The total is read to keep the packet position right. The stored total comes from the
            // manager's own count instead.
            wTotalCount = pPacket.ReadWord();
            m_WantedMgr.GetInfoPacket(pPacket);
            m_WantedMgr.m_wTotalCount = (ushort)m_WantedMgr.GetCount();
            // In this mode the current count is fixed at 1.
            m_WantedMgr.m_bCount = 1;
            if (baseUI != null)
            {
                ui.GetWantedPage(bFlagAll, 0, 0);
            }

        }
        else
        {
            wTotalCount = pPacket.ReadWord();
            bCurCount = pPacket.ReadByte();
            m_WantedMgr.GetInfoPacket(pPacket);
            m_WantedMgr.m_wTotalCount = wTotalCount;
            m_WantedMgr.m_bCount = bCurCount;

            if (baseUI != null)
            {
                ui.GetWantedPage(bFlagAll, wTotalCount, bCurCount);               
            }

            if (UIManager.m_UIMission != null)
            {
                // Pages hold 15 entries. A total of 15 gives 1 page, 16 gives 16/15+1 = 2, and 40
                // gives 40/15+1 = 3.
                if (wTotalCount == 15)
                {
                    UIManager.m_UIMission.m_nWantedMaxPage = 1;
                }
                else
                {
                    UIManager.m_UIMission.m_nWantedMaxPage = (wTotalCount / 15) + 1;
                }
            }

        }
        if (UIManager.m_UIMission != null)
        {
            // The mission UI receives the list the manager returns.
            UIManager.m_UIMission.m_WantedList = m_WantedMgr.GetList();
        }

        /* 서버에서 보내주는 ObjectInfo가 Total은 Friend와 겹쳐서 
         * 클라에서 없을 수 있는 경우 CS_IF_OBJECTINFO_REQ 호출되도록 처리
         */
        ArrayList tempArrayList = m_WantedMgr.GetList();
        // One object-info request is sent per entry whose m_flagLoad is false, so N unloaded
        // entries produce N requests.
        for( int i = 0; i < tempArrayList.Count; i++ )
        {
            Wanted tempWanted = (Wanted)tempArrayList[i];
            if( tempWanted.m_flagLoad == false )
            {
                SingleTon.MyChar.SendCS_IF_OBJECTINFO_REQ( 1, tempWanted.m_dwObjectID, 1, 0 );
            }
        }
    }
    /// <summary>
    /// 생존 랭킹 리스트
    /// </summary>
    private void OnCS_IF_SURVIVALRANKLIST_ACK(Packet pPacket)
    {
        // Parsing is handed to the mission UI. If that UI is not open, the packet is not read here
        // at all.
        FCNGUIBase baseUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
        if (baseUI != null)
        {
            FCNGUIMission ui = baseUI.GetComponent<FCNGUIMission>();
            ui.SurvivalList(pPacket);
        }
    }

    /// <summary>
    /// 내 생존 랭킹
    /// </summary>
    private void OnCS_IF_SURVIVALRANKINFO_ACK(Packet pPacket)
    {
        SurvivalRankData rankData = new SurvivalRankData();

        // Fields are read in wire order: account, name, level, rank, win count, then the update
        // time built from the packet by RSTime.
        rankData.DwAccountID = pPacket.ReadDWord();

        rankData.SzName = pPacket.ReadString();

        rankData.WLevel = pPacket.ReadWord();

        rankData.DwRank = pPacket.ReadDWord();

        rankData.DwWinCount = pPacket.ReadDWord();

        rankData.DateUpdate = new RSTime(pPacket);
        

        // The parsed rank data is only passed on when the mission UI is open. Otherwise it is
        // dropped.
        FCNGUIBase baseUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
        if (baseUI != null)
        {
            FCNGUIMission ui = baseUI.GetComponent<FCNGUIMission>();
            ui.Survival_MyInfoSet(rankData.SzName, rankData.WLevel, rankData.DwRank, rankData.DwWinCount, rankData.DateUpdate);
        }

    }

    /*
        GUILDBATTLETIMETABLE_INFO
        {
            BYTE  btArrayCount; // 5

            길드전 정보
            GUILDBATTLETIMETABLE_INFO_ARRAY
            {
                WORD    wGuildBattleTimeTableID;
                BYTE    bPoint1;
                BYTE    bPoint2;
                BYTE    bPoint3;
                BYTE    bPoint4;
                BYTE    bPoint5;
                BYTE    bStartDayOfWeek;
                BYTE    bStartHour;
                BYTE    bStartMinute;
                BYTE    bEndHour;
                BYTE    bEndMinute;
            }
        }
     */
	/// <summary>
	/// 길드 - 특정 맵에서 동시에 진행하는 길드전 시간표 받기 : 클라 처리 목록 확인
	/// </summary>
	/// <param name="pPacket">P packet.</param>
	private void OnCS_IF_GUILDBATTLETIMETABLE_ACK(Packet pPacket) {
		// The loop runs for the count the server sends, whatever the block comment above lists.
		byte btArrayCount = pPacket.ReadByte();

		for (byte i = 0; i < btArrayCount; ++i) {
			ushort wGuildBattleTimeTableID = pPacket.ReadWord();

			// Every entry carries exactly five point bytes, read before the day and time fields.
			byte[] bPointArray = new byte[5] { 0, 0, 0, 0, 0 };
			bPointArray[0] = pPacket.ReadByte();
			bPointArray[1] = pPacket.ReadByte();
			bPointArray[2] = pPacket.ReadByte();
			bPointArray[3] = pPacket.ReadByte();
			bPointArray[4] = pPacket.ReadByte();
			byte bStartDayOfWeek = pPacket.ReadByte();
			byte bStartHour = pPacket.ReadByte();
			byte bStartMinute = pPacket.ReadByte();
			byte bEndHour = pPacket.ReadByte();
			byte bEndMinute = pPacket.ReadByte();
				
			// One info object is built per entry, and that same instance is shared by all of the
			// entry's nonzero points.
			GuildBattleTimeTableInfo gbtInfo = new GuildBattleTimeTableInfo();
			gbtInfo.bStartDayOfWeek = bStartDayOfWeek;
			gbtInfo.bStartHour = bStartHour;
			gbtInfo.bStartMinute = bStartMinute;
			gbtInfo.bEndHour = bEndHour;
			gbtInfo.bEndMinute = bEndMinute;

			// A zero point marks an empty slot. Points {3,0,7,0,0} register the entry under 3 and
			// 7 only.
			for (byte j = 0; j < 5; ++j) {
				byte bPoint = bPointArray[j];

				if (bPoint != 0) {
					// The same gbtInfo instance is passed for every point, so a change to it
					// through one point shows under the others.
					m_MapOccupationMgr.addBattleTimeTable(bPoint, gbtInfo);
				}
			}
		}

	}
	//맵 점령 목록
	private void OnCS_IF_MAPOCCUPATIONLIST_ACK(Packet pPacket)
	{
		ushort awMapCount = pPacket.ReadWord();
		for( short i = 0; i < awMapCount; ++i)
		{
			ushort awMapID = pPacket.ReadWord();
			uint adwGuildID = pPacket.ReadDWord();
			byte bInGuildBattle = 0;
			uint adwTollMoney = 0;
			
				
			// Entries vary in length. The in-battle flag and toll are present only for occupied
			// maps (guild ID nonzero).
			if (adwGuildID != 0) {
				bInGuildBattle = pPacket.ReadByte();
				adwTollMoney = pPacket.ReadDWord();
			}
			// The map template is looked up by ID and wrapped in a new occupation info object.
			PlaceDataTemplate mapTemplate = GlobalData.g_PlaceDataTemplateMgr.GetPlaceDataTemplate(awMapID);
			MapOccupationInfo mapOccupationInfo = new MapOccupationInfo(mapTemplate);

			mapOccupationInfo.DwGuildID = adwGuildID;
			// Guild battle is enabled only for an occupied map that is not in battle. Guild 5 with
			// flag 0 gives true. Guild 0, or flag 1, gives false.
			if (bInGuildBattle == 0 && adwGuildID != 0)
				mapOccupationInfo.GuildBattleEnable = true;
			else
				mapOccupationInfo.GuildBattleEnable = false;
				// Despite the indentation, this assignment is outside the else and runs for every
				// entry. Unoccupied maps get 0.
				mapOccupationInfo.DwTollMoney = adwTollMoney;


			
			// Entries go into SingleTon.MyChar's occupation manager.
			SingleTon.MyChar.m_MapOccupationMgr.AddData(mapOccupationInfo);
		}
		       
       
	}
    //맵 점령 정보
    private void OnCS_IF_MAPOCCUPATIONINFO_ACK(Packet pPacket)
    {
        ushort awMapID = pPacket.ReadWord();
        uint adwGuildID = pPacket.ReadDWord();

        // The map and guild IDs are stored before the branch, so the detail always names the map.
        SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.wMapID = awMapID;
        SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.dwOccupationGuildID = adwGuildID;
		// The remaining detail fields come only for an occupied map, and they must be read in this
		// order, ending with the occupation time.
		if( adwGuildID != 0)
		{
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.dwTollMoney							= pPacket.ReadDWord();
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.szGuildName							= pPacket.ReadString();
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.dwMasterID							= pPacket.ReadDWord();
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.szMasterName						= pPacket.ReadString();
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.wMasterLevel						= pPacket.ReadWord();
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.dwRank								= pPacket.ReadDWord();
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.wMemberCount						= pPacket.ReadWord();
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.wMapOccupationCount				= pPacket.ReadWord();
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.bInGuildBattle						= pPacket.ReadByte();
			SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.dateOccupation						= new RSTime(pPacket);
			
			// The entry from GetData is used without a null check, so the map must already be in
			// the manager, as the list handler puts it there.
			MapOccupationInfo mapOccupationInfo = SingleTon.MyChar.m_MapOccupationMgr.GetData(awMapID);
			mapOccupationInfo.DwGuildID = adwGuildID;
			// The guild is nonzero on this path, so battle enablement depends only on the
			// in-battle flag.
			if (SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.bInGuildBattle == 0)
				mapOccupationInfo.GuildBattleEnable = true;
			else
				mapOccupationInfo.GuildBattleEnable = false;
			
		}
        else
        {
            // The detail is reset, then the map ID is set again so the detail still identifies the
            // unoccupied map.
            SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.reset();
            SingleTon.MyChar.m_MapOccupationMgr._MapOccupationDetail.wMapID = awMapID;
			MapOccupationInfo mapOccupationInfo = SingleTon.MyChar.m_MapOccupationMgr.GetData(awMapID);
			// Only the guild ID is cleared on the list entry. GuildBattleEnable and the toll keep
			// their earlier values.
			mapOccupationInfo.DwGuildID = 0;
        }

    }


    // 내가 수배를 등록했다는 통보
    private void OnCS_IF_MAKEWANTED_ACK(Packet pPacket)
    {
		byte bResult = pPacket.ReadByte();

		// On success, the rest of the packet is a wanted record. On failure, only the result code
		// was sent.
		if (bResult == (byte)Define.RESULT_WANTED_REG.eRESULT_OK)
		{
			Wanted pWanted	= new Wanted();
			pWanted.GetInfoPacket( pPacket );

		    // A popup shows the target's name, then a notice shows the money.
		    string strTemp = StringData.GetStringData(StringData.CharacterObject_97, pWanted.m_szName.ToString());
		    OnPopupMessage(strTemp);

			strTemp = StringData.GetStringData(StringData.CharacterObject_98, pWanted.m_dwMoney.ToString());

		    GlobalData.g_NoticeMgr.AddNotice(0, 0, strTemp, 8.0f);		//notice처리

			// The new record goes into m_WantedMgr, and the mission UI list is cleared and rebuilt
			// from the full list.
			m_WantedMgr.AddWanted(pWanted);

            FCNGUIBase ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
            if (ui != null)
            {
                FCNGUIMission mission = ui.GetComponent<FCNGUIMission>();
                mission.WantedListAllClear();
                mission.WantedList(m_WantedMgr.GetList());
            }
		}
		else
		{
            // The fallback text embeds the raw result code. The switch replaces it for known
            // codes, and any other code keeps this text.
            string strTemp = StringData.GetStringData(StringData.CharacterObject_99, bResult.ToString());
			
            switch (bResult) 
			{
			case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_SPACE:
                strTemp = StringData.GetStringData(StringData.CharacterObject_100);	// 대상 저장 공간이 없습니다.
				break;
			case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_SMALL_MONEY:
                strTemp = StringData.GetStringData(StringData.CharacterObject_101);	// 의뢰 돈이 부족합니다.
				break;
			case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_SELF_MAKE:
                strTemp = StringData.GetStringData(StringData.CharacterObject_102);	// 자기자신에 대해서 수배를 의뢰할 수 없습니다.
				break;
			case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_EXIST:
                strTemp = StringData.GetStringData(StringData.CharacterObject_103);	// 이미 수배를 의뢰되어 있습니다.
				break;
			case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_TIME_WAIT:
                strTemp = StringData.GetStringData(StringData.CharacterObject_104);	// 수배 의뢰 후 하루가 지나지 않았습니다.
				break;
			case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_DEL_LIST:
                strTemp = StringData.GetStringData(StringData.CharacterObject_105);	// 삭제될 수배 리스트에 존재합니다.
				break;

            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_REMOVE_STATE:
                strTemp = StringData.GetStringData(StringData.CharacterObject_106);        // 사망 상태에서는 의뢰를 할 수 없습니다.
                break;
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_POLICE:
                strTemp = StringData.GetStringData(StringData.CharacterObject_107);        // 치안 0이면 수배 의뢰를 할 수 없습니다.
                break;
	        // PvP배틀맵/길드전에 수배의뢰가 불가능한 맵일때 처리할 사항
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_RIGHT_MAP:
                strTemp = StringData.GetStringData(StringData.CharacterObject_108);        // 수배의뢰가 불가능합니다.\n조금 뒤에 다시 시도해 주시기 바랍니다.
		        break;
		    // 이벤트중일 수배의뢰가 불가능한 맵일때 처리할 사항
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_EVENTING:
                strTemp = StringData.GetStringData(StringData.CharacterObject_109);        // 이벤트 중에는 수배의뢰를 할 수 없습니다.\n잠시후 수배의뢰 해 주시기 바랍니다.
                break;
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_SETTING_MAP:
                strTemp = StringData.GetStringData(StringData.CharacterObject_110);        // 도망가시기 전에는 의뢰하실수 없습니다. 도망가시기 바랍니다.
                break;
			case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_LEVEL_LIMIT:
                strTemp = StringData.GetStringData(StringData.CharacterObject_111);        // 6레벨 이하와 40레벨 이상에서는 수배 의뢰를 할 수 없습니다.
				break;
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_BRIGADE_TIME:
                strTemp = StringData.GetStringData(StringData.CharacterObject_112);        // 브리가드 제재 중에는 의뢰를 할 수 없습니다.
                break;
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_MATCH_TARGET_LEVEL:
                // Unlike the neighbouring cases, this case takes its text ID without an inline
                // gloss.
                strTemp = StringData.GetStringData(StringData.CharacterObject_113);
                break;
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_LOCATION:
                strTemp = StringData.GetStringData(StringData.CharacterObject_114);        // 의뢰한 유저의 위치로 접근할 수 없습니다.
                break;
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_FIND_USER:
                strTemp = StringData.GetStringData(StringData.CharacterObject_115);      // 등록기간 이나 게임 서버에 존재하지 않습니다.
                break;
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_GOVERNMENT_POLICE:
                strTemp = StringData.GetStringData(StringData.CharacterObject_116);       // 협의회원은 공권력의 단속을 피할수 없어 의뢰를 할 수 없습니다.
                break;
			case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_LONG_Y:
                strTemp = StringData.GetStringData(StringData.CharacterObject_117);	// 현상수배는 Y도 이상일 경우 의뢰하실 수 없습니다.
				break;
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_BATTLE_STATE:
                strTemp = StringData.GetStringData(StringData.CharacterObject_538);       // 길드전 중인 구성원에게는 수배를 의뢰 하실 수 없습니다.
                break;
            case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_MY_BATTLE_STATE:
                strTemp = StringData.GetStringData(StringData.CharacterObject_539);        // 길드전 중에는 수배를 의뢰 하실 수 없습니다.
				break;
			case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_SUMMITID:
				strTemp = StringData.GetStringData(StringData.CharacterObject_619);		// 캐릭터 선택 후 이용하실 수 있습니다.
				break;
			default:
				break;
			}
		    OnPopupMessage(strTemp);
        }
    }

    // 다른사람까지도 수배가 생겼다는걸 통보
    private void OnCS_IF_ADDWANTED_ACK(Packet pPacket)
    {
		byte bResult = pPacket.ReadByte();

		// This uses the same result scheme as the make-wanted handler, but it reports a wanted
		// record that may come from another player.
		if (bResult == (byte)Define.RESULT_WANTED_REG.eRESULT_OK)
		{
			Wanted pWanted	= new Wanted();
			pWanted.GetInfoPacket( pPacket );
            string strTemp;
			// The notice shows the name plus "$" and the registered money. The popup gets that
			// text with the total-money string appended.
			strTemp = StringData.GetStringData(StringData.CharacterObject_118, pWanted.m_szName.ToString());
            strTemp += "\n$" + pWanted.GetRegistMyMoney();
			GlobalData.g_NoticeMgr.AddNotice(0, 0, strTemp, 8.0f);		//notice처리
            strTemp += StringData.GetStringData(StringData.CharacterObject_119, pWanted.m_dwMoney.ToString());

		    OnPopupMessage(strTemp);

			// The record is removed by m_dwID before it is added, so an existing entry with that
			// ID is replaced, not duplicated.
			m_WantedMgr.RemoveWanted(pWanted.m_dwID);
			m_WantedMgr.AddWanted(pWanted);

            FCNGUIBase ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
            if(ui != null)
            {
                FCNGUIMission mission = ui.GetComponent<FCNGUIMission>();
                mission.WantedListAllClear();
                mission.WantedList( m_WantedMgr.GetList() );
            }
		}
		else
		{
            // This handles fewer codes than the make-wanted handler, and the level-limit case uses
            // a different text ID. Unhandled codes keep the fallback text with the number.
            string strTemp = StringData.GetStringData(StringData.CharacterObject_99, bResult.ToString());
			
            switch (bResult)
            {
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_SPACE:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_100);	// 대상 저장 공간이 없습니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_SMALL_MONEY:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_101);	// 의뢰 돈이 부족합니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_SELF_MAKE:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_102);	// 자기자신에 대해서 수배를 의뢰할 수 없습니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_EXIST:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_103);	// 이미 수배를 의뢰되어 있습니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_TIME_WAIT:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_104);	// 수배 의뢰 후 하루가 지나지 않았습니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_DEL_LIST:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_105);	// 삭제될 수배 리스트에 존재합니다.
                    break;

                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_REMOVE_STATE:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_106);        // 사망 상태에서는 의뢰를 할 수 없습니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_POLICE:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_107);        // 치안 0이면 수배 의뢰를 할 수 없습니다.
                    break;
                // PvP배틀맵/길드전에 수배의뢰가 불가능한 맵일때 처리할 사항
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_RIGHT_MAP:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_108);        // 수배의뢰가 불가능합니다.\n조금 뒤에 다시 시도해 주시기 바랍니다.
                    break;
                // 이벤트중일 수배의뢰가 불가능한 맵일때 처리할 사항
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_EVENTING:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_109);        // 이벤트 중에는 수배의뢰를 할 수 없습니다.\n잠시후 수배의뢰 해 주시기 바랍니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_SETTING_MAP:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_110);        // 도망가시기 전에는 의뢰하실수 없습니다. 도망가시기 바랍니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_LEVEL_LIMIT:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_120);        // 6레벨 이하와 40레벨 이상에서는 수배 의뢰를 할 수 없습니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_NOT_BRIGADE_TIME:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_112);        // 브리가드 제재 중에는 의뢰를 할 수 없습니다.
                    break;
                case (byte)Define.RESULT_WANTED_REG.eRESULT_ERROR_MY_BATTLE_STATE:
                    strTemp = StringData.GetStringData(StringData.CharacterObject_539);       // 길드전 중에는 수배를 의뢰 하실 수 없습니다.
                    break;
                default:
                    break;
            }
            OnPopupMessage(strTemp);
        }
    }

    // 수배 삭제
    private void OnCS_IF_DELWANTED_ACK(Packet pPacket)
    {
        uint tempWanteID;
        tempWanteID = pPacket.ReadDWord();
        // The record is removed by wanted ID, then the open mission UI is rebuilt from the
        // remaining list.
        m_WantedMgr.RemoveWanted(tempWanteID);

        FCNGUIBase uiMgrBase = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
        if (uiMgrBase != null)
        {
            FCNGUIMission ui = uiMgrBase.GetComponent<FCNGUIMission>();
            ui.WantedListAllClear();
            ui.WantedList(m_WantedMgr.GetList());
        }
    }

    private void OnCS_IF_SEARCHFRIEND_ACK(Packet pPacket)
    {
		byte bCount;
		uint dwObjectID;
		string szName;
		ushort wLevel;
		ushort wClose;
		ushort wDistance;
		byte bFlagConnect;
		uint dwRank;
		ushort wTitleID;
		Friend pFriend;
		byte bResult;
		string szPopupMessage;

		bResult = pPacket.ReadByte();
		
		// A result of 0 means success, and the stored search results are replaced wholesale.
		if (bResult == 0)
		{
			m_SearchFriendMgr.RemoveAll();
			bCount = pPacket.ReadByte();
			// Each record is read as: ID, name, level, close, distance, one word read and
			// discarded, connect flag, rank, title.
			for (int i=0; i < bCount; ++i)
			{
				dwObjectID=pPacket.ReadDWord();
				szName=pPacket.ReadString();
				wLevel=pPacket.ReadWord();
				wClose=pPacket.ReadWord();
				wDistance=pPacket.ReadWord();
				pPacket.ReadWord();
				bFlagConnect=pPacket.ReadByte();
				dwRank=pPacket.ReadDWord();
				wTitleID=pPacket.ReadWord();
				pFriend = new Friend();
				pFriend.m_dwObjectID = dwObjectID;
				pFriend.m_szName = szName;
				pFriend.m_wLevel = wLevel;
				pFriend.m_wClose = wClose;
				pFriend.m_bFlagConnect = bFlagConnect;
				pFriend.m_dwRank = dwRank;
				pFriend.m_wTitleID = wTitleID;
				// The status is derived from the same connect flag stored just above.
				pFriend.SetStatus(bFlagConnect);
				m_SearchFriendMgr.AddFriend(pFriend);
			}
		    
		    if (UIManager.m_UICommunity != null)
		    {
		        UIManager.m_UICommunity.OnUpdateSearchlist();	
		    }  
		}
		else
		{
			// The fallback text carries the result code. Only the whisper-blocked code gets its
			// own text.
			szPopupMessage = StringData.GetStringData(StringData.CharacterObject_121, bResult.ToString());
			switch (bResult) {
				case (byte)Define.RESULT_SEARCHFRIEND.eRESULT_ERROR_NOT_WHISPER:
					szPopupMessage = StringData.GetStringData(StringData.LoginMain_6);	/// 현재 귓속말을 차단 하셨습니다.
					break;
                default:
					break;
			}
			OnPopupMessage(szPopupMessage);
		}
	}

	private void OnCS_IF_MATCHFRIEND_ACK(Packet pPacket)
	{
		byte bCount;
		uint dwObjectID;
		string szName;
		ushort wLevel;
		ushort wClose;
		ushort wDistance;
		byte bFlagConnect;
		uint dwRank;
		ushort wTitleID;
		Friend pFriend;
		byte bResult;

		bResult = pPacket.ReadByte();
		// The record layout is the same as in search results, but the records fill
		// m_MatchFriendMgr and refresh the recommend list.
		if (bResult == 0) {
			m_MatchFriendMgr.RemoveAll();
			bCount = pPacket.ReadByte();
			for (int i=0; i < bCount; ++i){
				dwObjectID=pPacket.ReadDWord();
				szName=pPacket.ReadString();
				wLevel=pPacket.ReadWord();
				wClose=pPacket.ReadWord();
				wDistance=pPacket.ReadWord();
				pPacket.ReadWord();
				bFlagConnect=pPacket.ReadByte();
				dwRank=pPacket.ReadDWord();
				wTitleID=pPacket.ReadWord();
				pFriend = new Friend();
				pFriend.m_dwObjectID = dwObjectID;
				pFriend.m_szName = szName;
				pFriend.m_wLevel = wLevel;
				pFriend.m_wClose = wClose;
				pFriend.m_bFlagConnect = bFlagConnect;
				pFriend.m_dwRank = dwRank;
				pFriend.m_wTitleID = wTitleID;
				pFriend.SetStatus(bFlagConnect);
				m_MatchFriendMgr.AddFriend(pFriend);
			}


            if (UIManager.m_UICommunity != null)
            {
                UIManager.m_UICommunity.OnUpdateRecommendList();			
            }     
		} 
        else 
        {
		    // Failures show the code only, with no per-code mapping.
		    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_122, bResult.ToString()) );
		}
	}
    private void OnCS_IF_REVENGELOGLIST_ACK(Packet pPacket)
    {
        // The whole revenge log list is parsed by the manager.
        m_RevengeLogMgr.GetInfoPacket(pPacket);

    }
    private void OnCS_IF_ADDREVENGELOG_ACK(Packet pPacket)
    {
        // A single log record is parsed and appended. The mission UI list is then updated if that
        // UI exists.
        RevengeLog revengeLog = new RevengeLog();
        revengeLog.GetInfoPacket(pPacket);
        m_RevengeLogMgr.AddRevengeLog(revengeLog);

        // UI 갱신
        if (UIManager.m_UIMission != null)
        {
            UIManager.m_UIMission.m_RevengeLogList = m_RevengeLogMgr.GetList();
        }
    }
    private void OnCS_IF_HONORLIST_ACK(Packet pPacket)
    {
		byte    bResult		= pPacket.ReadByte();
		byte    bCount     = pPacket.ReadByte();
        // The old list is cleared only on success. On failure it stays, but the UI refresh below
        // still runs.
        if ( bResult == 0 )
        {
            m_Top100HonorMgr.RemoveAll();
            m_Top100HonorMgr.GetInfoPacket(pPacket);
            // FlagSetAchievementOnce is cleared after every successful list refresh.
            GlobalData.FlagSetAchievementOnce=false;
        }
		if (UIManager.m_UICommunity != null)
		{
		    UIManager.m_UICommunity.OnUpdateFameList();		
		}
       
    }
    private void OnCS_IF_NOTORIOUSLIST_ACK(Packet pPacket)
    {
		byte    bResult		= pPacket.ReadByte();
		byte    bCount     = pPacket.ReadByte();

        // This follows the same pattern as the honor list, for the notorious ranking.
        if ( bResult == 0 )
        {
            m_Top100NotoriousMgr.RemoveAll();
            m_Top100NotoriousMgr.GetInfoPacket(pPacket);
            GlobalData.FlagSetAchievementOnce=false;
        }
		if (UIManager.m_UICommunity != null)
		{
		    UIManager.m_UICommunity.OnUpdateNotoriousList();		
		}
     
    }
    private void OnCS_IF_RANKLIST_ACK(Packet pPacket)
    {
		byte bResult		= pPacket.ReadByte();
		byte bCount     = pPacket.ReadByte();
        // This follows the same pattern again, for the rank list.
        if ( bResult == 0 )
        {
            m_Top100RankMgr.RemoveAll();
            m_Top100RankMgr.GetInfoPacket(pPacket);
            GlobalData.FlagSetAchievementOnce=false;
        }
		if (UIManager.m_UICommunity != null)
		{
		    UIManager.m_UICommunity.OnUpdateRankList();		
		}
     
    }

    private void OnCS_IF_LEVELUPGIFT_ACK(Packet pPacket)
    {
		Byte    bResult     = pPacket.ReadByte();
		byte	bType;
		uint	dwKeyID	= 0;
		ushort	wItemID	= 0;
		// Type 1 carries a dword key for an inventory item. Any other type carries a word item ID.
		bType	            = pPacket.ReadByte();
		if (bType == 1)
			dwKeyID			= pPacket.ReadDWord();
		else
			wItemID			= pPacket.ReadWord();

        if (bResult == 0)
        {
			if (bType == 1)
			{
				// The key is looked up in the sack inventory. If an item is found, it becomes the
				// brother display's current level-up item.
				Item pItem			= m_InventoryMgr.m_pSackInventory.GetItem( dwKeyID );
				if ( pItem != null )
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.m_pCurLevelUpItem  = pItem; 

                EndCheckElderLevelUp();
            }
            else
            {
                // A popup is shown only for a nonzero item ID. The brother level-up check ends
                // either way.
                if (wItemID > 0)
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_123, wItemID.ToString()));
                }
                EndCheckBrotherLevelUp();
            }
        }
        else
        {
            // On failure the popup status is set to 2 and both level-up checks end, whatever the
            // type.
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.m_nPopupStatus5 = 2;
            if (bType == 1)
            {
                string strTemp = StringData.GetStringData(StringData.CharacterObject_124, bResult.ToString());
                switch (bResult) 
                {
                    // Per-code texts apply only to type 1. The two "not now" codes share one text,
                    // and unlisted codes keep the fallback with the number.
                    case (byte)Define.RESULT_LEVELUP_GITF.eRESULT_ERROR_NOT_LEVELUP:
                        strTemp = StringData.GetStringData(StringData.CharacterObject_125);	// 수령 조건 미달
                        break;
                    case (byte)Define.RESULT_LEVELUP_GITF.eRESULT_ERROR_ALREADY_RECEIVED:
                        strTemp = StringData.GetStringData(StringData.CharacterObject_126);	// 이미 수령 했음
                        break;
                    case (byte)Define.RESULT_LEVELUP_GITF.eRESULT_ERROR_NOT_SPACE:
                        strTemp = StringData.GetStringData(StringData.CharacterObject_127);	// 저장 공간 부족하여 수령 실패
                        break;
                    case (byte)Define.RESULT_LEVELUP_GITF.eRESULT_ERROR_NOT_FIND_GIFT:
                        strTemp = StringData.GetStringData(StringData.CharacterObject_128);	// 선물이 없음
                        break;
                    case (byte)Define.RESULT_LEVELUP_GITF.eRESULT_ERROR_NOT_NOW:
                        strTemp = StringData.GetStringData(StringData.CharacterObject_129);	// 지금은 할수 없는 행동입니다. 조금 후에 시도해 주세요.
                        break;
                    case (byte)Define.RESULT_LEVELUP_GITF.eRESULT_ERROR_NOT_NOW_TRADING:
                        strTemp = StringData.GetStringData(StringData.CharacterObject_129);	// 지금은 할수 없는 행동입니다. 조금 후에 시도해 주세요.
                        break;
                }
                OnPopupMessage(strTemp);
            }
            else
            {
                // Other types show a generic text with the result code.
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_130, bResult.ToString()));
            }
            EndCheckBrotherLevelUp();
            EndCheckElderLevelUp();
        }
    }

    /// <summary>
    /// The packet is accepted without reading any field.
    /// </summary>
    private void OnCS_IF_MAPDATALOAD_ACK(Packet pPacket)
    {
    }
    private void OnCS_IF_LEVELUP_ACK(Packet pPacket)
    {
		byte    bUserType   = pPacket.ReadByte();		// 사용자 타입
		uint    dwID        = pPacket.ReadDWord();	
		
        // A user type of 1 updates this object's own info and uses the elder path. Any other value
        // updates SingleTon.Brother's info.
        if ( bUserType == 1 )
        {
			m_ObjectInfo.GetPowerInfoPacket(pPacket);
            // Notice kind 3 is used here, and the brother path uses 4. Both show the new level for
            // 10 seconds.
            GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_131, m_ObjectInfo.m_wLevel.ToString()), 10.0f);

			// elder 사용자 informationi UI update											
            OnDisplayCheckElderLevelUp();

			// 성장 단계에 따른 표정 변화 설정			
            if (SingleTon.Brother.m_pBrotherObject != null && SingleTon.Brother.m_pBrotherObject.m_pAnimation != null)
            {
                // The emotion and the self-chat run only when the brother object and its animation
                // both exist.
                SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_ELDER_LEVELUP);          
                SingleTon.Brother.m_pBrotherObject.OnSelfChatting(GlobalData.g_SisterEmotionTalkTemplate.GetString(SingleTon.Brother.m_BrotherInfo.EADT, SisterEmotionTalkTemplate.eEmotionTalkType.ELDERLEVELUP));
            }
            
            //효과음
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1011);	//레벨업.	

            // The level-up popup appears only when the info main exists and the character is not
            // in battle mode.
            if (m_pInfoMain != null && m_flagBattleMode == false)
            {
                // LevelUpUI is reused when it is already on the common UI root and added
                // otherwise. The first popup argument is 1 here and 2 on the brother path.
                LevelUpUI pLevelup = UIManager.CommonUIRectRoot.gameObject.GetComponent<LevelUpUI>();
                if (pLevelup == null) pLevelup = UIManager.CommonUIRectRoot.gameObject.AddComponent<LevelUpUI>();
                if (pLevelup != null) pLevelup.OnPopUp(1, m_ObjectInfo.m_wLevel, (byte)SingleTon.Brother.m_BrotherInfo.EADT);
            }
        }
        else
        {
            SingleTon.Brother.m_BrotherInfo.GetPowerInfoPacket(pPacket);
            GlobalData.g_NoticeMgr.AddNotice(4, 0, StringData.GetStringData(StringData.CharacterObject_133, SingleTon.Brother.m_BrotherInfo.m_wLevel.ToString()), 10.0f);
			
			// brother informationi UI update											
            OnDisplayCheckBrotherLevelUp();	
		
            
            //효과음
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1011);	//레벨업.	
               
            // level up UI display
            if (m_pInfoMain != null && m_flagBattleMode == false)
            {
                LevelUpUI pLevelup = UIManager.CommonUIRectRoot.gameObject.GetComponent<LevelUpUI>();
                if (pLevelup == null) pLevelup = UIManager.CommonUIRectRoot.gameObject.AddComponent<LevelUpUI>();
                if (pLevelup != null) pLevelup.OnPopUp(2, SingleTon.Brother.m_BrotherInfo.m_wLevel, (byte)SingleTon.Brother.m_BrotherInfo.EADT);
            }
        }

        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            // The brother display's status refreshes after either branch.
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
        }
    }
    private void OnCS_IF_NEWEVENT_ACK(Packet pPacket)
    {
        Event newEvent = new Event();
        newEvent.GetInfoPacket(pPacket);
		EventTemplate tempEventTemplate = GlobalData.g_EventTemplateMgr.GetEventTemplate(newEvent.m_wEventID);
		// An unknown event ID returns before any target name is read and before the event is
		// added.
		if( tempEventTemplate == null )
		{
			return;
		}
		newEvent.SetEventTemplate(tempEventTemplate);
		// Type 2 events carry a target name after the event data. "$$b" and "$$e" are replaced
		// with it, and "$$r" is removed.
		if ( tempEventTemplate.m_bType == 2 )
		{
			newEvent.m_szTargetName = pPacket.ReadString(); // 이벤트 대상
		    if( (newEvent.m_szTargetName == null) || (newEvent.m_szTargetName.Length == 0) ) newEvent.m_szTargetName	= StringData.GetStringData(StringData.CharacterObject_135);	// 정보 없음, "$$b" 를 치환할 대상이 없을 경우 default 데이터
            // Only the name gets "$$b" replaced. The description gets all three placeholders
            // handled.
            newEvent.m_szName				= newEvent.m_szName.Replace("$$b", newEvent.m_szTargetName);			
			// 발견한 아이템 문구 예외처리
			newEvent.m_szDescription				= newEvent.m_szDescription.Replace("$$b", newEvent.m_szTargetName);
			newEvent.m_szDescription                = newEvent.m_szDescription.Replace("$$r", string.Empty);
            newEvent.m_szDescription				= newEvent.m_szDescription.Replace("$$e", newEvent.m_szTargetName);
		}
		// The event is added to the brother before the status refresh and the notice.
		SingleTon.Brother.OnAddEvent(newEvent);

        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
        }

        // Event가 미션이 아닐 경우에는 Notice 삽입
        if (newEvent.m_dwMissionID == 0)
        {
            // Titles longer than 10 characters are cut. "ABCDEFGHIJKL" becomes "ABCDEFGHIJ".
            string Title = newEvent.m_szName;
            if( Title.Length > 10 )
            {
                Title = Title.Substring( 0, 10 );
            }
			// The notice passes the event ID as its second argument.
			GlobalData.g_NoticeMgr.AddNotice(1, newEvent.m_dwID, StringData.GetStringData(StringData.CharacterObject_136, Title.ToString()), 8.0f);
            // The attacked check ends only for non-mission events.
            SingleTon.MyChar.EndCheckBrotherAttacked();
		}
    }

    private void OnCS_IF_UPDATEEVENT_ACK(Packet pPacket)
    {
		// All three fields are read whatever the result. The state is applied only on OK and only
		// when the event exists.
		byte bResult = pPacket.ReadByte();
		uint dwEventID = pPacket.ReadDWord();
		byte bState = pPacket.ReadByte();

        if ((int)bResult == (int)Define.RESULT_UPDATE_EVENT.eRESULT_UPDATE_EVENT_OK)
        {
			Event aEvent = SingleTon.m_Brother.m_EventMgr.GetEvent(dwEventID);
			if (aEvent != null)	
			{
				aEvent.m_bStatus = bState;
			}
			Debug.Log("OnCS_IF_UPDATEEVENT_ACK : " + dwEventID + ", " + bState);
		}
    }

    private void OnCS_IF_DELEVENT_ACK(Packet pPacket)
    {
		// The event is removed only on OK, but the status refresh below runs for any result.
		byte bResult = pPacket.ReadByte();
		uint dwEventID = pPacket.ReadDWord();

        if ((int)bResult == (int)Define.RESULT_DEL_EVENT.eRESULT_DEL_EVENT_OK)
        {
			SingleTon.m_Brother.m_EventMgr.RemoveEvent(dwEventID);
		}

        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
        }
    }
}
