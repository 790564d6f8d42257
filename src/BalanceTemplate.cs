/*
 * Holds one balance row keyed by m_wRefID: base stats, AP/DP/SP/RP, blocking, critical and HP, all
 * as 16-bit unsigned values.
 */
using System;
using UnityEngine;

public class BalanceTemplate 
{
	public ushort m_wRefID;
	public ushort m_wStr;
	public ushort m_wDex;
	public ushort m_wSta;
	public ushort m_wInt;
	public ushort m_wCha;
	public ushort m_wAP;
	public ushort m_wDP;
	public ushort m_wSP;
	public ushort m_wRP;
	public ushort m_wBlocking;
	public ushort m_wCritical;
	public ushort m_wHp;

	public BalanceTemplate()
	{
	}

	/// <summary>
	/// Reads indices 1 to 12; index 0 is skipped because the ID is passed in. Convert.ToUInt16
	/// throws on negative, over-65535 or non-numeric text, and the fields set before that point
	/// keep their new values.
	/// </summary>
	public void SetUpInfo(ushort wRefID,string[] BalanceList)
	{
		m_wRefID		= wRefID;
		m_wStr			= Convert.ToUInt16(BalanceList[1]);
		m_wDex			= Convert.ToUInt16(BalanceList[2]);
		m_wSta			= Convert.ToUInt16(BalanceList[3]);
		m_wInt			= Convert.ToUInt16(BalanceList[4]);
		m_wCha			= Convert.ToUInt16(BalanceList[5]);
		m_wAP			= Convert.ToUInt16(BalanceList[6]);
		m_wDP			= Convert.ToUInt16(BalanceList[7]);
		m_wSP			= Convert.ToUInt16(BalanceList[8]);
		m_wRP			= Convert.ToUInt16(BalanceList[9]);
		m_wBlocking		= Convert.ToUInt16(BalanceList[10]);
		m_wCritical		= Convert.ToUInt16(BalanceList[11]);
		m_wHp			= Convert.ToUInt16(BalanceList[12]);
	}
}
