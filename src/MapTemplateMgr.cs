/*
 * Holds map templates keyed by m_wRefMapID in a private dictionary, so they can enter only through
 * AddMapTemplate, which reports whether the ID was new. Lookup and removal return null for unknown
 * IDs, and GetList copies the templates into a new ArrayList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class MapTemplateMgr
{
    //----------------------------------------------------------------------------
    //member variable
    //----------------------------------------------------------------------------
	private SerializableDictionary<ushort, MapTemplate> m_mapData;					///Map 템플릿을 가지고 있는 변수

    //----------------------------------------------------------------------------
    //other function..
    //----------------------------------------------------------------------------
    public MapTemplateMgr()
    {
		m_mapData = new SerializableDictionary<ushort, MapTemplate>();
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
		ArrayList pList = new ArrayList();
		pList.Capacity = nCount;
		foreach( KeyValuePair<ushort,MapTemplate> pair in m_mapData )
		{
			pList.Add( pair.Value );
		}
		return pList;

	}

	public MapTemplate GetMapTemplate(ushort wRefMapID)
	{
		if( !m_mapData.ContainsKey( wRefMapID) )
			return null;

		return m_mapData[wRefMapID];
	}

	//맵 템플릿 추가
	public bool AddMapTemplate(MapTemplate pMapTemplate)
	{
		// Returns false without replacing anything when the map ID is taken, which lets callers
		// detect duplicate definitions.
		if( m_mapData.ContainsKey( pMapTemplate.m_wRefMapID) )
			return false;

		m_mapData.Add( pMapTemplate.m_wRefMapID, pMapTemplate );

		return true;
	}

	//맵 Template 삭제 및 반환
	public MapTemplate RemoveMapTemplate(ushort wRefMapID)
	{
		// Returns the removed template, or null when the ID was not present, in which case nothing
		// changes.
		MapTemplate pMapTemplate = GetMapTemplate(wRefMapID);
		if( pMapTemplate != null )
		{
			m_mapData.Remove( wRefMapID );
		}
		return pMapTemplate;
	}

}
