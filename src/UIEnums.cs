// GUI ids, UI modes and other small UI enums and constants, with values read off their callers.

/// <summary>
/// Ids in UIResult's RSGuiManager.
/// </summary>
public enum SCHEDULE_RESULT_RSGUI_ID
{
	RSGUI_ID_RESULT_BG,
	RSGUI_ID_RESULT_STICK_TOP,
	RSGUI_ID_RESULT_STICK_BOTTOM,
	RSGUI_ID_RESULT_TEXT_0,
	RSGUI_ID_RESULT_TEXT_1,
	RSGUI_ID_RESULT_TEXT_2,
	RSGUI_ID_RESULT_TEXT_3,
	RSGUI_ID_RESULT_TEXT_4,
	RSGUI_ID_RESULT_TEXT_5,
	RSGUI_ID_RESULT_TEXT_6,
	RSGUI_ID_RESULT_BROTHER_BG,
	RSGUI_ID_RESULT_BROTHER_STICK_TOP,
	RSGUI_ID_RESULT_BROTHER_STICK_BOTTOM,
	RSGUI_ID_RESULT_BROTHER_TEXT_0,
	RSGUI_ID_RESULT_BROTHER_TEXT_1,
	RSGUI_ID_RESULT_OK_BUTTON,
}

/// <summary>
/// Ids in ElderObject's RSGuiManager; 30 to 35 (action buttons), 200 and 202 are taken there.
/// </summary>
public enum GuiObjectIndex
{
	eGOI_ElderStatusBg = 100,
	eGOI_EmemyStatusBg,
	eGOI_ElderFaceBg,
	eGOI_VSBg,
	eGOI_FightNotice = 3000,	// RSGuiNotice starts the fight (map battle result 1) when the notice of this id ends
	eGOI_ElderName,
	eGOI_ElderLevel,
	eGOI_ElderHpBar,
	eGOI_Elder_Status_HpBack,
	eGOI_ElderHp,
	eGOI_EnemyName,
	eGOI_EnemyLevel,
	eGOI_EnemyHpBar,
	eGOI_Enemy_Status_HpBack,
	eGOI_EnemyHp,
	eGOI_EnemyFaceBg,
}

/// <summary>
/// Base id of the schedule result panel; UIBrotherDisplay.BrotherResult.cs builds the same objects from 0.
/// </summary>
public enum RSGUI_DEPTH
{
	SCHEDULE_RESULT_START_DEPTH = 0,
}

/// <summary>
/// Slots of NumberCountDisplay.m_NumberTexture (37 Miss, 39 Critical, 40 Combo, 43 Lose); eDEI_Danwei is
/// the colour of the number display, where only 0 is drawn.
/// </summary>
public enum eDisplayEffectIndex
{
	eDEI_Danwei = 0,
	eDEI_Avoid = 37,
	eDEI_ComboFinish = 39,
	eDEI_Combo = 40,
	eDEI_Lose = 43,
}

public static class NumberCountEffect
{
	public enum eNCE_Index
	{
		eNCE_Wanted,
		eNCE_ScoreWinLevel,
		eNCE_ScoreWinLevel2,
		eNCE_ScoreWinCount,
		eNCE_ScoreLoseCount,
		eNCE_ScoreLoseLevel,
		eNCE_ScoreDrawCount,
	}
}

/// <summary>
/// Scene modes of other screens, compared with UIModeWithScene; kept apart from the eUIMM_Mode values
/// (0 to 11) so that no screen of this game matches them.
/// </summary>
public enum eUIMode
{
	SCENE_TYPE_MAIN = 0,
	eUT_Scene_Dungeon = 20,
	eUT_Scene_Market,
	eUT_Scene_Enhance,
	eUT_Scene_EventLobby,
	eUT_Scene_Trade,
	eUT_Scene_Lab,
	eUT_Scene_GuildLobby,
	eUT_Scene_GuildStage,
}

public static class GameMenu
{
	public enum eUIMODE
	{
		eUIMODE_CLASSCHANGE = 40,
	}
}

public static class UIFieldInfoModeMain
{
	public static class eField
	{
		public const byte eF_MonsterManual = 30;
		public const byte eF_GachaInfoPopUpUI = 31;
		public const byte eF_GiveItemViewOtherHome = 32;
		public const byte eF_EquipInfo = 33;
		public const byte eF_ItemInfo = 34;
		public const byte eF_NavigationInfo = 35;
		public const byte eF_AchieveReward = 36;
	}
}

