/*
 * Holds the escort list keyed by escort ID, replaced in full from a packet of full-layout Escort
 * records. Lookup, removal, count and GetList all work on that map.
 */
using UnityEngine;
using System.Collections;

public class EscortMgr
{
	private SerializableDictionary<uint, Escort>	m_mapData;
	
	public EscortMgr()
	{
		m_mapData = new SerializableDictionary<uint, Escort>();
	}
	
	/// <summary>
	/// Clears the map first, so escorts missing from the packet are dropped. If an ID repeats in
	/// the packet, the last record is kept.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		RemoveAll();
		
		ushort wCount = packet.ReadWord();
		
		for(ushort i = 0; i < wCount; ++i)
		{
			Escort pEscort = new Escort();
			pEscort.GetInfoPacket(packet);
			
			RemoveEscort(pEscort.m_dwID);
			AddEscort(pEscort);
		}
	}
	
	public Escort GetEscort(uint dwID)
	{
		if(!m_mapData.ContainsKey(dwID))
			return null;
		
		return m_mapData[dwID];
	}

	public void AddEscort(Escort pEscort)
	{
		if(m_mapData.ContainsKey(pEscort.m_dwID))
		{
			m_mapData.Remove(pEscort.m_dwID);
		}

		m_mapData.Add(pEscort.m_dwID, pEscort);
	}
	
	public Escort RemoveEscort(uint dwID)
	{
		Escort pEscort = GetEscort(dwID);
		if( pEscort != null )
			m_mapData.Remove(dwID);
		
		return pEscort;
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
	/// The order follows the map's enumeration, not ID or time.
	/// </summary>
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
};
