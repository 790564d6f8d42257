/*
 * Owns the RSSound objects created on one GameObject, keyed by sound template ID. Callers create a
 * sound from a template, then play it by ID or by resource name, subject to the player's volume
 * options. OnUpdate advances sounds that are not BGM and drops finished environment sounds.
 */
using UnityEngine;

public class RSSoundMgr
{
	public GameObject m_pGameObject;
	private SerializableDictionary<ushort, RSSound>	m_mapData;

	public RSSoundMgr(GameObject pGameObject)
	{
		m_mapData = new SerializableDictionary<ushort, RSSound>();
		m_pGameObject = pGameObject;
	}
	
	public void RemoveAll()
	{
		foreach (var item in m_mapData) 
		{
			item.Value.OnStop();
		}
		m_mapData.Clear();
	}

	public void AllStop()
	{
		foreach (var item in m_mapData) 
		{
			item.Value.OnStop();
		}
	}

	public bool IsPlaying()
	{
		if( GetCount() < 1 )
			return false;
		
		foreach (var item in m_mapData) 
		{
			if( item.Value.m_flagPlay )
				return true;
		}
		
		return false;
	}

	public int GetCount()
	{
		return m_mapData.Count;
	}
	
	public System.Collections.ArrayList GetList()
	{
		int iCount = GetCount();
		System.Collections.ArrayList pArrayList = new System.Collections.ArrayList();
		pArrayList.Capacity = iCount;
		foreach (var item in m_mapData) 
		{
			pArrayList.Add(item.Value);
		}
		return pArrayList;
	}
	
	public RSSound GetRSSound(ushort wID)
	{
		if( !m_mapData.ContainsKey(wID) )
			return null;
		
		return m_mapData[wID];
	}
	
	/// <summary>
	/// An entry with the same template ID is taken out of the map and replaced by a new RSSound.
	/// </summary>
	public RSSound CreateRSSound(SoundTemplate pSoundTemplate)
	{
		if( m_mapData.ContainsKey(pSoundTemplate.m_wID) )
			m_mapData.Remove(pSoundTemplate.m_wID);

		RSSound pRSSound = new RSSound(m_pGameObject, pSoundTemplate);
		
		m_mapData.Add(pSoundTemplate.m_wID, pRSSound);
		return pRSSound;
	}
	
	public RSSound RemoveRSSound(ushort wID)
	{
		RSSound pRSSound = GetRSSound(wID);
		if( pRSSound != null )
			m_mapData.Remove(wID);
		return pRSSound;
	}

	public void OnBGMSoundPlay(ushort wID)
	{
		// Playback is skipped only when the player character and its options exist and the BGM
		// flag is not 1. With no character or options loaded, the sound plays.
		if( SingleTon.MyChar!=null && SingleTon.MyChar.m_NewMyOption!=null && SingleTon.MyChar.m_NewMyOption.m_bEnableBgmVolume!=1)
			return;

		RSSound pRSSound = GetRSSound(wID);
		if( pRSSound == null )
			return;

		pRSSound.OnPlay(0.5f, 1.0f);
	}

	public void OnFXSoundPlay(ushort wID)
	{
		if( SingleTon.MyChar!=null && SingleTon.MyChar.m_NewMyOption!=null && SingleTon.MyChar.m_NewMyOption.m_bEnableEffectVolume!=1)
			return;

		RSSound pRSSound = GetRSSound(wID);
		if( pRSSound == null )
			return;
		
		pRSSound.OnPlay(1.0f, 1.0f);
	}

	/// <summary>
	/// Only sounds already created through CreateRSSound can play here. A name with no template, or
	/// a template with no created sound, does nothing.
	/// </summary>
	public void OnFXSoundPlay(string szResourceName)
	{
		SoundTemplate pSoundtemplate = GlobalData.g_SoundTemplateMgr.GetSoundTemplate(szResourceName);
		if (pSoundtemplate != null) {
						OnFXSoundPlay (pSoundtemplate.m_wID);
				}
	}

	public void RemoveRSSound(RSSound pSound)
	{
		if( pSound.m_flagPlay )
			pSound.OnStop();
		
		m_mapData.Remove(pSound.m_wID);
	}

	public void OnUpdate(float fDeltaTime)
	{
		if( m_mapData.Count < 1 )
			return;
		
		foreach (var item in m_mapData) 
		{
			if( item.Value.m_bType != (byte)RSSound.eSoundType.eSoundType_BGM )
			{
				item.Value.OnUpdate(fDeltaTime);
			}
		}
		
		foreach (var item in m_mapData) 
		{
			if( !item.Value.m_flagPlay )
			{
				if( item.Value.m_bType == (byte)RSSound.eSoundType.eSoundType_Env )
				{
					// Removing during the loop and returning at once stops the enumeration from
					// going on over a changed map. At most one stopped environment sound is
					// dropped per call.
					RemoveRSSound(item.Value);

					return;
				}
			}
		}
	}
};
