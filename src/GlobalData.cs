using UnityEngine;

/// <summary>
/// Game-wide statics: game mode, server settings, client version, option flags and small helpers.
/// Split over GlobalData.Gui.cs (screen scaling, styles), GlobalData.Data.cs (templates, loaders,
/// sound) and GlobalData.Battle.cs (battle formulas).
/// </summary>
public static partial class GlobalData
{
	// Login = no packet pumping, Connect = auth socket pump, any other mode = session socket pump;
	// pings run from Battle up. LoginMain uses the literals 1 and 3, InfoMain sets 4.
	public enum eGameMode
	{
		Login		= 1,
		Connect		= 2,
		Battle		= 3,
	}

	public enum eLoadingType
	{
		Main		= 1,
	}

	public enum eClientVerSionCode
	{
		eCVS_AndroidMarket,
		eCVS_Tstore,
		eCVS_KT,
		eCVS_Apple,
		eCVS_CHN_TALRORIX_GPUS,
	}

	public enum QualityType
	{
		QT_Low,
		QT_High,
	}

	public enum eNOTICESLOT
	{
		eNSLOT_BELOW,
		eNSLOT_MIDDLE,
	}

	public static class GameSetting
	{
		public static bool LoadXml				= true;
		public static bool QuickMissionClear	= false;
		public static bool BrotherAutoHealing	= false;
		public static bool ElderBattleHealing	= false;
	}

	public static ushort gGameMode				= GLOBALENUM.NONE;

	// The loading type is accepted for the callers' sake; only the mode is kept.
	public static void OnChangeGameMode(eGameMode eMode, eLoadingType eLoading)
	{
		OnChangeGameMode((int)eMode, (int)eLoading);
	}

	public static void OnChangeGameMode(int nMode, int nLoading)
	{
		gGameMode = (ushort)nMode;
	}

	// Server addresses read ClientVersionClass, which the start sets from its options.
	public static string g_szAuthIPAddr			{ get { return ClientVersionClass.SZ_SERVER_IP; } }
	public static int g_dwAuthPort				{ get { return (int)ClientVersionClass.AUTHPORT; } }
	public static string g_szSessionIPAddr		{ get { return ClientVersionClass.SZ_SERVER_IP; } }
	public static int g_dwSessionPort			{ get { return (int)ClientVersionClass.SESSIONPORT; } }
	public static byte g_bWorldID				{ get { return ClientVersionClass.WORLD_ID; } }
	public static eClientVerSionCode ECVC		{ get { return ClientVersionClass._eCVC; } }

	public static uint g_dwVersion				= 1083;
	public static ushort g_wProtocolVersoin		= (ushort)ePacketIDBase.PROTOCOL_VERSION;
	public static string g_szVersion			= "1083";
	public static string g_szPushKey			= string.Empty;
	public static string g_szAgreeText			= string.Empty;
	public static string g_szAgree2Text			= string.Empty;
	public static string g_szAgree3Text			= string.Empty;

	public static RSSystemInfo g_SystemInfo		= new RSSystemInfo();
	public static DataSaveLoad g_LocalFile		= new DataSaveLoad();
	public static NoticeMgr g_NoticeMgr;

	public static SetItemEffectAbility m_pBrotherSetItemEffectAbility	= new SetItemEffectAbility();
	public static SetItemEffectAbility m_pElderSetItemEffectAbility	= new SetItemEffectAbility();

	// Options (copied from MyOption/NewMyOption); volumes run 0..10.
	public static bool g_flagSound				= true;
	public static bool g_flagPushMessage		= true;
	public static bool g_flagEnableBgmVolume	= true;
	public static bool g_flagEnableEffectVolume	= true;
	public static bool g_flagOptimization		= false;
	public static byte g_bBgmVolume				= 10;
	public static byte g_bEffectVolume			= 10;
	public static byte g_nQualityOption			= (byte)PlayerPrefs.GetInt("QualityOption", (int)QualityType.QT_High);	// as SaveQualityOption left it

	public static bool g_BLoaded;
	public static bool g_flagInGame;
	public static bool g_flagScheduleExtension;
	public static bool g_flagPrevEffectLoad;
	public static bool g_flagShowConnentImg		= true;
	public static bool g_flagResult;
	public static bool g_flagFirstGameState;
	public static bool g_Once;
	public static bool m_bLoginCheckBeginerToolTip;
	public static bool m_flagMakeName;
	public static bool FlagSetAchievementOnce	= true;
	public static bool BInGuild;
	public static ushort g_wCurMissionId;
	public static int g_nDefaultAniNo;

	public static void SaveQualityOption(byte bQuality)
	{
		g_LocalFile.SavePrefsforInt("QualityOption", bQuality);
	}

	// Only the store builds have a purchase path (CAppPurchaseUI.purchaseProductPopup).
	public static bool IsHaveInAppBilling()
	{
		return ECVC == eClientVerSionCode.eCVS_Tstore || ECVC == eClientVerSionCode.eCVS_KT || ECVC == eClientVerSionCode.eCVS_AndroidMarket;
	}

	public static void GabageCollect()
	{
		System.GC.Collect();
	}

	public static void UnLoadUnusedAssets()
	{
		Resources.UnloadUnusedAssets();
	}
}

public static class GLOBALENUM
{
	public const ushort NONE = 0;
}

public static class GlobalDefine
{
	// Same numbering as GameMode (Fieldcrast.cs): BATTLE = 5.
	public enum eGameMode
	{
		eGM_Battle	= 5,
	}
}
