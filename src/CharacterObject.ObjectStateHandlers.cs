/*
 * Handles server acknowledgements for the character object: missions, HP, object status,
 * experience, power, mission results, schedules and inventory items. Each handler reads its packet
 * fields in a fixed order, because the reads advance through the packet one after another. It then
 * updates shared state: the singleton character, the brother's mission, schedule and info data,
 * and this object's battle fields such as m_pCurrentMission and m_pBattleBrother. Last, it
 * refreshes whatever UI is present. Many handlers end by calling the brother display's
 * OnStatusChange when the main info screen exists, so an early return also skips that refresh.
 */
using UnityEngine;

/// <summary>
/// 캐릭터 오브젝트(마이캐릭터, 브라더, 다른넘)
/// 
/// [CharacterObject의 하위 차일드를 나누어서 관리한다]
/// [마이캐릭터용, 브라더용, 다른넘용으로 나누어 관리하는게 개념적으로 옳지만 일단은 CharacterObject로만..]
/// </summary>
public partial class CharacterObject : MonoBehaviour , FCNGUICreateEventInterface
{
    /// <summary>
    /// 미션 할당.
    /// </summary>
    private void OnCS_IF_NEWMISSION_ACK(Packet pPacket)
    {
        // GetInfoPacket must consume the mission fields first, because the friend fields read
        // below come after them in the packet.
        Mission pMission = new Mission();
        pMission.GetInfoPacket(pPacket);
        MissionTemplate pMissionTemplate = GlobalData.g_MissionTemplateMgr.GetMissionTemplate(pMission.m_wMissionID);
        // A mission ID with no template is dropped here. It never reaches the brother's mission
        // list or the mission window, and no notice is shown.
        if (pMissionTemplate == null)
        {
            return;
        }
        pMission.SetMissionTemplate(pMissionTemplate);
        // Only the friend-stronghold status reads a friend ID and name, right after the mission
        // data. Any other status leaves those bytes unread.
        if (pMission.m_bStatus == (byte)CONST.eMISSION_STATUS.MS_FRIENDSTRONGHOLD)
        {
            pMission.m_dwFriendID = pPacket.ReadDWord();
            pMission.m_szFriendName = pPacket.ReadString();
        }

        // Registers the mission with the brother first. The mission window, when present, then
        // receives the same Mission instance.
        SingleTon.Brother.OnAddMission(pMission);

        // When getUI gives null, the window step is skipped and only the brother data, the brother
        // display and the notice are updated.
        FCNGUIBase pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
        FCNGUIMission pUIMission;
        if (pUI != null)
        {
            pUIMission = pUI.GetComponent<FCNGUIMission>();
            pUIMission.AddMission(pMission);
        }

        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
        }

        // Only the two object target types send a basic-info request for the target ID. Every
        // other target type sends nothing here.
        if (pMission.m_bTargetType == (byte)CONST.eMISISON_TARGETTYPE.MTT_OBJECT01 ||
            pMission.m_bTargetType == (byte)CONST.eMISISON_TARGETTYPE.MTT_OBJECT02
            )
        {
            SendCS_IF_OBJECTINFO_REQ(pMission.m_bTargetType, pMission.m_dwTargetID, (byte)CONST.eOBJECTINFO_INFOTYPE.OIT_BASIC, (byte)CONST.eOBJECTINFO_OBJTYPE.OOT_MONSTER);
        }

