/*
 * Turns server replies about guild battles, guild comments and character renames into updates on
 * the guild battle manager, the comment manager and on-screen popups, and it also builds the
 * outgoing request packets for the auth and session connections. Each handler reads its fields
 * from the Packet in a fixed order, so adding, removing or reordering a read shifts every field
 * after it. Most CS_AU_ requests go out on m_AuthSock, but key login, start game and end game use
 * m_Sock like all other requests. SendCS_AU_VERSION_REQ may open the auth connection and pass the
 * send to a coroutine that retries once per second. Login and account requests run their string
 * fields through EncryptData before writing them.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Threading;


public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
#region Network	
    /// <summary>
    /// Reads one battle result and two member score records, stores them in the guild battle
    /// manager, then shows a notice naming the winner and the loser. It does this only when the
    /// local character belongs to a guild.
    /// </summary>
    private void OnCS_IF_GUILDBATTLESCORE_ACK(Packet pPacket)
	{
        // Without a guild the handler returns before any read, so no part of the packet is
        // consumed and the shared result object keeps its old values.
        if (SingleTon.MyChar.m_MyGuild == null)
        {
            return;
        }

        // This is the manager's own result object, updated in place, so every holder of this
        // reference sees the new values as soon as the reads below finish.
        GuildBattleInfo     guildBattleResultInfo = SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleResult;

        guildBattleResultInfo.dwBattleID            = pPacket.ReadDWord();
        guildBattleResultInfo.wMapID                = pPacket.ReadWord();
        guildBattleResultInfo.dwOccupationGuildID   = pPacket.ReadDWord();
        guildBattleResultInfo.dwOccupationWinPoint  = pPacket.ReadDWord();
        guildBattleResultInfo.dwOccupationWinCount  = pPacket.ReadDWord();
        guildBattleResultInfo.dwOccupationLoseCount = pPacket.ReadDWord();
        guildBattleResultInfo.dwChallengeGuildID    = pPacket.ReadDWord();
        guildBattleResultInfo.dwChallengeWinPoint   = pPacket.ReadDWord();
        guildBattleResultInfo.dwChallengeWinCount   = pPacket.ReadDWord();
        guildBattleResultInfo.dwChallengeLoseCount  = pPacket.ReadDWord();
        guildBattleResultInfo.dwWinGuildID          = pPacket.ReadDWord();

        // flag becomes true when the first score record belongs to the local guild. It is set back
        // to false if the second record also belongs to the local guild. So it ends up true only
        // when the first record is ours and the second is not.
        bool    flag = false;
        uint    votingGuildMemberID = 0;
        uint    votingGuildID = 0;
        uint    votingWinPoint = 0;

        uint    votedGuildMemberID = 0;
        uint    votedGuildID = 0;

        GuildMemberScore    votingGuildMemberScore = new GuildMemberScore();

        votingGuildMemberScore.dwMemberScoreID  = pPacket.ReadDWord();
        votingGuildMemberScore.dwMemberBattleID = pPacket.ReadDWord();
        votingGuildMemberScore.dwGuildID        = pPacket.ReadDWord();
        votingGuildMemberScore.dwMemberID       = pPacket.ReadDWord();
        votingGuildMemberScore.dwWinPoint       = pPacket.ReadDWord();
        votingGuildMemberScore.dwWinCount       = pPacket.ReadDWord();
        votingGuildMemberScore.dwLoseCount      = pPacket.ReadDWord();

        // Both score records are added to the manager before the winner lookup, whichever way flag
        // turns out.
        m_GuildBattleInfoMgr.addGuildBattleScore(votingGuildMemberScore);
        if (SingleTon.MyChar.m_MyGuild != null && votingGuildMemberScore.dwGuildID == SingleTon.MyChar.m_MyGuild.m_dwID)
        {
            flag = true;
        }
        votingGuildID = votingGuildMemberScore.dwGuildID;
        votingGuildMemberID = votingGuildMemberScore.dwMemberID;
        votingWinPoint = votingGuildMemberScore.dwWinPoint;

        GuildMemberScore    votedGuildMemberScore = new GuildMemberScore();

        votedGuildMemberScore.dwMemberScoreID  = pPacket.ReadDWord();
        votedGuildMemberScore.dwMemberBattleID = pPacket.ReadDWord();
        votedGuildMemberScore.dwGuildID        = pPacket.ReadDWord();
        votedGuildMemberScore.dwMemberID       = pPacket.ReadDWord();
        votedGuildMemberScore.dwWinPoint       = pPacket.ReadDWord();
        votedGuildMemberScore.dwWinCount       = pPacket.ReadDWord();
        votedGuildMemberScore.dwLoseCount      = pPacket.ReadDWord();

        m_GuildBattleInfoMgr.addGuildBattleScore(votedGuildMemberScore);
        // If both records name the local guild, this reset wins and the else branch runs, so the
        // second member is shown as the winner.
        if (SingleTon.MyChar.m_MyGuild != null && votedGuildMemberScore.dwGuildID == SingleTon.MyChar.m_MyGuild.m_dwID)
        {
            flag = false;
        }

        votedGuildID = votedGuildMemberScore.dwGuildID;
        votedGuildMemberID = votedGuildMemberScore.dwMemberID;

        // Worked example with local guild ID 7. First record guild 7 and second record guild 9
        // gives flag true: the first member is looked up as the winner, the second as the loser,
        // and the first member's points appear in the notice. First guild 9 and second guild 7
        // gives flag false, and the second member is shown as the winner. If neither record is
        // guild 7, flag stays false and the second member is still shown as the winner.
        if (flag)
        {
		    GuildMemberBattleInfo   winMemberInfo = null;
            GuildMemberBattleInfo   loseMemberInfo = null;

            // getGuildBattleMember takes true for the winner lookup and false for the loser
            // lookup, in both branches.
            winMemberInfo = SingleTon.MyChar.m_GuildBattleInfoMgr.getGuildBattleMember(votingGuildMemberID, true);
            loseMemberInfo = SingleTon.MyChar.m_GuildBattleInfoMgr.getGuildBattleMember(votedGuildMemberID, false);

            // If either lookup or its GuildmemberInfo is null, no notice is shown and nothing else
            // happens; the scores added above stay stored.
            if (winMemberInfo != null && loseMemberInfo != null && winMemberInfo.GuildmemberInfo != null && loseMemberInfo.GuildmemberInfo != null)
            {
                string  winName = winMemberInfo.GuildmemberInfo.m_szElderName;
                string  loseName = loseMemberInfo.GuildmemberInfo.m_szElderName;
                // The format arguments are winner name, loser name, then the first member's win
                // points. The else branch uses a different string that takes only the two names.
                GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_587, winName.ToString(), loseName.ToString(), votingWinPoint.ToString()), 4.0f);
            }
        }
        else
        {
            GuildMemberBattleInfo   winMemberInfo = null;
            GuildMemberBattleInfo   loseMemberInfo = null;

            winMemberInfo = SingleTon.MyChar.m_GuildBattleInfoMgr.getGuildBattleMember(votedGuildMemberID, true);
            loseMemberInfo = SingleTon.MyChar.m_GuildBattleInfoMgr.getGuildBattleMember(votingGuildMemberID, false);

            if (winMemberInfo != null && loseMemberInfo != null && winMemberInfo.GuildmemberInfo != null && loseMemberInfo.GuildmemberInfo != null)
            {
                string  winName = winMemberInfo.GuildmemberInfo.m_szElderName;
                string  loseName = loseMemberInfo.GuildmemberInfo.m_szElderName;
                GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_588, winName.ToString(), loseName.ToString()), 4.0f);

			}
		}
	}

    /// <summary>
    /// Overwrites the manager's start-time object in place and refreshes the UI. Unlike the apply
    /// ack below, it does not change the battle status.
    /// </summary>
    private void OnCS_IF_GUILDBATTLEAPPLYTIME_ACK(Packet pPacket)
	{
        GuildBattleStartTimeInfo    guildBattleStartTimeInfo = m_GuildBattleInfoMgr._GuildBattleStartTimeInfo;

        guildBattleStartTimeInfo.dwApplyID              = pPacket.ReadDWord();
        guildBattleStartTimeInfo.bAcceptType            = pPacket.ReadByte();
        guildBattleStartTimeInfo.dwAutoStartRemainMS    = pPacket.ReadDWord();
        guildBattleStartTimeInfo.dwStartRemainMS        = pPacket.ReadDWord();

        m_GuildBattleInfoMgr.updateGuildBattleTimeToUI();
	}

    /// <summary>
    /// Reads every field into locals first, in wire order, and then copies them into the manager's
    /// shared start-info object.
    /// </summary>
    private void OnCS_IF_GUILDBATTLEAPPLY_ACK(Packet pPacket)
	{
        uint        dwApplyID               = pPacket.ReadDWord();
        uint        dwDateID                = pPacket.ReadDWord();
        ushort         wMapID                  = pPacket.ReadWord();
        uint        dwOccupationGuildID     = pPacket.ReadDWord();
        uint        dwChallengerGuildID     = pPacket.ReadDWord();
        byte        bAcceptType             = pPacket.ReadByte();
        uint        dwAutoStartRemainMS     = pPacket.ReadDWord();
        uint        dwStartRemainMS         = pPacket.ReadDWord();
        string      szOccupationGuildName   = pPacket.ReadString();
        string      szChallengerGuildName   = pPacket.ReadString();

        GuildBattleStartInfo    guildBattleStartInfo = m_GuildBattleInfoMgr._GuildBattleStartInfo;

        guildBattleStartInfo.dwApplyID = dwApplyID;
        guildBattleStartInfo.dwDateID = dwDateID;
        guildBattleStartInfo.wMapID = wMapID;
        guildBattleStartInfo.dwOccupationGuildID = dwOccupationGuildID;
        guildBattleStartInfo.dwChallengerGuildID = dwChallengerGuildID;
        guildBattleStartInfo.bAcceptType = bAcceptType;
        guildBattleStartInfo.dwAutoStartRemainMS = dwAutoStartRemainMS;
        guildBattleStartInfo.dwStartRemainMS = dwStartRemainMS;
        guildBattleStartInfo.szOccupationGuildName = szOccupationGuildName;
        guildBattleStartInfo.szChallengerGuildName = szChallengerGuildName;

        // Accept types 1 and 2 both mean started. Any value other than 0 to 3 leaves the current
        // status as it was, but the UI refresh below still runs.
        switch (guildBattleStartInfo.bAcceptType)
        {
            case 0:
                m_GuildBattleInfoMgr.setGuildBattleStatus(GuildBattleInfoMgr.eGuildBattleStatus.eGBS_STARTIDLE);
                break;
            case 1:
            case 2:
                m_GuildBattleInfoMgr.setGuildBattleStatus(GuildBattleInfoMgr.eGuildBattleStatus.eGBS_START);
                break;
            case 3:
                m_GuildBattleInfoMgr.setGuildBattleStatus(GuildBattleInfoMgr.eGuildBattleStatus.eGBS_NONE);
                break;
        }
        // The UI refresh runs for every accept type, so the new remaining times are shown even
        // when the status did not change.
        m_GuildBattleInfoMgr.updateGuildBattleTimeToUI();
	}

    /// <summary>
    /// Maps the result code of a battle apply request to a popup text; a code of 0 shows nothing.
    /// </summary>
    private void OnCS_RL_GUILDBATTLEAPPLY_ACK(Packet pPacket)
	{
        byte    bResult   = pPacket.ReadByte();
        // wMapID must be read even though the switch does not use it, so that dwTime is read from
        // the right offset.
        ushort  wMapID        = pPacket.ReadWord();
        uint    dwTime = pPacket.ReadDWord();

        string  pResultText = string.Empty;

        switch( bResult )
        {
            case 1:
                pResultText = StringData.GetStringData(StringData.CharacterObject_589);
                break;
            case 2:
                pResultText = StringData.GetStringData(StringData.CharacterObject_590);
                break;
            case 3:
                pResultText = StringData.GetStringData(StringData.CharacterObject_591);
                break;
            case 4:
                pResultText = StringData.GetStringData(StringData.CharacterObject_592);
                break;
            case 5:
                pResultText = StringData.GetStringData(StringData.CharacterObject_593);
                break;
            case 6:
                pResultText = StringData.GetStringData(StringData.CharacterObject_594);
                break;
            case 7:
                pResultText = StringData.GetStringData(StringData.CharacterObject_595);
                break;
            case 9:
                pResultText = StringData.GetStringData(StringData.CharacterObject_596);
                break;
            case 15:
                pResultText = StringData.GetStringData(StringData.CharacterObject_643);
                break;
            case 20:
                pResultText = StringData.GetStringData(StringData.CharacterObject_597);
                break;
            case 21:
                pResultText = StringData.GetStringData(StringData.CharacterObject_598);
                break;
            case 22:
                pResultText = StringData.GetStringData(StringData.CharacterObject_599);
                break;
            case 23:
                {
                    // Codes 23, 24, 26 and 27 put dwTime, formatted by
                    // RSTime.ToStringTimeByMilliSecond, into their message; the other codes ignore
                    // it.
                    string  strTime = RSTime.ToStringTimeByMilliSecond(dwTime);
                    pResultText = StringData.GetStringData(StringData.CharacterObject_600, strTime.ToString());
                }
                break;
            case 24:
                {
                    string  strTime = RSTime.ToStringTimeByMilliSecond(dwTime);
                    pResultText = StringData.GetStringData(StringData.CharacterObject_601, strTime.ToString());
                }
                break;
            case 25:
                pResultText = StringData.GetStringData(StringData.CharacterObject_602);
                break;
            case 26:
                {
                    string  strTime = RSTime.ToStringTimeByMilliSecond(dwTime);
                    pResultText = StringData.GetStringData(StringData.CharacterObject_603, strTime.ToString());
                }
                break;
            case 27:
                {
                    string  strTime = RSTime.ToStringTimeByMilliSecond(dwTime);
                    pResultText = StringData.GetStringData(StringData.CharacterObject_604, strTime.ToString());
                }
                break;
            case 28:
                pResultText = StringData.GetStringData(StringData.CharacterObject_605);
                break;
            case 150:
                pResultText = StringData.GetStringData(StringData.CharacterObject_606);
                break;
        }

        // A nonzero code that has no case above still shows a popup, with the empty string as its
        // text.
        if (bResult != 0)
        {
            OnPopupMessage(pResultText);
        }
	}

    /// <summary>
    /// Handles the reply to accepting or declining a guild battle. Success changes the battle
    /// status; any error code shows a popup.
    /// </summary>
    private void OnCS_RL_GUILDBATTLEACCEPT_ACK(Packet pPacket)
    {
        byte    bResult   = pPacket.ReadByte();
        uint    dwTime    = pPacket.ReadDWord();
        byte    bType     = pPacket.ReadByte();

        string  pResultText = string.Empty;

        switch (bResult)
        {
            // On success, type 1 sets the started status and type 3 sets none. Any other type
            // changes nothing and shows no popup.
            case 0:
                switch (bType)
                {
                    case 1:
                        SingleTon.MyChar.m_GuildBattleInfoMgr.setGuildBattleStatus(GuildBattleInfoMgr.eGuildBattleStatus.eGBS_START);
                        break;
                    case 3:
                        SingleTon.MyChar.m_GuildBattleInfoMgr.setGuildBattleStatus(GuildBattleInfoMgr.eGuildBattleStatus.eGBS_NONE);
                        break;
                }
                break;
            case 1:
                pResultText = StringData.GetStringData(StringData.CharacterObject_607);
                break;
            case 2:
                pResultText = StringData.GetStringData(StringData.CharacterObject_608);
                break;
            case 3:
                pResultText = StringData.GetStringData(StringData.CharacterObject_609);
                break;
            case 4:
                pResultText = StringData.GetStringData(StringData.CharacterObject_610);
                break;
            case 5:
                pResultText = StringData.GetStringData(StringData.CharacterObject_611);
                break;
            case 6:
                pResultText = StringData.GetStringData(StringData.CharacterObject_612);
                break;
            case 7:
                // Error code 7 here uses the same text as code 2 of the apply reply.
                pResultText = StringData.GetStringData(StringData.CharacterObject_590);
                break;
            case 9:
                pResultText = StringData.GetStringData(StringData.CharacterObject_613);
                break;
            case 10:
                pResultText = StringData.GetStringData(StringData.CharacterObject_614);
                break;
        }

        // As in the apply reply, an error code without a case shows an empty popup.
        if (bResult != 0)
        {
            OnPopupMessage(pResultText);
        }
    }

    /// <summary>
    /// Shows a popup for every result of giving up map occupation, including success.
    /// </summary>
    private void OnCS_RL_GIVEUPMAPOCCUPATION_ACK(Packet pPacket)
	{
        byte    result = pPacket.ReadByte();
        ushort     wMapID = pPacket.ReadWord();

        string  opStr = string.Empty;
        switch(result)
        {
            // Only result 0 asks the server again for the occupation info of the same map, so the
            // displayed occupation is refreshed.
            case 0:
                {
                    opStr = StringData.GetStringData( StringData.CharacterObject_644 );
                    SingleTon.MyChar.SendCS_IF_MAPOCCUPATIONINFO_REQ(wMapID);
                }
                break;
			case 1:
                // Result 1 shows the same text as result 0 but does not send the refresh request.
                opStr = StringData.GetStringData( StringData.CharacterObject_644 );
				break;
			case 2:
                opStr = StringData.GetStringData( StringData.CharacterObject_645 );
				break;
			case 3:
                opStr = StringData.GetStringData( StringData.CharacterObject_646 );
				break;
			case 4:
                opStr = StringData.GetStringData( StringData.CharacterObject_647 );
				break;
			default:
                // An unknown code is put into a generic message, for example result 12 gives that
                // message with "12".
                opStr = StringData.GetStringData( StringData.CharacterObject_648, result.ToString() );
                break;
		}
		OnPopupMessage(opStr);
	}

    /// <summary>
    /// Handles the reply to posting a guild wall comment. On success it decodes the comment, stores
    /// it and shows it. On failure it shows an error popup, but only once the game is loaded.
    /// </summary>
    private void OnCS_RL_ADDGUILDCOMMENT_ACK(Packet pPacket)
    {
        byte    result = pPacket.ReadByte();

        if( 0 == result )
        {
            GuildComment    comment = new GuildComment();
            // The comment fields are read from the bytes after the result byte. On a failure
            // result nothing beyond that byte is read.
            comment.GetInfoPacket( pPacket );

            if( null != m_GuildCommentMgr )
            {
                // Runs only when the comment manager exists, and it stores the comment before the
                // wall view is updated.
                m_GuildCommentMgr.AddGuildComment( comment );

                // 조건 안 가리고 리스트갱신과 출력한다..
                if( null != UIManager.m_UIGuild )
                {
                    GuildWallView   guildWallView = UIManager.m_UIGuild.GuildWall_View;

                    if( null != guildWallView )
                    {
                        guildWallView.AddComment( comment );
                    }
                }

                // The notice popup appears only once the game is loaded and only for comments
                // whose writer ID differs from this object's ID. The local player's own posts are
                // stored and listed but not announced.
                if( true == GlobalData.g_BLoaded )
                {
                    if( comment.m_dwWriterID != m_dwObjectID )
                    {
                        // A writer named Kim with message "hi" produces "[Kim]hi".
                        string  str = "[" + comment.m_szWriterName + "]" + comment.m_szMessage;
                        OnDisplayNoticePopup( str, 6 );
                    }
                }
            }
            else
            {
                // When there is no comment manager, the decoded comment is dropped and the comment
                // list is requested with argument 1.
                SendCS_RL_GUILDCOMMENTLIST_REQ( 1 );
            }

        }
        else
        {
            if( true == GlobalData.g_BLoaded )
            {
                // The default text carries the numeric code; codes 1, 2, 3 and 9 replace it with
                // their own messages.
                string  pOpString = StringData.GetStringData(StringData.CharacterObject_505, result.ToString());

                switch( result )
                {
			    case 1:
                    {
                        pOpString = StringData.GetStringData(StringData.CharacterObject_506);
                    }
				    break;
			    case 2:
                    {
                        pOpString = StringData.GetStringData(StringData.CharacterObject_444);
                    }
				    break;
			    case 3:
                    {
                        pOpString = StringData.GetStringData(StringData.CharacterObject_497);
                    }
				    break;
			    case 9:
                    {
                        pOpString = StringData.GetStringData(StringData.CharacterObject_129);
                    }
				    break;
			    }
			    OnPopupMessage(pOpString);
		    }
	    }
	}

    /// <summary>
    /// On success, applies the new character name and brother name; any other result shows one
    /// fixed error popup.
    /// </summary>
    public void OnCS_MY_MYCHANGENAME_ACK(Packet packet)
	{
        byte    result = packet.ReadByte();

        switch(result)
		{
            case 0:
                {
                    // The two names are read in this order, character name and then brother name,
                    // and only on success. An error reply carries nothing after the result byte
                    // that this handler reads.
                    string  myCharname = packet.ReadString();
                    string  brotherName = packet.ReadString();

                    SingleTon.MyChar.m_ObjectInfo.m_szName = myCharname;
                    SingleTon.Brother.m_BrotherInfo.m_szName = brotherName;

                    if (null != SingleTon.MyChar.m_pInfoMain)
                    {
                        // Only m_pInfoMain is null-checked; m_pUI and m_pBrotherDisplay below it
                        // are used directly.
                        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnChangedName();
                    }
                }
                break;

            default:
                {
                    // Every nonzero code shows the same message; the code itself is not shown.
                    string  opStr = string.Empty;

                    opStr = StringData.GetStringData(StringData.CharacterObject_615);

				    OnPopupMessage(opStr);
			    }
                break;
		}
	}

    /// <summary>
    /// Builds a version packet holding the client version and then the protocol version. With
    /// flagAuthServer it sends on the auth connection, connecting first if needed; otherwise it
    /// sends on the session connection.
    /// </summary>
    public void SendCS_AU_VERSION_REQ(bool flagAuthServer)
    {
        Packet packet = new Packet( (ushort)PROTOCOL.CS_AU_VERSION_REQ);

        uint 	dwClientVer = GlobalData.g_dwVersion;
        ushort	dwProtocolVer = GlobalData.g_wProtocolVersoin;

        packet.Write( dwClientVer);
        packet.Write( dwProtocolVer);

        if (flagAuthServer)
        {
            if (null != m_pLoginMain)
            {
                m_pLoginMain.OnPopUpMessageHeight( StringData.GetStringData(StringData.CharacterObject_703), 50f );
            }

            // Pauses the calling thread for one second before the connection check.
            Thread.Sleep(1000);

            // When the auth socket already exists and is connected, the packet goes out at once
            // with no reconnect.
            if (null != m_AuthSock && m_AuthSock.IsConnect())
            {
                // 이미 서버 접속 상태라면 다시 접속하지 않고 요청함
                m_AuthSock.OnSendPacket(packet);
            }
            else
            {
                // Starts a connection attempt and then hands the same packet to the coroutine,
                // which sends it once the connection is up.
                AuthServerConnect(GlobalData.g_szAuthIPAddr, GlobalData.g_dwAuthPort);
                if (null != m_pLoginMain)
                {
                    m_pLoginMain.OnPopUpMessageHeight( StringData.GetStringData(StringData.CharacterObject_704), 50f );
                }

                StartCoroutine(WaitAuthConnectAndSendVersion(packet));
            }
        }
        else 
        {
            // When the session socket is not connected, the packet is not sent and no message is
            // shown.
            if (m_Sock.IsConnect() == true)
            {
                Debug.Log("Send To Session SendCS_AU_VERSION_REQ : " + dwClientVer);
                m_Sock.OnSendPacket(packet);
            }
        }
    }

    /// <summary>
    /// Waits one second, then retries AuthServerConnect once per second until m_AuthSock reports a
    /// connection, and finally sends the packet. There is no retry limit, so the loop runs until it
    /// connects or the coroutine is stopped.
    /// </summary>
    private IEnumerator WaitAuthConnectAndSendVersion(Packet packet)
    {
        yield return new WaitForSeconds(1f);
        while (null == m_AuthSock || !m_AuthSock.IsConnect())
        {
            AuthServerConnect(GlobalData.g_szAuthIPAddr, GlobalData.g_dwAuthPort);
            yield return new WaitForSeconds(1f);
        }
        m_AuthSock.OnSendPacket(packet);
    }

    /// <summary>
    /// XORs each ASCII byte of the string with the fixed value 26 and returns the result as a
    /// string. Applying it twice gives back the input, for example 'A' (65) becomes '[' (91), and
    /// 91 becomes 65 again.
    /// </summary>
    public string EncryptData(string str)
    {
        // Encoding.ASCII turns each character outside ASCII into '?' (63), so such characters
        // cannot be recovered after the XOR.
        byte[] inputText = Encoding.ASCII.GetBytes(str);
        byte[] encryptText = new byte[inputText.Length];

        for (uint dwLoop = 0; dwLoop < inputText.Length; dwLoop++)
        {
            encryptText[dwLoop] = (byte)(inputText[dwLoop] ^ 26);
        }

        // Since 26 is below 128, every XORed byte stays in the ASCII range, so GetString gives a
        // string of the same length with no replacement characters.
        string cryptedStr = Encoding.ASCII.GetString(encryptText);
        return cryptedStr;
    }

    /// <summary>
    /// Sends the activation code as plain text on the auth socket after showing a progress popup.
    /// m_pLoginMain and m_AuthSock are used without null checks.
    /// </summary>
    public void SendCS_AU_ACTIVATE_REQ(string szActiveCode)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_AU_ACTIVATE_REQ);
        packet.Write(szActiveCode);

        string text = StringData.GetStringData(StringData.CharacterObject_717);
        m_pLoginMain.OnPopUpMessageHeight( text, 50f );

        m_AuthSock.OnSendPacket(packet);
    }

    /// <summary>
    /// Sends a login packet with the SID, OS type byte, phone number and push key, in that order,
    /// followed by a constant byte 1.
    /// </summary>
    public void SendCS_AU_LOGINGPLUS_REQ(string szSID, string szPhoneNumber,string szApplePushKey)
    {
        byte bOsType	 = GlobalData.g_SystemInfo.m_bOsType;

        // Only the SID and the phone number go through EncryptData; the push key is written
        // unchanged.
        szSID		 = EncryptData(szSID);
        szPhoneNumber = EncryptData(szPhoneNumber);

        Packet packet = new Packet( (ushort)PROTOCOL.CS_AU_LOGINGPLUS_REQ);

        packet.Write(szSID);
        packet.Write( bOsType);
        packet.Write( szPhoneNumber );
        packet.Write(szApplePushKey);
        packet.Write( (byte)1 );
        if (null != m_pLoginMain)
        {
            // m_flagGPlusLoginOK is set before the packet is sent, so it is already true while the
            // server's reply is pending.
            m_pLoginMain.m_flagGPlusLoginOK = true;
            m_pLoginMain.OnPopUpMessageHeight( StringData.GetStringData(StringData.CharacterObject_705), 50f );
        }

        Thread.Sleep(50); // Login패킷 생략현상에 의한 Delay 적용.

        m_AuthSock.OnSendPacket(packet);
    }

    /// <summary>
    /// Sends ID, password and phone number, each passed through EncryptData, followed by the same
    /// trailing byte 1 as the other login and account packets.
    /// </summary>
    public void SendCS_AU_LOGIN_REQ(string szID, string szPwd,string szPhoneNumber)
    {
        szID		 = EncryptData(szID);
        szPwd		 = EncryptData(szPwd);
        szPhoneNumber = EncryptData(szPhoneNumber);

        Packet packet = new Packet( (ushort)PROTOCOL.CS_AU_LOGIN_REQ);

        packet.Write(szID);
        packet.Write(szPwd);
        packet.Write( szPhoneNumber );
        packet.Write( (byte)1 );

        if ( null != m_pLoginMain )
        {
            m_pLoginMain.OnPopUpMessageHeight( StringData.GetStringData(StringData.CharacterObject_705), 50f );
        }

        m_AuthSock.OnSendPacket(packet);
    }
    //AUTH로그인 성공후 관리자 승인 REQ
    public void SendCS_AU_CHANGEACCEPTOK_REQ(uint dwAccountID)
    {
        // Carries only the account ID and goes out on the auth socket.
        Packet packet = new Packet( (ushort)PROTOCOL.CS_AU_CHANGEACCEPTOK_REQ);

        packet.Write(dwAccountID);

        m_AuthSock.OnSendPacket(packet);
    }

    /// <summary>
    /// Shows a progress popup if the login screen exists, then sends a request with no payload on
    /// the auth socket.
    /// </summary>
    public void SendCS_AU_WORLDINFOLIST_REQ()
    {
        Packet packet = new Packet( (ushort)PROTOCOL.CS_AU_WORLDINFOLIST_REQ);

        if ( null != m_pLoginMain )
        {
            m_pLoginMain.OnPopUpMessageHeight( StringData.GetStringData(StringData.CharacterObject_706), 50f );
        }

        m_AuthSock.OnSendPacket(packet);
    }

    public void SendCS_AU_GAMESERVER_REQ(byte bWorldID, ushort wServerID)
    {
        // The world ID byte is written before the server ID word.
        Packet packet = new Packet( (ushort)PROTOCOL.CS_AU_GAMESERVER_REQ);

        packet.Write(bWorldID);
        packet.Write(wServerID);

        m_AuthSock.OnSendPacket(packet);
    }

    /// <summary>
    /// Sends ID, password, name and phone number, all passed through EncryptData, followed by the
    /// trailing byte 1 on the auth socket.
    /// </summary>
    public void SendCS_AU_NEWACCOUNT_REQ(string szID, string szPwd, string szName, string szPhoneNumber)
    {
        Debug.Log(" SendCS_AU_NEWACCOUNT_REQ PhoneNumber : " + szPhoneNumber);
        szID = EncryptData(szID);
        szPwd = EncryptData(szPwd);
        szName = EncryptData(szName);
        szPhoneNumber = EncryptData(szPhoneNumber); 

        Packet packet = new Packet( (ushort)PROTOCOL.CS_AU_NEWACCOUNT_REQ);

        packet.Write(szID);
        packet.Write(szPwd);
        packet.Write(szName);
        packet.Write( szPhoneNumber );
        packet.Write( (byte)1 );

        m_AuthSock.OnSendPacket(packet);
    }

    /// <summary>
    /// Despite its CS_AU_ code, this request goes out on the session socket m_Sock and has no
    /// payload.
    /// </summary>
    public void SendCS_AU_KEYLOGIN_REQ()
    {
        Packet packet = new Packet( (ushort)PROTOCOL.CS_AU_KEYLOGIN_REQ);
        
        m_Sock.OnSendPacket(packet);
    }

    /// <summary>
    /// Requests the store item list only while the product manager is empty. The request chosen
    /// depends on the client version code, and any other version code sends nothing.
    /// </summary>
    private void InitInAppPurchase()
    {
        if(GlobalData.g_StoreProductMgr.GetCount() == 0)
        {
			switch( GlobalData.ECVC )
			{
				case GlobalData.eClientVerSionCode.eCVS_Tstore:
				{
					SingleTon.MyChar.SendCS_IF_TSTOREITEMLIST_REQ();
				}
				break;
				case GlobalData.eClientVerSionCode.eCVS_KT:
				{
					SingleTon.MyChar.SendCS_IF_OLLEHITEMLIST_REQ();
				}
				break;
                case GlobalData.eClientVerSionCode.eCVS_AndroidMarket:
                {
                    SingleTon.MyChar.SendCS_IF_GOOGLEITEMLIST_REQ();
                }
                break;
            }
        }
    }

    /// <summary>
    /// Sends an empty ping on the auth socket, unlike SendCS_MY_PING_REQ, which carries a time
    /// value on the session socket.
    /// </summary>
    public void SendCS_AU_PING_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_AU_PING_REQ);

        m_AuthSock.OnSendPacket(packet);
    }

    /// <summary>
    /// Start game and end game below use the session socket even though their protocol codes are in
    /// the CS_AU_ group.
    /// </summary>
    public void SendCS_AU_STARTGAME_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_AU_STARTGAME_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_AU_ENDGAME_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_AU_ENDGAME_REQ);

        m_Sock.OnSendPacket(packet);
    }

    /// <summary>
    /// Sends the current m_dwKeyID and then m_dwObjectID, so whatever sets those fields must have
    /// run before this call.
    /// </summary>
    public void SendCS_MY_LOGIN_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_LOGIN_REQ);

        packet.Write(m_dwKeyID);
        packet.Write(m_dwObjectID);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_LOGOUT_REQ()
    {
        // Unlike the other session senders here, this one does nothing when m_Sock is null instead
        // of using it directly.
        if (null != m_Sock)
        {
            Packet packet = new Packet((ushort)PROTOCOL.CS_MY_LOGOUT_REQ);
            m_Sock.OnSendPacket(packet);
        }
    }

    public void SendCS_MY_CHARLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_CHARLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    /// <summary>
    /// Writes the character type byte, then the character name, then the elder name.
    /// </summary>
    public void SendCS_MY_NEWCHAR_REQ(byte bCharType, string szCharName, string szElderName)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_NEWCHAR_REQ);

        packet.Write(bCharType);
        packet.Write(szCharName);
        packet.Write(szElderName);

        m_Sock.OnSendPacket(packet);
    }

    /// <summary>
    /// Carries no character ID; only the protocol code is sent.
    /// </summary>
    public void SendCS_MY_DELCHAR_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_DELCHAR_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_CHARINFO_REQ(uint dwCharID)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_CHARINFO_REQ);

        packet.Write(dwCharID);

        m_Sock.OnSendPacket(packet);
    }

    /// <summary>
    /// The client time is sent as is; nothing here reads the server's answer.
    /// </summary>
    public void SendCS_MY_PING_REQ(uint dwClientTime)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_PING_REQ);

        packet.Write(dwClientTime);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_MYINFO_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_MYINFO_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_NEWMYINFO_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_NEWMYINFO_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_DATALOAD_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_DATALOAD_REQ);

        m_Sock.OnSendPacket(packet);
    }

    /// <summary>
    /// Sends the requested course schedule ID followed by a count byte and that many schedule IDs
    /// from the temporary schedule list. When the hidden course matches the requested ID, the count
    /// is 0 and no IDs follow.
    /// </summary>
    public void SendCS_MY_MAKESCHEDULE_REQ(ushort wCourseScheduleID)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_MAKESCHEDULE_REQ);

        packet.Write(wCourseScheduleID);

        // With no hidden course, the else branch sends the full temporary list, the same as a
        // non-matching hidden course.
        CourseTemplate   pCourseTemplate = GlobalData.g_CourseTemplateMgr.GetHiddenCourse();

        if (null != pCourseTemplate)
        {
            if (pCourseTemplate.m_wRefID != wCourseScheduleID)
            {
                ArrayList pScheduleList = SingleTon.m_Brother.m_TempScheduleMgr.GetList();
                // The byte cast keeps only the low 8 bits, so a list of 300 entries writes a count
                // of 44 and sends only the first 44 IDs. The count and the IDs written stay
                // consistent.
                byte     bCount = (byte)pScheduleList.Count;

                packet.Write(bCount);

                for (int i = 0; i < bCount; i++)
                {
                    Schedule ds = (Schedule)pScheduleList[i];
                    packet.Write(ds.m_wScheduleID);
                }
            }
            else
            {
                // The server still gets a count byte, 0, so the packet layout is the same in every
                // branch.
                byte     bCount = 0;

                packet.Write(bCount);
            }
        }
        else
        {
            ArrayList pScheduleList = SingleTon.m_Brother.m_TempScheduleMgr.GetList();
            byte     bCount = (byte)pScheduleList.Count;
            packet.Write(bCount);
            for (int i = 0; i < bCount; i++)
            {
                Schedule ds = (Schedule)pScheduleList[i];
                packet.Write(ds.m_wScheduleID);
                Debug.Log("m_wScheduleID : " + ds.m_wScheduleID);
            }
        }



        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_UPDATESCHEDULE_REQ(uint dwScheduleID, byte bStatus)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_UPDATESCHEDULE_REQ);

        // The status byte follows the schedule ID.
        packet.Write(dwScheduleID);
        packet.Write(bStatus);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_DELSCHEDULE_REQ(uint dwScheduleID)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_DELSCHEDULE_REQ);

        packet.Write(dwScheduleID);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_CANCELSCHEDULE_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_CANCELSCHEDULE_REQ);

        // The log text comes from the string table, not a literal.
        Debug.Log(StringData.GetStringData(StringData.CharacterObject_707));

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_APINFO_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_APINFO_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_CHANGEAPINFO_REQ(byte bChangeType, ushort wChangeAp)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_CHANGEAPINFO_REQ);

        // The change type byte is written before the AP amount word.
        packet.Write(bChangeType);
        packet.Write(wChangeAp);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_USEAPINFO_REQ(ushort wUseAp)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_USEAPINFO_REQ);

        // Sends only the amount to use, as a 16-bit value, so the amounts that can be sent range
        // from 0 to 65535.
        packet.Write(wUseAp);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_MONEY_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_MONEY_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_UPDATETITLEINFO_REQ(ushort wTitleID)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_UPDATETITLEINFO_REQ);

        packet.Write(wTitleID);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_ACHIEVEMENTLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_ACHIEVEMENTLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_ACHIEVEMENTDETAIL_REQ(ushort wRefAchievementID)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_ACHIEVEMENTDETAIL_REQ);

        packet.Write(wRefAchievementID);

        m_Sock.OnSendPacket(packet);
    }

    /// <summary>
    /// The seven option bytes are written in parameter order, so callers must pass them in the
    /// order the server expects; swapping two arguments shifts their meaning.
    /// </summary>
    public void SendCS_MY_UPDATENEWOPTION_REQ(byte bWrite,
                              byte bEnableBgmVolume,
                              byte bBgmVolume,
                              byte bEnableEffectVolume,
                              byte bEffectVolume,
                              byte bPushMessage,
                              byte bOptimization)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_UPDATENEWOPTION_REQ);

        packet.Write(bWrite);
        packet.Write(bEnableBgmVolume);
        packet.Write(bBgmVolume);
        packet.Write(bEnableEffectVolume);
        packet.Write(bEffectVolume);
        packet.Write(bPushMessage);
        packet.Write(bOptimization);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_NEWOPTIONINFO_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_NEWOPTIONINFO_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_HONORLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_HONORLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_NOTORIOUSLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_NOTORIOUSLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_RANKLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_RANKLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_UPDATETUTORIAL_REQ(byte bTutorialStep)
    {
        // The step is logged both before and after the send.
        Debug.Log( "SendCS_MY_UPDATETUTORIAL_REQ " + bTutorialStep );
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_UPDATETUTORIAL_REQ);
        
        packet.Write(bTutorialStep);

        m_Sock.OnSendPacket(packet);
        Debug.Log( "Send to Server TutoChapter : " + bTutorialStep );
    }

    public void SendCS_MY_UPDATETUTORIALNEW_REQ( byte bTutorialStep )
    {
        Packet packet = new Packet( (ushort)PROTOCOL.CS_MY_UPDATETUTORIALNEW_REQ );
        
        // Same layout as SendCS_MY_UPDATETUTORIAL_REQ, one step byte, but under a different
        // protocol code and without logging.
        packet.Write( bTutorialStep );

        m_Sock.OnSendPacket( packet );
    }

    public void SendCS_IF_COSTINFOLIST_REQ()
    {
        // Carries no payload beyond its protocol code, like the guild info and member list
        // requests below.
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_COSTINFOLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_MYGUILDINFO_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_MYGUILDINFO_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_MYGUILDMEMBERLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_MYGUILDMEMBERLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_MY_MYGUILDRANK_REQ(uint dwGuildID)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_MY_MYGUILDRANK_REQ);

        // Unlike the two guild requests above it, this one names a guild ID, so it can ask about
        // any guild, not only the caller's.
        packet.Write(dwGuildID);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_VERSIONOPTION_REQ(uint dwClientVersion)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_VERSIONOPTION_REQ);

        // The client version is passed in by the caller rather than read from
        // GlobalData.g_dwVersion as in the version request.
        packet.Write(dwClientVersion);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_GUIDEMISSION_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_GUIDEMISSION_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_GUIDEMISSIONCOMPLETE_REQ(ushort wGuildMissionID)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_GUIDEMISSIONCOMPLETE_REQ);

        // Sends the mission ID as a 16-bit value.
        packet.Write(wGuildMissionID);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_LUCKYCARD_REQ()
    {
        // The lucky card request and the get lucky card request that follows both send only their
        // protocol code.
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_LUCKYCARD_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_GETLUCKYCARD_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_GETLUCKYCARD_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_SELECTANGELDEVIL_REQ( byte bAngelDevilType )
    {
        Debug.Log( "SendCS_IF_SELECTANGELDEVIL_REQ : " + bAngelDevilType );
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_SELECTANGELDEVIL_REQ);
        // The selection is sent as a single byte chosen by the caller.
        packet.Write( bAngelDevilType );

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_PREPARECASHRECHARGE_REQ(ushort wRefID)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_PREPARECASHRECHARGE_REQ);

        // Sends the recharge item reference ID as a 16-bit value before any purchase step.
        packet.Write(wRefID);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_INVENTORYINFOLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_INVENTORYINFOLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_INVENTORYINFO_REQ(uint dwInventoryID)
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_INVENTORYINFO_REQ);

        // Unlike the list request above it, this asks for one inventory entry by its 32-bit ID.
        packet.Write(dwInventoryID);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_MISSIONLIST_REQ()
    {
        // This and every list request to the end of the file carry no payload beyond the protocol
        // code and go out on the session socket.
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_MISSIONLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_SCHEDULELIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_SCHEDULELIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_EVENTLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_EVENTLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_MESSAGELIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_MESSAGELIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_FRIENDLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_FRIENDLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_HOSTILELIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_HOSTILELIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_SENDGIFTLIST_REQ()
    {
        // Sent gifts and received gifts are asked for with separate requests.
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_SENDGIFTLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_RECVGIFTLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_RECVGIFTLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_SENDPOSTLIST_REQ()
    {
        // Sent post and received post are likewise asked for with separate requests.
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_SENDPOSTLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_RECVPOSTLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_RECVPOSTLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_PRAISELIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_PRAISELIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_ESCORTLIST_REQ()
    {
        // Escort lists come in three separate requests here: escort, received escort and
        // registered escort.
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_ESCORTLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_RECVESCORTLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_RECVESCORTLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }

    public void SendCS_IF_REGISTESCORTLIST_REQ()
    {
        Packet packet = new Packet((ushort)PROTOCOL.CS_IF_REGISTESCORTLIST_REQ);

        m_Sock.OnSendPacket(packet);
    }
	#endregion
}
