/*
 * Handles the server's acknowledgement packets for the local player's own state: schedules, AP,
 * money and star balances, options, the Brother's status, honor, notoriety and rank lists, rank,
 * fame and notoriety values, battle counts, alerts, tutorial steps, trade market items, cash and
 * title. Each handler reads its fields from the Packet in the order they were written, often
 * starting with a result byte. It then writes the values into shared state held by
 * SingleTon.MyChar, SingleTon.Brother, GlobalData managers or this object's own members. After
 * updating state, a handler typically queues a notice through GlobalData.g_NoticeMgr and refreshes
 * whichever windows are open, checking first for null or inactive ones.
 */
using System.Collections;
using UnityEngine;

/*
 * 캐릭터(객체) 관리 c#파일 ///
 */
public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
    /// <summary>
    /// Applies a schedule status change. All four fields are read before the result is checked, and
    /// wScheduleTemplateID is read only to move past it. On success the cached Schedule's status is
    /// updated and passed to the Brother, then the list view and, if the info panel is up, its
    /// brother display are refreshed. The schedule window refresh at the end runs whatever the
    /// result.
    /// </summary>
    void OnCS_MY_UPDATESCHEDULE_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwScheduleID = pPacket.ReadDWord();
        ushort wScheduleTemplateID = pPacket.ReadWord();
        byte bStatus = pPacket.ReadByte();

        if (bResult == 0)
        {
            // GetSchedule can return null for an ID that isn't held locally; then nothing is
            // updated or announced, though the open schedule window below is still rebuilt.
            Schedule sc = SingleTon.Brother.m_ScheduleMgr.GetSchedule(dwScheduleID);
            
            if (sc != null)
            {
                sc.m_bStatus = bStatus;
                // The status is stored on the Schedule before InitScheduleStatus is called with
                // it, so the Brother receives the new value rather than the old one.
                SingleTon.Brother.InitScheduleStatus(sc.m_dwID, sc.m_bStatus);

                SingleTon.Brother.OnViewScheduleList();

                //자매스케줄 시작시에는 일정명을 보여주도록 한다.
                if (bStatus == (byte)eScheduleState.eSCHEDULE_START)
                {
                    // Start and ready each queue a six-second notice built from the template's
                    // name; any other status is applied without a notice.
                    GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_43, sc.m_pScheduleTemplate.m_szName.ToString()), 6f);
                }
                else if (bStatus == (byte)eScheduleState.eSCHEDULE_READY)
                {
                    GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_44, sc.m_pScheduleTemplate.m_szName.ToString()), 6f);
                    // Only the ready transition resets the schedule manager's display strings.
                    SingleTon.Brother.m_ScheduleMgr.OnResetDisplayString();
                }

                if (SingleTon.MyChar.m_pInfoMain != null) //인포메인이 떠있으면...
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnChangeBrotherStatusText();
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnChangeResultText();
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnCheckNew(false);
                }
            }
        }
        // Runs for any bResult, so an open, active schedule window hides its buttons first and
        // then reloads its schedule and event lists.
        FCNGUIBase eui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
        if ( eui != null && eui.active == true)
        {
            FCNGUISchedule eui_sc = eui.GetComponent<FCNGUISchedule>();
            eui_sc.ButtonVisibleSetting(false);

            eui_sc.ReflashSchedule();
            eui_sc.CreateEventListIEnumerator();
        }
    }

    /// <summary>
    /// Removes a deleted schedule locally; the template ID is read only to consume it. On a
    /// non-zero result nothing is removed and, unlike the update handler, the schedule window is
    /// not refreshed at all.
    /// </summary>
    void OnCS_MY_DELSCHEDULE_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwID = pPacket.ReadDWord();
        ushort wScheduleTemplateID = pPacket.ReadWord();

        if (bResult == (byte)0)
        {
            //스케줄을 삭제한다.
            Schedule schedule = SingleTon.Brother.m_ScheduleMgr.RemoveSchedule(dwID);

            //스케줄 창을 리플래시 해준다.
            FCNGUIBase eui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);

            if (eui != null && eui.active == true)
            {
                FCNGUISchedule eui_sc = eui.GetComponent<FCNGUISchedule>();
                eui_sc.ReflashSchedule();
                // Here the refresh comes before the buttons are hidden, the reverse of the order
                // used in the update handler.
                eui_sc.ButtonVisibleSetting(false);
            }
        }
    }

    /// <summary>
    /// Cancels the schedules that have not begun. On success the list is redrawn, the Brother's
    /// status word is reset to 0 and the attacked-check state is ended. Results 11 and 20 have
    /// their own popups; any other non-zero code gets a generic popup that includes the number. The
    /// schedule window is put back into its normal view afterwards in every case.
    /// </summary>
    void OnCS_MY_CANCELSCHEDULE_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();

        if (bResult == 0)
        {
            ArrayList arrlist = SingleTon.Brother.m_ScheduleMgr.GetList();
            for (int i = 0; i < arrlist.Count; i++)
            {
                Schedule schedule = (Schedule)arrlist[i];
                // Relies on the numeric order of eScheduleState: only states below eSCHEDULE_START
                // are marked cancelled, and schedules at start or any later state keep their
                // status.
                if (schedule.m_bStatus < (byte)eScheduleState.eSCHEDULE_START)
                {
                    schedule.m_bStatus = (byte)eScheduleState.eSCHEDULE_CANCEL;
                }
            }

            SingleTon.Brother.OnViewScheduleList(); //리스트를 표시해준다.

            SingleTon.Brother.m_BrotherInfo.m_wStatus = 0;

            GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_45), 6f);
            //자매상태를 해제한다.
            SingleTon.MyChar.EndCheckBrotherAttacked();
        }
        else if (bResult == 11) //스케줄 예약 상황에서만 가능합니다.
        {
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_46)); 
        }
        else if (bResult == 20)
        {
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_532));
        }
        else
        {
            // The raw code becomes the message argument; for example bResult 7 passes "7".
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_47, bResult.ToString()));
        }

        FCNGUIBase eui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
        if (eui != null && eui.active == true)
        {
            FCNGUISchedule eui_sc = eui.GetComponent<FCNGUISchedule>();
            eui_sc.NormalView();
            eui_sc.ReflashSchedule();
            eui_sc.ButtonVisibleSetting(false);
        }
    }

    /// <summary>
    /// Overwrites current and maximum AP with the server's values; there is no result byte, notice
    /// or UI refresh.
    /// </summary>
    void OnCS_MY_APINFO_ACK(Packet pPacket)
    {
        ushort wAP = pPacket.ReadWord();
        ushort wAPMAX = pPacket.ReadWord();
        SingleTon.MyChar.m_ObjectInfo.m_wAP = wAP;
        SingleTon.MyChar.m_ObjectInfo.m_wApMax = wAPMAX;
    }

    /// <summary>
    /// Reports AP spent or regained. Result, type and change amount are always read, but the new AP
    /// pair follows only on success, so those two words are read only inside that branch. bType 0
    /// selects the spent message and any other value the regained one; each gets the change amount
    /// plus the newly stored current and maximum. The friend info panel's top menu text is
    /// refreshed whatever the result.
    /// </summary>
    void OnCS_MY_CHANGEAPINFO_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        byte bType = pPacket.ReadByte();
        ushort wVariation = pPacket.ReadWord();
        if (bResult == 0)
        {
            ushort wAP = pPacket.ReadWord();
            ushort wAPMAX = pPacket.ReadWord();
            SingleTon.MyChar.m_ObjectInfo.m_wAP = wAP;
            SingleTon.MyChar.m_ObjectInfo.m_wApMax = wAPMAX;

            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
            }
            if (bType == 0)
            {
                //소모됨
                GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_48, wVariation.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wAP.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wApMax.ToString()), 4f);
            }
            else
            {
                //회복
                GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_49, wVariation.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wAP.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wApMax.ToString()), 4f);
            }
        }

        //자매 정보창이 있다면 갱신해준다.
        if (m_pFriendInfoMain != null)
        {
            // Runs outside the result check, so a failed change still redraws this text with the
            // unchanged values.
            m_pFriendInfoMain.m_pUI.OnChangeTopMenuText();
        }
    }

    /// <summary>
    /// Handles an AP use acknowledgement. The new AP pair is read and stored only when bResult is
    /// 0.
    /// </summary>
    void OnCS_MY_USEAPINFO_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        ushort wAP = pPacket.ReadWord();

        if (bResult == 0)
        {
            ushort Ap1 = pPacket.ReadWord();
            ushort Ap2 = pPacket.ReadWord();
            SingleTon.MyChar.m_ObjectInfo.m_wAP = Ap1;
            SingleTon.MyChar.m_ObjectInfo.m_wApMax = Ap2;

            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
            }
        }
        // Queued for any result and built from whatever AP is stored at this point; on a non-zero
        // result that is the previous pair, since the branch above did not run.
        GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_48, wAP.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wAP.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wApMax.ToString()), 4f);
    }

    /// <summary>
    /// Applies a money or star change carried in 32-bit fields. dwMoney is the amount put into the
    /// notice, while dwValue is the balance that gets stored; dwIndex is read only to advance the
    /// packet. bResult 1 updates the player's own values according to bMode, and any other result
    /// stores dwValue as the Brother's money.
    /// </summary>
    void OnCS_MY_MONEY_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwIndex = pPacket.ReadDWord();
        byte bMode = pPacket.ReadByte();
        uint dwMoney = pPacket.ReadDWord();
        uint dwValue = pPacket.ReadDWord();

        // Any mode other than 100 or 200 plays the effect, whatever the result; for example mode 0
        // plays it and mode 200 stays silent.
        if (bMode != (byte)100 && bMode != (byte)200)
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1018);
        }


        if (bResult == 1) // 내 돈과 스타가 변했음
        {
            // Modes 0 and 1 store dwValue as money, 6, 7 and 200 store it as stars, and 2 through
            // 5 only announce; an unlisted mode such as 100 changes nothing in this branch.
            switch (bMode) // 돈을 감소시킨 타입
            {
                case 0: // 일반 슬롯 구입비
                    SingleTon.MyChar.m_ObjectInfo.m_biMoney = dwValue;
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_51, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 1: // 슬발 슬롯 구입
                    SingleTon.MyChar.m_ObjectInfo.m_biMoney = dwValue;
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_50, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 2:
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_533, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 3:
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_534, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 4:
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_535, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 5:
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_536, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 6:
                    SingleTon.MyChar.m_ObjectInfo.m_dwStar = dwValue;
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_664, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 7:
                    SingleTon.MyChar.m_ObjectInfo.m_dwStar = dwValue;
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_665, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 200:
                    // Mode 200 stores the star value without a notice, matching its silent sound
                    // check above.
                    SingleTon.MyChar.m_ObjectInfo.m_dwStar = dwValue;
                    break;
            }
        } // 결과 식을 홈 및 자매 돈 등으로만 적용
        else
        {
            // The Brother's money is stored first; bMode 0 then selects one message and any
            // positive mode the other.
            SingleTon.Brother.m_BrotherInfo.m_dwMoney = dwValue;
            if (bMode > 0)
            {
                GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_52, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
            }
            else
            {
                GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_53, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
            }
        }


        // The info panel's brother display refreshes after either branch, so both the player's and
        // the Brother's balances are redrawn.
        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
        }
    }

    /// <summary>
    /// Same flow as the 32-bit money handler, but the balance arrives as a 64-bit value read with
    /// ReadLong. Here mode 100 stores it as the player's money, while modes 6 and 7 have no case
    /// and change nothing. Mode 200 and the Brother's money both narrow the 64-bit value to uint.
    /// </summary>
    void OnCS_MY_MONEYNEW_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwIndex = pPacket.ReadDWord();
        byte bMode = pPacket.ReadByte();
        uint dwMoney = pPacket.ReadDWord();
        ulong dwValue = pPacket.ReadLong();


        if (bMode != (byte)100 && bMode != (byte)200)
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1018);
        }

        if (bResult == 1) // 내 돈과 스타가 변했음
        {
            switch (bMode)
            {
                case 0:
                    SingleTon.MyChar.m_ObjectInfo.m_biMoney = dwValue;
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_51, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 1:
                    SingleTon.MyChar.m_ObjectInfo.m_biMoney = dwValue;
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_50, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 2:
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_533, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 3:
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_534, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 4:
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_535, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 5:
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_536, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
                    break;
                case 100:
                    SingleTon.MyChar.m_ObjectInfo.m_biMoney = dwValue;
                    break;
                case 200:
                    // The cast to uint keeps only the low 32 bits in the default unchecked
                    // context; for example 4294967296 is stored as 0 and 4294967297 as 1.
                    SingleTon.MyChar.m_ObjectInfo.m_dwStar = (uint)dwValue;
                    break;
            }
        }
        else
        {
            // Same narrowing as the star case: only the low 32 bits of the 64-bit balance reach
            // the Brother's money.
            SingleTon.Brother.m_BrotherInfo.m_dwMoney = (uint)dwValue;
            if (bMode > 0)
            {
                GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_52, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
            }
            else
            {
                GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_53, GlobalData.CalGoldComma(dwMoney).ToString()), 8f);
            }
        }

        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
        }
    }

    void OnCS_MY_UPDATENEWOPTION_ACK(Packet pPacket)
    {
        // The option block follows the result byte and is parsed by m_NewMyOption only when the
        // result is 0; otherwise the remaining bytes are left unread.
        byte bResult = pPacket.ReadByte();
        if (bResult == (byte)0)
        {
            m_NewMyOption.GetInfoPacket(pPacket);
        }
    }

    void OnCS_MY_NEWOPTIONINFO_ACK(Packet pPacket)
    {
        // Same parsing as the option update acknowledgement, applied to the full option info
        // reply.
        byte bResult = pPacket.ReadByte();
        if (bResult == (byte)0)
        {
            m_NewMyOption.GetInfoPacket(pPacket);
        }
    }

    /// <summary>
    /// Updates the Brother's status only when the packet's object ID matches the stored Brother's.
    /// A mismatching packet is drained with FinishReadData, so its status block is discarded rather
    /// than applied to the wrong sibling. The text refresh and notice run only while m_pInfoMain is
    /// set; result 1 shows a popup and other codes are ignored.
    /// </summary>
    void OnCS_MY_BROTHERSTATUS_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();

        if (bResult == 0)
        {
            uint dwObjectID = pPacket.ReadDWord();
            if (dwObjectID == SingleTon.Brother.m_BrotherInfo.m_dwObjectID)
            {
                SingleTon.Brother.m_BrotherInfo.GetStatusInfoPacket(pPacket);

                if(m_pInfoMain != null )
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnChangeBrotherStatusText();
                    GlobalData.g_NoticeMgr.AddNotice(4, 0, StringData.GetStringData(StringData.CharacterObject_54), 8f);
                }
            }
            else
            {
                pPacket.FinishReadData();
            }
        }
        else if (bResult == 1) // 자매의 정보가 잘못됨
        {
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_55)); //자매 정보가 정확하지 않습니다.
        }
    }

    void OnCS_MY_SCHEDULERESULT_ACK(Packet pPacket)
    {
        // The whole packet is parsed into m_ScheduleResult, with no result byte checked here,
        // before the open schedule window is refreshed.
        m_ScheduleResult.GetInfoPacket(pPacket);

        FCNGUIBase eui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
        if (eui != null && eui.active == true)
        {
            FCNGUISchedule eui_sc = eui.GetComponent<FCNGUISchedule>();
            eui_sc.ReflashSchedule();
            eui_sc.ButtonVisibleSetting(false);
        }
    }

    //명예
    void OnCS_MY_HONORLIST_ACK(Packet pPacket)
    {
        // Replaces the honor list. On success the manager is emptied before the count and entries
        // are parsed, so it holds only this reply's entries. The community window refresh runs for
        // any result and redraws the unchanged list on failure.
        byte bResult = pPacket.ReadByte();
        if (bResult == (byte)0)
        {
            m_MyHonorMgr.RemoveAll();

            uint dwCount = pPacket.ReadDWord();
            m_MyHonorMgr.GetInfoPacket(pPacket, (byte)eINFOLIST.eIL_HONOR, dwCount);
        }

        if (UIManager.m_UICommunity != null)
        {
            UIManager.m_UICommunity.OnUpdateFameList();
        }
    }

    //불명예
    void OnCS_MY_NOTORIOUSLIST_ACK(Packet pPacket)
    {
        // Same replace-then-parse pattern as the honor list, tagged eIL_NOTORIOUS and redrawn
        // through the notorious list view.
        byte bResult = pPacket.ReadByte();
        if (bResult == (byte)0)
        {
            m_MyNotoriousMgr.RemoveAll();

            uint dwCount = pPacket.ReadDWord();
            m_MyNotoriousMgr.GetInfoPacket(pPacket, (byte)eINFOLIST.eIL_NOTORIOUS, dwCount);
        }

        if (UIManager.m_UICommunity != null)
        {
            UIManager.m_UICommunity.OnUpdateNotoriousList();
        }
    }

    //명예의 전당
    void OnCS_MY_RANKLIST_ACK(Packet pPacket)
    {
        // Same replace-then-parse pattern again, tagged eIL_RANK and redrawn through the rank list
        // view.
        byte bResult = pPacket.ReadByte();
        if (bResult == (byte)0)
        {
            m_MyRankMgr.RemoveAll();

            uint dwCount = pPacket.ReadDWord();
            m_MyRankMgr.GetInfoPacket(pPacket, (byte)eINFOLIST.eIL_RANK, dwCount);
        }

        if (UIManager.m_UICommunity != null)
        {
            UIManager.m_UICommunity.OnUpdateRankList();
        }
    }

    /// <summary>
    /// Rank update. A stored rank of 0 announces and stores the new rank, while any other stored rank is
    /// compared with the new one.
    /// </summary>
    void OnCS_MY_RANKINFO_ACK(Packet pPacket)
    {
        // bIndex is read only to advance the packet and takes no part in the comparison.
        byte bIndex = pPacket.ReadByte();
        uint dwValue = pPacket.ReadDWord();
        if (GetObjectInfo().m_dwRank == 0)
        {
            GetObjectInfo().m_dwRank = dwValue;
            GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_56, dwValue.ToString()), 8f);
        }
        else
        {
            // The change is new minus old as signed ints; for example stored 120 and new 100 gives
            // -20, which is negated to 20 for the second message pair. Equal values only store the
            // rank, with no notice.
            int value = (int)dwValue - (int)GetObjectInfo().m_dwRank;
            GetObjectInfo().m_dwRank = dwValue;
            if (value > 0)
            {
                GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_57, dwValue.ToString(), value.ToString()), 8f);
                if (SingleTon.MyChar.m_pInfoMain != null)
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(StringData.GetStringData(StringData.CharacterObject_58, dwValue.ToString(), value.ToString()),false);
                }
            }
            else if (value < 0)
            {
                value = -value;
                GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_59, dwValue.ToString(), value.ToString()), 8f);
                if (SingleTon.MyChar.m_pInfoMain != null)
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(StringData.GetStringData(StringData.CharacterObject_60, dwValue.ToString(), value.ToString()), false);
                }
            }
        }
    }

    /// <summary>
    /// Stores the new fame and announces it with the change amount. wVariation is unsigned, so the
    /// direction of the message is chosen by bIndex: 0 picks one message pair and any positive
    /// value the other. The mini notice appears only while the info panel is open.
    /// </summary>
    void OnCS_MY_FAMEINFO_ACK(Packet pPacket)
    {
        byte bIndex = pPacket.ReadByte();
        ushort wVariation = pPacket.ReadWord();
        ushort wValue = pPacket.ReadWord();
        GetObjectInfo().m_wFame = wValue;
        if (bIndex > 0)
        {
            GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_61, wValue.ToString(), (wVariation).ToString()), 8f);
            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(StringData.GetStringData(StringData.CharacterObject_62, wValue.ToString(), (wVariation).ToString()), false);
            }
        }
        else
        {
            GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_63, wValue.ToString(), (wVariation).ToString()), 8f);
            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(StringData.GetStringData(StringData.CharacterObject_64, wValue.ToString(),(wVariation).ToString()), false);
            }
        }
    }

    void OnCS_MY_NOTORIOUSINFO_ACK(Packet pPacket)
    {
        // Same structure as the fame handler, applied to the notoriety value with its own pair of
        // messages.
        byte bIndex = pPacket.ReadByte();
        ushort wVariation = pPacket.ReadWord();
        ushort wValue = pPacket.ReadWord();
        GetObjectInfo().m_wNotorious = wValue;
        if (bIndex > 0)
        {
            GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_65, wValue.ToString(), (wVariation).ToString()), 8f);
            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(StringData.GetStringData(StringData.CharacterObject_66, wValue.ToString(), (wVariation).ToString()), false);
            }
        }
        else
        {
            GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_67, wValue.ToString(), (wVariation).ToString()), 8f);
            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(StringData.GetStringData(StringData.CharacterObject_68, wValue.ToString(), (wVariation).ToString()), false);
            }
        }
    }

    void OnCS_MY_BATTLERESULTINFO_ACK(Packet pPacket)
    {
        // The entire packet is discarded without any field being read.
        pPacket.FinishReadData();
    }

    void OnCS_MY_BATTLERESULTINFONEW_ACK(Packet pPacket)
    {
        // Kill, death and both revenge counters are read in this order and stored directly on
        // m_ObjectInfo.
        m_ObjectInfo.m_dwKillCount = pPacket.ReadDWord();
        m_ObjectInfo.m_dwDeathCount = pPacket.ReadDWord();
        m_ObjectInfo.m_wRevengeWin = pPacket.ReadWord();
        m_ObjectInfo.m_wRevengeLose = pPacket.ReadWord();

        // The total is kills plus deaths as uint; for example 12 kills and 3 deaths report 15. The
        // addition wraps past 4294967295 in an unchecked context.
        uint dwCount = m_ObjectInfo.m_dwKillCount + m_ObjectInfo.m_dwDeathCount;
        GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_617, dwCount.ToString(), m_ObjectInfo.m_dwKillCount.ToString(), m_ObjectInfo.m_dwDeathCount.ToString()), 8f);
    }

    void OnCS_MY_ALERT_ACK(Packet pPacket)
    {
        // Maps an alert code to UI state. Codes 1, 4 and 7 start the attacked display; 2, 5, 8 and
        // 12 end it. Codes 3, 6 and 9 end it with a code-specific popup and a laugh emotion on the
        // Brother, played only when the Brother, its object and its animation all exist. Codes 10
        // and 11 start the wanted display and 14 ends it; unlisted codes do nothing.
        ushort wResult = pPacket.ReadWord();
        switch (wResult)
        {
            case 1://[공용] 알림: 자매가 아주 급한 상황입니다
                OnDisplayCheckBrotherAttacked();
                break;
            case 2://[공용] 경고: 자매가 불쌍해보입니다
                EndCheckBrotherAttacked();
                break;
            case 3:
                {
                    EndCheckBrotherAttacked();
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_70));
                    if (SingleTon.Brother != null && SingleTon.Brother.m_pBrotherObject != null && SingleTon.Brother.m_pBrotherObject.m_pAnimation != null)
                    {
                        SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_LOUD_LAUGHT);
                    }
                }
                break;
            case 4:
                OnDisplayCheckBrotherAttacked();
                break;
            case 5:
                EndCheckBrotherAttacked();
                break;
            case 6:
                {
                    EndCheckBrotherAttacked();
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_71));
                    if (SingleTon.Brother != null && SingleTon.Brother.m_pBrotherObject != null && SingleTon.Brother.m_pBrotherObject.m_pAnimation != null)
                    {
                        SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_LOUD_LAUGHT);
                    }
                }
                break;
            case 7:
                OnDisplayCheckBrotherAttacked();
                break;
            case 8:
                EndCheckBrotherAttacked();
                break;
            case 9:
                {
                    EndCheckBrotherAttacked();
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_72));
                    if (SingleTon.Brother != null && SingleTon.Brother.m_pBrotherObject != null && SingleTon.Brother.m_pBrotherObject.m_pAnimation != null)
                    {
                        SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_LOUD_LAUGHT);
                    }
                }
                break;
            case 10://신고케이스 
                OnDisplayCheckWanted();
                break;
            case 11:
                OnDisplayCheckWanted();
                break;
            case 12:
                EndCheckBrotherAttacked();
                break;
            case 13:
                // Code 13 uses CHECK_PINGINFO_UPDATE as the notice's display time and the battle
                // brother's name as the message argument.
                GlobalData.g_NoticeMgr.AddNotice(3, 0, StringData.GetStringData(StringData.CharacterObject_73, m_pBattleBrother.m_szName.ToString()), CHECK_PINGINFO_UPDATE);
                break;
            case 14:
                EndCheckWanted();
                break;
        }

    }

    void OnCS_MY_UPDATETUTORIALNEW_ACK(Packet pPacket)
    {
        // Advances the tutorial. On success the step is stored and acted on: steps 2 and 7 parse a
        // mission that follows in the packet, step 9 opens the story menu, and step 10 ends
        // tutorial mode and restores normal buttons on three windows. Result 10 with step 10 also
        // ends tutorial mode; any other failure shows both numbers in a popup.
        byte bResult = pPacket.ReadByte();
        byte bTutorialStep = pPacket.ReadByte();

        if (bResult == 0)
        {
            TutorialStep = bTutorialStep;
            UnityEngine.Debug.Log("bTutorialStep : " + bTutorialStep);
            switch (TutorialStep)
            {
                case 1:
                    break;
                case 2://미션을 받는다.
                    {
                        Mission msNewMission = new Mission();
                        msNewMission.GetInfoPacket(pPacket);
                        // When the template lookup fails, the handler returns before the mission
                        // is added anywhere, while TutorialStep has already moved to the new step.
                        MissionTemplate missionTemplate = GlobalData.g_MissionTemplateMgr.GetMissionTemplate(msNewMission.m_wMissionID);
                        if (missionTemplate == null)
                        {
                            return;
                        }
                        msNewMission.SetMissionTemplate(missionTemplate);
                        SingleTon.Brother.OnAddMission(msNewMission);

                        FCNGUIBase eui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
                        if (eui != null)
                        {
                            FCNGUIMission eui_mission = eui.GetComponent<FCNGUIMission>();
                            if (eui_mission != null)
                            {
                                eui_mission.AddMission(msNewMission);
                            }
                        }
                        // The new mission's ID is passed as the notice's second argument alongside
                        // the message.
                        GlobalData.g_NoticeMgr.AddNotice(2, msNewMission.m_dwID, StringData.GetStringData(StringData.CharacterObject_74), 8f);
                    }
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7://다시 미션을 받는다.
                    {
                        Mission msNewMission = new Mission();
                        msNewMission.GetInfoPacket(pPacket);
                        MissionTemplate missionTemplate = GlobalData.g_MissionTemplateMgr.GetMissionTemplate(msNewMission.m_wMissionID);
                        if (missionTemplate == null)
                        {
                            return;
                        }
                        msNewMission.SetMissionTemplate(missionTemplate);
                        FCNGUIBase eui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
                        if (eui != null)
                        {
                            FCNGUIMission eui_mission = eui.GetComponent<FCNGUIMission>();
                            if (eui_mission != null)
                            {
                                // The selected slot and detail view are reset, then the list and
                                // SingleTon.MyChar's mission manager are emptied, so the new
                                // mission is the only one shown.
                                eui_mission.m_pSelectMissionListSlot = null;
                                eui_mission.MissionInfo(null);
                                eui_mission.MissionListAllClear();
                                SingleTon.MyChar.m_MissionMgr.RemoveAll();
                                eui_mission.AddMission(msNewMission);
                            }
                        }
                        // Runs even when the mission window or its component is missing; in that
                        // case the old missions are not cleared before the new one is added.
                        SingleTon.Brother.OnAddMission(msNewMission);
                    }
                    break;
                case 8:
                    break;
                case 9://끝났당..모든 상태를 리셋해주고,.그리고 스토리 스테이지 창을 열어준다.
                    // Step 9 opens the story menu on the info panel; no other state is reset here.
                    SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(InfoMainUI.eInfoMenu.eInfoMenu_Story,false);
                    break;
                case 10:
                    UnityEngine.Debug.Log(StringData.GetStringData(StringData.CharacterObject_666));
                    m_flagTutorialMode = false;

                    //홈UI만 풀어준다.
                    {
                        FCNGUIBase eui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
                        if (eui != null)
                        {
                            FCNGUITopMenu eui_slot = eui.GetComponent<FCNGUITopMenu>();
                            if (eui_slot != null)
                            {
                                // Each of the three windows gets the same sequence: destroy its
                                // button state, call finalize, then re-add its click handlers.
                                eui_slot.m_ImageButtonState.DestroyButtonState();
                                eui_slot.finalize();
                                eui_slot.AddOnClick_Button();
                            }
                        }
                        eui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
                        if (eui != null)
                        {
                            FCNGUIMission eui_mission = eui.GetComponent<FCNGUIMission>();
                            if (eui_mission != null)
                            {
                                eui_mission.m_ImageButtonState.DestroyButtonState();
                                eui_mission.finalize();
                                eui_mission.AddOnClick_Button();
                                eui_mission.MissionInfo(null);
                                // This step empties SingleTon.Brother's mission manager, whereas
                                // step 7 empties SingleTon.MyChar's; the list is then rebuilt
                                // through CreateMissionListIEnum.
                                SingleTon.Brother.m_MissionMgr.RemoveAll();
                                eui_mission.MissionListAllClear();
                                eui_mission.CreateMissionListIEnum();
                            }
                        }

                        eui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
                        if (eui != null)
                        {
                            FCNGUISchedule eui_schedule = eui.GetComponent<FCNGUISchedule>();
                            if (eui_schedule != null)
                            {
                                eui_schedule.m_ImageButtonState.DestroyButtonState();
                                eui_schedule.finalize();
                                eui_schedule.AddOnClick_Button();
                            }
                        }
                    }
                    break;
            }
        }
        else if (bTutorialStep == 10 && bResult == 10)
        {
            // Result 10 paired with step 10 ends tutorial mode and stores the step without any UI
            // work; every other failing pair falls through to the popup.
            m_flagTutorialMode = false;
            TutorialStep = bTutorialStep;
        }
        else
        {
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_75,bTutorialStep.ToString(),bResult.ToString()));
        }
    }

    void OnCS_MY_UPDATETUTORIAL_ACK(Packet pPacket)
    {
        // Older tutorial acknowledgement: only step 2 does work, parsing a mission, adding it to
        // the Brother and refreshing the info panel status. Steps 9 and 10 share an empty case,
        // and failures are handled the same way as in the newer handler.
        byte bResult = pPacket.ReadByte();
        byte bTutorialStep = pPacket.ReadByte();

        if (bResult == 0)
        {
            TutorialStep = bTutorialStep;
            switch (TutorialStep)
            {
                case 1:
                    break;
                case 2://미션을 받는다.
                    {
                        Mission msNewMission = new Mission();
                        msNewMission.GetInfoPacket(pPacket);
                        MissionTemplate missionTemplate = GlobalData.g_MissionTemplateMgr.GetMissionTemplate(msNewMission.m_wMissionID);
                        if (missionTemplate == null)
                        {
                            return;
                        }
                        msNewMission.SetMissionTemplate(missionTemplate);
                        SingleTon.Brother.OnAddMission(msNewMission);
                        if (SingleTon.MyChar.m_pInfoMain != null)
                        {
                            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
                        }
                        GlobalData.g_NoticeMgr.AddNotice(2, msNewMission.m_dwID, StringData.GetStringData(StringData.CharacterObject_74), 8f);
                    }
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                case 10:
                    break;
            }
        }
        else if (bTutorialStep == 10 && bResult == 10)
        {
            m_flagTutorialMode = false;
            TutorialStep = bTutorialStep;
        }
        else
        {
            OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_75,bTutorialStep.ToString(),bResult.ToString()));
        }
    }

    void OnCS_MY_TRADEMARKETITEMLIST_ACK(Packet pPacket)
    {
        // Items always go into the trade market at index 0, and the count is a 16-bit word, so one
        // packet carries at most 65535 items. No clearing step runs before they are added.
        TradeMarket tm = m_TradeMarketMgr.GetTradeMarket(0);

        ushort wCount = pPacket.ReadWord();

        for (ushort i = 0; i < wCount; i++)
        {
            TradeMarketItem tmi = new TradeMarketItem();
            tmi.GetInfoPacket(pPacket);
            tm.AddTradeMarketItem(tmi);
        }
    }

    void OnCS_MY_CASHINFO_ACK(Packet pPacket)
    {
        uint dwMyCash = pPacket.ReadDWord();

        // Cash is stored with no result byte, notice or UI refresh.
        m_ObjectInfo.m_dwCash = dwMyCash;
    }

    void OnCS_MY_UPDATETITLEINFO_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        ushort wTitleID = pPacket.ReadWord();
        // The title ID is stored on the Brother whatever the result byte holds.
        SingleTon.Brother.m_BrotherInfo.m_wTitleID = wTitleID;
    }
}
