using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One line of the couple chat; every field is text, numbers included.
/// </summary>
public class YBTalkTemplate
{
	public string	m_szStartTalk		= string.Empty;
	public string	m_szYBFeel			= string.Empty;
	public string	m_szYBAnswer		= string.Empty;
	/// <summary>
	/// Number fields default to "0" and text fields to empty, so a row that leaves a field out
	/// still holds a number where one is expected.
	/// </summary>
	public string	m_szYBAni			= "0";
	public string	m_szYBAniFace		= "0";
	public string	m_szYBSel1			= string.Empty;
	public string	m_szYBSel1Answer	= string.Empty;
	public string	m_szYBSel1Ani		= "0";
	public string	m_szYBSel1AniFace	= "0";
	public string	m_szYBSel1ChgType	= string.Empty;
	public string	m_szYBSel1ChgMin	= "0";
	public string	m_szYBSel1ChgMax	= "0";
	public string	m_szYBSel2			= string.Empty;
	public string	m_szYBSel2Answer	= string.Empty;
	public string	m_szYBSel2Ani		= "0";
	public string	m_szYBSel2AniFace	= "0";
	public string	m_szYBSel2ChgType1	= string.Empty;
	public string	m_szYBSel2ChgMin1	= "0";
	public string	m_szYBSel2ChgMax1	= "0";
	public string	m_szYBSel2ChgType2	= string.Empty;
	public string	m_szYBSel2ChgMin2	= "0";
	public string	m_szYBSel2ChgMax2	= "0";
}

/// <summary>
/// Couple chat lines keyed by their row number; GetList returns them in key order.
/// </summary>
public class YBTalkTemplateMgr : CLoadXmlDataInterface<YBTalkTemplateMgr>
{
	public SerializableDictionary<ushort, YBTalkTemplate> m_mapData;

	public YBTalkTemplateMgr()
	{
		m_mapData = new SerializableDictionary<ushort, YBTalkTemplate>();
	}

	public int GetCount()
	{
		return m_mapData.Count;
	}

	public ArrayList GetList()
	{
		// Keys are copied and sorted because dictionary order is not defined; sorting gives the
		// rows in their number order.
		List<ushort> listKey = new List<ushort>( m_mapData.Keys );
		listKey.Sort();

		// Capacity is set up front to the key count.
		ArrayList pList = new ArrayList( listKey.Count );
		foreach( ushort wKey in listKey )
		{
			pList.Add( m_mapData[wKey] );
		}
		return pList;
	}

	public void AfterLoadXml()
	{
	}
}
