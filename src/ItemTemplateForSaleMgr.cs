/*
 * Keeps the sale state of items, keyed by the referenced item ID, and fills it from a network
 * packet. GetInfoPacket reads a count and then that many records, passing each one to AddTemplate,
 * where a later record with the same ID replaces the earlier one. CheckForSale then answers for a
 * single item and treats items without a record as on sale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class ItemTemplateForSaleMgr
{
	//----------------------------------------------------------------------------
	//member variable..
	//----------------------------------------------------------------------------
    private SerializableDictionary<ushort, ItemTemplateForSale> m_mapData;		    //팔고 있는지 여부 데이타를 저장하는 공간

	//----------------------------------------------------------------------------
	//member function..
	//----------------------------------------------------------------------------
    public ItemTemplateForSaleMgr()
    {
		m_mapData = new SerializableDictionary<ushort, ItemTemplateForSale>();
    }

	public void GetInfoPacket( Packet packet )
	{
		// The packet must be positioned at a 16-bit record count, and each ItemTemplateForSale
		// then reads its own fields, so a count of 0 consumes only the count.
		ushort wNum = packet.ReadWord();

		for( ushort i=0 ; i<wNum ; ++i )
		{
			ItemTemplateForSale pTemplate = new ItemTemplateForSale();
			pTemplate.GetInfoPacket( packet );

			this.AddTemplate( pTemplate );
		}
	}


	public ItemTemplateForSale GetTemplate(ushort wID )
	{
		if ( !m_mapData.ContainsKey( wID ) )
			return null;

		return m_mapData[wID];
	}

	public void AddTemplate( ItemTemplateForSale pTemplate )
	{
		// Unlike the other managers, a duplicate ID replaces the stored entry instead of being
		// ignored, so the last record read for an ID wins.
		ItemTemplateForSale pTemp	= GetTemplate( pTemplate.m_wRefItemID);
		if(pTemp != null)
		{
			m_mapData.Remove(pTemplate.m_wRefItemID);
		}

		m_mapData.Add( pTemplate.m_wRefItemID, pTemplate );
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
		// The list is a new snapshot in dictionary enumeration order, so adding to it does not
		// change the map.
		int nCount = GetCount();
		ArrayList pList = new ArrayList();
		pList.Capacity = nCount;
		foreach( KeyValuePair<ushort,ItemTemplateForSale> pair in m_mapData )
		{
			pList.Add(pair.Value);
		}
		return pList;

	}


	//판매중인지 여부
	public bool CheckForSale( ushort wRefItemID)
	{
		ItemTemplateForSale pTemplate = GetTemplate(wRefItemID);
		// An item with no sale record counts as on sale, and a stored m_bSale of exactly 1 does
		// too, so a value of 0 or 2 gives false.
		if( pTemplate == null ) return true;

		if( pTemplate.m_bSale == 1 ) return true;
		 
		 return false;
	}

}
