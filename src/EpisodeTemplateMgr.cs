/*
 * Indexes EpisodeTemplate records by m_wRefID in a private map, with lookup that returns null when
 * absent, first-wins insertion, removal that returns the removed record, clearing, counting and a
 * snapshot list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EpisodeTemplateMgr 
{
	private SerializableDictionary<ushort, EpisodeTemplate> m_mapData;

	public EpisodeTemplateMgr()
	{
		m_mapData = new SerializableDictionary<ushort, EpisodeTemplate>();
	}

	public EpisodeTemplate GetEpisodeTemplate(ushort wRefID)
	{
		if(m_mapData.ContainsKey(wRefID) == false)
		{
			return null;
		}

		return m_mapData[wRefID];
	}

	/// <summary>
	/// An existing ID blocks the add without any signal, unlike EffectTemplateMgr, which returns
	/// false.
	/// </summary>
	public void AddEpisodeTemplate(EpisodeTemplate pEpisodeTemplate)
	{
		if(m_mapData.ContainsKey(pEpisodeTemplate.m_wRefID) == true)
		{
			return;
		}

		m_mapData.Add(pEpisodeTemplate.m_wRefID, pEpisodeTemplate);
	}

	public EpisodeTemplate RemoveEpisodeTemplate(ushort wRefID)
	{
		EpisodeTemplate pEpisodeTemplate = GetEpisodeTemplate(wRefID);

		if(pEpisodeTemplate != null)
		{
			m_mapData.Remove(wRefID);
		}

		return pEpisodeTemplate;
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
	/// Each call builds a new ArrayList sized to the current count.
	/// </summary>
	public ArrayList GetList()
	{
		int dwCount				= GetCount();
		ArrayList arList		= new ArrayList();
		arList.Capacity			= dwCount;

		foreach(KeyValuePair<ushort, EpisodeTemplate> kvp in m_mapData)
		{
			EpisodeTemplate pEpisodeTemplate = kvp.Value;
			arList.Add(pEpisodeTemplate);
		}

		return arList;
	}
}
