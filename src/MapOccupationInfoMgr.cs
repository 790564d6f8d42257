/*
 * Keeps the client's view of guild-occupied places: one MapOccupationInfo per place, indexed by
 * place ID and also kept in five per-area lists sorted for display, plus a list of places held by
 * the player's own guild. AddData and RemoveData keep the dictionary and lists in step, and adding
 * a place that exists replaces it. Per-area guild battle times are stored as
 * GuildBattleTimeTableInfo entries that format themselves for display, and MapOccupationDetailInfo
 * holds the detail of one place.
 */
using UnityEngine;
using System.Collections;

public class MapOccupationInfo
{
	private bool					_bBuy;
	private bool					_bInGuildBattle;
	private ushort					_wPlaceID;
	private uint					_dwGuildID;
	private uint					_dwTollMoney;
	
	private PlaceDataTemplate		_PlaceInfo;
	private VALRERENSprite				_PlaceIcon;
	
	public MapOccupationInfo(PlaceDataTemplate refPlaceData)
	{
		_PlaceInfo 			= refPlaceData;
		_bBuy				= false;
		_bInGuildBattle		= false;
		
		// Goes through the property, which sets _bBuy back to true, overriding the false assigned
		// above.
		DwGuildID				= 0;//자유
		_dwTollMoney		= 0;
	}
	
	
	// property information
	//---------------------------------------------------------------------------------------------
	
	public bool BBuy
	{
		get{ return _bBuy;	}
	}
	
	public bool GuildBattleEnable
	{
		get{ return _bInGuildBattle;	}
		set{ _bInGuildBattle = value;		}	
	}
	
	public uint DwGuildID
	{
		get{ return _dwGuildID;	}
		// Each write recomputes _bBuy: guild ID 0 gives true, anything else false.
		set	{ 
			_dwGuildID 	= value;
			if(_dwGuildID == 0){
				_bBuy = true;
			}
			else{
				_bBuy = false;
			}
		}
	}
	
	public PlaceDataTemplate PlaceInfo
	{
		get{ return _PlaceInfo;	}
		set	{ _PlaceInfo 	= value;		}
	}
	
	public ushort PlaceID
	{
		// Read through PlaceInfo, so PlaceInfo must be set.
		get{ return _PlaceInfo.m_wRefID;	}
	}
	
	public uint DwTollMoney
	{
		get{ return _dwTollMoney;	}
		set	{ _dwTollMoney 	= value;		}
	}
	
	public VALRERENSprite PlaceIcon
	{
		get{ return _PlaceIcon;	}
		set { _PlaceIcon = value; }
	}
}

public class MapOccupationDetailInfo
{
	public ushort		wMapID;
	public uint 		dwOccupationGuildID;	//점령한 길드ID
	public uint 		dwTollMoney;			//수수료
	public string		szGuildName;			//길드이름
	
	// 길드 마스터 정보
	public uint			dwMasterID;				//길드 마스터 ID
	public string		szMasterName;			//길드 마스터 이름
	public ushort		wMasterLevel;			//길드 마스터 레벨
	
	public uint			dwRank;					//길드 발전순위
	public ushort		wMemberCount;			//길드인원
	public ushort		wMapOccupationCount;	//보유 맵 수
	public byte			bInGuildBattle;			//길드전 참여중 0,1
	
	public RSTime 		dateOccupation;			//점령시간
	
	public MapOccupationDetailInfo() { }
	
	/// <summary>
	/// Clears every field except dateOccupation, which keeps its last value.
	/// </summary>
	public void reset()
	{
		wMapID = 0;
		dwOccupationGuildID = 0;
		dwTollMoney = 0;
		szGuildName = string.Empty;
		dwMasterID = 0;
		szMasterName = string.Empty;
		wMasterLevel = 0;
		dwRank = 0;
		wMemberCount = 0;
		wMapOccupationCount = 0;
		bInGuildBattle = 0;
	}
}

public class GuildBattleTimeTableInfo
{
	public byte				bStartDayOfWeek;		//길드전 시작요일 (0:일요일,1:월요일,2:화요일, 3:수요일, 4:목요일, 5:금요일, 6:토요일)
	public byte				bStartHour;				//길드전 시작시간(시)
	public byte				bStartMinute;			//길드전 시작시간(분)
	public byte				bEndHour;				//길드전 끝나는 시간(시)
	public byte				bEndMinute;				//길드전 끝나는 시간(분)
	
