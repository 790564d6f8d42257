/// <summary>
/// One page of the sister's picture talk; m_wNextTalkID chains the pages.
/// </summary>
public class SisterImageTalkTemplate
{
	public ushort	m_wRefID;
	public byte		m_bAlign;			// 0 left, 1 right
	public string	m_szCharTexture		= string.Empty;
	public string	m_szBGTexture		= string.Empty;
	public string	m_szTalkText		= string.Empty;
	public string	m_szNextButton		= string.Empty;
	public byte		m_bSkipType;
	public byte		m_bAutoSomthing;
	public ushort	m_wTapData1;
	public ushort	m_wTapData2;
	public ushort	m_wTapData3;
	public ushort	m_wTapData4;
	public ushort	m_wNextTalkID;
	public ushort	m_wGuildMissionID;
	public ushort	m_wClearedGuideMissionID;
}

/// <summary>
/// Picture talk pages keyed by m_wRefID.
/// </summary>
public class SisterImageTalkTemplateMgr : CLoadXmlDataInterface<SisterImageTalkTemplateMgr>
{
	public SerializableDictionary<ushort, SisterImageTalkTemplate> m_mapData;

	public SisterImageTalkTemplateMgr()
	{
		m_mapData = new SerializableDictionary<ushort, SisterImageTalkTemplate>();
	}

	public SisterImageTalkTemplate GetSisterMemoriesTalkTemplate( ushort wRefID )
	{
		if( !m_mapData.ContainsKey( wRefID ) )
			return null;

		return m_mapData[wRefID];
	}

	public void AfterLoadXml()
	{
	}
}
