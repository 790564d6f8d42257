/*
 * Indexes CharTemplate objects by m_wRefID in a private map, reached only through the get, add,
 * remove, count and list methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharTemplateMgr 
{
	private SerializableDictionary<ushort, CharTemplate> m_mapData;

	public CharTemplateMgr()
	{
		m_mapData		= new SerializableDictionary<ushort, CharTemplate>();
	}

	public CharTemplate GetCharTemplate(ushort wRefID)
	{
		if(m_mapData.ContainsKey(wRefID) == false)
		{
			return null;
		}

		return m_mapData[wRefID];
	}

	/// <summary>
	/// Keeps the first template for an ID; a later one with the same ID is not stored.
	/// </summary>
	public void AddCharTemplate(CharTemplate pCharTemplate)
	{
		if(m_mapData.ContainsKey(pCharTemplate.m_wRefID) == true)
		{
			return;
		}

		m_mapData.Add(pCharTemplate.m_wRefID, pCharTemplate);
	}

	/// <summary>
	/// A null return means nothing was stored under wRefID and the map is unchanged.
	/// </summary>
	public CharTemplate RemoveCharTemplate(ushort wRefID)
	{
		CharTemplate pCharTemplate = GetCharTemplate(wRefID);

		if(pCharTemplate != null)
		{
			m_mapData.Remove(wRefID);
		}

		return pCharTemplate;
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
        int dwCount = GetCount();
        ArrayList arList = new ArrayList();
        arList.Capacity = dwCount;

        foreach (KeyValuePair<ushort, CharTemplate> kvp in m_mapData)
        {
            CharTemplate pTemplate = kvp.Value;
            arList.Add(pTemplate);
        }
        return arList;
    }

	/// <summary>
	/// Has an empty body, so calling it changes nothing.
	/// </summary>
	public void PointerDataConnect()
	{
	}
}
