/*
 * Two parallel managers: EventTemplateMgr holds EventTemplate rows and EventRewardTemplateMgr
 * holds EventRewardTemplate rows, each in a map keyed by m_wRefID. Both offer lookup that returns
 * null when absent, first-wins insertion, removal that returns the removed entry, clearing,
 * counting and a snapshot ArrayList. Their AfterLoadXml walks every entry and calls its hook,
 * whose body is empty in both template types.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventTemplateMgr : CLoadXmlDataInterface<EventTemplateMgr>
{
	public SerializableDictionary<ushort, EventTemplate> m_mapData;

	public EventTemplateMgr()
	{
		m_mapData = new SerializableDictionary<ushort, EventTemplate>();
	}

	public EventTemplate GetEventTemplate(ushort wRefID)
	{
		if(m_mapData.ContainsKey(wRefID) == false)
		{
			return null;
		}

		return m_mapData[wRefID];
	}

	/// <summary>
	/// If the ID is already present, the new template is discarded and the stored one kept.
	/// </summary>
	public void AddEventTemplate(EventTemplate pEventTemplate)
	{
		if(m_mapData.ContainsKey(pEventTemplate.m_wRefID) == true)
		{
			return;
		}

		m_mapData.Add(pEventTemplate.m_wRefID, pEventTemplate);
	}

	/// <summary>
	/// Looks up first, so an absent ID returns null without touching the map.
	/// </summary>
	public EventTemplate RemoveEventTemplate(ushort wRefID)
	{
		EventTemplate pEventTemplate	= GetEventTemplate(wRefID);

		if(pEventTemplate != null)
		{
			m_mapData.Remove(wRefID);
		}

		return pEventTemplate;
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
	/// Order follows the map's enumeration, with capacity preset to the count.
	/// </summary>
	public ArrayList GetList()
	{
		int dwCount							= GetCount();
		ArrayList arList					= new ArrayList();
		arList.Capacity						= dwCount;

		foreach(KeyValuePair<ushort, EventTemplate> kvp in m_mapData)
		{
			EventTemplate pEventTemplate	= kvp.Value;
			arList.Add(pEventTemplate);
		}

		return arList;
	}

	/// <summary>
	/// Meant to run after XML fills m_mapData; each entry's hook it calls has an empty body.
	/// </summary>
	public void AfterLoadXml()
	{
		foreach(KeyValuePair<ushort, EventTemplate> kvp in m_mapData)
		{
			EventTemplate pEventTemplate = kvp.Value;
			pEventTemplate.AfterLoadXml();
		}
	}
}
public class EventRewardTemplateMgr : CLoadXmlDataInterface<EventRewardTemplateMgr>
{
	public SerializableDictionary<ushort, EventRewardTemplate> m_mapData;

	public EventRewardTemplateMgr()
	{
		m_mapData = new SerializableDictionary<ushort, EventRewardTemplate>();
	}

	public EventRewardTemplate GetEventRewardTemplate(ushort wRefID)
	{
		if(m_mapData.ContainsKey(wRefID) == false)
		{
			return null;
		}

		return m_mapData[wRefID];
	}

	/// <summary>
	/// Keyed by m_wRefID, which for reward rows comes from index 0 of the row and not from the
	/// SetUpInfo argument.
	/// </summary>
	public void AddEventRewardTemplate(EventRewardTemplate pEventRewardTemplate)
	{
		if(m_mapData.ContainsKey(pEventRewardTemplate.m_wRefID) == true)
		{
			return;
		}

		m_mapData.Add(pEventRewardTemplate.m_wRefID, pEventRewardTemplate);
	}

	/// <summary>
	/// Returns the removed reward, or null when wRefID was not stored.
	/// </summary>
	public EventRewardTemplate RemoveEventRewardTemplate(ushort wRefID)
	{
		EventRewardTemplate pEventRewardTemplate	= GetEventRewardTemplate(wRefID);

		if(pEventRewardTemplate != null)
		{
			m_mapData.Remove(wRefID);
		}

		return pEventRewardTemplate;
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
		int dwCount							= GetCount();
		ArrayList arList					= new ArrayList();
		arList.Capacity						= dwCount;

		foreach(KeyValuePair<ushort, EventRewardTemplate> kvp in m_mapData)
		{
			EventRewardTemplate pEventRewardTemplate	= kvp.Value;
			arList.Add(pEventRewardTemplate);
		}

		return arList;
	}

	/// <summary>
	/// Walks every stored reward and calls its hook, whose body is empty.
	/// </summary>
	public void AfterLoadXml()
	{
		foreach(KeyValuePair<ushort, EventRewardTemplate> kvp in m_mapData)
		{
			EventRewardTemplate pEventRewardTemplate = kvp.Value;
			pEventRewardTemplate.AfterLoadXml();
		}
	}
}
