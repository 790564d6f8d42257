/*
 * Holds an item's reference ID and sale flag, read from a packet as a word, then a byte.
 */
using UnityEngine;

public class ItemTemplateForSale
{
	public ushort			m_wRefItemID;
	public byte				m_bSale;	
	
	public ItemTemplateForSale()
	{
		m_wRefItemID		= 0;
		m_bSale				= 0;
	}
	
	public void GetInfoPacket(Packet packet)
	{
		m_wRefItemID		= packet.ReadWord();
		m_bSale				= packet.ReadByte();			
	}
}
