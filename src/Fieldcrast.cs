/*
 * Declares shared contracts and constants for a Unity client: a generic data manager keyed by
 * 16-bit ids, UI lifecycle and NGUI event hooks, item and equipment codes, game modes with a
 * status enum per mode, menu tab modes, GUI element ids and shop catalog categories. Several enums
 * give two names to one value, so code that reads these values cannot tell the aliases apart.
 */
using UnityEngine;
using System.Collections;

public interface CLoadXmlDataInterface<DataType>
{
    void AfterLoadXml();    
}

/// <summary>
/// Records are looked up and removed by a ushort reference id. GetList returns a non-generic
/// ArrayList, so callers must cast its elements back to DataType.
/// </summary>
public interface DataMgrInterface<DataType>
{
    DataType GetData(ushort wRefID);
    void AddData(DataType pBalanceTemplate);
    DataType RemoveData(ushort wRefID);
    void RemoveAll();
    int GetCount();
    System.Collections.ArrayList GetList();
}

public struct UITextureInfo
{
    public UIUVRect uvRect;
    public Rect rect;
}

/// <summary>
/// Per-frame hooks that follow Unity's Start, Update, FixedUpdate and OnGUI cycle; the update hooks
/// receive the elapsed time as an argument instead of reading it themselves.
/// </summary>
interface UIViewListInterface
{
    void OnStart();
    void OnOnGUIHide();
    void OnUpdate(float fDelTime);
    void OnFixedUpdate(float fDelTime);
    void OnOnGUI();
}

public enum EquipItemType
{
    NONE            = 0,
    WEAPON          = 1,
    HAT             = 2,
    FACE            = 3,
    PROTECTOR       = 4,
    BACK            = 5,
    PROTECTOR_IN    = 6,
	/// <summary>
	/// COUNT equals the number of preceding values (0 to 6), so it can size arrays indexed by
	/// EquipItemType.
	/// </summary>
	COUNT			= 7,
}

public enum EquipPos
{
    NONE            = 0,
    WEAPON_R        = 1,
    HAIR            = 2,
    HEAD            = 3,    
    BODY            = 4,
    BACKPACK        = 5,
    /// <summary>
    /// BREAST shares 5 with BACKPACK, so a stored 5 cannot say which one was meant. No member takes
    /// 9, so an array sized by COUNT (12) has slots that no name reaches.
    /// </summary>
    BREAST          = 5,
    BODYIN          = 6,
    WEAPON_L        = 7,
    SHILD           = 8,
    NECKLACE        = 10,
    RING            = 11,
	COUNT			= 12,
}

public enum ItemType
{
    NONE        = 0,
    EQUIP       = 1,
    USE         = 2,
    RESOURCE    = 3,
}

/// <summary>
/// Unity does not serialize nested arrays directly, so wrapping the int array in a serializable
/// class lets an array of ArrayIndexes be stored.
/// </summary>
[System.Serializable]
public class ArrayIndexes
{ 
	public int[] indexes;
}

public interface FCNGUICreateEventInterface
{
    void NGUIEventAwake(GameObject pObject);
    void NGUIEventStart(GameObject pObject);
    void NGUIEventDestroy(GameObject pObject);
    
}

public enum ButtonState
{
    Normal = 0, // normal or inactive button.
    Hover = 1, // mouse is hovering over the button
    Armed = 2, // mouse is pressed down over the button
    Disabled = 3, // "disabled" button state - the button will ignore all input
    /// <summary>
    /// MaxCount takes the value 4 by auto-numbering, which is the number of button states, so it
    /// can size per-state arrays.
    /// </summary>
    MaxCount,  // count of button
    
}

public enum UIxAnchor
{
    Left,
    Right,
}

public enum UIyAnchor
{
    Top,
    Bottom,
}

static class Constants
{
    public const byte MAXVOLUMECOUNT = 10;
}

enum FadeType
{
    IN			= 0,
    OUT			= 1,
}

enum MapObjectType
{
    NONE		= 0,
    ELDER		= 1,
    BROTHER		= 2,
    MOB			= 3,
    MAPOBJECT	= 4,
}

enum PacketType
{
    NONE		= 0,
    Read		= 1,
    Write		= 2,
}

enum GameMode
{
    NONE			= 0,
    LOGIN			= 1,
    SERVERSELECT	= 2,
    GAME			= 3,
    HOUSE			= 4,
    BATTLE			= 5,
    DEFENSE			= 6,
    EVENT			= 7,
    LOGOUT			= 8,
    /// <summary>
    /// INFO and GAME_MODE_SHOP are both 4, like HOUSE. A switch on GameMode therefore cannot have a
    /// separate case for each of them.
    /// </summary>
    INFO			= HOUSE,
    GAME_MODE_SHOP	= HOUSE,
}

enum GameStatus
{
    NONE = 0,
}

enum LoginStatus
{
    NONE = 0,
    /// <summary>
    /// These members number on from NONE, so CONNECTING is 1 and AUTHKEY is 6. Inserting a member
    /// shifts every later value.
    /// </summary>
    CONNECTING,
    CONNECTFAIL,
    CONNECTED,
    CLIENTINFO,
    AUTH,
    AUTHKEY,
}

enum ServerSelectStatus
{
    NONE = 0,   
    SELECT,
}

enum HouseStatus
{
    NONE		= 0,
}

enum BattleStatus
{
    NONE = 0,
}

enum DefenseStatus
{
    NONE = 0,
}

enum EventStatus
{
    NONE		= 0,
}

enum LogOutStatus
{
    NONE		= 0,
}

enum UIMode
{
	MAIN		= 0,
    SUBMENU,
    BROTHERMENU,
    BATTLE,
}