	/// <summary>
	/// Built on the first ToString call and never rebuilt, so later field changes do not show.
	/// </summary>
	private string			szTime;
	public GuildBattleTimeTableInfo() { }
	
	/// <summary>
	/// Declared without override, so only calls through a GuildBattleTimeTableInfo reference reach
	/// it; string concatenation and object-typed calls use object.ToString.
	/// </summary>
	public string ToString()
	{
		if(szTime == null)
		{
			string szDay = string.Empty;
			string szStartHour = StringData.GetStringData(StringData.MapOccupationInfoMgr_0, bStartHour.ToString());
			string szStartMinute = StringData.GetStringData(StringData.PositiveEffect_2, bStartMinute.ToString());
			
			string szEndHour = StringData.GetStringData(StringData.MapOccupationInfoMgr_0, bEndHour.ToString());
			string szEndMinute = StringData.GetStringData(StringData.PositiveEffect_2, bEndMinute.ToString());
			
			// Days 0 to 6 pick strings MapOccupationInfoMgr_1 to _7; any other value leaves the
			// day empty.
			switch(bStartDayOfWeek)
			{
			case 0:
				szDay		= StringData.GetStringData(StringData.MapOccupationInfoMgr_1);
				break;
			case 1:
				szDay		= StringData.GetStringData(StringData.MapOccupationInfoMgr_2);
				break;
			case 2:
				szDay		= StringData.GetStringData(StringData.MapOccupationInfoMgr_3);
				break;
			case 3:
				szDay		= StringData.GetStringData(StringData.MapOccupationInfoMgr_4);
				break;
			case 4:
				szDay		= StringData.GetStringData(StringData.MapOccupationInfoMgr_5);
				break;
			case 5:
				szDay		= StringData.GetStringData(StringData.MapOccupationInfoMgr_6);
				break;
			case 6:
				szDay		= StringData.GetStringData(StringData.MapOccupationInfoMgr_7);
				break;
			}
			
			szTime = szDay + " " + szStartHour + " " + szStartMinute + " ~ " + szEndHour + " " + szEndMinute;
		}
		
		return szTime;
	}
}


public class MapOccupationInfoMgr : DataMgrInterface<MapOccupationInfo>
{
	/// <summary>
	/// Holds every entry; the area lists are sorted views over the same objects.
	/// </summary>
	private SerializableDictionary<ushort, MapOccupationInfo>	_mapData;
	
	private System.Collections.Generic.List<MapOccupationInfo>	_arArea1;
	private System.Collections.Generic.List<MapOccupationInfo>	_arArea2;
	private System.Collections.Generic.List<MapOccupationInfo>	_arArea3;
	private System.Collections.Generic.List<MapOccupationInfo>	_arArea4;
	private System.Collections.Generic.List<MapOccupationInfo>	_arArea5;
	
	/// <summary>
	/// Indexed by area minus one; padding slots are null.
	/// </summary>
	public System.Collections.Generic.List<GuildBattleTimeTableInfo>	_arBattleTimeTable;
	public MapOccupationDetailInfo										_MapOccupationDetail;
	
	/// <summary>
	/// Filled only in AddData, when the entry's guild equals the player's guild at that moment.
	/// </summary>
	private System.Collections.Generic.List<MapOccupationInfo>	_arOccupationPlace;	// 내가 점령한 맵 리시트
	
	public MapOccupationInfoMgr()
	{ 
		_mapData 				= new SerializableDictionary<ushort, MapOccupationInfo>();
		
		_arArea1				= new System.Collections.Generic.List<MapOccupationInfo>();
		_arArea2				= new System.Collections.Generic.List<MapOccupationInfo>();
		_arArea3				= new System.Collections.Generic.List<MapOccupationInfo>();
		_arArea4				= new System.Collections.Generic.List<MapOccupationInfo>();
		_arArea5				= new System.Collections.Generic.List<MapOccupationInfo>();
		_arBattleTimeTable		= new System.Collections.Generic.List<GuildBattleTimeTableInfo>();
		
		_arOccupationPlace 		= new System.Collections.Generic.List<MapOccupationInfo>();
		_MapOccupationDetail	= new MapOccupationDetailInfo();
	}
	
	
	public System.Collections.Generic.List<MapOccupationInfo> ArOccupationPlace
	{
		get { return _arOccupationPlace; }
	}
	
	
	
