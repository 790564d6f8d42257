// Other game-rule codes.

// GuildMember.m_bLevel, highest rank first; below eGMG_GuildMember are the officers.
public static class GuildMemberList
{
	public enum eGuildMemberGrade
	{
		eGMG_GuildMaster = 1,
		eGMG_GuildDirector,
		eGMG_ProfessionManager,
		eGMG_GuildMember,
		eGMG_Invite,
	}
}

// EventTemplate.m_bKind.
public static class CEvent
{
	public enum EKind
	{
		E_Date = 1,
	}
}

// BrotherObjectInfo.m_wStatus of a sitting brother, which the client makes stand.
public enum CRSPlayState
{
	eIS_Stand	= 0,
	eIS_Sit		= 2,
}

// NewMyOption switches: 1 is on.
public enum E_OPTIONVALUE
{
	E_OPTIONVALUE_ON = 1,
}
