/*
 * Keeps missions keyed by ID and answers queries over them: by trooper or facility target, revenge
 * targets of either kind, and lists in map order or descending ID order. GetInfoPacket rebuilds
 * the set from a packet, dropping missions without a template and folding statuses 2, 3 and 4 into
 * 1. RemoveMission also removes the mission from the mission GUI when that UI exists.
 * OnCheckDeleteMission counts down missions in statuses 9 to 11 on each call and removes them when
 * their time runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionMgr
{
	private SerializableDictionary<uint, Mission>		m_mapData;
	public bool											m_flagNew;

	public MissionMgr()
	{
		// m_flagNew keeps its default false until CheckNew runs.
		m_mapData = new SerializableDictionary<uint, Mission>();
	}
	
	public ArrayList GetMissionBrotherObject( uint dwObjectID )
	{
		ArrayList adata = new ArrayList();
		
		Dictionary< uint, Mission >.Enumerator iter1 = m_mapData.GetEnumerator();
		while( iter1.MoveNext() )
		{
			Mission pMission = iter1.Current.Value;
			
			// Only trooper targets match, so a facility with the same numeric ID is not returned.
			if( pMission.m_bTargetType == (byte)MISSION_TARGET.TROOPER	&& pMission.m_dwTargetID == dwObjectID )
			{
				adata.Add( iter1.Current.Value );
			}
		}
		
		return adata;
	}

	public ArrayList GetMissionElderObject( uint dwObjectID )
	{
		ArrayList adata = new ArrayList();
		
		Dictionary< uint, Mission >.Enumerator iter1 = m_mapData.GetEnumerator();
		while( iter1.MoveNext() )
		{
			Mission pMission = iter1.Current.Value;
			
			if( pMission.m_bTargetType == (byte)MISSION_TARGET.FACILITY && pMission.m_dwTargetID == dwObjectID )
			{
				adata.Add( iter1.Current.Value );
			}
		}
		
		return adata;
	}
	public void GetInfoPacket( Packet packet, MissionTemplateMgr pMissionTemplateMgr )
	{
		RemoveAll();
		ushort count = packet.ReadWord();
		for( ushort i = 0; i < count; ++i )
		{
			Mission pMission = new Mission();
			pMission.GetInfoPacket( packet );
			RemoveMission( pMission.m_dwID );
			MissionTemplate pTemplate = pMissionTemplateMgr.GetMissionTemplate( pMission.m_wMissionID );
			pMission.SetMissionTemplate( pTemplate );
			// A mission whose template is unknown is not added, even though it was parsed and any
			// previous entry with that ID was already removed.
			if( pTemplate == null )
				continue;
			if( pMission.m_bStatus == 2 || pMission.m_bStatus == 3 || pMission.m_bStatus == 4 ) // 보스팀 없는 임무, 대기중인 보스팀, 보스팀 돌아오는 중은 미션 진행중
				pMission.m_bStatus = 1;
			AddMission( pMission );
		}
	}

	public Mission GetMission( uint dwID )
	{
		if( !m_mapData.ContainsKey( dwID ) )
			return null;

		return m_mapData[dwID];
	}

	public void AddMission( Mission pMission )
	{
		if( m_mapData.ContainsKey( pMission.m_dwID ) )
		{
			m_mapData.Remove( pMission.m_dwID );
		}
		
		// Any entry with the same ID was removed above, so Add does not throw on a duplicate key.
		m_mapData.Add( pMission.m_dwID, pMission );
	}

	public Mission RemoveMission( uint dwObjectID )
	{
		Mission pData = GetMission( dwObjectID );
		if( pData != null )
		{
			// The mission UI is told first, while the mission is still in the map.
			FCNGUIBase cElement = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
			if( cElement != null )
			{
				FCNGUIMission guiMission = cElement.GetComponent<FCNGUIMission>();
				guiMission.RemoveMission( pData );
			}
			m_mapData.Remove( dwObjectID );
		}
		
		return pData;
	}

	public void RemoveAll()
	{
		m_mapData.Clear();
	}

	public int	GetCount()
	{
		return m_mapData.Count;
	}

	public ArrayList GetListNoSort()
	{
		int count = GetCount();
		ArrayList adata = new ArrayList();
		adata.Capacity = count;

		// Copies the values in map order, unsorted. OnCheckDeleteMission iterates this copy, so
		// removing missions does not disturb a live dictionary enumerator.
		Dictionary< uint, Mission >.Enumerator iter = m_mapData.GetEnumerator();
		while( iter.MoveNext() )
		{
			adata.Add( iter.Current.Value );
		}
		
		return adata;
	}
	public ArrayList GetList()
	{
		int count = GetCount();
		ArrayList adata = new ArrayList();
		adata.Capacity = count;
		SortedList dataList = new SortedList();
		
		Dictionary< uint, Mission >.Enumerator iter = m_mapData.GetEnumerator();
		while( iter.MoveNext() )
		{
			dataList.Add( iter.Current.Value.m_dwID, iter.Current.Value );
		}
		
		if( dataList.Count == 0 )
		{
			return adata;
		}
		else
		{	
			// Highest ID first, e.g. IDs 2, 9, 4 give 9, 4, 2.
			for( int i = dataList.Count-1; i > -1; i-- )
			{
				adata.Add( (Mission)dataList.GetByIndex(i) );
			}
			return adata;
		}
	}
	//////////////////////////////////////////////////////////////////////
	// 원수갚기 임무 리스트
	public ArrayList GetRevengeList()
	{
		ArrayList adata = new ArrayList();
		
		Dictionary< uint, Mission >.Enumerator iter1 = m_mapData.GetEnumerator();
		while( iter1.MoveNext() )
		{
			Mission pMission = iter1.Current.Value;

			if( pMission.m_bTargetType == (byte)MISSION_TARGET.FACILITY ||
				pMission.m_bTargetType == (byte)MISSION_TARGET.TROOPER )
			{
				adata.Add( pMission );
			}
		}
		
		return adata;
	}
	//
	//////////////////////////////////////////////////////////////////////

	public void	CheckNew()
	{
		Dictionary< uint, Mission >.Enumerator iter = m_mapData.GetEnumerator();
		while( iter.MoveNext() )
		{
			if( iter.Current.Value.m_bStatus == 0 )
			{
				m_flagNew = true;
				return;
			}
		}
		m_flagNew = false;
		return;
	}

	public void OnCheckDeleteMission( float fDelTime )
	{
		ArrayList adata = GetListNoSort();
		
		for( int i = 0; i < adata.Count; i++ )
		{
			Mission pMission = (Mission)adata[i];
			
			if( pMission.m_bStatus == 9 ||
				pMission.m_bStatus == 10 ||
				pMission.m_bStatus == 11 )
			{
				// fDelTime is subtracted on each call, and removal happens once the time drops
				// below zero. E.g. 0.5 left with steps of 0.2 goes 0.3, 0.1, -0.1 and is removed
				// on the third call. A mission still at the default 0 is removed on its first
				// positive step.
				pMission.m_fDeleteTime -= fDelTime;
				
				if( pMission.m_fDeleteTime < 0 )
				{
					FCNGUIBase cElement = FCNGUIManager.Instance.getUI( FCNGUIFactory.eUIType.eUI_Mission );
					if( cElement != null )
					{
						FCNGUIMission guiMission = cElement.GetComponent<FCNGUIMission>();
						if( guiMission != null ) {
							guiMission.RemoveMission( pMission );
						}
					}
					RemoveMission( pMission.m_dwID );
				}
			}
		}
	}
}
