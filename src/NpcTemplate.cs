/*
 * Describes one NPC or monster type, built from a row of text columns and carrying art that is
 * loaded on demand. SetUpInfo converts the row into fields, while LoadTexture and LoadPrefab fetch
 * a texture and a prefab through AssetBundleModule on their first call and fall back to fixed
 * assets when the named one is missing. Flags record that a load has been attempted, and the
 * unload methods drop the references and clear the flags so the next load call fetches again. The
 * asset fields are XmlIgnore and stay out of serialized data.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class NpcTemplate : CLoadXmlDataInterface<NpcTemplate>
{
    //----------------------------------------------------------------------------
    //member variable
    //----------------------------------------------------------------------------
	public ushort 	m_wNpcType;					//00001~50000(NPC 50000 Mob 50001~99999 )
	public byte 	m_bType;					//타입
	public byte 	m_bRate; 					//상태 
	public byte 	m_bKind;					//종류

	public string 	m_szName;					//이름
	public string 	m_szDescription;			//설명
	
	public byte 	m_bClass;					//직업
	public byte 	m_bRace;					//종족
	public ushort 	m_wLevel;					//레벨
	public ushort 	m_wAlignment;				//성향

	public ushort 	m_wStrRate;				//힘
	public ushort 	m_wDexRate;				//민첩
	public ushort 	m_wConRate;				//체력
	public ushort 	m_wIntRate;				//지능
	public ushort 	m_wChaRate;				//매력
 
	public ushort 	m_wHpMax;					//체력
	public ushort 	m_wIpMax;					//스피릿
	 
	public uint 	m_dwExp;					//경험치
	public uint 	m_dwMoney;					//가격

	public byte 	m_bAtkType;				//스킬타입

	public byte 	m_bMoveType;				//움직임 타입
	
	public string	m_szResource;				//리소스 
	public string	m_szPrefabResource;			//Prefab리소스 
	public string	m_szObjectName;			//Prefab Object Name

    [XmlIgnore]
    public Texture2D m_pTexture;
    [XmlIgnore]
	public UnityEngine.Object m_Prefab;

	/// <summary>
	/// Set after a load attempt even when both the named and the fallback texture come back null,
	/// so there is no retry until UnloadTexture.
	/// </summary>
	[XmlIgnore]
	public bool		m_flagLoadTexture;
    [XmlIgnore]
	public bool		m_flagLoadPrefab;

    //----------------------------------------------------------------------------
    //other function..
    //----------------------------------------------------------------------------
    public NpcTemplate()
    {
    }

	/// <summary>
	/// SetUpInfo runs first, so a row that fails to convert throws before the flags are set.
	/// </summary>
	public NpcTemplate( string[] NpcList )
	{
		//기본적인 내용 저장 
		SetUpInfo( NpcList );

		//Texture LoadFlag를 false로 한다.
		m_flagLoadTexture = false;
		m_flagLoadPrefab = false;
	}

	///<summary>
	///NPC 정보 세팅
	/// </summary>
	public void SetUpInfo( string[] NpcList )
    {

		// The row must hold at least 23 columns, read in fixed order from index 0 to 22, and
		// m_bRate is not read from it. Convert throws on text that is not a number or does not fit
		// the field, such as "300" for a byte.
		m_wNpcType		= Convert.ToUInt16(NpcList[0]);  		
		m_bType			= Convert.ToByte(NpcList[1]);  			
		m_bKind			= Convert.ToByte(NpcList[2]);  			
		m_szName		= NpcList[3];			
		m_szDescription	= NpcList[4];

		m_bClass		= Convert.ToByte(NpcList[5]);
		m_bRace			= Convert.ToByte(NpcList[6]);
		m_wLevel		= Convert.ToUInt16(NpcList[7]);
		m_wAlignment	= Convert.ToUInt16(NpcList[8]);
	
		m_wStrRate		= Convert.ToUInt16(NpcList[9]);  		
		m_wDexRate		= Convert.ToUInt16(NpcList[10]);  		
		m_wConRate		= Convert.ToUInt16(NpcList[11]);	
		m_wIntRate		= Convert.ToUInt16(NpcList[12]);
		m_wChaRate		= Convert.ToUInt16(NpcList[13]);
	
		m_wHpMax		= Convert.ToUInt16(NpcList[14]);	
		m_wIpMax		= Convert.ToUInt16(NpcList[15]);	
	
		m_dwExp			= Convert.ToUInt32(NpcList[16]);
		m_dwMoney		= Convert.ToUInt32(NpcList[17]);	
	
		m_bAtkType		= Convert.ToByte(NpcList[18]); 
	
		m_bMoveType		= Convert.ToByte(NpcList[19]);  

		m_szResource	= NpcList[20]; 
		m_szPrefabResource	= NpcList[21]; 
		m_szObjectName		= NpcList[22]; 
		
        
		m_pTexture = null;
    }

	//Reaource 세팅
	public void SetResource(string szResource)
	{
		m_szResource = szResource;
	}

	public void LoadTexture()
	{
		if( m_flagLoadTexture )
		{
			return;
		}

		//Resource Clone 
		m_pTexture = AssetBundleModule.Load("UI/FPS_BT/" + m_szResource, typeof(Texture2D)) as Texture2D;

		// When no texture is found under UI/FPS_BT/ for m_szResource, a fixed default texture from
		// the same folder is used instead.
		if (m_pTexture == null)
		{
			m_pTexture = AssetBundleModule.Load("UI/FPS_BT/" + "CT_P_N0001", typeof(Texture2D)) as Texture2D;
		}

		m_flagLoadTexture = true;
	}

	public void UnloadTexture()
	{
		
		//리소스 삭제 
		if( m_pTexture != null )
		{
			m_pTexture	= null;
		}

		m_flagLoadTexture = false;
	}

	public void LoadPrefab()
	{
		if( m_flagLoadPrefab )
		{
			return;
		}

		// The prefab path is rebuilt from m_szObjectName on every load, replacing the value
		// SetUpInfo stored from column 21.
		m_szPrefabResource = "Object/TEST_MobObject/Prefab/" + m_szObjectName;

		m_Prefab	= AssetBundleModule.Load(m_szPrefabResource);

		// A missing prefab falls back to a fixed prefab in the same folder, and the flag is set
		// either way.
		if( m_Prefab == null )
		{
			m_Prefab	= AssetBundleModule.Load("Object/TEST_MobObject/Prefab/N1005") as UnityEngine.Object;
		}
		m_flagLoadPrefab = true;
	}

	/// <summary>
	/// Only drops this reference and clears the flag, so the next LoadPrefab rebuilds the path and
	/// loads again.
	/// </summary>
	public void UnloadPrefab()
	{
		//리소스 삭제 
		if( m_Prefab != null )
		{
			m_Prefab	= null;
		}

		m_flagLoadPrefab = false;
	}


	public void AfterLoadXml()
	{
	
	}

}