	public void delBattleTimeTable(){ _arBattleTimeTable.Clear(); }
	/// <summary>
	/// Areas are 1-based. Pads with null until index nArea-1 exists, then stores there; an empty
	/// list with nArea 3 becomes [null, null, pInfo]. An existing slot is overwritten.
	/// </summary>
	public void addBattleTimeTable(int nArea, GuildBattleTimeTableInfo pInfo)
	{ 
		if(_arBattleTimeTable.Count > nArea-1) {
			_arBattleTimeTable[nArea-1] = pInfo;
		}
		else {
			_arBattleTimeTable.Add(null);
			addBattleTimeTable(nArea, pInfo);
		}
	}
	
	/// <summary>
	/// Null for an area never set or only padded.
	/// </summary>
	public GuildBattleTimeTableInfo getBattleTimeTable(int nArea)
	{
		if(_arBattleTimeTable.Count > nArea-1) {
			return _arBattleTimeTable[nArea-1];
		}
		
		return null;
	}
	
	/// <summary>
	/// Areas 1 to 5 select their list; any other number falls back to area 1. The live list is
	/// returned, so edits change the manager's data.
	/// </summary>
	public System.Collections.Generic.List<MapOccupationInfo> getListByArea(int nArea)
	{
		switch(nArea)
		{
		case 1:
			return _arArea1;
		case 2:
			return _arArea2;
		case 3:
			return _arArea3;
		case 4:
			return _arArea4;
		case 5:
			return _arArea5;
		default:
			return _arArea1;
		}
	}
	
	//---------------------------------------------------------------------------------------------
	
	public MapOccupationInfo GetData(ushort wRefID)
	{ 
		if(!_mapData.ContainsKey(wRefID))
		{ 
			return null;
		}
		return _mapData[wRefID];	
	}
	
	private void RemoveExist(ref System.Collections.Generic.List<MapOccupationInfo> refArArea, MapOccupationInfo pMapOccupationTemplate)
	{
		if (refArArea.Contains(pMapOccupationTemplate))
		{ 
			refArArea.Remove(pMapOccupationTemplate);
		}
	}
	
	/// <summary>
	/// Free places first by place ID ascending, then occupied places with the player's guild first,
	/// then by guild ID ascending. E.g. free 10, free 4, place 7 of the player's guild 30 and place
	/// 2 of guild 12 sort as 4, 10, 7, 2. A null side compares equal.
	/// </summary>
	private int MapOccupationListComparer (MapOccupationInfo lft_Map, MapOccupationInfo rht_Map)
	{
		if(rht_Map == null || lft_Map == null)
		{
			return 0;
		}
		else
		{
			if(rht_Map.BBuy && lft_Map.BBuy)
			{
				int nLeft = lft_Map.PlaceID;
				int nRight = rht_Map.PlaceID;
				
				return nLeft - nRight;
			}
			else if(rht_Map.BBuy && !lft_Map.BBuy)
			{
				// Returning true.CompareTo(false), which is positive, puts the right-hand free
				// place first.
				bool lft = false;
				bool rht = true;
				
				return rht.CompareTo(lft);
			}
			else if(!rht_Map.BBuy && lft_Map.BBuy)
			{
				bool lft = true;
				bool rht = false;
				
				return rht.CompareTo(lft);
			}
			else
			{
				// The player's guild is read at sort time, and lists are sorted only in AddData,
				// so a later guild change does not reorder them.
				if (SingleTon.MyChar.m_MyGuild != null)
				{
					if(SingleTon.MyChar.m_MyGuild.m_dwID == rht_Map.DwGuildID && SingleTon.MyChar.m_MyGuild.m_dwID != lft_Map.DwGuildID)
					{
						bool lft = false;
						bool rht = true;
						
						return rht.CompareTo(lft);
					}
					else if(SingleTon.MyChar.m_MyGuild.m_dwID != rht_Map.DwGuildID && SingleTon.MyChar.m_MyGuild.m_dwID == lft_Map.DwGuildID)
					{
						bool lft = true;
						bool rht = false;
						
						return rht.CompareTo(lft);	
					}
					else
					{
						long nLeft = lft_Map.DwGuildID;
						long nRight = rht_Map.DwGuildID;
						
						return (int)(nLeft - nRight);
					}
				
				}
				else
				{
					long nLeft = lft_Map.DwGuildID;
					long nRight = rht_Map.DwGuildID;
					
					return (int)(nLeft - nRight);
				}
			}
		}
	}
	
