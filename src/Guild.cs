/*
 * Client-side guild data parsed from packets: a ranking list, a comment board, challenge value
 * holders and a member map. GuildRankMgr and GuildCommentMgr keep plain ArrayLists searched
 * linearly by ID. GuildMemberMgr keys members by account ID and recounts online members each time
 * it builds a list. The parsers read fields strictly in packet order, so each must match the
 * sender's layout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuildRank
{
    public uint m_dwGuildID;
    public string m_szName;
    public uint m_dwGuildMasterID;
    public string m_szElderName;
    public ushort m_wLevel;
    public ushort m_wElderLevel;
    public uint m_dwPoint;
    public uint m_dwGainScore;
    public ushort m_wMaxMember;
    public ushort m_wMemberCount;
    public uint m_dwRank;

    public GuildRank()
    {
        m_dwGuildID = 0;
        m_dwGuildMasterID = 0;
        m_wLevel = 0;
        m_wElderLevel = 0;
        m_dwPoint = 0;
        m_dwGainScore = 0;
        m_wMaxMember = 0;
        m_wMemberCount = 0;
        m_dwRank = 0;
    }

    /// <summary>
    /// This field order is the packet layout: IDs and names first, then levels, points and member
    /// counts, with the rank last.
    /// </summary>
    public void GetInfoPacket(Packet pPacket)
    {
        m_dwGuildID = pPacket.ReadDWord();
        m_szName = pPacket.ReadString();
        m_dwGuildMasterID = pPacket.ReadDWord();
        m_szElderName = pPacket.ReadString();
        m_wLevel = pPacket.ReadWord();
        m_wElderLevel = pPacket.ReadWord();
        m_dwPoint = pPacket.ReadDWord();
        m_dwGainScore = pPacket.ReadDWord();
       
        m_wMaxMember = pPacket.ReadWord();
        m_wMemberCount = pPacket.ReadWord();
        m_dwRank = pPacket.ReadDWord();
    }
}

public class GuildRankMgr
{
    /// <summary>
    /// Ranks are kept in arrival order; duplicate guild IDs are not checked, and lookups return the
    /// first match.
    /// </summary>
    ArrayList m_listGuildRank;

    public GuildRankMgr()
    {
        m_listGuildRank = new ArrayList();

    }

    public void RemoveAll()
    {
        m_listGuildRank.Clear();
    }

    public int GetCount()
    {
        return m_listGuildRank.Count;
    }

    /// <summary>
    /// Returns the internal list itself, so changes made by the caller alter the manager's data.
    /// </summary>
    public ArrayList GetList()
    {
        return m_listGuildRank;
    }


    public GuildRank GetGuildRank(uint dwID)
    {
        for (int i = 0; i < m_listGuildRank.Count; ++i)
        {
            GuildRank pGuildRank = (GuildRank)m_listGuildRank[i];

            if (pGuildRank.m_dwGuildID == dwID)
                return pGuildRank;
        }
        return null;
    }

    public bool AddGuildRank(GuildRank pGuildRank)
    {
        m_listGuildRank.Add(pGuildRank);
        return true;
    }

    public GuildRank RemoveGuildRank(uint dwID)
    {
        GuildRank pGuildRank = GetGuildRank(dwID);
        if (pGuildRank != null)
        {
            m_listGuildRank.Remove(pGuildRank);
        }

        return pGuildRank;
    }

    /// <summary>
    /// The count is one byte, allowing at most 255 ranks per packet; entries are appended to what
    /// is already held, so call RemoveAll first to replace the list.
    /// </summary>
    public void GetInfoPacket(Packet packet)
    {
        byte bLenth = packet.ReadByte();
        for (byte i = 0; i < bLenth; ++i)
        {
            GuildRank pGuildRank = new GuildRank();
            pGuildRank.GetInfoPacket(packet);
            AddGuildRank(pGuildRank);
        }
    }
}

/////////////////////////////////////////////////////

public class GuildComment
{
    public uint m_dwID;
    public byte m_bType;
    public uint m_dwWriterID;
    public string m_szWriterName;
    public string m_szMessage;
    public RSTime m_CreateTime;

	public GuildComment()
	{
        m_dwID = 0;
        m_bType = 0;
        m_dwWriterID = 0;
        m_szWriterName = string.Empty;
        m_szMessage = string.Empty;
        m_CreateTime = new RSTime();
    }

    /// <summary>
    /// Reads the ID, type, writer, message and creation time in packet order.
    /// </summary>
    public void GetInfoPacket(Packet pPacket)
    {
        m_dwID = pPacket.ReadDWord();
        m_bType = pPacket.ReadByte();
        m_dwWriterID = pPacket.ReadDWord();
        m_szWriterName = pPacket.ReadString();
        m_szMessage = pPacket.ReadString();
        m_CreateTime.GetInfoPacket( pPacket, true );
    }

}

public class GuildCommentMgr
{
	ArrayList m_listComment;

	public GuildCommentMgr()
	{
        m_listComment = new ArrayList();
	}

	public void RemoveAll()
	{
        m_listComment.Clear();
	}

	public int GetCount()
	{
        return m_listComment.Count;
	}
	
	public ArrayList GetList()
	{
        return m_listComment;
    }

    public GuildComment GetGuildComment(uint dwID)
    {
        for (int i = 0; i < m_listComment.Count; ++i)
        {
            GuildComment pGuildComment = (GuildComment)m_listComment[i];

            if (pGuildComment.m_dwID == dwID)
                return pGuildComment;
        }
        return null;
    }

    /// <summary>
    /// New comments go to the front, so the list reads newest first. Once it holds more than 100,
    /// the last entry is removed before inserting, so 101 entries drop to 100 and then grow back to
    /// 101.
    /// </summary>
    public bool AddGuildComment(GuildComment pGuildComment)
    {
        if (m_listComment.Count > 100)
            m_listComment.RemoveAt(m_listComment.Count - 1);

        // An empty list simply receives the first comment.
        if( m_listComment.Count != 0 )
        m_listComment.Insert(0, pGuildComment);
        else
        m_listComment.Add( pGuildComment );

        return true;
    }

    /// <summary>
    /// Returns the removed comment, or null when no comment has that ID.
    /// </summary>
    public GuildComment RemoveGuildComment(uint dwID)
    {
        GuildComment pGuildComment = GetGuildComment(dwID);
        if (pGuildComment != null)
        {
            m_listComment.Remove(pGuildComment);
        }

        return pGuildComment;
    }
}
//////////////////////////////////////////////////////////
public partial class GuildChallenge
{
    public uint m_dwObjectID;
    public ushort m_wNpcTemplateID;
    public ushort m_wLevel;
    public uint m_dwExp;
    public uint m_dwMoney;
    public ushort m_wGainPoint;
    public ushort m_wBattleObjectHp;

	/// <summary>
	/// Plain value holder; every field starts at zero and nothing in this class reads a packet.
	/// </summary>
	public GuildChallenge()
	{
        m_dwObjectID = 0;
        m_wNpcTemplateID = 0;
        m_wLevel = 0;
        m_dwExp = 0;
        m_dwMoney = 0;
        m_wGainPoint = 0;
        m_wBattleObjectHp = 0;
    }
}

public class GuildChallengeResult
{    
    public ushort m_wTotalGainPoint;
    public ushort m_wGainPoint;
	public uint m_bChallengeResult;
    public uint m_wCount;

    /// <summary>
    /// Result holder whose counters and result code all start at zero.
    /// </summary>
    public GuildChallengeResult()
    {
        m_wTotalGainPoint = 0;
        m_wGainPoint = 0;
        m_bChallengeResult = 0;
        m_wCount = 0;
    }


}

/////////////////////////////////////////////////////

public class GuildMember
{
    public uint m_dwAccountID;
    public uint m_dwBrotherObjectID;
    public ushort m_wElderLevel;
    public ushort m_wBrotherLevel;
    public byte m_bLevel;
    public string m_szElderName;
    public string m_szBrotherName;

    public bool m_flagOnLine;
    public bool m_flagGuildRoom;

    public uint dwWeekContribution;
    public uint dwTotalContribution;

	public GuildMember()
	{
        m_dwAccountID = 0;
        m_dwBrotherObjectID = 0;
        m_wElderLevel = 0;
        m_wBrotherLevel = 0;
        m_bLevel = 0;

        m_flagOnLine = false;
        m_flagGuildRoom = false;
        
        dwWeekContribution = 0;
        dwTotalContribution = 0;
    }

    /// <summary>
    /// Full member record: rank byte, elder account, name and level, brother object, name and
    /// level, then a connect flag. A zero flag leaves m_flagOnLine as it was (false for a new
    /// member), since this method only ever sets it to true.
    /// </summary>
    public void GetInfoPacket(Packet packet)
    {
        m_bLevel = packet.ReadByte();
        m_dwAccountID = packet.ReadDWord();
        m_szElderName = packet.ReadString();
        m_wElderLevel = packet.ReadWord();
        m_dwBrotherObjectID = packet.ReadDWord();
        m_szBrotherName = packet.ReadString();
        m_wBrotherLevel = packet.ReadWord();
        byte bFlagConnect = packet.ReadByte();
        if (bFlagConnect > 0)
        {
            m_flagOnLine = true;
        }
    }

    /// <summary>
    /// Shorter layout with only the elder account, name, level and connect flag; the brother fields
    /// and m_bLevel are left untouched.
    /// </summary>
    public void GetShortInfoPacket(Packet packet)
    {
        m_dwAccountID = packet.ReadDWord();
        m_szElderName = packet.ReadString();
        m_wElderLevel = packet.ReadWord();
        byte bFlagConnect = packet.ReadByte();
        if (bFlagConnect > 0)
        {
            m_flagOnLine = true;
        }
    }
}

public class GuildMemberMgr
{
    SerializableDictionary<uint, GuildMember> m_mapData;
    /// <summary>
    /// Online count cached by GetList and GetListGeneric; it is stale until one of them runs, and
    /// the setter can overwrite it.
    /// </summary>
    int m_nLogOnGuildMemberCount;

    public GuildMemberMgr()
    {
        m_mapData = new SerializableDictionary<uint, GuildMember>();
        m_nLogOnGuildMemberCount = 0;
    }

    public int LogOnGuildMemberCount
    {
        get { return m_nLogOnGuildMemberCount; }
        set { m_nLogOnGuildMemberCount = value; }
    }

    public void RemoveAll()
    {
        m_mapData.Clear();
    }

    public int GetCount()
    {
        return m_mapData.Count;
    }

    /// <summary>
    /// Builds a new list of the members in dictionary order and, in the same pass, recounts how
    /// many have m_flagOnLine set.
    /// </summary>
    public ArrayList GetList()
    {
        int i = GetCount();

        ArrayList list = new ArrayList();
        list.Capacity = i;

        m_nLogOnGuildMemberCount = 0;

        foreach (KeyValuePair<uint, GuildMember> var in m_mapData) {			
			GuildMember pGuildMember = (GuildMember)var.Value;
            if( pGuildMember.m_flagOnLine == true )
                m_nLogOnGuildMemberCount++;
			list.Add( pGuildMember );
		}

        return list;
    }

    /// <summary>
    /// Same pass as GetList, but returns a typed List&lt;GuildMember&gt;.
    /// </summary>
    public List<GuildMember> GetListGeneric()
    {
        int i = GetCount();

        List<GuildMember> list = new List<GuildMember>();
        list.Capacity = i;

        m_nLogOnGuildMemberCount = 0;

        foreach (KeyValuePair<uint, GuildMember> var in m_mapData) {
            GuildMember pGuildMember = (GuildMember)var.Value;
            if ( pGuildMember.m_flagOnLine == true )
                m_nLogOnGuildMemberCount++;
            list.Add( pGuildMember );
        }

        return list;
    }


    public GuildMember GetGuildMember(uint dwAccountID)
    {
        if (!m_mapData.ContainsKey(dwAccountID)) return null;
        return m_mapData[dwAccountID];
    }

    /// <summary>
    /// Linear search by brother object ID; returns the first match, or null.
    /// </summary>
    public GuildMember GetGuildMemberAtBrotherObject(uint dwBrotherObjectID)
    {
        foreach (KeyValuePair<uint, GuildMember> var in m_mapData)
        {
            GuildMember pGuildMember = (GuildMember)var.Value;

            if ( pGuildMember.m_dwBrotherObjectID == dwBrotherObjectID)
                return pGuildMember;
        }
        return null;
    }

    /// <summary>
    /// Replaces any member under the same account ID. If that ID equals the local character's
    /// m_dwObjectID, the member is marked online, which later GetList counts include. Always
    /// returns true.
    /// </summary>
    public bool AddGuildMember(GuildMember pGuildMember)
    {		
		if( m_mapData.ContainsKey( pGuildMember.m_dwAccountID ) ) m_mapData.Remove(pGuildMember.m_dwAccountID);
		m_mapData.Add(pGuildMember.m_dwAccountID, pGuildMember);

        if (pGuildMember != null && pGuildMember.m_dwAccountID == SingleTon.MyChar.m_dwObjectID)
        {
            pGuildMember.m_flagOnLine = true;
        }

        return true;
    }

    /// <summary>
    /// Returns the removed member, or null when the account ID was absent.
    /// </summary>
    public GuildMember RemoveGuildMember(uint dwAccountID)
    {
        GuildMember pGuildMember = GetGuildMember(dwAccountID);
        if (pGuildMember != null) 
        {
            m_mapData.Remove(dwAccountID);
        }

        return pGuildMember;
    }
};
