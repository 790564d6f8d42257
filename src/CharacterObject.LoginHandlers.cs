/*
 * Handles the server's acknowledgement packets for the login, account, world-selection and
 * character-setup steps of CharacterObject, plus a few item and schedule replies. Each handler
 * reads fields from the Packet in a fixed order that must match the server's layout, because
 * Packet reads sequentially. It then updates shared session state (m_dwKeyID, m_dwObjectID,
 * m_szAccountID and flags on m_pLoginMain), shows a StringData message, and often sends the next
 * request. One chain runs version check, login, server list, world list and game server. Another
 * runs MY_LOGIN, MYINFO, CHARLIST, then DATALOAD, STARTGAME and finally OnGameStart, which loads
 * the InfoMode scene. Several handlers find the popup GameObject named "LoginPopUp" by name and
 * update its text, so that one object carries progress messages across steps.
 */
using System;
using System.Threading;

using UnityEngine;



public partial class CharacterObject : MonoBehaviour , FCNGUICreateEventInterface
{
    /// <summary>
    /// Reads the result byte and item ID in every case, but acts only on result 1. It gets the
    /// GiftSelectionUI on the common UI root, adding one only if none is present so repeated acks
    /// reuse a single component, then passes it the received item ID. Any other result is ignored.
    /// </summary>
    void OnCS_IF_GETITEM_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();

        uint dwItemID = pPacket.ReadDWord();

