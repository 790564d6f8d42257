/*
 * Models one escort request that arrives in one of three packet layouts: a full one with escorter
 * and remaining time, a short listing one, and a layout for the player's own request. Each reader
 * fills the start and creation times and rebuilds the two display date strings. SetEscorter later
 * records an escorter and refreshes those strings. SetUIData positions the rectangles of a list
 * row.
 */
using UnityEngine;

public partial class Escort
{
	public uint 		m_dwID;
	public byte 		m_bType;
	public uint 		m_dwBrotherObjectID;
	public uint 		m_dwObjectID;
	public string		m_szName;
	public uint 		m_dwEscorterID;
	public string		m_szEscorterName;
	public ushort 		m_wRequireLevel;
	public byte 		m_bStatus;
	public uint 		m_dwMoney;
	public ushort 		m_wAp;
	public ushort 		m_wEscortMinute;
	public ushort 		m_wRemainMinute;
	public RSTime 		m_StartTime;
	public RSTime 		m_CreateTime;
	public string		m_szStartDate;
	public string		m_szCreateDate;
	
	//	UI 리스트 사용시
	public Rect			m_RectList;
	public Rect			m_RectTime;
	public Rect			m_RectDiv1;
	public Rect			m_RectRequireLevel;
	public Rect			m_RectDiv2;
	public Rect			m_RectName;

	public Escort()
	{
		m_dwID = 0;
		m_bType = 0;
		m_dwBrotherObjectID = 0;
		m_dwObjectID = 0;
		m_dwEscorterID = 0;
		m_bStatus = 0;
		m_dwMoney = 0;
		m_wAp = 0;
		m_wRequireLevel = 0;
		m_StartTime = new RSTime();
		m_CreateTime = new RSTime();
	}
	
