/*
 * Holds the option bytes for background and effect volume, push messages and optimization.
 * GetInfoPacket reads all seven bytes in a fixed order and copies them into GlobalData. SetUp only
 * stores the values and does not touch the globals.
 */
using UnityEngine;

public class NewMyOption
{
	public byte		m_bWrite;
	public byte		m_bEnableBgmVolume;
	public byte		m_bBgmVolume;
	public byte		m_bEnableEffectVolume;
	public byte		m_bEffectVolume;
	public byte		m_bPushMessage;
	public byte		m_bOptimization;

	
	public NewMyOption()
	{
		// Defaults enable both volume channels at 100 and turn push messages on. m_bOptimization
		// starts at 9, which is not 1, so GetInfoPacket's rule would treat it as off.
		m_bWrite				= 0;
		m_bEnableBgmVolume		= 1;
		m_bBgmVolume			= 100;
		m_bEnableEffectVolume	= 1;
		m_bEffectVolume			= 100;
		m_bPushMessage			= 1;
		m_bOptimization			= 9;
	}

	public void	SetUp( byte bWrite, byte bEnableBgmVolume, byte bBgmVolume, byte bEnableEffectVolume, byte bEffectVolume, byte bPushMessage, byte bOptimization  )
	{
		m_bWrite				= bWrite;
		m_bEnableBgmVolume		= bEnableBgmVolume;
		m_bBgmVolume			= bBgmVolume;
		m_bEnableEffectVolume	= bEnableEffectVolume;
		m_bEffectVolume			= bEffectVolume;
		m_bPushMessage			= bPushMessage;
		m_bOptimization			= bOptimization;
	}

	public void	GetInfoPacket( Packet packet )
	{
		m_bWrite			= packet.ReadByte();
		m_bEnableBgmVolume		= packet.ReadByte();
		m_bBgmVolume			= packet.ReadByte();
		m_bEnableEffectVolume	= packet.ReadByte();
		m_bEffectVolume			= packet.ReadByte();
		m_bPushMessage			= packet.ReadByte();
		m_bOptimization			= packet.ReadByte();
		
		
		// Each enable byte becomes true only when it equals 1. The two volume bytes are copied to
		// GlobalData as they stand.
		if( m_bPushMessage == 1 ) GlobalData.g_flagPushMessage = true;				else	GlobalData.g_flagPushMessage = false;		
		if( m_bEnableBgmVolume == 1 ) GlobalData.g_flagEnableBgmVolume = true;		else	GlobalData.g_flagEnableBgmVolume = false;		
		if( m_bEnableEffectVolume == 1 ) GlobalData.g_flagEnableEffectVolume = true;	else	GlobalData.g_flagEnableEffectVolume = false;
		if( m_bOptimization == 1 ) GlobalData.g_flagOptimization = true;	else	GlobalData.g_flagOptimization = false;		
		
		GlobalData.g_bBgmVolume = m_bBgmVolume;
		GlobalData.g_bEffectVolume = m_bEffectVolume;
	}
}
