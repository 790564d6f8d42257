/*
 * Caches episodes by instance ID and merges each packet list into the cache without clearing it.
 * Each episode gets its template, looked up by episode ID in the EpisodeTemplateMgr passed in.
 */
using UnityEngine;
using System.Collections;

public class EpisodeMgr
{
	private SerializableDictionary<uint, Episode>	m_mapData;

	public EpisodeMgr()
	{
		m_mapData = new SerializableDictionary<uint, Episode>();
	}

	public void GetInfoPacket(Packet packet, EpisodeTemplateMgr pEpisodeTemplateMgr)
	{
		ushort wCount = packet.ReadWord();

		for(ushort i = 0; i < wCount; ++i)
		{
			Episode pEpisode = new Episode();
			pEpisode.GetInfoPacket(packet);

			// AddEpisode ignores an ID that is already present, so the old entry is removed first
			// to let the new record replace it.
			RemoveEpisode(pEpisode.m_dwID);
			AddEpisode(pEpisode);
			
			// The template is attached after insertion; the map holds this same object, so the
			// stored entry gets the name too.
			EpisodeTemplate pEpisodeTemplate = pEpisodeTemplateMgr.GetEpisodeTemplate(pEpisode.m_wEpisodeID);
			pEpisode.SetEpisodeTemplate(pEpisodeTemplate);
		}
	}

	public Episode GetEpisode(uint dwID)
	{
		if(!m_mapData.ContainsKey(dwID))
			return null;

		return m_mapData[dwID];
	}

	public void AddEpisode(Episode pEpisode)
	{
		if(m_mapData.ContainsKey(pEpisode.m_dwID))
		{
			return;
		}

		m_mapData.Add(pEpisode.m_dwID, pEpisode);
	}
	
	public Episode RemoveEpisode(uint dwObjectID)
	{
		Episode pEpisode = GetEpisode(dwObjectID);
		if( pEpisode != null )
			m_mapData.Remove(dwObjectID);
		
		return pEpisode;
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
};
