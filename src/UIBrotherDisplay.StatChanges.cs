/*
 * Writes a brother's emotion stats from a type code, where some codes name a stat directly and
 * others pick it by rank. OnSetChangeValue snapshots three positive stats (H, C, A) and three
 * negative ones (F, S, G). ListSort cuts each list to its lowest and highest entry, and the switch
 * stores nChangeVal into the matching field or fields. OnShowScheduleStatus clears the result GUI
 * and picks one of two result views from the brother's status.
 */
using UnityEngine;

using System.Collections.Generic;

public partial class UIBrotherDisplay
{
	/// <summary>
	/// Pairs a stat's current value with its one-letter code, so a ranked entry can be mapped back
	/// to the field to write.
	/// </summary>
	private class CharStat
	{
		public CharStat(ushort wValue, string szType)
		{
			m_wValue = wValue;
			m_szType = szType;
		}
		
		public ushort	m_wValue;
		public string	m_szType;
	};
	
	private void OnSetChangeValue(string szType, int nChangeVal)
	{
		List<CharStat> lPositive = new List<CharStat>();
		List<CharStat> lNegative = new List<CharStat>();
		
		// The H entry reads happiness from SingleTon.Brother.m_BrotherInfo, while the switch below
		// writes m_wHappy on this class.
		lPositive.Add(new CharStat(SingleTon.Brother.m_BrotherInfo.m_wHappy, "H"));
		lPositive.Add(new CharStat(m_wCompetitive, "C"));
		lPositive.Add(new CharStat(m_wActive, "A"));
		lNegative.Add(new CharStat(m_wFear, "F"));
		lNegative.Add(new CharStat(m_wStress, "S"));
		lNegative.Add(new CharStat(m_wHunger, "G"));
		
		ListSort(ref lPositive, ref lNegative);

		switch(szType)
		{
		case "AN":
			m_wFear = m_wStress = m_wHunger = (ushort)nChangeVal;
			break;
		case "AP":
			m_wHappy = m_wCompetitive = m_wActive = (ushort)nChangeVal;
			break;
		case "HN":
			// HN and HP take index 1 (highest) of the lists ListSort returned, and LN and LP take
			// index 0 (lowest). Example: F 30, S 80, G 80 gives lowest F and highest S, because a
			// tie never replaces the earlier entry.
			switch(lNegative[1].m_szType)
			{
			case "F":
				m_wFear = (ushort)nChangeVal;
				break;
			case "S":
				m_wStress = (ushort)nChangeVal;
				break;
			case "G":
				m_wHunger = (ushort)nChangeVal;
				break;
			}
			break;
		case "HP":
			switch(lPositive[1].m_szType)
			{
			case "H":
				m_wHappy = (ushort)nChangeVal;
				break;
			case "C":
				m_wCompetitive = (ushort)nChangeVal;
				break;
			case "A":
				m_wActive = (ushort)nChangeVal;
				break;
			}
			break;
		case "LN":
			switch(lNegative[0].m_szType)
			{
			case "F":
				m_wFear = (ushort)nChangeVal;
				break;
			case "S":
				m_wStress = (ushort)nChangeVal;
				break;
			case "G":
				m_wHunger = (ushort)nChangeVal;
				break;
			}
			break;
		case "LP":
			switch(lPositive[0].m_szType)
			{
			case "H":
				m_wHappy = (ushort)nChangeVal;
				break;
			case "C":
				m_wCompetitive = (ushort)nChangeVal;
				break;
			case "A":
				m_wActive = (ushort)nChangeVal;
				break;
			}
			break;
		case "H":
			m_wHappy = (ushort)nChangeVal;
			break;
		case "C":
			m_wCompetitive = (ushort)nChangeVal;
			break;
		case "A":
			m_wActive = (ushort)nChangeVal;
			break;
		case "F":
			m_wFear = (ushort)nChangeVal;
			break;
		case "S":
			m_wStress = (ushort)nChangeVal;
			break;
		case "G":
			m_wHunger = (ushort)nChangeVal;
			break;
		}
	}
	
	public void OnSendBrotherEmotionStatus()
	{

	}

    public void OnShowScheduleStatus()
    {
        m_pResultRSGuiMgr.RemoveAll();

        if (SingleTon.Brother.m_BrotherInfo.m_wStatus == 0)
            OnViewResultBeBrother();
        else
            OnViewResultIsNotBrother();
    }

	//긍부정 요소중 정렬하기. 동생 그리기 위한 데이터 조사(높은쪽 1, 중간값 0, 낮은쪽 1을 선택)
	void ListSort(ref List<CharStat> lPositive, ref List<CharStat> lNegative)
	{
		List<CharStat> lSortP = new List<CharStat>();
		List<CharStat> lSortN = new List<CharStat>();
		
		// Slot 0 tracks the minimum, starting from a sentinel of 200, and slot 1 tracks the
		// maximum, starting from 0; both use strict comparisons. If every value is 200 or more, or
		// every value is 0, the sentinel with an empty code stays, and the caller's inner switch
		// writes nothing.
		lSortP.Add(new CharStat(200, string.Empty));
		lSortP.Add(new CharStat(0, string.Empty));
		
		for(int i=0; i<3; i++)
		{
			if(lSortP[0].m_wValue > lPositive[i].m_wValue)
				lSortP[0] = lPositive[i];
			
			if(lSortP[1].m_wValue < lPositive[i].m_wValue)
				lSortP[1] = lPositive[i];
		}
		
		lSortN.Add(new CharStat(200, string.Empty));
		lSortN.Add(new CharStat(0, string.Empty));
		
		for(int i=0; i<3; i++)
		{
			if(lSortN[0].m_wValue > lNegative[i].m_wValue)
				lSortN[0] = lNegative[i];
			
			if(lSortN[1].m_wValue < lNegative[i].m_wValue)
				lSortN[1] = lNegative[i];
		}
		
		lPositive = lSortP;
		lNegative = lSortN;
	}

	private enum eMiniNoticeStatus
	{
		STOP,
		SHOW,
		HIDE,
	}
};