	/// <summary>
	/// Full layout order: ID, type, brother object ID, object ID, name, escorter ID and name,
	/// status, money, AP, escort minutes, remaining minutes, then one time. The required level is
	/// not in this layout, so it keeps its previous value.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		m_dwID = packet.ReadDWord();
		m_bType = packet.ReadByte();
		m_dwBrotherObjectID = packet.ReadDWord();
		m_dwObjectID = packet.ReadDWord();
		m_szName = packet.ReadString();
		m_dwEscorterID = packet.ReadDWord();
		m_szEscorterName = packet.ReadString();
		m_bStatus = packet.ReadByte();
		m_dwMoney = packet.ReadDWord();
		m_wAp = packet.ReadWord();
		m_wEscortMinute = packet.ReadWord();
		m_wRemainMinute = packet.ReadWord();
		m_StartTime.GetInfoPacket(packet, true);
		// This layout carries only one time, used as both start and creation time, so the two date
		// strings below come out equal.
		m_CreateTime = m_StartTime;
		// The parts are joined without zero padding as year/month/day/hour:minute.
		m_szStartDate = m_StartTime.m_wYear.ToString() + "/" + m_StartTime.m_wMonth.ToString() + "/" + m_StartTime.m_wDay.ToString() + "/" + m_StartTime.m_wHour.ToString() + ":" + m_StartTime.m_wMinute.ToString();
		m_szCreateDate = m_CreateTime.m_wYear.ToString() + "/" + m_CreateTime.m_wMonth.ToString() + "/" + m_CreateTime.m_wDay.ToString() + "/" + m_CreateTime.m_wHour.ToString() + ":" + m_CreateTime.m_wMinute.ToString();
	}
	
	/// <summary>
	/// The listing layout adds the required level after the type and leaves out the escorter and
	/// remaining time. Remaining minutes therefore start at the full escort length, and the start
	/// time equals the creation time.
	/// </summary>
	public void GetShortInfoPacket(Packet packet)
	{
		m_dwID = packet.ReadDWord();
		m_bType = packet.ReadByte();
		m_wRequireLevel = packet.ReadWord();
		m_dwBrotherObjectID = packet.ReadDWord();
		m_dwObjectID = packet.ReadDWord();
		m_szName = packet.ReadString();
		m_bStatus = packet.ReadByte();
		m_dwMoney = packet.ReadDWord();
		m_wAp = packet.ReadWord();
		m_wEscortMinute = packet.ReadWord();
		m_CreateTime.GetInfoPacket(packet, true);
		
		m_wRemainMinute = m_wEscortMinute;
		m_StartTime = m_CreateTime;
		m_szStartDate = m_StartTime.m_wYear.ToString() + "/" + m_StartTime.m_wMonth.ToString() + "/" + m_StartTime.m_wDay.ToString() + "/" + m_StartTime.m_wHour.ToString() + ":" + m_StartTime.m_wMinute.ToString();
		m_szCreateDate = m_CreateTime.m_wYear.ToString() + "/" + m_CreateTime.m_wMonth.ToString() + "/" + m_CreateTime.m_wDay.ToString() + "/" + m_CreateTime.m_wHour.ToString() + ":" + m_CreateTime.m_wMinute.ToString();
	}

	/// <summary>
	/// Reads the same as GetShortInfoPacket but without object ID and name, which keep whatever
	/// they held before.
	/// </summary>
	public void GetMyInfoPacket(Packet packet)
	{
		m_dwID = packet.ReadDWord();
		m_bType = packet.ReadByte();
		m_wRequireLevel = packet.ReadWord();
		m_dwBrotherObjectID = packet.ReadDWord();
		m_bStatus = packet.ReadByte();
		m_dwMoney = packet.ReadDWord();
		m_wAp = packet.ReadWord();
		m_wEscortMinute = packet.ReadWord();
		m_CreateTime.GetInfoPacket(packet, true);
		
		m_wRemainMinute = m_wEscortMinute;
		m_StartTime = m_CreateTime;
		m_szStartDate = m_StartTime.m_wYear.ToString() + "/" + m_StartTime.m_wMonth.ToString() + "/" + m_StartTime.m_wDay.ToString() + "/" + m_StartTime.m_wHour.ToString() + ":" + m_StartTime.m_wMinute.ToString();
		m_szCreateDate = m_CreateTime.m_wYear.ToString() + "/" + m_CreateTime.m_wMonth.ToString() + "/" + m_CreateTime.m_wDay.ToString() + "/" + m_CreateTime.m_wHour.ToString() + ":" + m_CreateTime.m_wMinute.ToString();
	}
	

	/// <summary>
	/// Lays out a row 669 wide and 35 high: time 0–97, required level 98–245 and name 250–440.
	/// One-unit dividers, 30 high, sit at 97 and 245.
	/// </summary>
	public void	SetUIData(float fPosY)
	{
		m_RectList = new Rect(GlobalData.CalScreenWidth(0.0f),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(35));
		m_RectTime = new Rect(GlobalData.CalScreenWidth(0.0f),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(97), GlobalData.CalScreenHeight(35));
		m_RectDiv1 = new Rect(GlobalData.CalScreenWidth(97),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1),  GlobalData.CalScreenHeight(30));
		m_RectRequireLevel = new Rect(GlobalData.CalScreenWidth(98),GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(147), GlobalData.CalScreenHeight(35));
		m_RectDiv2 = new Rect(GlobalData.CalScreenWidth(245),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1),  GlobalData.CalScreenHeight(30));
		// The name box is 20 high and starts 7 units down, which leaves 8 below it in the 35-unit
		// row.
		m_RectName = new Rect(GlobalData.CalScreenWidth(250),		GlobalData.CalScreenHeight(fPosY + 7.0f),	GlobalData.CalScreenWidth(190), GlobalData.CalScreenHeight(20));
	}

	/// <summary>
	/// Both strings are rebuilt because the start time changes; the creation string is recomputed
	/// from the unchanged creation time.
	/// </summary>
	public void	SetEscorter(uint dwEscorterID, string szEscorterName, ushort wRemainMinute, RSTime pStartTime)
	{
		m_dwEscorterID = dwEscorterID;
		m_szEscorterName = szEscorterName;
		m_wRemainMinute = wRemainMinute;
		m_StartTime = pStartTime;
		
		m_szStartDate = m_StartTime.m_wYear.ToString() + "/" + m_StartTime.m_wMonth.ToString() + "/" + m_StartTime.m_wDay.ToString() + "/" + m_StartTime.m_wHour.ToString() + ":" + m_StartTime.m_wMinute.ToString();
		m_szCreateDate = m_CreateTime.m_wYear.ToString() + "/" + m_CreateTime.m_wMonth.ToString() + "/" + m_CreateTime.m_wDay.ToString() + "/" + m_CreateTime.m_wHour.ToString() + ":" + m_CreateTime.m_wMinute.ToString();
	}
}
