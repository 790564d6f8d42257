using System;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
///단발성 미션 템플릿
/// </summary>
public partial class MissionTemplate : CLoadXmlDataInterface<MissionTemplate>
{

	//----------------------------------------------------------------------------
	//member variable..
	//----------------------------------------------------------------------------
	public ushort		m_wRefID;			
	public byte 		m_bType;
	public string 		m_szName;		
	public ushort		m_wEventID;
	public ushort 		m_wNpcType;				 			//NPC 타입
	public ushort		m_wRoomID;							//출현장소를 담당하는 ID
	public byte			m_bBattleType;						//Battle타입
	public byte			m_bAngelDevilType;					//선악 타입
	public string 		m_szDescription;					//설명
	public ushort		m_wUseAp 		= 5;				//AP 정보
	
	[XmlIgnore]
	public EventTemplate 	m_pEventTemplate; 				//EventID 저장하는 이벤트 템플릿

		 

	//----------------------------------------------------------------------------
	//member function..
	//----------------------------------------------------------------------------
	///<summary>
	/// 생성자
	/// </summary>
	public MissionTemplate()
	{
	}


	///<summary>
	///미션 정보 세팅
	/// </summary>
	public void SetUpInfo(ushort wRefId, string[] MissionList)
	{

		// The row's own column 0 sets the ID; the wRefId argument is not used.
		m_wRefID 					= Convert.ToUInt16(MissionList[0]);
		m_bType						= Convert.ToByte(MissionList[1]);
		m_szName					= MissionList[2];
		m_wEventID					= Convert.ToUInt16(MissionList[3]);
		m_wNpcType					= Convert.ToUInt16(MissionList[4]);
		m_wRoomID					= Convert.ToUInt16(MissionList[5]);
		m_bBattleType				= Convert.ToByte(MissionList[6]);
		m_bAngelDevilType			= Convert.ToByte(MissionList[7]);
		m_szDescription				= MissionList[8];
		
		// m_wUseAp starts at 5 and no column sets it, so this only matters if it was zeroed
		// earlier.
		if (m_wUseAp == 0) {
			//AP 사용하지 않을땐 기본 값 설정
				m_wUseAp = 5;
		}

		// Links the event here because rows loaded this way do not go through the manager's
		// AfterLoadXml.
		AfterLoadXml();
	}


	///<summary>
	///Xml 파일을 로드한 다음에 호출
	/// </summary>
	public void AfterLoadXml()
	{
		// Needs the event templates loaded first; otherwise the link stays null.
		EventTemplate pTemplate		= GlobalData.GetEventTemplate( m_wEventID );

		if( pTemplate != null )
		{
			// Back-links the event to this mission, so the last mission naming an event wins.
			pTemplate.m_pMissionTemplate	= this;

			m_pEventTemplate	= pTemplate; 				
		}
		else
		{
			m_pEventTemplate	= null;
		}
	}

}//end of MissionTemplate
