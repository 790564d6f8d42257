/*
 * Tracks system events. SystemEvent reads one event record, and SystemEventMgr keeps only events
 * in the Start state, keyed by event ID. Callers can then ask whether an event of a given type is
 * running.
 */
using System.Collections;

public class SystemEvent
{
	public enum	eEventType
	{
		eState_None = 0,
		eEventType_SystemNotice = 1,
		eEventType_ItemCostSale = 2,
		eEventType_Buff = 3,
		eEventType_ItemDropRate = 4,
		eEventType_ItemLotto = 5,
		
		eEventType_Christmas = 25,
		eEventType_LuckyBag = 26,
		
		eEventType_BackGroundEffect = 100,
	};
	
	public enum eEventType_BackGroundEffect_Type
	{
		eEventBackType_SnowEffect = 1,
	};
	
	public enum eEventType_BackGroundEffect_Where
	{
		eEventBackWhere_Battle = 1,
		eEventBackWhere_Home = 2,
	};
	
	public enum eState
	{
		eState_None = 0,
		eState_PrepareStart = 1,
		eState_Start = 2,
		eState_PrepareEnd = 3,
		eState_End = 4,
		eStateMax = 5
	};
	
	public uint		m_dwID;
	public ushort	m_wType;
	public	byte	m_bUse;
	public uint		m_dwData1;
	public uint		m_dwData2;
	public uint		m_dwData3;
	public	byte	m_bState;

	public SystemEvent()
	{
		m_dwID = 0;
		m_wType = 0;
		m_bUse = 0;
		m_dwData1 = 0;
		m_dwData2 = 0;
		m_dwData3 = 0;
		m_bState = 0;
	}

	/// <summary>
	/// Wire order: ID, type word, use byte, three data words, then the state byte.
	/// </summary>
	public void	GetInfoPacket(Packet packet)
	{
		m_dwID = packet.ReadDWord();
		m_wType = packet.ReadWord();
		m_bUse = packet.ReadByte();
		m_dwData1 = packet.ReadDWord();
		m_dwData2 = packet.ReadDWord();
		m_dwData3 = packet.ReadDWord();
		m_bState = packet.ReadByte();
	}
};

public class SystemEventMgr
{
	private	SerializableDictionary<uint, SystemEvent>	m_mapData;

	public SystemEventMgr()
	{
		m_mapData = new SerializableDictionary<uint, SystemEvent>();
	}
	
	/// <summary>
	/// Merges into the existing map without clearing it, so events missing from the packet stay
	/// until a record with their ID arrives.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		ushort wCount = packet.ReadWord();
		for( ushort i=0; i<wCount; ++i )
		{
			SystemEvent pEvent = new SystemEvent();
			pEvent.GetInfoPacket(packet);
			AddEvent(pEvent);
		}
	}
	
	public SystemEvent GetEvent(uint dwID)
	{
		if( !m_mapData.ContainsKey(dwID) )
			return null;
		
		return m_mapData[dwID];
	}
	
	/// <summary>
	/// Any stored event with the same ID is dropped first. The new one is kept only if its state is
	/// eState_Start, so an update to PrepareEnd or End removes the event.
	/// </summary>
	public void AddEvent(SystemEvent pEvent)
	{
		SystemEvent pOldEvent = GetEvent(pEvent.m_dwID);
		if( pOldEvent != null )
			m_mapData.Remove(pEvent.m_dwID);
		
		if (pEvent.m_bState == (byte)SystemEvent.eState.eState_Start)
		{
			m_mapData.Add(pEvent.m_dwID, pEvent);
		}
	}

	public void RemoveAll()
	{
		m_mapData.Clear();
	}
	
	public int GetCount()
	{
		return m_mapData.Count;
	}
	
	public ArrayList GetList()
	{
		int iCount = GetCount();
		ArrayList pArrayList = new ArrayList();
		pArrayList.Capacity = iCount;
		foreach (var item in m_mapData) 
		{
			pArrayList.Add(item.Value);
		}
		return pArrayList;
	}
	
	/// <summary>
	/// Returns the first stored event of that type in enumeration order, or null. Only started
	/// events are stored, so null means no event of that type is running.
	/// </summary>
	public SystemEvent getEventState(SystemEvent.eEventType eEventType)
	{
		foreach (var item in m_mapData) 
		{
			SystemEvent pSystemEvent = item.Value;

			if (pSystemEvent.m_wType == (ushort)eEventType )
			{
				return pSystemEvent;
			}
		}
		
		return null;
	}
};
