/*
 * Holds client-side social and trade data decoded from server packets: praise entries, revenge
 * logs, schedules and their results, trade market listings, and user info rows. Each record class
 * reads its fields from a Packet in a fixed order in GetInfoPacket, so that order has to match the
 * sender's layout, and every field has to be read for the next record to start at the right place.
 * The manager classes read a count and then loop, building one record per entry and storing it in
 * a keyed dictionary or a list that GetList hands to UI code. Row classes also build screen Rects
 * in SetUIData from a row Y offset so the UI can draw them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Praise
{
	public	uint	m_dwID;
	public	uint	m_dwObjectID;
	public	string	m_szName;
	public	byte	m_bStatus;
	public	RSTime	m_CreateTime;
	
	/// <summary>
	/// Built from m_CreateTime in GetInfoPacket and only set there, so it stays null until a packet
	/// has been read.
	/// </summary>
	public	string	m_szDate;
	/// <summary>
	/// Display text chosen by SetStatus from m_bStatus; it stays null until SetStatus runs.
	/// </summary>
	public	string	m_szStatus;
	
	//ui용	
	public Rect		m_RectList;
	public Rect		m_RectStatus;
	public Rect		m_RectDiv1;
	public Rect		m_RectTime;
	public Rect		m_RectDiv2;
	public Rect		m_RectName;
	public Rect		m_RectPraiseBtn;
	public Rect		m_RectDelBtn;
	
	
	public Praise()
	{
		m_dwID				= 0;
		m_dwObjectID		= 0;
		m_bStatus			= 0;

		m_CreateTime		= new RSTime();
	}
	
	/// <summary>
	/// Reads ID, object ID, name, status byte and creation time in that order, then derives the
	/// status text and the date string from what was read.
	/// </summary>
	public void	GetInfoPacket( Packet packet )
	{
		m_dwID			= packet.ReadDWord();
		m_dwObjectID	= packet.ReadDWord();
		m_szName		= packet.ReadString();
		m_bStatus		= packet.ReadByte();
		m_CreateTime.GetInfoPacket ( packet, true );
		// Passes in the byte just read, so m_szStatus always matches the status from the latest
		// packet.
		SetStatus ( m_bStatus );
		// No field is zero-padded, so a minute value of 7 comes out as "7", not "07". A "/" comes
		// before the hour, giving the form year/month/day/hour:minute.
		m_szDate = m_CreateTime.m_wYear.ToString() + "/" +
			m_CreateTime.m_wMonth.ToString() + "/" +
			m_CreateTime.m_wDay.ToString() + "/" +
			m_CreateTime.m_wHour.ToString() + ":" +
			m_CreateTime.m_wMinute.ToString();
	}
	
	/// <summary>
	/// fPosY is the top of the row in design units. Every X, Y, width and height goes through
	/// GlobalData.CalScreenWidth or CalScreenHeight before it becomes a Rect.
	/// </summary>
	public void SetUIData( float fPosY )
	{
		m_RectList			= new Rect( GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(400f), GlobalData.CalScreenHeight(64f) );
		m_RectStatus		= new Rect( GlobalData.CalScreenWidth(5f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(30f), GlobalData.CalScreenHeight(52f) );
		m_RectTime			= new Rect( GlobalData.CalScreenWidth(35f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(120f), GlobalData.CalScreenHeight(52f) );
		m_RectName			= new Rect( GlobalData.CalScreenWidth(155f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(80f), GlobalData.CalScreenHeight(52f) );
		
		// This block assigns m_RectList, m_RectStatus, m_RectTime and m_RectName again, so the
		// values in effect after the call are the ones from this 669-wide, 35-high layout.
		m_RectList			= new Rect( GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(669f), GlobalData.CalScreenHeight(35f) );
		m_RectStatus		= new Rect( GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(97f), GlobalData.CalScreenHeight(35f) );
		// The dividers are 1 unit wide and sit between columns: status spans 0 to 97, the divider
		// is at 97, and time starts at 98 and runs to 245.
		m_RectDiv1			= new Rect( GlobalData.CalScreenWidth(97f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(30f) );
		m_RectTime			= new Rect( GlobalData.CalScreenWidth(98f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(147f), GlobalData.CalScreenHeight(35f) );
		m_RectDiv2			= new Rect( GlobalData.CalScreenWidth(245f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(30f) );
		m_RectName			= new Rect( GlobalData.CalScreenWidth(250f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(311f), GlobalData.CalScreenHeight(35f) );
		// The buttons start 4 units below the row top and are 26 high, which leaves 5 units below
		// them in the 35-unit row. The praise button spans 546 to 596 and the delete button spans
		// 616 to 666.
		m_RectPraiseBtn		= new Rect( GlobalData.CalScreenWidth(546f), GlobalData.CalScreenHeight(fPosY + 4f), GlobalData.CalScreenWidth(50f), GlobalData.CalScreenHeight(26f) );
		m_RectDelBtn		= new Rect( GlobalData.CalScreenWidth(616f), GlobalData.CalScreenHeight(fPosY + 4f), GlobalData.CalScreenWidth(50f), GlobalData.CalScreenHeight(26f) );
	}

	/// <summary>
	/// Status 2 and status 9 each have their own message string; any other value, including 0 from
	/// the constructor, falls back to the Gift_2 string.
	/// </summary>
	public void SetStatus( byte bStatus )
	{
		m_bStatus = bStatus;
		switch( m_bStatus )
		{
		case 2:
			m_szStatus = StringData.GetStringData ( StringData.Message_58 ); 
			break;
		case 9 :
			m_szStatus = StringData.GetStringData ( StringData.Message_59 ); 
			break;
		default :
			m_szStatus = StringData.GetStringData ( StringData.Gift_2 );
			break;
		}
	}
}

public class PraiseMgr
{
	/// <summary>
	/// Keyed by Praise.m_dwID, so each ID holds at most one entry.
	/// </summary>
	private	SerializableDictionary<uint,Praise>		m_mapData;

	public	PraiseMgr()
	{
		m_mapData = new SerializableDictionary<uint, Praise>();
	}
	
	/// <summary>
	/// Clears the old entries and rebuilds the whole set from the packet. A 16-bit count comes
	/// first, followed by that many Praise records.
	/// </summary>
	public void	GetInfoPacket( Packet packet )
	{
		RemoveAll();
		
		ushort wCount = packet.ReadWord();
		for( ushort i = 0; i < wCount; ++i )
		{
			Praise pPraise = new Praise();
			pPraise.GetInfoPacket( packet );
			
			// If the packet repeats an ID, this leaves the record read last in place of the
			// earlier one.
			RemovePraise( pPraise.m_dwID );
			AddPraise( pPraise );
		}
	}
	
	/// <summary>
	/// Returns null rather than throwing when the ID is absent.
	/// </summary>
	public Praise GetPraise( uint dwID )
	{
		if( m_mapData.ContainsKey( dwID ) == false )
			return null;

		return m_mapData[dwID];
	}

	/// <summary>
	/// A new entry with an existing ID replaces the stored one, so the last one added wins.
	/// </summary>
	public void AddPraise( Praise pPraise )
	{
		if( m_mapData.ContainsKey( pPraise.m_dwID ) == true )
		{
			m_mapData.Remove( pPraise.m_dwID );
		}
		
		m_mapData.Add(pPraise.m_dwID, pPraise);
	}
	
	/// <summary>
	/// Returns the removed entry, or null if nothing was stored under dwID.
	/// </summary>
	public Praise RemovePraise( uint dwID )
	{
		Praise pPraise = GetPraise( dwID );
		
		if( pPraise != null)
		{
			m_mapData.Remove( dwID );
		}

		return pPraise;
	}

	public void RemoveAll()
	{
		m_mapData.Clear();
	}
	
	public int GetCount()
	{
		return m_mapData.Count;
	}
	
	/// <summary>
	/// Returns a new ArrayList holding the current values. Adding or removing items in it does not
	/// change m_mapData, but the Praise objects themselves are shared.
	/// </summary>
	public ArrayList GetList()
	{
		int iCount = GetCount();
		ArrayList pListArray = new ArrayList();
		pListArray.Capacity = iCount;
		
		foreach(KeyValuePair<uint, Praise> pair in m_mapData)
		{
			pListArray.Add( pair.Value );
		}
		
		return pListArray;
	}
}


public class RevengeLog
{
	public	uint	m_dwAccountID;
	public	uint	m_dwCharID;
	public	string	m_szName;
	public	byte	m_bRevengeType;
	public	byte	m_bResultType;
	public	ushort	m_wLevel;
	public	RSTime	m_CreateTime;
	
	public	string	m_szCreateDate;
	
	//ui용	
	public Rect		m_RectList;
	public Rect		m_RectDate;
	public Rect		m_RectName;
	public Rect		m_RectType;
	public Rect		m_RectResult;
	
	public RevengeLog()
	{
		m_dwAccountID		= 0;
		m_dwCharID			= 0;
		m_bRevengeType		= 0;
		m_bResultType		= 0;
		// A log with no packet read yet reports level 1 instead of 0.
		m_wLevel			= 1;

		m_CreateTime		= new RSTime();
	}
	
	public void	GetInfoPacket( Packet packet )
	{
		m_dwAccountID	= packet.ReadDWord();
		m_dwCharID		= packet.ReadDWord();
		m_szName		= packet.ReadString();
		m_bRevengeType	= packet.ReadByte();
		m_bResultType	= packet.ReadByte();
		m_wLevel		= packet.ReadWord();
		m_CreateTime.GetInfoPacket ( packet, true );
		// Only year, month and day are kept, with no zero padding.
		m_szCreateDate = m_CreateTime.m_wYear.ToString() + "/" +
			m_CreateTime.m_wMonth.ToString() + "/" +
			m_CreateTime.m_wDay.ToString();
	}
	
	/// <summary>
	/// Every rect is shifted down by 8 units from fPosY and is 39 high, except m_RectResult, which
	/// is 38 square.
	/// </summary>
	public void SetUIData( float fPosY )
	{
		m_RectList = new Rect( GlobalData.CalScreenWidth(20f), GlobalData.CalScreenHeight(fPosY + 8f), GlobalData.CalScreenWidth(262f), GlobalData.CalScreenHeight(39f) );
		m_RectDate = new Rect( GlobalData.CalScreenWidth(25f), GlobalData.CalScreenHeight(fPosY + 8f), GlobalData.CalScreenWidth(90f), GlobalData.CalScreenHeight(39f) );
		m_RectName = new Rect( GlobalData.CalScreenWidth(105f), GlobalData.CalScreenHeight(fPosY + 8f), GlobalData.CalScreenWidth(95f), GlobalData.CalScreenHeight(39f) );
		m_RectType = new Rect( GlobalData.CalScreenWidth(205f), GlobalData.CalScreenHeight(fPosY + 8f), GlobalData.CalScreenWidth(72f), GlobalData.CalScreenHeight(39f) );
		m_RectResult = new Rect( GlobalData.CalScreenWidth(190f), GlobalData.CalScreenHeight(fPosY + 8f), GlobalData.CalScreenWidth(38f), GlobalData.CalScreenHeight(38f) );
	}
}

public class RevengeLogMgr
{
	private ArrayList m_listRevenge;
	/// <summary>
	/// Set to true once a revenge list has been received. While it is true, later packets are
	/// ignored and IsReqSendData returns false. Nothing in this class sets it back to false.
	/// </summary>
	public bool m_flagSendData;
	
	public	RevengeLogMgr()
	{
		m_listRevenge = new ArrayList();
		m_flagSendData = false;
	}
	
	/// <summary>
	/// Returns the inverse of m_flagSendData, so a request is reported as needed only until the
	/// first list has arrived.
	/// </summary>
	public bool IsReqSendData()
	{
		if(m_flagSendData == true)
		{
			return false;
		}
		return true;
	}
	
	public void	GetInfoPacket( Packet packet )
	{
		// Returns before reading anything, so the packet's revenge data is not consumed on this
		// path.
		if( m_flagSendData == true )
			return;
		
		m_listRevenge.Clear();
		// The count is a single byte widened to ushort, so at most 255 logs arrive in one packet.
		ushort wCount = packet.ReadByte();
		for ( ushort i = 0; i < wCount; ++i )
		{
			RevengeLog pRevengeLog = new RevengeLog();
			pRevengeLog.GetInfoPacket ( packet );

			m_listRevenge.Add ( pRevengeLog );
		} 
		
		// If the mission UI is currently registered, it receives the freshly built list right
		// away. The component lookup assumes FCNGUIMission is attached to that UI object.
		FCNGUIBase pUI = FCNGUIManager.Instance.getUI( FCNGUIFactory.eUIType.eUI_Mission );
		if( pUI != null )
		{
			FCNGUIMission mission = pUI.GetComponent<FCNGUIMission>();
			mission.RevengeLogList( m_listRevenge );
		}
		// Set only after a full list has been parsed and pushed to the UI.
		m_flagSendData = true;
	}
	
	public void AddRevengeLog( RevengeLog pRevengeLog )
	{
		// Inserts at index 0, so logs added here come before the ones loaded from the packet,
		// which keep packet order.
		m_listRevenge.Insert(0, pRevengeLog );
	}
	
	public void RemoveAll()
	{
		m_listRevenge.Clear();
	}
	
	public int GetCount()
	{
		return m_listRevenge.Count;
	}
	
	public ArrayList GetList()
	{
		// Returns the internal list itself, so changes made by callers also change this manager's
		// contents.
		return m_listRevenge;
	}
}




public class Schedule
{
	public uint							m_dwID;
	public ushort						m_wScheduleID;
	public byte							m_bStatus;
	public ushort						m_wRemainSecond;
	public ushort						m_wYear;
	public ushort						m_wMonth;
	public ushort						m_wDay;
	public ushort						m_wHour;
	public ushort						m_wMinute;
	public ushort						m_wSecond;
	
	/// <summary>
	/// Filled in by ScheduleMgr after the packet is read; it stays null if no template is assigned.
	/// </summary>
	public	ScheduleTemplate			m_pScheduleTemplate;
	
	public Schedule()
	{
		m_dwID				= 0;
		m_wScheduleID		= 0;
		m_bStatus			= 0;
		m_pScheduleTemplate	= null;
	}
	
	/// <summary>
	/// Reads the ID, schedule template ID, status, remaining seconds and six 16-bit date and time
	/// fields, in that order.
	/// </summary>
	public void	GetInfoPacket( Packet packet )
	{
		m_dwID				= packet.ReadDWord();
		m_wScheduleID		= packet.ReadWord();
		m_bStatus			= packet.ReadByte();
		m_wRemainSecond		= packet.ReadWord();
		m_wYear				= packet.ReadWord();
		m_wMonth			= packet.ReadWord();
		m_wDay				= packet.ReadWord();
		m_wHour				= packet.ReadWord();
		m_wMinute			= packet.ReadWord();
		m_wSecond			= packet.ReadWord();
	}
	
	public void SetScheduleTemplate( ScheduleTemplate pScheduleTemplate )
	{
		m_pScheduleTemplate = pScheduleTemplate;
	}
}

public class ScheduleResult
{
	public ushort m_wEventCount;
	public ushort m_wMissionCount;
	public uint	m_dwExp;
	public uint	m_dwMoney;
	public byte	m_bItemCount;
	public uint	m_dwCount;
	public RSTime m_FinishTime;
	public string m_szDate;
	
	public ScheduleResult()
	{
		m_wEventCount = 0;
		m_wMissionCount = 0;
		m_dwExp = 0;
		m_dwMoney = 0;
		m_bItemCount = 0;
		m_dwCount = 0;
		m_FinishTime = new RSTime();
	}
	
	public void	GetInfoPacket( Packet packet )
	{
		m_wEventCount = packet.ReadWord();
		m_wMissionCount = packet.ReadWord();
		m_dwExp = packet.ReadDWord();
		m_dwMoney = packet.ReadDWord();
		m_bItemCount = packet.ReadByte();
		m_dwCount = packet.ReadDWord();
		m_FinishTime.GetInfoPacket ( packet, true );
		// Uses a space between the date and the time, for example year/month/day hour:minute with
		// no zero padding.
		m_szDate = m_FinishTime .m_wYear.ToString() + "/" +
					m_FinishTime.m_wMonth.ToString() + "/" +
					m_FinishTime.m_wDay.ToString() + " " +
					m_FinishTime.m_wHour.ToString() + ":" +
					m_FinishTime.m_wMinute.ToString();
	}
}

public class ScheduleMgr
{
	private	SerializableDictionary<uint,Schedule>	m_mapData;

	public	byte	m_bTotalCount;
	public	byte	m_bCurrentCount;
	
	public	ushort	m_wCourseScheduleID;
	
	/// <summary>
	/// Points at the schedule whose status is 1. It keeps its old value if a new packet contains no
	/// such schedule.
	/// </summary>
	public	Schedule m_pCurSchedule;
	/// <summary>
	/// Shows the Schedule_0 string until SetDisplayString replaces it with the current and total
	/// counts.
	/// </summary>
	public	string m_szDisplay = StringData.GetStringData(StringData.Schedule_0);
	
	/// <summary>
	/// Set to true by every method that changes m_mapData, including adds that find an existing ID
	/// and removes that find nothing. No method in this class sets it back to false.
	/// </summary>
	public	bool	m_bIsDirty = true;

	public	ScheduleMgr()
	{
		m_mapData = new SerializableDictionary<uint,Schedule>();
		m_pCurSchedule = null;
	}
	
	public void SetDisplayString()
	{
		m_szDisplay = StringData.GetStringData ( StringData.Schedule_1, m_bCurrentCount.ToString(), m_bTotalCount.ToString());
	}
	
	/// <summary>
	/// Rebuilds all schedules from the packet, attaches templates from pScheduleTemplateMgr,
	/// records which entry is current, and refreshes the display string. Reading stops at the
	/// 16-bit count, so every Schedule record has to follow in full.
	/// </summary>
	public void	GetInfoPacket( Packet packet, ScheduleTemplateMgr pScheduleTemplateMgr )
	{
		m_bIsDirty = true;
		RemoveAll();

		m_wCourseScheduleID = packet.ReadWord();

		ushort wCount = packet.ReadWord();
		for( ushort i = 0; i < wCount; ++i )
		{
			Schedule pSchedule = new Schedule();
			pSchedule.GetInfoPacket( packet );
			// AddSchedule keeps an existing entry, so removing first lets a repeated ID in the
			// packet be replaced by the record read last.
			RemoveSchedule( pSchedule.m_dwID );
			AddSchedule( pSchedule );
			
			ScheduleTemplate pScheduleTemplate = pScheduleTemplateMgr.GetScheduleTemplate ( pSchedule.m_wScheduleID );
			pSchedule.SetScheduleTemplate ( pScheduleTemplate );
			
			// m_bCurrentCount is the 1-based position in packet order. If two schedules have
			// status 1, the later one wins; if none does, the previous count and m_pCurSchedule
			// stay as they were.
			if( pSchedule.m_bStatus == 1 )
			{
				m_bCurrentCount = (byte)(i + 1);
				m_pCurSchedule = pSchedule;
			}
		}
		
		// The count is truncated to a byte, so a count of 300 becomes 44.
		m_bTotalCount = (byte)wCount;
		
		SetDisplayString();
	}
	
	/// <summary>
	/// Counts entries in m_mapData's enumeration order and stops at the first schedule with status
	/// 1. If no schedule has status 1, neither the count nor the display changes.
	/// </summary>
	public void OnResetDisplayString()
	{
		byte bCount = 0;
		foreach(KeyValuePair<uint, Schedule> pair in m_mapData)
		{
			++bCount;
			if( pair.Value.m_bStatus == 1 )
			{
				m_bCurrentCount = bCount;
				SetDisplayString();
				return;
			}
		}
	}
	
	public Schedule GetSchedule( uint dwID )
	{
		if( m_mapData.ContainsKey( dwID ) == false )
			return null;

		return m_mapData[dwID];
	}

	/// <summary>
	/// A schedule whose ID is already present is ignored, and the earlier entry stays.
	/// </summary>
	public void AddSchedule( Schedule pSchedule )
	{
		m_bIsDirty = true;
		if( m_mapData.ContainsKey( pSchedule.m_dwID ) == true )
		{
			return;
		}
		
		m_mapData.Add(pSchedule.m_dwID, pSchedule);
	}
	
	/// <summary>
	/// Returns the removed schedule, or null if there was none.
	/// </summary>
	public Schedule RemoveSchedule( uint dwObjectID )
	{
		m_bIsDirty = true;
		Schedule pSchedule = GetSchedule( dwObjectID );
		
		if( pSchedule != null)
		{
			m_mapData.Remove( dwObjectID );
		}

		return pSchedule;
	}

	public void RemoveAll()
	{
		m_bIsDirty = true;
		m_mapData.Clear();
	}
	
	public int GetCount()
	{
		return m_mapData.Count;
	}
	
	public ArrayList GetList()
	{
		int iCount = GetCount();
		ArrayList pListArray = new ArrayList();
		pListArray.Capacity = iCount;
		
		foreach(KeyValuePair<uint, Schedule> pair in m_mapData)
		{
			pListArray.Add( pair.Value );
		}
		
		return pListArray;
	}

	/// <summary>
	/// Returns false as soon as any schedule has a status below 2. It returns true when all have 2
	/// or higher, and also when there are none.
	/// </summary>
	public bool IsCanSchedule()
	{
		int iCount = GetCount();

		ArrayList pListArray = new ArrayList();
		pListArray.Capacity = iCount;
		
		foreach(KeyValuePair<uint, Schedule> pair in m_mapData)
		{
			Schedule pSchedule = pair.Value;
			if( pSchedule.m_bStatus < 2 )
			return false;
		}
		
		return true;
	}
}


public class TradeMarketRegister
{
	public uint	m_dwObjectID;
	public string m_szName;

	public TradeMarketRegister()
	{
		m_dwObjectID = 0;
		m_szName = string.Empty;
	}
}

public class TradeMarketItem
{
	public	TradeMarketRegister	m_pOwner;
	public	uint	m_dwCost;
	public	uint	m_dwRemainMinute;
	public	Item	m_pItem;
	
	public	TradeMarketItem()
	{
		m_pOwner = new TradeMarketRegister();
		m_dwCost = 0;
		m_dwRemainMinute = 0;
		m_pItem = null;
	}
	
	/// <summary>
	/// Reads item ID, owner, cost and remaining minutes, then the item body, whose layout is parsed
	/// by Item.GetInfoPacket.
	/// </summary>
	public void GetInfoPacket( Packet packet )
	{
		ushort wItemID = packet.ReadWord();
		m_pOwner.m_dwObjectID	 = packet.ReadDWord();
		m_pOwner.m_szName		 = packet.ReadString();
		m_dwCost = packet.ReadDWord();
		m_dwRemainMinute = packet.ReadDWord();
		
		// Whether a template exists decides whether the item is kept.
		ItemTemplate pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate( wItemID );
		if( pItemTemplate != null )
		{
			m_pItem = new Item( pItemTemplate );
			m_pItem.GetInfoPacket( packet );
		}
		else
		{
			// Without a template, the item data is still read into a throwaway Item so the packet
			// position moves past it. m_pItem stays null.
			Item pItem = new Item( null );
			pItem.GetInfoPacket( packet );
		}
		
		// Copies the seller and price onto the item so code holding only the Item can show them.
		if( m_pItem != null )
		{
			m_pItem.m_dwSellerObjectID = m_pOwner.m_dwObjectID;
			m_pItem.m_szSeller = m_pOwner.m_szName;
			m_pItem.m_dwCost = m_dwCost;
		}
	}
	
	/// <summary>
	/// Returns 0 when no item was built, so every listing without an item shares key 0 in
	/// TradeMarket.
	/// </summary>
	public uint GetItemID()
	{
		if( m_pItem == null )
			return 0;
		
		return m_pItem.m_dwID;
	}
}

public class TradeMarket
{
	public	byte	m_bType;
	
	/// <summary>
	/// Keyed by GetItemID(), so listings with the same item ID replace each other.
	/// </summary>
	private	SerializableDictionary<uint,TradeMarketItem>	m_mapData;
	
	public	bool	m_flagLoad;
	
	public	ushort	m_wTotalCount;
	public	ushort	m_wStartCount;
	public	byte	m_bCount;
	
	public	TradeMarket( byte bType )
	{
		m_bType = bType;
		m_flagLoad = false;
		m_mapData = new SerializableDictionary<uint, TradeMarketItem>();
	}

	/// <summary>
	/// The header holds total count, start count and a byte count, and is followed by a separate
	/// 16-bit count of records. Existing items are not cleared, so repeated calls add to the map.
	/// </summary>
	public void	GetInfoPacket( Packet packet )
	{
		m_wTotalCount = packet.ReadWord();
		m_wStartCount = packet.ReadWord();
		m_bCount	= packet.ReadByte();
		
		ushort wCount = packet.ReadWord();
		for( ushort i = 0; i < wCount; ++i )
		{
			TradeMarketItem pTradeMarketItem = new TradeMarketItem();
			pTradeMarketItem.GetInfoPacket( packet );
			AddTradeMarketItem ( pTradeMarketItem );
		}
	}
	
	public void RemoveAllItem( )
	{
		m_mapData.Clear();
	}
	
	public TradeMarketItem GetTradeMarketItem( uint dwItemID )
	{
		if( m_mapData.ContainsKey( dwItemID ) == false )
			return null;

		return m_mapData[dwItemID];
	}

	/// <summary>
	/// Calls GetItemID() three times; it gives the same key each time, since the item is not
	/// changed in between.
	/// </summary>
	public void AddTradeMarketItem( TradeMarketItem pTradeMarketItem )
	{
		if( m_mapData.ContainsKey( pTradeMarketItem.GetItemID() ) == true )
		{
			m_mapData.Remove( pTradeMarketItem.GetItemID() );
		}

		m_mapData.Add(pTradeMarketItem.GetItemID(), pTradeMarketItem);
	}
	
	public void RemoveTradeMarketItem( uint dwItemID )
	{
		m_mapData.Remove( dwItemID );
	}
	
	public ArrayList GetList()
	{
		int iCount = GetCount();
		ArrayList pListArray = new ArrayList();
		pListArray.Capacity = iCount;
		
		foreach(KeyValuePair<uint, TradeMarketItem> pair in m_mapData)
		{
			pListArray.Add( pair.Value );
		}
		
		return pListArray;
	}
	
	public int GetCount()
	{
		return m_mapData.Count;
	}
}

public class TradeMarketMgr
{
	private	SerializableDictionary<byte, TradeMarket>	m_mapData;
	
	/// <summary>
	/// Creates markets of types 1, 2, 3, 4 and 0 up front, so GetTradeMarket returns non-null for
	/// these types unless one has been removed.
	/// </summary>
	public	TradeMarketMgr()
	{
		m_mapData = new SerializableDictionary<byte, TradeMarket>();
		
		TradeMarket pTradeMarket;
		pTradeMarket = new TradeMarket(1);
		AddTradeMarket( pTradeMarket );
		
		pTradeMarket = new TradeMarket(2);
		AddTradeMarket( pTradeMarket );
		
		pTradeMarket = new TradeMarket(3);
		AddTradeMarket( pTradeMarket );
		
		pTradeMarket = new TradeMarket(4);
		AddTradeMarket( pTradeMarket );
		
		pTradeMarket = new TradeMarket(0);
		AddTradeMarket( pTradeMarket );
	}
	
	public TradeMarket GetTradeMarket( byte bType )
	{
		if( m_mapData.ContainsKey( bType ) == false )
			return null;
		
		return m_mapData[bType];
	}
	
	public void AddTradeMarket( TradeMarket pTradeMarket )
	{
		if( m_mapData.ContainsKey( pTradeMarket.m_bType ) == true )
		{
			m_mapData.Remove( pTradeMarket.m_bType );
		}
		
		m_mapData.Add(pTradeMarket.m_bType, pTradeMarket);
	}
	
	public TradeMarket RemoveTradeMarket( byte bType )
	{
		TradeMarket pTradeMarket = GetTradeMarket( bType );
		
		if( pTradeMarket != null)
		{
			m_mapData.Remove( bType );
		}

		return pTradeMarket;
	}
	

	public void RemoveAll()
	{
		m_mapData.Clear();
	}
	
	public int GetCount()
	{
		return m_mapData.Count;
	}
	
	/// <summary>
	/// Searches markets 1 to 4 in order and removes the item from the first one that holds it.
	/// Market 0 is not searched, and only one market loses the item even if several hold it.
	/// </summary>
	public void RemoveTradeMarketItem( uint dwItemID )
	{
		//판매 중
		TradeMarket pTradeMarket = GetTradeMarket(1);
		if( pTradeMarket.GetTradeMarketItem( dwItemID ) != null )
		{
			pTradeMarket.RemoveTradeMarketItem( dwItemID );
			return;
		}
		
		//판매완료
		pTradeMarket = GetTradeMarket(2);
		if( pTradeMarket.GetTradeMarketItem( dwItemID ) != null )
		{
			pTradeMarket.RemoveTradeMarketItem( dwItemID );
			return;
		}
		
		//나의 판매
		pTradeMarket = GetTradeMarket(3);
		if( pTradeMarket.GetTradeMarketItem( dwItemID ) != null )
		{
			pTradeMarket.RemoveTradeMarketItem( dwItemID );
			return;
		}
		
		//수수료 반환 판매
		pTradeMarket = GetTradeMarket(4);
		if( pTradeMarket.GetTradeMarketItem( dwItemID ) != null )
		{
			pTradeMarket.RemoveTradeMarketItem( dwItemID );
			return;
		}
	}
}
public class UserInfo
{
	public uint m_dwAccountID;
	public string m_szName;
	public ushort m_wLevel;
	public ushort m_wFame;
	public ushort m_wNotorious;
	public ushort m_wRankPoint;
	public byte m_bconnectStatus;
	public uint m_dwRank;
	public ushort m_wTitleID;
	public uint m_dwGuildID;
	public string m_szGuildName;
	public byte m_bGuildLevel;
	
	public bool m_flagFriend;
	public bool m_flagHostile;
	public bool m_flagWanted;
	
	/// <summary>
	/// Starts as the Friend_0 string and becomes GlobalData_1 when the user is connected or is the
	/// local character.
	/// </summary>
	public	string	m_szStatus = StringData.GetStringData ( StringData.Friend_0 );
	
	public	Rect		m_RectList;
	public	Rect		m_RectCheck;
	public	Rect		m_RectRank;
	public	Rect		m_RectDiv1;
	public	Rect		m_RectLevel;
	public	Rect		m_RectDiv2;
	public	Rect		m_RectGuildImg;
	public	Rect		m_RectAchievement;
	public	Rect		m_RectName;
	public	Rect		m_RectDiv3;
	public	Rect		m_RectValue;
	public	Rect		m_RectDiv4;
	public	Rect		m_RectStatus;
	public	Rect		m_RectDiv5;
	public	Rect		m_RectAddBtn;
	public	Rect		m_RectBtnVisit;
	public	Rect		m_RectBtnAddFriend;
	
	
	public UserInfo()
	{
		m_dwAccountID	= 0;
		m_szName		= string.Empty;
		m_wLevel		= 0;
		m_wFame			= 0;
		m_wNotorious	= 0;
		m_wRankPoint	= 0;
		m_bconnectStatus = 0;
		m_dwRank			= 0;
		m_flagFriend	= false;
		m_flagHostile 	= false;
		m_flagWanted	= false;
		m_wTitleID		= 0;
		m_dwGuildID		= 0;
		m_bGuildLevel	= 0;
	}
	
	/// <summary>
	/// Reads the user fields in order, then derives the status text and the friend and hostile
	/// flags by checking the local character's managers. SingleTon.MyChar must be set before this
	/// is called.
	/// </summary>
	public void	GetInfoPacket( Packet packet )
	{
		m_dwAccountID	= packet.ReadDWord();
		m_szName		= packet.ReadString();
		m_wLevel		= packet.ReadWord();
		m_wFame			= packet.ReadWord();
		m_wNotorious	= packet.ReadWord();
		m_wRankPoint	= packet.ReadWord();
		m_bconnectStatus = packet.ReadByte();
		m_dwRank		= packet.ReadDWord();
		m_wTitleID		= packet.ReadWord();
		
		if( m_bconnectStatus > 0 )
		{
			m_szStatus = StringData.GetStringData ( StringData.GlobalData_1 );
		}
		else if( SingleTon.MyChar.m_dwObjectID == m_dwAccountID )
		{
			m_szStatus = StringData.GetStringData ( StringData.GlobalData_1 );
		}


		// The flags are only ever set to true here, never to false, so they rely on a fresh
		// UserInfo for each packet.
		if( SingleTon.MyChar.m_FriendMgr.GetFriend( m_dwAccountID ) != null )
		{
			m_flagFriend = true;
		}

		if( SingleTon.MyChar.m_HostileMgr.GetHostile( m_dwAccountID ) != null )
		{
			m_flagHostile = true;
		}
	}
	
	/// <summary>
	/// Copies from an in-game object instead of a packet. The guild, rank and title fields are not
	/// touched.
	/// </summary>
	public void SetInfo( GameObjectInfo pMyInfo )
	{
		m_dwAccountID 	= pMyInfo.m_dwID;
		m_szName		= pMyInfo.m_szName;
		m_wLevel		= pMyInfo.m_wLevel;
		m_wFame			= pMyInfo.m_wFame;
		m_wNotorious	= pMyInfo.m_wNotorious;
		m_wRankPoint	= pMyInfo.m_wRankPoint;
		// Forcing the status to 1 means the first branch below is always taken, so the status text
		// is always GlobalData_1.
		m_bconnectStatus = 1;

		if( m_bconnectStatus > 0 )
		{
			m_szStatus = StringData.GetStringData ( StringData.GlobalData_1 );
		}
		else if( SingleTon.MyChar.m_dwObjectID == m_dwAccountID )
		{
			m_szStatus = StringData.GetStringData ( StringData.GlobalData_1 );
		}
	}
	
	/// <summary>
	/// Some rects share columns, such as check and rank at x 0, and add, visit and add-friend near
	/// 525 to 665. Callers draw whichever set suits the current view.
	/// </summary>
	public void SetUIData( float fPosY )
	{
		m_RectList = new Rect( GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(669f), GlobalData.CalScreenHeight(56f) );
		m_RectCheck = new Rect( GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(fPosY + 12f), GlobalData.CalScreenWidth(32f), GlobalData.CalScreenHeight(32f) );
		m_RectRank = new Rect( GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(80f), GlobalData.CalScreenHeight(56f) );
		m_RectDiv1 = new Rect( GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(56f) );
		m_RectLevel = new Rect( GlobalData.CalScreenWidth(61f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(60f), GlobalData.CalScreenHeight(56f) );
		m_RectDiv2 = new Rect( GlobalData.CalScreenWidth(121f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(56f) );
		m_RectGuildImg = new Rect( GlobalData.CalScreenWidth(130f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(26f), GlobalData.CalScreenHeight(26f) );
		m_RectDiv3 = new Rect( GlobalData.CalScreenWidth(420f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(56f) );
		m_RectValue = new Rect( GlobalData.CalScreenWidth(421f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(56f) );
		m_RectDiv4 = new Rect( GlobalData.CalScreenWidth(510f), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(56f) );
		m_RectAddBtn = new Rect( GlobalData.CalScreenWidth(556f), GlobalData.CalScreenHeight(fPosY + 9f), GlobalData.CalScreenWidth(90f), GlobalData.CalScreenHeight(39f) );
		m_RectBtnVisit = new Rect( GlobalData.CalScreenWidth(525f), GlobalData.CalScreenHeight(fPosY + 9f), GlobalData.CalScreenWidth(65f), GlobalData.CalScreenHeight(39f) );
		m_RectBtnAddFriend = new Rect( GlobalData.CalScreenWidth(600f), GlobalData.CalScreenHeight(fPosY + 9f), GlobalData.CalScreenWidth(65f), GlobalData.CalScreenHeight(39f) );
	}
}

public class UserInfoMgr
{
	private ArrayList m_listObject;
	
	/// <summary>
	/// The earliest Time.time at which another request is allowed.
	/// </summary>
	public	float m_fSendTime;
	/// <summary>
	/// The minimum time between requests, in seconds.
	/// </summary>
	public	float m_fDelayTime;
	
	public UserInfoMgr()
	{
		m_listObject = new ArrayList();
		
		m_fDelayTime = 1.0f;
		m_fSendTime = Time.deltaTime;
	}
	
	/// <summary>
	/// Throttles requests. At Time.time 10.0 it returns true and moves the next allowed time to
	/// 11.0, so a call at 10.5 returns false.
	/// </summary>
	public bool IsReqSendData()
	{
		if( m_fSendTime > Time.time )
		{
			return false;
		}
		
		m_fSendTime = Time.time + m_fDelayTime;
		return true;
	}
	
	/// <summary>
	/// Also pushes the next allowed request time forward. bRankType and dwRank are not read here.
	/// Users are appended to the list, which is not cleared.
	/// </summary>
	public void GetInfoPacket( Packet packet, byte bRankType, uint dwRank )
	{
		m_fSendTime = Time.time + m_fDelayTime;
		
		ushort wCount = packet.ReadWord();
		for(ushort i =0; i < wCount; ++i )
		{
			UserInfo pUserInfo = new UserInfo();
			pUserInfo.GetInfoPacket( packet );
			m_listObject.Add( pUserInfo );
		}
	}
	
	public void GetInfoPacket( Packet packet )
	{
		m_fSendTime = Time.time + m_fDelayTime;
		
		// This overload reads a one-byte count instead of a 16-bit one, so the two overloads
		// expect different packet layouts.
		byte bCount = packet.ReadByte();
		for(ushort i =0; i < bCount; ++i )
		{
			UserInfo pUserInfo = new UserInfo();
			pUserInfo.GetInfoPacket( packet );
			m_listObject.Add( pUserInfo );
		}
	}
	
	public void AddUserInfo( UserInfo pUserInfo )
	{
		m_listObject.Add ( pUserInfo );
	}
	
	public void RemoveAll()
	{
		m_listObject.Clear();
	}
	
	public int GetCount()
	{
		return m_listObject.Count;
	}
	
	/// <summary>
	/// Returns the internal list, not a copy.
	/// </summary>
	public ArrayList GetList()
	{
		return m_listObject;
	}
}

public class WantedRegister
{
	public uint	m_dwObjectID;
	public string m_szName;
	public uint m_dwMoney;

	public WantedRegister()
	{
		m_dwObjectID = 0;
		m_szName = string.Empty;
		m_dwMoney = 0;
	}
}