        // Each notice is keyed by NT_MISSION and the mission ID and is shown for 8.0f.
        // Friend-stronghold missions use the friend's name in their notice. All other missions use
        // the template name.
        if (pMission.m_bStatus == (byte)CONST.eMISSION_STATUS.MS_FRIENDSTRONGHOLD)
        {
            GlobalData.g_NoticeMgr.AddNotice((byte)CONST.NOTICE_TYPE.NT_MISSION, pMission.m_dwID, StringData.GetStringData(StringData.CharacterObject_137, pMission.m_szFriendName.ToString()), 8.0f);
        }
        else
        {
            string mission_Name = pMission.m_pMissionTemplate.m_szName;
            // Limits the displayed name to 10 characters. For example, a 12-character name
            // "ABCDEFGHIJKL" becomes "ABCDEFGHIJ".
            if (mission_Name.Length > 10)
            {
                mission_Name = mission_Name.Substring(0, 10);
            }

            // An empty template name, or a template whose m_wRefID is MISSION_NO, falls back to a
            // string built from the target name.
            if (mission_Name.Length == 0 ||
                pMission.m_pMissionTemplate.m_wRefID == (ushort)CONST.eMISSION_LIST.MISSION_NO)
                mission_Name = StringData.GetStringData(StringData.CharacterObject_138, pMission.m_szTargetName.ToString());

            GlobalData.g_NoticeMgr.AddNotice((byte)CONST.NOTICE_TYPE.NT_MISSION, pMission.m_dwID, StringData.GetStringData(StringData.CharacterObject_139, mission_Name.ToString()), 8.0f);
        }
    }

	/// <summary>
	/// HP바의 노출 여부 -> 미션의 받아들임, 전투개시 명령등에 따라 게이지바를 나타낸다.
	/// </summary>
    public bool BattleMode
	{
		// A plain wrapper over m_flagBattleMode with no checks. OnCS_IF_UPDATEMISSION_ACK writes
		// the field directly and bypasses this setter.
		get
		{
			return this.m_flagBattleMode;
		}
        set
		{
			m_flagBattleMode = value;
		}
	}
    /// <summary>
    /// 멤버용 m_bBattleView 프로퍼티
    /// </summary>
    public bool BattleView
    {
        // A plain get and set over m_bBattleView with no checks or side effects.
        get
        {
            return this.m_bBattleView;
        }
        set
        {
            m_bBattleView = value;
        }
    }

    /// <summary>
    /// 미션 상황 변화.
    /// </summary>
    private void OnCS_IF_UPDATEMISSION_ACK(Packet pPacket)
    {
        // Only these three fields are read up front. The battle object HP word is read later, and
        // only for certain statuses on success.
        byte bResult = pPacket.ReadByte();
        uint dwID = pPacket.ReadDWord();
        byte bStatus = pPacket.ReadByte();

        // Battle mode is cleared on every update, whether the result is success or an error.
        m_flagBattleMode = false;

        FCNGUIBase pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
        FCNGUIMission pUIMission = null;
        if (pUI != null)
        {
            pUIMission = pUI.GetComponent<FCNGUIMission>();
            // The mission window's m_flagNaramButton is reset for any result, provided the window
            // exists.
            pUIMission.m_flagNaramButton = false;
        }

        // A result of 0 is success. Any other value takes the error path below, which clears the
        // stopwatch state and shows a popup.
        if (bResult == 0)
        {
            //====================================
            //Tutorial
            if (SingleTon.MyChar.m_flagTutorialMode &&
        SingleTon.MyChar.TutorialStep == (byte)CONST.eTUTORIAL_STEP.TUTORIAL_STEP_28_MISSION_NEW)
            {
                // During the tutorial, any successful update at step 28 asks the server to move to
                // step 29.
                SingleTon.MyChar.SendCS_MY_UPDATETUTORIALNEW_REQ((byte)CONST.eTUTORIAL_STEP.TUTORIAL_STEP_29_MISSION_NEW);
                Debug.Log(StringData.GetStringData(StringData.CharacterObject_668));
            }
            //====================================

            Mission pMission = SingleTon.m_Brother.m_MissionMgr.GetMission(dwID);

			// An unknown mission ID is only logged. Control then falls to the brother display
			// refresh at the end.
			if (pMission == null)
			{
                Debug.Log(StringData.GetStringData(StringData.CharacterObject_669));
			}
            else
            {
                // bBefore keeps the old status for the clear-popup and tutorial checks below.
                byte bBefore = pMission.m_bStatus;
                // A mission already marked failed locally keeps MS_FAILED, even when the server
                // sends a different status.
                if (bBefore != (byte)CONST.eMISSION_STATUS.MS_FAILED)
                    pMission.m_bStatus = bStatus;

                // MS_DOING returns here. That skips OnChangeStatusMission, the window update and
                // the final brother display refresh.
                if (bStatus == (byte)CONST.eMISSION_STATUS.MS_DOING)
                {
                    return;
                }
                if (bStatus == (byte)CONST.eMISSION_STATUS.MS_BATTLING || bStatus == (byte)CONST.eMISSION_STATUS.MS_BATTLEREQUESTARRIVED ||
                    bStatus == (byte)CONST.eMISSION_STATUS.MS_FRIENDSTRONGHOLD || bStatus == (byte)CONST.eMISSION_STATUS.MS_FRIENDSTRONGHOLDISLAND)
                {
                    // The extra HP word is read only for these four statuses, so the read order
                    // matches the statuses that carry it.
                    pMission.m_wBattleObjectHp = pPacket.ReadWord();
                }
                // The brother is notified after the status and any battle HP are stored, so it
                // sees the new values.
                SingleTon.Brother.OnChangeStatusMission(pMission);

                // Battle statuses are handled entirely in this block, which always returns at its
                // end.
                if (bStatus == (byte)CONST.eMISSION_STATUS.MS_BATTLING ||
                    bStatus == (byte)CONST.eMISSION_STATUS.MS_BATTLEREQUESTARRIVED)
                {
                    // The persuade/threat and current-mission switching below run only while the
                    // main info screen exists.
                    if (SingleTon.MyChar.m_pInfoMain != null)
                    {
                        SingleTon.MyChar.m_pInfoMain.OnPopUpMessageClose();

                        string szMessage = StringData.GetStringData(StringData.CharacterObject_140);

                        // pUIMission is only set when the mission UI exists.
                        if (pUIMission != null && (pUIMission.m_flagPersuade == true || pUIMission.m_flagThreat == true))
                        {
                            // When persuade or threat is active, the stopwatch stops as failed and
                            // the main type becomes mission. m_pCurrentMission is left unchanged
                            // here.
                            NGUITools.SetActive(pUIMission.m_pStopWatchPanel.gameObject, false);
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1010);
                            if (pUIMission.m_flagPersuade == true)
                            {
                                pUIMission.m_pStopWatch.StopWatch(UIStopWatchAnimation.eMissionStatus.eMS_Failed, 1, pMission.m_szTargetName);
                            }
                            if (pUIMission.m_flagThreat == true)
                            {
                                pUIMission.m_pStopWatch.StopWatch(UIStopWatchAnimation.eMissionStatus.eMS_Failed, 1, pMission.m_szTargetName);
                            }

                            EGameMainType = eGameMainType.eGMT_Mission;
                        }
                        else if (m_pCurrentMission != null &&
                                   pMission.m_bTargetType == (byte)CONST.eMISISON_TARGETTYPE.MTT_MONSTER)
                        {
                            // This runs when a different mission was already current and the new
                            // one targets a monster. It clears the other battle contexts, so only
                            // this mission remains current.
                            m_pBattleBrother = null;
                            m_pCurrentMission = pMission;
                            m_pHostile = null;
                            m_pCurrentGuildChallenge = null;
                            m_pCurrentSurvivalSinglePlay = null;
                            m_pCurrentGuildMission = null;
                            m_flagWanted = false;
                            EGameMainType = eGameMainType.eGMT_Mission;

                            // With quick clear off, the battle scene loads. With it on, the
                            // mission is failed locally and a delete request is sent instead.
                            if (!GlobalData.GameSetting.QuickMissionClear)
                            {
                                OnSetLodingBattleMode();
                            }
                            else
                            {
                                GlobalData.g_flagGUIEnabled = true;        //살때 미션창등장을 막기위해서 강제로 키워준다
                                // MS_FAILED is set before the delete request. Because the success
                                // path keeps MS_FAILED, a later update cannot overwrite it.
                                m_pCurrentMission.m_bStatus = (byte)CONST.eMISSION_STATUS.MS_FAILED;
                                SingleTon.MyChar.SendCS_IF_DELMISSION_REQ(m_pCurrentMission.m_dwID);
                            }
                        }
                    }
                    // This is skipped when the branch above has already made pMission current. It
                    // runs when there is no info screen, or when neither branch above switched the
                    // mission.
                    if (m_pCurrentMission == null || m_pCurrentMission != pMission)
                    {
                        // Only the two object target types take the mission's brother object as
                        // the battle brother. Every other type clears it.
                        if (pMission.m_bTargetType == (byte)CONST.eMISISON_TARGETTYPE.MTT_OBJECT01 ||
                            pMission.m_bTargetType == (byte)CONST.eMISISON_TARGETTYPE.MTT_OBJECT02)
                        {
                            m_pBattleBrother = pMission.m_pBrotherObject;
                        }
                        else
                        {
                            m_pBattleBrother = null;
                        }
                        m_pCurrentMission = pMission;
                        m_pHostile = null;
                        m_pCurrentGuildChallenge = null;
                        m_pCurrentSurvivalSinglePlay = null;
                        m_pCurrentGuildMission = null;
                        m_flagWanted = false;
                        // Only monster targets change the main type and load a battle or
                        // quick-clear. Object targets just become the current mission.
                        if (m_pCurrentMission.m_bTargetType == (byte)CONST.eMISISON_TARGETTYPE.MTT_MONSTER)
                        {
                            EGameMainType = eGameMainType.eGMT_Mission;

                            if (!GlobalData.GameSetting.QuickMissionClear)
                            {
                                //----------------
                                //몬스터의 역할을 하기도 하지만 몬스터 러시 컨테이너 역할도 하는 팻말에 대한 처리.
                                //----------------
                                if (pUIMission == null || (!pUIMission.m_flagPersuade && !pUIMission.m_flagThreat))
                                {
                                    // When persuade or threat is active, the battle load is
                                    // skipped and both flags are cleared instead.
                                    OnSetLodingBattleMode();
                                }
                                else
                                {
                                    pUIMission.m_flagPersuade = false;
                                    pUIMission.m_flagThreat = false;
                                }
                            }
                            else
                            {
                                GlobalData.g_flagGUIEnabled = true;        //살때 미션창등장을 막기위해서 강제로 키워준다
                                m_pCurrentMission.m_bStatus = (byte)CONST.eMISSION_STATUS.MS_FAILED;
                                SingleTon.MyChar.SendCS_IF_DELMISSION_REQ(m_pCurrentMission.m_dwID);
                            }
                        }

                    }
                    // The return skips the delete timer, the window status change and the final
                    // brother display refresh for every battle status.
                    return;
                }
                if(bStatus == (byte)CONST.eMISSION_STATUS.MS_CLEAR)
                {
                    // The comparison depends on the numeric order of the status enum. Clear popups
                    // appear only for missions cleared before reaching MS_BATTLING, and only while
                    // the info screen exists.
                    if(bBefore < (byte)CONST.eMISSION_STATUS.MS_BATTLING && SingleTon.MyChar.m_pInfoMain != null)
                    {                      
                        // Messages accumulate. If persuade and result are both set, the second
                        // popup shows both texts joined.
                        string message = string.Empty;

                        if ( pUI != null && pUIMission!=null )
                        {
                            if (pUIMission.m_flagPersuade == true)
                            {
                                pUIMission.m_flagPersuade = false;
                                pUIMission.m_pStopWatch.StopWatch(UIStopWatchAnimation.eMissionStatus.eMS_Clear, 0, string.Empty);
                                NGUITools.SetActive(pUIMission.m_pStopWatchPanel.gameObject, false);
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1009);
                                message += StringData.GetStringData(StringData.CharacterObject_143, pMission.m_szTargetName.ToString(), pMission.m_pMissionTemplate.m_szName.ToString());
                                SingleTon.MyChar.m_pInfoMain.OnPopUpMessage(message, true);
                            }

                            if (pUIMission.m_flagThreat == true)
                            {
                                pUIMission.m_flagThreat = false;
                                pUIMission.m_pStopWatch.StopWatch(UIStopWatchAnimation.eMissionStatus.eMS_Clear, 0, string.Empty);
                                NGUITools.SetActive(pUIMission.m_pStopWatchPanel.gameObject, false);
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1009);
                                message += StringData.GetStringData(StringData.CharacterObject_144, pMission.m_szTargetName.ToString(), pMission.m_pMissionTemplate.m_szName.ToString());
                                SingleTon.MyChar.m_pInfoMain.OnPopUpMessage(message, true);
                            }

                            if (pUIMission.m_flagResult == true)
                            {
                                pUIMission.m_flagResult = false;
                                pUIMission.m_pStopWatch.StopWatch(UIStopWatchAnimation.eMissionStatus.eMS_Clear, 0, string.Empty);
                                NGUITools.SetActive(pUIMission.m_pStopWatchPanel.gameObject, false);
                                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1009);
                                message += StringData.GetStringData(StringData.CharacterObject_145);
                                SingleTon.MyChar.m_pInfoMain.OnPopUpMessage(message, true);
                            }
                        }

                    }
                }
                else if(bStatus == (byte)CONST.eMISSION_STATUS.MS_FAILED)
                {
                    // The failure popup appears only when the result flag was set. The mission
                    // info panel is then cleared with null.
                    if (pUI != null && pUIMission!=null && pUIMission.m_flagResult == true)
                    {
                        pUIMission.m_flagResult = false;
                        pUIMission.m_pStopWatch.StopWatch(UIStopWatchAnimation.eMissionStatus.eMS_Failed, 0, string.Empty);
                        NGUITools.SetActive(pUIMission.m_pStopWatchPanel.gameObject, false);
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1010);
                        string message = StringData.GetStringData(StringData.CharacterObject_146);
                        SingleTon.MyChar.m_pInfoMain.OnPopUpMessage(message, true);
                        pUIMission.MissionInfo(null);
                    }
                }

                if (bStatus == (byte)CONST.eMISSION_STATUS.MS_CLEAR || bStatus == (byte)CONST.eMISSION_STATUS.MS_FAILED)
                {
                    // Both end states start the same 120.0f delete timer. The result-info and
                    // delete handlers set the same value.
                    pMission.m_fDeleteTime = 120.0f;
                }

                // The window is updated only while it shows the mission view. Other view states
                // ignore the change.
                if (pUI != null && pUIMission!=null && pUIMission.EVS == FCNGUIMission.eViewState.eVS_MISSION)
                {
                    pUIMission.MissionStatusChange(pMission, bStatus);

                    // Closes the open mission window during tutorial step 28, but only for a clear
                    // reached before battle.
                    if (bStatus == (byte)CONST.eMISSION_STATUS.MS_CLEAR && bBefore < (byte)CONST.eMISSION_STATUS.MS_BATTLING)
                    {
                        Debug.Log(StringData.GetStringData(StringData.CharacterObject_670));
                        if (SingleTon.MyChar.m_flagTutorialMode &&
                            SingleTon.MyChar.TutorialStep == (byte)CONST.eTUTORIAL_STEP.TUTORIAL_STEP_28_MISSION_NEW)
                        {
                            //튜토리얼중이면 나와있는 미션창을 닫아준다.
                            SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(0, false);
                        }
                    }

                }
            }

        }
        else
        {
            // On any error, the persuade, threat and result flags are cleared and the stopwatch is
            // hidden, but only while the mission view is shown.
            if (pUI != null && pUIMission!=null && pUIMission.EVS == FCNGUIMission.eViewState.eVS_MISSION)
            {
                pUIMission.m_flagPersuade = false;
                pUIMission.m_flagThreat = false;
                pUIMission.m_flagResult = false;
                pUIMission.m_pStopWatch.StopWatch(UIStopWatchAnimation.eMissionStatus.eMS_None, 0, string.Empty);
                NGUITools.SetActive(pUIMission.m_pStopWatchPanel.gameObject, false);
            }

            // Results 1 and 11 remove the mission locally after the popup. The other error codes
            // leave it in the list.
            if (bResult == 1 || bResult == 11)
            {		// 미션 상태 이상.
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_147));
                SingleTon.m_Brother.m_MissionMgr.RemoveMission(dwID);
            }
            else
            {
                // pMission can be null here. It is used only to name the target for result 21.
                Mission pMission = SingleTon.m_Brother.m_MissionMgr.GetMission(dwID);

                if (bResult == 21)
                {	// 미션 수행 중 특정 조건으로 미션 전투 불가.
                    if (pMission != null)
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_148, pMission.m_szTargetName.ToString()));
                    else
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_149));
                }
                else if (bResult == 22)
                {	// 해당 플레이어 존재 하지않음.
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_150));
                }
                else if (bResult == 3)
                {	// 수행중인 미션 없음.
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_151));

                }
                else if (bResult == 6)
                {	// 미션이 트리거 상태가 아님.			
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_152));
                }
                else if (bResult == 30)
                {	// 해당 플레이어에게 도망가도록 지시하는 팔리안이 없음.
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_153));
                }
                else if (bResult == 31)
                {	// 해당 플레이어가 도망갈 지시에 대한 부작용으로 생존 시간이 없음.
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_154));
                }
                else if (bResult == 32)
                {	// 해당 플레이어는 도망갈 지시를 하지 않아도 이미 생존 시간이 없음.	
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_155));
                }
                else if (bResult == 33)
                {	// 팔리안의 목숨이 1이상 모두 0이라도, 최후의 생명인 생존 시간은 아직 있음.
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_156));
                }
                else if (bResult == 35)
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_157));
                }
                else if (bResult >= 100)
                { // 아이템 사용관련 에러들
                    if (bResult == 103)
                    {
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_158));
                    }
                    else if (bResult == (byte)CONST.eITEM_USE_RESULT.IUR_NOT_ENOUGH_BAG)
                    {
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_115));
                    }
                    else if (bResult == (byte)CONST.eITEM_USE_RESULT.IUR_COOL_TIME)
                    {
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_159));
                    }
                    else if (bResult == 240)
                    {
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_538));
                    }
                    else if (bResult == 241)
                    {
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_539));
                    }
                    else
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_160, bResult.ToString(), bStatus.ToString()));
                }
                else if (bResult == 50)
                {	// 사리시술을 할 수 있는 미션이 아닙니다.
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_161));
                }
                else if (bResult == 51)
                {	// 미션 대상과 이미 사기를 친 적이있습니다. 같은 동네에 있는 다른 NPC를 찾으세요.
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_162));
                }
                else if (bResult == (byte)CONST.eMISSION_ACK_RESULT.MISSION_ERROR_MONSTER_STRONGHOLD_TOOFAR && bStatus == (byte)CONST.eMISSION_ACK_STATUS.MS_DOING)
                    ;
                else
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_163, bResult.ToString(), bStatus.ToString()));

                // Target-not-found adds a second popup after whichever one the chain above showed.
                if (bResult == (byte)CONST.eMISSION_ACK_RESULT.MISSION_ERROR_TARGET_NOTFOUND)
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_112));
                }
            }
            // Any error clears the battle brother. m_pCurrentMission is left as it was.
            m_pBattleBrother = null;
        }

        // Reached by all paths except MS_DOING and the battle statuses.
        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
        }
    }


    //================================================
    // 미션삭제.
    /// <summary>
    /// 보상 수령후 내부에 저장된 미션을 삭제할 수 있는 상태로 응답 처리
    /// </summary>
    private void OnCS_IF_DELMISSION_ACK(Packet pPacket)
    {
        // Only the result and ID are read. Nothing changes unless the result is 0 and the mission
        // is found.
        byte bResult = pPacket.ReadByte();
        uint dwID = pPacket.ReadDWord();

        if (bResult == 0)
        {
            // This uses this object's GetMission, not the brother's mission manager that the other
            // mission handlers use.
            Mission pMission = GetMission(dwID);

            if (pMission != null)
            {
                // Statuses other than FAILED, CLEAR and CLEAR_NOT_FOUND become CLEAR.
                // CLEAR_NOT_FOUND is written back unchanged. Both cases start the 120.0f delete
                // timer.
                if (pMission.m_bStatus != (byte)CONST.eMISSION_STATUS.MS_FAILED &&
                pMission.m_bStatus != (byte)CONST.eMISSION_STATUS.MS_CLEAR)
                {
                    if (pMission.m_bStatus != (byte)CONST.eMISSION_STATUS.MS_CLEAR_NOT_FOUND)
                    {
                        pMission.m_bStatus = (byte)CONST.eMISSION_STATUS.MS_CLEAR;
                    }
                    else
                    {
                        pMission.m_bStatus = (byte)CONST.eMISSION_STATUS.MS_CLEAR_NOT_FOUND;
                    }

                    pMission.m_fDeleteTime = 120.0f;
                }

                // The brother is notified even when the status was already final and nothing above
                // changed.
                SingleTon.Brother.OnChangeStatusMission(pMission);
            }
        }

        // After any result, the display and the completed-mission count are refreshed when the
        // info screen exists.
        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
            if (UIManager.m_UIMission != null)
            {
                UIManager.m_UIMission.OnSetCompletedMissionCount();
            }
        }
    }

    private void OnCS_IF_NEWEPISODE_ACK(Packet pPacket)
    {

    }

    private void OnCS_IF_UPDATEEPISODE_ACK(Packet pPacket)
    {

    }

    private void OnCS_IF_DELEPISODE_ACK(Packet pPacket)
    {

    }

    //================================================
    // 라이프 관련.
    private void OnCS_IF_OBJECTLIFE_ACK(Packet pPacket)
    {
        // All five fields are read before the result check, so the whole packet is consumed even
        // on failure.
        byte bType = pPacket.ReadByte();
        uint dwObjectID = pPacket.ReadDWord();
        ushort wHp = pPacket.ReadWord();
        ushort wHpMax = pPacket.ReadWord();
        byte bResult = pPacket.ReadByte();

        // A non-zero result shows a popup for three known codes. Any other code is silent. In
        // every case, no HP changes.
        if (bResult > 0)
        {
            // 보관소 실패.
            switch (bResult)
            {
                case (byte)CONST.eOBJECTLIFE_RESULT.OR_NOT_ENOUGH_BAG:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_102));
                    break;

                case (byte)CONST.eOBJECTLIFE_RESULT.OR_NOT_ENOUGH_DEPOSIT:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_164));
                    break;
                case (byte)CONST.eOBJECTLIFE_RESULT.OR_FORBID_USE_IN_TUTORIAL:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_540));
                    break;
            }
            return;
        }

        // 생명력 변화.
        if (bType == 1)
        {
            // The old HP is captured before overwriting, to get the signed change. For example,
            // wHp 80 with a stored 100 gives -20.
            ushort before = SingleTon.MyChar.m_ObjectInfo.m_wHp;
            short hp = (short)(wHp - before);

            SingleTon.MyChar.m_ObjectInfo.m_wHpMax = wHpMax;
            SingleTon.MyChar.m_ObjectInfo.m_wHp = wHp;

            // The game-main check is taken once. It decides whether the elder HP bar is redrawn
            // after a gain or a loss.
            bool flagGameMainExist = false;
            if (m_pGameMain != null)
            {
                flagGameMainExist = true;
            }

            // A zero change shows no notice, plays no sound and leaves the bar unchanged, but the
            // 90% check below still runs.
            if (hp > 0)
            {
                if (m_pGameMain == null)
                {
                    // HP notices appear only outside game main. Inside it, only the elder bar
                    // reflects the change.
                    GlobalData.g_NoticeMgr.AddNotice((byte)CONST.NOTICE_TYPE.NT_SYSTEM, 0,
                        StringData.GetStringData(StringData.CharacterObject_165,
                        hp.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wHp.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wHpMax.ToString()),
                        4.0f);
                }

                if (flagGameMainExist == true && GlobalData.g_Map.m_pElderObject != null)
                {
                    GlobalData.g_Map.m_pElderObject.GetComponent<ElderObject>().OnChangeDisplayHpBar(m_ObjectInfo.m_wHp, m_ObjectInfo.m_wHpMax, true);
                }

                if (m_pInfoMain != null || m_pGameMain != null)
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1014);            //나한테 힐할때+서바이벌(힐하는부분)
                }

            }
            else if (hp < 0)
            {
                if (m_pGameMain == null)
                {
                    GlobalData.g_NoticeMgr.AddNotice((byte)CONST.NOTICE_TYPE.NT_SYSTEM, 0,
                            StringData.GetStringData(StringData.CharacterObject_166, hp.ToString(),
                            SingleTon.MyChar.m_ObjectInfo.m_wHp.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wHpMax.ToString()),
                        4.0f);
                }

                if (flagGameMainExist == true && GlobalData.g_Map.m_pElderObject != null)
                {
                    GlobalData.g_Map.m_pElderObject.GetComponent<ElderObject>().OnChangeDisplayHpBar(m_ObjectInfo.m_wHp, m_ObjectInfo.m_wHpMax, true);
                }
            }

            // Integer percent of current over max HP. For example, 85 of 100 gives 85, which is
            // below 90, so the HP check display starts. At 90 or above, it ends.
            if (m_ObjectInfo.m_wHp * 100 / m_ObjectInfo.m_wHpMax < 90)
            {
                OnDisplayCheckHp(false);
            }
            else
            {
                EndCheckHp(false);
            }
        }
        else if (bType == (byte)CONST.eOBJECTLIFE_TYPE.OT_OBJECT)
        {
            // Only the singleton brother's own ID updates the brother's info. Any other ID is
            // checked against the battle brother.
            if (SingleTon.Brother.m_BrotherInfo.m_dwObjectID == dwObjectID)
            {
                ushort hafterore = SingleTon.Brother.m_BrotherInfo.m_wHp;
                SingleTon.Brother.m_BrotherInfo.m_wHp = wHp;
                SingleTon.Brother.m_BrotherInfo.m_wHpMax = wHpMax;

                // The change is computed before auto-healing, so the notice reports the packet's
                // change and not any heal requested below.
                short hp = (short)(wHp - hafterore);
                if (GlobalData.GameSetting.BrotherAutoHealing) //브라더 자동회복
                {
                    short nHealingHP = hp;
                    float fHealingRatio = 0.85f;
                    // The heal target is 85% of max HP. For example, max 1000 and current 500
                    // gives (int)850 - 500 = 350 HP still wanted.
                    int nMaxHealingValue = (int)(SingleTon.Brother.m_BrotherInfo.m_wHpMax * fHealingRatio) - SingleTon.Brother.m_BrotherInfo.m_wHp;
                    int nSumHealingValue = 0;
                    Item pItem = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetSpecialFirstItem(Item.eSpecialUsedType.eSUT_GoldHealing); //자동회복 골드 아이템
                    // The loop stops when no gold-healing item is left, when the target is not
                    // positive, when the summed item values reach it, or when an item lacks
                    // template data.
                    while (pItem != null && nMaxHealingValue > 0 && nSumHealingValue < nMaxHealingValue)
                    {
                        if (pItem.m_pItemTemplate != null && pItem.m_pItemTemplate.m_wData != null && pItem.m_pItemTemplate.m_wData.Length > 0)
                        {
                            byte bType2 = 2; //CONST.eTARGET_TYPE.TT_CHARACTER 
                            uint dwTargetID = SingleTon.m_Brother.m_BrotherInfo.m_dwObjectID;
                            ushort itemData = pItem.m_pItemTemplate.m_wData[0];//아이템 회복량
                            nSumHealingValue += itemData;
                            // Each pass sends a use request for the sack item, aimed at the
                            // brother's object ID. The local sum counts the item's first data
                            // value as its heal amount. For example, two items of 200 add up to
                            // 400, which reaches 350 and ends the loop.
                            SingleTon.MyChar.SendCS_IM_USEITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, pItem.m_dwID, pItem.BInventoryPos, bType2, dwTargetID);
                            // The next item is looked up again from the sack after each send,
                            // rather than kept from the first lookup.
                            pItem = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetSpecialFirstItem(Item.eSpecialUsedType.eSUT_GoldHealing);
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                // Gains play a sound only while the info or game-main screen exists. Losses post a
                // notice without a sound.
                if (hp > 0)
                {
                    if (m_pInfoMain != null || m_pGameMain != null)
                    {
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1014);            //나한테 힐할때+서바이벌(힐하는부분)
                    }
                    GlobalData.g_NoticeMgr.AddNotice((byte)CONST.NOTICE_TYPE.NT_SYSTEM, 0,
                        StringData.GetStringData(StringData.CharacterObject_167,
                        hp.ToString(), SingleTon.Brother.m_BrotherInfo.m_wHp.ToString(), SingleTon.Brother.m_BrotherInfo.m_wHpMax.ToString()),
                        4.0f);
                }
                else if (hp < 0)
                {
                    GlobalData.g_NoticeMgr.AddNotice((byte)CONST.NOTICE_TYPE.NT_SYSTEM, 0,
                        StringData.GetStringData(StringData.CharacterObject_168, hp.ToString(),
                        SingleTon.Brother.m_BrotherInfo.m_wHp.ToString(), SingleTon.Brother.m_BrotherInfo.m_wHpMax.ToString()),
                        4.0f);
                }

                // The same under-90% rule applies to the brother, with true passed to select the
                // brother's HP check.
                if (SingleTon.Brother.m_BrotherInfo.m_wHp * 100 / SingleTon.Brother.m_BrotherInfo.m_wHpMax < 90)
                {
                    OnDisplayCheckHp(true);
                }
                else
                {
                    EndCheckHp(true);
                }
            }
            else if (m_pBattleBrother != null && m_pBattleBrother.m_dwObjectID == dwObjectID)
            {
                // An unchanged battle-brother HP returns early. That skips the bar update and the
                // final brother display refresh.
                if (m_pBattleBrother.m_wHp == wHp)
                {
                    return;
                }

                ushort before = m_pBattleBrother.m_wHp;
                m_pBattleBrother.m_wHp = wHp;
                m_pBattleBrother.m_wHpMax = wHpMax;

                // Only a gain posts a notice for the battle brother. A loss just updates the elder
                // HP bar, which gets false as its last argument.
                short hp = (short)(wHp - before);
                if (hp > 0)
                {
                    GlobalData.g_NoticeMgr.AddNotice((byte)CONST.NOTICE_TYPE.NT_SYSTEM, 0,
                        StringData.GetStringData(StringData.CharacterObject_169, m_pBattleBrother.m_szName.ToString(), hp.ToString()),
                        4.0f);
                }

                if (m_pElderObject != null)
                {
                    m_pElderObject.OnChangeDisplayHpBar(m_pBattleBrother.m_wHp, m_pBattleBrother.m_wHpMax, false);
                }
            }
        }
        else if (GlobalData.g_Map.m_pMobObject != null)
        {
            // Any type other than 1 and OT_OBJECT sets the map's mob HP, when a mob object exists.
            GlobalData.g_Map.m_pMobObject.GetComponent<MobObject>().SetHp(wHp);
        }

        // Reached by every type except failed results and an unchanged battle-brother HP.
        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
        }

    }

    //================================================
    // 상태 관련.
    private void OnCS_IF_OBJECTSTATUS_ACK(Packet pPacket)
    {
        // Only the brother type acts on the status. The me and other types just fall through to
        // the button resume below.
        byte bType = pPacket.ReadByte();
        uint dwObjectID = pPacket.ReadDWord();
        ushort wStatus = pPacket.ReadWord();

        switch (bType)
        {
            case (byte)CONST.eOBJECTSTATUS_TYPE.OT_ME:
            break;

            case (byte)CONST.eOBJECTSTATUS_TYPE.OT_BROTHER:
            if (SingleTon.m_Brother.m_BrotherInfo.m_dwObjectID == dwObjectID)
            {
                // Status 0x0100 is folded to 0 before storing, so the brother is treated as having
                // no status.
                if (wStatus == 0x0100) //장기자랑OFF
                {
                    wStatus = 0;
                }
                SingleTon.m_Brother.m_BrotherInfo.m_wStatus = wStatus;

                if (SingleTon.MyChar.m_pInfoMain != null)
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
                    // Re-opens the current UI mode so the view reflects the new brother status.
                    SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode, true);
                }

                // Any non-zero status, after folding, hides the brother object.
                if (wStatus != 0x000)
                {
                    SingleTon.Brother.OnHideBrotherObject();
                }
            }
            break;

            case (byte)CONST.eOBJECTSTATUS_TYPE.OT_OTHER:
            break;
        }

        // The resume button is reset after every status packet, whatever its type or ID.
        if (m_pInfoMain != null)
        {
            m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume(false);
        }
    }


    //================================================
    // 경험치 관련.
    private void OnCS_IF_OBJECTEXP_ACK(Packet pPacket)
    {
        byte bType = pPacket.ReadByte();
        uint dwObjectID = pPacket.ReadDWord();
        // The gain is read as a 32-bit value and the total as a 64-bit value. The total sets the
        // percent string, and the gain appears in the 8.0f notice.
        uint increaseExp = pPacket.ReadDWord();
        ulong dwExp = pPacket.ReadLong();
        switch (bType)
        {
            // Types other than me and brother update nothing, but the brother status window still
            // refreshes.
            case (byte)CONST.eOBJECTEXP_TYPE.OT_ME:
            SingleTon.MyChar.m_ObjectInfo.OnSetPercentString(dwExp);
            GlobalData.g_NoticeMgr.AddNotice((byte)CONST.NOTICE_TYPE.NT_NORMAL, 0, StringData.GetStringData(StringData.CharacterObject_170, increaseExp.ToString()), 8.0f);
            break;

            case (byte)CONST.eOBJECTEXP_TYPE.OT_BROTHER:
            SingleTon.Brother.m_BrotherInfo.OnSetPercentString(dwExp);
            GlobalData.g_NoticeMgr.AddNotice((byte)CONST.NOTICE_TYPE.NT_NORMAL, 0, StringData.GetStringData(StringData.CharacterObject_171, increaseExp.ToString()), 8.0f);

            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
            }
            break;
        }

        // 브라더 상태창에 전달.
        if (UIManager.m_UIBrotherStatus != null)
        {
            // The brother status window rebuilds its info whenever it exists, regardless of which
            // object gained experience.
            UIManager.m_UIBrotherStatus.SetUpInfo();
        }
    }

    //================================================
    // 파워 관련.
    private void OnCS_IF_OBJECTPOWER_ACK(Packet pPacket)
    {

        byte bType = pPacket.ReadByte();
        uint dwObjectID = pPacket.ReadDWord();

        if (bType == (byte)CONST.eOBJECTPOWER_TYPE.OT_ME)
        {
            // Max HP is snapshotted before GetPowerInfoPacket overwrites it, so a change can be
            // detected.
            ushort hpMaxBufore = m_ObjectInfo.m_wHpMax;
            m_ObjectInfo.GetPowerInfoPacket(pPacket);
            Debug.Log("OnCS_IF_OBJECTPOWER_ACK: Elder:" + m_ObjectInfo.m_wLevel + " AP:" + m_ObjectInfo.m_wAttackPower + " DP:" + m_ObjectInfo.m_wDP);
            // The elder HP bar is redrawn only when max HP actually changed and game main exists.
            if (m_ObjectInfo.m_wHpMax != hpMaxBufore)
            {
                bool flagGameMainExist = false;
                if (m_pGameMain != null)
                {
                    flagGameMainExist = true;
                }

                if (flagGameMainExist == true && GlobalData.g_Map.m_pElderObject != null)
                {
                    GlobalData.g_Map.m_pElderObject.GetComponent<ElderObject>().OnChangeDisplayHpBar(m_ObjectInfo.m_wHp, m_ObjectInfo.m_wHpMax, true);
                }
            }
        }
        else
        {

            // Every type other than OT_ME is parsed into the brother's info.
            SingleTon.Brother.m_BrotherInfo.GetPowerInfoPacket(pPacket);
        }

        // 브라더 상태창에 전달.
        if (UIManager.m_UIBrotherStatus != null)
        {
            UIManager.m_UIBrotherStatus.SetUpInfo();
        }
    }

    //================================================
    // 미션 결과 정보.
    private void OnCS_IF_MISSIONRESULTINFO_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwID = pPacket.ReadDWord();

        // An unknown mission ID returns without notifying the brother.
        Mission pMission = SingleTon.m_Brother.m_MissionMgr.GetMission(dwID);

        if (pMission == null)
        {
            return;
        }

        // 0 clears and 1 fails, each starting the 120.0f delete timer. Other values leave the
        // status as is, but the brother is still notified.
        switch (bResult)
        {
            case 0:
            pMission.m_bStatus = (byte)CONST.eMISSION_STATUS.MS_CLEAR;
            pMission.m_fDeleteTime = 120.0f;
            break;

            case 1:
            pMission.m_bStatus = (byte)CONST.eMISSION_STATUS.MS_FAILED;
            pMission.m_fDeleteTime = 120.0f;
            break;
        }

        SingleTon.Brother.OnChangeStatusMission(pMission);
    }


    //================================================
    // 스케쥴관련.
    private void OnCS_IF_SCHEDULETIME_ACK(Packet pPacket)
    {
        uint dwID = pPacket.ReadDWord();
        ushort wRemainSecond = pPacket.ReadWord();
        // The remaining seconds are stored only on a found schedule.
        Schedule pSchedule = SingleTon.Brother.m_ScheduleMgr.GetSchedule(dwID);

        if (pSchedule != null)
        {
            pSchedule.m_wRemainSecond = wRemainSecond;
        }
        // The current schedule is replaced even when the lookup gave null, so an unknown ID leaves
        // no current schedule.
        SingleTon.Brother.m_ScheduleMgr.m_pCurSchedule = pSchedule;

        if (SingleTon.MyChar.m_pInfoMain != null)
        {
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnChangeBrotherStatusText();
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnChangeResultText();
            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnCheckNew(false);
        }
        FCNGUIBase pUI;
        pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);

        // The schedule list is refreshed only while its window is active.
        if ((pUI != null) && (pUI.active == true))
        {
            FCNGUISchedule pUISchedule = pUI.GetComponent<FCNGUISchedule>();
            pUISchedule.ReflashSchedule();
        }

    }



    //================================================
    // 서바이벌 관련
    private void OnCS_NV_STARTGAME_ACK(Packet pPacket)
    {
    }

    private void OnCS_NV_ENDGAME_ACK(Packet pPacket)
    {
    }



    //================================================
    // 인벤토리 관련
    private void OnCS_IM_INVENTORYITEMLIST_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwID = pPacket.ReadDWord();

        // The item list is parsed only on success and only for a known inventory. Otherwise the
        // rest of the packet is left unread.
        if (bResult == 0)
        {
            Inventory pInventory = GetInventory(dwID);

            if (pInventory != null)
            {
                pInventory.GetFullItemInfoPacket(pPacket);
            }
        }
    }

    private void OnCS_IM_ADDITEM_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwID = pPacket.ReadDWord();
        // The result, inventory ID and slot are read before the result check. The item ID and data
        // follow only on success.
        byte bPos = pPacket.ReadByte();

        if (bResult == 0)
        {
            ushort wID = pPacket.ReadWord();
            ItemTemplate pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(wID);

            // The item is built from the template looked up by ID, then fills its own fields from
            // the rest of the packet.
            Item pItem = new Item(pItemTemplate);
            pItem.GetInfoPacket(pPacket);
            Inventory pInventory = GetInventory(dwID);

            if (pInventory != null)
            {
                pInventory.AddItem(bPos, pItem);
                // The new flag is set after the item is placed in the slot, and only when the
                // inventory exists.
                pItem.m_flagNew = true;


                // The shop inventory list is refreshed and the pending purchase cleared only when
                // an item was actually added.
                if (UIManager.m_UIShop != null)
                {
                    UIManager.m_UIShop.SetInvenItemList();
                    UIManager.m_UIShop.OnBuyItemClear();
                }
            }

            // 브라더 상태창에 전달.
            if (UIManager.m_UIBrotherStatus != null)
                UIManager.m_UIBrotherStatus.OnSetInvenItemList();
        }
    }

    private void OnCS_IM_DELITEM_ACK(Packet pPacket)
    {
        byte bResult = pPacket.ReadByte();
        uint dwID = pPacket.ReadDWord();			// Inventory ID.
        uint dwItemID = pPacket.ReadDWord();
        byte bPos = pPacket.ReadByte();
        // All five fields are read before the result check, including the remote sell cost.
        uint dwRemoteServerSellCost = pPacket.ReadDWord();
        if (bResult == 0)
        {
            // The sell cost defaults to 1 when the inventory or item is missing. In that case any
            // remote cost of 1 or more takes the second message.
            uint sellCost = 1;
            Inventory pInventory = GetInventory(dwID);

            if (pInventory != null)
            {
                Item pItem = pInventory.GetItem(dwItemID);
                if (pItem != null)
                {
                    sellCost = pItem.GetSellCost();
                }
                pInventory.RemoveItem(dwItemID);
            }

            // 브라더 상태창에 전달.
            if (UIManager.m_UIBrotherStatus != null)
                UIManager.m_UIBrotherStatus.OnSetInvenItemList();

            // A remote cost of 0 shows no popup. Otherwise the local cost is compared with the
            // remote one. For example, local 500 against remote 300 shows the first message, while
            // local 300 against remote 300 shows the second.
            if (dwRemoteServerSellCost > 0)
            {
                if (sellCost > dwRemoteServerSellCost)
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_172, GlobalData.CalGoldComma(dwRemoteServerSellCost).ToString()));
                }
                else
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_173, GlobalData.CalGoldComma(dwRemoteServerSellCost).ToString()));
                }
            }
        }
    }
}
