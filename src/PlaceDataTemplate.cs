/*
 * Describes places and the NPC types placed in them, each filled from a row of text columns.
 * PlaceDataTemplate converts its row and then, in AfterLoadXml, gets its sprite from
 * VALRERENAtlasManager, using a fixed sprite when the named one is missing. Its mob methods pass
 * straight to an NpcTemplateMgr it holds. PlaceNpcTemplate keeps five NPC type IDs for each place.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

public class PlaceDataTemplate : CLoadXmlDataInterface<PlaceDataTemplate>
{
	//----------------------------------------------------------------------------
	//member variable
	//----------------------------------------------------------------------------
	public ushort 	m_wRefID;				//장소번호

	public byte 	m_bType;				//장소종류

	public byte 	m_bBlockArea;			//블록구역

	public string 	m_szName;				//장소 이름명

	public string 	m_szShortDesc;			//장소에 대한 설명

	public string 	m_szDesc;				//장소에 대한 설명

	public ushort 	m_wLowLevel;			//장소를 진입하기 위해 넘어야 하는 레벨제한

	public ushort 	m_wHiLevel;

	/// <summary>
	/// Holds the column value divided by ten with integer division.
	/// </summary>
	public int 		m_dwPlayTime;			//장소 체류시간

	public string 	m_szTexture1;

	public string 	m_szTexture2;

	[XmlIgnore]
	public VALRERENSprite		m_pTexture;			//장소 이미지

	public uint	 	m_dwBuyCost;			//장소를 활성화시키는데 <점령비>

	public float 	m_fTollRatio;			//장소의 통행세 징수율

	/// <summary>
	/// Not created in this class, so it must be assigned before the mob methods are used.
	/// </summary>
	public NpcTemplateMgr	m_NpcTemplateMgr;
	
	//----------------------------------------------------------------------------
	//member function..
	//----------------------------------------------------------------------------
    public PlaceDataTemplate()
    {
    }

	///<summary>
	///장소 정보 세팅
	/// </summary>
	public void SetUpInfo(ushort wRefID, string[] PlaceData )
	{
		// The ID comes from the argument rather than column 0, and columns 11 to 13 are skipped,
		// so the row needs at least 16 entries.
		m_wRefID		= wRefID;
		m_bType 		= Convert.ToByte( PlaceData[1] );
		m_bBlockArea 	= Convert.ToByte( PlaceData[2] );
		m_szName		= PlaceData[3];
		m_szShortDesc	= PlaceData[4];
		m_szDesc		= PlaceData[5];
		m_wLowLevel 	= Convert.ToUInt16( PlaceData[6] );
		m_wHiLevel		= Convert.ToUInt16( PlaceData[7] );

		// Integer division truncates, so "125" gives 12 and "9" gives 0.
		m_dwPlayTime	= Convert.ToInt32( PlaceData[8] )/10;

		m_dwBuyCost		= Convert.ToUInt32( PlaceData[9] );
		m_fTollRatio 	= (float)Convert.ToDouble( PlaceData[10] );

		m_szTexture1	= PlaceData[14];
		m_szTexture2	= PlaceData[15];

		AfterLoadXml();
	}

    #region Mob Related Functions
    public void AddMobTemplate(NpcTemplate pMobTemplate)
    {
		 m_NpcTemplateMgr.AddNpcTemplate( pMobTemplate );
    }

    /// <summary>
    /// Goes through NpcTemplateMgr.GetNpcTemplate, so a found template also has its texture loaded.
    /// </summary>
    public NpcTemplate GetNpcTemplate( ushort wNpcType )
    {
        return m_NpcTemplateMgr.GetNpcTemplate( wNpcType );
	}

	public ArrayList GetMobTemplateList()
	{
		return m_NpcTemplateMgr.GetList();
	}
    #endregion

	public void AfterLoadXml()
	{
		//Texture
		m_pTexture	= VALRERENAtlasManager.Instance.getVALRERENSprite( "UI/Place/" + m_szTexture1, 
						VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon );

		// When the sprite named by m_szTexture1 under UI/Place/ is not found, a fixed sprite from
		// the same path is used.
		if( m_pTexture == null )
		{
			m_pTexture	= VALRERENAtlasManager.Instance.getVALRERENSprite( "UI/Place/P0001", 
							VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon );
		}
	}
}

public class PlaceNpcTemplate : CLoadXmlDataInterface<PlaceNpcTemplate>
{
	public ushort	m_wRefID;		//장소별ID
	public ushort	m_wNpcType1;	//NPC Type 1
	public ushort	m_wNpcType2;	//NPC Type 2
	public ushort	m_wNpcType3;	//NPC Type 3
	public ushort	m_wNpcType4;	//NPC Type 4
	public ushort	m_wNpcType5;	//NPC Type 5
	
	public PlaceNpcTemplate()
	{

	}

	public void SetUpInfo( ushort wRefID, string[] PlaceData )
	{
		// As in PlaceDataTemplate, the ID comes from the argument and column 0 is ignored, so the
		// row needs at least six entries.
		m_wRefID			= wRefID;
		m_wNpcType1 		= Convert.ToUInt16(PlaceData[1]);
		m_wNpcType2 		= Convert.ToUInt16(PlaceData[2]);
		m_wNpcType3 		= Convert.ToUInt16(PlaceData[3]);
		m_wNpcType4 		= Convert.ToUInt16(PlaceData[4]);
		m_wNpcType5 		= Convert.ToUInt16(PlaceData[5]);
	}
	

	public void AfterLoadXml()
	{

	}
}
