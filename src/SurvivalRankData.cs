/// <summary>
/// Holds one survival ranking entry (account, name, level, rank, win count, update time) behind
/// plain get/set properties that store and return values with no checks.
/// </summary>
public class SurvivalRankData
{
	uint dwAccountID;
	string szName;
	ushort wLevel;
	uint dwRank;
	uint dwWinCount;
	RSTime dateUpdate;
	
	/// <summary>
	/// Fields keep their defaults, zero or null, until set through the properties.
	/// </summary>
	public SurvivalRankData()
	{
	}
	
	public RSTime DateUpdate
	{
		set
		{
			dateUpdate = value;
		}
		get
		{
			return dateUpdate;
		}
	}
	
	public uint DwAccountID
	{
		set
		{
			dwAccountID = value;
		}
		get
		{
			return dwAccountID;
		}
	}
	
	public string SzName
	{
		set
		{
			szName = value;
		}
		get
		{
			return szName;
		}
	
	}
	
	
	public ushort WLevel
	{
		set
		{
			wLevel = value;
		}
		get
		{
			return wLevel;
		}
	}
	
	public uint DwRank
	{
		set
		{
			dwRank = value;
		}
		get
		{
			return dwRank;
		}
	
	}
	
	public uint DwWinCount
	{
		set
		{
			dwWinCount = value;
		}
		get
		{
			return dwWinCount;
		}
	}
}
