/**
 길드전 정보 클래스
*/
public class GuildBattleBasic
{

    public uint dwDateID;							     // 전쟁날짜
    public uint dwApplyID;                              // 신청 ID
    public RSTime dateBattleStart;                       // 신청ID의 길드전 시작시간
    public RSTime dateBattleEnd;                         // 신청ID의 길드전 종료시간
    public uint dwBattleEndRemainMS;                    // 길드전 종료시간 남은시간(MS: Mili-Second)


    public GuildBattleBasic()
	{
		// The constructor calls init so a new instance starts with zero IDs and zero remaining
		// time.
		init();
	}

	/// <summary>
	/// Resets only the three numeric fields. The two RSTime fields are left as they are.
	/// </summary>
	public void init()
	{
        dwDateID = 0;
        dwApplyID = 0;
		dwBattleEndRemainMS = 0;
	}
}


public class GuildBattleInfo
{
	public uint dwBattleID;							// 길드전 ID
	public ushort wMapID;							// 전쟁중인 맵ID
	public uint dwOccupationGuildID;				// 점령자 길드
	public uint dwOccupationWinPoint;				// 점령자 길드가 획득한 승점
	public uint dwOccupationWinCount;				// 점령길드 승수
	public uint dwOccupationLoseCount;				// 점령길드 패수
	public uint dwChallengeGuildID;					// 도전자 길드
	public uint dwChallengeWinPoint;				// 도전자 길드가 획득한 승점
	public uint dwChallengeWinCount;				// 도전자 길드 승수
	public uint dwChallengeLoseCount;				// 도전자 길드 패수
	public uint dwWinGuildID;						// 승리길드 GUILDID
	public bool bReqAttackGuildInfo;
	public bool bReqOccupateGuildInfo;

	public GuildBattleInfo()
	{
		init();
	}

	/// <summary>
	/// Resets IDs, counts and request flags, so a reused instance reads like a fresh one for those
	/// fields.
	/// </summary>
	public void init()
	{
		dwBattleID = 0;
		wMapID = 0;
		dwOccupationGuildID = 0;
		dwOccupationWinCount = 0;
		dwOccupationLoseCount = 0;
		dwChallengeGuildID = 0;
		dwChallengeWinPoint = 0;
		dwChallengeWinCount = 0;
		dwChallengeLoseCount = 0;
		dwWinGuildID = 0;
		bReqAttackGuildInfo = false;
		bReqOccupateGuildInfo = false;
	}
}
///////////////////////////////////////////////////////////////////////////////////
public class GuildMemberScore
{
	public uint dwMemberScoreID;					// 길드별멤버ID
	public uint dwMemberBattleID;					// 길드전 개별정보 ID
	public uint dwGuildID;							// 길드ID
	public uint dwMemberID;							// 멤버ID
	public uint dwWinPoint;							// 멤버의 승리점수(신청길드 간의 승점 비교에 사용한다.)
	public uint dwWinCount;							// 길드전 승수
	public uint dwLoseCount;						// 길드전 패수

	public GuildMemberScore()
	{
		init();
	}

	public void init()
	{
		dwMemberScoreID = 0;
		dwMemberBattleID = 0;
		dwGuildID = 0;
		dwMemberID = 0;
		dwWinPoint = 0;
		dwWinCount = 0;
		dwLoseCount = 0;
	}

	/// <summary>
	/// Copies all seven fields from the argument into this instance, so the argument must be
	/// non-null.
	/// </summary>
	public void initData( GuildMemberScore refMemberScore )
	{
		dwMemberScoreID = refMemberScore.dwMemberScoreID;
		dwMemberBattleID = refMemberScore.dwMemberBattleID;
		dwGuildID = refMemberScore.dwGuildID;
		dwMemberID = refMemberScore.dwMemberID;
		dwWinPoint = refMemberScore.dwWinPoint;
		dwWinCount = refMemberScore.dwWinCount;
		dwLoseCount = refMemberScore.dwLoseCount;
	}
}
//////////////////////////////////////////////////////////////////////////////////
public class GuildBattileTimeInfo
{
	public uint dwBattleID;
	/// <summary>
	/// Remaining time, in milliseconds.
	/// </summary>
	public uint dwRemainMS;

	public GuildBattileTimeInfo()
	{
		init();
	}

	public void init()
	{
		dwBattleID = 0;
		dwRemainMS = 0;
	}
}
///////////////////////////////////////////////////////////////////////////////////
public class GuildMemberBattleInfo
{
	private GuildMember _guildmemberInfo;	// 개인정보
	private GuildMemberScore _guildmemberScoreInfo; // 전쟁정보
	

	public GuildMemberBattleInfo()
	{
	}

	public GuildMember GuildmemberInfo
	{
		get { return this._guildmemberInfo; }
		set { this._guildmemberInfo = value; }
	}

	public GuildMemberScore GuildmemberScoreInfo
	{
		get { return this._guildmemberScoreInfo; }
		
		// The first assignment stores the given object itself. Later assignments copy field by
		// field into that first object, so other references to it see the update and the new
		// argument is not kept.
		set 
		{ 
			if (this._guildmemberScoreInfo == null)
			{
				this._guildmemberScoreInfo = value;
			}
			else // 갱신
			{
				this._guildmemberScoreInfo.initData(value);
			}
		}
	}


}
///////////////////////////////////////////////////////////////////////////////
