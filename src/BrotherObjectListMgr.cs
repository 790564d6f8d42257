/*
 * Keeps the summoned-NPC infos in a dictionary keyed by object ID. GetInfoPacket reads a count
 * byte and then that many records, each parsed by BrotherObjectInfo.GetInfoPacket, and it replaces
 * any entry that has the same ID. Lookups return null when an ID is absent. GetList copies the
 * values into an ArrayList in dictionary enumeration order, and GetChoise indexes into a fresh
 * copy on each call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BrotherObjectListMgr
{
    private SerializableDictionary<uint, BrotherObjectInfo> m_mapData;     // 캐릭터
    

    public BrotherObjectListMgr()
    {
        m_mapData = new SerializableDictionary<uint, BrotherObjectInfo>();
    }

	/// <summary>
	/// NPC가 출현, 삭제될 때 갱신
	/// </summary>
	/// <param name="packet"></param>
    public void GetInfoPacket(Packet packet)
    {
        // 개수는 byte 형
        byte bCount = packet.ReadByte();  //⇒ NPC의 캐릭터 수
        
        // The count is a byte, so a packet holds at most 255 records, and each record must be read
        // whole so that the next one starts at the right offset.
        for(int i=0; i<bCount; i++)
        {
            BrotherObjectInfo pOne = new BrotherObjectInfo();
			pOne.GetInfoPacket(packet);  // 정보를 받고, 자리로 보낸다.

            // The entry is removed before it is added because AddBrotherObjectList ignores an ID
            // that is already present; without the removal, a re-sent NPC would keep its old info.
            RemoveBrotherObjectList(pOne.m_dwObjectID);
            AddBrotherObjectList(pOne); 
	    }
    }
    
    /// <summary>
    /// NPC의 정보를 얻는다
    /// </summary>
    /// <param name="dwObjectID"></param>
    public BrotherObjectInfo GetBrotherObjectList(uint dwObjectID)
    {
        if (!m_mapData.ContainsKey(dwObjectID))
            return null;

        return m_mapData[dwObjectID];
    }

    public void AddBrotherObjectList(BrotherObjectInfo pBrotherObjectList)
    {
        // A duplicate ID is skipped silently and the stored entry is kept.
        if (m_mapData.ContainsKey(pBrotherObjectList.m_dwObjectID))
            return;

        m_mapData.Add(pBrotherObjectList.m_dwObjectID, pBrotherObjectList);
    }

    public BrotherObjectInfo RemoveBrotherObjectList(uint dwObjectID)
    {
        // Returns the removed info, or null when nothing was stored under the ID.
        BrotherObjectInfo pChar = GetBrotherObjectList(dwObjectID);

        if(pChar != null)
            m_mapData.Remove(dwObjectID);

        return pChar;
    }

	/// <summary>
    /// 캐릭터 정보 모두 삭제 ( 로그인 처리 할 때 풀어줌 )
	/// </summary>
    public void RemoveAll()
    {
        m_mapData.Clear();
    }

    /// <summary>
    /// 캐릭터 수 반환
    /// </summary>
    /// <returns></returns>
    public int GetCount()
    {
        return m_mapData.Count;
    }

    public ArrayList GetList()
    {
        int iCount = GetCount();
        ArrayList arrchar = new ArrayList();
        arrchar.Capacity = iCount;
        foreach (KeyValuePair<uint, BrotherObjectInfo> kvp in m_mapData)
        {
            arrchar.Add(kvp.Value);
        }
        return arrchar;
    }
    public BrotherObjectInfo GetChoise(byte bNumber)
    {
        ArrayList arrchar = GetList();
        // An out-of-range index returns null; with 3 entries, bNumber 3 gives null.
        if (bNumber >= (byte)arrchar.Count)
            return null;
        return (BrotherObjectInfo)arrchar[bNumber];
    }
}
