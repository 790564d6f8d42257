/*
 * Describes effects by ID and loads each one's GameObject from AssetBundleModule when it is
 * created, remembering the prefab's position. EffectTemplateMgr caches them in a private map.
 * CreateEffectTemplate is the get-or-create entry point: it builds a template, which loads at
 * once, only when the ID is new. A failed load leaves the template unloaded, so a later OnLoad
 * call tries again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectTemplate
{
	public ushort 				m_wID				= 0;
	public byte 				m_bType				= 0;
	public byte 				m_bKind				= 0;

	public string 				m_szResouce			= null;
	public GameObject			m_pObject			= null;
	public bool					m_flagLoad			= false;
	public float				m_fPlayTime			= 0.0f;
	/// <summary>
	/// Copied from the loaded object's transform position; stays zero if loading fails.
	/// </summary>
	public Vector3				m_vPos				= Vector3.zero;

	/// <summary>
	/// Loading happens inside the constructor, so creating a template reads from the asset bundle.
	/// </summary>
	public EffectTemplate(ushort wID, byte bType, byte bKind, string szResource, float fPlayTime)
	{
		m_wID				= wID;
		m_bType				= bType;
		m_bKind				= bKind;
		m_szResouce			= szResource;
		m_pObject			= null;
		m_flagLoad			= false;
		m_fPlayTime			= fPlayTime;
		m_vPos				= new Vector3(0.0f, 0.0f, 0.0f);

		OnLoad();
	}

	/// <summary>
	/// Only a non-null result sets m_flagLoad, so a missing resource is requested again on each
	/// call until it loads.
	/// </summary>
	public GameObject OnLoad()
	{
		if(m_flagLoad == true)
		{
			return m_pObject;
		}

		m_pObject           = AssetBundleModule.Load(m_szResouce, typeof(GameObject)) as GameObject;
		if(m_pObject != null)
		{
			m_flagLoad		= true;
			m_vPos			= m_pObject.transform.position;
		}

		return m_pObject;
	}

	public float GetPlayTime()
	{
		return m_fPlayTime;
	}
}

public class EffectTemplateMgr
{
	private SerializableDictionary<ushort, EffectTemplate>		m_mapData;

	public EffectTemplateMgr()
	{
		m_mapData	= new SerializableDictionary<ushort, EffectTemplate>();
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

		foreach(KeyValuePair<ushort, EffectTemplate> kvp in m_mapData)
		{
			EffectTemplate pTemplate = kvp.Value;
			arList.Add(pTemplate);
		}

		return arList;
	}

	public EffectTemplate GetEffectTemplate(ushort wRefID)
	{
		if(m_mapData.ContainsKey(wRefID) == false)
		{
			return null;
		}

		return m_mapData[wRefID];
	}

	/// <summary>
	/// If the ID already exists, the stored template is returned and the other arguments are
	/// ignored; a second call with ID 7 and a new resource still yields the first ID 7 effect.
	/// </summary>
	public EffectTemplate CreateEffectTemplate(ushort wID, byte bType, byte bKind, string szResource, float fPlayTime)
	{
		EffectTemplate pEffectTemplate	= GetEffectTemplate(wID);

		if(pEffectTemplate == null)
		{
			pEffectTemplate = new EffectTemplate(wID, bType, bKind, szResource, fPlayTime);
			AddEffectTemplate(pEffectTemplate);
		}

		return pEffectTemplate;
	}

    /// <summary>
    /// Returns false instead of replacing when the ID is taken.
    /// </summary>
    public bool AddEffectTemplate(EffectTemplate pEffectTemplate)
	{
		if(m_mapData.ContainsKey(pEffectTemplate.m_wID) == true)
		{
			return false;
		}
		
		m_mapData.Add(pEffectTemplate.m_wID, pEffectTemplate);
		return true;
	}

	public EffectTemplate RemoveEffectTemplate(ushort wRefID)
	{
		EffectTemplate pEffectTemplate	= GetEffectTemplate(wRefID);

		if(pEffectTemplate != null)
		{
			m_mapData.Remove(wRefID);
		}

		return pEffectTemplate;
	}
}
