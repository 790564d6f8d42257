/*
 * Holds two lookup tables keyed by place ID, one of PlaceDataTemplate rows and one of
 * PlaceNpcTemplate rows that list a place's NPC types. Both managers keep the first template added
 * for an ID, return null for unknown IDs and hand out their live dictionary from GetList.
 * AfterLoadXml on the place manager resolves every place's sprite, and on the NPC manager it
 * forwards to each row's hook.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class PlaceDataTemplateMgr : CLoadXmlDataInterface<PlaceDataTemplateMgr>
{
    //----------------------------------------------------------------------------
    //member variable
    //----------------------------------------------------------------------------
	public SerializableDictionary<ushort, PlaceDataTemplate> m_mapData;

    //----------------------------------------------------------------------------
    //other function..
    //----------------------------------------------------------------------------
    public PlaceDataTemplateMgr()
    {
		m_mapData = new SerializableDictionary<ushort, PlaceDataTemplate>();
    }


	//장소 ID로 템플릿 검색
	public PlaceDataTemplate GetPlaceDataTemplate( ushort wRefID )
	{
		if ( !m_mapData.ContainsKey( wRefID ) )
			return null;

		return m_mapData[wRefID];
	}

	//장소 템플릿 추가
	public void AddPlaceDataTemplate( PlaceDataTemplate pPlaceDataTemplate )
	{
		// A place ID already present is ignored, so the first template added for it is kept.
		if ( m_mapData.ContainsKey( pPlaceDataTemplate.m_wRefID ) )
			return;

		m_mapData.Add( pPlaceDataTemplate.m_wRefID, pPlaceDataTemplate );
	}

	//장소 템플릿 삭제 및 반환
	public PlaceDataTemplate RemovePlaceDataTemplate( ushort wRefID )
	{
		// Returns the removed template, or null when the ID was unknown and nothing changed.
		PlaceDataTemplate pPlaceDataTemplate = GetPlaceDataTemplate( wRefID );

		if( pPlaceDataTemplate != null )
		{
			m_mapData.Remove( wRefID );
		}
		return pPlaceDataTemplate;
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
	/// Returns the manager's own dictionary, not a copy, so a caller adding or removing entries
	/// through it changes the manager directly.
	/// </summary>
	public SerializableDictionary<ushort, PlaceDataTemplate> GetList()
	{
		return m_mapData;

	}

	public void AfterLoadXml()
	{
		
		// Resolves each place's sprite after deserialization, because m_pTexture is XmlIgnore and
		// does not come back from XML.
		foreach(KeyValuePair<ushort, PlaceDataTemplate> pair in m_mapData)
		{
			PlaceDataTemplate pTemplate = pair.Value;

			pTemplate.AfterLoadXml();
		}
	}
}

public class PlaceNpcTemplateMgr : CLoadXmlDataInterface<PlaceNpcTemplateMgr>
{
    //----------------------------------------------------------------------------
    //member variable
    //----------------------------------------------------------------------------
	public SerializableDictionary<ushort, PlaceNpcTemplate> m_mapData;

    //----------------------------------------------------------------------------
    //other function..
    //----------------------------------------------------------------------------
    public PlaceNpcTemplateMgr()
    {
		m_mapData = new SerializableDictionary<ushort, PlaceNpcTemplate>();
    }


	//장소 ID로 템플릿 검색
	public PlaceNpcTemplate GetPlaceNpcTemplate( ushort wRefID )
	{
		if ( !m_mapData.ContainsKey( wRefID ) )
			return null;

		return m_mapData[wRefID];
	}

	//장소별 NPC 템플릿 추가
	public void AddPlaceNpcTemplate( PlaceNpcTemplate pPlaceNpcTemplate )
	{
		// Keeps the first row for a place ID, and later rows for the same ID are dropped silently.
		if ( m_mapData.ContainsKey( pPlaceNpcTemplate.m_wRefID ) )
			return;

		m_mapData.Add( pPlaceNpcTemplate.m_wRefID, pPlaceNpcTemplate );
	}

	//장소별 NPC 템플릿 삭제 및 반환
	public PlaceNpcTemplate RemovePlaceNpcTemplate( ushort wRefID )
	{
		PlaceNpcTemplate pPlaceNpcTemplate = GetPlaceNpcTemplate( wRefID );

		if( pPlaceNpcTemplate != null )
		{
			m_mapData.Remove( wRefID );
		}
		return pPlaceNpcTemplate;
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
	/// Also the live dictionary rather than a copy, so changes made through it reach the manager.
	/// </summary>
	public SerializableDictionary<ushort, PlaceNpcTemplate> GetList()
	{
		return m_mapData;

	}

	public void AfterLoadXml()
	{
		foreach(KeyValuePair<ushort, PlaceNpcTemplate> pair in m_mapData)
		{
			PlaceNpcTemplate pTemplate = pair.Value;

			pTemplate.AfterLoadXml();
		}
	}
}
