/*
 * Defines two row types. EventTemplate is an event with a level, NPC type, room, mission and
 * angel/devil type; EventRewardTemplate is a set of signed stat changes tied to an event ID. Each
 * parses a string row in SetUpInfo and has an AfterLoadXml hook with an empty body. XML skips the
 * mission and reward references on EventTemplate, and SetUpInfo sets them to null.
 */
using System;
using System.Xml.Serialization;

public class EventTemplate : CLoadXmlDataInterface<EventTemplate>
{
	public ushort m_wRefID;
	public byte m_bType;
	public byte m_bKind;
	public string m_szName;
	public byte m_bEventLevel;
	public ushort m_wNpcType;
	public string m_szDescription;

	public ushort m_wRoomID;
	public ushort m_wMissionID;
	public byte m_bAngelDevilType;
	
	[System.Xml.Serialization.XmlIgnoreAttribute]
	public MissionTemplate m_pMissionTemplate;
	[System.Xml.Serialization.XmlIgnoreAttribute]
	public EventRewardTemplate m_pEventRewardTemplate;

	public EventTemplate() 
	{
	}
	
	/// <summary>
	/// Reads indices 1 to 9, so the row needs at least 10 entries; the name and description are
	/// taken as raw strings.
	/// </summary>
	public void SetUpInfo(ushort wRefID, string[] EventList)
	{
		m_wRefID			= wRefID;
		m_bType				= Convert.ToByte(EventList[1]);
		m_bKind				= Convert.ToByte(EventList[2]);
		m_szName			= EventList[3];
		m_bEventLevel		= Convert.ToByte(EventList[4]);
		m_wNpcType			= Convert.ToUInt16(EventList[5]);
		m_szDescription		= EventList[6];
		m_wRoomID			= Convert.ToUInt16(EventList[7]);
		m_wMissionID		= Convert.ToUInt16(EventList[8]);
		m_bAngelDevilType	= Convert.ToByte(EventList[9]);
		
		m_pMissionTemplate	= null;
		m_pEventRewardTemplate	= null;
	}

	public void AfterLoadXml()
	{
	}
}
public class EventRewardTemplate : CLoadXmlDataInterface<EventRewardTemplate>
{
	public ushort m_wRefID;
	public byte m_bType;
	/// <summary>
	/// Signed, so a reward can lower a stat; Convert.ToInt16 accepts −32768 to 32767.
	/// </summary>
	public short m_wEventID;
	public short m_wHp;
	public short m_wHappy;
	public short m_wAnnoy;
	public short m_wAtkPwr;
	public short m_wAngel;
	public short m_wDevil;

	public EventRewardTemplate() 
	{
	}

	/// <summary>
	/// Unlike the other SetUpInfo methods, this one parses the ID from index 0 of the row and does
	/// not use the wRefID argument.
	/// </summary>
	public void SetUpInfo(ushort wRefID, string[] EventRewardList)
	{
		m_wRefID			= Convert.ToUInt16(EventRewardList[0]);
		m_bType				= Convert.ToByte(EventRewardList[1]);
		m_wEventID			= Convert.ToInt16(EventRewardList[2]);
		m_wHp				= Convert.ToInt16(EventRewardList[3]);
		m_wHappy			= Convert.ToInt16(EventRewardList[4]);
		m_wAnnoy			= Convert.ToInt16(EventRewardList[5]);
		m_wAtkPwr			= Convert.ToInt16(EventRewardList[6]);
		m_wAngel			= Convert.ToInt16(EventRewardList[7]);
		m_wDevil			= Convert.ToInt16(EventRewardList[8]);
	}

	public void AfterLoadXml()
	{
	}
}
