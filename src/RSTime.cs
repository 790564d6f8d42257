/*
 * Holds a calendar date and time as six 16-bit fields that are read from and written to Packet
 * objects, compared field by field, and printed. Reads take the fields in year, month, day, hour,
 * minute, second order, either all as words or, in the short form, as a year word followed by five
 * bytes. PushInfoPacket writes them back in that same order. The static ToStringTimeByMilliSecond
 * overloads turn a millisecond count into text from StringData templates, picking the template by
 * the largest nonzero unit.
 */
using System;

public class RSTime
{
    public UInt16 m_wYear;
    public UInt16 m_wMonth;
    public UInt16 m_wDay;
    public UInt16 m_wHour;
    public UInt16 m_wMinute;
    public UInt16 m_wSecond;

    /// <summary>
    /// Only the year is set here; the other fields keep their default of zero.
    /// </summary>
    public RSTime()
    {
        m_wYear = 0;
    }

    public RSTime(Packet packet)
    {
        m_wYear     = packet.ReadWord();
        m_wMonth    = packet.ReadWord();
        m_wDay      = packet.ReadWord();
        m_wHour     = packet.ReadWord();
        m_wMinute   = packet.ReadWord();
        m_wSecond   = packet.ReadWord();
    }

    public void GetInfoPacket(Packet packet)
    {
        m_wYear = packet.ReadWord();
        m_wMonth = packet.ReadWord();
        m_wDay = packet.ReadWord();
        m_wHour = packet.ReadWord();
        m_wMinute = packet.ReadWord();
        m_wSecond = packet.ReadWord();
    }

    /// <summary>
    /// flagShort selects the compact layout: a year word, then one byte each for month, day, hour,
    /// minute and second, widened to UInt16. Otherwise six words are read, as in the one-argument
    /// form.
    /// </summary>
    public void GetInfoPacket(Packet packet, Boolean flagShort)
    {
        if (flagShort)
        {
            m_wYear = packet.ReadWord();
            Byte wBYearMonth    =  packet.ReadByte();
            Byte wBYearDay      =  packet.ReadByte();
            Byte wBYearHour     =  packet.ReadByte();
            Byte wBYearMinute   =  packet.ReadByte();
            Byte wBYearSecond   =  packet.ReadByte();

            m_wMonth    = (UInt16)wBYearMonth;
            m_wDay      = (UInt16)wBYearDay;
            m_wHour     = (UInt16)wBYearHour;
            m_wMinute   = (UInt16)wBYearMinute;
            m_wSecond   = (UInt16)wBYearSecond;
        }
        else
        {
            m_wYear = packet.ReadWord();
            m_wMonth = packet.ReadWord();
            m_wDay = packet.ReadWord();
            m_wHour = packet.ReadWord();
            m_wMinute = packet.ReadWord();
            m_wSecond = packet.ReadWord();
        }
    }

    public void PushInfoPacket(Packet packet)
    {
        packet.Write(m_wYear);
        packet.Write(m_wMonth);
        packet.Write(m_wDay);
        packet.Write(m_wHour);
        packet.Write(m_wMinute);
        packet.Write(m_wSecond);
    }

    public override string ToString()
    {
        return String.Format("{0}-{1}-{2} {3}:{4}:{5}", m_wYear, m_wMonth, m_wDay, m_wHour, m_wMinute, m_wSecond);
    }

