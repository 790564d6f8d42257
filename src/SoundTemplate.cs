using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A sound of the sound table: id, kind (RSSound.eSoundType as a byte) and the clip loaded from
/// its resource path.
/// </summary>
public class SoundTemplate
{
	public ushort		m_wID;
	public byte			m_bType;
	public string		m_szResource;
	public AudioClip	m_pAudioClip;

	public SoundTemplate( ushort wID, byte bType, string szResource )
	{
		m_wID			= wID;
		m_bType			= bType;
		m_szResource	= szResource;
		m_pAudioClip	= AssetBundleModule.Load( szResource, typeof(AudioClip) ) as AudioClip;
	}
}

/// <summary>
/// Sound templates keyed by id, made on demand by CreateSoundTemplate.
/// </summary>
public class SoundTemplateMgr
{
	public enum eBGMSoundIndex
	{
		eBGM_Battle = 4001,
	}

	private SerializableDictionary<ushort, SoundTemplate> m_mapData = new SerializableDictionary<ushort, SoundTemplate>();

	public SoundTemplate GetSoundTemplate( ushort wID )
	{
		if( !m_mapData.ContainsKey( wID ) )
			return null;

		return m_mapData[wID];
	}

	public SoundTemplate GetSoundTemplate( string szResourceName )
	{
		foreach( KeyValuePair<ushort, SoundTemplate> pair in m_mapData )
		{
			if( pair.Value.m_szResource == szResourceName )
				return pair.Value;
		}
		return null;
	}

	/// <summary>
	/// An id already held keeps its template; the new arguments are then ignored.
	/// </summary>
	public SoundTemplate CreateSoundTemplate( ushort wID, byte bType, string szResource )
	{
		SoundTemplate pTemplate = GetSoundTemplate( wID );
		if( pTemplate == null )
		{
			pTemplate = new SoundTemplate( wID, bType, szResource );
			m_mapData.Add( wID, pTemplate );
		}
		return pTemplate;
	}

	/// <summary>
	/// Drops the battle character sounds (ids below 1000; UI sounds are 1000 and up, BGM 4000 and
	/// up, voices 5000 and up), which the next battle loads again.
	/// </summary>
	public void RemoveElderNMobSound()
	{
		List<ushort> listID = new List<ushort>();
		foreach( KeyValuePair<ushort, SoundTemplate> pair in m_mapData )
		{
			if( pair.Key < 1000 )
				listID.Add( pair.Key );
		}
		foreach( ushort wID in listID )
		{
			m_mapData.Remove( wID );
		}
	}
}
