/*
 * Keeps a registry of GUI GameObjects keyed by a short ID, and creates, looks up, shows, hides and
 * destroys them through it. The Create overloads build a new object and register it through
 * AddRSGuiObject. That object is either an empty one at zero scale or a clone of a loaded prefab.
 * Later calls find it again by ID via GetRSGuiObject. Removal destroys the object and drops its
 * entry together, so the map and the scene objects stay paired. MakeGuiObject builds the same kind
 * of object without registering it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RSGuiManager
{
	/// <summary>
	/// Maps each ID to one GUI object; an existing entry is never overwritten.
	/// </summary>
	SerializableDictionary<short, GameObject> m_mapData; 
	public GameObject m_pGameObject;
	
	public RSGuiManager(GameObject pGameObject)
	{
		m_pGameObject = pGameObject;
		m_mapData = new SerializableDictionary<short, GameObject>();
	}
	
	public GameObject GetRSGuiObject(short wID)
	{
		if(m_mapData.ContainsKey(wID) == false)
		{
			return null;
		}
		
		return m_mapData[wID];
	}
	
	/// <summary>
	/// A duplicate ID is ignored, so the first object keeps the ID and the new one stays untracked.
	/// </summary>
	public void AddRSGuiObject(short wID, GameObject pGameObject)
	{
		if(m_mapData.ContainsKey(wID))
		{
			return;
		}
		
		m_mapData.Add(wID, pGameObject);
	}

	/// <summary>
	/// The object starts at zero scale. If wID is already taken, the object is still created and
	/// returned but not registered.
	/// </summary>
	public GameObject CreateGuiObject(short wID, GameObject pGameObject, string szName, Vector3 vPos)
	{
		GameObject pRGuiObject = new GameObject(szName);
		pRGuiObject.transform.position = vPos;
		pRGuiObject.transform.localScale = new Vector3(0, 0, 0);
		AddRSGuiObject(wID, pRGuiObject);
		
		return pRGuiObject;
	}
	
	public GameObject MakeGuiObject(GameObject pGameObject, string szName, Vector3 vPos)
	{
		GameObject pRGuiObject = new GameObject(szName);
		pRGuiObject.transform.position = vPos;
		pRGuiObject.transform.localScale = new Vector3(0, 0, 0);
		
		return pRGuiObject;
	}
	
	public GameObject CreateGuiObject(short wID, string szName, Vector3 vPos)
	{
		GameObject pRGuiObject = new GameObject(szName);
		pRGuiObject.transform.position = vPos;
		pRGuiObject.transform.localScale = new Vector3(0, 0, 0);
		AddRSGuiObject(wID, pRGuiObject);
		
		return pRGuiObject;
	}
	
	public GameObject CreateGuiObject(short wID, GameObject pGameObject, string szName, string szPrefabResource)
	{
		// The prefab is loaded by resource path and cloned; the clone, not the loaded asset, is
		// named and registered.
		GameObject pRGuiObject = (GameObject)Object.Instantiate(AssetBundleModule.Load(szPrefabResource,typeof(GameObject)));
		pRGuiObject.name = szName;
		AddRSGuiObject(wID, pRGuiObject);
		return pRGuiObject;
	}
	
	public GameObject RemoveRSGuiObject(short wID)
	{
		GameObject pRGuiObject = GetRSGuiObject(wID);
		if(pRGuiObject != null)
		{
			Object.Destroy(pRGuiObject);
			m_mapData.Remove(wID);
		}
		
		return pRGuiObject;
	}
	
	public void RemoveAll()
	{ 
		foreach( KeyValuePair<short, GameObject> pkPair in m_mapData )
        {
			Object.Destroy(pkPair.Value);
		}
		
		// Clearing only after the loop leaves the dictionary unchanged while it is being
		// enumerated.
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
		
		foreach( KeyValuePair<short, GameObject> pkPair in m_mapData )
        {
			pList.Add(pkPair.Value);
		}
		
		return pList;
	}
	
	public void OnHideAll()
	{
		foreach( KeyValuePair<short, GameObject> pkPair in m_mapData )
        {
			GameObject pGameObject = pkPair.Value;
			pGameObject.active = false;
		}
	}
	
	public void OnShowAll()
	{
		foreach( KeyValuePair<short, GameObject> pkPair in m_mapData )
        {
			GameObject pGameObject = pkPair.Value;
			pGameObject.active = true;
		}
	}
	
	public void OnHide(short wID)
	{
		GameObject pGameObject = GetRSGuiObject(wID);
		if(pGameObject != null)
		{
			// Deactivates the whole hierarchy, then also clears the visible flag of an
			// FCRSUIBaseUI component if the object has one.
			pGameObject.SetActiveRecursively(false);
			FCRSUIBaseUI pUI = pGameObject.GetComponent<FCRSUIBaseUI>();	
			
			if(pUI && pUI.visible == true)
			{
				pUI.visible = false;
			}			
		}
	}
		
	public void OnShow(short wID)
	{
		GameObject pGameObject = GetRSGuiObject(wID);
		if(pGameObject != null)
		{
			pGameObject.SetActiveRecursively(true);			
			
			FCRSUIBaseUI pUI = pGameObject.GetComponent<FCRSUIBaseUI>();
				
			if(pUI && pUI.visible == false)
			{
				pUI.visible = true;
			}
			
		}			
	}
}
