/*
 * Holds one guide mission row as public fields suited to XmlSerializer, with one field marked
 * XmlIgnore. SetUpInfo fills the same fields from an already split string array. It copies columns
 * 1 to 22 in a fixed order into typed fields. The key arrives as a separate argument. The nested
 * enums are not referenced here, and the clear-type and clear-data fields are plain integers.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// 스토리퀘스트 스크립트
/// </summary>
public class GuideMissionTemplate : CLoadXmlDataInterface<GuideMissionTemplate>
{
    public enum eAA1
    {
        eAA1_None,
        eAA1_TutorialChapter
    }

    public enum eGuideMissinoClearType
    {
        eGMCT_None,
        eGMCT_Addfriend,
        eGMCT_Equip,
        eGMCT_Useitem,
        eGMCT_Revenge,
        eGMCT_Survival,
        eGMCT_Mission,
        eGMCT_Schedule,
        eGMCT_AddSocketItem,
        eGMCT_AngelDevilSelect,
        eGMCT_AddNotorious,
        eGMCT_VisitFriend,
        eGMCT_CorrectMyWallHelloText,
        eGMCT_Wanted,
        eGMCT_GuildMission,
        eGMCT_GuildChallenge,
        eGMCT_GuildBattleMember,
        guideMissinoClearType_MapMove,
        /// <summary>
        /// Given an explicit value, while the members before it count up from 0 in declaration
        /// order to 17 at guideMissinoClearType_MapMove.
        /// </summary>
        eGMCT_TalkEnd = 1000
    }
    public enum eMissionClearData1
    {
        eMCD1_None,
        eMCD1_Once,
        eMCD2_Count
    }
    public enum eMissionClearData3
    {
        eMCD3_SendPacketClear,
        eMCD3_NoSendPacketClear
    }
    public ushort m_wRefID;
    public byte m_bAutoCheck;
    public ushort m_wMinLevel;
    public ushort m_wMaxLevel;
    public ushort m_wNeedData1;
    public ushort m_wNeedData2;
    public uint m_dwNeedData1;
    public uint m_dwNeedData2;
    public ushort m_wStartTalkID;
    public ushort m_wClearTalkID;
    public string m_szGuideMissionHelper;
    public ushort m_wAutoAction1;
    public ushort m_wAutoAction2;
    public ushort m_wAutoAction3;
    public ushort m_wMissionClearType;
    public uint m_dwMissionClearData1;
    public uint m_dwMissionClearData2;
    public uint m_dwMissionClearData3;

    /// <summary>
    /// Skipped by XML serialization and not set by SetUpInfo, so it stays 0 unless other code
    /// assigns it.
    /// </summary>
    [XmlIgnore]
    public ushort m_wSisterMemoriesTalkTemplate;

   

    public uint m_dwRewardItemID;
    public uint m_dwRewardExp;
    public byte m_bRewardMoneyType;
    public uint m_dwRewardMoney;
    /// <summary>
    /// Read with ToUInt32, so this field takes the full 32-bit range.
    /// </summary>
    public uint m_wRewardAP;


    public GuideMissionTemplate()
    {

    }

    /// <summary>
    /// Expects at least 23 entries, and a shorter array throws IndexOutOfRangeException. Each
    /// numeric column is parsed as a decimal string. Text that is not a number throws
    /// FormatException, and a value outside the target type, such as 300 for a byte or 70000 for a
    /// ushort, throws OverflowException. Fields assigned before the failing column keep their new
    /// values.
    /// </summary>
    public void SetUpInfo(ushort wRefID, string[] arGuideMission)
    {
        // Index 0 is never read, so the key comes only from wRefID.
        m_wRefID = wRefID;
        m_bAutoCheck = Convert.ToByte(arGuideMission[1]);
        m_wMinLevel = Convert.ToUInt16(arGuideMission[2]);
        m_wMaxLevel = Convert.ToUInt16(arGuideMission[3]);
        m_wNeedData1 = Convert.ToUInt16(arGuideMission[4]);
        m_wNeedData2 = Convert.ToUInt16(arGuideMission[5]);
        m_dwNeedData1 = Convert.ToUInt32(arGuideMission[6]);
        m_dwNeedData2 = Convert.ToUInt32(arGuideMission[7]);
        m_wStartTalkID = Convert.ToUInt16(arGuideMission[8]);
        m_wClearTalkID = Convert.ToUInt16(arGuideMission[9]);
        // The only column stored without conversion, so it may be null or empty.
        m_szGuideMissionHelper = arGuideMission[10];
        m_wAutoAction1 = Convert.ToUInt16(arGuideMission[11]);
        m_wAutoAction2 = Convert.ToUInt16(arGuideMission[12]);
        m_wAutoAction3 = Convert.ToUInt16(arGuideMission[13]);
        m_wMissionClearType = Convert.ToUInt16(arGuideMission[14]);
        m_dwMissionClearData1 = Convert.ToUInt32(arGuideMission[15]);
        m_dwMissionClearData2 = Convert.ToUInt32(arGuideMission[16]);
        m_dwMissionClearData3 = Convert.ToUInt32(arGuideMission[17]);
        m_dwRewardItemID = Convert.ToUInt32(arGuideMission[18]);
        m_dwRewardExp = Convert.ToUInt32(arGuideMission[19]);
        m_bRewardMoneyType = Convert.ToByte(arGuideMission[20]);
        m_dwRewardMoney = Convert.ToUInt32(arGuideMission[21]);
        m_wRewardAP = Convert.ToUInt32(arGuideMission[22]);

    }

    public void AfterLoadXml()
    {

    }
}
