/*
 * Holds one course row: type, name, room count, reward kind, twenty room IDs, money, exp and drop
 * rates, an item reward, level and difficulty. SetUpInfo parses a 34-entry string row and then
 * calls AfterLoadXml, which looks up the reward item through GlobalData. After XML deserialization
 * the manager calls AfterLoadXml to run the same lookup.
 */
using System;
using System.Xml.Serialization;

public class CourseTemplate : CLoadXmlDataInterface<CourseTemplate>
{
	public ushort 	m_wRefID;
	public byte 	m_bType;
	public string 	m_szName;

	public byte 	m_bRoomCount;
	public byte 	m_bRewardType;

	/// <summary>
	/// Always 20 slots, filled from row indices 5–24 whatever m_bRoomCount says.
	/// </summary>
	public ushort[] m_wRoomID			= new ushort[20];

	public ushort 	m_wMoneyRate;
	public ushort 	m_wExpRate;
	public ushort 	m_wItemDropRate;
	public byte 	m_bItemType;
	public ushort 	m_wRefItemID;
	public ushort 	m_wAmount;
	public byte 	m_bItemRate;

	public ushort 	m_wLevel;
	public byte 	m_bCourseDifficulty;

	/// <summary>
	/// Not serialized; set only by AfterLoadXml.
	/// </summary>
	[System.Xml.Serialization.XmlIgnoreAttribute]
	public ItemTemplate m_pItemTemplate;

	public CourseTemplate() 
	{
	}

	/// <summary>
	/// Reads indices 1 to 33; index 0 is not read because the ID is a parameter. A row shorter than
	/// 34 entries throws IndexOutOfRangeException partway through, after some fields are already
	/// set.
	/// </summary>
	public void SetUpInfo(ushort wRefId, string[] szCourseList)
	{
		m_wRefID			= wRefId;
		m_bType 			= Convert.ToByte(szCourseList[1]);
		m_szName 			= szCourseList[2];
		m_bRoomCount 		= Convert.ToByte(szCourseList[3]);
		m_bRewardType 		= Convert.ToByte(szCourseList[4]);
		m_wRoomID[0] 		= Convert.ToUInt16(szCourseList[5]);
		m_wRoomID[1] 		= Convert.ToUInt16(szCourseList[6]);
		m_wRoomID[2] 		= Convert.ToUInt16(szCourseList[7]);
		m_wRoomID[3] 		= Convert.ToUInt16(szCourseList[8]);
		m_wRoomID[4] 		= Convert.ToUInt16(szCourseList[9]);
		m_wRoomID[5] 		= Convert.ToUInt16(szCourseList[10]);
		m_wRoomID[6] 		= Convert.ToUInt16(szCourseList[11]);
		m_wRoomID[7] 		= Convert.ToUInt16(szCourseList[12]);
		m_wRoomID[8] 		= Convert.ToUInt16(szCourseList[13]);
		m_wRoomID[9] 		= Convert.ToUInt16(szCourseList[14]);
		m_wRoomID[10] 		= Convert.ToUInt16(szCourseList[15]);
		m_wRoomID[11] 		= Convert.ToUInt16(szCourseList[16]);
		m_wRoomID[12] 		= Convert.ToUInt16(szCourseList[17]);
		m_wRoomID[13] 		= Convert.ToUInt16(szCourseList[18]);
		m_wRoomID[14] 		= Convert.ToUInt16(szCourseList[19]);
		m_wRoomID[15] 		= Convert.ToUInt16(szCourseList[20]);
		m_wRoomID[16] 		= Convert.ToUInt16(szCourseList[21]);
		m_wRoomID[17] 		= Convert.ToUInt16(szCourseList[22]);
		m_wRoomID[18] 		= Convert.ToUInt16(szCourseList[23]);
		m_wRoomID[19] 		= Convert.ToUInt16(szCourseList[24]);
		m_wMoneyRate 		= Convert.ToUInt16(szCourseList[25]);
		m_wExpRate 			= Convert.ToUInt16(szCourseList[26]);
		m_wItemDropRate 	= Convert.ToUInt16(szCourseList[27]);
		m_bItemType 		= Convert.ToByte(szCourseList[28]);
		m_wRefItemID 		= Convert.ToUInt16(szCourseList[29]);
		m_wAmount 			= Convert.ToUInt16(szCourseList[30]);
		m_bItemRate 		= Convert.ToByte(szCourseList[31]);
		m_wLevel 			= Convert.ToUInt16(szCourseList[32]);
		m_bCourseDifficulty = Convert.ToByte(szCourseList[33]);

		AfterLoadXml();
	}

	/// <summary>
	/// Only reward types 4 through 7 look up m_wRefItemID; for example, type 5 with item 300
	/// fetches item template 300. Other types leave the reference as it was. The lookup runs right
	/// here, so it sees only what GlobalData holds at the moment of the call.
	/// </summary>
	public void AfterLoadXml()
	{
		if(m_bRewardType >= 4 && m_bRewardType <= 7)
		{
			m_pItemTemplate = GlobalData.GetItemTemplate(m_wRefItemID);
		}
	}
}
