/*
 * Turns a packet of event records into Event objects that EventMgr keeps under their m_dwID.
 * EventMgr.GetInfoPacket clears the map and reads each event. It drops any event whose m_wEventID
 * has no EventTemplate and binds the rest to their template. A second list in the same packet then
 * supplies target names that fill the "$$" placeholders in each event's name and description.
 * GetList returns the events highest ID first.
 */
using System;
using System.Collections;

public partial class Event
{
	public UInt32 m_dwID = 0;
	public UInt16 m_wEventID;
	public String m_szName;
	public String m_szTargetName;
	public UInt32 m_dwMissionID;
	public UInt16 m_wEventLevel = 1;
	public Byte	  m_bStatus;		// ¹èÁ¯  DeathMatch : 0      ²ÉÈ÷Áö ¾ÊÀº ÆÄ±×ÀÎ°Å Áö¿ö. 
	public UInt16 m_wRefItemID;		// ÀÌº¥Æ® »ý¼º½Ã ÀÇ·Ú ¾ÆÀÌÅÛ ¾ÆÀÌµð		// ¹èÁ¯  DeathMatch : 0
	public UInt32 m_dwMoney;		
	public UInt32 m_dwExp;			// DeathMatch : 0 - 
	public RSTime m_StartTime;		// ÀÌº¥Æ® »ý¼º¾ÆÀÌÅÛÀ» ¹ÞÀº ½Ã°£	//¹è´ÏÄ« : »ç·áÀÌÃÊ,¹èÁ¯ ¹Ì»ç¿ë.
	public String m_szDescription;	
	public EventTemplate m_pEventTemplate;
	
	public Event()
	{
		m_dwID = 0;
		m_pEventTemplate = null;
		m_StartTime = new RSTime();
		m_dwMissionID = 0;
		m_wEventLevel = 1;
	}

	/// <summary>
	/// Reads fields in the exact order the packet carries them, ending with the start time;
	/// reordering any read shifts every later field.
	/// </summary>
	public  void GetInfoPacket(Packet packet)
	{
		m_dwID		= packet.ReadDWord();

		m_wEventID	= packet.ReadWord();
		m_bStatus	= packet.ReadByte();		

		m_dwMissionID = packet.ReadDWord();		
		
		m_wEventLevel = packet.ReadWord();
		m_wRefItemID = packet.ReadWord();

		m_dwExp = packet.ReadDWord();
		m_dwMoney = packet.ReadDWord();

		m_StartTime.GetInfoPacket(packet, true);
	}

	public void	SetEventTemplate( EventTemplate pEventTemplate )
	{
		m_pEventTemplate = pEventTemplate;
		
		// Only a still-null name is taken from the template, so a name already set survives a
		// re-bind, while the description is always replaced.
		if( m_szName == null ) // Re-set°¡ ¾Æ´Ò °æ¿ì¿¡¸¸~
			m_szName = pEventTemplate.m_szName;

		m_szDescription = pEventTemplate.m_szDescription;
	}
}


public class EventMgr
{
	SerializableDictionary<UInt32, Event>	m_mapData;
	
	public EventMgr()
	{
		m_mapData = new SerializableDictionary<UInt32, Event>();
	}

	public void GetInfoPacket(Packet packet, EventTemplateMgr pEventTemplateMgr)
	{
		RemoveAll();

		UInt16 wCount = packet.ReadWord();
		for( UInt16 i=0; i<wCount; i++ )
		{
			Event pEvent = new Event();
			pEvent.GetInfoPacket(packet);

			RemoveEvent(pEvent.m_dwID);
			EventTemplate	pEventTemplate = pEventTemplateMgr.GetEventTemplate(pEvent.m_wEventID);
			// The event was read in full before this check, so a skipped event still consumes its
			// bytes and the packet stays aligned.
			if( pEventTemplate == null )
			{
				continue;
			}

			pEvent.SetEventTemplate(pEventTemplate);
			AddEvent(pEvent);
		}
 
		UInt16 wVarRefCount = packet.ReadWord();
		for( UInt16 i=0; i<wVarRefCount; i++ )
		{
			UInt32 dwEventID = packet.ReadDWord();

			Event pEvent = GetEvent( dwEventID );

			// The name is read even when no event matches dwEventID, which keeps the read position
			// correct for the next entry.
			String szVarName = packet.ReadString();

			if( pEvent != null )
			{
				pEvent.m_szTargetName = szVarName;
				if( pEvent.m_szTargetName == null || pEvent.m_szTargetName.Length == 0 )
					pEvent.m_szTargetName = StringData.GetStringData( StringData.CharacterObject_135 );

                // ¹Ù²ï ÅØ½ºÆ®Æ÷ÇÔ
                pEvent.m_szName = pEvent.m_szName.Replace("$$b", pEvent.m_szTargetName);

				// The description is rebuilt from the template text rather than the current one;
				// "$$b" and "$$e" both become the target and "$$r" is dropped, so "Hunt $$b$$r"
				// with target "Wolf" gives "Hunt Wolf".
				pEvent.m_szDescription = pEvent.m_pEventTemplate.m_szDescription.Replace( "$$b", pEvent.m_szTargetName );
				pEvent.m_szDescription = pEvent.m_szDescription.Replace( "$$e", pEvent.m_szTargetName ); 
				pEvent.m_szDescription = pEvent.m_szDescription.Replace( "$$r", string.Empty ); 
			}
		}
	}
	
	public Event	GetEvent( UInt32 dwID )
	{
		if( !m_mapData.ContainsKey(dwID) ) return null;
		return m_mapData[dwID];
	}

	public void		AddEvent( Event pEvent )
	{
		if( m_mapData.ContainsKey( pEvent.m_dwID ) ) 
			m_mapData.Remove( pEvent.m_dwID );

		m_mapData.Add( pEvent.m_dwID, pEvent );
	}
	
	public Event	RemoveEvent( UInt32 dwObjectID )
	{
		Event pEvent = GetEvent( dwObjectID );
		if( pEvent != null ) m_mapData.Remove( dwObjectID );

		return pEvent;
	}

	public void		RemoveAll()
	{
		m_mapData.Clear();
	}

	public int		GetCount()
	{
		return m_mapData.Count;
	}

	public ArrayList GetList()
	{
		int i = GetCount();
		ArrayList	list = new ArrayList();
		list.Capacity = i;

		// The SortedList orders events by ascending ID and the loop below walks it backwards, so
		// IDs 3, 7, 5 come out as 7, 5, 3; an empty map returns the empty list.
		SortedList sl = new SortedList();
		foreach (System.Collections.Generic.KeyValuePair<UInt32, Event> var in m_mapData) {
			sl.Add(var.Value.m_dwID, var.Value);
		}

		if( sl.Count == 0 ) return list;

		for( int j=sl.Count-1; j>-1; j-- )
		{
			Event pEvent = (Event)sl.GetByIndex(j); 
			list.Add( pEvent );
		}
		return list;
	}
};
