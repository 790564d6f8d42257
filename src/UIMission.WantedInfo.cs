using UnityEngine;

public partial class UIMission
{
	/// <summary>
	/// Rebuilds the four bounty text lines and the list height; the current bounty is replaced
	/// by the given one.
	/// </summary>
	public void OnSetWantedInfo(Wanted pWanted)
	{
		m_szWantedInfoText[0] = StringData.GetStringData(StringData.UIMission_9, pWanted.m_pBrotherInfo.m_szName.ToString());
		m_szWantedInfoText[1] = StringData.GetStringData(StringData.UIMission_10, pWanted.m_wRemainMinute.ToString());
		m_szWantedInfoText[2] = StringData.GetStringData(StringData.UIMission_11, pWanted.m_pElderInfo.m_dwRank.ToString(), pWanted.m_pElderInfo.m_wNotorious.ToString());
		m_szWantedInfoText[3] = StringData.GetStringData(StringData.UIMission_12);
		
		// The scroll view is 25 units per registered player before screen scaling, so 4 players
		// give 100.
		m_RectWantedInfoScrollView.height = GlobalData.CalScreenHeight(pWanted.m_listRegister.Count*25);
		
		if (m_pCurWanted != pWanted)
		{
			m_pCurWanted = pWanted;
		}
	}
}
