/*
 * Keeps achievement templates in a map keyed by ID and offers lookup, add, remove, count, a flat
 * list and drawing a title by ID. After XML fills the map, AfterLoadXml must run so every template
 * rebuilds its GUI styles.
 */
using UnityEngine;						//Rect
using System.Collections;				//ArrayList
using System.Collections.Generic;		//Dictionary

public class AchievementTemplateMgr : CLoadXmlDataInterface<AchievementTemplateMgr> 
{
	public SerializableDictionary<ushort, AchievementTemplate> m_mapData;

	public AchievementTemplateMgr()
	{
		m_mapData = new SerializableDictionary<ushort, AchievementTemplate>();
	}

	/// <summary>
	/// An unknown ID draws nothing.
	/// </summary>
	public void OnDrawTitle(ushort wID, Rect rect, TextAnchor align)
	{
		AchievementTemplate template = GetTemplate(wID);

		if(template != null)
		{
			template.OnDrawTitle(rect, align);
		}
	}

	public AchievementTemplate GetTemplate(ushort wID)
	{
		if(m_mapData.ContainsKey(wID) == false)
		{
			return null;
		}

		return m_mapData[wID];
	}

	/// <summary>
	/// A template whose ID is already present is dropped silently; the first one added stays.
	/// </summary>
	public void AddTemplate(AchievementTemplate pTemplate)
	{
		if(m_mapData.ContainsKey(pTemplate.m_wID) == true)
		{
			return;
		}

		m_mapData.Add(pTemplate.m_wID, pTemplate);
	}

	/// <summary>
	/// Returns the removed template, or null if the ID was absent.
	/// </summary>
	public AchievementTemplate RemoveTemplate(ushort wID)
	{
		AchievementTemplate template = GetTemplate(wID);

		if(template != null)
		{
			m_mapData.Remove(wID);
		}

		return template;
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
	/// Copies the values into an ArrayList in the map's enumeration order, with capacity preset to
	/// the count.
	/// </summary>
	public ArrayList GetList()
	{
		int dwCount = GetCount();
		ArrayList arList = new ArrayList();
		arList.Capacity = dwCount;

        foreach(KeyValuePair<ushort, AchievementTemplate> kvp in m_mapData)
        {
			AchievementTemplate template = kvp.Value;
			arList.Add(template);
		}
		return arList;
	}

    public void AfterLoadXml()
	{
		//kvp 를 이용하여 foreach 문이 사용된다.
		//키값과 인스턴스에 대한 접근이 가능하다.
        foreach (KeyValuePair<ushort, AchievementTemplate> kvp in m_mapData)
		{
			AchievementTemplate template = kvp.Value;
            template.AfterLoadXml();
		}
	}
}
