/// <summary>
/// Holds option bits read from a packet by PopInfoPacket. CheckOption returns true when any
/// requested bit is set. A request that includes DISABLE_CASH_RECHARGEUI returns false for the four
/// listed client version codes. Before PopInfoPacket runs, all bits are zero.
/// </summary>
public class VersionOption
{
	[System.Flags]
	public	enum	eOption
	{
		NONE						= 0,
		DISABLE_CASH_RECHARGEUI		= 0x0001,
		
		ALL				= 0x7fffffff,
	}
	
	
	private uint	 m_dwClientVersion;
	private uint	 m_dwOption;

	public	VersionOption()
	{
	}
	
	public	void	PopInfoPacket(Packet packet)
	{
		m_dwClientVersion = packet.ReadDWord();
		m_dwOption = packet.ReadDWord();
	}
	
	public	bool	CheckOption(eOption optionType)
	{
		if ((optionType & eOption.DISABLE_CASH_RECHARGEUI) != 0)
		{
			if (GlobalData.ECVC == GlobalData.eClientVerSionCode.eCVS_Tstore ||
				GlobalData.ECVC == GlobalData.eClientVerSionCode.eCVS_Apple ||
			    (GlobalData.ECVC == GlobalData.eClientVerSionCode.eCVS_KT) ||
			    (GlobalData.ECVC == GlobalData.eClientVerSionCode.eCVS_AndroidMarket))
				return false;
		}
		
		if ((m_dwOption & ((uint)optionType)) != 0)
			return true;
		
		return false;
	}
}
