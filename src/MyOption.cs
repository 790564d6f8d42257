/*
 * Holds four per-user option bytes, read from a packet or set directly. Reading also mirrors the
 * sound and push settings into GlobalData flags, while SetUp leaves those flags untouched.
 */
using UnityEngine;

public class MyOption
{
	public byte		m_bWrite;
	public byte		m_bPhoneNumber;
	public byte		m_bPushMessage;
	public byte		m_bSound;

	
	public MyOption()
	{
		m_bWrite		= 0;
		m_bPhoneNumber	= 0;
		m_bPushMessage	= 0;
		m_bSound		= 1;
	}

	public void	SetUp( byte bWrite, byte bPhoneNumber, byte bPushMessage, byte bSound )
	{
		m_bWrite		= bWrite;
		m_bPhoneNumber	= bPhoneNumber;
		m_bPushMessage	= bPushMessage;
		m_bSound		= bSound;
	}

	public void	GetInfoPacket( Packet packet )
	{
		m_bWrite		= packet.ReadByte();
		m_bPhoneNumber	= packet.ReadByte();
		m_bPushMessage	= packet.ReadByte();
		m_bSound		= packet.ReadByte();
		
		// Only the value 1 turns a flag on; 0, 2 or any other byte turns it off.
		if( m_bSound == 1 )
			GlobalData.g_flagSound		= true;
		else
			GlobalData.g_flagSound		= false;
		
		if( m_bPushMessage == 1 )
			GlobalData.g_flagPushMessage = true;
		else
			GlobalData.g_flagPushMessage = false;
	}
}