public static class Constant
{
	public static class eUI_Mode
	{
		public const byte eUI_Normal = (byte)eUIMM_Mode.BASIC;
	}
}

public static class InfoMainUI
{
	public static class eInfoMenu
	{
		public const byte eInfoMenu_Story = (byte)eUIMM_Mode.MISSION;
	}
}

/// <summary>
/// UIBrotherDisplay.m_bMode value for the schedule screen.
/// </summary>
public enum MODE
{
	SCHEDULE = (int)eUIMM_Mode.SCHEDULE,
}

/// <summary>
/// Button ids handled by InfoMain.OnBrotherDisplayEvent; 33 opens the schedule screen.
/// </summary>
public enum eBrotherButtonCtner
{
	BUTTON_SCHEDULE_MGR = 33,
}

/// <summary>
/// Ids in UIBrotherDisplay's managers: 0 the schedule frame (result manager) and the mission button,
/// 1 the mission badge (menu list manager), 5 the right arrow button (bottom manager).
/// </summary>
public enum eRSGui
{
	eObjectName_FrameTophere = 0,
	eObjectName_HudButton = 0,
	eObjectName_HudMissionNewBg = 1,
	eObjectName_HudBtnR = 5,
}

public enum eObjectName
{
	eObjectName_HudNumber = 2,
	eObjectName_ChatArea = 3,
}

/// <summary>
/// BrotherInfo.m_wStatus 0 is the idle (normal) state; Brother.m_bStatus 1 means the object is built.
/// </summary>
public enum eRing
{
	eR_NormalMode = 0,
	eR_EquipMode = 1,
}

public enum eRSGUIImage
{
	BASICBUTTON,
	SHOPBUTTON,
	STATUSBUTTON,
	SCHEDULEBUTTON,
	MISSIONBUTTON,
	MESSAGEBUTTON,
	COMMUNITYBUTTON,
	GUILDBUTTON,
	MAPBUTTON,
}

/// <summary>
/// SisterImageTalkTemplate.m_wTapData1 values of the quick menu; 0 is no action.
/// </summary>
public enum aSisterImageTalkQuickMenuEnum
{
	BASIC = 1,
	SHOP,
	STATUS,
	SCHEDULE,
	MISSION,
	MESSAGE,
	COMMUNITY,
	GUILD,
	MAP,
}

public static class SisterDisplayBtnState
{
	public const short eSD_GotoInfo_Serin = 0;
	public const short eSD_GotoList = 1;
	public const short eSD_GotoInfo_Aika = 2;
	public const short eSD_GotoInfo_Craftum = 3;
	public const short eSD_GotoInfo_Books = 4;
	public const short eSD_GotoInfo_Story = 5;
	public const short eSD_GotoInfo_Level = 6;
	public const short eSD_GotoInfo_MyRoom = 7;
	public const short eSD_GotoInfo_GList = 8;
	public const short eSD_GotoInfo_Shop = 9;
}

public enum eGUI_ID
{
	eGI_Button_Home,
	eGI_Button_Housing,
}

public static class UIMissionUtil
{
	/// <summary>
	/// Drag slots of GlobalData.OnDragList.
	/// </summary>
	public static class SCROLLID
	{
		public const int _SurvivalRank = 0;
		public const int GENERAL_MISSION_LIST_SCROLL = 1;
		public const int GENERAL_MISSION_DETAILINFO_SCROLL = 2;
		public const int GENERAL_MISSION_WANTED_SCROLL = 3;
	}
}

public static class UILayerManager
{
	public enum eUILayer
	{
		eUL_Top,
		eUL_SurvivalPopup,
	}
}

public enum RSG_ID
{
	RSG_PENDING,
}

public enum PopUpString
{
	NetError,
}

public enum eSHOW_POPUPMSG_TYPE
{
	USE_VANISH,
}

/// <summary>
/// Indexes VALRERENStyle's sprite array (1 normal, 2 hover).
/// </summary>
public enum eVALRERENStyleState
{
	eFNSS_Active = 1,
	eFNSS_Hover = 2,
}

public static class LevelUpMgr
{
	public enum eLevelUpObject
	{
		LUO_MYCHAR = 1,
		LUO_BROTHER = 2,
	}
}

/// <summary>
/// Tutorial steps: a schedule registered at step 3 moves the tutorial to step 4.
/// </summary>
public static class TutorialHandler
{
	public enum TUTORIAL_1
	{
		SHOWUP = 3,
		AFTER_SHOWUP = 4,
	}
}
