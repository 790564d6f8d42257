using System;

/// <summary>
/// Timing data for a guild battle application, both remaining times in milliseconds.
/// </summary>
public class GuildBattleStartTimeInfo
{
	public uint dwApplyID;								// 신청 ID
	public Byte bAcceptType;							// 전쟁수락여부
	public UInt32 dwAutoStartRemainMS;					// 자동종료 남은 시간(MS: Mili-Second)
	public UInt32 dwStartRemainMS;						// 길드전 시작 남은 시간(MS: Mili-Second)

	public GuildBattleStartTimeInfo()
	{
		// Every field starts at zero so an unfilled instance reads as no application.
		init();
	}

	public void init()
	{
		dwApplyID = 0;
		bAcceptType = 0;
		dwAutoStartRemainMS = 0;
		dwStartRemainMS = 0;
	}
}

/// <summary>
/// Full application record naming both guilds; names start empty rather than null.
/// </summary>
public class GuildBattleStartInfo
{
	public uint dwApplyID;								// 신청ID
	public uint dwDateID;								// DateID
	public ushort wMapID;								// 맵ID
	public uint dwOccupationGuildID;					// 점령길드ID
	public uint dwChallengerGuildID;					// 도전길드ID
	public Byte bAcceptType;							// 전쟁수락여부
	public UInt32 dwAutoStartRemainMS;					// 자동종료 남은 시간(MS: Mili-Second)
	public UInt32 dwStartRemainMS;						// 길드전 시작 남은 시간(MS: Mili-Second)
	public String szOccupationGuildName;
	public string szChallengerGuildName;

	public GuildBattleStartInfo()
	{
		init();
	}

	public void init()
	{
		dwApplyID = 0;
		dwDateID = 0;
		wMapID = 0;
		dwOccupationGuildID = 0;
		dwChallengerGuildID = 0;
		bAcceptType = 0;
		dwAutoStartRemainMS = 0;
		dwStartRemainMS = 0;
		szOccupationGuildName = string.Empty;
		szChallengerGuildName = string.Empty;
	}
}
