/*
 * Keeps one wall's comments keyed by comment ID. The map is refilled in full from a packet, and
 * GetList returns it highest ID first. IsReqData limits how often a new request is allowed.
 */
using UnityEngine;
using System.Collections;

public class CommentMgr
{
	private SerializableDictionary<uint, Comment>	m_mapData;
	public Comment	m_TitleComment;
	public bool		m_flagTitleComment;
	/// <summary>
	/// The earliest Time.time at which IsReqData will return true again; zero lets the first call
	/// through.
	/// </summary>
	public float	m_fReqTime;

	public CommentMgr()
	{
		m_mapData = new SerializableDictionary<uint, Comment>();
		
		m_TitleComment = new Comment();
		m_flagTitleComment = false;
		m_fReqTime = 0.0f;
	}

	/// <summary>
	/// Returns true at most once per five seconds. A call at time 12 returns true and moves the
	/// gate to 17, a call at 15 returns false, and a call at 17.5 returns true again.
	/// </summary>
	public bool	IsReqData()
	{
		if(m_fReqTime < Time.time)
		{
			m_fReqTime = Time.time + 5.0f;
			
			return true;
		}
		else
			return false;
	}
	
	public void GetInfoPacket(Packet packet)
	{
		RemoveAll();
		
		ushort wCount = packet.ReadWord();
		
		for(ushort i = 0; i < wCount; ++i)
		{
			Comment pComment = new Comment();
			pComment.GetInfoPacket(packet);

			RemoveComment(pComment.m_dwID);
			AddComment(pComment);
		}
	}
	
	public Comment GetComment(uint dwID)
	{
		if(!m_mapData.ContainsKey(dwID))
			return null;
		
		return m_mapData[dwID];
	}
	
	public void AddComment(Comment pComment)
	{
		if(m_mapData.ContainsKey(pComment.m_dwID))
		{
			m_mapData.Remove(pComment.m_dwID);
		}
		
		m_mapData.Add(pComment.m_dwID, pComment);
	}
	
	public Comment RemoveComment(uint dwID)
	{
		Comment pComment = GetComment(dwID);
		if( pComment != null )
			m_mapData.Remove(dwID);
		
		return pComment;
	}
	
	public void RemoveAll()
	{
		m_mapData.Clear();
	}
	
	public int GetCount()
	{
		return m_mapData.Count;
	}
	
	public ArrayList GetList()
	{
		int iCount = GetCount();
		ArrayList pArrayList = new ArrayList();
		pArrayList.Capacity = iCount;

		SortedList pSortedList = new SortedList();

		foreach (var item in m_mapData)
		{
			pSortedList.Add(item.Value.m_dwID, item.Value);
		}

		if( pSortedList.Count == 0 )
			return pArrayList;

		// Walking the ID-sorted list backwards gives descending IDs, so stored IDs 3, 7, 5 come
		// out as 7, 5, 3.
		for( int j = pSortedList.Count-1; j > -1; --j )
		{
			pArrayList.Add((Comment)pSortedList.GetByIndex(j));
		}

		return pArrayList;
	}
};
