using UnityEngine;
using System;

/// <summary>
/// Template managers and their getters, the table loaders, character prefabs and sounds.
/// </summary>
public static partial class GlobalData
{
	// Filled by CRSXmlDataLoader (passed by ref) when GameSetting.LoadXml is set, else by Read*File.
	public static ItemTemplateMgr g_ItemTemplateMgr						= new ItemTemplateMgr();
	public static NpcTemplateMgr g_NpcTemplateMgr						= new NpcTemplateMgr();
	public static AchievementTemplateMgr g_AchievementTemplateMgr		= new AchievementTemplateMgr();
	public static MissionTemplateMgr g_MissionTemplateMgr				= new MissionTemplateMgr();
	public static CourseTemplateMgr g_CourseTemplateMgr					= new CourseTemplateMgr();
	public static ScheduleTemplateMgr g_ScheduleTemplateMgr				= new ScheduleTemplateMgr();
	public static PlaceDataTemplateMgr g_PlaceDataTemplateMgr			= new PlaceDataTemplateMgr();
	public static PlaceNpcTemplateMgr g_PlaceNpcTemplateMgr				= new PlaceNpcTemplateMgr();
	public static EventTemplateMgr g_EventTemplateMgr					= new EventTemplateMgr();
	public static EventRewardTemplateMgr g_EventRewardTemplateMgr		= new EventRewardTemplateMgr();
	public static GuideMissionTemplateMgr g_GuideMissionTemplateMgr		= new GuideMissionTemplateMgr();
	public static BalanceTemplateMgr g_BalanceTemplateMgr				= new BalanceTemplateMgr();
	public static SisterImageTalkTemplateMgr g_SisterImageTalkTemplateMgr	= new SisterImageTalkTemplateMgr();
	public static YBTalkTemplateMgr g_YBTalkTemplateMgr					= new YBTalkTemplateMgr();

	// Filled at run time from packets or by the loaders below.
	public static CostTemplateMgr g_CostTemplateMgr						= new CostTemplateMgr();
	public static CharTemplateMgr g_CharTemplateMgr						= new CharTemplateMgr();
	public static EpisodeTemplateMgr g_EpisodeTemplateMgr				= new EpisodeTemplateMgr();
	public static ItemTemplateForSaleMgr g_ItemTemplateForSaleMgr		= new ItemTemplateForSaleMgr();
	public static StoreProductMgr g_StoreProductMgr						= new StoreProductMgr();
	public static SystemEventMgr g_SystemEventMgr						= new SystemEventMgr();
	public static VersionOption g_VersionOption							= new VersionOption();
	public static EffectTemplateMgr g_EffectTemplateMgr					= new EffectTemplateMgr();
	public static SoundTemplateMgr g_SoundTemplateMgr					= new SoundTemplateMgr();
	public static SisterEmotionTalkTemplate g_SisterEmotionTalkTemplate	= new SisterEmotionTalkTemplate();
	public static NumberTexture g_NumberTexture							= new NumberTexture();

	// Effect sounds play on an object kept across scenes; the BGM manager is rebound per scene.
	public static RSSoundMgr g_FXSoundMgr								= new RSSoundMgr(NewKeptObject("FXSoundMgr"));
	public static RSSoundMgr g_GBMSoungMgr;

	// Resource paths that no data names: the elder's prefab and the prefab every battle map uses.
	private const string SZ_ELDER_PREFAB	= "Object/CharacterObject/Elder";
	private const string SZ_MAP_PREFAB		= "Object/Map/BattleMap";

	private static MapTemplateMgr s_MapTemplateMgr = new MapTemplateMgr();
	private static UnityEngine.Object s_ElderPrefab;

	private static GameObject NewKeptObject(string szName)
	{
		GameObject pObject = new GameObject(szName);
		UnityEngine.Object.DontDestroyOnLoad(pObject);
		return pObject;
	}

	public static ItemTemplate GetItemTemplate(ushort wRefID)				{ return g_ItemTemplateMgr.GetItemTemplate(wRefID); }
	public static ItemTemplate GetItemTemplate(ItemTemplate.eSpecialItem eItem)	{ return GetItemTemplate((ushort)eItem); }
	public static NpcTemplate GetNpcTemplate(ushort wNpcType)				{ return g_NpcTemplateMgr.GetNpcTemplate(wNpcType); }
	public static ScheduleTemplate GetScheduleTemplate(ushort wRefID)		{ return g_ScheduleTemplateMgr.GetScheduleTemplate(wRefID); }
	public static CourseTemplate GetCourseTemplate(ushort wRefID)			{ return g_CourseTemplateMgr.GetCourseTemplate(wRefID); }
	public static PlaceDataTemplate GetPlaceDataTemplate(ushort wRefID)		{ return g_PlaceDataTemplateMgr.GetPlaceDataTemplate(wRefID); }
	public static PlaceNpcTemplate GetPlaceNpcTemplate(ushort wRefID)		{ return g_PlaceNpcTemplateMgr.GetPlaceNpcTemplate(wRefID); }
	public static MissionTemplate GetMissionTemplate(ushort wRefID)			{ return g_MissionTemplateMgr.GetMissionTemplate(wRefID); }
	public static EventTemplate GetEventTemplate(ushort wRefID)				{ return g_EventTemplateMgr.GetEventTemplate(wRefID); }
	public static AchievementTemplate GetAchievementTemplate(ushort wID)	{ return g_AchievementTemplateMgr.GetTemplate(wID); }

