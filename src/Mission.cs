/*
 * Holds one mission entry read from a packet, plus helper references that other code fills in.
 * GetInfoPacket reads the fields in wire order. The target name is on the wire only for non-NPC
 * targets; NPC names come from the local NPC template table. MissionMgr attaches the template
 * afterwards through SetMissionTemplate.
 */
using UnityEngine;

public partial class Mission
{
	public uint					m_dwID;
	public ushort				m_wMissionID;
	public byte 				m_bStatus;
	// target
	public byte					m_bTargetType;
	public uint					m_dwTargetID;
	public string				m_szTargetName;
	//
	public ushort				m_wLevel;
	public ushort				m_wUseAp;
	public ushort				m_wRefItemID;	//보상 아이템 템플릿 ID
	public uint					m_dwMoney;
	public uint					m_dwExp;
	//
	public uint					m_dwFriendID;
	public string				m_szFriendName;
	//
	public bool					m_flagNew;

	public ushort				m_wBattleObjectHp;

	//////////////////////////////////////////////////////////////////////
	// helper
	public MissionTemplate		m_pMissionTemplate;
	//
	public BrotherObjectInfo	m_pBrotherObject;
	public GameObjectInfo		m_pElderObject;
	public bool					m_flagLoad;

	//
	public string		m_szStatus;
	public string		m_szDisplay;
	/// <summary>
	/// Time remaining before MissionMgr.OnCheckDeleteMission removes a mission in status 9, 10 or
	/// 11; starts at 0 unless other code sets it.
	/// </summary>
	public float		m_fDeleteTime;

	public Mission()
	{
		m_dwID					= 0;
		m_wMissionID			= 0;
		m_bStatus 				= 0;
		m_pMissionTemplate		= null;
		m_wRefItemID			= 0;
		m_dwExp					= 0;
		m_dwMoney				= 0;
		m_fDeleteTime			= 0;
		m_dwFriendID			= 0;
		m_szFriendName			= string.Empty;

		m_bTargetType			= 0;
		m_dwTargetID			= 0;

		m_wBattleObjectHp		= 0;
	}

	public void	GetInfoPacket( Packet packet )
	{
		m_dwID					= packet.ReadDWord();
		m_wMissionID			= packet.ReadWord();

		m_bTargetType			= packet.ReadByte();
		m_dwTargetID			= packet.ReadDWord();
		
		// NPC targets carry no name string; if their template is missing, m_szTargetName stays
		// unset.
		if( m_bTargetType != (byte)MISSION_TARGET.NPC )
		{
			m_szTargetName		= packet.ReadString();
		}
		else
		{
			NpcTemplate pTemplate = GlobalData.g_NpcTemplateMgr.GetNpcTemplate( (ushort)m_dwTargetID );
			if( pTemplate != null )
				m_szTargetName = pTemplate.m_szName;
		}
		//
		m_wLevel		= packet.ReadWord();
		m_bStatus				= packet.ReadByte();
		m_wUseAp				= packet.ReadWord();
		m_wRefItemID			= packet.ReadWord();
		m_dwExp					= packet.ReadDWord();
		m_dwMoney				= packet.ReadDWord();
		//
		m_pBrotherObject		= new BrotherObjectInfo();
		m_pElderObject			= new GameObjectInfo();
		//
		if( m_bStatus == 0 )
			m_flagNew			= true;
	}

	public void	SetMissionTemplate( MissionTemplate pMissionTemplate )
	{
		m_pMissionTemplate	= pMissionTemplate;
	}
}
