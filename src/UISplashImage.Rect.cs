using UnityEngine;

internal partial class UISplashImage
{
	/// <summary>
	/// A fWidth x fHeight rect (800x480 design units) centred on the screen.
	/// </summary>
	void makeCenterImgRect(out Rect rect, float fWidth, float fHeight)
	{
		rect = new Rect(GlobalData.CalScreenWidth((800f - fWidth) / 2f), GlobalData.CalScreenHeight((480f - fHeight) / 2f),
			GlobalData.CalScreenWidth(fWidth), GlobalData.CalScreenHeight(fHeight));
	}
}