	/// <summary>
	/// A battle map is the place with the same id (background and ground textures) on the shared
	/// battle map prefab; built once per id.
	/// </summary>
	public static MapTemplate GetMapTemplateData(ushort wMapID)
	{
		MapTemplate pMapTemplate = s_MapTemplateMgr.GetMapTemplate(wMapID);
		if (pMapTemplate == null)
		{
			pMapTemplate = new MapTemplate();
			pMapTemplate.SetUpInfo(wMapID, 2, 0, string.Empty, string.Empty, 1);
			pMapTemplate.m_szPrefabResource = SZ_MAP_PREFAB;
			PlaceDataTemplate pPlace = GetPlaceDataTemplate(wMapID);
			if (pPlace != null)
			{
				pMapTemplate.SetBattleMapResource(pPlace.m_szTexture1, pPlace.m_szTexture2);
				pMapTemplate.m_pPlaceData = pPlace;
			}
			s_MapTemplateMgr.AddMapTemplate(pMapTemplate);
		}
		return pMapTemplate;
	}

	public static CharTemplate LoadCharTemplate(ushort wID, string szPrefabPath)
	{
		CharTemplate pTemplate = g_CharTemplateMgr.GetCharTemplate(wID);
		if (pTemplate == null)
		{
			pTemplate = new CharTemplate();
			pTemplate.SetUpInfo(wID, 0, 0, string.Empty, string.Empty);
			g_CharTemplateMgr.AddCharTemplate(pTemplate);
		}
		pTemplate.LoadPrefab(szPrefabPath);
		return pTemplate;
	}

	public static bool CheckLoadCharTemplate(ushort wID)
	{
		return g_CharTemplateMgr.GetCharTemplate(wID) != null;
	}

	// Drops every character template except the player's own brother (id 1).
	public static void UnLoadBrother()
	{
		foreach (CharTemplate pTemplate in g_CharTemplateMgr.GetList())
		{
			if (pTemplate.m_wRefID != 1)
				g_CharTemplateMgr.RemoveCharTemplate(pTemplate.m_wRefID);
		}
	}

	public static UnityEngine.Object GetElderPrefab()
	{
		if (s_ElderPrefab == null)
			s_ElderPrefab = AssetBundleModule.Load(SZ_ELDER_PREFAB, typeof(GameObject));
		return s_ElderPrefab;
	}

	public static void UnLoadElder()
	{
		s_ElderPrefab = null;
	}

	// Effects by id: 1-3 and 10-11 play on the brother, 5 is the elder's hit seen through the
	// camera (kind 1).
	public static void LoadEffectTemplateData()
	{
		foreach (ushort wID in new ushort[] { 1, 2, 3, 5, 10, 11 })
			g_EffectTemplateMgr.CreateEffectTemplate(wID, 0, (byte)(wID == 5 ? 1 : 0), "Effect/Prefab/Effect" + wID, 1.0f);
	}

	// Sound templates are type 1 (BGM) or 2 (effect), loaded from "Sound/FX/<id>".
	private static void CreateFXSound(ushort wFirst, ushort wLast, RSSoundMgr pSoundMgr)
	{
		for (ushort wID = wFirst; wID <= wLast; wID++)
		{
			SoundTemplate pTemplate = g_SoundTemplateMgr.CreateSoundTemplate(wID, 2, "Sound/FX/" + wID);
			if (pSoundMgr != null)
				pSoundMgr.CreateRSSound(pTemplate);
		}
	}

	// UI sounds 1000-1023 (1000 button, 1005 open, 1008 clock, 1009 complete, 1010 failed ...).
	public static void LoadSoundTemplateData()
	{
		CreateFXSound(1000, 1023, g_FXSoundMgr);
	}

	public static void OnLoadMissionSound()
	{
		CreateFXSound(1008, 1010, g_FXSoundMgr);
	}

	// Sister voice lines played by BrotherAnimation.
	public static void OnLoadEtcSound()
	{
		CreateFXSound(5001, 5036, g_FXSoundMgr);
	}

