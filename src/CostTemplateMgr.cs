/*
 * Builds a map of CostTemplate entries keyed by cost type from a packet; the Type enum names known
 * keys such as mission rewards and warehouse upgrades.
 */
using UnityEngine;
using System.Collections.Generic;

public class CostTemplateMgr
{
	public enum Type
	{
		// 미션
		MISSION_SUCCESS_EQ_LEVEL				= 20000,		// 던전레벨 = 캐릭터레벨
		MISSION_SUCCESS_OVER_LEVEL				= 20001,		// 던전레벨 < 캐릭터레벨
		MISSION_SUCCESS_OVER_LEVEL_BOSS			= 20002,		// 던전레벨 < 캐릭터레벨, 보스맵

		// 창고
		WAREHOUSE_UPGRADE_BASE					= 30000,
		WAREHOUSE_UPGRADE_1						= 30001,		// 창고 1칸 업그레이드
		WAREHOUSE_UPGRADE_2						= 30002,		// 창고 2칸 업그레이드
		WAREHOUSE_UPGRADE_3						= 30003,		// 창고 3칸 업그레이드
		WAREHOUSE_UPGRADE_4						= 30004,		// 창고 4칸 업그레이드
	};

	public Dictionary<ushort, CostTemplate>			m_mapData;

	public CostTemplateMgr()
	{
		m_mapData	= new Dictionary<ushort, CostTemplate>();
	}

	public CostTemplate GetTemplate(ushort wType)
	{
		if(m_mapData.ContainsKey(wType) == false)
		{
			return null;
		}

		return m_mapData[wType];
	}

	public void AddTemplate(CostTemplate pTemplate)
	{
		if(m_mapData.ContainsKey(pTemplate.m_wType) == true)
		{
			return;
		}

		m_mapData.Add(pTemplate.m_wType, pTemplate);
	}

	public void RemoveAll()
	{
		m_mapData.Clear();
	}

	/// <summary>
	/// Clears the map, reads a 16-bit count, then reads that many records as word, byte and dword
	/// in that order. A count of 0 leaves the map empty. A repeated type keeps the first record,
	/// but its bytes are still read, so the stream stays aligned.
	/// </summary>
	public void PopInfoPacket(Packet pPacket)
	{
		RemoveAll();

		ushort wCount		= pPacket.ReadWord();

		for(ushort i=0; i<wCount; ++i)
		{
			CostTemplate pCostTemplate	= new CostTemplate();
			pCostTemplate.PopInfoPacket(pPacket);
			AddTemplate(pCostTemplate);
		}
	}
}
