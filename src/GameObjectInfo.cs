/*
 * Holds one game object's stats and fills them from packets read in a fixed field order, so each
 * reader must match the sender's layout exactly. GetInfoPacket reads the full record.
 * GetPowerInfoPacket reads the same record without the ID, type and name header and without the
 * kill, death and rank tail. GetShortInfoPacket reads a reduced record. The full and power readers
 * and OnSetPercentString turn experience into a level-up fraction and percent string, which
 * CorrectExpMinusValue then keeps from going negative, while OnDamage, SetHp and IsDie keep HP
 * between 0 and m_wHpMax.
 */
using System;

public class GameObjectInfo
{
	public uint			m_dwID;
	public byte			m_bType;
	public string		m_szName;
	public ushort		m_wLevel;
	public ushort		m_wStr;
	public ushort		m_wDex;
	public ushort		m_wInt;
	public ushort		m_wCon;
	public ushort		m_wCha;
	/// <summary>
	/// HP and max HP start at 100 rather than 0, so IsDie reports a fresh object as alive before
	/// any packet arrives.
	/// </summary>
	public ushort		m_wHp = 100; 
	public ushort		m_wHpMax = 100;
	public ushort		m_wAP;
	public ushort		m_wApMax;
	public ulong		m_biMoney;
	public ulong		m_biExp;

	public ushort		m_wAttackPower;
	public ushort		m_wDP;
	public ushort		m_wNotorious;
	public ushort		m_wRankPoint;
	public ushort		m_wBlockingRate;
	public ushort		m_wCriticalRate;

	public ulong		m_biLevelExp;
	public ulong		m_biNextLevelExp;

	public ushort		m_wFame;
	public ushort		m_wKillCount;
	public ushort		m_wDeathCount;

	public uint			m_dwKillCount;
	public uint			m_dwDeathCount;

	public UInt16  m_wRevengeWin;
	public UInt16  m_wRevengeLose;

	public uint			m_dwGuildID;
	public string		m_szGuildName;
	public byte			m_bGuildLevel;

	public uint			m_dwStar;

	public float		m_fAttackSpeed;

	/// <summary>
	/// Text form of m_fLevelUpPercent, such as "50%" beside 0.5; the percent methods set the two
	/// together.
	/// </summary>
	public string		m_szLevelUpPercent;
	public float		m_fLevelUpPercent;

	public uint			m_dwRank;
	public uint			m_dwCash;

	public uint			m_dwBrotherID;

	public GameObjectInfo()
	{
		m_dwID		= 0;
		m_bType		= 0;
		m_szName	= String.Empty;
		m_dwRank	= 0;
		m_dwCash	= 0;

		m_dwGuildID		= 0;
		m_bGuildLevel	= 0;

		m_dwBrotherID = 0;
		m_dwStar = 0;
	}

	/// <summary>
	/// Each combat stat is a sum of two base stats, and the ushort casts wrap, so for example 40000
	/// + 30000 is stored as 4464.
	/// </summary>
	public void SetBattlePower()
	{
		//Str + Con
		m_wAttackPower = (ushort)(m_wCon + m_wStr);
		//Dex + Con
		m_wDP = (ushort)(m_wCon + m_wDex);
		//Dex + Int
		m_fAttackSpeed = m_wDex + m_wInt;
		//Dex + Cha
		m_wBlockingRate = (ushort)(m_wDex + m_wCha);
		//Dex + Str
		m_wCriticalRate = (ushort)(m_wDex + m_wStr);
	}

	/// <summary>
	/// Reads the full record; the sequence of reads is the wire layout, so inserting or moving a
	/// read shifts every later field.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		m_dwID			= packet.ReadDWord();
		m_bType			= packet.ReadByte();
		m_szName		= packet.ReadString();
		
		m_wLevel		= packet.ReadWord();
		m_wStr			= packet.ReadWord();
		m_wDex			= packet.ReadWord();
		m_wInt			= packet.ReadWord();
		m_wCon			= packet.ReadWord();
		m_wCha			= packet.ReadWord();
		m_wHp			= packet.ReadWord();
		m_wHpMax		= packet.ReadWord();
		m_wAP			= packet.ReadWord();
		m_wApMax		= packet.ReadWord();
		m_biMoney		= packet.ReadDWord();
		m_biExp			= packet.ReadLong();