	// Battle sounds: the objects play them on their own sound managers.
	public static void OnLoadElderObjectSound()
	{
		CreateFXSound(1, 11, null);
		CreateFXSound(91, 91, null);
	}

	public static void OnLoadBrotherObjectSound()
	{
		CreateFXSound(30, 30, null);
		CreateFXSound(32, 32, null);
		CreateFXSound(90, 93, null);
		CreateFXSound(120, 135, null);
	}

	// A mob fights the elder as a brother does and uses the same sounds, whatever its kind.
	public static void OnLoadMobObjectSound(byte bKind)
	{
		OnLoadBrotherObjectSound();
	}

	public static void SetBGMSoundMgr(GameObject pObject)
	{
		g_GBMSoungMgr = new RSSoundMgr(pObject);
	}

	/// <summary>
	/// Reads the tab-separated table "TextData/&lt;name&gt;" (text path, used only when
	/// GameSetting.LoadXml is off). Rows whose first column is not a number are skipped; that
	/// column is the row id.
	/// </summary>
	private static void ReadTable(string szName, Action<ushort, string[]> pAddRow)
	{
		foreach (string szLine in g_LocalFile.ReadFileFromResource(szName).Split('\n'))
		{
			string[] arColumn = szLine.TrimEnd('\r').Split('\t');
			ushort wID;
			if (arColumn.Length > 1 && ushort.TryParse(arColumn[0], out wID))
				pAddRow(wID, arColumn);
		}
	}

	public static void ReadItemListFile()
	{
		ReadTable("ItemTemplate", (wID, arRow) => { ItemTemplate p = new ItemTemplate(); p.SetUpInfo(wID, arRow); g_ItemTemplateMgr.AddItemTemplate(p); });
	}

	public static void ReadMissionListFile()
	{
		ReadTable("MissionTemplate", (wID, arRow) => { MissionTemplate p = new MissionTemplate(); p.SetUpInfo(wID, arRow); g_MissionTemplateMgr.AddMissionTemplate(p); });
	}

	public static void ReadCourseFile()
	{
		ReadTable("CourseScheduleTemplate", (wID, arRow) => { CourseTemplate p = new CourseTemplate(); p.SetUpInfo(wID, arRow); g_CourseTemplateMgr.AddCourseTemplate(p); });
	}

	public static void ReadBalanceFile()
	{
		ReadTable("BalanceTemplate", (wID, arRow) => { BalanceTemplate p = new BalanceTemplate(); p.SetUpInfo(wID, arRow); g_BalanceTemplateMgr.AddBalanceTemplate(p); });
	}

	public static void ReadAchievementFile()
	{
		ReadTable("AchievementTemplate", (wID, arRow) => { AchievementTemplate p = new AchievementTemplate(); p.SetUpInfo(wID, arRow); g_AchievementTemplateMgr.AddTemplate(p); });
	}

	public static void ReadEventRewardListFile()
	{
		ReadTable("EventTemplateReward", (wID, arRow) => { EventRewardTemplate p = new EventRewardTemplate(); p.SetUpInfo(wID, arRow); g_EventRewardTemplateMgr.AddEventRewardTemplate(p); });
	}

	public static void ReadNpcListFile()
	{
		ReadTable("NpcTemplate", (wID, arRow) => g_NpcTemplateMgr.AddNpcTemplate(new NpcTemplate(arRow)));
	}

	public static void ReadPlaceDataFile()
	{
		ReadTable("PlaceTemplate", (wID, arRow) => { PlaceDataTemplate p = new PlaceDataTemplate(); p.SetUpInfo(wID, arRow); g_PlaceDataTemplateMgr.AddPlaceDataTemplate(p); });
	}

	public static void ReadPlaceNpcFile()
	{
		ReadTable("PlaceNpcTemplate", (wID, arRow) => { PlaceNpcTemplate p = new PlaceNpcTemplate(); p.SetUpInfo(wID, arRow); g_PlaceNpcTemplateMgr.AddPlaceNpcTemplate(p); });
	}

	public static void ReadScheduleFile()
	{
		ReadTable("ScheduleTemplate", (wID, arRow) => g_ScheduleTemplateMgr.AddScheduleTemplate(new ScheduleTemplate(wID, arRow)));
	}

	public static void ReadEventListFile()
	{
		ReadTable("EventTemplate", (wID, arRow) => { EventTemplate p = new EventTemplate(); p.SetUpInfo(wID, arRow); g_EventTemplateMgr.AddEventTemplate(p); });
	}

	// The couple-talk rows only exist in the XML form (all string fields, no row parser).
	public static void ReadYBTalkFile()
	{
		CRSXmlDataAccesor.LoadData<YBTalkTemplateMgr>(ref g_YBTalkTemplateMgr, "YBTalkTemplate");
		g_YBTalkTemplateMgr.AfterLoadXml();
	}
}
