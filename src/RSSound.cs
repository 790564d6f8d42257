using UnityEngine;

/// <summary>
/// One playing sound: an AudioSource on the owner object with the template's clip. A BGM loops;
/// the others stop when their clip length has passed.
/// </summary>
public class RSSound
{
	public enum eSoundType
	{
		eSoundType_None = 0,
		eSoundType_BGM,
		eSoundType_FX,
		eSoundType_Env,
	}

	public enum eFadeInOut
	{
		eFadeNone = 0,
		eFadeOut,
	}

	public ushort		m_wID;
	public byte			m_bType;
	public bool			m_flagPlay;
	public byte			m_bFadeInOutType;

	private AudioSource	m_pAudioSource;
	private float		m_fPlayTime;

	public RSSound( GameObject pOwner, SoundTemplate pTemplate )
	{
		m_wID			= pTemplate.m_wID;
		m_bType			= pTemplate.m_bType;
		m_flagPlay		= false;
		m_bFadeInOutType = (byte)eFadeInOut.eFadeNone;

		// A source already holding this clip is reused, so replaying a sound adds no component.
		foreach( AudioSource pSource in pOwner.GetComponents<AudioSource>() )
		{
			if( pSource.clip == pTemplate.m_pAudioClip )
				m_pAudioSource = pSource;
		}
		if( m_pAudioSource == null )
		{
			m_pAudioSource				= pOwner.AddComponent<AudioSource>();
			m_pAudioSource.clip			= pTemplate.m_pAudioClip;
			m_pAudioSource.playOnAwake	= false;
		}
		m_pAudioSource.loop = ( m_bType == (byte)eSoundType.eSoundType_BGM );
	}

	public void OnPlay( float fVolume, float fPitch )
	{
		m_pAudioSource.volume	= fVolume;
		m_pAudioSource.pitch	= fPitch;
		m_pAudioSource.Play();
		m_fPlayTime				= 0f;
		m_flagPlay				= true;
	}

	public void OnStop()
	{
		if( m_pAudioSource != null )
			m_pAudioSource.Stop();
		m_flagPlay = false;
	}

	public bool IsPlaying()
	{
		return m_flagPlay;
	}

	public void OnUpdate( float fDeltaTime )
	{
		if( !m_flagPlay || m_pAudioSource.loop )
			return;

		m_fPlayTime += fDeltaTime;
		if( m_pAudioSource.clip == null || m_fPlayTime >= m_pAudioSource.clip.length )
			OnStop();
	}
}
