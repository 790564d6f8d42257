/*
 * Keeps the received messages keyed by ID and tracks whether any is unread. GetInfoPacket replaces
 * the whole set from a packet, filling each message and then building its display content. GetList
 * returns the messages highest ID first. m_flagNew is only ever raised by AddMessage, so CheckNew
 * must be called after statuses change or messages are removed for the flag to drop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MessageMgr
{
	private SerializableDictionary<uint, Message>			m_mapData;
	public bool												m_flagNew;

	public MessageMgr()
	{
		m_mapData = new SerializableDictionary<uint, Message>();
		m_flagNew	= false;
	}
	public void	GetInfoPacket( Packet packet )
	{
		// This is a full refresh: earlier messages are dropped before the count-prefixed list is
		// read, and a repeated ID within the packet keeps the later entry.
		RemoveAll();
		ushort count = packet.ReadWord();
		for( ushort i = 0; i < count; ++i )
		{
			Message pMessage = new Message();
			pMessage.GetInfoPacket( packet );
			RemoveMessage( pMessage.m_dwID );
			AddMessage( pMessage );
			pMessage.OnSetContent();
		}
	}

	public Message		GetMessage( uint dwID )
	{
		if( !m_mapData.ContainsKey( dwID ) )
			return null;

		return m_mapData[dwID];
	}

	public void		AddMessage( Message pMessage )
	{
		if( m_mapData.ContainsKey( pMessage.m_dwID ) )
		{
			m_mapData.Remove( pMessage.m_dwID );
		}
		
		// A status-0 message raises the flag; nothing in this method lowers it.
		if( !m_flagNew )
		{
			if( pMessage.m_bStatus == 0 )
				m_flagNew = true;
		}
		m_mapData.Add( pMessage.m_dwID, pMessage );
	}

	public Message		RemoveMessage( uint dwID )
	{
		Message pMessage = GetMessage( dwID );
		if( pMessage != null ) {
			m_mapData.Remove( dwID );
		}
		return pMessage;
	}

	public void RemoveAll()
	{
		m_mapData.Clear();
	}

	public int	GetCount()
	{
		return m_mapData.Count;
	}

	public ArrayList GetList()
	{
		int count = GetCount();
		ArrayList adata = new ArrayList();
		adata.Capacity = count;
		SortedList dataList = new SortedList();
		
		Dictionary< uint, Message >.Enumerator iter = m_mapData.GetEnumerator();
		while( iter.MoveNext() )
		{
			// Keys are unique because the map is keyed by the same ID; SortedList keeps them in
			// ascending order.
			dataList.Add( iter.Current.Value.m_dwID, iter.Current.Value );
		}
		
		if( dataList.Count == 0 )
		{
			return adata;
		}
		else
		{	
			// Walks backwards to get descending ID order, e.g. IDs 3, 7, 5 come out as 7, 5, 3.
			for( int i = dataList.Count-1; i > -1; i-- )
			{
				adata.Add( (Message)dataList.GetByIndex(i) );
			}
			return adata;
		}
	}

	public void	CheckNew()
	{
		Dictionary< uint, Message >.Enumerator iter = m_mapData.GetEnumerator();
		while( iter.MoveNext() )
		{
			if( iter.Current.Value.m_bStatus == 0 )
			{
				m_flagNew = true;
				return;
			}
		}
		m_flagNew = false;
		return;
	}
}
