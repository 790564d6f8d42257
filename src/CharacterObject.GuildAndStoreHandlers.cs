/*
 * Reads server acknowledgement packets for the player character and applies them to character,
 * guild, mission, inventory and store state, showing popups or UI changes where needed. The areas
 * covered are survival and guild-challenge battles, guild comments, guild battle timing, results
 * and map occupation, guild contributions, guide missions, lucky cards, the angel/devil choice,
 * cash recharge, cost tables, error messages, warehouse upgrades, and store product lists and
 * purchases. Each handler reads its fields from the Packet in a fixed order, so the reads must
 * match the sender's layout exactly. Battle entry handlers fill a new data object, clear competing
 * mission references, set EGameMainType and then start battle loading. Shared state lives on this
 * object, on SingleTon.MyChar and on the GlobalData managers.
 */
using UnityEngine;

public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
    // Common : 공용 Message 처리 함수
	#region Common

    #region OnCS_BT_SURVIVALATTACK_ACK
    private void OnCS_BT_SURVIVALATTACK_ACK(Packet pPacket)
    {
        // The first byte is the result code. Only 0 is followed by battle fields; any other value
        // is a failure code, and nothing more is read from the packet.
        byte pResult = pPacket.ReadByte();
        if (pResult == 0)
        {
            #region Data Create
            // A new SurvivalSinglePlay replaces the previous one, so stage and reward values from
            // an earlier run never leak into this battle.
            m_pCurrentSurvivalSinglePlay = new SurvivalSinglePlay();

            // These reads are object id, NPC template, level, exp, money, battle HP and current
            // stage. They must keep this order and width (DWord, Word, Word, DWord, DWord, Word,
            // Word), because swapping any two would shift every later field.
            m_pCurrentSurvivalSinglePlay.dwObjectID = pPacket.ReadDWord();

            m_pCurrentSurvivalSinglePlay.wNpcTemplateID = pPacket.ReadWord();
            m_pCurrentSurvivalSinglePlay.wLevel = pPacket.ReadWord();

            m_pCurrentSurvivalSinglePlay.dwExp = pPacket.ReadDWord();
            m_pCurrentSurvivalSinglePlay.dwMoney = pPacket.ReadDWord();

            m_pCurrentSurvivalSinglePlay.wBattleObjectHp = pPacket.ReadWord();
            m_pCurrentSurvivalSinglePlay.wCurStage = pPacket.ReadWord();

            // Clearing the brother, mission, hostile and guild-mission references and the wanted
            // flag leaves the survival data as the only battle context when loading starts.
            m_pBattleBrother = null;

            m_pCurrentMission = null;
            m_pHostile = null;
            m_pCurrentGuildMission = null;

            m_flagWanted = false;

            // The game type is assigned before OnSetLodingBattleMode is called, so the loading
            // step already sees the survival mode.
            EGameMainType = eGameMainType.eGMT_SurvivalSingleGame;
            #endregion
            // Go Battle
            OnSetLodingBattleMode();
        }
        else
        {
            // Failure popups appear only after g_BLoaded is true. A failure that arrives before
            // loading finishes is dropped without any message.
            if (GlobalData.g_BLoaded == true)
            {
                // This generic text is formatted with the raw code and stays in place when no case
                // matches. For example, an unlisted code 42 shows the generic message containing
                // "42".
                string pMessage = StringData.GetStringData(StringData.CharacterObject_495, pResult.ToString());
                switch (pResult)
                {
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_488);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_NOUSER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_489);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_BADNETWORK:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_444);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_NOENTER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_496);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_NOBROTHER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_497);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_BADSTATUS:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_498);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_NOPARTY:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_499);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_NOTENOUGHPARTYSIZE:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_500);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_NOTENOUGHPARTYMEMBER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_501);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_PARTYREADYSTATUS:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_453);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_GETDATA:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_162);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALATTACK_ACK.FAIL_MATCHTIME:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_538);
                        break;
                }

                // The popup is shown for every failure code, whether it was matched by a case or
                // fell back to the generic text.
                OnPopupMessage(pMessage);
            }
        }
    }
    #endregion//

    #region OnCS_BT_SURVIVALRESULT_ACK
    private void OnCS_BT_SURVIVALRESULT_ACK(Packet pPacket)
    {
        // Unlike the attack handler, both branches go on to read the survival result byte and the
        // current stage, so the packet is consumed the same way on success and on failure.
        byte bIsSuccess = pPacket.ReadByte();

        if (bIsSuccess == 0)
        {
            // The survival result byte is read here so that the next read lands on the stage word.
            byte bSurvivalResult = pPacket.ReadByte();
            ushort wCurStage = pPacket.ReadWord();
            // This works through SingleTon.MyChar rather than this instance. It creates the play
            // object on demand, so a result that arrives with no prior attack acknowledgement
            // still has a place to store the stage.
            if (SingleTon.MyChar.m_pCurrentSurvivalSinglePlay == null)
            {
                SingleTon.MyChar.m_pCurrentSurvivalSinglePlay = new SurvivalSinglePlay();
            }

            // On success only the stage is written. The other fields of the play object keep the
            // values set when the battle was entered.
            SingleTon.MyChar.m_pCurrentSurvivalSinglePlay.wCurStage = wCurStage;


        }
        else
        {

            // The failure branch reads the same two fields and records the stage as well, so the
            // stage number follows the server even when it reports an error.
            byte bSurvivalResult = pPacket.ReadByte();
            ushort wCurStage = pPacket.ReadWord();
            if (SingleTon.MyChar.m_pCurrentSurvivalSinglePlay == null)
            {
                SingleTon.MyChar.m_pCurrentSurvivalSinglePlay = new SurvivalSinglePlay();
            }
            SingleTon.MyChar.m_pCurrentSurvivalSinglePlay.wCurStage = wCurStage;

            if (GlobalData.g_BLoaded == true)
            {
                // The generic text, formatted with the code, is the fallback; the case that
                // matches the code below replaces it.
                string pMessage = StringData.GetStringData(StringData.CharacterObject_502, bIsSuccess.ToString());
                switch (bIsSuccess)
                {
                    case (byte)RespondResult_CS_BT_SURVIVALRESULT_ACK.FAIL:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_488);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALRESULT_ACK.FAIL_NOUSER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_489);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALRESULT_ACK.FAIL_NOMISSION:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_503);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALRESULT_ACK.FAIL_NOPARTY:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_585);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALRESULT_ACK.FAIL_BADNETWORK:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_444);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALRESULT_ACK.FAIL_GETITEM:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_497);
                        break;
                    case (byte)RespondResult_CS_BT_SURVIVALRESULT_ACK.FAIL_RESULT:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_586);
                        break;
                }

                OnPopupMessage(pMessage);
            }
        }
    }
    #endregion//
    #endregion

    #region RelationData

    #region OnCS_RL_GUILDCHALLENGEMISSION_ACK
    /// <summary>
    /// Enters a guild challenge battle using the same pattern as the survival attack. Here the data
    /// goes into a new GuildChallenge, and the last field is a gain-point word rather than a stage.
    /// </summary>
    private void OnCS_RL_GUILDCHALLENGEMISSION_ACK(Packet pPacket)
    {
        // A result of 0 means the challenge data follows. Any other value is a failure code, and
        // no further fields are read.
        byte bIsSuccess = pPacket.ReadByte();
        if (bIsSuccess == 0)
        {
            #region Data Create
            // A new GuildChallenge replaces any earlier one, so values from a previous challenge
            // cannot carry into this battle.
            m_pCurrentGuildChallenge = new GuildChallenge();

            // The field order is object id, NPC template, level, exp, money, battle HP and gain
            // point. It must match the packet layout exactly.
            m_pCurrentGuildChallenge.m_dwObjectID = pPacket.ReadDWord();
            m_pCurrentGuildChallenge.m_wNpcTemplateID = pPacket.ReadWord();
            m_pCurrentGuildChallenge.m_wLevel = pPacket.ReadWord();

            m_pCurrentGuildChallenge.m_dwExp = pPacket.ReadDWord();
            m_pCurrentGuildChallenge.m_dwMoney = pPacket.ReadDWord();

            m_pCurrentGuildChallenge.m_wBattleObjectHp = pPacket.ReadWord();
            m_pCurrentGuildChallenge.m_wGainPoint = pPacket.ReadWord();

            // Other battle references and the wanted flag are cleared, so the guild challenge is
            // the only active battle context.
            m_pBattleBrother = null;

            m_pCurrentMission = null;
            m_pHostile = null;
            m_pCurrentGuildMission = null;

            m_flagWanted = false;

            // The game type is set before loading starts, as in the survival attack handler.
            EGameMainType = eGameMainType.eGMT_GuildChallenge;
            #endregion
            // Go Battle
            OnSetLodingBattleMode();
        }
        else
        {
            // As elsewhere, the failure popup is skipped until g_BLoaded is true.
            if (GlobalData.g_BLoaded == true)
            {
                // This fallback text includes the numeric code, so unmatched failure codes still
                // produce a message.
                string pMessage = StringData.GetStringData(StringData.CharacterObject_495, bIsSuccess.ToString());
                switch (bIsSuccess)
                {
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_488);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_NOUSER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_489);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_BADNETWORK:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_444);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_NOENTER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_496);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_NOBROTHER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_497);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_BADSTATUS:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_498);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_NOPARTY:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_499);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_NOTENOUGHPARTYSIZE:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_500);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_NOTENOUGHPARTYMEMBER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_501);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_PARTYREADYSTATUS:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_453);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_GETDATA:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_162);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSION_ACK.FAIL_MATCHTIME:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_538);
                        break;
                }

                OnPopupMessage(pMessage);
            }
        }
    }
	#endregion

    #region OnCS_RL_GUILDCHALLENGEMISSIONRESULT_ACK
    private void OnCS_RL_GUILDCHALLENGEMISSIONRESULT_ACK(Packet pPacket)
    {
        // The success payload is total gain points, the points gained this time, a challenge
        // result byte and a count. On failure nothing follows the code.
        byte bIsSuccess = pPacket.ReadByte();

        if (bIsSuccess == 0)
        {
            ushort wTotalGainPoint = pPacket.ReadWord();
            ushort wGainPoint = pPacket.ReadWord();
            byte bChallengeResult = pPacket.ReadByte();
            ushort wCount = pPacket.ReadWord();

            // The result object is created only for the first result and reused afterwards. Each
            // success overwrites all four of its fields.
            if (m_MyGuildChallengeResult == null)
            {
                m_MyGuildChallengeResult = new GuildChallengeResult();
            }

            m_MyGuildChallengeResult.m_wTotalGainPoint = wTotalGainPoint;
            m_MyGuildChallengeResult.m_wGainPoint = wGainPoint;
            m_MyGuildChallengeResult.m_bChallengeResult = bChallengeResult;
            m_MyGuildChallengeResult.m_wCount = wCount;

        }
        else
        {
            // Failure popups again wait for g_BLoaded.
            if (GlobalData.g_BLoaded == true)
            {
                // The generic text formatted with the code is used unless a case below matches.
                string pMessage = StringData.GetStringData(StringData.CharacterObject_502, bIsSuccess.ToString());
                switch (bIsSuccess)
                {
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSIONRESULT_ACK.FAIL:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_488);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSIONRESULT_ACK.FAIL_NOUSER:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_489);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSIONRESULT_ACK.FAIL_NOMISSION:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_503);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSIONRESULT_ACK.FAIL_NOPARTY:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_504);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSIONRESULT_ACK.FAIL_BADNETWORK:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_444);
                        break;
                    case (byte)RespondResult_CS_RL_GUILDCHALLENGEMISSIONRESULT_ACK.FAIL_GETITEM:
                        pMessage = StringData.GetStringData(StringData.CharacterObject_497);
                        break;
                }

                OnPopupMessage(pMessage);
            }
        }
    }
    #endregion//

	#region OnCS_RL_GUILDCOMMENTLIST_ACK
	/// <summary>
	/// The comment manager is created on first use and emptied on later calls. After each packet it
	/// holds only the comments carried by that packet, not the pages received before it.
	/// </summary>
	private void OnCS_RL_GUILDCOMMENTLIST_ACK(Packet pPacket)
	{
		if (m_GuildCommentMgr == null)
		{
			// 만들다
			m_GuildCommentMgr = new GuildCommentMgr();
		}
		else
		{
            m_GuildCommentMgr.RemoveAll();
		}
		
		// 서버에서 보내주서 담아버림

		byte nResult = pPacket.ReadByte();                              // 성공실패 여부
		// The page index and last-page flag are read here so that the comment count that follows
		// is read from the correct position.
		ushort wLoopIndex = pPacket.ReadWord();                         // 페이지 인덱스
		byte bIsEnd = pPacket.ReadByte();                               // 마지막 페이지 여부

		// Each GuildComment parses its own record through GetInfoPacket, so the loop consumes
		// exactly wCommentCount records. A count of 0 leaves the list empty.
		ushort wCommentCount = pPacket.ReadWord();                      // 이번페이지에 읽은 갯수
		for (ushort i = 0; i < wCommentCount; ++i)
		{
			GuildComment pGuildCommnet = new GuildComment();
			pGuildCommnet.GetInfoPacket(pPacket);
			
            m_GuildCommentMgr.AddGuildComment(pGuildCommnet);			
		}

        // The guild UI is told to redraw only if it currently exists. Otherwise the list waits in
        // m_GuildCommentMgr.
        if (UIManager.m_UIGuild != null)
        {
            UIManager.m_UIGuild.OnSetGuildCommentList();
        }
	}
	#endregion
    #endregion

    #region IntroFramework
    #region OnCS_IF_GUILDBATTLETIME_ACK
    /**
     ** 길드전 지금 남은시간에 대한 RT
     **/
    private void OnCS_IF_GUILDBATTLETIME_ACK(Packet pPacket)
    {
        // The battle id comes first, followed by the remaining time in milliseconds.
        uint dwBattleID = pPacket.ReadDWord();
        uint dwRemainMS = pPacket.ReadDWord();

        // If the battle info manager has not been created yet, the two values are read and then
        // discarded.
        if (SingleTon.MyChar.m_GuildBattleInfoMgr != null)
        {
            GuildBattileTimeInfo battleInfo = SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleTime;
            battleInfo.dwBattleID = dwBattleID;
            battleInfo.dwRemainMS = dwRemainMS;

            // The UI refresh runs only after both time fields have been assigned.
            SingleTon.MyChar.m_GuildBattleInfoMgr.updateGuildBattleTimeToUI();
        }
        return;
    }
    #endregion

    #region OnCS_IF_GUILDBATTLESTART_ACK
    /**
     ** 길드전 시작
     **/
    private void OnCS_IF_GUILDBATTLESTART_ACK(Packet pPacket)
    {
        uint dwBattleID = pPacket.ReadDWord();

        // The start splash is loaded by its resource path.
        UISplashImage.OnUISplashImage("UI/Guild/Frame_Big_GuildStart_K");

        return;
    }
    #endregion

    #region OnCS_IF_GUILDBATTLEEND_ACK
    /**
     ** 길드전 종료 결과
     **/
    private void OnCS_IF_GUILDBATTLEEND_ACK(Packet pPacket)
    {
        // Fields are read in a fixed order: battle and map, then the occupying guild's id, win
        // points, wins and losses. Next come the same four values for the challenging guild, and
        // finally the winner's id.
        uint dwBattleID = pPacket.ReadDWord();
        ushort wMapID = pPacket.ReadWord();
        // 점령길드
        uint dwOccupationGuildID = pPacket.ReadDWord();
        uint dwOccupationWinPoint = pPacket.ReadDWord();
        uint dwOccupationWinCount = pPacket.ReadDWord();
        uint dwOccupationLoseCount = pPacket.ReadDWord();

        // 약탈길드
        uint dwChallengeGuildID = pPacket.ReadDWord();
        uint dwChallengeWinPoint = pPacket.ReadDWord();
        uint dwChallengeWinCount = pPacket.ReadDWord();
        uint dwChallengeLoseCount = pPacket.ReadDWord();

        // 승리길드
        uint dwWinGuildID = pPacket.ReadDWord();

        // 결과 보여주자
        GuildBattleInfo battleInfo = SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleResult;
        // The values are copied field by field into the manager's _GuildBattleResult, which is the
        // same target the detailed battle info handler fills.
        battleInfo.dwBattleID = dwBattleID;
        battleInfo.wMapID = wMapID;
        battleInfo.dwOccupationGuildID = dwOccupationGuildID;
        battleInfo.dwOccupationWinPoint = dwOccupationWinPoint;
        battleInfo.dwOccupationWinCount = dwOccupationWinCount;
        battleInfo.dwOccupationLoseCount = dwOccupationLoseCount;

        battleInfo.dwChallengeGuildID = dwChallengeGuildID;
        battleInfo.dwChallengeWinPoint = dwChallengeWinPoint;
        battleInfo.dwChallengeWinCount = dwChallengeWinCount;
        battleInfo.dwChallengeLoseCount = dwChallengeLoseCount;

        battleInfo.dwWinGuildID = dwWinGuildID;

        // The status becomes eGBS_END only after the result fields are stored.
        SingleTon.MyChar.m_GuildBattleInfoMgr.setGuildBattleStatus(GuildBattleInfoMgr.eGuildBattleStatus.eGBS_END);

        #region 스플래시 이미지 표출
        // The own-guild check runs first, then the zero check. For example, with own guild 17:
        // winner 17 shows the win splash, winner 0 shows the draw splash, and winner 5 shows the
        // lose splash. With no guild, winner 0 shows draw and any other winner shows lose.
        if (SingleTon.MyChar.m_MyGuild != null && SingleTon.MyChar.m_MyGuild.m_dwID == dwWinGuildID)
        {
            UISplashImage.OnUISplashImage("UI/Guild/Frame_Big_GuildWin_K");
        }
        else if (dwWinGuildID == 0)
        {
            UISplashImage.OnUISplashImage("UI/Guild/Frame_Big_GuildDraw_K");
        }
        else
        {
            UISplashImage.OnUISplashImage("UI/Guild/Frame_Big_GuildLose_K");
        }
        #endregion

        return;
    }
    #endregion

    #region OnCS_IF_GUILDMAPOCCUPATION_ACK
    /**
     ** 맵점령 정보
     **/
    private void OnCS_IF_GUILDMAPOCCUPATION_ACK(Packet pPacket)
    {
        // Each map entry has a variable length, so the entries can only be read one after another
        // in this loop.
        ushort wCount = pPacket.ReadWord();

        for (short i = 0; i < wCount; ++i)
        {
            ushort wMapID = pPacket.ReadWord();
            // A guild id of 0 ends the entry. A nonzero id is followed by a level byte and a toll
            // DWord. Skipping this condition would misalign every entry after the first occupied
            // map.
            uint dwGuildID = pPacket.ReadDWord();

            // The defaults of 0 stay in place for unoccupied maps, because the extra fields are
            // absent for them.
            byte bLevel = 0;
            uint dwTollMoney = 0;
            if (dwGuildID != 0)
            {
                bLevel    = pPacket.ReadByte();
                dwTollMoney = pPacket.ReadDWord();
            }

            // The place template for the map id is looked up first, and the occupation info object
            // is built from it.
            PlaceDataTemplate placeTemplate = GlobalData.g_PlaceDataTemplateMgr.GetPlaceDataTemplate(wMapID);

            MapOccupationInfo info = new MapOccupationInfo(placeTemplate);
            info.DwGuildID = dwGuildID;

            // Guild battle is enabled only for an occupied map whose level is 0. For example,
            // guild 9 at level 0 gives true, guild 9 at level 2 gives false, and guild 0 gives
            // false.
            if (bLevel == 0 && dwGuildID != 0)
                info.GuildBattleEnable = true;
            else
                info.GuildBattleEnable = false;

            info.DwTollMoney = dwTollMoney;

            // Each entry is passed to AddData. This handler does not clear m_MapOccupationMgr
            // beforehand, so handling of repeated map ids is left to that manager.
            SingleTon.MyChar.m_MapOccupationMgr.AddData(info);
        }
        return;
    }
    #endregion

    #region OnCS_IF_GUILDBATTLEINFO_ACK
    /**
     ** 길드전 상세 정보
     **/
    private void OnCS_IF_GUILDBATTLEINFO_ACK(Packet pPacket)
    {
        // The layout is: battle id and remaining time, two RSTime values, the success guild id, a
        // member list, a battle result block in the same field order as the end handler, and a
        // score list. Every part must be read in this sequence.
        uint dwBattleID = pPacket.ReadDWord();
        uint dwRemainMS = pPacket.ReadDWord();

        // Each RSTime constructor reads its own fields from the packet. Constructing them in this
        // order keeps the following reads aligned.
        RSTime OccupationPatTime = new RSTime(pPacket);
        RSTime ChallengePatTime  = new RSTime(pPacket);

        uint   dwSuccessGuildID = pPacket.ReadDWord();
        ushort wCount = pPacket.ReadWord();

        // Each GuildMember parses itself and is appended to m_GuildBattleInfoMgr. Nothing is
        // cleared first.
        for (ushort i = 0; i < wCount; ++i)
        {
            GuildMember info = new GuildMember();
            info.GetInfoPacket(pPacket);

            m_GuildBattleInfoMgr.addGuildBattleMember(info);
        }


        // The result block is read directly into _GuildBattleResult, the object the end handler
        // also writes.
        GuildBattleInfo battleResult = SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleResult;

        battleResult.dwBattleID = pPacket.ReadDWord();
        battleResult.wMapID = pPacket.ReadWord();

        // 점령길드
        battleResult.dwOccupationGuildID = pPacket.ReadDWord();
        battleResult.dwOccupationWinPoint = pPacket.ReadDWord();
        battleResult.dwOccupationWinCount = pPacket.ReadDWord();
        battleResult.dwOccupationLoseCount = pPacket.ReadDWord();

        // 약탈길드
        battleResult.dwChallengeGuildID = pPacket.ReadDWord();
        battleResult.dwChallengeWinPoint = pPacket.ReadDWord();
        battleResult.dwChallengeWinCount = pPacket.ReadDWord();
        battleResult.dwChallengeLoseCount = pPacket.ReadDWord();

        // 승리길드
        battleResult.dwWinGuildID = pPacket.ReadDWord();
        


        // Each score record is seven DWords: score id, member battle id, guild id, member id, win
        // points, wins and losses.
        ushort wScoreCount = pPacket.ReadWord();

        for (ushort i = 0; i < wScoreCount; ++i)
        {
            GuildMemberScore battleScore = new GuildMemberScore();

            battleScore.dwMemberScoreID = pPacket.ReadDWord();
            battleScore.dwMemberBattleID = pPacket.ReadDWord();
            battleScore.dwGuildID = pPacket.ReadDWord();
            battleScore.dwMemberID = pPacket.ReadDWord();
            battleScore.dwWinPoint = pPacket.ReadDWord();
            battleScore.dwWinCount = pPacket.ReadDWord();
            battleScore.dwLoseCount = pPacket.ReadDWord();

            // Scores are appended to the manager in the order received, after the member list.
            m_GuildBattleInfoMgr.addGuildBattleScore(battleScore);
        }

        // The status becomes eGBS_BATTLE once every section has been read. The end handler is
        // where the status changes to eGBS_END.
        m_GuildBattleInfoMgr.setGuildBattleStatus(GuildBattleInfoMgr.eGuildBattleStatus.eGBS_BATTLE);

        return;
    }
    #endregion

    #region OnCS_IF_GUILDMEMBERCONTRIBUTIONLIST_ACK
    /**
     ** 길드원 기여도 리스트
     **/
    private void OnCS_IF_GUILDMEMBERCONTRIBUTIONLIST_ACK(Packet pPacket)
    {
        // When the character has no guild, the packet is not read at all.
        if (m_MyGuild != null)
        {
            // Each entry is three DWords: character id, weekly contribution and total
            // contribution.
            ushort count = pPacket.ReadWord();
            for (ushort i = 0; i < count; ++i)
            {
                uint CharID = pPacket.ReadDWord();
                uint dwWeekContribution = pPacket.ReadDWord();
                uint dwTotalContribution = pPacket.ReadDWord();

                // An id that matches no member is skipped. Its three values have already been
                // read, so the next entry still starts in the right place.
                GuildMember guildMember = m_MyGuild.GetGuildMember(CharID);

                if (guildMember != null)
                {
                    guildMember.dwWeekContribution = dwWeekContribution;
                    guildMember.dwTotalContribution = dwTotalContribution;
                }
            }
        }
        else
        {
            // 길드가 없는가?
        }
    }
    #endregion//

	#region OnCS_IF_VERSIONOPTION_ACK
	void OnCS_IF_VERSIONOPTION_ACK(Packet pPacket)
	{
        // Without a version option object, the packet is left unread and analytics are not sent.
        if (GlobalData.g_VersionOption == null)
        {
            Debug.Log("GlobalData.g_VersionOption == null");
            return;
        }

        // The version options parse their own fields from the packet.
        GlobalData.g_VersionOption.PopInfoPacket(pPacket);

        // System analytics are sent only after the version options have been filled.
        SendAnalytics_SystemInfo();
	}
	#endregion//

    #region 가이드 미션 진행 완료
    /// <summary>
    /// 가이드 미션 완료.
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_GUIDEMISSION_ACK(Packet pPacket)
    {
        // The result and the mission id are both read before the check. On any non-success result,
        // ClearedGuideMissionID is left unchanged.
        byte bResult = pPacket.ReadByte();
        ushort wCurrentMissionID = pPacket.ReadWord();

        if (bResult != (byte)RespondResult_CS_IF_GUIDEMISSION_ACK.SUCCESS)
        {
            return;
        }
        
        // The updater receives the id of the mission the server reported as cleared.
        m_pGuideMissionUpdater.ClearedGuideMissionID = wCurrentMissionID;
    }

    /// <summary>
    /// 가이드 미션 클리어 보상 획득.
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_GUIDEMISSIONCOMPLETE_ACK(Packet pPacket)
    {
        // This handler follows the same pattern as the guide mission acknowledgement. On success
        // the reward acknowledgement also sets ClearedGuideMissionID, here to the rewarded mission
        // id.
        byte bResult = pPacket.ReadByte();
        ushort wGuideMissionID = pPacket.ReadWord();

        if (bResult != (byte)RespondResult_CS_IF_GUIDEMISSIONCOMPLETE_ACK.SUCCESS )
        {
            return;
        }
        
        // The mission id from the reward acknowledgement is stored in the same field the guide
        // mission handler sets.
        m_pGuideMissionUpdater.ClearedGuideMissionID = wGuideMissionID;
    }
    
    #endregion

    #region 럭키카드 획득 가능 설정 및 획득 결과
    /// <summary>
    /// 럭키 카드 획득 가능 결과 통지
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_LUCKYCARD_ACK(Packet pPacket)
    {
        // The can-get flag is read and stored before the result is checked, so it is updated even
        // when the result is a failure.
        byte bResult = pPacket.ReadByte();
        m_bCanGetLuckyCard = pPacket.ReadByte();

        // A failure shows a popup formatted with the numeric result code.
        if (bResult != (byte)RespondResult_CS_IF_LUCKYCARD_ACK.SUCCESS )
        {            
            // 획득 실패.
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_697,bResult.ToString()));
        }
    }
    
    /// <summary>
    /// 럭키 카드 획득 결과
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_GETLUCKYCARD_ACK(Packet pPacket)
    {
        // The card template id is read even on failure, before the early return.
        byte bResult = pPacket.ReadByte();
        ushort wLuckyCardTemplateID = pPacket.ReadWord();

        if (bResult != (byte)RespondResult_CS_IF_GETLUCKYCARD_ACK.SUCCESS )
        {
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_697, bResult.ToString()));
            
            return;
        }

        // After a successful pickup the flag is reset to 0.
        m_bCanGetLuckyCard = 0;

        // 럭키카드 이미지 시스템 메세지로 보이기.        
        FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);

        // The UI is fetched right after the factory creates it, and the as-cast yields a
        // VALRERENSisterTalkUI. The talk template comes from the sister talk template manager, and
        // the card template id is handed to the UI through m_wOtherData1.
        VALRERENSisterTalkUI pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;
        pUI.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(2000);
        pUI.m_wOtherData1 = wLuckyCardTemplateID;
    }    
    #endregion

    #region 천사/악마 선택 명령
    /// <summary>
    /// 천사/악마 선택하라는 당신 운명의 선택UI 팝업
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_SELECTANGELDEVIL_ACK(Packet pPacket)
    {
        // The result comes first, then the type byte. On non-success the method returns before any
        // popup or mission update.
        byte bResult = pPacket.ReadByte();
        byte bAngelDevilType = pPacket.ReadByte();
        Debug.Log("OnCS_IF_SELECTANGELDEVIL_ACK :  " + bResult);

        if (bResult != (byte)RespondResult_CS_IF_SELECTANGELDEVIL_ACK.SUCCESS)
        {
            return;
        }

        // The popup is parented through the camera found under the 2D UI root.
        Camera pCamra = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
        UISelectAngelDevil pUI = new UISelectAngelDevil(pCamra.gameObject);
        // The raw type byte is cast directly to eAngelDevilType when the selection popup opens.
        pUI.PopUp((eAngelDevilType)bAngelDevilType);

        // The guide mission is advanced only when one exists and its clear type is the angel/devil
        // selection. The chosen type is passed along as the clear value.
        GuideMissionUpdater kGuideMissionUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;

        if (kGuideMissionUpdater != null)
        {
            GuideMissionTemplate guideTemplate = kGuideMissionUpdater.CurrentGuideMission;

            if (guideTemplate != null)
            {
                if (guideTemplate.m_wMissionClearType == (byte)GuideMissionTemplate.eGuideMissinoClearType.eGMCT_AngelDevilSelect)
                {
                    kGuideMissionUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_AngelDevilSelect, bAngelDevilType);
                }
            }
        }

        FCNGUIBase uiTopMenu = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);

        if (uiTopMenu == null)
        {
            FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
    }   
    #endregion
    #endregion

    #region 캐쉬 정보

    #region OnCS_IF_PREPARECASHRECHARGE_ACK
    /// <summary>
    /// 캐쉬 충전을 위한 정보 응답
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_PREPARECASHRECHARGE_ACK(Packet pPacket)
    {
        // Only a success result is followed by payload fields. The failure branches read nothing
        // further.
        byte bResult = pPacket.ReadByte();        

        if(bResult == (byte)RespondResult_CS_IF_PREPARECASHRECHARGE_ACK.SUCCESS)
        {
            // The success payload is key, world id, ref id, page string and service code, read in
            // this order.
            uint dwKey = pPacket.ReadDWord();
            byte bWorldID = pPacket.ReadByte();
            ushort wRefID = pPacket.ReadWord();
            string aPage = pPacket.ReadString();
            
            ushort wServiceCode = pPacket.ReadWord();

            // The query string combines the account id m_dwObjectID with the payload values. For
            // example, page "P", account 7 and key 5 give "P?dwAccountID=7&dwKeyID=5&bWorldID=..."
            // followed by the remaining values.
            string kShopPage = aPage + "?dwAccountID="+m_dwObjectID
    						 +"&dwKeyID="+dwKey+"&bWorldID="+bWorldID
    						 +"&wRefID="+wRefID+"&wServiceCode="+wServiceCode;

            // The built address is opened with Application.OpenURL.
            Application.OpenURL(kShopPage);
            return;
        }
        else if(bResult == (byte)RespondResult_CS_IF_PREPARECASHRECHARGE_ACK.FAIL_DISABLE_CASHRECHARGE)
        {
            // 캐쉬충전 불가능입니다.
        }
        else if(bResult == (byte)RespondResult_CS_IF_PREPARECASHRECHARGE_ACK.FAIL_INVALID_PACKAGE)
        {
            // 잘못된 패키지 정보 입니다.            
        }
    }
    #endregion//
    #endregion


    #region OnCS_IF_COSTINFOLIST_ACK
    private void OnCS_IF_COSTINFOLIST_ACK(Packet pPacket)
    {
        // The cost template manager parses the whole packet.
        GlobalData.g_CostTemplateMgr.PopInfoPacket(pPacket);

        // The mission list is rebuilt only if the mission UI is currently shown, so it uses the
        // new costs.
        FCNGUIBase uiMission = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);

        // 지금 띄워져 있다면
        if (uiMission != null)
        {            
            FCNGUIMission pUIMission = uiMission.GetComponent<FCNGUIMission>();            
            pUIMission.CreateMissionListIEnum();
        }
    }
    #endregion

    #region OnCS_IF_ERRORMESSAGE_ACK
    private void OnCS_IF_ERRORMESSAGE_ACK(Packet pPacket)
    {
        // The result word and a DWord of extra data are always read. Only result 0 carries a
        // string, which is shown as a popup; other codes end without a popup.
        ushort wResult = pPacket.ReadWord();
        uint dwOtherData = pPacket.ReadDWord();

        switch (wResult)
        {
            case 0:
                
                string pTstoreMesasge = pPacket.ReadString();
                OnPopupMessage(pTstoreMesasge );
                break;
            default:

                break;
        }
    }
    #endregion

    #region OnCS_IM_UPGRADEWAREHOUSE_ACK
    /// <summary>
    /// 창고 Upgrade
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IM_UPGRADEWAREHOUSE_ACK(Packet pPacket)
    {
        // On failure only the result code is read.
        byte bIsSuccess = pPacket.ReadByte();
        if (bIsSuccess != (byte)RespondResult_CS_IM_UPGRADEWAREHOUSE_ACK.SUCCESS)
        {
            // The generic text is formatted with the code. Only the gold and cash-point cases
            // replace it with other strings, and every other code keeps it.
            string strFailMessage = StringData.GetStringData(StringData.CharacterObject_698, bIsSuccess.ToString());
            switch (bIsSuccess)
            {
                case (byte)RespondResult_CS_IM_UPGRADEWAREHOUSE_ACK.FAIL:
                    break;
                case (byte)RespondResult_CS_IM_UPGRADEWAREHOUSE_ACK.FAIL_ZENNY:
                    break;
                case (byte)RespondResult_CS_IM_UPGRADEWAREHOUSE_ACK.FAIL_WAREHOUSE:
                    break;
                case (byte)RespondResult_CS_IM_UPGRADEWAREHOUSE_ACK.FAIL_PREMIUM:
                    break;
                case (byte)RespondResult_CS_IM_UPGRADEWAREHOUSE_ACK.FAIL_GOLD:
                    strFailMessage = StringData.GetStringData(StringData.UIShop_14);
                    break;
                case (byte)RespondResult_CS_IM_UPGRADEWAREHOUSE_ACK.FAIL_CASHPOINT:
                    strFailMessage = StringData.GetStringData(StringData.UICommunity_67);
                    break;
                case (byte)RespondResult_CS_IM_UPGRADEWAREHOUSE_ACK.UNDEFINED:
                    break;
                default:
                    break;
            }
            OnPopupMessage(strFailMessage);
            return;
        }

        // The state byte is present and read only after a successful result.
        byte bstate = pPacket.ReadByte();

        // If no warehouse inventory exists, the state is logged and then discarded.
        if (m_InventoryMgr.m_pWareHouseInventory == null)
        {
            Debug.Log("error not exists warehouse inventory");
            return;
        }

        // The new state is passed to the warehouse inventory through SetData1.
        m_InventoryMgr.m_pWareHouseInventory.SetData1(bstate);        
    }
    #endregion

    #region Market에 등록된 구매가능 상품 목록
    /// <summary>
    /// iPhone에 등소된 구매가능 상품 목록
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_APPLEITEMLIST_ACK(Packet pPacket)
    {
        // 확인용 Message
        Debug.Log("OnCS_IF_APPLEITEMLIST_ACK");
    }

    /// <summary>
    /// TStore에 등소된 구매가능 상품 목록
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_TSTOREITEMLIST_ACK(Packet pPacket)
    {
        // The TStore list is applied only when the client version code is TStore. Otherwise the
        // packet is logged and ignored, so lists for other stores cannot overwrite this one.
        if (GlobalData.ECVC != GlobalData.eClientVerSionCode.eCVS_Tstore)
        {
            Debug.Log("Error OnCS_IF_TSTOREITEMLIST_ACK now ECVC : " + GlobalData.ECVC);
            return;
        }

        // The list is cleared before parsing, so the store product manager holds only the products
        // from this packet.
        GlobalData.g_StoreProductMgr.RemoveAll();
        GlobalData.g_StoreProductMgr.GetInfoPacket(pPacket);
    }

    /// <summary>
    /// Olleh에 등소된 구매가능 상품 목록
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_OLLEHITEMLIST_ACK(Packet pPacket)
    {
        // 확인용 Message
        Debug.Log("OnCS_IF_OLLEHITEMLIST_ACK");

        // 확인
        if (GlobalData.ECVC != GlobalData.eClientVerSionCode.eCVS_KT)
        {
            // This is the same version check as for TStore, here requiring the KT version code.
            Debug.Log("Error OnCS_IF_OLLEHITEMLIST_ACK now ECVC : " + GlobalData.ECVC);
            return;
        }

        // As with TStore, the products are cleared and then reloaded from the packet.
        GlobalData.g_StoreProductMgr.RemoveAll();
        GlobalData.g_StoreProductMgr.GetInfoPacket(pPacket);
    }

    /// <summary>
    /// Google 목록을 검색한다.
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_IF_GOOGLEITEMLIST_ACK(Packet pPacket)
    {
        // 확인용 Message
        Debug.Log("OnCS_IF_GOOGLEITEMLIST_ACK");

        // 확인
        if (GlobalData.ECVC != GlobalData.eClientVerSionCode.eCVS_AndroidMarket)
        {
            // Only the Android market version code accepts the Google list.
            Debug.Log("Error OnCS_IF_GOOGLEITEMLIST_ACK now ECVC : " + GlobalData.ECVC);
            return;
        }        

        // Clearing first means the purchase handlers later look up product ids only among Google
        // products.
        GlobalData.g_StoreProductMgr.RemoveAll();
        GlobalData.g_StoreProductMgr.GetInfoPacket(pPacket);        
    }
    #endregion

    #region 마켓에서 결재할 마켓 Product
    /// <summary>
    /// AppleStore에서 Product를 갖고와서 결제한다. - 결과
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_EC_APPLEBUYITEM_ACK(Packet pPacket)
    {
        // 성공여부
        byte bResult = pPacket.ReadByte();
        // pMsg is empty at first. Every case either assigns it or returns before the popup.
        string pMsg = string.Empty;

        switch (bResult)
        {
            // On success a product id string follows. It is looked up in g_StoreProductMgr, which
            // the list handlers fill.
            case (byte)eExchangeResponeType.eERS_SUCCESS:
                // PID를 특정짓는다.                
                string pPID = pPacket.ReadString();

                // 알만한 PID로 메세지 컨버팅
                StoreProduct pStoreProduct = GlobalData.g_StoreProductMgr.GetStoreProduct(pPID);

                // A success whose product id is unknown returns silently and shows no popup.
                if (pStoreProduct != null)
                {
                    // The string fetched for the success message is passed back into GetStringData
                    // together with the product name.
                    pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_699 )
                                                                                                 , pStoreProduct.m_szProductName.ToString());
                }
                else
                {
                    // 성공했으나 데이터가 없다.
                    return;
                }
                break;
            case (byte)eExchangeResponeType.eERS_STORE_SERVER_INTERNAL_ERROR: 
                pMsg = StringData.GetStringData(StringData.CharacterObject_700);
                break;
            case (byte)eExchangeResponeType.eERS_STORE_INVALID_PRODUCT_STATE:
                // Invalid product state, invalid user state and the default case all show the same
                // text formatted with the numeric code.
                pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                break;
            case (byte)eExchangeResponeType.eERS_STORE_INVALID_USER_STATE:
                pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                break;
            case (byte)eExchangeResponeType.eERS_STORE_PURCHASE_FAIL:
                pMsg = StringData.GetStringData(StringData.CharacterObject_702);
                break;
            default:
                pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                break;
        }

        // Every purchase result that reaches this point shows a popup, with true passed as the
        // second argument.
        OnPopupMessage(pMsg, true);
    }

    /// <summary>
    /// Tstore에서 Product를 갖고와서 결제한다. - 결과
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_EC_TSTOREBUYITEM_ACK(Packet pPacket)
    {
        // 성공여부
        byte bResult = pPacket.ReadByte();
        // This is the same flow as the Apple purchase handler, applied to TStore purchases.
        string pMsg = string.Empty;

        switch (bResult)
        {
            case (byte)eExchangeResponeType.eERS_SUCCESS:
                // PID를 특정짓는다.                
                string pPID = pPacket.ReadString();

                // 알만한 PID로 메세지 컨버팅
                StoreProduct pStoreProduct = GlobalData.g_StoreProductMgr.GetStoreProduct(pPID);

                // An unknown product id after a successful purchase ends without a popup.
                if (pStoreProduct != null)
                {
                    pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_699)
                                                                                                 , pStoreProduct.m_szProductName.ToString());
                }
                else
                {
                    // 성공했으나 데이터가 없다.
                    return;
                }
                break;
            case (byte)eExchangeResponeType.eERS_STORE_SERVER_INTERNAL_ERROR:
                pMsg = StringData.GetStringData(StringData.CharacterObject_700);
                break;
            case (byte)eExchangeResponeType.eERS_STORE_INVALID_PRODUCT_STATE:
                pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                break;
            case (byte)eExchangeResponeType.eERS_STORE_INVALID_USER_STATE:
                pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                break;
            case (byte)eExchangeResponeType.eERS_STORE_PURCHASE_FAIL:
                pMsg = StringData.GetStringData(StringData.CharacterObject_702);
                break;
            default:
                pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                break;
        }

        // As in the other purchase handlers, this popup is reached by every result except a
        // success with an unknown product.
        OnPopupMessage(pMsg, true);
    }

    /// <summary>
    /// OllehStore에서 Product를 갖고와서 결제한다. - 결과
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_EC_OLLEHBUYITEM_ACK(Packet pPacket)
    {
        // 성공여부
        byte bResult = pPacket.ReadByte();
        // The Olleh purchase result follows the same switch layout as the other stores.
        string pMsg = string.Empty;

        switch (bResult)
        {
            case (byte)eExchangeResponeType.eERS_SUCCESS:
                // PID를 특정짓는다.                
                string pPID = pPacket.ReadString();

                // 알만한 PID로 메세지 컨버팅
                StoreProduct pStoreProduct = GlobalData.g_StoreProductMgr.GetStoreProduct(pPID);

                // If the product is missing from the loaded list, the method returns without a
                // message.
                if (pStoreProduct != null)
                {
                    pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_699)
                                                                                                 , pStoreProduct.m_szProductName.ToString());
                }
                else
                {
                    // 성공했으나 데이터가 없다.
                    return;
                }
                break;
            case (byte)eExchangeResponeType.eERS_STORE_SERVER_INTERNAL_ERROR:
                pMsg = StringData.GetStringData(StringData.CharacterObject_700);
                break;
            case (byte)eExchangeResponeType.eERS_STORE_INVALID_PRODUCT_STATE:
                pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                break;
            case (byte)eExchangeResponeType.eERS_STORE_INVALID_USER_STATE:
                pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                break;
            case (byte)eExchangeResponeType.eERS_STORE_PURCHASE_FAIL:
                pMsg = StringData.GetStringData(StringData.CharacterObject_702);
                break;
            default:
                pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                break;
        }

        // The popup call is the same as in the other purchase handlers, with true as the second
        // argument.
        OnPopupMessage(pMsg, true);
    }

    /// <summary>
    /// GoogleMaket에서 결제한다. - 결과
    /// </summary>
    /// <param name="pPacket"></param>
    private void OnCS_EC_GOOGLEBUYITEM_ACK(Packet pPacket)
    {
        // 성공여부
        byte bResult = pPacket.ReadByte();
        // This is the Google purchase result, handled the same way as the other three stores.
        string pMsg = string.Empty ;

        switch (bResult)
        {
            case (byte)eExchangeResponeType.eERS_SUCCESS:
                // PID를 특정짓는다.                
                string pPID = pPacket.ReadString();

                // 알만한 PID로 메세지 컨버팅
                StoreProduct pStoreProduct = GlobalData.g_StoreProductMgr.GetStoreProduct(pPID);

                // As elsewhere, a success with an unknown product id shows nothing.
                if (pStoreProduct != null)
                {
                    pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_699)
                                                                                                 , pStoreProduct.m_szProductName.ToString());
                }
                else
                {
                    // 성공했으나 데이터가 없다.
                    return;
                }                
                    break;
            case (byte)eExchangeResponeType.eERS_STORE_SERVER_INTERNAL_ERROR: 
                    pMsg = StringData.GetStringData(StringData.CharacterObject_700);
                    break;
            case (byte)eExchangeResponeType.eERS_STORE_INVALID_PRODUCT_STATE:
                    pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                    break;
            case (byte)eExchangeResponeType.eERS_STORE_INVALID_USER_STATE:
                    pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                    break;                 
            case (byte)eExchangeResponeType.eERS_STORE_PURCHASE_FAIL:
                    pMsg = StringData.GetStringData(StringData.CharacterObject_702);
                    break;
            default :
                    pMsg = StringData.GetStringData(StringData.GetStringData(StringData.CharacterObject_701), bResult.ToString());
                    break;
        }

        // The message chosen by the switch is shown with true as the second argument.
        OnPopupMessage(pMsg, true);
    }
    #endregion

    #region OnCS_IF_GUILDMEMBERCONTRIBUTION_ACK
    /**
     ** 길드원 기여도 증가
     **/
    private void OnCS_IF_GUILDMEMBERCONTRIBUTION_ACK(Packet pPacket)
    {
        // This is the single-member form of the contribution list. With no guild, the three DWords
        // are left unread.
        if (m_MyGuild != null)
        {
            uint CharID = pPacket.ReadDWord();
            uint dwWeekContribution = pPacket.ReadDWord();
            uint dwTotalContribution = pPacket.ReadDWord();

            // If the character id matches no member, the values are dropped. Otherwise both the
            // weekly and the total contribution are overwritten.
            GuildMember guildMember = m_MyGuild.GetGuildMember(CharID);

            if (guildMember != null)
            {
                guildMember.dwWeekContribution = dwWeekContribution;
                guildMember.dwTotalContribution = dwTotalContribution;
            }
        }
        else
        {
            // 길드가 없는가?
        }
    }
    #endregion//
}
