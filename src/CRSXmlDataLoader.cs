/*
 * Loads game data tables from XML resources into global manager objects at startup. Awake fills
 * the language-to-prefix map, and Start must follow it, because the string table's file name is
 * built from that map. Start loads the localized string table first and the guild battle constants
 * second. Only when GlobalData.GameSetting.LoadXml is set does it then load the template tables.
 * Most template loaders follow the same steps: create the target manager if it is null, fill it
 * through LoadXmlData (which calls CRSXmlDataAccesor.LoadData), then call its AfterLoadXml.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;


[System.Serializable]
public class CRSXmlDataLoader
{
	/// <summary>
	/// Maps a system language to the prefix of the string file name. Any language missing here
	/// falls back to the ENG prefix in LoadXml_StringData.
	/// </summary>
	SerializableDictionary<SystemLanguage, string> _LocalCountry = new SerializableDictionary<SystemLanguage, string>();

	string SZ_STRINGMANAGER = "StringManager";
	string SZ_GUILDBATTLE_CONST_DATA = "GuildBattleConstData";
	
	string SZ_ACHIEVEMENT_TEMPLATE_DATA = "AchievementTemplate";
	string SZ_BALANCE_TEMPLATE_DATA = "BalanceTemplate";
	string SZ_COURSESCHEDULE_TEMPLATE_DATA = "CourseScheduleTemplate";
	string SZ_MISSION_TEMPLATE_DATA = "MissionTemplate";
	string SZ_EVENT_TEMPLATE_DATA = "EventTemplate";
	string SZ_EVENT_TEMPLATE_Reward_DATA = "EventTemplateReward";
	string SZ_NPC_TEMPLATE_DATA = "NpcTemplate";
	string SZ_ITEM_TEMPLATE_DATA = "ItemTemplate";
	string SZ_PLACE_TEMPLATE_DATA = "PlaceTemplate";
	string SZ_PLACENPC_TEMPLATE_DATA = "PlaceNpcTemplate";
	string SZ_SCHDULE_TEMPLATE_DATA = "ScheduleTemplate";
	string SZ_YBTALK_TEMPLATE_DATA = "YBTalkTemplate";
	string SZ_SISTERIMAGETALK_TEMPLATE_DATA = "SisterImageTalkTemplate";
	string SZ_GUIDEMISSION_TEMPLATE_DATA = "GuideMissionTemplate";

	public CRSXmlDataLoader()
	{
	}

	public void Awake()
	{
		// The ContainsKey check means a repeated Awake call does not try to add the Chinese key a
		// second time.
		if( !_LocalCountry.ContainsKey( SystemLanguage.Chinese))
		{
			_LocalCountry.Add( SystemLanguage.Chinese, "CHN");
		}
	}

	public void Start()
	{
		// Strings and guild battle constants always load. The template tables below depend on the
		// LoadXml setting.
		LoadXml_StringData();
        LoadXml_GameConstData();

		if (GlobalData.GameSetting.LoadXml)
		{

			////////////////////////////////////
			// 아이템 템플릿 - 아이템 인벤토리
			LoadXml_ItemTemplate();
			LoadXml_MissionTemplateData();
			LoadXml_CourseScheduleTemplateData();
			LoadXml_BalanceTemplateData();
			LoadXml_AchievementTemplateData();
			LoadXml_EventTemplateData();
			LoadXml_NpcTemplate();
			LoadXml_RoomInfo();
			LoadXml_RoomNpcInfo();
			LoadXml_ScheduleTemplate();
			LoadXml_EventRewardTemplateData();
			LoadXml_YBTalkTemplate();
			LoadXml_SisterImageTalkTemplate();
			LoadXml_GuideMissionTemplate();
		}
	}

	public void LoadXml_StringData()
	{
		string szCountry = null;
		// The current system language is looked up in the map to build the file name. For example,
		// Chinese gives "CHN_StringManager", and a language not in the map gives
		// "ENG_StringManager".
		if ( _LocalCountry.ContainsKey( StringData.GetSystemLanguage()))
		{
			szCountry = _LocalCountry[ StringData.GetSystemLanguage() ];
		}
		else
		{
			szCountry = "ENG";
		}
		szCountry += "_";

		LoadXmlData<SerializableDictionary<byte, StringSubTypeManager>>( ref StringManager.m_DataList, szCountry + SZ_STRINGMANAGER);
		
		// StringData.Init runs only after StringManager.m_DataList has been filled, so it sees the
		// loaded table.
		StringData.Init ();
    }


   

    public void LoadXml_GameConstData()
    {
        {
            // The guild battle manager is created if it is missing, so that its
            // _GuildBattleConstInfo field can be passed by ref. Only that field is loaded from
            // XML, so the rest of the manager keeps its current state.
            if (SingleTon.MyChar.m_GuildBattleInfoMgr == null)//길드 전투 인포
                SingleTon.MyChar.m_GuildBattleInfoMgr = new GuildBattleInfoMgr();
            LoadXmlData<GuildBattleConstInfoMgr>(ref SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleConstInfo, SZ_GUILDBATTLE_CONST_DATA);//길드 전투 
        }

    }


    //////////////////////////// 업적	
    public void LoadXml_AchievementTemplateData()
    {
        // A fresh manager is created only when none exists. Because it is passed by ref, LoadData
        // may replace the instance that GlobalData holds. AfterLoadXml is then called on whichever
        // object the global field refers to after the load.
        if (GlobalData.g_AchievementTemplateMgr == null)
            GlobalData.g_AchievementTemplateMgr = new AchievementTemplateMgr();
        LoadXmlData<AchievementTemplateMgr>(ref GlobalData.g_AchievementTemplateMgr, SZ_ACHIEVEMENT_TEMPLATE_DATA);
        // Post-processing runs after the load so it works on the loaded contents. The other
        // template loaders follow the same pattern.
        GlobalData.g_AchievementTemplateMgr.AfterLoadXml();
    }
	public void LoadXml_BalanceTemplateData()
	{
		if( GlobalData.g_AchievementTemplateMgr == null)
			GlobalData.g_AchievementTemplateMgr = new AchievementTemplateMgr();
		// Unlike the other template loaders, no AfterLoadXml call follows this load.
		LoadXmlData<BalanceTemplateMgr>( ref GlobalData.g_BalanceTemplateMgr, SZ_BALANCE_TEMPLATE_DATA);
	}

	//////////////////////////// 이벤트	
	public void LoadXml_EventTemplateData()
	{
		if( GlobalData.g_EventTemplateMgr == null)
			GlobalData.g_EventTemplateMgr = new EventTemplateMgr();
		LoadXmlData<EventTemplateMgr>( ref GlobalData.g_EventTemplateMgr, SZ_EVENT_TEMPLATE_DATA);

		GlobalData.g_EventTemplateMgr.AfterLoadXml();
	}

	//////////////////////////// 이벤트 이수보상
	public void LoadXml_EventRewardTemplateData()
	{
		if( GlobalData.g_EventRewardTemplateMgr == null)
			GlobalData.g_EventRewardTemplateMgr = new EventRewardTemplateMgr();
		LoadXmlData<EventRewardTemplateMgr>( ref GlobalData.g_EventRewardTemplateMgr, SZ_EVENT_TEMPLATE_Reward_DATA);

		GlobalData.g_EventRewardTemplateMgr.AfterLoadXml();
	}

	/////////////////////////// 미션
	public void LoadXml_MissionTemplateData()
	{
		if( GlobalData.g_MissionTemplateMgr == null)
			GlobalData.g_MissionTemplateMgr = new MissionTemplateMgr();
		LoadXmlData<MissionTemplateMgr>( ref GlobalData.g_MissionTemplateMgr, SZ_MISSION_TEMPLATE_DATA);
		GlobalData.g_MissionTemplateMgr.AfterLoadXml();
	}

    ////////////////////////// 수업	
    public void LoadXml_CourseScheduleTemplateData()
    {
        if (GlobalData.g_CourseTemplateMgr == null)
        {
            GlobalData.g_CourseTemplateMgr = new CourseTemplateMgr();
        }
        LoadXmlData<CourseTemplateMgr>(ref GlobalData.g_CourseTemplateMgr, SZ_COURSESCHEDULE_TEMPLATE_DATA);
        GlobalData.g_CourseTemplateMgr.AfterLoadXml();
    }

	//	NPC템플릿(NPC 속성)
	public void LoadXml_NpcTemplate()
	{
		if( GlobalData.g_NpcTemplateMgr == null)
			GlobalData.g_NpcTemplateMgr = new NpcTemplateMgr();
		LoadXmlData<NpcTemplateMgr>( ref GlobalData.g_NpcTemplateMgr, SZ_NPC_TEMPLATE_DATA);
		
		GlobalData.g_NpcTemplateMgr.AfterLoadXml();
	}

	// 아이템 템플릿 - 아이템 인벤토리
	public void LoadXml_ItemTemplate()
	{
		if( GlobalData.g_ItemTemplateMgr == null)
			GlobalData.g_ItemTemplateMgr = new ItemTemplateMgr();
		LoadXmlData<ItemTemplateMgr>( ref GlobalData.g_ItemTemplateMgr, SZ_ITEM_TEMPLATE_DATA);
		
		GlobalData.g_ItemTemplateMgr.AfterLoadXml();
	}

	//	장소 기본값(방이 꾸며 지기 전)
	public void LoadXml_RoomInfo()
	{
		if( GlobalData.g_PlaceDataTemplateMgr == null)
			GlobalData.g_PlaceDataTemplateMgr = new PlaceDataTemplateMgr();
		LoadXmlData<PlaceDataTemplateMgr>( ref GlobalData.g_PlaceDataTemplateMgr, SZ_PLACE_TEMPLATE_DATA);

		GlobalData.g_PlaceDataTemplateMgr.AfterLoadXml();
	}

	// 룸 NPC 정보
	public void LoadXml_RoomNpcInfo()
	{
		if( GlobalData.g_PlaceNpcTemplateMgr == null)
			GlobalData.g_PlaceNpcTemplateMgr = new PlaceNpcTemplateMgr();
		LoadXmlData<PlaceNpcTemplateMgr>( ref GlobalData.g_PlaceNpcTemplateMgr, SZ_PLACENPC_TEMPLATE_DATA);

		GlobalData.g_PlaceNpcTemplateMgr.AfterLoadXml();
	}

	//	이벤트 보고서 / 공지사항 리소스명
	public void LoadXml_ScheduleTemplate()
	{
		if( GlobalData.g_ScheduleTemplateMgr == null)
			GlobalData.g_ScheduleTemplateMgr = new ScheduleTemplateMgr();
		LoadXmlData<ScheduleTemplateMgr>( ref GlobalData.g_ScheduleTemplateMgr, SZ_SCHDULE_TEMPLATE_DATA);
		
		GlobalData.g_ScheduleTemplateMgr.AfterLoadXml();
	}

	// 부부채팅
	public void LoadXml_YBTalkTemplate()
	{
		if( GlobalData.g_YBTalkTemplateMgr == null)
			GlobalData.g_YBTalkTemplateMgr = new YBTalkTemplateMgr();

		LoadXmlData<YBTalkTemplateMgr>( ref GlobalData.g_YBTalkTemplateMgr, SZ_YBTALK_TEMPLATE_DATA);
		GlobalData.g_YBTalkTemplateMgr.AfterLoadXml();
	}

	//동서이미지 대화
	public void LoadXml_SisterImageTalkTemplate()
	{
		if( GlobalData.g_SisterImageTalkTemplateMgr == null)
			GlobalData.g_SisterImageTalkTemplateMgr = new SisterImageTalkTemplateMgr();

		LoadXmlData<SisterImageTalkTemplateMgr>( ref GlobalData.g_SisterImageTalkTemplateMgr, SZ_SISTERIMAGETALK_TEMPLATE_DATA);
		GlobalData.g_SisterImageTalkTemplateMgr.AfterLoadXml();
	}
	

	// 가이드 미션
	public void LoadXml_GuideMissionTemplate()
	{
		if( GlobalData.g_GuideMissionTemplateMgr == null)
			GlobalData.g_GuideMissionTemplateMgr = new GuideMissionTemplateMgr();

		LoadXmlData<GuideMissionTemplateMgr>( ref GlobalData.g_GuideMissionTemplateMgr, SZ_GUIDEMISSION_TEMPLATE_DATA);
		GlobalData.g_GuideMissionTemplateMgr.AfterLoadXml();
	}

	/// <summary>
	/// Returns LoadData's success flag unchanged. The loaders in this class do not check it.
	/// </summary>
	public bool LoadXmlData<T>( ref T tAllocData, string loadfileName)
	{		
		bool result =  CRSXmlDataAccesor.LoadData<T>( ref tAllocData, loadfileName);

		return result;
	}	

	/// <summary>
	/// This overload sends an explicit directory to LoadData, along with a true flag that the
	/// two-argument overload does not pass.
	/// </summary>
	public bool LoadXmlData<T>( ref T tAllocData, string loadfileName, string szPath)
	{
		bool result =  CRSXmlDataAccesor.LoadData<T>( ref tAllocData, loadfileName, szPath, true);
		
		return result;
	}	

	/// <summary>
	/// Writes tAllocData to the named file through CRSXmlDataAccesor.SaveData. The other overload
	/// adds an explicit directory.
	/// </summary>
	public bool SaveXmlData<T>( ref T tAllocData, string loadfileName)
	{		
		bool result =  CRSXmlDataAccesor.SaveData<T>( ref tAllocData, loadfileName);

		return true;
	}	

	public bool SaveXmlData<T>( ref T tAllocData, string loadfileName, string szPath)
	{
		bool result =  CRSXmlDataAccesor.SaveData<T>( ref tAllocData, loadfileName, szPath);

		return true;
	}
	
	// DB에서 읽어온 스트링에 \n, \t를 \\n, \\t을 파싱하여 로컬스트링으로 바꿔준다.	
	void DBStringToLocalString( ref string[] arString)
	{
		// Rewrites each array element in place, turning the two-character escape sequences
		// backslash-n and backslash-t into a real newline and a real tab. For example, the text
		// A\nB becomes A, a line break, then B. An empty array leaves the loop at once.
		int iCount = arString.Length;

		for( int i = 0 ; i < iCount; ++i)
		{
			// 파싱용 문자열
			string szString = arString[i];

			// "\\" 문자가 있는지 검사
			int iIndexBackSlash = szString.LastIndexOf("\\n");

			// 뒤에 "\\" 문제가 있다.
			if( iIndexBackSlash != -1 )
			{
				// The newline replacement runs only when LastIndexOf has found at least one
				// backslash-n. Strings without one keep their text unchanged at this step.
				szString = szString.Replace("\\n", "\n");
			}

			// The tab replacement runs for every element, whether or not a newline escape was
			// found, and its result is stored back into the array.
			arString[i] = szString.Replace("\\t", "\t");
		}
	}
}
