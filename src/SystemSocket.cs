/*
 * Frames and carries binary messages over one TCP connection. Packet keeps a byte buffer whose
 * first four bytes are a little-endian ID and data size, followed by the data; each write appends
 * little-endian bytes and rewrites the size, and each read consumes from a cursor placed after the
 * header. RSSocket connects and sends a packet's header plus data asynchronously. Its receive loop
 * splits each received chunk into whole packets, keeps any trailing fragment for the next receive,
 * queues the packets under a lock and re-arms the next receive. Callers drain that queue with
 * GetPacketList.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;

public class Packet
{
	// Packet ID = 2byte (PACKET_COMMON_HEADER)
	// Packet DataSize = 2byte (PACKET_COMMON_HEADER) 
	// Data = Data DataSize
	public ushort			m_wID;
	/// <summary>
	/// Header plus data size; this is the byte count OnSendPacket sends from the start of m_pData.
	/// </summary>
	public ushort			m_wTotalSize;
	public ushort			m_wHeaderSize;
	public ushort			m_wPacketSize;		// Data 부분의 크기만을 말한다. Header 부분 제외

	/// <summary>
	/// Both cursors count from the end of the 4-byte header, not from the start of the buffer.
	/// </summary>
	private ushort		m_wReadOffSet;
	private ushort		m_wWriteOffSet;
		
	/// <summary>
	/// Set to 1 by the ID constructor and SetData, and to 2 by the byte-array constructor.
	/// </summary>
	public byte			m_bPacketType;

	public byte[]		m_pData;
	/// <summary>
	/// Capacity of m_pData, the bound every read and write checks against.
	/// </summary>
	public ushort		m_wPacketLen;

	/// <summary>
	/// Builds an empty outgoing packet in a 4096-byte buffer with the ID in bytes 0-1 and a zero
	/// size in bytes 2-3, so it can be sent before any data is written.
	/// </summary>
	public Packet( ushort wID )
	{	
		// Packet의 최대 크기는 Max값 설정
		m_pData = new byte[ 4096 ];

		m_wID = wID;

		// PacketID
		WriteID( wID );

		m_wHeaderSize		= 4;
		m_wPacketSize		= 0;

		m_wReadOffSet		= 0;
		m_wWriteOffSet		= 0;

		m_bPacketType		= 1;
		m_wPacketLen		= (ushort)m_pData.Length;

		m_wTotalSize		= m_wHeaderSize;
		m_pData[2] = 0;
		m_pData[3] = 0;
	}

	/// <summary>
	/// Wraps the received array without copying it. If the header claims more data than the array
	/// holds, the size is clipped: a 10-byte array declaring size 20 gets a data size of 6 and a
	/// total of 10.
	/// </summary>
	public Packet( byte[] pData )
	{
		m_wID				= (ushort)( pData[0] + pData[1] * 256 );
		m_wHeaderSize		= 4;
		m_wPacketSize		= (ushort)( pData[2] + pData[3] * 256 );
		m_wTotalSize		= (ushort)( m_wHeaderSize + m_wPacketSize );
	
		m_wReadOffSet		= 0;
		m_wWriteOffSet		= 0;
		m_bPacketType		= 2;


		if( pData.Length < m_wTotalSize )
		{
			m_wPacketSize  = (ushort)( pData.Length - 4 );

			m_wTotalSize = (ushort)( m_wHeaderSize + m_wPacketSize );
		}

		
		m_pData		= pData;
		m_wPacketLen		= (ushort)m_pData.Length;
					
	}

	/// <summary>
	/// Bytes of data not yet read; FinishReadData brings this to 0.
	/// </summary>
	public ushort GetRemainDataSize()
	{
		return (ushort)(m_wPacketSize - m_wReadOffSet);
	}

	public void FinishReadData()
	{
		m_wReadOffSet = m_wPacketSize;
	}

	public ushort GetID()
	{
		return m_wID;
	}

	/// <summary>
	/// Rewrites only bytes 0-1, so the data written so far is kept.
	/// </summary>
	public void SetID( ushort wID )
	{
		m_wID = wID;

		m_wHeaderSize		= 4;
		m_wTotalSize		= (ushort)( m_wHeaderSize + m_wPacketSize );
		// PacketID
		WriteID( wID );
	}


	/// <summary>
	/// Parses the same way as the byte-array constructor, but reuses this object and marks it type
	/// 1.
	/// </summary>
	public void SetData( byte[] pData )
	{
		m_wID				= (ushort)( pData[0] + pData[1] * 256 );
		m_wHeaderSize		= 4;
		m_wPacketSize		= (ushort)( pData[2] + pData[3] * 256 );
		m_wTotalSize		= (ushort)( m_wHeaderSize + m_wPacketSize );
	
		m_wReadOffSet		= 0;
		m_wWriteOffSet		= 0;
		m_bPacketType		= 1;


		if( pData.Length < m_wTotalSize )
		{
			m_wPacketSize  = (ushort)( pData.Length - 4 );

			m_wTotalSize = (ushort)( m_wHeaderSize + m_wPacketSize );
		}

		m_pData		= pData;
		m_wPacketLen		= (ushort)m_pData.Length;

	}

	public ushort GetPacketSize()
	{
		return m_wPacketSize;
	}

	public ushort GetTotalPacketSize()
	{
		return m_wTotalSize;
	}

	/// <summary>
	/// Stores the ID low byte first, e.g. 0x1234 puts 0x34 in byte 0 and 0x12 in byte 1. A
	/// 2048-byte buffer is allocated only when none exists yet.
	/// </summary>
	public void WriteID( ushort wID )
	{
		if( m_pData == null ) 
		{
			m_pData = new byte[ 2048 ];
		}

		byte low	= (byte)( wID & 0x00ff );
		byte high	= (byte)( ( wID / 256 ) & 0x00ff );

		m_pData[0]	= low;
		m_pData[1]	= high;
	}

	public void WritePacketSize( ushort wPacketSize )
	{
		byte low	= (byte)( wPacketSize & 0x00ff );
		byte high	= (byte)( ( wPacketSize / 256 ) & 0x00ff );

		m_pData[2]	= low;
		m_pData[3]	= high;	
	}

	/// <summary>
	/// Appends one data byte, or silently drops it when the buffer is full. The size fields and
	/// header bytes 2-3 are updated on every byte, so the packet is ready to send after any write.
	/// </summary>
	public void Write( byte bData )
	{
		if( m_wHeaderSize + m_wWriteOffSet + 1 > m_wPacketLen )
		{
			return;
		}

		m_pData[m_wHeaderSize + m_wWriteOffSet++] = bData;

		m_wTotalSize = (ushort)( m_wHeaderSize + ( m_wPacketSize += 1 ) );

		// Packet의 Size를 변경해준다.
		WritePacketSize( m_wPacketSize );
	}

	/// <summary>
	/// Writes the low byte first: 300 writes 0x2C then 0x01 and grows the data size by 2.
	/// </summary>
	public void Write( ushort wData )
	{
		byte low	= (byte)( wData & 0x00ff );
		byte high	= (byte)( ( wData / 256 ) & 0x00ff );

		Write( low );
		Write( high );
	}

	public void Write( int nData )
	{
		byte num1	= (byte)( nData & 0x000000ff );
		byte num2	= (byte)( ( nData / 256 ) & 0x000000ff );
		byte num3	= (byte)( ( nData / 65536 ) & 0x000000ff );
		byte num4	= (byte)( ( nData / 16777216 ) & 0x000000ff );

		Write( num1 );
		Write( num2 );
		Write( num3 );
		Write( num4 );
	}

	/// <summary>
	/// Writes four bytes lowest first through Write(byte), e.g. 0x01020304 writes 04 03 02 01.
	/// </summary>
	public void Write( uint dwData )
	{
		byte num1	= (byte)( dwData & 0x000000ff );
		byte num2	= (byte)( ( dwData / 256 ) & 0x000000ff );
		byte num3	= (byte)( ( dwData / 65536 ) & 0x000000ff );
		byte num4	= (byte)( ( dwData / 16777216 ) & 0x000000ff );

		Write( num1 );
		Write( num2 );
		Write( num3 );
		Write( num4 );
	}

	/// <summary>
	/// Writes a 2-byte length, then the ASCII bytes with no terminator. Capacity is checked before
	/// the length word goes out, so an oversized string writes nothing at all.
	/// </summary>
	public void WriteByteData( string szData )
	{
		byte[] pRawData = Encoding.ASCII.GetBytes( szData );
		
		ushort wucSzDataLen = (ushort)pRawData.Length;
		
		// 패킷버퍼의 길이를 초과하는 경우 그냥 리턴
		if( m_wHeaderSize + m_wWriteOffSet + wucSzDataLen + 1 > m_wPacketLen )
		{
			Debug.Log( "WriteByteData:too big packet" );
			return;
		}
		
		Write( wucSzDataLen );
		
		Buffer.BlockCopy( pRawData, 0, m_pData, (int)( m_wHeaderSize + m_wWriteOffSet ), wucSzDataLen );
		
		m_wWriteOffSet += wucSzDataLen;
		m_wPacketSize += wucSzDataLen;
		m_wTotalSize = (ushort)(m_wHeaderSize + m_wPacketSize);
		
		WritePacketSize( m_wPacketSize );
	}
	
	/// <summary>
	/// Same layout as WriteByteData, but the payload is UTF-16 little-endian, two bytes per
	/// character, under the 2-byte length prefix.
	/// </summary>
	public void WriteBigSizeString( string szData )
	{
		byte[] pRawData = Encoding.Unicode.GetBytes( szData );
		
		ushort wucSzDataLen = (ushort)pRawData.Length;

		Debug.Log ("Packet Write szData : " + szData);
		Debug.Log ("Packet Write Data.Length : " + pRawData.Length);

		// 패킷버퍼의 길이를 초과하는 경우 그냥 리턴
		if( m_wHeaderSize + m_wWriteOffSet + wucSzDataLen + 1 > m_wPacketLen )
		{
			return;
		}

		Write( wucSzDataLen );
		
		Buffer.BlockCopy( pRawData, 0, m_pData, (int)( m_wHeaderSize + m_wWriteOffSet ), wucSzDataLen );
		
		m_wWriteOffSet += wucSzDataLen;
		m_wPacketSize += wucSzDataLen;
		m_wTotalSize = (ushort)(m_wHeaderSize + m_wPacketSize);
		
		WritePacketSize( m_wPacketSize );
		
	}

	/// <summary>
	/// Writes a single length byte, then the UTF-16 bytes, which is the layout ReadString expects;
	/// "AB" becomes 04 41 00 42 00.
	/// </summary>
	public void Write( string szData )
	{
		byte[] pRawData = Encoding.Unicode.GetBytes( szData ); // unicode.
	
		byte nLen = (byte)(pRawData.Length);
	
		// 패킷버퍼의 길이를 초과하는 경우 그냥 리턴
		if( m_wHeaderSize + m_wWriteOffSet + nLen + 1 > m_wPacketLen )
		{
			return;
		}

		Write( nLen );
		
		Buffer.BlockCopy( pRawData, 0, m_pData, (int)( m_wHeaderSize + m_wWriteOffSet ), nLen );
		
		m_wWriteOffSet += nLen;
		m_wPacketSize += nLen;
		m_wTotalSize = (ushort)(m_wHeaderSize + m_wPacketSize);
		
		WritePacketSize( m_wPacketSize );
		
	}
	
	/// <summary>
	/// Returns 0 without moving the cursor when no byte is left at the read position, so a short
	/// packet reads as zeros instead of throwing.
	/// </summary>
	public byte ReadByte()
	{	
		if( m_wPacketLen < m_wHeaderSize + m_wReadOffSet + 1 ) return 0;
		
		byte temp = m_pData[m_wHeaderSize + m_wReadOffSet++];
		

		return temp;
	}
	
	/// <summary>
	/// Checks for both bytes up front so half a value is never consumed; the bytes 0x34, 0x12 give
	/// 4660.
	/// </summary>
	public ushort ReadWord()
	{
		if( m_wPacketLen < m_wHeaderSize + m_wReadOffSet + 2 ) return 0;
		
		byte low = ReadByte();
		byte high = ReadByte();

		uint nValue = low;
		nValue += (uint)(high * 256);
	
		return (ushort)nValue;
	}

	public int ReadInt()
	{
		if( m_wPacketLen == 0 || m_wPacketLen < m_wHeaderSize + m_wReadOffSet + 4 ) return 0;

		byte num1 = ReadByte();
		byte num2 = ReadByte();
		byte num3 = ReadByte();
		byte num4 = ReadByte();

		int nValue = num1;
		nValue += num2 * 256;
		nValue += num3 * 65536;
		nValue += num4 * 16777216;

		return nValue;
	}

	public uint ReadDWord()
	{
		if( m_wPacketLen == 0 || m_wPacketLen < m_wHeaderSize + m_wReadOffSet + 4 ) return 0;

		byte num1 = ReadByte();
		byte num2 = ReadByte();
		byte num3 = ReadByte();
		byte num4 = ReadByte();

		uint nValue = num1;
		nValue += (uint)(num2 * 256);
		nValue += (uint)(num3 * 65536);
		nValue += (uint)(num4 * 16777216);

		return nValue;
	}

	/// <summary>
	/// Reads eight bytes lowest first, or returns 0 without consuming anything when fewer than
	/// eight remain in the buffer.
	/// </summary>
	public ulong ReadLong()
	{
		if( m_wPacketLen == 0 || m_wPacketLen < m_wHeaderSize + m_wReadOffSet + 8 ) return 0;

		byte num1 = ReadByte();
		byte num2 = ReadByte();
		byte num3 = ReadByte();
		byte num4 = ReadByte();
		byte num5 = ReadByte();
		byte num6 = ReadByte();
		byte num7 = ReadByte();
		byte num8 = ReadByte();

		ulong nValue = num1;
		nValue += (ulong)(num2 * 256);
		nValue += (ulong)(num3 * 65536);
		nValue += (ulong)(num4 * 16777216);
		nValue += (ulong)(num5 * 4294967296);
		nValue += (ulong)(num6 * 1099511627776);
		nValue += (ulong)(num7 * 281474976710656);
		nValue += (ulong)(num8 * 72057594037927936);

		return nValue;
	}
	
	/// <summary>
	/// Reads the one-byte length written by Write(string), decodes that many bytes as UTF-16 and
	/// drops one trailing NUL character if present. If the length runs past the buffer, the length
	/// byte stays consumed and an empty string is returned.
	/// </summary>
	public String ReadString()
	{		
		byte length = ReadByte();

		if( m_wPacketLen < m_wHeaderSize + m_wReadOffSet + length ) return string.Empty;
		
		String hi = Encoding.Unicode.GetString( m_pData, (int)( m_wHeaderSize + m_wReadOffSet ), length );
		
		m_wReadOffSet += length;
			

		if( hi.Length > 0 && hi[hi.Length - 1] == '\0' )
		{
			hi = hi.Substring( 0, hi.Length - 1 );
		}

		return hi;
	}
}

public class RSSocket
{
	// Receive Packet Count 
	public int				m_nRecvCount;
	// Send Packet Count
	public int				m_nSendCount;		
	// Receve Packet Data Size
	public int				m_nRecvDataSize;
	// Send Packet Data Size
	public int				m_nSendDataSize;
	// 연결되는 Server Ip Address
	public string			m_szIpAddress;		
	// Server Port   
	public int				m_dwPort;			

	private Socket			m_Sock;				// Socket

	/// <summary>
	/// Set to true on a send or receive failure or on a zero-byte read. Nothing here resets it, so
	/// callers poll it to notice a lost connection.
	/// </summary>
	public bool				m_bNotNormalServerDisconnect = false;

	/// <summary>
	/// Holds parsed Packets between the receive callback, which enqueues them, and GetPacketList,
	/// which dequeues them; both lock on this queue.
	/// </summary>
	private Queue 	m_listRecvPacket;

	/// <summary>
	/// Bytes of an incomplete packet left from the previous receive and prepended to the next one;
	/// null when the last receive ended on a packet boundary.
	/// </summary>
	private byte[] m_pRemainData;



	public iPhoneSettings m_pPhoneSettings;

	
	public RSSocket()
	{
		m_szIpAddress = ClientVersionClass.SZ_SERVER_IP;
		m_dwPort = 9410;
		
		SocketInit();

		m_pRemainData = null;
		
		
		m_pPhoneSettings = new iPhoneSettings();
	}
	
	/// <summary>
	/// SetServerInfo runs after SocketInit's default address, so the values passed here are kept.
	/// </summary>
	public RSSocket( string szIpAddress, int dwPort )
	{
		SocketInit();
		SetServerInfo( szIpAddress, dwPort );
		m_pPhoneSettings = new iPhoneSettings();
	}
	
	/// <summary>
	/// True only for Wi-Fi reachability; Is3GS covers the carrier data network, and neither one
	/// covers having no connection.
	/// </summary>
	public bool IsWiFi()
	{
		if( iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaWiFiNetwork )
		{
			return true;
		}
		
		return false;
	}
	
	public bool Is3GS()
	{
		if( iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaCarrierDataNetwork )
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the device's unique identifier from iPhoneSettings.
	/// </summary>
	public string GetPhoneNumber()
	{
		return iPhoneSettings.uniqueIdentifier;
	}
	
	// function
	// Name : SocketInit
	// Description : 소켓 초기화 소켓생성후 모든 정보들 초기화
	// Input : 
	// Output : 
	public void SocketInit()
	{
		// Replaces the queue, which discards any packets still in it, resets the counters and
		// address, and creates a fresh unconnected TCP socket.
		m_listRecvPacket			= new Queue();
		
		m_nRecvCount			= 0;
		m_nSendCount			= 0;
		
		m_nRecvDataSize			= 0;
		m_nSendDataSize			= 0;
		

		m_szIpAddress		= ClientVersionClass.SZ_SERVER_IP;
		m_dwPort			= 9410;
		
		m_Sock = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );
		
		m_pRemainData = null;
	}
	
	// function
	// Name : IsConnect
	// Description : 현재 연결 상태 확인
	// Input : 
	// Output : 
	public bool IsConnect()
	{
		if( m_Sock == null ) return false;
			
		if( m_Sock.Connected ) return true;
			
		return false;
	}

	public int GetRemainPacketCount()
	{
		lock( m_listRecvPacket )
		{
			
			return m_listRecvPacket.Count;
		}
	}

	/// <summary>
	/// Under the lock, drains every queued packet in arrival order into a new list. Returns null
	/// when the queue is empty, so callers must check for null.
	/// </summary>
	public ArrayList GetPacketList()
	{
		lock( m_listRecvPacket )
		{
			int nRecvPacketCount = m_listRecvPacket.Count;
			
			if( nRecvPacketCount == 0 )
				return null;
			
			ArrayList listRecvPacket = new ArrayList( );
			
			listRecvPacket.Capacity = nRecvPacketCount;
			
			Packet pPacket = null;

			for( int i = 0; i < nRecvPacketCount; i++ )
			{
				pPacket = m_listRecvPacket.Dequeue() as Packet;
				
				listRecvPacket.Add( pPacket );
			}
			
			return listRecvPacket;
		}
	}
	
	// function
	// Name : SetServerInfo
	// Description : 연결될 Server IP 설정
	// Input : 
	// Output : 
	public void SetServerInfo( string szIpAddress, int dwPort )
	{
		m_szIpAddress		= szIpAddress;
		m_dwPort			= dwPort;
	}
	
	
	// function
	// Name : ServerConnect
	// Description : 서버와 연결
	// Input : 
	// Output : 
	public bool ServerConnect()
	{
		// A socket nulled by a disconnect or close is recreated here, so the same RSSocket can
		// reconnect.
		if( m_Sock == null )
		{
			m_Sock = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );
		}
		
		IPAddress ipAdd = IPAddress.Parse( m_szIpAddress );
		
		IPEndPoint endPoint = new IPEndPoint( ipAdd, (int)m_dwPort );
		
		
		try
		{
			// Connects synchronously and returns false on any failure; only after success does
			// OnReceivePacket start the receive loop.
			m_Sock.Connect( endPoint );
			if( m_Sock.Connected == false )
				return false;
		}
		catch(System.Exception)
		{
			return false;
		}
		

		OnReceivePacket();
		
		return true;
	}
	
	/// <summary>
	/// Stores the new address before connecting, so it stays the target for later ServerConnect()
	/// calls.
	/// </summary>
	public bool ServerConnect( string szIpAddress, int dwPort )
	{		
		if( m_Sock == null )
		{
			m_Sock = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );
		}
		
		
		SetServerInfo( szIpAddress, dwPort );
		
		IPAddress ipAdd = IPAddress.Parse(m_szIpAddress);
		
		IPEndPoint endPoint = new IPEndPoint( ipAdd, (int)m_dwPort );
		
		
		try
		{
			m_Sock.Connect(endPoint);
			if (m_Sock.Connected == false)
				return false;
		}
		catch(System.Exception)
		{
			return false;
		}
		
		
		OnReceivePacket();
		
		return true;
	}
	
	// function
	// Name : ServerDisConnect
	// Description : 서버와 연결을 끊음
	// Input : 
	// Output : 
	public void ServerDisConnect()
	{
		if( m_Sock == null )
		{
			return;
		}

		if( m_Sock.Connected == true )
		{
			try
			{
				// Disconnect(false) forbids reusing this socket, so it is dropped and the next
				// connect builds a new one.
				m_Sock.Disconnect(false);
			}
			catch(System.Exception)
			{					
			}
		}

		m_Sock = null;
	}

	/// <summary>
	/// Performs the same steps as the parameterless overload.
	/// </summary>
	public void ServerDisConnect( bool flagAuthSocket )
	{
		if( m_Sock == null )
		{
			return;
		}
		
		if( m_Sock.Connected == true )
		{
			try
			{
				m_Sock.Disconnect(false);
			}
			catch(System.Exception)
			{					
			}
		}

		m_Sock = null;
	}	
	
	// function
	// Name : SendClientInfo
	// Description : 연결후 클라이언트 버젼정보 전송
	// Input : 
	// Output : 
	public void SendClientInfo()
	{
		// Sends a fixed NUL-terminated string as raw bytes outside the Packet framing. m_bOsType 2
		// and 3 each select their own string; any other value uses this default.
		byte[] pClientInfo = Encoding.Default.GetBytes( "1212041.00kr\0" );

		if( GlobalData.g_SystemInfo.m_bOsType == 2 || GlobalData.g_SystemInfo.m_bOsType == 3 )
		{
			if( GlobalData.g_SystemInfo.m_bOsType == 2 )
			{
				pClientInfo = Encoding.Default.GetBytes( "1222041.00kr\0" );
			}
			else
			{
				pClientInfo = Encoding.Default.GetBytes( "1222031.00kr\0" );
			}
		}

		m_Sock.BeginSend( pClientInfo, 0, pClientInfo.Length, SocketFlags.None, new AsyncCallback( this.SendPacketResult ), pClientInfo );
	}
	
	// function
	// Name : OnSocketClose
	// Description : 
	// Input : 
	// Output : 
	public void OnSocketClose( bool flagServerClose )
	{
		if( m_Sock == null ) return;
		
		if( flagServerClose == true ) // 서버측에서 종료 요청일 경우
		{
			// Shutdown runs only for a server-initiated close, but Close and the nulling happen in
			// both cases. A null m_Sock makes RecvPacketResult return without re-arming, which
			// ends the receive loop.
			m_Sock.Shutdown( SocketShutdown.Both );
		}
		
		m_Sock.Close();
		m_Sock = null;
	}
	
	// function
	// Name : OnSendPacket
	// Description : Packet 전송.
	// Input : 
	//			pPacket : 패킷
	// Output : 
	public void OnSendPacket( Packet packet )
	{

		if( m_Sock == null )
		{
			return;
		}


		if( IsConnect() == false )
		{
			return;
		}
		
		try
		{
			// Sends only the header and data bytes, up to GetTotalPacketSize, not the whole
			// buffer; completion is handled in SendPacketResult.
			m_Sock.BeginSend( packet.m_pData, 0, packet.GetTotalPacketSize(), SocketFlags.None, new AsyncCallback( this.SendPacketResult ), packet.m_pData ); // sendto
		}
		catch(System.Exception e)
		{
			m_bNotNormalServerDisconnect = true;
			Debug.Log( "OnSendPacket Exception : " + e );
			return;
		}

	}
	
	// function
	// Name : OnReceivePacket
	// Description : 
	// Input : 
	// Output : 
	public void OnReceivePacket()
	{
		if( m_Sock == null )
		{
			return;
		}
		
		// A new buffer is made for each receive and passed as the async state, so RecvPacketResult
		// can read the bytes back.
		byte[] Buffer = new Byte[4096];

		try
		{
			m_Sock.BeginReceive( Buffer, 0, Buffer.Length, SocketFlags.None, new AsyncCallback( this.RecvPacketResult ), Buffer );	
		}
		catch( System.Exception )
		{
			m_bNotNormalServerDisconnect = true;			
		}
	}
	
	// function
	// Name : SendPacketResult
	// Description : 
	// Input : 
	//			ar : 
	// Output : 
	public void SendPacketResult( IAsyncResult ar )
	{
		if( m_Sock == null )
		{
			return;
		}
		
		int nRet = 0;
		
		try
		{
			// Counts completed sends and the bytes actually sent; failures are ignored here.
			nRet = m_Sock.EndSend( ar );
			m_nSendCount++;
			
			m_nSendDataSize += nRet;
		}
		catch( System.Exception )
		{
		}
	}	
	
	// function
	// Name : RecvPacketResult
	// Description : 
	// Input : 
	//			ar : 
	// Output : 
	public void RecvPacketResult( IAsyncResult ar )
	{
		if( m_Sock == null )
		{
			return;
		}						
		
		if( m_Sock.Connected == false )
		{
			return;
		}
		
		int nRet = 0;
		
		try
		{
			// A zero-byte read means the peer closed the stream; returning without calling
			// OnReceivePacket ends the receive loop.
			nRet = m_Sock.EndReceive( ar );
			
			if( nRet == 0 )	// 서버로부터 Data 받지 못함.
			{
				// 종료해야됨
				m_bNotNormalServerDisconnect = true;
				return;
			}
							
			// 패킷 조각 처리 기능
			//nRet = Size : 실제 받은 버퍼의 사이즈
			// m_pRemainData != null 예전 버퍼 데이터
			byte[] buffer = null;
			
			if( m_pRemainData != null ) // 예전 버퍼 데이터가 있는 경우
			{
				// Prepends the leftover fragment: 3 saved bytes plus 10 new ones give a 13-byte
				// buffer, and nRet becomes 13 so the parsing below covers both.
				int nCombinedPacketSize = m_pRemainData.Length + nRet;

				byte[] pPacket = (byte[])ar.AsyncState;
				
				int nBufferByteIndex = 0;
				
				buffer = new byte[ nCombinedPacketSize ];
				
				
				try
				{
					// 예전 버퍼 데이터를 앞에 복사
					Buffer.BlockCopy( m_pRemainData, 0, buffer, 0, m_pRemainData.Length );
					
					// 새로 받은 데이터를 뒤에 붙인다.
					Buffer.BlockCopy( pPacket, nBufferByteIndex, buffer, m_pRemainData.Length, nRet ); 
				}
				catch(System.Exception)
				{
					
				}
				
				//combined length
				nRet = nCombinedPacketSize;
				
				m_pRemainData = null;		//remove remain buffer
			}
			else	// 예전 버퍼 데이터가 없는경우
			{
				// With no fragment, the 4096-byte receive buffer is parsed in place; only its
				// first nRet bytes are valid.
				buffer = (byte[])ar.AsyncState;
			}
			
			// Fast path for when the received bytes are exactly one packet, e.g. nRet 12 with size
			// bytes 8, 0 gives 8 + 4 = 12. The whole buffer is passed on, and Packet uses the
			// header size to ignore the unused tail.
			try
			{
				// 전체 데이터 길이 = header 4byte + data size
				if( nRet >= 4 && nRet ==   buffer[ 2 ] + ( buffer[ 3 ] * 256 ) + 4 )	//single packet, whole
				{
					if( buffer.Length >= 4 )
					{
						Packet packet = new Packet( buffer );
	
						lock( m_listRecvPacket )
						{
							m_listRecvPacket.Enqueue( packet );
							m_nRecvCount++;
						}
					}
					else
					{
						Debug.Log( "RecvPacketResult packet size is invalid : " + buffer.Length );
						return;
					}

				}
				else	//gathering packet
				{
					// Walks the bytes one packet at a time. In the 13-byte example, a header size
					// of 5 cuts off a 9-byte packet and leaves 4 bytes whose header declares size
					// 2. Since 9 + 6 exceeds 13, those 4 bytes become m_pRemainData.
					int nReference = 0;
					
					do
					{
						int nSplitSize = 0;

						// header 4byte 가 모두 들어온 경우에만 크기를 읽는다.
						if( nRet - nReference >= 4 )
						{
							nSplitSize = buffer[ nReference + 2 ] + ( buffer[ nReference + 3 ] * 256 ) + 4;
						}
						
						// 패킷이 아직 덜 들어온 경우 예외처리
						if( nSplitSize == 0 || nSplitSize + nReference > nRet )		//remain gathering packet
						{
							// With fewer than 4 bytes left, nSplitSize stays 0, so a partial
							// header is also saved for the next receive.
							int nSplitSize2 = nRet - nReference;

							m_pRemainData = new byte[nSplitSize2];
							
							try
							{
								Buffer.BlockCopy( buffer, nReference, m_pRemainData, 0, nSplitSize2 );
							}
							catch(System.Exception)
							{
								
							}
							break;
						}
						
						//split packet
						byte[] pSplitPacket = new byte[nSplitSize + 1];
						// The copy has one spare byte; the Packet constructor takes sizes from the
						// header, so that byte never counts as data.
						try
						{
							Buffer.BlockCopy( buffer, nReference, pSplitPacket, 0, nSplitSize );
						}
						catch(System.Exception)
						{
							
						}

						if( buffer.Length < 4 )
						{
							Debug.Log( "RecvPacketResult packet size is invalid2 : " + buffer.Length );
							return;
						}
						
						// 패킷을 담아서 enqueue함
						Packet packet = new Packet( pSplitPacket );

						lock( m_listRecvPacket )
						{
							m_listRecvPacket.Enqueue( packet );
							m_nRecvCount++;
						}

						// Moves to the next header; the loop ends exactly at nRet when the data
						// ends on a packet boundary.
						nReference += nSplitSize;
						
					} while ( nReference < nRet );
				}
				
			}
			catch(System.Exception)
			{
				
			}
		}
		
		
		catch( System.Exception )
		{
			// Receive-level failures flag the disconnect and stop the loop. Parse failures caught
			// by the inner try are swallowed, and the next receive is still armed.
			m_bNotNormalServerDisconnect = true;			
			
			return;
		}

		
		m_nRecvDataSize += nRet;
		
		// Re-arms the next receive only after this chunk is fully parsed, so fragments are joined
		// in arrival order.
		OnReceivePacket();
	}
}
