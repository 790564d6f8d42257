using UnityEngine;
using System.Collections;

public partial class UIOtherHome
{
	/// <summary>
	/// When the friend's comment count differs from the cached one, stores it, lays the comments out
	/// in 67-unit rows and sizes the scroll content to them.
	/// </summary>
	void OnCheckChangeCount(ref int nCount, Rect rectScroll, ref Rect rectScrollView, int nListCount)
	{
		if (nCount == nListCount)
			return;

		nCount = nListCount;
		ArrayList list = m_pCurFriend.m_CommentMgr.GetList();
		for (int i = 0; i < list.Count; i++)
			((Comment)list[i]).SetOhterWallUI(i * 67);
		rectScrollView = new Rect(0, 0, rectScroll.width, GlobalData.CalScreenHeight(67 * nListCount));
	}

	void OnCheckChangeCount(Rect rectScroll, ref Rect rectScrollView)
	{
		m_nCommentCount = -1;
		OnCheckChangeCount(ref m_nCommentCount, rectScroll, ref rectScrollView, m_pCurFriend.m_CommentMgr.GetList().Count);
	}
}
