/*
 * Holds the client's friend list. Each Friend is filled from a packet record, can later receive
 * detailed elder and brother info, and precomputes the screen rectangles of its list row.
 * FriendMgr rebuilds its map, keyed by m_dwObjectID, from each list packet and throttles how often
 * a new list may be requested. The packet reader and IsReqSendData share m_fSendTime, so receiving
 * data also postpones the next allowed request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Friend
{
    public uint m_dwObjectID = 0;
    public string m_szName;
    /// <summary>
    /// Closeness value; it is clamped to 2000 when read and before layout, where it scales the
    /// relation bar.
    /// </summary>
    public ushort m_wClose = 1000;
    public byte m_bStatus = 0;   // Ä³¸¯ÅÍ »óÅÂ Á¤º¸ (0 °°ÀÌ ÀÖÀ½, 1Ä³¸¯ÅÍ »óÅÂ Á¤º¸(³²ÀÇ °³»õ), 2 °°ÀÌ Á¢¼ÓÁß, 3 º¸°í¿Í.)
    public byte m_bFlagConnect = 0;  // µ¿È¤¼ºÃß°¡    
    public ushort m_wLevel = 1;

    public uint m_dwRank = 0;

    public ushort m_wTitleID;
    public uint m_dwGuildID;
	public string m_szGuildName;

	public bool m_bFakeFriend;	// °¡Â÷Ä£±¸.

	public bool m_flagLoad = false;
	public GameObjectInfo m_pElderInfo = new GameObjectInfo();
	public BrotherObjectInfo m_pBrotherInfo = new BrotherObjectInfo();
	/// <summary>
	/// Status text; it starts as the Friend_0 string and is switched by SetStatus or GetInfoPacket.
	/// </summary>
	public string m_szStatus = StringData.GetStringData( StringData.Friend_0 );
    public RSTime m_dateLogout = new RSTime();
	public CommentMgr m_CommentMgr = new CommentMgr();
    public HostileMgr m_HostileMgr = null;

	public Rect	m_RectList;
	public Rect	m_RectLevel;
	public Rect	m_RectDiv1;
	public Rect	m_RectGuildImg;
    public Rect	m_RectAchievement;
	public Rect	m_RectName;
	public Rect	m_RectDiv2;
	public Rect	m_RectRelationVal;
	public Rect	m_RectRelationValBG;
	public Rect	m_RectRelationText;
	public Rect	m_RectDiv3;
	public Rect	m_RectStatus;
	public Rect	m_RectDiv4;
	public Rect	m_RectBtn1;
	public Rect	m_RectDiv5;		
	public Rect	m_RectBtn2;		
	public Rect	m_RectBtn3;	

	public Rect m_RectBtnVisit;
    public Rect m_RectBtnAddFriend;					


	
	public Rect		m_RectRequestList;
    public Rect		m_RectRequestLevel;
    public Rect		m_RectRequestName;

	public Friend()
	{
        m_dwRank = 0;

        m_dateLogout.m_wYear = 0;
        m_dateLogout.m_wMinute = 0;
        m_dateLogout.m_wDay = 0;
        m_dateLogout.m_wHour = 0;
        m_dateLogout.m_wMinute = 0;
        m_dateLogout.m_wSecond = 0;

        m_dwGuildID = 0;
	}

	/// <summary>
	/// The record has optional parts: the logout time is present only when the connect flag is
	/// zero, and the guild name only when the guild ID is non-zero, so the reads must follow these
	/// flags.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		m_dwObjectID = packet.ReadDWord();
		m_szName = packet.ReadString();
        m_wClose = packet.ReadWord();
        m_bStatus = packet.ReadByte();
        m_bFlagConnect = packet.ReadByte();
        m_wLevel = packet.ReadWord();
		
        if( m_wClose > 2000 )
            m_wClose = 2000;

        if (m_bFlagConnect > 0)
        {
            m_szStatus = StringData.GetStringData(StringData.GlobalData_1);
        }
        else
        {
            m_dateLogout.GetInfoPacket(packet);
        }

        m_dwGuildID = packet.ReadDWord();

        // With guild ID 0 no name is read, and m_szGuildName keeps its earlier value (null for a
        // new Friend).
        if (m_dwGuildID > 0)
        {
            m_szGuildName = packet.ReadString();
        }

        // The guild data is mirrored into m_pElderInfo so code reading the elder info sees it.
        m_pElderInfo.m_dwGuildID = m_dwGuildID;
		m_pElderInfo.m_szGuildName = m_szGuildName;
	}

	/// <summary>
	/// Marks the detail as loaded and takes the level from the supplied elder info; the guild
	/// fields are copied onto the new elder object because it replaces the one GetInfoPacket
	/// filled.
	/// </summary>
	public void SetDetailInfo( GameObjectInfo pElderInfo, BrotherObjectInfo pBrotherInfo )
	{
		m_flagLoad = true;
		m_pElderInfo = pElderInfo;
		m_pBrotherInfo = pBrotherInfo;
		m_wLevel = m_pElderInfo.m_wLevel;
        m_pElderInfo.m_dwGuildID = m_dwGuildID;
		m_pElderInfo.m_szGuildName = m_szGuildName;
	}


	/// <summary>
	/// Lays out one list row at height fPosY in design units, each converted by
	/// GlobalData.CalScreenWidth or CalScreenHeight; columns run left to right with one-unit
	/// divider rects between them.
	/// </summary>
	public void		SetUIData(float fPosY)
	{
        m_RectList = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(56));
        m_RectLevel = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(67), GlobalData.CalScreenHeight(56));
		m_RectDiv1 =  new Rect(GlobalData.CalScreenWidth(67), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56));
        m_RectGuildImg = new Rect(GlobalData.CalScreenWidth(70), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(26), GlobalData.CalScreenHeight(26));
        m_RectDiv2 = new Rect(GlobalData.CalScreenWidth(354), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56));
        m_RectStatus = new Rect(GlobalData.CalScreenWidth(360), GlobalData.CalScreenHeight(fPosY + 12), GlobalData.CalScreenWidth(24), GlobalData.CalScreenHeight(32));
        m_RectDiv3 = new Rect(GlobalData.CalScreenWidth(390), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56));
		if( m_wClose > 2000 )
			m_wClose = 2000;
        // The bar width is the closeness share of 100 units: m_wClose 500 gives 500/2000*100 = 25
        // units, and the clamp above caps it at 100, the width of the background rect.
        m_RectRelationVal = new Rect(GlobalData.CalScreenWidth(400), GlobalData.CalScreenHeight(fPosY + 16), GlobalData.CalScreenWidth(m_wClose / 2000.0f * 100), GlobalData.CalScreenHeight(24));
        m_RectRelationValBG = new Rect(GlobalData.CalScreenWidth(400), GlobalData.CalScreenHeight(fPosY + 16), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(24));
        m_RectRelationText = new Rect(GlobalData.CalScreenWidth(400), GlobalData.CalScreenHeight(fPosY + 16), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(24));
        m_RectDiv4 = new Rect(GlobalData.CalScreenWidth(510), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56));
        m_RectBtn1 = new Rect(GlobalData.CalScreenWidth(520), GlobalData.CalScreenHeight(fPosY + 9), GlobalData.CalScreenWidth(65), GlobalData.CalScreenHeight(39));
        m_RectDiv5 = new Rect(GlobalData.CalScreenWidth(592), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56));
        m_RectBtn2 = new Rect(GlobalData.CalScreenWidth(599), GlobalData.CalScreenHeight(fPosY + 9), GlobalData.CalScreenWidth(65), GlobalData.CalScreenHeight(39));
        m_RectBtn3 = new Rect(GlobalData.CalScreenWidth(560), GlobalData.CalScreenHeight(fPosY + 9), GlobalData.CalScreenWidth(65), GlobalData.CalScreenHeight(39));

        m_RectBtnVisit = new Rect(GlobalData.CalScreenWidth(525), GlobalData.CalScreenHeight(fPosY + 9), GlobalData.CalScreenWidth(65), GlobalData.CalScreenHeight(39));
        m_RectBtnAddFriend = new Rect(GlobalData.CalScreenWidth(600), GlobalData.CalScreenHeight(fPosY + 9), GlobalData.CalScreenWidth(65), GlobalData.CalScreenHeight(39));
    }

	/// <summary>
	/// Applies the same connect-flag rule as GetInfoPacket: any non-zero flag selects the
	/// GlobalData_1 text, and zero restores the Friend_0 text.
	/// </summary>
	public void	SetStatus( byte bFlagConnect )
	{
		m_bFlagConnect = bFlagConnect;
		if( m_bFlagConnect > 0 ) 
		{
			m_szStatus = StringData.GetStringData( StringData.GlobalData_1 );
		}
		else
		{
			m_szStatus = StringData.GetStringData( StringData.Friend_0 );
		}
	}
	
	/// <summary>
	/// Friend-request rows use a shorter 39-unit height than the 56-unit friend rows.
	/// </summary>
	public void	SetRequestUIData(float fPosY)
	{
        m_RectRequestList = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(280), GlobalData.CalScreenHeight(39));
        m_RectRequestLevel = new Rect(GlobalData.CalScreenWidth(32), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(39));
        m_RectRequestName = new Rect(GlobalData.CalScreenWidth(82), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(39));
    }
}


public class FriendMgr
{
	SerializableDictionary<uint, Friend>	m_mapData;

	/// <summary>
	/// Earliest Time.time at which IsReqSendData allows another request; starting it at
	/// construction time lets the first call pass.
	/// </summary>
	public float		m_fSendTime;
	public float		m_fDelayTime;

	public FriendMgr()
	{
		m_mapData = new SerializableDictionary<uint, Friend>();
		m_fDelayTime = 10.0f;
		m_fSendTime = Time.time;
	}
	
	/// <summary>
	/// Returns false until m_fSendTime is reached, otherwise returns true and moves the window
	/// forward; with the 10 s delay, a call at 100 s passes and sets 110 s, so a call at 105 s
	/// fails.
	/// </summary>
	public bool IsReqSendData()
	{
		if( m_fSendTime > Time.time ) return false;
		m_fSendTime = Time.time + m_fDelayTime;
		
		return true;
	}
	
	public void GetInfoPacket(Packet packet)
	{
		// Receiving a list restarts the delay, so a request made right after a reply is refused.
		m_fSendTime = Time.time + m_fDelayTime;
		
		//ÀÌÀü¿¡ Ä£±¸Ç×¸ñ Å¬¸´¾îÇÏÁö ¾ÊÀ½.
		RemoveAll();

        ushort wCount = packet.ReadWord();
		for(  ushort i=0; i<wCount; i++ )
		{
			Friend pFriend = new Friend();
			pFriend.GetInfoPacket(packet);

			// ²¿ÀÌÁö¸¸..
			RemoveFriend(pFriend.m_dwObjectID);
			// If an object ID repeats within one packet, only the last record is kept.
			AddFriend(pFriend);
		}
	}

	public Friend GetFriend( uint dwObjectID )
	{
		if( !m_mapData.ContainsKey(dwObjectID) ) return null;
		return m_mapData[dwObjectID];
	}

	/// <summary>
	/// Linear scan matching the brother object ID from the detail info; returns the first match, or
	/// null.
	/// </summary>
	public Friend GetBrotherObject( uint dwObjectID )
	{
        foreach (KeyValuePair<uint, Friend> var in m_mapData)
        {					
			Friend pFriend = (Friend)var.Value;
			
			if( pFriend.m_pBrotherInfo.m_dwObjectID == dwObjectID )
				return pFriend;
		}
		return null;
	}

	/// <summary>
	/// Replaces any friend already stored under the same object ID.
	/// </summary>
	public void AddFriend( Friend pFriend )
	{		
		if( m_mapData.ContainsKey( pFriend.m_dwObjectID ) ) m_mapData.Remove(pFriend.m_dwObjectID);
		m_mapData.Add(pFriend.m_dwObjectID, pFriend);
	}
	
	public Friend RemoveFriend( uint dwObjectID )
	{
		Friend pFriend = GetFriend(dwObjectID);
		if( pFriend != null ) m_mapData.Remove(dwObjectID);

		return pFriend;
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
	/// The order follows dictionary enumeration; no sorting is applied, unlike EventMgr.GetList.
	/// </summary>
	public ArrayList GetList()
	{
        int i = GetCount();
        ArrayList list = new ArrayList();
        list.Capacity = i;
        foreach (KeyValuePair<uint, Friend> var in m_mapData)
        {					
			Friend pFriend = (Friend)var.Value;
			list.Add( pFriend );
		}
		
		return list;
	}
};
