/*
 * Holds a relation value for each block, keyed by its byte block number.
 * BlockRelationMgr.GetInfoPacket replaces the whole table with a counted list of BlockRelation
 * records. Lookups, removals and GetList then work on that map.
 */
using System.Collections;

public class BlockRelation
{
	public	byte	m_bBlock;
	public	ushort  m_wRelationValue;

	public BlockRelation()
	{
		m_bBlock = 0;
		m_wRelationValue = 0;
	}
	
	/// <summary>
	/// Reads one byte for the block and then one word for the value, in that order, moving the
	/// packet forward.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		m_bBlock = packet.ReadByte();
		m_wRelationValue = packet.ReadWord();
	}
};

public class BlockRelationMgr
{
	private	SerializableDictionary<byte, BlockRelation>	m_mapData;
	
	public BlockRelationMgr()
	{
		m_mapData = new SerializableDictionary<byte, BlockRelation>();
	}
	
	/// <summary>
	/// A later record for the same block replaces an earlier one, so the table never holds more
	/// than 256 entries.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		RemoveAll();
		
		ushort wCount = packet.ReadWord();
		for( ushort i=0; i<wCount; ++i )
		{
			BlockRelation pBlockRelation = new BlockRelation();
			pBlockRelation.GetInfoPacket(packet);
			AddBlockRelation(pBlockRelation);
		}
	}
	
	public BlockRelation GetBlockRelation(byte bBlock)
	{
		if( !m_mapData.ContainsKey(bBlock) )
			return null;
		
		return m_mapData[bBlock];
	}
	
	public void AddBlockRelation(BlockRelation pBlockRelation)
	{
		if( m_mapData.ContainsKey(pBlockRelation.m_bBlock) )
			m_mapData.Remove(pBlockRelation.m_bBlock);
		
		m_mapData.Add(pBlockRelation.m_bBlock, pBlockRelation);
	}
	
	public BlockRelation RemoveBlockRelation(byte bBlock)
	{
		BlockRelation pBlockRelation = GetBlockRelation(bBlock);
		if( pBlockRelation != null )
			m_mapData.Remove(bBlock);
		
		return pBlockRelation;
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
		foreach (var item in m_mapData) 
		{
			pArrayList.Add(item.Value);
		}
		return pArrayList;
	}
}