	public void AddData(MapOccupationInfo pMapOccupationTemplate)
	{
		PlaceDataTemplate pPlaceDataTemplate = pMapOccupationTemplate.PlaceInfo;
		if (pPlaceDataTemplate == null)
		{			
			return;
		}
		
		// Removing first also drops the old entry from its area list and the occupation list.
		if (_mapData.ContainsKey(pPlaceDataTemplate.m_wRefID))
		{ 
			RemoveData(pPlaceDataTemplate.m_wRefID);
		}
			
		ScheduleTemplate pSchedule = GlobalData.g_ScheduleTemplateMgr.GetScheduleTemplateByPlaceID(pPlaceDataTemplate.m_wRefID);
		// Returning here, after the removal above, leaves the place with no entry at all.
		if(pSchedule == null)
		{
			Debug.Log(StringData.GetStringData(StringData.MapOccupationInfoMgr_8, pPlaceDataTemplate.m_wRefID.ToString(), pPlaceDataTemplate.m_szName.ToString()));
			return;
		}
		
		pMapOccupationTemplate.PlaceIcon = pSchedule.m_sptTexture;
		_mapData.Add(pPlaceDataTemplate.m_wRefID, pMapOccupationTemplate);
		
		// Only block areas 1 to 5 get a list entry; other values live in the dictionary alone. The
		// list is resorted after each insert.
		switch(pPlaceDataTemplate.m_bBlockArea)
		{
		case 1:
			_arArea1.Add(pMapOccupationTemplate);
			_arArea1.Sort(MapOccupationListComparer);
			break;
		case 2:
			_arArea2.Add(pMapOccupationTemplate);
			_arArea2.Sort(MapOccupationListComparer);
			break;
		case 3:
			_arArea3.Add(pMapOccupationTemplate);
			_arArea3.Sort(MapOccupationListComparer);
			break;
		case 4:
			_arArea4.Add(pMapOccupationTemplate);
			_arArea4.Sort(MapOccupationListComparer);
			break;
		case 5:
			_arArea5.Add(pMapOccupationTemplate);
			_arArea5.Sort(MapOccupationListComparer);
			break;
		default:
			break;
		}
		
		GuildInfo pGuildInfo = SingleTon.MyChar.m_MyGuild;
		if(pGuildInfo != null && pGuildInfo.m_dwID == pMapOccupationTemplate.DwGuildID)
		{
			_arOccupationPlace.Add(pMapOccupationTemplate);
		}
	}
	
	/// <summary>
	/// Returns the removed entry, or null when the ID is unknown.
	/// </summary>
	public MapOccupationInfo RemoveData(ushort wRefID)
	{ 
		MapOccupationInfo pMapOccupationTemplate = this.GetData(wRefID);
		if(pMapOccupationTemplate != null)
		{
			_mapData.Remove(wRefID);
			
			PlaceDataTemplate pPlaceDataTemplate = pMapOccupationTemplate.PlaceInfo;
			switch(pPlaceDataTemplate.m_bBlockArea)
			{
			case 1:
				_arArea1.Remove(pMapOccupationTemplate);
				break;
			case 2:
				_arArea2.Remove(pMapOccupationTemplate);
				break;
			case 3:
				_arArea3.Remove(pMapOccupationTemplate);
				break;
			case 4:
				_arArea4.Remove(pMapOccupationTemplate);
				break;
			case 5:
				_arArea5.Remove(pMapOccupationTemplate);
				break;
			default:
				break;
			}
		}
		
		_arOccupationPlace.Remove(pMapOccupationTemplate);
		return pMapOccupationTemplate;
	}
	
	/// <summary>
	/// The battle time table and detail info are left as they are.
	/// </summary>
	public void RemoveAll()
	{ 
		_mapData.Clear();
		_arArea1.Clear();
		_arArea2.Clear();
		_arArea3.Clear();
		_arArea4.Clear();
		_arArea5.Clear();
		_arOccupationPlace.Clear();
	}

	public int GetCount() 
	{ 
		return _mapData.Count; 
	}

	/// <summary>
	/// A new ArrayList in dictionary order; changing it does not affect the manager.
	/// </summary>
	public System.Collections.ArrayList GetList()
	{ 
		int nCount = GetCount();
		System.Collections.ArrayList pArList = new System.Collections.ArrayList(nCount);
		
		foreach ( System.Collections.Generic.KeyValuePair<ushort, MapOccupationInfo> pair in _mapData )
		{ 
			pArList.Add(pair.Value);
		}
		return pArList; 
	}
}
