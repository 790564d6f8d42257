using UnityEngine;
using System.Collections;

public partial class UIMessage
{
	/// <summary>
	/// Sorts the messages into the notice, community (4 to 11: praise, friend, gift, mail) and battle
	/// (3) lists. When the count of the list the current kind shows differs from the cached one, stores
	/// it, lays its rows out 67 units apart and sizes the scroll content to them.
	/// </summary>
	void OnCheckChangeCount(ref int nCount, Rect rectScroll, ref Rect rectScrollView, int nTotalCount)
	{
		m_pNoticeList.Clear();
		m_pCommunityList.Clear();
		m_pBattleList.Clear();
		foreach (Message pMessage in m_pList)
		{
			if (pMessage.m_bType == 3)
				m_pBattleList.Add(pMessage);
			else if (pMessage.m_bType >= 4 && pMessage.m_bType <= 11)
				m_pCommunityList.Add(pMessage);
			else
				m_pNoticeList.Add(pMessage);
		}

		ArrayList list = m_pList;
		switch (m_eUIKindMode)
		{
			case eUIMessageKindMode.NOTICE: list = m_pNoticeList; break;
			case eUIMessageKindMode.COMMUNITY: list = m_pCommunityList; break;
			case eUIMessageKindMode.BATTLE: list = m_pBattleList; break;
		}
		if (nCount == list.Count)
			return;

		nCount = list.Count;
		for (int i = 0; i < list.Count; i++)
			((Message)list[i]).SetUIData(i * 67);
		rectScrollView = new Rect(0, 0, rectScroll.width, GlobalData.CalScreenHeight(67 * list.Count));
	}

	/// <summary>
	/// The same for the post lists.
	/// </summary>
	void OnCheckPostChangeCount(ref int nCount, Rect rectScroll, ref Rect rectScrollView, int nListCount)
	{
		if (nCount == nListCount)
			return;

		nCount = nListCount;
		for (int i = 0; i < m_pList.Count; i++)
			((Post)m_pList[i]).SetUIData(i * 67);
		rectScrollView = new Rect(0, 0, rectScroll.width, GlobalData.CalScreenHeight(67 * nListCount));
	}
}