		// 전투력
		SetBattlePower();
		m_wAttackPower	= packet.ReadWord();
		m_wDP			= packet.ReadWord();
		m_wNotorious	= packet.ReadWord();
		m_wRankPoint	= packet.ReadWord();
		m_wBlockingRate	= packet.ReadWord();
		m_wCriticalRate = packet.ReadWord();
		// ~전투력

		m_biLevelExp		= packet.ReadLong();
		m_biNextLevelExp	= packet.ReadLong();

		m_wFame			= packet.ReadWord();
		
		// Revenge Point.
		m_wKillCount	= packet.ReadWord();
		m_wDeathCount	= packet.ReadWord();

		// Widens the 16-bit counts into the 32-bit fields so both hold the same numbers after a
		// read.
		m_dwKillCount	= m_wKillCount;
		m_dwDeathCount	= m_wDeathCount;
		// ~Revenge Point.

		m_dwRank = packet.ReadDWord();

		// Experience gained inside the current level; a total below the level's start wraps in the
		// unchecked cast and is floored at 0 here.
		int nExp = (int)(m_biExp - m_biLevelExp);
		if(nExp < 0) nExp = 0;

		int nNextLevelExp = (int)(m_biNextLevelExp - m_biLevelExp);

		// A zero-width level would make the division below meaningless, so it reports 0%.
		if(nNextLevelExp == 0)
		{
			m_szLevelUpPercent = "0%";
			m_fLevelUpPercent = 0;
		}
		else
		{
			// Example: exp 1500, level start 1000 and next level 2000 give nExp 500 and
			// nNextLevelExp 1000, so nPercent is 50, the fraction 0.5 and the text "50%"; anything
			// past the next threshold is capped at 100.
			int nPercent = (int)(100.0f * nExp / nNextLevelExp);
			if(nPercent > 100) nPercent = 100;

			m_fLevelUpPercent = nPercent / 100.0f;
			m_szLevelUpPercent = nPercent.ToString() + "%";
		}

