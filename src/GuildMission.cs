/*
 * Holds client-side guild, guild-mission and hostile-relationship records decoded from server
 * packets, along with managers that store them. Each record fills its fields by reading a Packet
 * in a fixed order, so every read sequence must match the sender's layout exactly. Missions and
 * hostiles are kept in dictionaries keyed by ID, where adding replaces any entry with the same ID;
 * guild infos sit in a list that is searched linearly. GuildInfo owns separate managers for
 * members, applicants and missions. Hostile also lays out the screen rectangles for one list row
 * from a vertical position and its closeness value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GuildMission
{
	public uint m_dwMissionID;
	public byte m_bGuildMissionType;
	public uint m_dwOwnerID;			//멤버 계정번호
	/// <summary>
	/// Never filled from a packet; only SetGuildMember assigns it, so it stays null until a caller
	/// links a member.
	/// </summary>
	GuildMember m_pGuildMember;			//브라더 길드 멤버 정보
	public byte m_bStatus;				//접속 여부
	public ushort m_wMissionTemplateID;	//임무 템플릿 ID
	public byte m_bTargetType;			//목표 종류
	public uint m_dwTargetID;			//목표 ID
	public string m_szElderName;		//엘더명
	public ushort m_wElderLevel;		//엘더 레벨
	public string m_szBrotherName;		//브라더 명
	public ushort m_wBrotherLevel;		//브라더 레벨
	public UInt16 m_wFame;				//명성치
	public UInt16 m_wNotorious;			//악명치
	public UInt32 m_dwRank;				//랭킹
	public ushort m_wLevel;				//임무 레벨
	public byte m_bMissionStatus;		//임무 상태
	public ushort m_wUseAp;				//사용 AP 수치
	public UInt16 m_wRefItemID;
	public uint m_dwExp;				//추가 경험치
	public uint m_dwMoney;				//보상
	public GuildMission()
	{
		m_dwMissionID = 0;
		m_bGuildMissionType = 0;
		m_bStatus = 0;
		m_pGuildMember = null;
	}

	/// <summary>
	/// Reads fields in wire order, which differs from declaration order (level, status, AP, item,
	/// exp and money come between the elder name and the elder level). Reordering, adding or
	/// removing a read shifts every later field.
	/// </summary>
	public void GetPacketInfo( Packet packet )
	{
		m_dwOwnerID = packet.ReadDWord();
		m_bGuildMissionType = packet.ReadByte();
		m_bStatus = packet.ReadByte();
		m_dwMissionID = packet.ReadDWord();
		m_wMissionTemplateID = packet.ReadWord();
		m_bTargetType = packet.ReadByte();
		m_dwTargetID = packet.ReadDWord();
		m_szElderName = packet.ReadString();
		m_wLevel = packet.ReadWord();
		m_bMissionStatus = packet.ReadByte();
		m_wUseAp = packet.ReadWord();
		m_wRefItemID = packet.ReadWord();
		m_dwExp = packet.ReadDWord();
		m_dwMoney = packet.ReadDWord();
		m_wElderLevel = packet.ReadWord();
		m_wBrotherLevel = packet.ReadWord();
		m_szBrotherName = packet.ReadString();
		m_wFame = packet.ReadWord();
		m_wNotorious = packet.ReadWord();
		m_dwRank = packet.ReadDWord();
	}

	public void SetGuildMember( GuildMember pGuildMember ){m_pGuildMember = pGuildMember;}
};

/// <summary>
/// Stores missions keyed by m_dwMissionID, so at most one mission per ID.
/// </summary>
public class GuildMissionMgr
{
	SerializableDictionary<uint, GuildMission> m_mapData;

	public GuildMissionMgr()
	{
		m_mapData = new SerializableDictionary<uint, GuildMission>();
	}

	public void RemoveAll() { m_mapData.Clear(); }
	public int GetCount() { return m_mapData.Count; }

	/// <summary>
	/// Returns a new list filled from the dictionary, so adding to or removing from the result
	/// leaves the manager unchanged. Order follows dictionary enumeration, not insertion or ID.
	/// </summary>
	public ArrayList GetList()
	{
		int nMaxCount = GetCount();
		ArrayList pList = new ArrayList();
		pList.Capacity = nMaxCount;

		foreach( KeyValuePair<UInt32, GuildMission> kvp in m_mapData )
			pList.Add( kvp.Value );

		return pList;
	}

	public GuildMission GetGuildMission( uint dwMissionID )
	{
		// A missing ID yields null rather than an exception, and callers rely on that for unknown
		// IDs.
		if (!m_mapData.ContainsKey(dwMissionID)) { return null; }
		return m_mapData[dwMissionID] as GuildMission;
	}
	/// <summary>
	/// Replaces an existing mission with the same ID instead of throwing on the duplicate key. The
	/// result is true in every case.
	/// </summary>
	public bool AddGuildMission( GuildMission pGuildMission )
	{
		if (m_mapData.ContainsKey(pGuildMission.m_dwMissionID)) { m_mapData.Remove(pGuildMission.m_dwMissionID); }
		m_mapData.Add(pGuildMission.m_dwMissionID, pGuildMission); return true;
	}
	/// <summary>
	/// Returns the removed mission, or null when the ID was absent; nothing is removed in that
	/// case.
	/// </summary>
	public GuildMission RemoveGuildMission( uint dwMissionID )
	{
		GuildMission info = GetGuildMission(dwMissionID);
		if( null != info )
			m_mapData.Remove(dwMissionID);
		return info;
	}
};
#region Guild

public class GuildInfo
{
	public uint m_dwID;
	public string m_szName;
	public uint m_dwGuildMasterID;
	public uint m_dwSubGuildMasterID;
	public ushort m_wMarkType;
	public ushort m_wLevel;
	public uint m_dwPoint;
	public uint m_dwGainScore;			//이번주 명성치
	public uint m_dwRank;
	public byte m_bStatus;
	public ushort m_wMaxMember;
	public ushort m_wMemberCount;
	public string m_szDescription;
	/// <summary>
	/// Filled from the packet by GetInfoPacket only; the short and status reads leave it untouched.
	/// </summary>
	public RSTime m_CreateTime;			//창설 날자

	public GuildMemberMgr m_GuildMemberMgr;		//길드 멤버 매니저
	public GuildMemberMgr m_GuildEntryMemberMgr;	//길드 신청 대기자 멤버 매니저

	public GuildMissionMgr m_GuildMissionMgr;	//길드 임무 매니저 

	/// <summary>
	/// Created in the constructor and reused: each full or short info read overwrites this same
	/// object and adds it to m_GuildMemberMgr.
	/// </summary>
	public GuildMember m_pGuildMaster;			//길드 마스피 정보
	/// <summary>
	/// Set only by GetInfoPacket; the short, status and power reads leave it false.
	/// </summary>
	public bool m_flagFullDataLoad;			//풀 데이타 로드 체크 플레그
	public string m_szNotice;			//공지사항

	public GuildInfo()
	{
		m_dwID = 0;
		m_CreateTime = new RSTime();
		m_GuildMemberMgr = new GuildMemberMgr();
		m_GuildEntryMemberMgr = new GuildMemberMgr();
		m_pGuildMaster = new GuildMember();
		m_GuildMissionMgr = new GuildMissionMgr();

		m_flagFullDataLoad = false;

		m_dwGainScore = 0;
		m_bStatus = 0;

		m_szDescription = String.Empty;
		m_szNotice = String.Empty;
	}

	/// <summary>
	/// Full guild record. The notice and description come before the creation time and master data
	/// here, unlike GetShortInfoPacket.
	/// </summary>
	public void GetInfoPacket( Packet packet )
	{
		m_dwID					= packet.ReadDWord();
		m_szName				= packet.ReadString();
		m_dwGuildMasterID		= packet.ReadDWord();
		m_dwSubGuildMasterID	= packet.ReadDWord();
		m_wMarkType				= packet.ReadWord();
		m_wLevel				= packet.ReadWord();
		m_dwPoint				= packet.ReadDWord();
		m_dwGainScore			= packet.ReadDWord();
		m_dwRank				= packet.ReadDWord();
		m_wMaxMember			= packet.ReadWord();
		m_wMemberCount			= packet.ReadWord();
		m_szNotice				= packet.ReadString();
		m_szDescription			= packet.ReadString();
		m_CreateTime.GetInfoPacket( packet, true );

		// The master is read into the shared m_pGuildMaster and registered as a member, so
		// GetMemberInfoPacket can skip the master's own entry later.
		m_pGuildMaster.GetInfoPacket( packet );
		m_GuildMemberMgr.AddGuildMember( m_pGuildMaster );

		// Marks that the full record, not just the short one, has been received.
		m_flagFullDataLoad = true;
	}

	/// <summary>
	/// Short record for guild listings: no notice or creation time, and the description is read
	/// after the master data, not before it.
	/// </summary>
	public void GetShortInfoPacket( Packet packet )
	{
		m_dwID = packet.ReadDWord();
		m_szName = packet.ReadString();
		m_dwGuildMasterID = packet.ReadDWord();
		m_dwSubGuildMasterID = packet.ReadDWord();
		m_wMarkType = packet.ReadWord();
		m_wLevel = packet.ReadWord();
		m_dwPoint = packet.ReadDWord();
		m_dwGainScore = packet.ReadDWord();
		m_dwRank = packet.ReadDWord();
		m_wMaxMember = packet.ReadWord();
		m_wMemberCount = packet.ReadWord();

		m_pGuildMaster.GetInfoPacket( packet );
		m_GuildMemberMgr.AddGuildMember( m_pGuildMaster );
		m_szDescription = packet.ReadString();
	}

	/// <summary>
	/// Partial update that overwrites only the master ID, mark, capacity, member count and status.
	/// </summary>
	public void GetStatusInfoPacket( Packet packet )
	{
		m_dwGuildMasterID = packet.ReadDWord();
		m_wMarkType = packet.ReadWord();
		m_wMaxMember = packet.ReadWord();
		m_wMemberCount = packet.ReadWord();

		m_bStatus = packet.ReadByte();
	}

	/// <summary>
	/// Partial update that overwrites only level, points, weekly score and rank.
	/// </summary>
	public void GetPowerInfoPacket( Packet packet )
	{
		m_wLevel = packet.ReadWord();
		m_dwPoint = packet.ReadDWord();
		m_dwGainScore = packet.ReadDWord();
		m_dwRank = packet.ReadDWord();
	}

	/// <summary>
	/// Reads a ushort count followed by that many full member records and adds each one to the
	/// member manager.
	/// </summary>
	public void GetMemberInfoPacket( Packet packet )
	{
		ushort wCount = packet.ReadWord();
		for( ushort i = 0; i < wCount; i++ )
		{
			GuildMember pGuildMember = new GuildMember();
			pGuildMember.GetInfoPacket( packet );
			// Marks the local character's own entry online. This compares the member's account ID
			// against the character's object ID.
			if( pGuildMember.m_dwAccountID == SingleTon.MyChar.m_dwObjectID )
				pGuildMember.m_flagOnLine = true;

			// Skips the master's entry because m_pGuildMaster was already added by the info read.
			// The null check only matters if the field has been cleared.
			if(pGuildMember.m_dwAccountID == m_dwGuildMasterID && null != m_pGuildMaster)
				continue;

			m_GuildMemberMgr.AddGuildMember( pGuildMember );
		}
		// Member count is taken from the manager's size, not from the packet count, so skipped or
		// merged entries are reflected.
		m_wMemberCount = (ushort)m_GuildMemberMgr.GetCount();
	}

	/// <summary>
	/// Applicants arrive in the short member format and go to the separate entry manager, so they
	/// never appear in the member list.
	/// </summary>
	public void GetEntryMemberInfoPacket( Packet packet )
	{
		ushort wCount = packet.ReadWord();
		for( ushort i = 0; i < wCount; i++ )
		{
			GuildMember pGuildMember = new GuildMember();
			pGuildMember.GetShortInfoPacket( packet );
			m_GuildEntryMemberMgr.AddGuildMember( pGuildMember );
		}
	}

	/// <summary>
	/// Both lookups delegate to m_GuildMemberMgr. The second searches by brother object ID instead
	/// of account ID.
	/// </summary>
	public GuildMember GetGuildMember( uint dwAccountID )				{ return m_GuildMemberMgr.GetGuildMember(dwAccountID); }
	public GuildMember GetGuildMemberAtBrotherObject( uint dwBrotherObjectID )	{ return m_GuildMemberMgr.GetGuildMemberAtBrotherObject(dwBrotherObjectID); }
	public void RemoveGuildMember( uint dwAccountID )					{ m_GuildMemberMgr.RemoveGuildMember(dwAccountID); }


	public GuildMember GetGuildEntryMember( uint dwAccountID )			{ return m_GuildEntryMemberMgr.GetGuildMember(dwAccountID); }
	public void RemoveGuildEntryMember( uint dwAccountID )
	{
		m_GuildEntryMemberMgr.RemoveGuildMember(dwAccountID);
	}

	public ArrayList GetGuildMemberList()
	{
		return m_GuildMemberMgr.GetList();
	}

	public ArrayList GetGuildEntryMemberList()
	{
		return m_GuildEntryMemberMgr.GetList();
	}
};


/// <summary>
/// Keeps the current page of guild listings and throttles how often a new list is requested.
/// </summary>
public class GuildInfoMgr
{
	ArrayList m_listObject;
	public float m_fSendTime;
	public float m_fDelayTime;
	public int m_nTotalPage;		//전체 페이지
	public int m_nNowPage;			//현재 페이지

	public GuildInfoMgr()
	{
		m_listObject = new ArrayList();
		// Minimum number of seconds between list requests.
		m_fDelayTime = 1.0f;
		// A frame interval is a small value, so the first IsReqSendData call passes once Time.time
		// has reached it.
		m_fSendTime  = UnityEngine.Time.deltaTime;
		m_nTotalPage = 1;
		m_nNowPage = 1;
	}

	/// <summary>
	/// Rate limiter. It returns false while the next allowed time is still ahead; otherwise it
	/// reserves the next slot and returns true. For example, a true result at time 10.0 sets 11.0,
	/// so a call at 10.5 gets false and one at 11.0 gets true.
	/// </summary>
	public bool IsReqSendData()
	{
		if(m_fSendTime > UnityEngine.Time.time)
			return false;

		m_fSendTime = UnityEngine.Time.time + m_fDelayTime;
		return true;
	}

	/// <summary>
	/// Linear scan that returns the first guild with a matching ID, or null.
	/// </summary>
	public GuildInfo GetGuildInfo( uint dwGuildID )
	{
		for(int i=0; i< m_listObject.Count; i++ )
		{
			GuildInfo pGuildInfo = (GuildInfo)m_listObject[i];
			if( pGuildInfo.m_dwID == dwGuildID ) return pGuildInfo;
		}
		return null;
	}

	public void GetInfoPacket( Packet packet )
	{
		// Receiving a list also pushes the next allowed request one delay later, so a request
		// right after a reply is refused.
		m_fSendTime = UnityEngine.Time.time + m_fDelayTime;
		RemoveAll();
		// The count is a byte, so one packet carries at most 255 guilds. The previous list is
		// cleared first.
		byte bCount = packet.ReadByte();
		for( byte i=0; i<bCount; i++ )
		{
			GuildInfo pGuildInfo = new GuildInfo();
			pGuildInfo.GetShortInfoPacket( packet );
			AddGuildInfo( pGuildInfo );
		}
	}

	public void AddGuildInfo( GuildInfo pGuildInfo )  { m_listObject.Add( pGuildInfo ); }
	public void RemoveAll() { m_listObject.Clear(); }
	public int GetCount() { return m_listObject.Count; }
	/// <summary>
	/// Returns the live internal list rather than a copy, so changes made by callers affect the
	/// manager.
	/// </summary>
	public ArrayList GetList() { return m_listObject; }
};
#endregion

#region Hostile
public partial class Hostile
{
	public uint m_dwObjectID;
	public string m_szName;
	public ushort m_wClose;			//친밀도
	public byte m_bStatus;
	public ushort m_wLevel;
	public uint m_dwExp;
	public uint m_dwGuildID;	  //길드 ID
	public string m_szGuildName;	  //길드명
	public bool m_flagLoad;		 //정보 로딩 체크 플레그

	public	GameObjectInfo m_pElderInfo;		//객체 정보: 정보 참조시 매우 용이하다
	public	BrotherObjectInfo m_pBrotherInfo;

	public	string m_szDisplay;

	public Rect m_RectList;
	public Rect m_RectLevel;
	public Rect m_RectDiv1;
	public Rect m_RectAchievement;
	public Rect m_RectGuildImg;
	public Rect m_RectName;
	public Rect m_RectDiv2;
	public Rect m_RectRelationVal;
	public Rect m_RectRelationValBG;
	public Rect m_RectRelationText;
	public Rect m_RectDiv3;
	public Rect m_RectWantedBtn;
	public Rect m_RectDiv4;
	public Rect m_RectDitchBtn;

	public Hostile()
	{
		m_szDisplay = string.Empty;
		m_dwObjectID = 0;
		// Default closeness is the midpoint of the 0–2000 range used for the bar width.
		m_wClose = 1000;
		m_bStatus = 0;
		m_wLevel = 1;
		m_flagLoad = false;

		m_pElderInfo = new GameObjectInfo();
		m_pBrotherInfo = new BrotherObjectInfo();
		m_dwExp = 0;
		m_dwGuildID = 0;
	}

	/// <summary>
	/// Wire layout: object ID, name, closeness, status and guild ID, followed by a guild name only
	/// when the guild ID is nonzero.
	/// </summary>
	public void GetInfoPacket( Packet packet )
	{
		m_dwObjectID = packet.ReadDWord();
		m_szName = packet.ReadString();
		m_wClose = packet.ReadWord();
		m_bStatus = packet.ReadByte();

		m_dwGuildID = packet.ReadDWord();
		// With guild ID 0 no name is read, and m_szGuildName keeps its earlier value (null on a
		// new object), which is then copied into the elder info.
		if( m_dwGuildID > 0 )
			m_szGuildName = packet.ReadString();
		m_pElderInfo.m_szGuildName = m_szGuildName;
		m_pElderInfo.m_dwGuildID = m_dwGuildID;

		// Clamps closeness to 2000 so the bar width ratio never exceeds 1.
		if(m_wClose > 2000 ) m_wClose = 2000;
	}

	/// <summary>
	/// Swaps in the supplied info objects, then copies this record's guild ID and name back into
	/// the elder info so they survive the swap.
	/// </summary>
	public void SetDetailInfo( GameObjectInfo pElderInfo, BrotherObjectInfo pBrotherInfo )
	{
		m_flagLoad = true;
		m_pElderInfo = pElderInfo;
		m_pBrotherInfo = pBrotherInfo;
		m_wLevel = m_pElderInfo.m_wLevel;
		// Scales the bar over 190 base units; for example, closeness 1000 gives 0.5 × 190 = 95
		// before screen scaling. SetUIData rebuilds this rectangle over 100 units, so whichever
		// method runs last sets the width.
		m_RectRelationVal.width = GlobalData.CalScreenWidth(((float)m_wClose/2000.0f) * 190);

		m_pElderInfo.m_dwGuildID = m_dwGuildID;
		m_pElderInfo.m_szGuildName = m_szGuildName;
	}

	/// <summary>
	/// Builds one list row at fPosY from base coordinates 669 wide and 56 tall, converted through
	/// GlobalData. Buttons are offset 9 down and the relation bar 16 down within the row.
	/// </summary>
	public void SetUIData( float fPosY )
	{
		m_RectList = new Rect( GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(56) );
		m_RectLevel = new Rect( GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(67), GlobalData.CalScreenHeight(56) );
		m_RectDiv1 = new Rect( GlobalData.CalScreenWidth(67), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56) );
		m_RectGuildImg = new Rect( GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(26), GlobalData.CalScreenHeight(26) );
		m_RectDiv2 = new Rect( GlobalData.CalScreenWidth(390), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56) );
		if(m_wClose > 2000 ) m_wClose = 2000;
		// The fill width is proportional to closeness over the 100-unit background; for example,
		// closeness 500 gives 0.25 × 100 = 25 units.
		m_RectRelationVal = new Rect( GlobalData.CalScreenWidth(400), GlobalData.CalScreenHeight(fPosY+16), GlobalData.CalScreenWidth((m_wClose/2000.0f)*100),GlobalData.CalScreenHeight(24) );
		m_RectRelationValBG = new Rect( GlobalData.CalScreenWidth(400), GlobalData.CalScreenHeight(fPosY+16),GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(24) );
		m_RectRelationText = new Rect( GlobalData.CalScreenWidth(400), GlobalData.CalScreenHeight(fPosY+16), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(24) );
		m_RectDiv3 = new Rect( GlobalData.CalScreenWidth(510), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56) );
		m_RectWantedBtn = new Rect( GlobalData.CalScreenWidth(520), GlobalData.CalScreenHeight(fPosY+9), GlobalData.CalScreenWidth(65), GlobalData.CalScreenHeight(39) );
		m_RectDiv4 = new Rect( GlobalData.CalScreenWidth(592), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56) );
		m_RectDitchBtn = new Rect( GlobalData.CalScreenWidth(599), GlobalData.CalScreenHeight(fPosY+9), GlobalData.CalScreenWidth(65), GlobalData.CalScreenHeight(39) );
	}
};

/// <summary>
/// Stores hostiles keyed by m_dwObjectID.
/// </summary>
public class HostileMgr
{
	SerializableDictionary<uint, Hostile> m_mapData;

	public HostileMgr()
	{
		m_mapData = new SerializableDictionary<uint, Hostile>();
	}

	/// <summary>
	/// Replaces the whole set: it clears first, then reads a ushort count of records. A later entry
	/// with the same object ID replaces an earlier one.
	/// </summary>
	public void GetInfoPacket( Packet packet )
	{
		RemoveAll();
		ushort wCount = packet.ReadWord();
		for( ushort i=0; i<wCount; i++)
		{
			Hostile pHostile = new Hostile();
			pHostile.GetInfoPacket( packet );
			RemoveHostile( pHostile.m_dwObjectID );
			AddHostile( pHostile );
		}
	}

	public Hostile GetHostile( uint dwObjectID )
	{
		if (!m_mapData.ContainsKey(dwObjectID)) { return null; }
		return m_mapData[dwObjectID] as Hostile;
	}

	/// <summary>
	/// Replaces any existing hostile with the same object ID rather than throwing on the duplicate
	/// key.
	/// </summary>
	public void AddHostile( Hostile pHostile )
	{
		if (m_mapData.ContainsKey(pHostile.m_dwObjectID)) { m_mapData.Remove(pHostile.m_dwObjectID); }
		m_mapData.Add(pHostile.m_dwObjectID, pHostile);
	}

	/// <summary>
	/// Returns the removed hostile, or null when the ID was absent.
	/// </summary>
	public Hostile RemoveHostile( uint dwObjectID )
	{
		Hostile pHostile = GetHostile( dwObjectID );
		if( null != pHostile )
			m_mapData.Remove( dwObjectID );
		return pHostile;
	}

	public void RemoveAll() { m_mapData.Clear(); }
	public int GetCount() { return m_mapData.Count; }

	/// <summary>
	/// Returns a new list built from the dictionary in its enumeration order, so changes to the
	/// result leave the manager unchanged.
	/// </summary>
	public ArrayList GetList()
	{
		int nMaxCount = GetCount();
		ArrayList pList = new ArrayList();
		pList.Capacity = nMaxCount;

		foreach( KeyValuePair<UInt32, Hostile> kvp in m_mapData )
			pList.Add( kvp.Value );

		return pList;
	}

};
#endregion
