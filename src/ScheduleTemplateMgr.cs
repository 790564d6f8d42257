/*
 * Holds schedule templates keyed by m_wRefID, plus a second index keyed by m_wRoomID, with both
 * maps pointing at the same objects. AddScheduleTemplate and RemoveScheduleTemplate update both
 * maps together. The room index is XmlIgnore, so AfterLoadXml fills it from the loaded entries.
 * Lookup by either key returns null when the key is absent.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class ScheduleTemplateMgr : CLoadXmlDataInterface<ScheduleTemplateMgr>
{
	//----------------------------------------------------------------------------
	//member variable..
	//----------------------------------------------------------------------------
	public SerializableDictionary<ushort, ScheduleTemplate>		m_mapData;

	//RoomID 를 Key로 사용하는 변수
	[XmlIgnore]
	public SerializableDictionary<ushort, ScheduleTemplate>		m_mapPlaceID;
    
    //----------------------------------------------------------------------------
    //other function..
    //----------------------------------------------------------------------------
    public ScheduleTemplateMgr()
    {
		m_mapData			= new SerializableDictionary<ushort, ScheduleTemplate>();
		m_mapPlaceID		= new SerializableDictionary<ushort, ScheduleTemplate>();
    }
	
	///<summary>
	///RefID로 데이터 찾기
	/// </summary>
	public ScheduleTemplate GetScheduleTemplate( ushort wRefID )
	{
		if( !m_mapData.ContainsKey(wRefID) )
			return null;

		return m_mapData[wRefID];
	}
	
	///<summary>
	///Room ID로 데이터 찾기
	/// </summary>
	public ScheduleTemplate GetScheduleTemplateByPlaceID( ushort wRefID )
	{
		if( !m_mapPlaceID.ContainsKey(wRefID) )
			return null;

		return m_mapPlaceID[wRefID];
	}

	public void AddScheduleTemplate( ScheduleTemplate pScheduleTemplate)
	{
		// Only the RefID is checked for duplicates, and the room index holds just one template per
		// room ID.
		if( m_mapData.ContainsKey(pScheduleTemplate.m_wRefID) )
			return;

		m_mapData.Add(pScheduleTemplate.m_wRefID , pScheduleTemplate);
		
		m_mapPlaceID.Add( pScheduleTemplate.m_wRoomID , pScheduleTemplate );
	}	
	
	/// <summary>
	/// Removes from the ID map and the room index.
	/// </summary>
	public ScheduleTemplate RemoveScheduleTemplate(ushort wRefID)
	{
		ScheduleTemplate pTemplate  = GetScheduleTemplate( wRefID );

		if( pTemplate != null )
		{
			m_mapData.Remove(wRefID);
			// Uses the removed template's own room ID, so its room index entry goes with it.
			m_mapPlaceID.Remove(pTemplate.m_wRoomID);
		}

		return pTemplate;
	}	



	public void RemoveAll()
	{
		m_mapData.Clear();
		m_mapPlaceID.Clear();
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
		foreach( KeyValuePair<ushort,ScheduleTemplate> pair in m_mapData )
		{
			pList.Add(pair.Value);
		}
		return pList;

	}

	public void AfterLoadXml()
	{
		// Every loaded template is also entered into the room index here, so this expects the room
		// index to hold none of those rooms yet, as on a freshly deserialized manager.
		foreach(KeyValuePair<ushort, ScheduleTemplate> pair in m_mapData)
		{
			ScheduleTemplate pTemplate = pair.Value;

			pTemplate.AfterLoadXml();

			m_mapPlaceID.Add( pTemplate.m_wRoomID , pTemplate);
		}
	}
}
