/*
 * Tracks one guild battle on the client: a lifecycle status, start, timing and result records, and
 * the members of both sides. Each side keeps a dictionary by account ID for lookup and a list of
 * the same entries for ordered access, and every add or remove updates both. An account counts as
 * my side when the player's own guild roster has it, and otherwise as the enemy.
 * setGuildBattleStatus drives the lifecycle and clears records on NONE and REST, while
 * getTimeLimit picks the remaining-time value for the current status.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildBattleInfoMgr
{
    public enum eGuildBattleStatus
    {
        eGBS_NONE,
        eGBS_STARTIDLE,
        eGBS_START,
        eGBS_BATTLE,
        eGBS_END,
        eGBS_REST,
    }

	private eGuildBattleStatus	_eGBS_Status;

	public GuildBattleConstInfoMgr	_GuildBattleConstInfo;
	public GuildBattleStartInfo		_GuildBattleStartInfo;
	public GuildBattleStartTimeInfo	_GuildBattleStartTimeInfo;
	public GuildBattleBasic			_GuildBattleBasic;
	public GuildBattileTimeInfo		_GuildBattleTime;

	/// <summary>
	/// _EnermyGuildMemberList holds the same entry objects as this map, so the two must change
	/// together.
	/// </summary>
	private SerializableDictionary<uint, GuildMemberBattleInfo> _EnermyGuildMemberMap;
	private List<GuildMemberBattleInfo> _EnermyGuildMemberList;
	private SerializableDictionary<uint, GuildMemberBattleInfo> _MyGuildMemberMap;
	private List<GuildMemberBattleInfo> _MyGuildMemberList;
	/// <summary>
	/// When its guild and map IDs are nonzero, the getters at the end prefer them over the start
	/// info.
	/// </summary>
	public GuildBattleInfo	_GuildBattleResult;

	bool	_bGuildWar = false;
	public bool BGuildWar
	{
		get { return _bGuildWar; }
		set { _bGuildWar = value; }
	}

	public GuildBattleInfoMgr()
	{
		_eGBS_Status = eGuildBattleStatus.eGBS_NONE;
		_GuildBattleConstInfo = new GuildBattleConstInfoMgr();
		_GuildBattleStartInfo = new GuildBattleStartInfo();
		_GuildBattleStartTimeInfo = new GuildBattleStartTimeInfo();
		_GuildBattleBasic = new GuildBattleBasic();
		_GuildBattleTime = new GuildBattileTimeInfo();
		_EnermyGuildMemberMap = new SerializableDictionary<uint, GuildMemberBattleInfo>();
		_EnermyGuildMemberList	= new List<GuildMemberBattleInfo>();
		_MyGuildMemberMap = new SerializableDictionary<uint, GuildMemberBattleInfo>();
		_MyGuildMemberList	= new List<GuildMemberBattleInfo>();
		_GuildBattleResult = new GuildBattleInfo();
	}

	//길드원 관련
	public void addGuildBattleMember(GuildMember refGuildMember)
	{
		// An account missing from the player's guild roster is filed as an enemy.
		bool bMyGuildMember = IsMyGuildMemberData(refGuildMember.m_dwAccountID);
		addGuildBattleMember(refGuildMember, bMyGuildMember);
	}
	/// <summary>
	/// Upsert: a missing entry is created in both the map and the list, then its member info is
	/// replaced. An existing entry keeps its score, so member and score data may arrive in either
	/// order.
	/// </summary>
	public void addGuildBattleMember(GuildMember refGuildMember, bool bMyGuildMember)
	{
		if( bMyGuildMember )
		{
			GuildMemberBattleInfo guildMemberBattleInfo = getGuildBattleMember(refGuildMember.m_dwAccountID, bMyGuildMember);
			if( guildMemberBattleInfo == null )
			{
				guildMemberBattleInfo = new GuildMemberBattleInfo();
				_MyGuildMemberMap.Add( refGuildMember.m_dwAccountID, guildMemberBattleInfo );
				_MyGuildMemberList.Add( guildMemberBattleInfo );
			}
			guildMemberBattleInfo.GuildmemberInfo = refGuildMember;
		}
		else
		{
			GuildMemberBattleInfo guildMemberBattleInfo = getGuildBattleMember(refGuildMember.m_dwAccountID, bMyGuildMember);
			if( guildMemberBattleInfo == null )
			{
				guildMemberBattleInfo = new GuildMemberBattleInfo();
				_EnermyGuildMemberMap.Add( refGuildMember.m_dwAccountID, guildMemberBattleInfo );
				_EnermyGuildMemberList.Add( guildMemberBattleInfo );
			}
			guildMemberBattleInfo.GuildmemberInfo = refGuildMember;
		}
	}
	public void addGuildBattleScore(GuildMemberScore refGuildMemberScore)
	{
		bool bMyGuildMember = IsMyGuildMemberData(refGuildMemberScore.dwMemberID);
		addGuildBattleScore(refGuildMemberScore, bMyGuildMember);
	}
	/// <summary>
	/// Same upsert, filling the score part, so an entry can hold a score before any member info.
	/// </summary>
	public void addGuildBattleScore(GuildMemberScore refGuildMemberScore, bool bMyGuildMember)
	{
		if( bMyGuildMember )
		{
			GuildMemberBattleInfo guildMemberBattleInfo = getGuildBattleMember(refGuildMemberScore.dwMemberID, bMyGuildMember);
			if( guildMemberBattleInfo == null )
			{
				guildMemberBattleInfo = new GuildMemberBattleInfo();
				_MyGuildMemberMap.Add( refGuildMemberScore.dwMemberID, guildMemberBattleInfo );
				_MyGuildMemberList.Add( guildMemberBattleInfo );
			}
			guildMemberBattleInfo.GuildmemberScoreInfo = refGuildMemberScore;
		}
		else
		{
			GuildMemberBattleInfo guildMemberBattleInfo = getGuildBattleMember(refGuildMemberScore.dwMemberID, bMyGuildMember);
			if( guildMemberBattleInfo == null )
			{
				guildMemberBattleInfo = new GuildMemberBattleInfo();
				_EnermyGuildMemberMap.Add( refGuildMemberScore.dwMemberID, guildMemberBattleInfo );
				_EnermyGuildMemberList.Add( guildMemberBattleInfo );
			}
			guildMemberBattleInfo.GuildmemberScoreInfo = refGuildMemberScore;
		}
	}
	public void removeGuildBattleMemberData( uint dwAccountID )
	{
		bool bMyGuildMember = IsMyGuildMemberData(dwAccountID);
		removeGuildBattleMemberData(dwAccountID, bMyGuildMember);
	}
	/// <summary>
	/// The lookup comes first so the list removal can go by reference; an unknown ID leaves both
	/// collections unchanged.
	/// </summary>
	public void removeGuildBattleMemberData( uint dwAccountID, bool bMyGuildMember )
	{
		if( bMyGuildMember )
		{
			GuildMemberBattleInfo refGMBA = getGuildBattleMember(dwAccountID, bMyGuildMember);
			if( refGMBA != null )
			{
				_MyGuildMemberList.Remove(refGMBA);
				_MyGuildMemberMap.Remove(dwAccountID);
			}
		}
		else
		{
			GuildMemberBattleInfo refGMBA = getGuildBattleMember(dwAccountID, bMyGuildMember);
			if( refGMBA != null )
			{
				_EnermyGuildMemberList.Remove(refGMBA);
				_EnermyGuildMemberMap.Remove(dwAccountID);
			}
		}
	}

	/// <summary>
	/// Scans the enemy list for the first entry whose member info has this brother object ID;
	/// entries with only a score are skipped, and no match returns null.
	/// </summary>
	public GuildMember getGuildBattleEnermyByBrotherObjectID(uint dwBrotherObjectID)
	{
		GuildMemberBattleInfo refGMBA = _EnermyGuildMemberList.Find(
			(GuildMemberBattleInfo refGMBI) =>
			{
				GuildMember GM = refGMBI.GuildmemberInfo;
				if(GM != null)
				{
					if(GM.m_dwBrotherObjectID == dwBrotherObjectID)
						return true;
				}
				return false;
			}
			);

		if(refGMBA != null)
		{
			GuildMember GM = refGMBA.GuildmemberInfo;
			return GM;
		}
		return null;
	}
	public GuildMemberBattleInfo getGuildBattleMember(uint dwAccountID)
	{
		bool bMyGuildMember = IsMyGuildMemberData(dwAccountID);
		return getGuildBattleMember(dwAccountID, bMyGuildMember);
	}
	/// <summary>
	/// Returns null when the ID is absent from the chosen side.
	/// </summary>
	public GuildMemberBattleInfo getGuildBattleMember(uint dwAccountID, bool bMyGuild )
	{
		if( bMyGuild )
		{
			if(_MyGuildMemberMap.ContainsKey(dwAccountID))
				return _MyGuildMemberMap[dwAccountID];
			return null;
		}
		else
		{
			if(_EnermyGuildMemberMap.ContainsKey(dwAccountID))
				return _EnermyGuildMemberMap[dwAccountID];
			return null;
		}
	}
	/// <summary>
	/// Defaults to the enemy side and returns the live list, so a caller's changes alter this
	/// manager's state.
	/// </summary>
	public List<GuildMemberBattleInfo> getGuildBattleMemberList( bool bMyGuildBattleInfo = false )
	{
		if(bMyGuildBattleInfo)
			return _MyGuildMemberList;
		return _EnermyGuildMemberList;
	}
	
	private bool IsMyGuildMemberData( uint dwAccountID )
	{
		if(SingleTon.MyChar.m_MyGuild.GetGuildMember(dwAccountID) != null )
			return true;
		return false;
	}

	/// <summary>
	/// Sends the remaining milliseconds, cast to int, only while the guild UI exists and the player
	/// is in a guild.
	/// </summary>
	public void updateGuildBattleTimeToUI()
	{
		if( UIManager.m_UIGuild != null && GlobalData.BInGuild == true)
		{
			UIManager.m_UIGuild.UGuildBattleTimeRemainMS = (int)getTimeLimit();
		}
	}

	//컴포넌트 관련
	public void setGuildBattleStatus( eGuildBattleStatus eGBS_Status )
	{
		// Repeating the current status does nothing. For a new status, the UI refresh runs before
		// _eGBS_Status changes, so it shows the time of the status being left.
		if(_eGBS_Status != eGBS_Status)
			updateGuildBattleTimeToUI();
		else
		{
			return;
		}
	
		// During a battle, requests to go back to STARTIDLE or START are dropped after the UI
		// refresh has already run.
		if( _eGBS_Status == eGuildBattleStatus.eGBS_BATTLE )
		{
			switch( eGBS_Status )
			{
			case eGuildBattleStatus.eGBS_STARTIDLE:
			case eGuildBattleStatus.eGBS_START:
				return;
			}
		}
		

		switch( eGBS_Status )
		{
		// Full reset: start, timing, basic and result records are initialised, both sides are
		// cleared and the war flag is lowered.
		case eGuildBattleStatus.eGBS_NONE:
			_eGBS_Status = eGBS_Status;

			//gbsi
			_GuildBattleStartInfo.init();
			//gbsti
			_GuildBattleStartTimeInfo.init();
			//gbb
			_GuildBattleBasic.init();
			//GuildMemberBattleInfo
			_EnermyGuildMemberMap.Clear();
			_EnermyGuildMemberList.Clear();
			_MyGuildMemberMap.Clear();
			_MyGuildMemberList.Clear();

			//setWarInfo
			_GuildBattleResult.init();
			_bGuildWar = false;
			break;
		// The pre-start wait resets only the result record and keeps the members.
		case eGuildBattleStatus.eGBS_STARTIDLE:
			_eGBS_Status = eGBS_Status;

			//setWarInfo
			_GuildBattleResult.init();

			_bGuildWar = true;
			break;
		case eGuildBattleStatus.eGBS_START:
			_eGBS_Status = eGBS_Status;
			_bGuildWar = true;
			break;
		// Battle start discards both start records but keeps the members and the basic record.
		case eGuildBattleStatus.eGBS_BATTLE:
			//gbsi
			_GuildBattleStartInfo.init();
			//gbsti
			_GuildBattleStartTimeInfo.init();
			_eGBS_Status = eGBS_Status;
			_bGuildWar = true;
			break;
		// END is transient: the recursive call sees a different status, refreshes the UI with
		// END's time of 0 and runs the NONE reset, so the manager ends in NONE with the war flag
		// false.
		case eGuildBattleStatus.eGBS_END:
			_eGBS_Status = eGBS_Status;
			_bGuildWar = true;
			setGuildBattleStatus(eGuildBattleStatus.eGBS_NONE);
			break;
		// Clears like NONE but keeps the result record and leaves the war flag set.
		case eGuildBattleStatus.eGBS_REST:
			_eGBS_Status = eGBS_Status;

			//gbsi
			_GuildBattleStartInfo.init();
			//gbsti
			_GuildBattleStartTimeInfo.init();
			//gbb
			_GuildBattleBasic.init();
			//GuildMemberBattleInfo
			_EnermyGuildMemberMap.Clear();
			_EnermyGuildMemberList.Clear();
			_MyGuildMemberMap.Clear();
			_MyGuildMemberList.Clear();

			_bGuildWar = true;
			break;
		}
	}

	public eGuildBattleStatus getGuildBattleStatus()
	{
		return _eGBS_Status;
	}
	/// <summary>
	/// Auto-start countdown while idle, start countdown at START, battle clock during BATTLE, and 0
	/// for the other statuses.
	/// </summary>
	public uint getTimeLimit()
	{
		uint dwTimeRemainMS = 0;
		switch( _eGBS_Status )
		{
		case eGuildBattleStatus.eGBS_NONE:
			dwTimeRemainMS = 0;
			break;
		case eGuildBattleStatus.eGBS_STARTIDLE:
			dwTimeRemainMS = _GuildBattleStartTimeInfo.dwAutoStartRemainMS;
			break;
		case eGuildBattleStatus.eGBS_START:
			dwTimeRemainMS = _GuildBattleStartTimeInfo.dwStartRemainMS;
			break;
		case eGuildBattleStatus.eGBS_BATTLE:
			dwTimeRemainMS = _GuildBattleTime.dwRemainMS;
			break;
		case eGuildBattleStatus.eGBS_END:
			break;
		case eGuildBattleStatus.eGBS_REST:
			break;
		}

		return dwTimeRemainMS;
	}
	/// <summary>
	/// The result record wins when nonzero, and 0 counts as unset; getDeffencerGuildID and
	/// getGuildBattlePlaceID fall back the same way.
	/// </summary>
	public uint getAttackerGuildID()
	{
		if( _GuildBattleResult.dwChallengeGuildID != 0 )
			return _GuildBattleResult.dwChallengeGuildID;
		return _GuildBattleStartInfo.dwChallengerGuildID;
	}
	public uint getDeffencerGuildID()
	{
		if( _GuildBattleResult.dwOccupationGuildID != 0 )
			return _GuildBattleResult.dwOccupationGuildID;
		return _GuildBattleStartInfo.dwOccupationGuildID;
	}

	public ushort getGuildBattlePlaceID()
	{
		if( _GuildBattleResult.wMapID != 0 )
			return _GuildBattleResult.wMapID;
		return _GuildBattleStartInfo.wMapID;
	}
}
