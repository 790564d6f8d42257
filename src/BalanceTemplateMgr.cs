/*
 * Stores BalanceTemplate objects in a map keyed by m_wRefID, with lookup that returns null when
 * absent, first-wins insertion, removal that hands back the removed entry, and a snapshot list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BalanceTemplateMgr
{
	public SerializableDictionary<ushort, BalanceTemplate>	m_mapData;

	public BalanceTemplateMgr()
	{
		m_mapData		= new SerializableDictionary<ushort, BalanceTemplate>();
	}

	public BalanceTemplate GetBalanceTemplate(ushort wRefID)
	{
		if(m_mapData.ContainsKey(wRefID) == false)
		{
			return null;
		}

		return m_mapData[wRefID];
	}

    /// <summary>
    /// Duplicate IDs are ignored, so reloading needs RemoveAll first or the old entries remain.
    /// </summary>
    public void AddBalanceTemplate(BalanceTemplate pBalanceTemplate)
	{
		if(m_mapData.ContainsKey(pBalanceTemplate.m_wRefID) == true)
		{
			return;
		}

		m_mapData.Add(pBalanceTemplate.m_wRefID, pBalanceTemplate);
	}

	public BalanceTemplate RemoveBalanceTemplate(ushort wRefID)
	{
		BalanceTemplate pBalanceTemplate	= GetBalanceTemplate(wRefID);

		if(pBalanceTemplate != null)
		{
			m_mapData.Remove(wRefID);
		}

		return pBalanceTemplate;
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
	/// Each call returns a new ArrayList, but it holds the same template objects as the map, so
	/// edits made through it change the map's entries.
	/// </summary>
	public ArrayList GetList()
	{
		int dwCount					= GetCount();
		ArrayList arList			= new ArrayList();
		arList.Capacity				= dwCount;
		
		foreach(KeyValuePair<ushort, BalanceTemplate> kvp in m_mapData)
		{
			BalanceTemplate pBalanceTemplate	= kvp.Value;
			arList.Add(pBalanceTemplate);
		}

		return arList;
	}
}
