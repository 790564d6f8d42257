using UnityEngine;

public partial class UISchedule
{
	/// <summary>
	/// When the count differs from the cached one, stores it and sizes the scroll content to 54-unit
	/// rows. The event rows carry their own rects, so flagSetRow has nothing to lay out here.
	/// </summary>
	void OnCheckChangeCount(ref int nCount, Rect rectScroll, ref Rect rectScrollView, int nListCount, bool flagSetRow)
	{
		if (nCount == nListCount)
			return;

		nCount = nListCount;
		rectScrollView = new Rect(0, 0, rectScroll.width, GlobalData.CalScreenHeight(54 * nListCount));
	}
}
