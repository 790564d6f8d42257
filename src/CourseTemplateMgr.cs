/*
 * Keeps course templates by ID and, beside the map, a list of those whose m_bType is 1;
 * GetHiddenCourse returns the first of these. Add, remove and clear keep the map and the list in
 * step. AfterLoadXml looks up each course's reward item again after XML loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CourseTemplateMgr : CLoadXmlDataInterface<CourseTemplateMgr>
{
	public SerializableDictionary<ushort, CourseTemplate>	m_mapData;
	/// <summary>
	/// Holds the type-1 courses in the order they were added.
	/// </summary>
	public List<CourseTemplate> _listHidden;

	public CourseTemplateMgr()
	{
		m_mapData		= new SerializableDictionary<ushort, CourseTemplate>();
		_listHidden = new List<CourseTemplate>();
	}

	public CourseTemplate GetCourseTemplate(ushort wRefID)
	{
		if(m_mapData.ContainsKey(wRefID) == false)
		{
			return null;
		}

		return m_mapData[wRefID];
	}

	/// <summary>
	/// The duplicate check comes first, so a repeated ID never enters the hidden list twice.
	/// </summary>
	public void AddCourseTemplate(CourseTemplate pCourseTemplate)
	{
		if(m_mapData.ContainsKey(pCourseTemplate.m_wRefID) == true)
		{
			return;
		}

		m_mapData.Add(pCourseTemplate.m_wRefID, pCourseTemplate);

		if(pCourseTemplate.m_bType == 1)
		{
			_listHidden.Add(pCourseTemplate);
		}
	}

	public CourseTemplate RemoveCourseTemplate(ushort wRefID)
	{
		CourseTemplate pCourseTemplate	= GetCourseTemplate(wRefID);

		if(pCourseTemplate != null)
		{
			m_mapData.Remove(wRefID);
			// Harmless for courses that are not hidden, because List.Remove just returns false
			// when the item is absent.
			_listHidden.Remove(pCourseTemplate);
		}

		return pCourseTemplate;
	}

	public void RemoveAll()
	{
		m_mapData.Clear();
		_listHidden.Clear();
	}

	public int GetCount()
	{
		return m_mapData.Count;
	}

	/// <summary>
	/// Returns the earliest-added type-1 course still present, or null when there are none.
	/// </summary>
	public CourseTemplate GetHiddenCourse()
	{
		if(_listHidden.Count > 0)
		{
			CourseTemplate template = _listHidden[0];
			return template;
		}

		return null;
	}

	public ArrayList GetList()
	{
		int dwCount			= GetCount();
		ArrayList arList	= new ArrayList();
		arList.Capacity		= dwCount;

		foreach(KeyValuePair<ushort, CourseTemplate> kvp in m_mapData)
		{
			CourseTemplate pCourseTemplate	= kvp.Value;
			arList.Add(pCourseTemplate);
		}

		return arList;
	}

	public void AfterLoadXml()
	{
		foreach(KeyValuePair<ushort, CourseTemplate> kvp in m_mapData)
		{
			CourseTemplate pCourseTemplate = kvp.Value;
			pCourseTemplate.AfterLoadXml();
		}
	}
}
