// The top menu's screen numbers: the eUIMM_Mode values that UIInfoModeMain.OnView takes.
public partial class InfoMain
{
	/// <summary>
	/// Each constant is the matching eUIMM_Mode value cast to byte, so a screen number equals a
	/// mode only after the same byte cast.
	/// </summary>
	public static class INFO_TYPE
	{
		public const byte INFO_TYPE_HOME = (byte)eUIMM_Mode.BASIC;
		/// <summary>
		/// The inventory screen is the INFO mode.
		/// </summary>
		public const byte INFO_TYPE_INVEN = (byte)eUIMM_Mode.INFO;
		public const byte INFO_TYPE_SCHEDULE = (byte)eUIMM_Mode.SCHEDULE;
		public const byte INFO_TYPE_MISSION = (byte)eUIMM_Mode.MISSION;
		public const byte INFO_TYPE_MESSAGE = (byte)eUIMM_Mode.MESSAGE;
		public const byte INFO_TYPE_COMMUNITY = (byte)eUIMM_Mode.CUMMNITY;
		/// <summary>
		/// The market screen is the SHOP mode.
		/// </summary>
		public const byte INFO_TYPE_MARKET = (byte)eUIMM_Mode.SHOP;
		public const byte INFO_TYPE_GUILD = (byte)eUIMM_Mode.GUILD;
		public const byte INFO_TYPE_GUILD_AREA = (byte)eUIMM_Mode.AREA_INFO;
	}
}
