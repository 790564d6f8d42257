/*
 * Keeps the client's per-ID achievement progress decoded from server packets. AchievementList
 * reads a word count, then for each entry a word ID. It gets or creates the matching Achievement
 * through AddAchievement and lets that Achievement read its own fields, so the order of reads must
 * match the packet layout exactly.
 */
using UnityEngine;
using System.Collections;

public class Achievement
{
	public ushort					m_wRefAchievementID;
	public ulong					m_biAchievementAccumValue;
	public RSTime					m_dateUpdate;
	public AchievementTemplate		m_pAchievementTemplate;
	public byte						m_bIsComplete;

	
	public Achievement()
	{
		m_wRefAchievementID			= 0;
		m_biAchievementAccumValue	= 0;
		m_dateUpdate				= new RSTime();
		m_pAchievementTemplate		= null;
		m_bIsComplete				= 0;
	}
	
	/// <summary>
	/// Reads an 8-byte accumulated value, then a 1-byte completion flag; the update time is left as
	/// it was.
	/// </summary>
	public void GetSimpleInfoPacket( Packet packet )
	{
		m_biAchievementAccumValue	= packet.ReadLong();
		m_bIsComplete				= packet.ReadByte();

	}

	public void GetInfoPacket( Packet packet )
	{
		m_biAchievementAccumValue	= packet.ReadLong();
		m_bIsComplete				= packet.ReadByte();

		
		// The update time follows the flag, and RSTime consumes its own bytes from the same read
		// position.
		m_dateUpdate.GetInfoPacket( packet );
	}	
}


public class AchievementList
{
	private SerializableDictionary< ushort,  Achievement >		m_mapData;
	public ushort												m_wCompleteCount;

	public AchievementList()
	{
		m_mapData = new SerializableDictionary< ushort, Achievement >();
		m_wCompleteCount = 0;
	}

	public void GetInfoPacket( Packet packet )
	{
		ushort wCount = packet.ReadWord();
		for( ushort i=0; i<wCount; i++ )
		{
			ushort wID = packet.ReadWord();
			Achievement pData = AddAchievement( wID );
			pData.GetInfoPacket( packet );
		}
	}

	public void GetSimpleInfoPacket( Packet packet )
	{
		// Only this path recounts completions; entries missing from the packet stay in the map but
		// are not counted.
		m_wCompleteCount = 0;
		ushort wCount = packet.ReadWord();
		for( ushort i=0; i<wCount; i++ )
		{
			ushort wID = packet.ReadWord();
			Achievement pData = AddAchievement( wID );
			pData.GetSimpleInfoPacket( packet );
			// ID 0 is stored but never counted, e.g. entries (0,1),(5,1),(7,0) give a count of 1.
			if( wID != 0 && pData.m_bIsComplete == 1 )
			{
				m_wCompleteCount++ ;
			}
		}
	}

	public Achievement GetAchievement( ushort wID )
	{
		if( !m_mapData.ContainsKey( wID ) ) 	return null;
		
		return m_mapData[ wID ];
	}

	/// <summary>
	/// Get-or-create: the template is looked up only when the entry is first created, so a repeated
	/// ID reuses one object and later values overwrite earlier ones.
	/// </summary>
	public Achievement AddAchievement( ushort wID )
	{
		Achievement pData = GetAchievement( wID );
		if( pData == null )
		{
			pData = new Achievement();

			pData.m_wRefAchievementID = wID;
			pData.m_pAchievementTemplate = GlobalData.g_AchievementTemplateMgr.GetTemplate( wID );

			m_mapData.Add( wID, pData );
		}

		return pData;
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
		int nCount = GetCount();
		
		ArrayList listItem = new ArrayList();

		listItem.Capacity = nCount;

		foreach( System.Collections.Generic.KeyValuePair< ushort, Achievement > Pair in m_mapData )
		{
			listItem.Add( Pair.Value );
		}

		return listItem;
	}
}
