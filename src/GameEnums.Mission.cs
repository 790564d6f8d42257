// Mission codes. Mission.m_bStatus is one byte under several names: 0 new (waiting), 1 in
// progress, 3/4 the battle being fought, 9 failed or out of time, 10 succeeded, 11 given up.
// Mission.m_bTargetType: 1 an elder (revenge), 2 a brother, 3 an NPC monster.

public enum eMISSION_STATE
{
	eMISSION_STATE_INITIALIZE	= 0,
	eMISSION_STATE_IN_PROGRESS	= 1,
	eMISSION_STATE_FAILED		= 9,
	eMISSION_STATE_COMPLETED	= 10,
	eMISSION_STATE_GIVE_UP		= 11,
}

public enum eMISSION_RESULT_TYPE
{
	eMRT_WAIT		= 0,
	eMRT_BATTLE		= 3,
	eMRT_PROGRESS	= 4,
	eMRT_HELP		= 5,
	eMRT_FAIL		= 9,
	eMRT_SUCCESS	= 10,
	eMRT_GIVEUP		= 11,
}

public enum E_MISSION_STATUS
{
	INIT	= 0,
	FAIL	= 9,
	SUCCESS	= 10,
}

// Status sent when a fight starts: against an elder the "chance" battle, otherwise the brawl.
public enum E_MISSION_TYPE_CODE
{
	START_GENERAL	= 3,
	START_ELDER		= 4,
}

public enum eREVENGESTATUS
{
	REVENGESTATUS_LIMIT = 11,
}

public enum MISSION_TARGET
{
	FACILITY	= 1,
	TROOPER		= 2,
	NPC			= 3,
}

public enum MissionTarget
{
	Element			= 1,
	TempleElement	= 2,
}

public enum E_MISSION_TARGET_TYPE
{
	ELDER	= 1,
	BROTHER	= 2,
}

public enum eTARGET_TYPE
{
	ETT_BROTHER		= 2,
	ETT_MONSTER		= 4,	// not MISSION_TARGET.NPC: FCNGUIMission leaves these out of the mission list
}

// MissionTemplate.m_bBattleType.
public enum eBATTLE_TYPE
{
	eBT_RESULTCHECK	= 1,
	eBT_SPECIAL		= 2,
}

// Cost table ids (CostTemplate.m_wType) of the mission costs.
public enum eCOST_ID
{
	E_COST_ID_NORMAL_MISSION = 1,
	E_COST_ID_HIGH_LOSING_MISSION,
	E_COST_ID_TOP_LOSING_MISSION,
}

// Revenge log: how the fight came about, and how it ended.
public enum eREQUEST_TYPE
{
	RQ_REVENGE = 1,
	RQ_AMBUSH,
	RQ_REVENGEWORLDWAR,
}

public enum eCOMPLETE_TYPE
{
	CT_SUCCESS = 1,
	CT_FAIL,
}

public enum E_TUTORIAL_STEP
{
	STEP2 = 2,
}

// Schedule.m_bStatus: 0 ready, 1 running, 2 done, 3 cancelled.
public enum eScheduleState
{
	eSCHEDULE_READY		= 0,
	eSCHEDULE_START		= 1,
	eSCHEDULE_CANCEL	= 3,
}

// Course rewards (CourseTemplate.m_bRewardType): 1 experience, 2 money, 4 an item, and mixes.
public enum eCOURSE_BONUS_TYPE
{
	eCBT_EXP		= 1,
	eCBT_FEE		= 2,
	eCBT_EXP_EXP	= 3,
	eCBT_ITEM		= 4,
	eCBT_EXP_ITEM	= 5,
	eCBT_FEE_ITEM	= 6,
	eCBT_ALL		= 7,
}

// CourseTemplate.m_bItemType.
public enum eCOURSETIEM_BONUS_TYPE
{
	eCIBT_GOLD = 1,
	eCIBT_ITEM = 2,
}

// GuideMissionTemplate.m_wNeedData2: the screen the guide mission needs to be on.
public enum eGuideMissionNeedDataOption
{
	eGMNDO_Login = 1,
	eGMNDO_Dungeon,
	eGMNDO_Market,
	eGMNDO_Enhance,
	eGMNDO_Lobby,
	eGMNDO_Trade,
	eGMNDO_Lab,
	eGMNDO_GuildLobby,
	eGMNDO_GuildStage,
}
