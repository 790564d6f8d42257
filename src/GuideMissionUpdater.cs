/*
 * Tracks the player's single active guide mission: it loads the mission after the last cleared
 * one, counts progress reported through setClearType, and moves a small state machine from None to
 * Possible to cleared as OnUpdateGuideMission polls it. Assigning a new template through
 * CurrentGuideMission resets the progress count and state. Clearing shows the clear talk, sends
 * the completion request and drops the current mission, after which the next poll loads
 * ClearedGuideMissionID + 1.
 */
using UnityEngine;

public class GuideMissionUpdater
{
	public enum eGuideMissionState
	{
		eGMS_None,
		eGMS_Possible,
		eGMS_Clear,
	}

	/// <summary>
	/// Reset to eGMS_None whenever CurrentGuideMission changes, including when it is set to null
	/// after clearing.
	/// </summary>
	private GuideMissionUpdater.eGuideMissionState	m_eGuideMissionState;
	private GuideMissionTemplate					m_pCurrentGuideMission;
	/// <summary>
	/// Progress toward the current mission: the matched value for eMCD1_Once missions, or the count
	/// of matching events for eMCD2_Count missions. Reset to 0 on every mission change.
	/// </summary>
	private uint									m_nClearValue;

	/// <summary>
	/// The next mission to load is this ID plus one.
	/// </summary>
	private ushort									m_pClearedGuideMission;

	public GuideMissionUpdater() 
	{	
		// No mission is current yet; if nothing assigns one first, the first OnUpdateGuideMission
		// loads ID 1 (the default 0 plus one).
		SingleTon.MyChar.SendCS_IF_GUIDEMISSION_REQ();
	}


	public GuideMissionUpdater.eGuideMissionState EGuideMissionState
	{
		get{ return m_eGuideMissionState;}
		set	{ 
			m_eGuideMissionState = value;

			if (m_pCurrentGuideMission == null)
				return;

		}
	}

	public GuideMissionTemplate CurrentGuideMission
	{
		get{ return m_pCurrentGuideMission;}
		set	{ 
			// Assigning the same template again keeps progress; any different value, null
			// included, restarts progress at 0 and state at eGMS_None.
			if (m_pCurrentGuideMission != value){
				m_pCurrentGuideMission = value;
				ClearValue = 0;
				EGuideMissionState = eGuideMissionState.eGMS_None;

				if (m_pCurrentGuideMission == null)
					return;
			
			}
		}
	}


	public uint ClearValue
	{
		get{ return m_nClearValue;}
		set	{ m_nClearValue = value;}
	}


	/// <summary>
	/// Advances progress only when eClearType equals the current mission's clear type. Once
	/// missions need nData1 to equal the target m_dwMissionClearData2 (target 7: nData1 7 sets
	/// ClearValue to 7, nData1 4 changes nothing); Count missions add one per matching call and
	/// ignore nData1.
	/// </summary>
	public void setClearType(GuideMissionTemplate.eGuideMissinoClearType eClearType, uint nData1){
		if(m_pCurrentGuideMission != null){

			Debug.Log("Mission ID : " + m_pCurrentGuideMission.m_wRefID +", eClearType : " + eClearType + ", nData1 : " + nData1) ;

			if(m_pCurrentGuideMission.m_wMissionClearType == (short)eClearType){
				switch((GuideMissionTemplate.eMissionClearData1)m_pCurrentGuideMission.m_dwMissionClearData1){
				case GuideMissionTemplate.eMissionClearData1.eMCD1_Once:

					if(m_pCurrentGuideMission.m_dwMissionClearData2 == nData1){
						ClearValue = nData1;
					}

					break;
				case GuideMissionTemplate.eMissionClearData1.eMCD2_Count:

					ClearValue++;

					break;
				}
			}
		}
	}

	public ushort ClearedGuideMissionID
	{
		get{ return m_pClearedGuideMission;}
		// Storing the cleared ID loads the following mission at once, e.g. 5 loads template 6; the
		// ushort cast wraps 65535 to 0.
		set	{ 
			m_pClearedGuideMission = value;
			wGuideMission = (ushort)(ClearedGuideMissionID + 1);
		}
	}


