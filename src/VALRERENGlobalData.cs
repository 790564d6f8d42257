/*
 * Plays UI sound effects. SetButtonSound caches the button clip from the global sound template
 * manager, and SoundPlay picks a clip by eSoundType and plays it through NGUITools at the effect
 * volume.
 */
using UnityEngine;

public class VALRERENGlobalData
{
	public eSoundType				m_eST;
	public AudioClip 				m_pButtonSoundAudioClip; // Button 에 관련된 사운드
	
	public enum eSoundType
	{
		eST_None = 0,
		eST_Button = 1,
		eST_Clock,
		eST_Complete,
		eST_Failed,
	}
	
	/// <summary>
	/// The GameObject argument is not used; the clip stays null until SetButtonSound runs.
	/// </summary>
	public VALRERENGlobalData(UnityEngine.GameObject obj)
	{
		m_pButtonSoundAudioClip = null;
		m_eST = eSoundType.eST_None;		
	}
	
	public bool SetButtonSound()
	{
		bool bRetValue = false;		
		m_pButtonSoundAudioClip = null;
		// The template is dereferenced directly, so a missing template throws instead of giving
		// false; false means the template had no clip.
		m_pButtonSoundAudioClip = GlobalData.g_SoundTemplateMgr.GetSoundTemplate(1000).m_pAudioClip;
		
		if( m_pButtonSoundAudioClip != null )
			bRetValue = true;
		
		return bRetValue;
	}
	
	public void SoundPlay(eSoundType _eST)
	{	
		// The stored volume is scaled by tenths, e.g. 7 gives 0.7.
		float fEffectVolume = GlobalData.g_bEffectVolume / 10.0f;
	
		AudioClip audioClip = null;
		
		switch(_eST)
		{
		case eSoundType.eST_Button:
			// Uses the cached clip, so button sounds are silent until SetButtonSound has
			// succeeded.
			audioClip = m_pButtonSoundAudioClip;
			break;
		case eSoundType.eST_Clock:
			audioClip = GlobalData.g_SoundTemplateMgr.GetSoundTemplate(1008).m_pAudioClip;
			break;
		case eSoundType.eST_Complete:
			audioClip = GlobalData.g_SoundTemplateMgr.GetSoundTemplate(1009).m_pAudioClip;
			break;
		case eSoundType.eST_Failed:
			audioClip = GlobalData.g_SoundTemplateMgr.GetSoundTemplate(1010).m_pAudioClip;
			break;
		// eST_None and any other value leave the clip null, so nothing plays.
		default:
		break;
		}	
		
		if( audioClip != null )
		{
			NGUITools.PlaySound(audioClip, fEffectVolume );
		}	
	}
	
}