    /// <summary>
    /// Compares the year first and moves to the next smaller field only on a tie. The result is
    /// negative, zero or positive as this time is earlier than, equal to or later than target. For
    /// example, 2020-5-1 against 2020-4-30 stops at the month and returns a positive value. A null
    /// target throws.
    /// </summary>
    public int IsNewThanMe(RSTime target)
    {
        int ret = 0;

        ret  = m_wYear.CompareTo(target.m_wYear);
        if (ret == 0)
        {
            ret = m_wMonth.CompareTo(target.m_wMonth);
            if (ret == 0)
            {
                ret = m_wDay.CompareTo(target.m_wDay);
                if (ret == 0)
                {
                    ret = m_wHour.CompareTo(target.m_wHour);
                    if (ret == 0)
                    {
                        ret = m_wMinute.CompareTo(target.m_wMinute);
                        if (ret == 0)
                        {
                            ret = m_wSecond.CompareTo(target.m_wSecond);
                        }
                    }
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Whole-number division builds the units, so despite the variable names highSecond holds
    /// seconds, Second minutes, Minute hours and Hour days. Each branch subtracts the next larger
    /// unit to get a remainder and shows at most two units, dropping the smaller ones.
    /// </summary>
    public static String ToStringTimeByMilliSecond(int uMilliSecond)
    {
        String ret;

        int highSecond;		// 高精细度时间
        int Second;			// 秒
        int Minute;			// 分钟
        int Hour;			// 小时

        highSecond = uMilliSecond / 1000;

        Second = highSecond / 60;

        Minute = Second / 60;

        Hour = Minute / 24;

        // Example: 90,061,000 ms gives 90,061 s, 1,501 min, 25 h and 1 day; Minute becomes 25 - 24
        // = 1, so RSTime_0 gets "1" and "1" and the leftover minute and second are dropped.
        if (Hour > 0)
        {
            Minute -= Hour * 24;

            if (Minute > 0)
            {
                ret = StringData.GetStringData(StringData.RSTime_0, Hour.ToString(), Minute.ToString());
            }
            else
            {
                ret = StringData.GetStringData(StringData.PositiveEffect_0, Hour.ToString());
            }
        }
        else
        {
            if (Minute > 0)
            {
                Second -= Minute * 60;

                if (Second > 0)
                {
                    ret = StringData.GetStringData(StringData.RSTime_1, Minute.ToString(), Second.ToString());
                }
                else
                {
                    ret = StringData.GetStringData(StringData.PositiveEffect_1, Minute.ToString());
                }
            }
            else
            {
                if (Second > 0)
                {
                    highSecond -= Second * 60;

                    if (highSecond > 0)
                    {
                        ret = StringData.GetStringData(StringData.RSTime_2, Second.ToString(), highSecond.ToString());
                    }
                    else
                    {
                        ret = StringData.GetStringData(StringData.PositiveEffect_2, Second.ToString());
                    }
                }
                else
                {
                    // Reached whenever fewer than 60 whole seconds remain, so 45,500 ms passes
                    // "45". Integer division truncates toward zero, so negative input also lands
                    // here, with -5000 ms passing "-5".
                    ret = StringData.GetStringData(StringData.RSTime_3, highSecond.ToString());
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Unsigned twin of the int overload with identical branching; it accepts counts of 2^31 ms and
    /// above, which the int version cannot take, and no input here reaches a negative value.
    /// </summary>
    public static String ToStringTimeByMilliSecond(uint uMilliSecond)
    {
        String ret;

        uint highSecond;		// 高精细度时间
        uint Second;			// 秒
        uint Minute;			// 分钟
        uint Hour;			// 小时

        highSecond = uMilliSecond / 1000;

        Second = highSecond / 60;

        Minute = Second / 60;

        Hour = Minute / 24;

        if (Hour > 0)
        {
            Minute -= Hour * 24;

            if (Minute > 0)
            {
                ret = StringData.GetStringData(StringData.RSTime_0, Hour.ToString(), Minute.ToString());
            }
            else
            {
                ret = StringData.GetStringData(StringData.PositiveEffect_0, Hour.ToString());
            }
        }
        else
        {
            if (Minute > 0)
            {
                Second -= Minute * 60;

                if (Second > 0)
                {
                    ret = StringData.GetStringData(StringData.RSTime_1, Minute.ToString(), Second.ToString());
                }
                else
                {
                    ret = StringData.GetStringData(StringData.PositiveEffect_1, Minute.ToString());
                }
            }
            else
            {
                if (Second > 0)
                {
                    highSecond -= Second * 60;

                    if (highSecond > 0)
                    {
                        ret = StringData.GetStringData(StringData.RSTime_2, Second.ToString(), highSecond.ToString());
                    }
                    else
                    {
                        ret = StringData.GetStringData(StringData.PositiveEffect_2, Second.ToString());
                    }
                }
                else
                {
                    ret = StringData.GetStringData(StringData.RSTime_3, highSecond.ToString());
                }
            }
        }

        return ret;
    }
}
