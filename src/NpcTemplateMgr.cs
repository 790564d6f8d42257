/*
 * Holds NPC templates keyed by m_wNpcType and loads each template's texture on demand. Every
 * successful GetNpcTemplate call triggers LoadTexture, which does real work only the first time
 * because of the template's load flag. Adding ignores types already present, and AfterLoadXml
 * forwards to each template's own post-load hook.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class NpcTemplateMgr : CLoadXmlDataInterface<NpcTemplateMgr>
{

    //----------------------------------------------------------------------------
    //member variable
    //----------------------------------------------------------------------------
	public SerializableDictionary<ushort, NpcTemplate> m_mapData;
    
    //----------------------------------------------------------------------------
    //other function..
    //----------------------------------------------------------------------------
    public NpcTemplateMgr()
    {
		m_mapData = new SerializableDictionary<ushort, NpcTemplate>();
    }

	//Npc 타입으로 템플릿 검색
	public NpcTemplate GetNpcTemplate( ushort wNpcType )
	{
		// An unknown type returns null without loading anything, while a found template gets its
		// texture loaded before it is returned.
		if ( !m_mapData.ContainsKey( wNpcType ) )
		{
			return null;
		}

		//로드해준다 
		m_mapData[wNpcType].LoadTexture();

		return m_mapData[wNpcType];
	}

	//몹 템플릿 추가
	public void AddNpcTemplate( NpcTemplate pNpcTemplate )
	{
		// A type already present is ignored, so the first template added for it is kept.
		if ( m_mapData.ContainsKey( pNpcTemplate.m_wNpcType ) )
			return;

		m_mapData.Add( pNpcTemplate.m_wNpcType, pNpcTemplate );
	}

	//몹 템플릿 삭제 및 반환
	public NpcTemplate RemoveNpcTemplate( ushort wNpcType )
	{
		// Removal looks the template up through GetNpcTemplate, so its texture is loaded even as
		// it is taken out of the map.
		NpcTemplate pNpcTemplate = GetNpcTemplate( wNpcType );

		if( pNpcTemplate != null )
		{
			m_mapData.Remove( wNpcType );
		}
		return pNpcTemplate;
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
		foreach( KeyValuePair<ushort,NpcTemplate> pair in m_mapData )
		{
			pList.Add(pair.Value);
		}
		return pList;

	}

	public void AfterLoadXml()
	{
		
		foreach(KeyValuePair<ushort, NpcTemplate> pair in m_mapData)
		{
			NpcTemplate pNpc = pair.Value;

			pNpc.AfterLoadXml();
		}
	}
	
}
