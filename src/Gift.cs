/*
 * Parses gift records from packets into Gift objects, turning the status byte into display text
 * and the creation time into a date string. GiftMgr keeps the gifts in a map keyed by m_dwID, and
 * each list packet rebuilds that map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Gift
{
    public uint m_dwID = 0;

    public uint m_dwObjectID = 0;
    public string m_szName;
	
    public byte m_bType = 0;  // 0 : º¸³»±â, 1:¹ÞÀ½
    public byte m_bStatus = 0;
    public uint m_wRefItemID = 0; // ¹°Ç°¹øÈ£
    public UInt16 m_wAmount = 0;  // ¹°Ç°¼ö·®
    public RSTime m_CreateTime = new RSTime();

    public string m_szDate;
    public string m_szStatus;
		
	public Rect	m_RectList;
	public Rect	m_RectLevel;
	public Rect	m_RectName;
	public Rect	m_RectTime;

	public Gift()
	{
        m_dwID = 0;

        m_dwObjectID = 0;

        m_bType = 0;
        m_bStatus = 0;
        m_wRefItemID = 0;
        m_wAmount = 0;
        
	}

	/// <summary>
	/// Reads in packet order: the two IDs, the name, the type and status bytes, the item ID and
	/// amount, then the creation time.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		m_dwID = packet.ReadDWord();
		m_dwObjectID = packet.ReadDWord();
		m_szName = packet.ReadString();
		
		m_bType = packet.ReadByte();
		m_bStatus = packet.ReadByte();
		
        m_wRefItemID = packet.ReadWord();
        m_wAmount = packet.ReadWord();

		m_CreateTime.GetInfoPacket( packet, true );

		
		// Status 2 and 9 have their own texts and every other value shares Gift_2; SetStatus
		// repeats this mapping, so both must change together.
		switch( m_bStatus )
		{
		case 2: // c_FRIEND_STATUS_PEND
			m_szStatus = StringData.GetStringData( StringData.Gift_0 );
			break;
		case 9: // c_FRIEND_STATUS_DONE
			m_szStatus = StringData.GetStringData( StringData.Gift_1 );
			break;
		default:
			m_szStatus = StringData.GetStringData( StringData.Gift_2 );
			break;
		}

        // Fields are joined without zero padding, so hour 14 and minute 5 print as "14:5".
        m_szDate = m_CreateTime.m_wYear + "/" + m_CreateTime.m_wMonth + "/" + m_CreateTime.m_wDay + "/" + m_CreateTime.m_wHour + ":" + m_CreateTime.m_wMinute;
	}
	
	public void SetStatus( byte bStatus )
	{
		m_bStatus = bStatus;
		switch( m_bStatus )
		{
		case 2: // c_FRIEND_STATUS_PEND
			m_szStatus = StringData.GetStringData( StringData.Gift_0 );
			break;
		case 9: // c_FRIEND_STATUS_DONE
			m_szStatus = StringData.GetStringData( StringData.Gift_1 );
			break;
		default:
			m_szStatus = StringData.GetStringData( StringData.Gift_2 );
			break;
		}
	}
	
	/// <summary>
	/// Lays out the gift row at fPosY in design units, scaled through GlobalData.
	/// </summary>
	public void 	SetUIData(float fPosY)
	{
        // ¿¹Àü ¿®À§Å©´Â¸µÅ©Å©±¸ÇØ¼­ rightalignÀÌ¾ú³×..
		
		m_RectList  = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(400), GlobalData.CalScreenHeight(64));
        m_RectLevel = new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(52));
        m_RectName  = new Rect(GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(80), GlobalData.CalScreenHeight(52));
        m_RectTime  = new Rect(GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(52));
	}
}
	
public class GiftMgr
{
	SerializableDictionary<uint, Gift>	m_mapData;
	
	public GiftMgr()
	{
		m_mapData = new SerializableDictionary<uint, Gift>();
	}
	
	/// <summary>
	/// Clears first, so the map holds only the latest packet; if an m_dwID repeats, the last record
	/// is kept.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		RemoveAll();

		ushort wCount = packet.ReadWord();
		for(  ushort i=0; i<wCount; i++ )
		{
			Gift pGift = new Gift();
			pGift.GetInfoPacket(packet);
			
			RemoveGift(pGift.m_dwID);
			AddGift(pGift);
		}
	}

	public Gift	GetGift( uint dwID )
	{
		if( !m_mapData.ContainsKey(dwID) ) return null;
		return m_mapData[dwID];
	}

	/// <summary>
	/// Any gift already stored under the same ID is replaced.
	/// </summary>
	public void AddGift( Gift pGift )
	{		
		if( m_mapData.ContainsKey( pGift.m_dwID ) ) m_mapData.Remove(pGift.m_dwID);
		m_mapData.Add(pGift.m_dwID, pGift);
	}
	
	/// <summary>
	/// Returns the removed gift, or null when the ID was absent.
	/// </summary>
	public Gift RemoveGift( uint dwID )
	{
		Gift pGift = GetGift(dwID);
		if( pGift != null ) m_mapData.Remove(dwID);

		return pGift;
	}

	public void	RemoveAll()
	{
		m_mapData.Clear();
	}

	public int	GetCount()
	{
		return m_mapData.Count;
	}

	/// <summary>
	/// Returns the gifts in dictionary enumeration order, unsorted.
	/// </summary>
	public ArrayList GetList()
	{
		int i = GetCount();
		ArrayList	list = new ArrayList();
		list.Capacity = i;

		foreach (KeyValuePair<uint, Gift> var in m_mapData) {			
			Gift pGift = (Gift)var.Value;			
			list.Add( pGift );
        }
		
		return list;
	}
};
