using UnityEngine;

public partial class UICommunity
{
	/// <summary>
	/// When the list count differs from the cached one, stores it and sizes the scroll content to
	/// 67-unit rows. The wall rows are laid out here; the player rows are laid out by SetAchievementUI.
	/// </summary>
	void OnCheckChangeCount(ref int nCount, Rect rectScroll, ref Rect rectScrollView, int nListCount)
	{
		if (nCount == nListCount)
			return;

		nCount = nListCount;
		rectScrollView = new Rect(0, 0, rectScroll.width, GlobalData.CalScreenHeight(67 * nListCount));

		if (m_eUIMode == UICommunityMode.WALL)
		{
			System.Collections.ArrayList list = SingleTon.MyChar.m_CommentMgr.GetList();
			for (int i = 0; i < list.Count; i++)
				((Comment)list[i]).SetMyWallUI(i * 67);
		}
	}

	/// <summary>
	/// For a list that has just arrived: takes the count of the list the current mode shows.
	/// </summary>
	void OnCheckChangeCount(ref int nCount, Rect rectScroll, ref Rect rectScrollView)
	{
		UpdatePlayerList();
		OnCheckChangeCount(ref nCount, rectScroll, ref rectScrollView, m_pList == null ? 0 : m_pList.Count);
	}
}
