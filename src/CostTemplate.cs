/*
 * One price entry read from a packet: a cost type, a money type (0 gold, 1 cash per MoneyType) and
 * an amount.
 */
using UnityEngine;

public class CostTemplate
{
	public enum MoneyType
	{
		GOLD = 0,
		CASH = 1,
	};

	public ushort		m_wType;
	public byte			m_bMoneyType;
	public uint			m_dwCost;

	public CostTemplate()
	{
		m_wType				= 0;
		m_bMoneyType		= 0;
		m_dwCost			= 0;
	}

	public void PopInfoPacket(Packet pPacket)
	{
		m_wType				= pPacket.ReadWord();
		m_bMoneyType		= pPacket.ReadByte();
		m_dwCost			= pPacket.ReadDWord();
	}
}
