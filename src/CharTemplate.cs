/*
 * Describes one character type and loads its prefab from AssetBundleModule when asked.
 */
using System;
using UnityEngine;

public class CharTemplate 
{
	public ushort m_wRefID;
	public byte m_bType;
	public byte m_bKind;
	public string m_szName;
	public string m_szDescription;

	public string m_szPrefabResource;
	public UnityEngine.Object m_Prefab;
	/// <summary>
	/// Set only after a load attempt finishes without an exception; once set, it blocks later
	/// loads.
	/// </summary>
	bool m_flagLoad;

	public CharTemplate()
	{
		m_wRefID = 0;
		m_bType = 0;
		m_bKind = 0;
		m_szName = string.Empty;
		m_szDescription = string.Empty; 
	}

	public void SetUpInfo(ushort wRefID, byte bType, byte bKind, string szName, string szDescription)
	{
		m_wRefID		= wRefID;
		m_bType = bType;
		m_bKind = bKind;
		m_szName = szName;
		m_szDescription = szDescription;
	}

	/// <summary>
	/// Once loaded, later calls ignore their argument. If Load throws, the flag stays false so the
	/// next call tries again; a null result without an exception still counts as loaded.
	/// </summary>
	public void LoadPrefab(string szPrefabResource)
	{
		if(m_flagLoad == true)
		{
			return;
		}

		m_szPrefabResource = szPrefabResource;

		try
		{
			m_Prefab = (UnityEngine.Object)AssetBundleModule.Load(m_szPrefabResource);

			bool flagNotNil = (m_Prefab != null);
		}
		catch(Exception)
		{
			return;
		}
	
		m_flagLoad = true;
	}
}
