/*
 * Keeps wanted entries keyed by m_dwID, rebuilds them wholesale from a packet, and then hands the
 * resulting list to the mission UI when it is open. Lookups by ID use the dictionary, while
 * lookups by object ID scan every entry.
 */
using System.Collections;
using System.Collections.Generic;

public class WantedMgr
{
	private SerializableDictionary<uint, Wanted>	m_mapData;			// ν­λ¦¬μ€μμ€νΈλ₯Ό μ μ₯ν λ©μ€
	public	ushort									m_wTotalCount;		// μ΄ μΈμ
	public	byte									m_bCount;			// νμ΄μ§ λΉ μΈμ

	public WantedMgr()
	{
		m_mapData			= new SerializableDictionary<uint, Wanted>();
		m_wTotalCount		= 0;
		m_bCount			= 0;
	}

	// ν¨ν· μ½κΈ°
	public void GetInfoPacket(Packet packet)
	{
		// A full refresh: the old map is cleared before the count-prefixed entries are read.
		RemoveAll();

		ushort wCount = packet.ReadWord();
		for (ushort cnt = 0; cnt < wCount; ++cnt)
		{
			Wanted wanted = new Wanted();

			wanted.GetInfoPacket(packet);

			// Removing first means a later entry with a repeated ID replaces the earlier one, and
			// a later entry with 0 remaining minutes drops it. Entries with 0 minutes are never
			// kept.
			RemoveWanted(wanted.m_dwID);
			if (0 != wanted.m_wRemainMinute)
			{
				AddWanted(wanted);
			}
		}

		ArrayList list = GetList();
		
		// The list is passed on only while the mission UI exists.
		FCNGUIBase mission = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
		if (mission != null)
		{
			FCNGUIMission refMission = mission.GetComponent<FCNGUIMission>();
			refMission.WantedList(list);
		}
	}

	// ID μΌλ‘ μ’μν μ 보λ₯Ό μ»μ΄μ΅λλ€.
	public Wanted GetWanted(uint dwID)
	{
		if (false == m_mapData.ContainsKey(dwID))
		{
			return null;
		}

		return m_mapData[dwID];
	}

	// Description	: μ 보μμΈλ‘ν°
	public ArrayList GetWantedList(uint dwAccountID)
	{
		// μΌμΉνλ κ°μ²΄ λ¦¬μ€νΈ
		ArrayList retList = new ArrayList();

		// κ²μ λ£¨ν
		foreach (KeyValuePair<uint, Wanted> valiable in m_mapData)
		{
			if (valiable.Value.m_dwObjectID == dwAccountID)
			{
				retList.Add(valiable.Value);
			}
		}

		// λ¦¬ν΄
		return retList;
	}

	public bool CheckWanted(uint dwAccountID)
	{
		foreach (KeyValuePair<uint, Wanted> valiable in m_mapData)
		{
			if (valiable.Value.m_dwObjectID == dwAccountID)
			{
				return true;
			}
		}

		return false;
	}

	// μ’μλ± λ‘
	public void AddWanted(Wanted pWanted)
	{
		// An existing entry with the same ID is replaced rather than making Add fail.
		if (m_mapData.ContainsKey(pWanted.m_dwID))
		{
			m_mapData.Remove(pWanted.m_dwID);
		}

		m_mapData.Add(pWanted.m_dwID, pWanted);
	}

	// μ’μμ­μ 
	public Wanted RemoveWanted(uint dwID)
	{
		Wanted pWanted = GetWanted(dwID);
		if (null != pWanted)
		{
			m_mapData.Remove(dwID);
		}

		return pWanted;
	}

	// μ’μλͺ¨λ μ­μ 
	public void RemoveAll()
	{
		m_mapData.Clear();
	}

	// μΈμ μ»κΈ°
	public int GetCount()
	{
		return m_mapData.Count;
	}

	// λ¦¬μ€νΈλ‘ λ§λ€μ΄ λλ €μ£ΌκΈ°
	public ArrayList GetList()
	{
		int nCount = GetCount();
		ArrayList list = new ArrayList();
		list.Capacity = nCount;

		foreach (KeyValuePair<uint, Wanted> valiable in m_mapData)
		{
			list.Add(valiable.Value);
		}

		return list;
	}
}
