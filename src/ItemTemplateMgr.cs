/*
 * Holds item templates keyed by m_wRefID, with a public dictionary that loading through
 * CLoadXmlDataInterface can fill. The first template added for an ID is the one kept, and
 * templates are looked up or removed by ID or copied out as an ArrayList. After loading,
 * AfterLoadXml lets each template finish its own setup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class ItemTemplateMgr : CLoadXmlDataInterface<ItemTemplateMgr>
{
	//----------------------------------------------------------------------------
	//member variable
	//----------------------------------------------------------------------------
    public SerializableDictionary<ushort, ItemTemplate> m_mapData;

	//----------------------------------------------------------------------------
	//member function..
	//----------------------------------------------------------------------------
    public ItemTemplateMgr()
    {
		m_mapData = new SerializableDictionary<ushort, ItemTemplate>();
    }

	public ItemTemplate GetItemTemplate( ushort wRefID )
	{
		if ( !m_mapData.ContainsKey( wRefID ) )
			return null;

		return m_mapData[wRefID];
	}

	public void AddItemTemplate( ItemTemplate pItemTemplate )
	{
		// A template whose ID is already present is dropped silently, so the first one added
		// stays.
		if ( m_mapData.ContainsKey( pItemTemplate.m_wRefID ) )
			return;

		m_mapData.Add( pItemTemplate.m_wRefID, pItemTemplate );
	}

	public ItemTemplate RemoveItemTemplate( ushort wRefID )
	{
		ItemTemplate pItemTemplate = GetItemTemplate( wRefID );

		if( pItemTemplate != null )
		{
			m_mapData.Remove( wRefID );
		}
		return pItemTemplate;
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
		int nCount = GetCount();
		// The list is a new snapshot in dictionary enumeration order, and its capacity is preset
		// to the count so filling it does not grow the array.
		ArrayList pList = new ArrayList();
		pList.Capacity = nCount;
		foreach( KeyValuePair<ushort,ItemTemplate> pair in m_mapData )
		{
			pList.Add(pair.Value);
		}
		return pList;

	}



	public void AfterLoadXml()
	{
		// Runs each template's own post-load step once the whole map has been deserialized.
		foreach(KeyValuePair<ushort, ItemTemplate> pair in m_mapData)
		{
			ItemTemplate pItem = pair.Value;

			pItem.AfterLoadXml();
		}
	}
}