	public ushort wGuideMission
	{
		get{
			if(m_pCurrentGuideMission != null)
				return m_pCurrentGuideMission.m_wRefID;

			return 0;
		}
		// Looks up the template by ID and makes it current, which resets progress; if the lookup
		// yields null, no mission is current.
		set	{

			CurrentGuideMission = GlobalData.g_GuideMissionTemplateMgr.GetGuideMissionTemplate(value);
			if(CurrentGuideMission != null){
				// Auto action 1 sends the tutorial update request with the low byte of
				// m_wAutoAction2 on mission start; a zero byte sends nothing.
				switch(m_pCurrentGuideMission.m_wAutoAction1){
				case 1:
					if((byte)m_pCurrentGuideMission.m_wAutoAction2 != 0)
						SingleTon.MyChar.SendCS_MY_UPDATETUTORIALNEW_REQ((byte)m_pCurrentGuideMission.m_wAutoAction2);
					
				break;
				}
			}
		}
	}



	/// <summary>
	/// Sends the completion request unless m_dwMissionClearData3 is nonzero, sends the
	/// m_wAutoAction3 tutorial update under auto action 1, then drops the mission. Callers show the
	/// clear talk first, since dropping the mission resets ClearValue and leaves the talk methods
	/// nothing to read.
	/// </summary>
	protected void SendPacket_ClearMission()
	{
		if(m_pCurrentGuideMission != null){
			if(m_pCurrentGuideMission.m_dwMissionClearData3 == 0){
				SingleTon.MyChar.SendCS_IF_GUIDEMISSIONCOMPLETE_REQ(m_pCurrentGuideMission.m_wRefID);
			}
		}

		switch(m_pCurrentGuideMission.m_wAutoAction1){
		case 1:
			if((byte)m_pCurrentGuideMission.m_wAutoAction3 != 0)
				SingleTon.MyChar.SendCS_MY_UPDATETUTORIALNEW_REQ((byte)m_pCurrentGuideMission.m_wAutoAction3);
		
			break;
		}

		// The next OnUpdateGuideMission loads ClearedGuideMissionID + 1, so the same mission comes
		// back unless ClearedGuideMissionID has been updated meanwhile.
		CurrentGuideMission = null;
	}

	/// <summary>
	/// In eGMS_None a mission meeting its start conditions is cleared at once, with no progress
	/// test; in eGMS_Possible it clears if the goal is met, else replays the start talk. eGMS_Clear
	/// does nothing.
	/// </summary>
	public void OnClickGuideMissionButton()
	{
		switch(EGuideMissionState){
		case eGuideMissionState.eGMS_None:
			if(IsPossibleMission()){
				showClearSisterTalk();
				SendPacket_ClearMission();
			}

			break;
		case eGuideMissionState.eGMS_Possible:
			if(IsClearMission()){
				showClearSisterTalk();
				SendPacket_ClearMission();
			}
			else
			{
				showStartSisterTalk();
			}
			break;
		}
	}

	/// <summary>
	/// In eGMS_None, meeting start conditions moves to eGMS_Possible and shows the start talk for
	/// auto-check missions. In eGMS_Possible, a met goal clears automatically only for auto-check
	/// or map-move missions; others wait for OnClickGuideMissionButton.
	/// </summary>
	public void OnUpdateGuideMission(){
		if(m_pCurrentGuideMission != null){
			switch(EGuideMissionState){
			case eGuideMissionState.eGMS_None:
				if(IsPossibleMission()){
					EGuideMissionState = eGuideMissionState.eGMS_Possible;

					if(m_pCurrentGuideMission.m_bAutoCheck == 1){
						showStartSisterTalk();
					}

				}

				break;
			case eGuideMissionState.eGMS_Possible:
				if(IsClearMission()){

					if(m_pCurrentGuideMission.m_bAutoCheck == 1 || m_pCurrentGuideMission.m_wMissionClearType == (short)GuideMissionTemplate.eGuideMissinoClearType.guideMissinoClearType_MapMove){
						// This state lasts only until SendPacket_ClearMission nulls the mission,
						// which sets eGMS_None again.
						EGuideMissionState = eGuideMissionState.eGMS_Clear;
						showClearSisterTalk();

						SendPacket_ClearMission();
					}

				}

				break;
			}
		}
		else{
			wGuideMission = (ushort)(ClearedGuideMissionID + 1);
		}
	}