        switch (bResult)
        {
            case 1:
                GiftSelectionUI giftselection = UIManager.CommonUIRectRoot.gameObject.GetComponent<GiftSelectionUI>();
                if (giftselection == null)
                {
                    giftselection = UIManager.CommonUIRectRoot.gameObject.AddComponent<GiftSelectionUI>();
                }
                giftselection.setGotItem(dwItemID);
                break;
        }
    }

    /// <summary>
    /// bItemCount is compared with eRandomBoxItemType values, so it selects the kind of reward, and
    /// dwReadItemID is read according to that kind: an inventory item ID, a coin amount or an
    /// action-point amount. Every branch builds a UILuckyCard the same way, with the same style,
    /// the box template's name as title, the sack count of that template and the first such item as
    /// NextRetryItem. The branches differ only in the template handed to PopUp.
    /// </summary>
    void OnCS_IF_GETRANDOMITEM_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwItemID = pPacket.ReadDWord();
        ushort wItemTempID = pPacket.ReadWord();
        byte bItemCount = pPacket.ReadByte();
        uint dwReadItemID = pPacket.ReadDWord();
        // The template comes from wItemTempID, the opened box, not from the reward. That is why
        // every branch uses it for the title and the remaining count.
        ItemTemplate pTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(wItemTempID);

        switch (bItemCount)
        {
            case (byte)RandomItemTemplate.eRandomBoxItemType.eRandomBoxItemType_TOTAL_ITEM:
                {
                    // The reward is looked up in the sack by the received ID. When it is not found
                    // there, the else branch builds a placeholder template so the card can still
                    // show something.
                    Item pItem = m_InventoryMgr.m_pSackInventory.GetItem(dwReadItemID);

                    if (pItem != null)
                    {
                        Camera ourCamera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();

                        UILuckyCard LottoCard = new UILuckyCard();
                        LottoCard.setLuckCardStyle(UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_Begin);
                        LottoCard.setLottoTitle(pTemplate.m_szName);
                        // Counts items in the sack that share the box template's m_wRefID.
                        LottoCard.setLottoCount(m_InventoryMgr.m_pSackInventory.GetCountItem(pTemplate.m_wRefID));
                        // Stores the first sack item with the same m_wRefID on the card's data as
                        // NextRetryItem.
                        LottoCard.m_uiData.NextRetryItem = m_InventoryMgr.m_pSackInventory.GetFirstItem(pTemplate.m_wRefID);
                        LottoCard.PopUp(pItem.m_pItemTemplate);
                    }
                    else {
                        // The placeholder template carries only an icon name and a display name,
                        // and the name is formatted from the received item ID.
                        ItemTemplate pDummyItemTemplate = new ItemTemplate();
                        pDummyItemTemplate.m_szIconName = "Icon_Button_Brother_02"; //모델로그
                        pDummyItemTemplate.m_szName = StringData.GetStringData(StringData.CharacterObject_651, dwReadItemID.ToString());
                        Camera ourCamera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();

                        UILuckyCard LottoCard = new UILuckyCard();
                        LottoCard.setLuckCardStyle(UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_Begin);
                        LottoCard.setLottoTitle(pTemplate.m_szName);
                        LottoCard.setLottoCount(m_InventoryMgr.m_pSackInventory.GetCountItem(pTemplate.m_wRefID));
                        LottoCard.m_uiData.NextRetryItem = m_InventoryMgr.m_pSackInventory.GetFirstItem(pTemplate.m_wRefID);
                        LottoCard.PopUp(pDummyItemTemplate);
                    }
                }
                break;
            case (byte)RandomItemTemplate.eRandomBoxItemType.eRandomBoxItemType_COIN:
                {
                    // For coins, dwReadItemID holds an amount, not an item ID. It is formatted
                    // through GlobalData.CalGoldComma into the card's display name.
                    ItemTemplate pItemTemplate = new ItemTemplate();
                    pItemTemplate.m_szIconName = "SetItemEffect_Icon_06"; //코인 아이콘
                    pItemTemplate.m_szName = StringData.GetStringData(StringData.CharacterObject_652, GlobalData.CalGoldComma(dwReadItemID));
                    Camera ourCamera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();

                    UILuckyCard LottoCard = new UILuckyCard();
                    LottoCard.setLuckCardStyle(UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_Begin);
                    LottoCard.setLottoTitle(pTemplate.m_szName);
                    LottoCard.setLottoCount(m_InventoryMgr.m_pSackInventory.GetCountItem(pTemplate.m_wRefID));
                    LottoCard.m_uiData.NextRetryItem = m_InventoryMgr.m_pSackInventory.GetFirstItem(pTemplate.m_wRefID);
                    LottoCard.PopUp(pItemTemplate);
                }
                break;
            case (byte)RandomItemTemplate.eRandomBoxItemType.eRandomBoxItemType_ACT:
                {
                    // Same as the coin branch, but dwReadItemID is an action-point amount and uses
                    // its own icon and string.
                    ItemTemplate pItemTemplate = new ItemTemplate();
                    pItemTemplate.m_szIconName = "SetItemEffect_Icon_05"; //유료액션포인트
                    pItemTemplate.m_szName = StringData.GetStringData(StringData.CharacterObject_653, GlobalData.CalGoldComma(dwReadItemID));
                    Camera ourCamera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();

                    UILuckyCard LottoCard = new UILuckyCard();
                    LottoCard.setLuckCardStyle(UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_Begin);
                    LottoCard.setLottoTitle(pTemplate.m_szName);
                    LottoCard.setLottoCount(m_InventoryMgr.m_pSackInventory.GetCountItem(pTemplate.m_wRefID));
                    LottoCard.m_uiData.NextRetryItem = m_InventoryMgr.m_pSackInventory.GetFirstItem(pTemplate.m_wRefID);
                    LottoCard.PopUp(pItemTemplate);
                }
                break;
            default:
                {
                    // Any other reward type shows the card with a null template.
                    Camera ourCamera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();

                    UILuckyCard LottoCard = new UILuckyCard();
                    LottoCard.setLuckCardStyle(UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_Begin);
                    LottoCard.setLottoTitle(pTemplate.m_szName);
                    LottoCard.setLottoCount(m_InventoryMgr.m_pSackInventory.GetCountItem(pTemplate.m_wRefID));
                    LottoCard.m_uiData.NextRetryItem = m_InventoryMgr.m_pSackInventory.GetFirstItem(pTemplate.m_wRefID);
                    LottoCard.PopUp(null);
                }
                break;
        }

    }

    /// <summary>
    /// Reads result, relation version and merge byte, and catches and logs every exception so a
    /// failure here only writes to the debug log. A non-zero result shows the forced-update message
    /// and clears m_flagVersionCheck. A merge byte of 9 shows a message and leaves the flag
    /// unchanged. Otherwise the flag is set and the login flow continues.
    /// </summary>
    void OnCS_AU_VERSION_ACK(Packet pPacket)
	{
        try
        {

            byte m_result = pPacket.ReadByte();
            // Has to be read even though the branches below use only the result and merge byte,
            // because the merge byte follows it in the packet.
            int m_nRelationVersion = pPacket.ReadInt();
            byte m_bOnlyMerge = pPacket.ReadByte();

            if (m_pLoginMain != null)
                m_pLoginMain.OnPopUpMessageHeight(StringData.GetStringData(StringData.CharacterObject_654), 50.0f);

            if (m_result > 0)
            {
                //	UPDATE COMPULSION
                string strError = StringData.GetStringData(StringData.CharacterObject_616);
                m_pLoginMain.OnPopUpMessage(strError, true);
                m_flagVersionCheck = false;
            }
            else
            {
                if (m_bOnlyMerge == 9)
                {
                    string strError = StringData.GetStringData(StringData.CharacterObject_0);
                    m_pLoginMain.OnPopUpMessage(strError);
                }
                else
                {
                    m_flagVersionCheck = true;

                    // In game mode 3 the login UI is skipped and CS_MY_LOGIN_REQ is sent straight
                    // away.
                    if (GlobalData.gGameMode == 3)
                    {
                        SendCS_MY_LOGIN_REQ();
                    }
                    else if (m_pLoginMain != null)
                    {
                        // A new account must first see the agreement popup, tagged as type 0.
                        // OnCS_AU_LOGIN_ACK uses type 1 for the same popup, so this value tells
                        // the two paths apart.
                        if (m_flagNewAccount == true)
                        {
                            m_pLoginMain.OnDisplayAgree();
                            m_pLoginMain.m_nAgreePopupType = 0;
                        }
                        else
                        {
                            m_pLoginMain.OnLoginEvent();
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("AU_VERSION : " + e);
        }
	}

    /// <summary>
    /// Reads result, key, character ID and account in that order. Results 0, 10 and 11 count as
    /// success and store the session identity. Any other non-zero result shows an error, re-enables
    /// login sending and clears the locally saved account and world info.
    /// </summary>
    void OnCS_AU_LOGIN_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwKeyID = pPacket.ReadDWord();
        uint dwCharID = pPacket.ReadDWord();
        string account = pPacket.ReadString();

        if (m_pLoginMain != null)
            m_pLoginMain.OnPopUpMessageHeight(StringData.GetStringData(StringData.CharacterObject_655), 50.0f);

        // Blocks the calling thread for 100 ms before the result is processed.
        System.Threading.Thread.Sleep(100);

        // For example, bResult 10 fails the test and goes to the success branch with the agreement
        // popup, while bResult 2 takes this error branch.
        if (bResult > 0 && bResult != 10 && bResult != 11)
        {
            // Starts empty, so a code with no case below (4, 5 or 6, for example) pops up an empty
            // message.
            string strErr = string.Empty;
            switch (bResult)
            {
                case 1:
                    strErr = StringData.GetStringData(StringData.StringManager_46);
                    break;
                case 2:
                    strErr = StringData.GetStringData(StringData.StringManager_47);
                    break;
                case 3:
                    strErr = StringData.GetStringData(StringData.StringManager_48);
                    break;
                case 7:
                    strErr = StringData.GetStringData(StringData.StringManager_49);
                    break;
                case 8:
                    strErr = StringData.GetStringData(StringData.StringManager_50);
                    break;
                case 9:
                    strErr = StringData.GetStringData(StringData.StringManager_51);
                    break;

                case 12:
                    strErr = StringData.GetStringData(StringData.CharacterObject_656);
                    break;
                case 13:
                    strErr = StringData.GetStringData(StringData.CharacterObject_657);
                    break;
                case 14:
                    strErr = StringData.GetStringData(StringData.CharacterObject_658);
                    break;
            }
            m_pLoginMain.OnPopUpMessage(strErr);
            m_pLoginMain.m_flagSendLogin = false;


            GlobalData.g_LocalFile.ClearAccountNWorldInfo();
        }
        else
        {
            // The identity is stored before either sub-branch, so it is already set when the user
            // accepts the agreement.
            m_dwKeyID = dwKeyID;
            m_dwObjectID = dwCharID;
            m_szAccountID = account;
            // Codes 10 and 11 mean the terms must be accepted first. m_flagLoginAck marks that the
            // login itself already succeeded, and the server list is not requested here.
            if (bResult == 10 || bResult == 11)
            {
                // 약관동의
                m_pLoginMain.OnDisplayAgree();
                m_pLoginMain.m_nAgreePopupType = 1;
                m_pLoginMain.m_flagLoginAck = true;
            }
            else
            {
                m_pLoginMain.OnServerListReq();
            }
        }
    }

    /// <summary>
    /// Clears m_flagActivateCodeView first. Result 0 shows success, waits 100 ms and requests the
    /// server list. Codes 1, 3, 4, 9 and 10 set the flag again so the activation-code view returns.
    /// Codes 2 and 5 drop the session identity and restart the RSGPlusBinding login.
    /// </summary>
    void OnCS_AU_ACTIVATE_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();

        m_pLoginMain.m_flagActivateCodeView = false;
        if (bResult == 0)
        {
            string strError = StringData.GetStringData(StringData.CharacterObject_711);
            if (m_pLoginMain != null)
            {
                m_pLoginMain.OnPopUpMessageHeight(strError, 50.0f);
                System.Threading.Thread.Sleep(100);
                m_pLoginMain.OnServerListReq();
            }
        }
        else
        {
            // Default text for unlisted codes. For example, bResult 6 becomes "Error -
            // OnCS_AU_ACTIVATE_ACK : bResult(6)" because no case replaces it.
            string strError = "Error - OnCS_AU_ACTIVATE_ACK : bResult(" + bResult + ")";
            switch (bResult)
            {
                case 1:
                    strError = StringData.GetStringData(StringData.CharacterObject_712);
                    m_pLoginMain.m_flagActivateCodeView = true;
                    break;
                case 2:
                    strError = StringData.GetStringData(StringData.CharacterObject_26);
                    // Resets the identity stored by the login ack, then logs out and relaunches
                    // through RSGPlusBinding. m_flagGPlusLoginOK is cleared so the login is
                    // treated as not done.
                    m_dwKeyID = 0;
                    m_dwObjectID = 0;
                    m_szAccountID = string.Empty;
                    RSGPlusBinding.gplus_logOut();
                    RSGPlusBinding.gplus_launch();
                    m_pLoginMain.m_flagGPlusLoginOK = false;
                    break;
                case 3:
                    strError = StringData.GetStringData(StringData.CharacterObject_713);
                    m_pLoginMain.m_flagActivateCodeView = true;
                    break;
                case 4:
                case 10:
                    strError = StringData.GetStringData(StringData.CharacterObject_714);
                    m_pLoginMain.m_flagActivateCodeView = true;
                    break;
                case 5:
                    strError = StringData.GetStringData(StringData.CharacterObject_715);
                    m_dwKeyID = 0;
                    m_dwObjectID = 0;
                    m_szAccountID = string.Empty;
                    RSGPlusBinding.gplus_logOut();
                    RSGPlusBinding.gplus_launch();
                    m_pLoginMain.m_flagGPlusLoginOK = false;
                    break;
                case 9:
                    strError = StringData.GetStringData(StringData.CharacterObject_716);
                    m_pLoginMain.m_flagActivateCodeView = true;
                    break;
                default:
                    break;
            }
            m_pLoginMain.OnPopUpMessage(strError);
        }
    }

    /// <summary>
    /// Uses the same packet layout as OnCS_AU_LOGIN_ACK. Unlike that handler, codes 10 and 11 do
    /// not show the agreement popup here: they go with 0 to the else branch, which stores the
    /// identity and requests the server list. Result 100 is a special case inside the error branch.
    /// </summary>
    void OnCS_AU_LOGINGPLUS_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwKeyID = pPacket.ReadDWord();
        uint dwCharID = pPacket.ReadDWord();
        string account = pPacket.ReadString();

        if (m_pLoginMain != null)
            m_pLoginMain.OnPopUpMessageHeight(StringData.GetStringData(StringData.CharacterObject_655), 50.0f);

        System.Threading.Thread.Sleep(100);

        if (bResult > 0 && bResult != 10 && bResult != 11)
        {//0보다 큰 에러메시지.
            string strErr = string.Empty;
			// Result 100 is not shown as an error. The identity is kept and m_flagActivateCodeView
			// is set, so no server list is requested until the activation ack arrives.
			if (bResult != 100)
			{
				switch (bResult)
				{
					case 1:
						strErr = StringData.GetStringData(StringData.StringManager_46);
						break;
					case 2:
						strErr = StringData.GetStringData(StringData.StringManager_47);
						break;
					case 3:
						strErr = StringData.GetStringData(StringData.StringManager_48);
						break;
					case 7:
						strErr = StringData.GetStringData(StringData.StringManager_49);
						break;
					case 8:
						strErr = StringData.GetStringData(StringData.StringManager_50);
						break;
					case 9:
						strErr = StringData.GetStringData(StringData.StringManager_51);
						break;

					case 12:
						strErr = StringData.GetStringData(StringData.CharacterObject_656);
						break;
					case 13:
						strErr = StringData.GetStringData(StringData.CharacterObject_657);
						break;
					case 14:
						strErr = StringData.GetStringData(StringData.CharacterObject_658);
						break;
				}
				// Clearing m_flagGPlusLoginOK, m_flagSendLogin and the saved account info, then
				// logging out, lets the whole login start again from scratch.
				m_pLoginMain.m_flagGPlusLoginOK = false;
				m_pLoginMain.OnPopUpMessage(strErr);
				m_pLoginMain.m_flagSendLogin = false;


				GlobalData.g_LocalFile.ClearAccountNWorldInfo();


				RSGPlusBinding.gplus_logOut();
			}
			else
			{
				m_dwKeyID = dwKeyID;
				m_dwObjectID = dwCharID;
				m_szAccountID = account;
				m_pLoginMain.m_flagActivateCodeView = true;
			}
        }
        else
        {
            m_dwKeyID = dwKeyID;
            m_dwObjectID = dwCharID;
            m_szAccountID = account;

            m_pLoginMain.OnServerListReq();
        }
    }

    /// <summary>
    /// Shows a progress message, then reads a world count followed by one fixed record per world.
    /// Only the index, name, type and channel reach AddWorld. The other fields are read just to
    /// move past them in the packet.
    /// </summary>
    void OnCS_AU_WORLDINFOLIST_ACK(Packet pPacket)
    {
        if (m_pLoginMain != null)
            m_pLoginMain.OnPopUpMessageHeight(StringData.GetStringData(StringData.CharacterObject_659), 50.0f);

        byte bWorldCnt = pPacket.ReadByte();

        // The byte counter matches the byte count, so at most 255 records are read.
        for (byte i = 0; i < bWorldCnt; ++i)
        {
            byte bWorldIdx = pPacket.ReadByte();
            string WorldName = pPacket.ReadString();

            ushort dwCounterSum = pPacket.ReadWord();
            byte bCounterCnt = pPacket.ReadByte();
            ushort dwCounterSub = pPacket.ReadWord();

            byte bOpen = pPacket.ReadByte();

            string WorldIp = pPacket.ReadString();
            string configIp = pPacket.ReadString();

            ushort wPort = pPacket.ReadWord();

            byte sType = pPacket.ReadByte();
            ushort sChannel = pPacket.ReadWord();

            bool flagOriginWorld = true;

            // Worlds are added through SingleTon.MyChar's m_WorldMgr rather than through this
            // instance's fields, and every entry is flagged as an origin world.
            SingleTon.MyChar.m_WorldMgr.AddWorld(new World(bWorldIdx, WorldName, sType, sChannel, flagOriginWorld));
        }

        byte network_net = 0;

        // The trailing network byte is present only when m_bOsType is 3. On any other OS
        // network_net stays 0 when passed to OnViewServerListForm.
        if (GlobalData.g_SystemInfo.m_bOsType == 3)
        {
            network_net = pPacket.ReadByte();
        }

        // An empty list means a server-side problem: a message is shown and the server list form
        // is not opened.
        if (bWorldCnt == 0)
        {//서버 오류.
            string szText = StringData.GetStringData(StringData.CharacterObject_1);
            m_pLoginMain.OnPopUpMessage(szText);
            return;
        }

        m_pLoginMain.OnViewServerListForm(network_net);
    }

    /// <summary>
    /// Result, test byte and channel are always read. The ip and port follow only when the result
    /// is 0, and then a session connection to that address is started through m_pLoginMain. On
    /// failure, code 3 has its own message, any other code shows a message containing the code, and
    /// the saved account and world info is cleared.
    /// </summary>
    void OnCS_AU_GAMESERVER_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        byte bTest = pPacket.ReadByte();
        ushort wChannelID = pPacket.ReadWord();

        if (bResult == 0)
        {
            string ip = pPacket.ReadString();
            ushort port = pPacket.ReadWord();

            if (!m_pLoginMain.SessionServerConnect(ip, port))
            {
            }

            print("ip:" + ip);
        }
        else
        {
            string strTxt;
            strTxt = StringData.GetStringData(StringData.CharacterObject_2, bResult.ToString());
            switch (bResult)
            {
                case 3:
                    {
                        strTxt = StringData.GetStringData(StringData.CharacterObject_660);
                    }
                    break;
                default:
                    {
                        strTxt = StringData.GetStringData(StringData.CharacterObject_661, bResult.ToString());
                    }
                    break;
            }
            m_pLoginMain.OnPopUpMessage(strTxt);
            GlobalData.g_LocalFile.ClearAccountNWorldInfo();
        }
    }

    /// <summary>
    /// On success, stores character ID, key and account, requests the server list and saves the ID
    /// through m_pLoginMain. On failure, re-enables login sending and shows a message.
    /// </summary>
    void OnCS_AU_NEWACCOUNT_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwKeyID = pPacket.ReadDWord();
        uint dwCharID = pPacket.ReadDWord();
        string account = pPacket.ReadString();

        if (bResult == 0)
        {
            m_dwObjectID = dwCharID;
            m_dwKeyID = dwKeyID;
            m_szAccountID = account;
            m_pLoginMain.OnServerListReq();
            m_pLoginMain.OnSaveID();
        }
        else
        {
            m_pLoginMain.m_flagSendLogin = false;
            // Default text includes the code for any unlisted result, such as 7. Codes 9, 19 and
            // 20 share CharacterObject_11.
            string strError = StringData.GetStringData(StringData.CharacterObject_3, bResult.ToString());
            switch (bResult)
            {
                case 1:
                    strError = StringData.GetStringData(StringData.CharacterObject_4);
                    break;
                case 2:
                    strError = StringData.GetStringData(StringData.CharacterObject_5);
                    break;
                case 3:
                    strError = StringData.GetStringData(StringData.CharacterObject_6);
                    break;
                case 4:
                    strError = StringData.GetStringData(StringData.CharacterObject_7);
                    break;
                case 5:
                    strError = StringData.GetStringData(StringData.CharacterObject_8);
                    break;
                case 6:
                    strError = StringData.GetStringData(StringData.CharacterObject_9);
                    break;
                case 8:
                    strError = StringData.GetStringData(StringData.CharacterObject_10);
                    break;
                case 9:

                    strError = StringData.GetStringData(StringData.CharacterObject_11);
                    break;

                case 19:
                    strError = StringData.GetStringData(StringData.CharacterObject_11);
                    break;
                case 20:
                    strError = StringData.GetStringData(StringData.CharacterObject_11);
                    break;
                case 21:
                    strError = StringData.GetStringData(StringData.CharacterObject_12);
                    break;
           }
           m_pLoginMain.OnPopUpMessage(strError);
        }
    }

    /// <summary>
    /// The packet is received but not read.
    /// </summary>
    void OnCS_AU_PING_ACK(Packet pPacket)
    {
    }

    /// <summary>
    /// Result 0 moves straight on to the server list. Any other code is shown in the message.
    /// </summary>
    void OnCS_AU_CHANGEACCEPTOK_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();

        if (bResult == 0)
        {
            m_pLoginMain.OnServerListReq();
        }
        else
        {
            string strMsg = StringData.GetStringData(StringData.CharacterObject_13, bResult.ToString());
            m_pLoginMain.OnPopUpMessage(strMsg);
        }
    }

    /// <summary>
    /// Only failures are handled here. A zero result produces no action in this handler.
    /// </summary>
    void OnCS_AU_KEYLOGIN_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        if (bResult > 0)
        {
            string strMsg = StringData.GetStringData(StringData.CharacterObject_14, bResult.ToString());
            m_pLoginMain.OnPopUpMessage(strMsg);
        }
    }

    /// <summary>
    /// Last step of the start sequence. It loads character template 1 and registers sound template
    /// 94 before switching to the InfoMode scene.
    /// </summary>
    public void OnGameStart()
    {
        GlobalData.LoadCharTemplate(1, StringData.GetStringData(StringData.GlobalData_7));
        GlobalData.g_SoundTemplateMgr.CreateSoundTemplate(94, 2, "Sound/FX/Brother_Hi");

        Application.LoadLevel("InfoMode");
    }

    /// <summary>
    /// On result 0, sets m_flagGameStart, shows a pending "LoginPopUp" message when the login UI
    /// exists, then marks data as loaded, initialises in-app purchase and calls OnGameStart. A
    /// non-zero result only shows a message with the code.
    /// </summary>
    void  OnCS_AU_STARTGAME_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        if (bResult == 0)
        {
            m_flagGameStart = true;
            string message = StringData.GetStringData(StringData.CharacterObject_15);
            if (m_pLoginMain != null)
            {
                // This first value is replaced in both branches below by the component on the
                // object named "LoginPopUp".
                RSGuiPopUp m_popUp = FindObjectOfType(typeof(RSGuiPopUp)) as RSGuiPopUp;
                GameObject acceptObj = GameObject.Find("Main Camera");

                // An existing "LoginPopUp" is reused, so only one such popup object exists at this
                // point. GameObject.Find returns only active objects, so an inactive one would
                // lead to a second being created.
                GameObject Obj = GameObject.Find("LoginPopUp");
                if (Obj != null)
                {
                    m_popUp = Obj.GetComponent<RSGuiPopUp>();
                    m_popUp.SetUpInfo((short)RSG_ID.RSG_PENDING, acceptObj, message, false);

                    m_pLoginMain.OnRSGuiResume();
                }
                else
                {
                    Obj = new GameObject("LoginPopUp");
                    m_popUp = Obj.AddComponent<RSGuiPopUp>();
                    m_popUp.SetUpInfo((short)RSG_ID.RSG_PENDING, acceptObj, message, false);

                    m_pLoginMain.OnRSGuiResume();
                }
            }

            GlobalData.g_BLoaded = true;
            // 인앱 결재 기능 초기화( Android 지원 )
            InitInAppPurchase();
            OnGameStart();
        }
        else
        {
            string tempStr = StringData.GetStringData(StringData.CharacterObject_16, bResult.ToString());
            m_pLoginMain.OnPopUpMessage(tempStr);
        }
    }

    void OnCS_AU_ENDGAME_ACK(Packet pPacket)
    {
    }

    /// <summary>
    /// Reads version, apply version, type and line count, closes any current popup, and builds the
    /// notice text. The header replaces the default text only when lines exist. For example, two
    /// lines "A" and "B" give header + "A\n" + "B\n". The time data is read after the lines because
    /// it follows them in the packet.
    /// </summary>
    void OnCS_AU_NOTICE_ACK(Packet pPacket)
    {
        uint dwLoadVersion = pPacket.ReadDWord();
        byte bApplyVersion = pPacket.ReadByte();
        byte bType = pPacket.ReadByte();
        byte bBoxSize = pPacket.ReadByte();
        SingleTon.MyChar.OnClosePopupMessage();
        string strNotice = StringData.GetStringData(StringData.CharacterObject_0);

        if (bBoxSize > 0)
        {
            strNotice = StringData.GetStringData(StringData.CharacterObject_17);
        }

        for (byte i = 0; i < bBoxSize; ++i)
        {
            string temp = pPacket.ReadString();

            strNotice = strNotice + temp + "\n";
        }

        RSTime rsTime = new RSTime();
        rsTime.GetInfoPacket(pPacket);
        OnPopupMessage(strNotice, true, false, true);
    }

    /// <summary>
    /// Reads the file count and, for each file, its ID, progress, path and description to move
    /// through the packet. Nothing is stored by this handler.
    /// </summary>
    void OnCS_AU_PATCHFILELIST_ACK(Packet pPacket)
    {
        UInt16 wFileCount = pPacket.ReadWord();
        for (UInt16 i = 0; i < wFileCount; ++i)
        {
            uint ID = pPacket.ReadDWord();
            byte Progress = pPacket.ReadByte();
            string file_path = pPacket.ReadString();
            string description = pPacket.ReadString();
        }
    }

    #region MY

    /// <summary>
    /// A non-zero result ends the flow with a message. Zero moves on to requesting the player's own
    /// info.
    /// </summary>
    void OnCS_MY_LOGIN_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        if (bResult > 0)
        {
            string strErr = StringData.GetStringData(StringData.CharacterObject_18);
            m_pLoginMain.OnPopUpMessage(strErr);
        }
        else
        {
            SendCS_MY_MYINFO_REQ();
        }
    }

    void  OnCS_MY_LOGOUT_ACK(Packet pPacket)
    {
    }

    /// <summary>
    /// On success, m_BrotherObjectMgr parses the rest of the packet. An empty list sets
    /// m_flagMakeName and opens the new-character form with a prompt. Otherwise the character form
    /// is shown with the parsed manager.
    /// </summary>
    void  OnCS_MY_CHARLIST_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        if (bResult == 0)
        {
            m_BrotherObjectMgr.GetInfoPacket(pPacket);
            byte bBrotherCnt = (byte)m_BrotherObjectMgr.GetCount();
            if (bBrotherCnt == 0)
            {
                GlobalData.m_flagMakeName = true;
                m_pLoginMain.OnNewCharacterForm();
                string strTxt = StringData.GetStringData(StringData.CharacterObject_19);
                m_pLoginMain.OnPopUpMessage(strTxt);
            }
            else
            {
                m_pLoginMain.OnCharacterForm(m_BrotherObjectMgr);
            }
        }
        else
        {
            string strError = StringData.GetStringData(StringData.CharacterObject_20, bResult.ToString());
            m_pLoginMain.OnPopUpMessage(strError);
        }
    }

    /// <summary>
    /// Reads result, owner ID and name. On success, stores the name, creates a persistent pending
    /// "LoginPopUp" targeting this object and asks for the character list again. On failure, the
    /// default text carries the owner ID and code, and codes 99, 11, 22, 21 and 3 have their own
    /// texts.
    /// </summary>
    void OnCS_MY_NEWCHAR_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        string szOwnerID = pPacket.ReadString();	// Account ID
        string szCharName = pPacket.ReadString();	// Character Name

        if (bResult == 0)
        {
            m_ObjectInfo.m_szName = szCharName;

            GameObject Obj = new GameObject("LoginPopUp");
            RSGuiPopUp popup = Obj.AddComponent<RSGuiPopUp>();
            popup.SetUpInfo((short)RSG_ID.RSG_PENDING, gameObject, StringData.GetStringData(StringData.CharacterObject_21), false);
            // SetKeep(true) keeps this popup around, so the later MYINFO and CHARINFO handlers can
            // find it by name and change its text.
            popup.SetKeep(true);
            popup.SetHeight(50.0f);

            SendCS_MY_CHARLIST_REQ();

        }
        else
        {
            string strTxt = StringData.GetStringData(StringData.CharacterObject_22, szOwnerID.ToString(), bResult.ToString());
            if (bResult == 99)
            {
                strTxt = StringData.GetStringData(StringData.CharacterObject_23);
            }
            else if (bResult == 11)
            {
                strTxt = StringData.GetStringData(StringData.CharacterObject_24);
            }
            else if (bResult == 22)
            {
                strTxt = StringData.GetStringData(StringData.CharacterObject_25);
            }
            else if (bResult == 21)
            {
                strTxt = StringData.GetStringData(StringData.CharacterObject_26);
            }
            else if (bResult == 3)
            {
                strTxt = StringData.GetStringData(StringData.CharacterObject_27);
            }
            m_pLoginMain.OnPopUpMessage(strTxt);
        }
    }

    void OnCS_MY_DELCHAR_ACK(Packet pPacket)
    {

    }

    /// <summary>
    /// UIManager.OnInstall runs before the brother data is parsed. The HP check uses integer
    /// percent: hp 44 of 50 gives 4400/50 = 88, below 90, so the check display opens. hp 45 gives
    /// exactly 90, so EndCheckHp runs. Then the inventory list is requested and the shared popup's
    /// text is updated.
    /// </summary>
    void OnCS_MY_CHARINFO_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();

        if (bResult == 0)
        {
            UIManager.OnInstall();
            SingleTon.m_Brother.GetInfoPacket(pPacket);

            if (100 * SingleTon.Brother.m_BrotherInfo.m_wHp / SingleTon.Brother.m_BrotherInfo.m_wHpMax < 90)
            {
                // 사망후 나옴.
                OnDisplayCheckHp(true);
            }
            else
            {
                // 내려가 있는 상태조건 무시하고 꺼준다.
                EndCheckHp(true);
            }

            SendCS_IF_INVENTORYINFOLIST_REQ();
            GameObject Obj = GameObject.Find("LoginPopUp");
            if (Obj != null)
            {
                Obj.GetComponent<RSGuiPopUp>()._szText = StringData.GetStringData(StringData.CharacterObject_28);
            }
        }
        else
        {
            string strTxt = StringData.GetStringData(StringData.CharacterObject_29, bResult.ToString());
            m_pLoginMain.OnPopUpMessage(strTxt);
        }
    }

	/// <summary>
	/// The echoed value is treated as milliseconds on the same clock as Time.time. For example, a
	/// request sent at Time.time 10.0 echoes 10000, and a reply at 10.2 gives 10200 - 10000 = 200
	/// ms. That is above 140, so a notice showing the delay is added to the lower slot.
	/// </summary>
	void OnCS_MY_PING_ACK(Packet pPacket)
	{
		// 클라이언트 서버 시간차이 확인
		uint clientReqPingTime = pPacket.ReadDWord();		// 내가 이떘을때 tick cnt

        m_fRecvServerTick = clientReqPingTime;

        m_fLastRecvPingTime = Time.time;

        int PingTime = (int)((Time.time * 1000) - clientReqPingTime);		// 걸린시간

        if (PingTime > 140)
			GlobalData.g_NoticeMgr.AddNotice((int)GlobalData.eNOTICESLOT.eNSLOT_BELOW, 0, StringData.GetStringData(StringData.CharacterObject_30, PingTime.ToString()), 8);
	}

    /// <summary>
    /// Result 255 shows its own message and returns. Other non-zero codes show a message with the
    /// code. On 0, object info, option info, cash and tutorial step are read in that order. The
    /// requests sent in between do not touch pPacket, so they do not shift those reads.
    /// </summary>
    void OnCS_MY_MYINFO_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        
        if (bResult == 255)
        {
            m_pLoginMain.OnPopUpMessage(StringData.GetStringData(StringData.CharacterObject_662));
            return;
        }

        if (bResult > 0)
        {
            string sTxt = StringData.GetStringData(StringData.CharacterObject_31, bResult.ToString());
            m_pLoginMain.OnPopUpMessage(sTxt);
        }
        else
        {
            m_ObjectInfo.GetInfoPacket(pPacket);

            m_MyOption.GetInfoPacket(pPacket);
            SendCS_MY_NEWOPTIONINFO_REQ();

            SendCS_IF_LUCKYCARD_REQ();
            SendCS_IF_GUIDEMISSION_REQ();	// 가이드 미션 데이타 요청.

            m_ObjectInfo.m_dwCash = pPacket.ReadDWord();

            TutorialStep = pPacket.ReadByte();	// 튜토리얼인지 체크

			// A tutorial step below 10 turns on tutorial mode and skips the HP check. From 10
			// upward, the same integer-percent test as in OnCS_MY_CHARINFO_ACK runs, with false as
			// the argument.
			if ( TutorialStep < 10 )
			{
				m_flagTutorialMode = true;
			}
            else if (100 * m_ObjectInfo.m_wHp / m_ObjectInfo.m_wHpMax < 90)
            {
                // 사망후 나옴.
                OnDisplayCheckHp(false);
            }
            else
            {
                // 내려가 있는 상태조건 무시하고 꺼준다.
                EndCheckHp(false);
            }
            // The character list request follows the data reads. The shared "LoginPopUp" then gets
            // new text and m_flagOk is cleared.
            SendCS_MY_CHARLIST_REQ();

            GameObject Obj = GameObject.Find("LoginPopUp");
            if (Obj != null)
            {
                RSGuiPopUp popUp = Obj.GetComponent<RSGuiPopUp>();
                popUp.m_flagOk = false;
                popUp._szText = StringData.GetStringData(StringData.CharacterObject_32);
            }
        }
    }

    /// <summary>
    /// The owner ID is read but the only action is a new MYINFO request on result 0. Other results
    /// do nothing.
    /// </summary>
    void OnCS_MY_NEWMYINFO_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        string szOwnerID = pPacket.ReadString();

        if (bResult == 0)
        {
            SendCS_MY_MYINFO_REQ();
        }
    }

    /// <summary>
    /// On result 0, sends the start-game request and then the version-option request with
    /// GlobalData.ECVC. OnCS_AU_STARTGAME_ACK continues the flow. Non-zero results are ignored.
    /// </summary>
    void OnCS_MY_DATALOAD_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        if (bResult == 0)
        {        
            SendCS_AU_STARTGAME_REQ();      
            SendCS_IF_VERSIONOPTION_REQ((uint)GlobalData.ECVC);                        
        }
    }

    /// <summary>
    /// On success, reads the optional skill block, sets the brother's status to 16, posts a
    /// middle-slot notice, ends the attacked check and advances the guide mission and tutorial.
    /// Other results show messages. The schedule UI is refreshed afterwards whatever the result.
    /// </summary>
    void OnCS_MY_MAKESCHEDULE_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
		if (bResult == 0)
		{
			ushort wLearnSkillTemplateNo = pPacket.ReadWord();

			// The seven following fields exist only when a learned-skill template number is
			// present. They are read and not kept.
			if (wLearnSkillTemplateNo > 0)
			{
				ushort wItemUID = pPacket.ReadWord();
				ushort wAddStat = pPacket.ReadWord();
				ushort wAddLeftCount = pPacket.ReadWord();
				byte	cUseItemType = pPacket.ReadByte();
				ushort	nItemCount = pPacket.ReadWord();
				ushort	nItemTempID = pPacket.ReadWord();
				byte	cWeaponPartUpdateType = pPacket.ReadByte();
			}

			SingleTon.Brother.m_BrotherInfo.m_wStatus = 16;
			GlobalData.g_NoticeMgr.AddNotice((int)GlobalData.eNOTICESLOT.eNSLOT_MIDDLE, 0, StringData.GetStringData(StringData.CharacterObject_33), 6);
			EndCheckBrotherAttacked();
			
			// 가이드 미션 처리 - 나타나기 가이드 미션
			GuideMissionUpdater pGuideMissionUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
			if(pGuideMissionUpdater != null)
			{
				GuideMissionTemplate pGuideMissionTemplate = pGuideMissionUpdater.CurrentGuideMission;
				if(pGuideMissionTemplate != null)
				{
					// A current guide mission with clear type 7 is marked cleared for the schedule
					// step, and a cancel-schedule request is sent right after.
					if(pGuideMissionTemplate.m_wMissionClearType == 7)
					{
						pGuideMissionUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Schedule, 1);
						SingleTon.MyChar.SendCS_MY_CANCELSCHEDULE_REQ();
					}
				}
			}

            // Moves the tutorial from SHOWUP to AFTER_SHOWUP only when it is exactly at SHOWUP.
            if (TutorialStep == (byte)TutorialHandler.TUTORIAL_1.SHOWUP)
            {
                TutorialStep = (byte)TutorialHandler.TUTORIAL_1.AFTER_SHOWUP;
            }
		}
        else if (bResult == 255)
        {
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_663));
        }
		else if (bResult == 4)
		{
			// For code 4 the message depends on the open schedule UI: a selected course, then a
			// selected sleeping schedule, then the general text. If the schedule UI is not open,
			// no message is shown.
			FCNGUIBase scheduleUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
			if( scheduleUI != null )
			{
				FCNGUISchedule scheduleComp = scheduleUI.GetComponent<FCNGUISchedule>();

				if(scheduleComp.szCourseID != string.Empty)
				{
					OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_34));
				}
				else if(scheduleComp.m_flagSelectSleepingSchedule == true)
				{
					OnPopupMessage( StringData.GetStringData(StringData.CharacterObject_35) );
				}
				else
				{
					OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_36));
				}
			}
		}
		else if (bResult == 100)
		{
			SingleTon.Brother.m_BrotherInfo.m_wHp = 0;
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_37));
            // With m_wHp just set to 0, the percent is 0, below 90, so OnDisplayCheckHp(true) is
            // the branch taken.
            if (100 * SingleTon.Brother.m_BrotherInfo.m_wHp / SingleTon.Brother.m_BrotherInfo.m_wHpMax < 90)
            {
                // 사망후 나옴.
                OnDisplayCheckHp(true);
            }
            else
            {
                EndCheckHp(true);
            }
		}
		else
		{
            // Default text includes the code for unlisted results. Codes 2, 3, 101, 102 and 240
            // replace it with their own texts.
            string strTxt = StringData.GetStringData(StringData.CharacterObject_38, bResult.ToString());
			switch (bResult)
			{
				case 2:
                        strTxt = StringData.GetStringData(StringData.CharacterObject_39);
				break;
				case 3:
                    strTxt = StringData.GetStringData(StringData.CharacterObject_40);
				break;
				case 101:
                    strTxt = StringData.GetStringData(StringData.CharacterObject_41);
				break;
				case 102:
                    strTxt = StringData.GetStringData(StringData.CharacterObject_42);
				break;
				case 240:
                    strTxt = StringData.GetStringData(StringData.CharacterObject_531);
				break;
			}
			OnPopupMessage(strTxt);
		}

		// Runs for every result, so the course popup type returns to 0 after any reply.
		if(UIManager.m_UISchedule != null)
		{
			// 팝업으로 다시 표현한다.
			UIManager.m_UISchedule.m_nCoursePopupType = 0;
		}
		// 스케쥴 등록 실패 시 처리
		FCNGUIBase scheduleUITemp = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
		if( scheduleUITemp != null )
		{
			FCNGUISchedule scheduleComp = scheduleUITemp.GetComponent<FCNGUISchedule>();
			scheduleComp.ReflashSchedule();	//	어떤식으로든 이벤트가 오면 새로고침해준다.
			scheduleComp.NormalView();	// 스케줄이 등록 되었다면 일반 모드 뷰로 전환해준다.
			scheduleComp.ButtonVisibleSetting(false);

			// 스케줄 성공 시 팝업창 처리
			if (bResult == 0)
			{
				// Only a successful reply triggers the success handling. The refresh, normal view
				// and hidden buttons above apply to every result.
				scheduleComp.MakeScheduleSuccess();
			}			
		}

	}

	#endregion
}
