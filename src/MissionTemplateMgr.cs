/*
 * Holds mission templates keyed by m_wRefID and, after XML loading, links each mission to its
 * event. AfterLoadXml asks every MissionTemplate to find its event by m_wEventID through
 * GlobalData and set the back reference on that event, so event templates have to be loaded before
 * this runs. Adding ignores IDs already present, and lookup and removal return null for unknown
 * IDs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class MissionTemplateMgr : CLoadXmlDataInterface<MissionTemplateMgr>
{
    //----------------------------------------------------------------------------
    //member variable
    //----------------------------------------------------------------------------
    public SerializableDictionary<ushort, MissionTemplate> m_mapData;

    //----------------------------------------------------------------------------
    //other function..
    //----------------------------------------------------------------------------
    public MissionTemplateMgr()
    {
		m_mapData = new SerializableDictionary<ushort, MissionTemplate>();
    }


	//미션 ID로 템플릿 검색
	public MissionTemplate GetMissionTemplate( ushort wRefID )
	{
		if ( !m_mapData.ContainsKey( wRefID ) )
			return null;

		return m_mapData[wRefID];
	}

	//미션 템플릿 추가
	public void AddMissionTemplate( MissionTemplate pMissionTemplate )
	{
		// Duplicate IDs are ignored, so the first mission with a given ID is kept.
		if ( m_mapData.ContainsKey( pMissionTemplate.m_wRefID ) )
			return;

		m_mapData.Add( pMissionTemplate.m_wRefID, pMissionTemplate );
	}

	//미션 템플릿 삭제 및 반환
	public MissionTemplate RemoveMissionTemplate( ushort wRefID )
	{
		MissionTemplate pMissionTemplate = GetMissionTemplate( wRefID );

		if( pMissionTemplate != null )
		{
			m_mapData.Remove( wRefID );
		}
		return pMissionTemplate;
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
		foreach( KeyValuePair<ushort,MissionTemplate> pair in m_mapData )
		{
			pList.Add(pair.Value);
		}
		return pList;

	}



	public void AfterLoadXml()
	{
		
		// A mission whose event ID is not found ends with a null m_pEventTemplate rather than
		// failing the loop.
		foreach(KeyValuePair<ushort, MissionTemplate> pair in m_mapData)
		{
			MissionTemplate pMission = pair.Value;

			pMission.AfterLoadXml();
		}
	}
}