	/// <summary>
	/// Needs a current mission, no battle view, player level at least m_wMinLevel, and for nonzero
	/// m_wNeedData2 the scene it names (Login means UIModeWithScene 0). Unlisted m_wNeedData2
	/// values add no scene rule.
	/// </summary>
	public bool IsPossibleMission(){
		bool bPossible = false;

		if(!SingleTon.MyChar.BattleView && m_pCurrentGuideMission != null) {
			bPossible = true;
			if(m_pCurrentGuideMission.m_wMinLevel > SingleTon.MyChar.m_ObjectInfo.m_wLevel)
			{
				bPossible = false;
			}
			if(m_pCurrentGuideMission.m_wNeedData2 != 0)
			{
				switch((eGuideMissionNeedDataOption)m_pCurrentGuideMission.m_wNeedData2)
				{
				case eGuideMissionNeedDataOption.eGMNDO_Login:
					if(SingleTon.MyChar.UIModeWithScene != 0)
					{
						bPossible = false;
					}
					break;
				case eGuideMissionNeedDataOption.eGMNDO_Dungeon:
					if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Dungeon)
					{
						bPossible = false;
					}
					break;
				case eGuideMissionNeedDataOption.eGMNDO_Market:
					if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Market)
					{
						bPossible = false;
					}
					break;
				case eGuideMissionNeedDataOption.eGMNDO_Enhance:
					if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Enhance)
					{
						bPossible = false;
					}
					break;
				case eGuideMissionNeedDataOption.eGMNDO_Lobby:
					if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_EventLobby)
					{
						bPossible = false;
					}
					break;
				case eGuideMissionNeedDataOption.eGMNDO_Trade:
					if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Trade)
					{
						bPossible = false;
					}
					break;
				case eGuideMissionNeedDataOption.eGMNDO_Lab:
					if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Lab)
					{
						bPossible = false;
					}
					break;
				case eGuideMissionNeedDataOption.eGMNDO_GuildLobby:
					if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_GuildLobby)
					{
						bPossible = false;
					}
					break;
				case eGuideMissionNeedDataOption.eGMNDO_GuildStage:
					if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_GuildStage)
					{
						bPossible = false;
					}
					break;
				}
			}
		}

		return bPossible;
	}

	/// <summary>
	/// Same scene rule as IsPossibleMission but no level check; expects a current mission. Once
	/// missions clear when ClearValue equals the target, Count missions when it reaches it (target
	/// 3: third matching event). With both clear data fields 0 only the scene rule applies.
	/// </summary>
	public bool IsClearMission(){
		bool bClear = false;

		if(!SingleTon.MyChar.BattleView) {



			if(ClearValue == m_pCurrentGuideMission.m_dwMissionClearData2 && m_pCurrentGuideMission.m_dwMissionClearData1 == (int)GuideMissionTemplate.eMissionClearData1.eMCD1_Once ||
				ClearValue >= m_pCurrentGuideMission.m_dwMissionClearData2  && m_pCurrentGuideMission.m_dwMissionClearData1 == (int)GuideMissionTemplate.eMissionClearData1.eMCD2_Count){
				bClear = true;

				if(m_pCurrentGuideMission.m_wNeedData2 != 0)
				{
					switch((eGuideMissionNeedDataOption)m_pCurrentGuideMission.m_wNeedData2)
					{
					case eGuideMissionNeedDataOption.eGMNDO_Login:
						if(SingleTon.MyChar.UIModeWithScene != 0)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Dungeon:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Dungeon)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Market:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Market)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Enhance:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Enhance)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Lobby:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_EventLobby)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Trade:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Trade)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Lab:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Lab)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_GuildLobby:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_GuildLobby)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_GuildStage:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_GuildStage)
						{
							bClear = false;
						}
						break;
					}
				}
			}
			else if(m_pCurrentGuideMission.m_dwMissionClearData1 == 0 &&
				m_pCurrentGuideMission.m_dwMissionClearData2 == 0){

				bClear = true;

				if(m_pCurrentGuideMission.m_wNeedData2 != 0)
				{
					switch((eGuideMissionNeedDataOption)m_pCurrentGuideMission.m_wNeedData2)
					{
					case eGuideMissionNeedDataOption.eGMNDO_Login:
						if(SingleTon.MyChar.UIModeWithScene != 0)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Dungeon:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Dungeon)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Market:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Market)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Enhance:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Enhance)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Lobby:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_EventLobby)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Trade:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Trade)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_Lab:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_Lab)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_GuildLobby:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_GuildLobby)
						{
							bClear = false;
						}
						break;
					case eGuideMissionNeedDataOption.eGMNDO_GuildStage:
						if(SingleTon.MyChar.UIModeWithScene != (int)eUIMode.eUT_Scene_GuildStage)
						{
							bClear = false;
						}
						break;
					}
				}
			}
		}

		return bClear;
	}

	/// <summary>
	/// For Count missions whose target is not 1, also sets progress text from ClearValue and target
	/// (e.g. 2 and 5), using GuideMissionUpdater_0 when IsClearMission holds, else
	/// GuideMissionUpdater_1.
	/// </summary>
	public void showStartSisterTalk(){

		if(m_pCurrentGuideMission != null){
			FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);

			VALRERENSisterTalkUI sisterUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;
			if(sisterUI){
				SisterImageTalkTemplate pSisterImgTalk = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(m_pCurrentGuideMission.m_wStartTalkID);
				if(pSisterImgTalk == null){
					// A missing template is only logged; NextTemplate is still assigned, as null.
					Debug.Log("pSisterImgTalk : " + pSisterImgTalk);
				}

				sisterUI.NextTemplate = pSisterImgTalk;

				if(m_pCurrentGuideMission.m_dwMissionClearData1 == (int)GuideMissionTemplate.eMissionClearData1.eMCD2_Count && m_pCurrentGuideMission.m_dwMissionClearData2 != 1){
					if(IsClearMission()){
						sisterUI.CountMissionText = StringData.GetStringData(StringData.GuideMissionUpdater_0, ClearValue.ToString(), m_pCurrentGuideMission.m_dwMissionClearData2.ToString());
					}
					else{
						sisterUI.CountMissionText = StringData.GetStringData(StringData.GuideMissionUpdater_1, ClearValue.ToString(), m_pCurrentGuideMission.m_dwMissionClearData2.ToString());
					}
				}
			}
		}
	}

	/// <summary>
	/// Like showStartSisterTalk but with the clear talk, and ClearEffect on outside tutorial mode.
	/// </summary>
	public void showClearSisterTalk(){

		if(m_pCurrentGuideMission != null){
			FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);

			VALRERENSisterTalkUI sisterUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk) as VALRERENSisterTalkUI;
			if(sisterUI){
				sisterUI.NextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(m_pCurrentGuideMission.m_wClearTalkID);

				if(SingleTon.MyChar.m_flagTutorialMode == false){
					sisterUI.ClearEffect = true;
				}
				
				if(m_pCurrentGuideMission.m_dwMissionClearData1 == (int)GuideMissionTemplate.eMissionClearData1.eMCD2_Count && m_pCurrentGuideMission.m_dwMissionClearData2 != 1){
					if(IsClearMission()){
						sisterUI.CountMissionText = StringData.GetStringData(StringData.GuideMissionUpdater_0, ClearValue.ToString(), m_pCurrentGuideMission.m_dwMissionClearData2.ToString());
					}
					else{
						sisterUI.CountMissionText = StringData.GetStringData(StringData.GuideMissionUpdater_1, ClearValue.ToString(), m_pCurrentGuideMission.m_dwMissionClearData2.ToString());
					}
				}
			}
		}
	}

}
