using UnityEngine;
using System;


//맵 Template 
public class MapTemplate
{
	//맵 공개번호
	public ushort	m_wRefMapID;

	//종류
	public byte m_bType;

	//상황별로 맵 타입
	public byte m_bKind;

	//맵 명
	public string m_szName;

	//맵 설명
	public string m_szDescription;

	//레벨
	public byte m_bLevel;

	//프리팹 리스쏘스 경로
	public string m_szPrefabResource;

	//프리팹 에셋
	public UnityEngine.Object m_Prefab;
	
	//배경화면
	public string m_szBGTextureRes;
	/// <summary>
	/// Ground texture path, set together with the background path by SetBattleMapResource.
	/// </summary>
	public string m_szGroundTextureRes;

	//배경화면
	public Texture2D m_pBGTexture;
	public Texture2D m_pGroundTexture;

	public PlaceDataTemplate m_pPlaceData;
	
	public bool m_flagLoad = false;

	//맵 생정자
	public MapTemplate()
	{
		m_wRefMapID = 0;
		m_bType = 0;

		m_bKind = 0;

		m_szName = string.Empty;
		m_szDescription = string.Empty;
		m_bLevel = 1;
		
		m_pGroundTexture = null;
		
		m_szBGTextureRes = string.Empty;
		m_szGroundTextureRes = string.Empty;

		m_pPlaceData = new PlaceDataTemplate();
		
		m_flagLoad	= false;
	}

	//맵 정보 세팅
	public void SetUpInfo(ushort wRefRefID, byte bType, byte bKind, string szName, string szDescription, byte bLevel)
	{
		m_wRefMapID = wRefRefID;
		m_bType = bType;
		
		m_bKind = bKind;

		m_szName = szName;
		m_szDescription = szDescription;
		m_bLevel = bLevel;
	}
	
	public void SetBattleMapResource(string szBGTextureRes, string szGroundTextureRes)
	{
		m_szBGTextureRes = szBGTextureRes;
		m_szGroundTextureRes = szGroundTextureRes;
	}
	//배틀 맵이면 true, 아니면 false 
	public bool IsBattleMap()
	{
		// Type 2 is the only value treated as a battle map.
		if (m_bType == 2)
		{
			return true;
		}

		return false;
	}

	//맵 프리팹 로드
	public void LoadPrefab(string szPrefabResource)
	{
		// Once a prefab is held, later calls are ignored, including calls with a different path.
		if (m_Prefab != null)
		{
			return;
		}

		m_szPrefabResource = szPrefabResource;
		// A load that throws is swallowed and leaves m_Prefab null, so a later call will try
		// again.
		try
		{
			m_Prefab = AssetBundleModule.Load(m_szPrefabResource, typeof(GameObject));
		}
		catch (System.Exception)
		{
		}
		
	}

	//맵 프리팹 로드
	public void LoadPrefab()
	{
		LoadPrefab(m_szPrefabResource);
	}

	//배틀 맵 로드
	public void LoadBattleMap()
	{
		// Sets the flag only; a second call returns at once.
		if (m_flagLoad)
		{
			return;
		}
		
		m_flagLoad	= true;
	}
}
