/// <summary>
/// Holds guild battle settings loaded by name. GuildBattleConstInfo pairs an integer with a double,
/// and GuildBattleConstInfoMgr keeps one instance for each of fifteen known settings. The
/// constructor creates every holder up front, so callers can read nValue and rValue before any data
/// arrives and get zeros. addGuildBattleConstInfo is meant to be called once per setting row. It
/// matches the row's value name against the known names and copies both numbers into the matching
/// holder. A name that matches none is dropped without notice, and a repeated name overwrites the
/// earlier values.
/// </summary>
public class GuildBattleConstInfo
{
    public int nValue;
    public double rValue;
}

public class GuildBattleConstInfoMgr
{
    public GuildBattleConstInfo GUILD_BATTLE_ABLE_ONLINE_MEMBERCNT;
    public GuildBattleConstInfo GUILD_MAX_MAPOCCUPATION_COUNT;
    public GuildBattleConstInfo GUILD_BATTLE_START_DAYOFWEEK;
    public GuildBattleConstInfo GUILD_BATTLE_START_HOUR;
    public GuildBattleConstInfo GUILD_BATTLE_START_MINUTE;
    public GuildBattleConstInfo GUILD_BATTLE_TIME_WAIT_REJECT_MINUTE;
    public GuildBattleConstInfo GUILD_BATTLE_TIME_WAIT_NEXT_BATTLE_MINUTE;
    public GuildBattleConstInfo GUILD_BATTLE_TIME_WAIT_AUTO_START_MINUTE;
    public GuildBattleConstInfo GUILD_BATTLE_DURATION_TIME_MINUTE;
    public GuildBattleConstInfo GUILD_BATTLE_CONSUME_AP;
    public GuildBattleConstInfo GUILD_BATTLE_TIME_AUTO_BROTHER_HP_REFRESH_SECOND;
    public GuildBattleConstInfo GUILD_AREA_MONEY_INC_RATIO;
    public GuildBattleConstInfo GUILD_BATTLE_TIME_WAIT_START_MINUTE;
    public GuildBattleConstInfo GUILD_BATTLE_MIN_NEED_WINPOINT_FOR_WIN;
    public GuildBattleConstInfo GUILD_BATTLE_ABLE_MEMBERCNT;
    SerializableDictionary<int, int> _mpTest;

    public GuildBattleConstInfoMgr()
    {
        // Every holder is non-null after construction, so the add method can assign through these
        // fields directly.
        GUILD_BATTLE_ABLE_ONLINE_MEMBERCNT = new GuildBattleConstInfo();
        GUILD_MAX_MAPOCCUPATION_COUNT = new GuildBattleConstInfo();
        GUILD_BATTLE_START_DAYOFWEEK = new GuildBattleConstInfo();
        GUILD_BATTLE_START_HOUR = new GuildBattleConstInfo();
        GUILD_BATTLE_START_MINUTE = new GuildBattleConstInfo();
        GUILD_BATTLE_TIME_WAIT_REJECT_MINUTE = new GuildBattleConstInfo();
        GUILD_BATTLE_TIME_WAIT_NEXT_BATTLE_MINUTE = new GuildBattleConstInfo();
        GUILD_BATTLE_TIME_WAIT_AUTO_START_MINUTE = new GuildBattleConstInfo();
        GUILD_BATTLE_DURATION_TIME_MINUTE = new GuildBattleConstInfo();
        GUILD_BATTLE_CONSUME_AP = new GuildBattleConstInfo();
        GUILD_BATTLE_TIME_AUTO_BROTHER_HP_REFRESH_SECOND = new GuildBattleConstInfo();
        GUILD_AREA_MONEY_INC_RATIO = new GuildBattleConstInfo();
        GUILD_BATTLE_TIME_WAIT_START_MINUTE = new GuildBattleConstInfo();
        GUILD_BATTLE_MIN_NEED_WINPOINT_FOR_WIN = new GuildBattleConstInfo();
        GUILD_BATTLE_ABLE_MEMBERCNT = new GuildBattleConstInfo();

        _mpTest = new SerializableDictionary<int, int>();
        _mpTest.Add(1, 10);
    }

