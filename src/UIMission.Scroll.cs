using UnityEngine;
using System.Collections;

public partial class UIMission
{
	/// <summary>
	/// When the count differs from the cached one, stores it and sizes the scroll content to 54-unit
	/// rows; with flagSetRow the rows of the wanted or log list shown are laid out too.
	/// </summary>
	void OnCheckChangeCount(ref int nCount, Rect rectScroll, ref Rect rectScrollView, int nListCount, bool flagSetRow)
	{
		if (nCount == nListCount)
			return;

		nCount = nListCount;
		rectScrollView = new Rect(0, 0, rectScroll.width, GlobalData.CalScreenHeight(54 * nListCount));

		if (flagSetRow == false)
			return;
		if (m_UIRevengeListMode == UIRevengeListMode.WANTED)
		{
			for (int i = 0; i < m_WantedList.Count; i++)
				((Wanted)m_WantedList[i]).SetUIData(i * 54);
		}
		else if (m_UIRevengeListMode == UIRevengeListMode.LOG)
		{
			for (int i = 0; i < m_RevengeLogList.Count; i++)
				((RevengeLog)m_RevengeLogList[i]).SetUIData(i * 54);
		}
	}
}