enum SubUIMode
{
    INFORMATION = 0,
    ACTIVITY,
    BROTHER,
    MESSAGE,
    SHOP,
    SETTING,
}

enum InInfoUIMode
{
    USERINFO = 0,
    MISSION,
    ACHIEVE,
    BADGE,
    RANKING,
    CLOSE,
}

public enum UIMissionMode
{
    GENERAL = 0,
    REVENGE,
    SURVIVAL,
    MissionList = GENERAL,
}
public enum UIRevengeListMode
{
    REVENGELIST = 0,
    WANTED,
    LOG,
    /// <summary>
    /// UIRevengeListMode_General and MISSION equal REVENGELIST (0), and TARGET equals WANTED (1).
    /// </summary>
    UIRevengeListMode_General = REVENGELIST, MISSION = REVENGELIST, TARGET = WANTED,
}
public enum UICommunityMode
{
    FRIEND = 0,
    HOSTILE,
    HONOR,
    WALL,
    WANTED,
}
public enum UISideTwoTab
{
    Elder = 0,
    Brother,
    WareHouse,
    None
}

public enum UIFriendMode
{
    FRIENDLIST = 0,
    RECOMMEND,
    SEARCH,
}

public enum UIHonorMode
{
    RANKING = 0,
    FAME,
    NOTORIOUS,
}

enum InActUIMode
{
    GIFT = 0,
    COMPLIMENT,
    FRIEND,
	ESCORT,
    WANTED,
    REVENGE,
}

enum InShopUIMode
{
    GENSHOP = 0,
    REGIONSHOP,
    CASHSHOP,
    AUCTION,
}

enum InMessageUIMode
{
    SYSTEMMSG = 0,
    COMMUNICATION,
    SHOWRECORD,
}

enum InBrotherUIMode
{
    SCHEDULE = 0,
    CHANGEEQUIP,
    TALKBROTHER,
    SHOWSTAT,
    SHOWEVENT,
}

enum InSettingUIMode
{
    SETTING = 0,
    EXIT,    
}

enum MainUIMode
{
    MENU = 0,
    MISSIONPERFORM,
    
}

enum RSGUI_ID : short
{
    RI_INFOTOPNEW_MARK = 0,
    /// <summary>
    /// Nothing takes 1, and the members after this one count on from 2, so RI_GUILDWAR_MARK is 6.
    /// </summary>
    RI_SCHEDULENEW_MARK = 2,
    RI_MISSIONNEW_MARK,
    RI_MESSAGENEW_MARK,
    RI_CUMMUNITYNEW_MARK,
    RI_GUILDWAR_MARK,
    RI_MAINHOME = 30,
    RI_MAINSHOP,
    RI_BROTHER_INVENTORY = 32,
    /// <summary>
    /// START and END mark 32 and 38. A loop between them visits inventory, schedule, mission,
    /// message, community, guild and area info.
    /// </summary>
    RI_TOP_MIDDLEBUTTON_START = RI_BROTHER_INVENTORY,
    RI_SCHEDULE = 33,
    RI_MISSION,
    RI_MESSAGE,
    RI_CUMMNITY,
    RI_GUILD,
    RI_AREA_INFO,
    RI_TOP_MIDDLEBUTTON_END = RI_AREA_INFO,
    RI_MISSION_REVENGE = 39,
    RI_TOPMENU_SHOW_HIDE = 40,
    RI_TALKTOBROTHER = 41,
    RI_TALKTOBROTHER_ANSWER = 42,    
}

enum UIScheduleMode
{
    PLACELIST = 0,
    EVENTLOG,    
}

public enum eCatalogType1
{
    eCT1_NARAM_TAP      = 0,
    eCT1_GOLD_TAP       = 1,
    eCT1_INDIVIDUAL_TAP = 2,
    eCT1_GP_TAP         = 3,
    eCT1_STAR_TAP       = 4,
}

/// <summary>
/// Codes restart at 1 for each tab, so a value means something only together with its eCatalogType1
/// tab. For example, 1 is NARAM_PACKAGE, GOLD_WEAPON, GP_GOLD and STAR_LOTTO at once.
/// </summary>
public enum eCatalogType2
{
    eCT2_NONE           = 0,
    // 나람 탭 include
    eCT2_NARAM_PACKAGE  = 1,
    eCT2_NARMA_SINGLE   = 2,
    eCT2_NARAM_COSTUME  = 3,
    eCT2_NARAM_ETC      = 4,
    eCT2_NARAM_WEAPON_ARMOR = 5,
    // 골드 탭 include
    eCT2_GOLD_WEAPON    = 1,
    eCT2_GOLD_ARMOR     = 2,
    eCT2_GOLD_ACCECSSORY= 3,
    eCT2_GOLD_CONSUME   = 4,
    eCT2_GOLD_COSTUME   = 5,
    // GP 탭 include
    eCT2_GP_GOLD        = 1,
    eCT2_GP_NARAM       = 2,
    eCT2_GP_GP          = 3,
    // 스탑 탭 include
    eCT2_STAR_LOTTO     = 1,

	// 인벤토리 include
	eCT2_INVEN_ANGELDEVIL = 5,
}

public enum eCostType
{
    eCostType_Gold = 0,
    eCostType_Cash = 1,
    eCostType_GP = 2,
    eCostType_Star = 3,
}
    
public enum eAngelDevilType
{
	eADT_None = 0,		// 없음
	eADT_Angel = 1,	
	eADT_Devil,		// 악마 타입
	/// <summary>
	/// Auto-numbering makes eADT_Num 3, the count of the members above it. eADT_OVERVALUE is set
	/// apart at 130, outside that range.
	/// </summary>
	eADT_Num,			// 숫자
	eADT_OVERVALUE = 130,	// 인덱스 overvalue
}
