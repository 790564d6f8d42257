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
	/// The same for the post lists, with the row columns of the message list.
	/// </summary>
	void OnCheckPostChangeCount(ref int nCount, Rect rectScroll, ref Rect rectScrollView, int nListCount)
	{
		if (nCount == nListCount)
			return;

		nCount = nListCount;
		for (int i = 0; i < m_pList.Count; i++)
		{
			Post pPost = (Post)m_pList[i];
			float fY = i * 67;
			pPost.m_RectList = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fY), GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(56));
			pPost.m_RectTime = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(fY), GlobalData.CalScreenWidth(97), GlobalData.CalScreenHeight(56));
			pPost.m_RectDiv1 = new Rect(GlobalData.CalScreenWidth(97), GlobalData.CalScreenHeight(fY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56));
			pPost.m_RectName = new Rect(GlobalData.CalScreenWidth(98), GlobalData.CalScreenHeight(fY), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(56));
			pPost.m_RectDiv2 = new Rect(GlobalData.CalScreenWidth(198), GlobalData.CalScreenHeight(fY), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(56));
			pPost.m_RectItemIcon = new Rect(GlobalData.CalScreenWidth(205), GlobalData.CalScreenHeight(fY + 8), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(40));
			pPost.m_RectMessage1 = new Rect(GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(fY), GlobalData.CalScreenWidth(410), GlobalData.CalScreenHeight(56));
			pPost.m_RectMessage2 = new Rect(GlobalData.CalScreenWidth(205), GlobalData.CalScreenHeight(fY), GlobalData.CalScreenWidth(455), GlobalData.CalScreenHeight(56));
		}
		rectScrollView = new Rect(0, 0, rectScroll.width, GlobalData.CalScreenHeight(67 * nListCount));
	}
}
