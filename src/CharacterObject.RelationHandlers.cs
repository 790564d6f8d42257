/*
 * Handles the server's replies for the character's social features: wanted bounties, revenge
 * missions, friend chat and messages, friend and hostile lists, gifts, posts, praise, escorts,
 * wall comments and guild creation. Most handlers read a result byte first and then read the
 * remaining fields in the order the packet carries them. Which fields are read often differs
 * between the success and failure paths. On success a handler updates the matching collection on
 * this character or the guild state, and some also advance the current guide mission. Feedback
 * goes through OnPopupMessage or a queued notice, and failure codes without their own string fall
 * back to a generic text that embeds the numeric result.
 */
using UnityEngine;

public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
    /// <summary>
    /// Handles the result of registering a wanted bounty. The result byte and target ID are read on
    /// every path. The target's name and the two reward amounts follow only on PFT_SUCCESS, so they
    /// are read inside that branch and nowhere else.
    /// </summary>
    void OnCS_BT_WANTEDRESULT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwWantedObjectID = pPacket.ReadDWord();
        if (btResult == (byte)PkFailType.PFT_SUCCESS)
        {
            string WantedObjectName = pPacket.ReadString();
            uint dwWantedRewardMoney = pPacket.ReadDWord();
            uint dwWantedRewardExp = pPacket.ReadDWord();
            // The rewards are written to the object held in SingleTon.MyChar, not to this
            // instance, so that object keeps them no matter which CharacterObject handles the
            // packet.
            SingleTon.MyChar.m_dwWantedRewardMoney = dwWantedRewardMoney;
            SingleTon.MyChar.m_dwWanredRewardExp = dwWantedRewardExp;
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_311, WantedObjectName.ToString());
            // The presence of m_pGameMain chooses the channel. When it is set, the text appears as
            // a popup; when it is missing, the same text is queued with g_NoticeMgr as an
            // eNOTICE_MSG notice with the 8f value used by every notice in this file.
            if (m_pGameMain != null)
            {
                this.OnPopupMessage(tempMsg);
            }
            else
            {
                GlobalData.g_NoticeMgr.AddNotice((int)NoticeMgr.eNOTICE_TYPE.eNOTICE_MSG, 0, tempMsg, 8f);
            }
        }
        else if (btResult == (byte)PkFailType.PFT_NOTENOUGHMONEY)
        {
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_312);
            this.OnPopupMessage(tempMsg);
        }
        else if (btResult == (byte)PkFailType.PFT_ISWANTEDALREADY)
        {
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_305);
            this.OnPopupMessage(tempMsg);
        }
        else
        {
            // Every other result code ends here, and it is queued as a notice rather than shown as
            // a popup.
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_313);
            GlobalData.g_NoticeMgr.AddNotice((int)NoticeMgr.eNOTICE_TYPE.eNOTICE_MSG, 0, tempMsg, 8f);
        }
    }
    /// <summary>
    /// Handles the answer to a revenge mission request. Both IDs are read before the result check,
    /// and only RRFT_SUCCESS is acted on; any other result changes nothing and shows nothing.
    /// </summary>
    void OnCS_BT_REQUESTMISSION_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwMissionRoomID = pPacket.ReadDWord();
        uint dwWantedObjectID = pPacket.ReadDWord();
        if (btResult == (byte)RequestRevengeFailType.RRFT_SUCCESS)
        {
            // The target's name comes from the friend list. If the wanted object is not a friend,
            // a text without a name (_315) is used instead of _314.
            Friend pAcceptFriend = m_FriendMgr.GetFriend(dwWantedObjectID);
            string tempMsg=string.Empty;
            if (pAcceptFriend != null)
            {
                tempMsg = StringData.GetStringData(StringData.CharacterObject_314, pAcceptFriend.m_szName.ToString());
            }
            else
            {
                tempMsg = StringData.GetStringData(StringData.CharacterObject_315);
            }
            OnPopupMessage(tempMsg);
            // The mission is removed from the mission manager on SingleTon.Brother first. After
            // that, if the mission UI is open, RevengeList is called, so the rebuilt list no
            // longer contains the removed room.
            SingleTon.Brother.m_MissionMgr.RemoveMission(dwMissionRoomID);
            FCNGUIBase pTempUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
            if (pTempUI != null)
            {
                FCNGUIMission pUIMissino = pTempUI.GetComponent<FCNGUIMission>();
                pUIMissino.RevengeList();
            }
        }
    }
    /// <summary>
    /// Handles an incoming friend chat. It acts only on FRIENDCHATRESULT_OK, then reads the
    /// character type, sender name, sender ID and date in that order. The notice text puts the date
    /// in brackets before the name; for example, date D and sender S give "[D]S".
    /// </summary>
    void OnCS_RL_CHAT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)FRIENDCHATRESULT.FRIENDCHATRESULT_OK)
        {
            byte nCharacterType = pPacket.ReadByte();
            string szSenderName = pPacket.ReadString();
            uint dwSenderID = pPacket.ReadDWord();
            string szDate = pPacket.ReadString();
            string szMessage = "[" + szDate + "]" + szSenderName;
            OnDisplayNoticePopup(szMessage);
        }
    }
    /// <summary>
    /// The second byte chooses the layout of the rest of the packet. For ST_FRIEND a full Message
    /// record follows. For any other type, a who-ID, a message type and a message ID follow
    /// instead.
    /// </summary>
    void OnCS_RL_NEWMESSAGE_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        byte btType = pPacket.ReadByte();

        if (btType == (byte)SeqType.ST_FRIEND)
        {
            if (btResult == (byte)Message.MESSAGE_RESULT.MR_OK)
            {
                // The Message fills itself from the packet and is stored in m_MessageMgr before
                // OnSetContent is called on it.
                Message pNewMessage = new Message();
                pNewMessage.GetInfoPacket(pPacket);
                m_MessageMgr.AddMessage(pNewMessage);
                pNewMessage.OnSetContent();

                // Whether MyChar's m_pInfoMain exists chooses the feedback. If it exists, a popup
                // appears, with separate texts for MT_ISERROR and other messages. If it does not
                // exist, only messages that are not errors produce a notice, and error messages
                // pass silently.
                if (SingleTon.MyChar.m_pInfoMain != null)
                {
                    if (pNewMessage.m_bType == (byte)Message.MESSAGE_TYPE.MT_ISERROR)
                    {
                        string szMsg = StringData.GetStringData(StringData.CharacterObject_316);
                        OnPopupMessage(szMsg);
                    }
                    else
                    {
                        string szMsg = StringData.GetStringData(StringData.CharacterObject_317);
                        OnPopupMessage(szMsg);
                    }
                }
                else
                {
                    if (pNewMessage.m_bType != (byte)Message.MESSAGE_TYPE.MT_ISERROR)
                    {
                        string szMsg = StringData.GetStringData(StringData.CharacterObject_318);
                        GlobalData.g_NoticeMgr.AddNotice((int)NoticeMgr.eNOTICE_TYPE.eNOTICE_MSG, 0, szMsg, 8f);
                    }
                }
            }
        }
        else
        {
            // On the non-friend path these three fields are read whatever the result, but only the
            // result drives the outcome. MR_OK shows nothing at all here.
            uint dwWhoID = pPacket.ReadDWord();
            byte btMessageType = pPacket.ReadByte();
            uint dwMessageID1 = pPacket.ReadDWord();

            if (btResult != (byte)Message.MESSAGE_RESULT.MR_OK)
            {
                // MESSAGERESULT_NOTLETTERMSG has its own text. Any other failure shows _320
                // formatted with the raw code number.
                if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_NOTLETTERMSG)
                {
                    string tempMsg = StringData.GetStringData(StringData.CharacterObject_319);
                    OnPopupMessage(tempMsg);
                }
                else
                {
                    string tempMsg = StringData.GetStringData(StringData.CharacterObject_320, btResult.ToString());
                    OnPopupMessage(tempMsg);
                }
            }
        }
    }
    /// <summary>
    /// Applies a server-side status change to a stored message. The ID and status are read before
    /// the result check, so the layout is the same on every path.
    /// </summary>
    void OnCS_RL_UPDATEMESSAGE_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwMessageID = pPacket.ReadDWord();
        byte btStatus = pPacket.ReadByte();

        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            // On OK, a message ID that is not held locally is ignored without feedback.
            Message pMessage = m_MessageMgr.GetMessage(dwMessageID);
            if (pMessage != null)
            {
                // SetStatus runs before the MS_SELFDEL check, so the object receives the new
                // status even when it is dropped from m_MessageMgr right after.
                pMessage.SetStatus(btStatus);
                if (btStatus == (byte)Message.MESSAGE_STATUS.MS_SELFDEL)
                {
                    m_MessageMgr.RemoveMessage(dwMessageID);
                }
            }
        }
        else if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_ALREADYUSE)
        {
            // MESSAGERESULT_ALREADYUSE removes the local copy quietly and shows no popup.
            m_MessageMgr.RemoveMessage(dwMessageID);
        }
        else
        {
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_321, btResult.ToString());
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// Handles the result of sending a friend request to dwWhoID. On OK a confirmation popup
    /// appears and the guide mission may be credited.
    /// </summary>
    void OnCS_RL_REQUESTFRIEND_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwWhoID = pPacket.ReadDWord();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_322);
            OnPopupMessage(tempMsg);

            // The current guide mission is credited only when its m_wMissionClearType is
            // eGMCT_Addfriend, and the requested character's ID is passed as the value. Other
            // missions, a missing updater or a missing current mission leave everything unchanged.
            GuideMissionUpdater pGuideMissinoUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
            if (pGuideMissinoUpdater != null)
            {
                GuideMissionTemplate pCurrent = pGuideMissinoUpdater.CurrentGuideMission;
                if (pCurrent != null
                    && pCurrent.m_wMissionClearType == (ushort)GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Addfriend)
                {
                    pGuideMissinoUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Addfriend, dwWhoID);
                }
            }
        }
        else
        {
            // The generic text with the code number is built first and replaced only for known
            // codes, so an unmapped code still shows its number. ALREADYADD and ALREADYMSG share
            // _328, and HASHOSTILEOBJECT reuses the NOTEXISTOBJECT text _324.
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_323, btResult.ToString());
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTEXISTOBJECT:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_324);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_OBJECTTYPEERROR:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_325);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_RESULTCOUNTOVER:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_326);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_CANNOTREQUEST:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_327);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ALREADYADD:
                case (byte)MESSAGERESULT.MESSAGERESULT_ALREADYMSG:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_328);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_HASHOSTILEOBJECT:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_324);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_OBJECTDENIED:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_329);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_FRIENDLISTEXCEED:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_330);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NEWMSGEXCEED:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_331);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_REPLYEXCEED:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_332);
                    break;
            }
            this.OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// Handles the result of answering a friend request message. The message ID and new status are
    /// read before the result check.
    /// </summary>
    void OnCS_RL_REPLYFRIEND_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwMessageID = pPacket.ReadDWord();
        byte btStatus = pPacket.ReadByte();

        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Message pMessage = m_MessageMgr.GetMessage(dwMessageID);
            // When the message is stored locally and the status is MS_SELFDEL, _333 is shown and
            // the method returns early. The later MS_SELFDEL check with _335 can therefore only
            // run when the message was not found locally.
            if (pMessage != null)
            {
                pMessage.SetStatus(btStatus);
                if (btStatus == (byte)Message.MESSAGE_STATUS.MS_SELFDEL)
                {
                    string tempMsg = StringData.GetStringData(StringData.CharacterObject_333);
                    OnPopupMessage(tempMsg);
                    return;
                }
            }
            // MS_ACCEPTED shows _334 whether or not the message was found locally.
            if (btStatus == (byte)Message.MESSAGE_STATUS.MS_ACCEPTED)
            {
                string tempMsg = StringData.GetStringData(StringData.CharacterObject_334);
                OnPopupMessage(tempMsg);
            }
            if (btStatus == (byte)Message.MESSAGE_STATUS.MS_SELFDEL)
            {
                string tempMsg = StringData.GetStringData(StringData.CharacterObject_335);
                OnPopupMessage(tempMsg);
            }
        }
        else
        {
            // Failures follow the same generic-then-specific pattern. CANNOTREQUEST here shows
            // _329, the same text the request handler uses for OBJECTDENIED.
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_336, btResult.ToString());
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTEXISTMSG:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_337);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_INVALIDDEL:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_338);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_CANNOTREQUEST:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_329);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_FRIENDLISTFULL:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_339);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_FRIENDRESULTCOUNTOVER:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_340);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_FRIENDTOTALCOUNTOVER:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_341);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_FRIENDREPLYCOUNTOVER:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_342);
                    break;
            }
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// On OK a Friend is read from the rest of the packet, added to m_FriendMgr, and a simple
    /// (IT_SIMPLE) object info request is sent for its object ID. m_flagNew is then raised. Failure
    /// results are not read any further and show nothing.
    /// </summary>
    void OnCS_RL_MAKEFRIEND_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Friend pMakeFriend = new Friend();
            pMakeFriend.GetInfoPacket(pPacket);
            m_FriendMgr.AddFriend(pMakeFriend);
            SendCS_IF_OBJECTINFO_REQ((byte)ObjectInfo.INFO_TYPE.IT_SIMPLE, pMakeFriend.m_dwObjectID, 1, 0);
            m_flagNew = true;
        }
    }
    /// <summary>
    /// Only the OK path carries more data: the friend ID, status and a closeness word follow the
    /// result.
    /// </summary>
    void OnCS_RL_UPDATEFRIEND_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            uint dwFriendID = pPacket.ReadDWord();
            byte btStatus = pPacket.ReadByte();
            ushort wClose = pPacket.ReadWord();

            Friend pFriend = m_FriendMgr.GetFriend(dwFriendID);
            if (pFriend != null)
            {
                // The status and closeness are written to the object before the FS_OUTED check, so
                // the object is updated even when it is about to be removed.
                pFriend.m_bStatus = btStatus;
                pFriend.m_wClose = wClose;
                // FS_OUTED shows a popup and then removes the friend. Any other status queues a
                // notice naming the friend instead.
                if (btStatus == (byte)Friend.FRIEND_STATUS.FS_OUTED)
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_343));
                    m_FriendMgr.RemoveFriend(dwFriendID);
                }
                else
                {
                    string tempMsg = StringData.GetStringData(StringData.CharacterObject_344, pFriend.m_szName.ToString());
                    GlobalData.g_NoticeMgr.AddNotice((int)NoticeMgr.eNOTICE_TYPE.eNOTICE_MSG, 0, tempMsg, 8f);
                }
                // FlagSetAchievementOnce is cleared after any update to a friend held locally. An
                // unknown friend ID leaves the flag as it was.
                GlobalData.FlagSetAchievementOnce = false;
            }
        }
        else
        {
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_345, btResult.ToString());
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// On OK a Hostile is read, stored, announced, flagged through m_flagNew, and a simple object
    /// info request is sent for it. Then a current guide mission of type eGMCT_AddNotorious is
    /// credited with the hostile's object ID.
    /// </summary>
    void OnCS_RL_MAKEHOSTILE_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Hostile pMakeHostile = new Hostile();
            pMakeHostile.GetInfoPacket(pPacket);
            m_HostileMgr.AddHostile(pMakeHostile);
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_346));
            m_flagNew = true;
            SendCS_IF_OBJECTINFO_REQ((byte)ObjectInfo.INFO_TYPE.IT_SIMPLE, pMakeHostile.m_dwObjectID, 1, 0);


            GuideMissionUpdater pGuideMissinoUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
            if (pGuideMissinoUpdater != null)
            {
                GuideMissionTemplate pCurrent = pGuideMissinoUpdater.CurrentGuideMission;
                if (pCurrent != null
                    && pCurrent.m_wMissionClearType == (ushort)GuideMissionTemplate.eGuideMissinoClearType.eGMCT_AddNotorious)
                {
                    pGuideMissinoUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_AddNotorious, pMakeHostile.m_dwObjectID);

                }
            }
        }
        else
        {
            // Only on failure does the packet carry the target ID after the result. OBJECTDENIED
            // and CANVAS share _349, and ALREADYHOSTILE shows _337, the same text the reply
            // handler uses for NOTEXISTMSG.
            uint dwWhoID = pPacket.ReadDWord();
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_347, btResult.ToString());
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTEXISTOBJECT:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_348);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_OBJECTDENIED:
                case (byte)MESSAGERESULT.MESSAGERESULT_CANVAS:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_349);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_OBJECTTYPEERROR:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_350);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ALREADYHOSTILE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_337);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_HOSTILELISTEXCEED:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_351);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_HOSTILENEWMSGEXCEED:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_352);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_HOSTILEREPLYEXCEED:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_353);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_CANNOTMAKEHOSTILE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_354);
                    break;
            }
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// Unlike the friend update, this handler reads the ID before the result check, so it sits
    /// directly after the result on both paths. The status and closeness follow only on OK.
    /// </summary>
    void OnCS_RL_UPDATEHOSTILE_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwFriendID = pPacket.ReadDWord();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            byte btStatus = pPacket.ReadByte();
            ushort wClose = pPacket.ReadWord();
            Hostile pHostile = m_HostileMgr.GetHostile(dwFriendID);
            if (pHostile != null)
            {
                // Closeness is written only for statuses other than HS_OUTED, whereas the friend
                // handler writes it in every case. FlagSetAchievementOnce is cleared the same way
                // for any hostile held locally.
                pHostile.m_bStatus = btStatus;
                if (btStatus == (byte)Hostile.HOSTILE_STATUS.HS_OUTED)
                {
                    string tempMsg = StringData.GetStringData(StringData.CharacterObject_355);
                    OnPopupMessage(tempMsg);
                    m_HostileMgr.RemoveHostile(dwFriendID);
                }
                else
                {
                    pHostile.m_wClose = wClose;
                    string tempMsg = StringData.GetStringData(StringData.CharacterObject_356, pHostile.m_szName.ToString());
                    GlobalData.g_NoticeMgr.AddNotice((int)NoticeMgr.eNOTICE_TYPE.eNOTICE_MSG, 0, tempMsg, 8f);
                }
                GlobalData.FlagSetAchievementOnce = false;
            }
        }
        else
        {
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_357, btResult.ToString());
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// All four fields are read before the result is checked, so success and failure share the same
    /// layout.
    /// </summary>
    void OnCS_RL_SENDGIFT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwFilter = pPacket.ReadDWord();
        string szName = pPacket.ReadString();
        ushort wClose = pPacket.ReadWord();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            // When the friend info screen holds a BrotherObject, it acts out the reply with
            // OnSayYes and a self-chat line instead of a popup. Each link from m_pFriendInfoMain
            // through m_pUI to m_pBrotherObject is null-checked before use.
            if (m_pFriendInfoMain != null && m_pFriendInfoMain.m_pUI != null && m_pFriendInfoMain.m_pUI.m_pBrotherObject != null)
            {
                m_pFriendInfoMain.m_pUI.m_pBrotherObject.GetComponent<BrotherObject>().OnSayYes();
                m_pFriendInfoMain.m_pUI.m_pBrotherObject.GetComponent<BrotherObject>().OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_358));
            }
            else
            {
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_359, szName.ToString()));
            }
        }
        else
        {
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_360, btResult.ToString());
            // For NOTFRIEND, the BrotherObject says no and the method returns before any popup.
            // Without a BrotherObject, the text _362 with the recipient's name replaces the
            // generic one.
            if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_NOTFRIEND)
            {
                if (m_pFriendInfoMain != null && m_pFriendInfoMain.m_pUI != null && m_pFriendInfoMain.m_pUI.m_pBrotherObject != null)
                {
                    m_pFriendInfoMain.m_pUI.m_pBrotherObject.GetComponent<BrotherObject>().OnSayNo();
                    m_pFriendInfoMain.m_pUI.m_pBrotherObject.GetComponent<BrotherObject>().OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_361));
                    return;
                }
                 tempMsg = StringData.GetStringData(StringData.CharacterObject_362, szName.ToString());
            }
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// On OK a Gift reads itself and is added to m_RecvGiftMgr. GT_MONEY chooses _363 and any other
    /// gift type chooses _364, both formatted with the gift's m_szName.
    /// </summary>
    void OnCS_RL_RECVGIFT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Gift pRecvGift = new Gift();
            pRecvGift.GetInfoPacket(pPacket);
            m_RecvGiftMgr.AddGift(pRecvGift);
            if (pRecvGift.m_bType == (byte)Gift.GIFT_TYPE.GT_MONEY)
            {
                string tempMsg = StringData.GetStringData(StringData.CharacterObject_363, pRecvGift.m_szName.ToString());
                OnPopupMessage(tempMsg);
            }
            else
            {
                string tempMsg = StringData.GetStringData(StringData.CharacterObject_364, pRecvGift.m_szName.ToString());
                OnPopupMessage(tempMsg);
            }
        }
        else
        {
            // A failure carries a who-ID after the result, and the popup shows only the numeric
            // code.
            uint dwWhoID = pPacket.ReadDWord();
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_365, btResult.ToString());
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// On OK a gift held locally gets its new status and is then removed from m_RecvGiftMgr
    /// whatever that status is. Only GS_SELFDEL and GS_ACCEPTED produce popups, so any other status
    /// removes the gift silently.
    /// </summary>
    void OnCS_RL_UPDATEGIFT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwGiftID = pPacket.ReadDWord();
        byte btStatus = pPacket.ReadByte();

        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Gift pGift = m_RecvGiftMgr.GetGift(dwGiftID);
            if (pGift != null)
            {
                pGift.SetStatus(btStatus);
                if (btStatus == (byte)Gift.GIFT_STATUS.GS_SELFDEL)
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_366));
                }
                else if (btStatus == (byte)Gift.GIFT_STATUS.GS_ACCEPTED)
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_367));
                }
                m_RecvGiftMgr.RemoveGift(dwGiftID);
            }
        }
        else
        {
            // NOTEXISTMSG and NOTENOUGHVALUABLE have their own texts. Other codes keep _368 with
            // the number.
            string szMessage = StringData.GetStringData(StringData.CharacterObject_368, btResult.ToString());
            if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_NOTEXISTMSG)
            {
                szMessage = StringData.GetStringData(StringData.CharacterObject_369);
            }
            else if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_NOTENOUGHVALUABLE)
            {
                szMessage = StringData.GetStringData(StringData.CharacterObject_370);
            }
            OnPopupMessage(szMessage);
        }
    }
    /// <summary>
    /// On OK a Post reads itself and is added to m_SendPostMgr. On failure, seven fields follow the
    /// result: a target ID, a text, an item ID, an item count and three more DWORDs. All of them
    /// are read, but only the result chooses the popup text.
    /// </summary>
    void OnCS_RL_SENDPOST_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Post pSendPost = new Post();
            pSendPost.GetInfoPacket(pPacket);
            m_SendPostMgr.AddPost(pSendPost);
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_371, pSendPost.m_szName.ToString());
            OnPopupMessage(tempMsg);
        }
        else
        {
            uint dwWhoID = pPacket.ReadDWord();
            string szText = pPacket.ReadString();
            uint dwItemID = pPacket.ReadDWord();
            uint dwItemNum = pPacket.ReadDWord();
            uint dwCaldotinques = pPacket.ReadDWord();
            uint dwCash = pPacket.ReadDWord();
            uint dwMyCara = pPacket.ReadDWord();
            string szMessage = StringData.GetStringData(StringData.CharacterObject_372, btResult.ToString());
            // NOTENOUGHITEM and NOTENOUGHMONEY share _378, four target-related errors share _377,
            // and ITEMCANNOTBEPOSTINREGIONDIVISION maps to _642.
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_EMBLEMERROR:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_373);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ENOUGHCALDOTINQUE:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_374);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ENOUGHITEM:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_375);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ENOUGHMONEY:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_376);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTFRIEND:
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTEXISTOBJECT:
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTMAKEFRIEND:
                case (byte)MESSAGERESULT.MESSAGERESULT_OBJECTTYPEERROR:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_377);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTENOUGHITEM:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_378);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTENOUGHMONEY:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_378);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_SENDPOSTCOUNTOVER:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_379);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ITEMCANNOTBEPOST:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_380);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ITEMCANNOTBEPOSTINREGIONDIVISION:
                    szMessage = StringData.GetStringData(StringData.CharacterObject_642);
                    break;
            }
            OnPopupMessage(szMessage);
        }
    }
    /// <summary>
    /// A received post is always stored in m_RecvPostMgr, but the popup appears only when
    /// TutorialStep is 10 or more. At step 9, for example, the post is added silently.
    /// </summary>
    void OnCS_RL_RECVPOST_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Post pRecvPost = new Post();
            pRecvPost.GetInfoPacket(pPacket);
            m_RecvPostMgr.AddPost(pRecvPost);
            if (TutorialStep >= 10)
            {
                string szMessage4 = StringData.GetStringData(StringData.CharacterObject_381, pRecvPost.m_szName.ToString());
                OnPopupMessage(szMessage4);
            }
        }
        else
        {
            // A failure reads the who-ID and shows a raw prefix joined with the code; code 5, for
            // example, gives "RECVPOST:5".
            uint dwWhoID = pPacket.ReadDWord();
            string szMessage4 = "RECVPOST:" + btResult;
            OnPopupMessage(szMessage4);
        }
    }
    /// <summary>
    /// Handles a status change for a post. btSide chooses the list: PS_RECVER looks in
    /// m_RecvPostMgr, and any other value looks in m_SendPostMgr.
    /// </summary>
    void OnCS_RL_UPDATEPOST_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        byte btSide = pPacket.ReadByte();
        uint dwPostID = pPacket.ReadDWord();
        byte btStatus = pPacket.ReadByte();
        // A fail code byte is read from the packet on only two paths: a received post moving to
        // POST_INTO, and a sent post moving to POST_CANCELREQUEST. A code of zero produces no
        // notice.
        byte bFailCode = 0;

        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Post pPost = null;
            if (btSide == (byte)Post.POST_SIDE.PS_RECVER)
            {
                pPost = m_RecvPostMgr.GetPost(dwPostID);
            }
            else
            {
                pPost = m_SendPostMgr.GetPost(dwPostID);
            }

            if (pPost != null)
            {
                pPost.SetStatus(btStatus);
                // POST_INTO on the receiving side shows _382 and removes the post, then turns a
                // non-zero fail code into a notice with its number. On the sending side it shows
                // _384 and removes the post from the sent list.
                if (btStatus == (byte)Post.POST_STATUS.POST_INTO)
                {
                    if (btSide == (byte)Post.POST_SIDE.PS_RECVER)
                    {
                        bFailCode = pPacket.ReadByte();
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_382));
                        m_RecvPostMgr.RemovePost(dwPostID);
                        if (bFailCode > 0)
                        {
                            string szMessage3 = StringData.GetStringData(StringData.CharacterObject_383, bFailCode.ToString());
                            GlobalData.g_NoticeMgr.AddNotice((int)NoticeMgr.eNOTICE_TYPE.eNOTICE_MSG, 0, szMessage3, 8f);
                        }
                    }
                    else
                    {
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_384));
                        m_SendPostMgr.RemovePost(dwPostID);
                    }
                }
                // PS_SELFDEL on the receiving side removes the post and shows _385. On the sending
                // side it only shows _386 and leaves the post in m_SendPostMgr.
                if (btStatus == (byte)Post.POST_STATUS.PS_SELFDEL)
                {
                    if (btSide == (byte)Post.POST_SIDE.PS_RECVER)
                    {
                        m_RecvPostMgr.RemovePost(dwPostID);
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_385));
                    }
                    else
                    {
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_386));
                    }
                }
                else if (btStatus == (byte)Post.POST_STATUS.POST_CANCELREQUEST
                    && btSide == (byte)Post.POST_SIDE.PS_SENDER)
                {
                    // A cancel request is handled only for the sending side. The post is removed
                    // first, then the trailing fail code is read, and a non-zero value becomes a
                    // notice.
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_387));
                    m_SendPostMgr.RemovePost(dwPostID);
                    bFailCode = pPacket.ReadByte();
                    if (bFailCode > 0)
                    {
                        string szMessage3 = StringData.GetStringData(StringData.CharacterObject_388, bFailCode.ToString());
                        GlobalData.g_NoticeMgr.AddNotice((int)NoticeMgr.eNOTICE_TYPE.eNOTICE_MSG, 0, szMessage3, 8f);
                    }
                }
            }
        }
        else
        {
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_389, btResult.ToString());
            // The three inventory-change errors share _391, and CANNOTACCEPTPOST shows _102.
            // Unmapped codes keep _389 with the number.
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTEXISTMSG:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_390);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_CANNOTACCEPTPOST:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_102);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_CHANGEINVENROLLBACK:
                case (byte)MESSAGERESULT.MESSAGERESULT_CHANGEINVENERROR:
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTENOUGHINVENSPACE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_391);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_EMBLEMERROR:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_392);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_CHANGEMONEYROLLBACK:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_393);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_CHANGECALDOTINQUEROLLBACK:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_394);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_DOINGWORK:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_395);
                    break;
            }
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// On OK, a Type of 0 means a Praise record follows; it is stored in m_PraiseMgr with no
    /// feedback. Any other Type carries a post ID and is answered by the BrotherObject thanking
    /// with MyChar's name, or by a popup when there is no BrotherObject.
    /// </summary>
    void OnCS_RL_NEWPRAISE_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        byte Type = pPacket.ReadByte();

        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            if (Type == 0)
            {
                Praise pNewPraise = new Praise();
                pNewPraise.GetInfoPacket(pPacket);
                m_PraiseMgr.AddPraise(pNewPraise);
            }
            else
            {
                uint dwPostID = pPacket.ReadDWord();
                if (m_pFriendInfoMain != null && m_pFriendInfoMain.m_pUI != null && m_pFriendInfoMain.m_pUI.m_pBrotherObject != null)
                {
                    m_pFriendInfoMain.m_pUI.m_pBrotherObject.GetComponent<BrotherObject>().OnThankYou();
                    m_pFriendInfoMain.m_pUI.m_pBrotherObject.GetComponent<BrotherObject>().OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_396, SingleTon.MyChar.m_ObjectInfo.m_szName.ToString()));
                }
                else
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_397));
                }
            }
        }
        else
        {
            // A failure carries a who-ID after the type byte, and the default text is "NEWPRAISE:"
            // plus the code. For ALREADYUSE, a BrotherObject says no and the method returns;
            // without one, _398 is shown.
            uint dwWhoID = pPacket.ReadDWord();
            string tempMsg = "NEWPRAISE:" + btResult;
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_ALREADYUSE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_398);
                    if (m_pFriendInfoMain != null && m_pFriendInfoMain.m_pUI != null && m_pFriendInfoMain.m_pUI.m_pBrotherObject != null)
                    {
                        m_pFriendInfoMain.m_pUI.m_pBrotherObject.GetComponent<BrotherObject>().OnSayNo();
                        m_pFriendInfoMain.m_pUI.m_pBrotherObject.GetComponent<BrotherObject>().OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_399));
                        return;
                    }
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTEXISTMSG:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_400);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTENOUGHVALUABLE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_696);
                    break;
            }
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// The ID read here is looked up in m_PraiseMgr. After SetStatus, PS_SELFDEL removes the praise
    /// and shows _401, and other statuses only update it.
    /// </summary>
    void OnCS_RL_UPDATEPRAISE_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwPostID = pPacket.ReadDWord();
        byte Status = pPacket.ReadByte();

        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Praise pPraise = m_PraiseMgr.GetPraise(dwPostID);
            if (pPraise != null)
            {
                pPraise.SetStatus(Status);
                if (Status == (byte)Praise.PRAISE_STATUS.PS_SELFDEL)
                {
                    m_PraiseMgr.RemovePraise(dwPostID);
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_401));
                }
            }
        }
        else
        {
            // NOTEXISTMSG and CANNOTACCEPTPOST have their own texts. Other codes show _402 with
            // the number.
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_402, btResult.ToString());
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTEXISTMSG:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_403);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_CANNOTACCEPTPOST:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_404);
                    break;
            }
            OnPopupMessage(tempMsg);
        }
    }

    void OnCS_RL_MAKESCORT_ACK(Packet pPacket)
    {
    }
    /// <summary>
    /// Escorts are managed through GetEscort and DelEscort on this class rather than a manager
    /// field. ES_OUTED and ES_COMPLETE both delete the escort but show different texts, and other
    /// statuses are only stored on it.
    /// </summary>
    void OnCS_RL_UPDATEESCORT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwEscortID = pPacket.ReadDWord();
        byte btStatus = pPacket.ReadByte();

        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Escort pEscort = GetEscort(dwEscortID);
            if (pEscort != null)
            {
                pEscort.m_bStatus = btStatus;
                if (btStatus == (byte)Escort.ESCORT_STATUS.ES_OUTED)
                {
                    DelEscort(dwEscortID);
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_405));
                }
                else
                if (btStatus == (byte)Escort.ESCORT_STATUS.ES_COMPLETE)
                {
                    DelEscort(dwEscortID);
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_406));
                }
            }
        }
        else
        {
            // Escort failures show the handler name followed by the raw code instead of a
            // string-table text.
            OnPopupMessage("OnCS_RL_UPDATEESCORT_ACK:" + btResult);
        }
    }
    /// <summary>
    /// A registered escort is built with GetShortInfoPacket, not the full GetInfoPacket that the
    /// accept handler uses, and is added through AddEscort.
    /// </summary>
    void OnCS_RL_REGISTESCORT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Escort pMakeEscort = new Escort();
            pMakeEscort.GetShortInfoPacket(pPacket);
            AddEscort(pMakeEscort);
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_407));
        }
        else
        {
            OnPopupMessage("OnCS_RL_REGISTESCORT_ACK:" + btResult);
        }
    }
    void OnCS_RL_REQUESTESCORT_ACK(Packet pPacket)
    {
    }
    /// <summary>
    /// The escort's m_dwObjectID is compared with this character's ID. If they match and an escort
    /// with the same m_dwID is already held, that entry is updated; if none is held, the new one is
    /// added. The popup names the escorter. If the IDs differ, the escort is added and the popup
    /// names m_szName.
    /// </summary>
    void OnCS_RL_ACCEPTESCORT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Escort pEscort = new Escort();
            pEscort.GetInfoPacket(pPacket);
            if (pEscort.m_dwObjectID == this.m_dwObjectID)
            {
                // Updating the existing instance through SetEscorter and ChangeStatusEscort avoids
                // a second entry with the same ID in the escort list.
                Escort pTestEscort = GetEscort(pEscort.m_dwID);
                if (pTestEscort != null)
                {
                    pTestEscort.SetEscorter(pEscort.m_dwEscorterID, pEscort.m_szEscorterName, pEscort.m_wRemainMinute, pEscort.m_StartTime);
                    ChangeStatusEscort(pTestEscort);
                }
                else
                {
                    AddEscort(pEscort);
                }
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_408, pEscort.m_szEscorterName.ToString()));
            }
            else
            {
                AddEscort(pEscort);
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_409, pEscort.m_szName.ToString()));
            }
        }
        else
        {
            OnPopupMessage("OnCS_RL_ACCEPTESCORT_ACK:" + btResult);
        }
    }
    /// <summary>
    /// The status is stored only when the escort is found, but the ES_OUTED check sits outside that
    /// test. DelEscort and the _410 popup therefore run for any ID the server reports as outed.
    /// </summary>
    void OnCS_RL_UPDATEREGISTESCORT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwEscortID = pPacket.ReadDWord();
        byte btStatus = pPacket.ReadByte();

        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Escort pEscort = GetEscort(dwEscortID);
            if (pEscort != null)
            {
                pEscort.m_bStatus = btStatus;
            }
            if (btStatus == (byte)Escort.ESCORT_STATUS.ES_OUTED)
            {
                DelEscort(dwEscortID);
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_410));
            }
        }
        else
        {
            OnPopupMessage("OnCS_RL_UPDATEREGISTESCORT_ACK:" + btResult);
        }
    }
    /// <summary>
    /// A comment read on OK takes one of three paths. CT_TITLE goes to this character's
    /// m_CommentMgr and stamps m_fReqTime with Time.time. A comment from another writer goes to
    /// that list with a popup naming the writer. A comment written by this character is not added
    /// to that list.
    /// </summary>
    void OnCS_RL_MAKECOMMENT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Comment pMakeComment = new Comment();
            pMakeComment.GetInfoPacket(pPacket);
            if (pMakeComment.m_bType == (byte)Comment.COMMENT_TYPE.CT_TITLE)
            {
                m_CommentMgr.AddComment(pMakeComment);
                m_CommentMgr.m_fReqTime = Time.time;
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_411));
            }
            else if (pMakeComment.m_dwWriterID != this.m_dwObjectID)
            {
                m_CommentMgr.AddComment(pMakeComment);
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_412, pMakeComment.m_szWriterName.ToString()));
                // When the other-home UI shows a current friend, comments that are not titles are
                // also added to that friend's comment list.
                if (UIManager.m_UIOtherHome != null && UIManager.m_UIOtherHome.m_pCurFriend != null)
                {
                    UIManager.m_UIOtherHome.m_pCurFriend.m_CommentMgr.AddComment(pMakeComment);
                }
            }
            else
            {
                if (UIManager.m_UIOtherHome != null && UIManager.m_UIOtherHome.m_pCurFriend != null)
                {
                    UIManager.m_UIOtherHome.m_pCurFriend.m_CommentMgr.AddComment(pMakeComment);
                }
            }
        }
        else
        {
            // COMMENTERROR and COMMENTOVER share _415. Unmapped codes keep _413 with the number.
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_413, btResult.ToString());
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_COMMENTDONE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_414);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_COMMENTERROR:
                case (byte)MESSAGERESULT.MESSAGERESULT_COMMENTOVER:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_415);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_COMMENTUSECALDOTINQUE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_416);
                    break;
            }
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// The comment ID is read on both paths, but only OK acts on it, showing a popup and then
    /// removing the comment. Failures are silent.
    /// </summary>
    void OnCS_RL_DELETECOMMENT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        uint dwComentID = pPacket.ReadDWord();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_417));
            m_CommentMgr.RemoveComment(dwComentID);
        }
    }
    /// <summary>
    /// The new comment replaces m_TitleComment directly instead of being added to the comment list.
    /// m_flagTitleComment is raised and m_fReqTime is stamped before the community UI, if open,
    /// refreshes through OnSetMyComment.
    /// </summary>
    void OnCS_RL_ADDMYCOMMENT_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            Comment pMakeComment = new Comment();
            pMakeComment.GetInfoPacket(pPacket);

            m_CommentMgr.m_TitleComment = pMakeComment;
            m_CommentMgr.m_flagTitleComment = true;
            m_CommentMgr.m_fReqTime = Time.time;

            if (UIManager.m_UICommunity != null)
            {
                UIManager.m_UICommunity.OnSetMyComment();
            }
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_418));

            GuideMissionUpdater pGuideMissinoUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
            if (pGuideMissinoUpdater != null)
            {
                GuideMissionTemplate pCurrent = pGuideMissinoUpdater.CurrentGuideMission;
                // A current guide mission of type eGMCT_CorrectMyWallHelloText is credited with
                // the constant 1 rather than an object ID.
                if (pCurrent != null
                    && pCurrent.m_wMissionClearType == (ushort)GuideMissionTemplate.eGuideMissinoClearType.eGMCT_CorrectMyWallHelloText)
                {
                    pGuideMissinoUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_CorrectMyWallHelloText, 1);

                }
            }

        }
        else
        {
            // Failures use the same code-to-text table as the comment creation handler.
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_413, btResult.ToString());
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_COMMENTDONE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_414);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_COMMENTERROR:
                case (byte)MESSAGERESULT.MESSAGERESULT_COMMENTOVER:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_415);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_COMMENTUSECALDOTINQUE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_416);
                    break;
            }
            OnPopupMessage(tempMsg);
        }
    }
    /// <summary>
    /// On OK a new GuildInfo read from the packet replaces m_MyGuild, and its ID and name are
    /// copied into m_ObjectInfo. m_bGuildLevel is set to 1 only when this character is the guild
    /// master; otherwise it keeps its previous value. GlobalData.BInGuild is set in both cases.
    /// </summary>
    void OnCS_RL_MAKEGUILD_ACK(Packet pPacket)
    {
        byte btResult = pPacket.ReadByte();
        if (btResult == (byte)MESSAGERESULT.MESSAGERESULT_OK)
        {
            m_MyGuild = new GuildInfo();
            m_MyGuild.GetInfoPacket(pPacket);
            this.m_ObjectInfo.m_dwGuildID = m_MyGuild.m_dwID;
            this.m_ObjectInfo.m_szGuildName = m_MyGuild.m_szName;
            if (m_MyGuild.m_dwGuildMasterID == this.m_dwObjectID)
            {
                this.m_ObjectInfo.m_bGuildLevel = 1;
            }
            GlobalData.BInGuild = true;
            string szSystemMessage = StringData.GetStringData(StringData.StringManager_99);
            OnPopupMessage(szSystemMessage);
        }
        else
        {
            // Each known guild-creation failure maps to its own text; ENOUGHMONEY (_426) and
            // NOTENOUGHMONEY (_428), for example, are distinct. Unmapped codes keep _419 with the
            // number.
            string tempMsg = StringData.GetStringData(StringData.CharacterObject_419, btResult.ToString());
            switch (btResult)
            {
                case (byte)MESSAGERESULT.MESSAGERESULT_SAMENAME:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_420);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ISGUILD:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_421);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_INVALIDVALUABLE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_422);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_INVALIDCARA:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_423);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_INVALIDLEVEL:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_424);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTPRIMARY:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_425);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ENOUGHMONEY:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_426);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_ENOUGHCALDOTINQUE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_427);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTENOUGHMONEY:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_428);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTENOUGHCALDOTINQUE:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_429);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_FACTIONNOTSAME:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_430);
                    break;
                case (byte)MESSAGERESULT.MESSAGERESULT_NOTGUILD:
                    tempMsg = StringData.GetStringData(StringData.CharacterObject_431);
                    break;
            }
            string szSystemMessage = tempMsg;
            OnPopupMessage(szSystemMessage);
        }
    }
}