    /// <summary>
    /// Only szValueName, nValue and rValue decide what gets stored. Both numbers are copied as
    /// given, with no range or sign checks.
    /// </summary>
    public void addGuildBattleConstInfo(int dwID, string szGroupName, string szValueName, int nValue, double rValue, string szValue, string szDesc)
    {
        // String equality here is ordinal and case-sensitive, so "guild_area_money_inc_ratio"
        // matches nothing and the row is ignored.
        if (szValueName == "GUILD_AREA_MONEY_INC_RATIO")
        {
            // Both fields are overwritten together, so the last row with this name wins.
            GUILD_AREA_MONEY_INC_RATIO.nValue = nValue;
            GUILD_AREA_MONEY_INC_RATIO.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_ABLE_MEMBERCNT")
        {
            GUILD_BATTLE_ABLE_MEMBERCNT.nValue = nValue;
            GUILD_BATTLE_ABLE_MEMBERCNT.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_ABLE_ONLINE_MEMBERCNT")
        {
            GUILD_BATTLE_ABLE_ONLINE_MEMBERCNT.nValue = nValue;
            GUILD_BATTLE_ABLE_ONLINE_MEMBERCNT.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_CONSUME_AP")
        {
            GUILD_BATTLE_CONSUME_AP.nValue = nValue;
            GUILD_BATTLE_CONSUME_AP.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_DURATION_TIME_MINUTE")
        {
            GUILD_BATTLE_DURATION_TIME_MINUTE.nValue = nValue;
            GUILD_BATTLE_DURATION_TIME_MINUTE.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_MIN_NEED_WINPOINT_FOR_WIN")
        {
            GUILD_BATTLE_MIN_NEED_WINPOINT_FOR_WIN.nValue = nValue;
            GUILD_BATTLE_MIN_NEED_WINPOINT_FOR_WIN.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_START_DAYOFWEEK")
        {
            // The value is stored as the data encodes it. No conversion to a day-of-week type
            // happens here.
            GUILD_BATTLE_START_DAYOFWEEK.nValue = nValue;
            GUILD_BATTLE_START_DAYOFWEEK.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_START_HOUR")
        {
            // The hour and minute settings are kept as separate holders and are not combined into
            // a time here.
            GUILD_BATTLE_START_HOUR.nValue = nValue;
            GUILD_BATTLE_START_HOUR.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_START_MINUTE")
        {
            GUILD_BATTLE_START_MINUTE.nValue = nValue;
            GUILD_BATTLE_START_MINUTE.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_TIME_AUTO_BROTHER_HP_REFRESH_SECOND")
        {
            // This is the only setting whose name gives its unit in seconds. The others name
            // minutes, counts, a ratio or AP.
            GUILD_BATTLE_TIME_AUTO_BROTHER_HP_REFRESH_SECOND.nValue = nValue;
            GUILD_BATTLE_TIME_AUTO_BROTHER_HP_REFRESH_SECOND.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_TIME_WAIT_AUTO_START_MINUTE")
        {
            GUILD_BATTLE_TIME_WAIT_AUTO_START_MINUTE.nValue = nValue;
            GUILD_BATTLE_TIME_WAIT_AUTO_START_MINUTE.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_TIME_WAIT_NEXT_BATTLE_MINUTE")
        {
            GUILD_BATTLE_TIME_WAIT_NEXT_BATTLE_MINUTE.nValue = nValue;
            GUILD_BATTLE_TIME_WAIT_NEXT_BATTLE_MINUTE.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_TIME_WAIT_REJECT_MINUTE")
        {
            GUILD_BATTLE_TIME_WAIT_REJECT_MINUTE.nValue = nValue;
            GUILD_BATTLE_TIME_WAIT_REJECT_MINUTE.rValue = rValue;
        }
        else if (szValueName == "GUILD_BATTLE_TIME_WAIT_START_MINUTE")
        {
            GUILD_BATTLE_TIME_WAIT_START_MINUTE.nValue = nValue;
            GUILD_BATTLE_TIME_WAIT_START_MINUTE.rValue = rValue;
        }
        else if (szValueName == "GUILD_MAX_MAPOCCUPATION_COUNT")
        {
            // This is the last branch. A name that fails every comparison above falls through
            // without changing any holder.
            GUILD_MAX_MAPOCCUPATION_COUNT.nValue = nValue;
            GUILD_MAX_MAPOCCUPATION_COUNT.rValue = rValue;
        }
    }
}
