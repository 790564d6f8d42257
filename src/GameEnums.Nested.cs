// Codes the packet handlers read through the classes they belong to. Status bytes of the social
// boxes follow one scheme: 1 read, 2 accepted, 9 deleted (also sent as update codes), 10 done.

public partial class Message
{
	public enum MESSAGE_RESULT	{ MR_OK = 0 }
	public enum MESSAGE_TYPE	{ MT_ISERROR = 5 }		// RECORD_TYPE_MSG_WARNING
	public enum MESSAGE_STATUS	{ MS_ACCEPTED = 2, MS_SELFDEL = 9 }
}

public partial class Gift
{
	public enum GIFT_TYPE		{ GT_MONEY = 2 }
	public enum GIFT_STATUS		{ GS_ACCEPTED = 2, GS_SELFDEL = 9 }
}

public partial class Friend
{
	public enum FRIEND_STATUS	{ FS_OUTED = 9 }
}

public partial class Hostile
{
	public enum HOSTILE_STATUS	{ HS_OUTED = 9 }
}

public partial class Praise
{
	public enum PRAISE_STATUS	{ PS_SELFDEL = 9 }
}

public partial class Escort
{
	public enum ESCORT_STATUS	{ ES_OUTED = 9, ES_COMPLETE = 10 }
}

public partial class Comment
{
	public enum COMMENT_TYPE	{ CT_TITLE = 0 }		// the greeting on one's own wall
}

public partial class Inventory
{
	// Compared uncast with the byte GetInventoryType(), so these are byte constants.
	public static class eINVENTORY_TYPE
	{
		public const byte EQUIP = (byte)InventoryMgr.eType.EQUIP_INVENTORY;
	}

	public static class eINVENTORY_OWNER_TYPE
	{
		public const byte CHARACTER = 0;
	}
}

public partial class Item
{
	public enum eDATA_INDEX		{ STATUS = 0 }			// m_bData[0] is the grade
}

public partial class Mission
{
	public enum eTargetType		{ eTargetType_Unit = 3 }	// a monster unit (MISSION_TARGET.NPC)
}

public partial class MissionTemplate
{
	public enum eTargetType		{ eTT_Monster = 3 }
}

public partial class GuildMission
{
	public enum eResult			{ eRS_OUTOFTIME = 9 }	// 9 lost, 10 won, as CharacterObject.BattleResultAndStore.cs sends
}

public partial class GuildChallenge
{
	public enum eGuildChallengeResult { eGCR_BATTLE_EXIT = 2 }	// 0 won, 1 lost
}

public partial class BrotherObject
{
	public enum eEventItemIndex	{ eEI_SantaCloth = 16, eEI_Hanbok = 17 }	// OnEquipEventItem types
}

public partial class ItemTemplate
{
	// Item ids of the buff items, by positive effect type 30-33 and 35-37.
	public enum eSpecialItem
	{
		eSI_Six_DubaChanceCnt				= 4000,
		eSI_Six_LevelReductionCnt			= 4001,
		eSI_Six_MissionGreatSuccessCnt		= 4002,
		eSI_Six_MoneySubCnt					= 3100,
		eSI_GuildPresentExpUpCnt			= 3102,
		eSI_GuildPresentGoodKarmaUpCnt		= 3103,
		eSI_GuildPresentMissionMoneyUpCnt	= 3104,
	}
}