		// The clamp runs only after both HP words are read, so a packet with HP above max never
		// leaves the object over its cap.
		if(m_wHpMax < m_wHp) m_wHp = m_wHpMax;
		//퍼센트가 음수를 가지지 않도록 보정
		CorrectExpMinusValue(ref m_fLevelUpPercent, ref m_szLevelUpPercent);
	}

	/// <summary>
	/// In this shorter record, blocking and critical rate come before notoriety and rank point,
	/// unlike the full record. No experience is read, so the percent check only acts on what an
	/// earlier read left.
	/// </summary>
	public void GetShortInfoPacket(Packet packet)
	{
		m_dwID = packet.ReadDWord();
		m_bType = packet.ReadByte();
		m_szName = packet.ReadString();
		m_wLevel = packet.ReadWord();
		m_wHp = packet.ReadWord();
		m_wHpMax = packet.ReadWord();

		// 전투력
		m_wAttackPower = packet.ReadWord();
		m_wDP = packet.ReadWord();
		m_wBlockingRate = packet.ReadWord();
		m_wCriticalRate = packet.ReadWord();
		m_wNotorious = packet.ReadWord();
		m_wRankPoint = packet.ReadWord();
		// ~전투력

		m_wFame = packet.ReadWord();

		// Revenge Point.
		m_wKillCount = packet.ReadWord();
		m_wDeathCount = packet.ReadWord();

		m_dwKillCount = m_wKillCount;
		m_dwDeathCount = m_wDeathCount;
		// ~Revenge Point.

		m_dwRank = packet.ReadDWord();

		if (m_wHpMax < m_wHp) m_wHp = m_wHpMax;
		//퍼센트가 음수를 가지지 않도록 보정
		CorrectExpMinusValue(ref m_fLevelUpPercent, ref m_szLevelUpPercent);
	}

	/// <summary>
	/// Same layout as GetInfoPacket from level through fame.
	/// </summary>
	public void GetPowerInfoPacket(Packet packet)
	{
		m_wLevel		= packet.ReadWord();
		m_wStr			= packet.ReadWord();
		m_wDex			= packet.ReadWord();
		m_wInt			= packet.ReadWord();
		m_wCon			= packet.ReadWord();
		m_wCha			= packet.ReadWord();
		m_wHp			= packet.ReadWord();
		m_wHpMax		= packet.ReadWord();
		m_wAP			= packet.ReadWord();
		m_wApMax		= packet.ReadWord();
		m_biMoney		= packet.ReadDWord();
		m_biExp			= packet.ReadLong();

		// 전투력
		SetBattlePower();
		m_wAttackPower	= packet.ReadWord();
		m_wDP			= packet.ReadWord();
		m_wNotorious	= packet.ReadWord();
		m_wRankPoint	= packet.ReadWord();
		m_wBlockingRate	= packet.ReadWord();
		m_wCriticalRate	= packet.ReadWord();
		// ~전투력
		m_biLevelExp		= packet.ReadLong();
		m_biNextLevelExp	= packet.ReadLong();

		m_wFame			= packet.ReadWord();

		int nExp = (int)(m_biExp - m_biLevelExp);
		if(nExp < 0) nExp = 0;

		int nNextLevelExp = (int)(m_biNextLevelExp - m_biLevelExp);

		if(nNextLevelExp == 0)
		{
			m_szLevelUpPercent = "0%";
			m_fLevelUpPercent = 0;
		}
		else
		{
			int nPercent = (int)(100.0f * nExp / nNextLevelExp);
			if(nPercent > 100) 
				nPercent = 100;

			m_fLevelUpPercent = nPercent / 100.0f;
			m_szLevelUpPercent = nPercent.ToString() + "%";
		}
		if(m_wHpMax < m_wHp) 
			m_wHp = m_wHpMax;
		//퍼센트가 음수를 가지지 않도록 보정
		CorrectExpMinusValue(ref m_fLevelUpPercent, ref m_szLevelUpPercent);
	}

	/// <summary>
	/// Returns true only when damage exceeds current HP; with HP 50 and damage 50, HP becomes 0 but
	/// the result is false, so use IsDie to test for death.
	/// </summary>
	public bool OnDamage(ushort wDamage)
	{
		if(m_wHp < wDamage)
		{
			m_wHp = 0;
			return true;
		}

		m_wHp -= wDamage;
		return false;
	}

	public bool IsDie()
	{
		return (m_wHp == 0) ? true : false;
	}

	/// <summary>
	/// Caps at m_wHpMax, so SetHp(500) with a max of 300 stores 300.
	/// </summary>
	public void SetHp(ushort wHp)
	{
		m_wHp = wHp;
		if(m_wHp > m_wHpMax) 
			m_wHp = m_wHpMax;
	}

	/// <summary>
	/// Recomputes progress against the stored level start and next-level thresholds, so those must
	/// be loaded before this is called.
	/// </summary>
	public void OnSetPercentString(ulong biExp)
	{
		m_biExp = biExp;
		int nExp = (int)(m_biExp - m_biLevelExp);
		if(nExp < 0) nExp = 0;

		int nNextLevelExp = (int)(m_biNextLevelExp - m_biLevelExp);

		if(nNextLevelExp == 0)
		{
			m_szLevelUpPercent = "0%";
			m_fLevelUpPercent = 0;
		}
		else
		{
			int nPercent = (int)(100.0f * nExp / nNextLevelExp);

			if(nPercent > 100) nPercent = 100;

			m_fLevelUpPercent = nPercent / 100.0f;
			m_szLevelUpPercent = nPercent.ToString() + "%";
		}
		//퍼센트가 음수를 가지지 않도록 보정
		CorrectExpMinusValue(ref m_fLevelUpPercent, ref m_szLevelUpPercent);
	}

	//퍼센트가 음수이면 100%로 보정
	protected void CorrectExpMinusValue(ref float fPercent, ref string szPercent)
	{
		// A next-level threshold below the level start makes nNextLevelExp negative and so the
		// percent negative; that case is shown as full progress.
		if (fPercent < 0)
		{
			fPercent = 1f;
			szPercent = "100%";
		}
	}

}
