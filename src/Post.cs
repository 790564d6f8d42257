using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A sent or received post: message, money and up to three items. Wire form (POST): u32 id,
/// u32 objectID, str name, str message, u32 money, u8 status, T7 date, u8 itemCount (at most 3),
/// itemCount x {u16 refItemID, ITEM}; an unknown refItemID ends the item list.
/// </summary>
public class Post
{
	public enum POST_SIDE
	{
		PS_RECVER = 0,
		PS_SENDER = 1,
	}

	// Status codes also sent with CS_RL_UPDATEPOST_REQ: 2 collects, 9 deletes, 10 recalls.
	public enum POST_STATUS
	{
		POST_INTO			= 2,
		PS_SELFDEL			= 9,
		POST_CANCELREQUEST	= 10,
	}

	public const int	MAX_ITEM = 3;

	public uint			m_dwID;
	public uint			m_dwObjectID;
	public string		m_szName = string.Empty;
	public string		m_szMessage = string.Empty;
	public uint			m_dwMoney;
	public byte			m_bStatus;
	public RSTime		m_CreateTime = new RSTime();
	public string		m_szDate = string.Empty;
	public Item[]		m_pItem = new Item[MAX_ITEM];

	//	UI 리스트 사용시
	public Rect			m_RectList;
	public Rect			m_RectTime;
	public Rect			m_RectDiv1;
	public Rect			m_RectName;
	public Rect			m_RectDiv2;
	public Rect			m_RectItemIcon;
	public Rect			m_RectMessage1;
	public Rect			m_RectMessage2;

	public void GetInfoPacket( Packet packet )
	{
		m_dwID			= packet.ReadDWord();
		m_dwObjectID	= packet.ReadDWord();
		m_szName		= packet.ReadString();
		m_szMessage		= packet.ReadString();
		m_dwMoney		= packet.ReadDWord();
		m_bStatus		= packet.ReadByte();
		m_CreateTime.GetInfoPacket( packet, true );
		m_szDate = m_CreateTime.m_wYear + "/" + m_CreateTime.m_wMonth + "/" + m_CreateTime.m_wDay + "/" + m_CreateTime.m_wHour + ":" + m_CreateTime.m_wMinute;

		byte bCount = packet.ReadByte();
		for( int i = 0; i < bCount && i < MAX_ITEM; ++i )
		{
			ItemTemplate pTemplate = GlobalData.GetItemTemplate( packet.ReadWord() );
			if( pTemplate == null )
				break;

			m_pItem[i] = new Item( pTemplate );
			m_pItem[i].GetInfoPacket( packet );
		}
	}

	public void SetStatus( byte bStatus )
	{
		m_bStatus = bStatus;
	}

	/// <summary>
	/// One 56-high row at fPosY: time, name, then the message, moved right past the item icon
	/// when the post carries an item.
	/// </summary>
	public void SetUIData( float fPosY )
	{
		m_RectList		= new Rect( GlobalData.CalScreenWidth(0),	GlobalData.CalScreenHeight(fPosY),		GlobalData.CalScreenWidth(669),	GlobalData.CalScreenHeight(56) );
		m_RectTime		= new Rect( GlobalData.CalScreenWidth(0),	GlobalData.CalScreenHeight(fPosY),		GlobalData.CalScreenWidth(137),	GlobalData.CalScreenHeight(56) );
		m_RectDiv1		= new Rect( GlobalData.CalScreenWidth(137),	GlobalData.CalScreenHeight(fPosY),		GlobalData.CalScreenWidth(1),	GlobalData.CalScreenHeight(56) );
		m_RectName		= new Rect( GlobalData.CalScreenWidth(138),	GlobalData.CalScreenHeight(fPosY),		GlobalData.CalScreenWidth(107),	GlobalData.CalScreenHeight(56) );
		m_RectDiv2		= new Rect( GlobalData.CalScreenWidth(245),	GlobalData.CalScreenHeight(fPosY),		GlobalData.CalScreenWidth(1),	GlobalData.CalScreenHeight(56) );
		m_RectItemIcon	= new Rect( GlobalData.CalScreenWidth(252),	GlobalData.CalScreenHeight(fPosY + 8),	GlobalData.CalScreenWidth(40),	GlobalData.CalScreenHeight(40) );
		m_RectMessage1	= new Rect( GlobalData.CalScreenWidth(298),	GlobalData.CalScreenHeight(fPosY),		GlobalData.CalScreenWidth(371),	GlobalData.CalScreenHeight(56) );
		m_RectMessage2	= new Rect( GlobalData.CalScreenWidth(250),	GlobalData.CalScreenHeight(fPosY),		GlobalData.CalScreenWidth(419),	GlobalData.CalScreenHeight(56) );
	}
}

/// <summary>
/// One post box (sent or received), keyed by post id. Wire form (POSTMGR): u16 n, n x POST.
/// m_flagNew is set while a received post is still uncollected (status 0 or 1).
/// </summary>
public class PostMgr
{
	private SerializableDictionary<uint, Post>	m_mapData = new SerializableDictionary<uint, Post>();
	public bool									m_flagNew;

	public void GetInfoPacket( Packet packet )
	{
		m_mapData.Clear();
		m_flagNew = false;
		ushort wCount = packet.ReadWord();
		for( ushort i = 0; i < wCount; ++i )
		{
			Post pPost = new Post();
			pPost.GetInfoPacket( packet );
			AddPost( pPost );
		}
	}

	public void AddPost( Post pPost )
	{
		m_mapData[pPost.m_dwID] = pPost;
		if( pPost.m_bStatus < (byte)Post.POST_STATUS.POST_INTO )
			m_flagNew = true;
	}

	public Post GetPost( uint dwID )
	{
		if( !m_mapData.ContainsKey( dwID ) )
			return null;

		return m_mapData[dwID];
	}

	public void RemovePost( uint dwID )
	{
		m_mapData.Remove( dwID );
		m_flagNew = false;
		foreach( KeyValuePair<uint, Post> pair in m_mapData )
		{
			if( pair.Value.m_bStatus < (byte)Post.POST_STATUS.POST_INTO )
				m_flagNew = true;
		}
	}

	/// <summary>
	/// Newest first, each laid out on its 67-unit row of the post list.
	/// </summary>
	public ArrayList GetList()
	{
		List<uint> listID = new List<uint>( m_mapData.Keys );
		listID.Sort();
		listID.Reverse();

		ArrayList pList = new ArrayList( listID.Count );
		foreach( uint dwID in listID )
		{
			Post pPost = m_mapData[dwID];
			pPost.SetUIData( pList.Count * 67 );
			pList.Add( pPost );
		}
		return pList;
	}
}
