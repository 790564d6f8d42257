/*
 * Draws an achievement window with Unity's immediate-mode GUI: a scrollable list of achievement
 * templates and a detail panel for the selected one. The constructor creates a GameObject with a
 * RectManager, and Init then registers each named rect and loads sprites and styles from the
 * achievement atlas. OnView runs on each GUI pass, drawing the frames, the close button and the
 * equipped title, then OnView_List followed by OnView_Data. The two views share
 * m_pSelectedTemplate: the list sets it and sends a detail request, and the detail panel reads it.
 * The detail panel's buttons send title equip or unequip requests, and closing clears the parent's
 * popup flag.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIAchievement
{
	/// <summary>
	/// Passed to RectManager.Init and used as the owner of popups raised by OnPopUpMsg.
	/// </summary>
	private GameObject m_pOwner;
	/// <summary>
	/// Its m_bShowAchievementPopUp flag is cleared on close and gates drag scrolling.
	/// </summary>
	private UIBrotherStatus m_pParent;
	private RectManager m_RectManager;
	/// <summary>
	/// Null until OnView_List picks the first drawn row. It is compared by reference to decide the
	/// selected row style and whether a click changes the selection.
	/// </summary>
	public AchievementTemplate m_pSelectedTemplate;
	private CRect m_rtWindowTitle;
	private VALRERENSprite m_srtWindowTitle;
	private CRect m_rtLeftFrame;
	private VALRERENSprite m_srtLeftFrame;
	private CRect m_rtLeftInnerFrame;
	private VALRERENSprite m_srtLeftInnerFrame;
	private CRect m_rtRightFrame;
	private VALRERENSprite m_srtRightFrame;
	private CRect m_rtRightInnerFrame;
	private VALRERENSprite m_srtRightInnerFrame;
	private CRect m_rtbtnList;
	private VALRERENStyle m_sptbtnList;
	private VALRERENStyle m_stybtnListSelected;
	private VALRERENStyle m_stybtnListDisable;
	private CRect m_rtbtnTitleEquip;
	private CRect m_rtbtnClose;
	private VALRERENStyle m_srtbtnClose;
	private CRect m_rtlabelCurrentTileStatic;
	private CRect m_rtlabelCurrentTile;
	/// <summary>
	/// Indexed directly by a template's m_Difficulty value, and Init fills only entries 1 to 5.
	/// </summary>
	private CRect[] m_rtDifficulty = new CRect[6];
	private VALRERENSprite[] m_srtDifficulty = new VALRERENSprite[6];
	private CRect m_rtlabelTitle;
	private CRect m_rtimgCurrAchieveBG;
	private VALRERENSprite m_srtimgCurrAchieveBG;
	private CRect m_rtimgCurrAchieveBar;
	private VALRERENSprite m_srtimgCurrAchieveBar;
	private CRect m_rtlabelCurrAchieveStatus;
	private CRect m_rtimgCurrPoint;
	private VALRERENSprite m_srtimgCurrPoint;
	private CRect m_rtlabelCurrPoint;
	private CRect m_rtlabelDescStatic;
	private CRect m_rtlabelDesc;
	private VALRERENSprite m_srtlabelDesc;
	private CRect m_rtlabelRewardTitleStatic;
	private CRect m_rtlabelRewardTitle;
	private CRect m_rtlabelTitledDateStatic;
	private CRect m_rtlabelTitledDate;
	private CRect m_rtlabelTotalPointStatic;
	private CRect m_rtlabelTotalPoint;
	private CRect m_rtlabelTotalAchieveStatic;
	private CRect m_rtimgTotalAchieveBG;
	private VALRERENSprite m_srtimgTotalAchieveBG;
	private CRect m_rtimgTotalAchieveBar;
	private VALRERENSprite m_srtimgTotalAchieveBar;
	private CRect m_rtlabelTotalAchieveStatus;
	private CRect m_rectScrollViewRect;
	private CRect m_rectScroll;
	/// <summary>
	/// Kept across GUI passes. It is written by BeginScrollView each frame and by
	/// GlobalData.OnDragList during drags.
	/// </summary>
	private Vector2 m_ScrollPos;
	private CRect m_imgCurrDifficulty;
	/// <summary>
	/// Init must run after RectManager.Init, because every RegisterRect call goes through the
	/// manager created here.
	/// </summary>
	public UIAchievement(UIBrotherStatus pParent, GameObject pOwner)
	{
		this.m_pParent = pParent;
		this.m_pOwner = pOwner;
		GameObject gameObject = new GameObject(typeof(UIAchievement).ToString());
		this.m_RectManager = gameObject.AddComponent<RectManager>();
		this.m_RectManager.Init(pOwner, false);
		this.m_pSelectedTemplate = null;
		this.Init();
	}
	public void Init()
	{
		// Each rect is registered under a name with zero position and size, and drawing later
		// reads its _rect or rect rather than these zeros.
		this.m_rtWindowTitle = this.m_RectManager.RegisterRect("m_imgWindowTitle", 0f, 0f, 0f, 0f);
		this.m_srtWindowTitle = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Title and achievement", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);

		this.m_rtLeftFrame = this.m_RectManager.RegisterRect("m_imgLeftFrame", 0f, 0f, 0f, 0f);
		this.m_srtLeftFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window_small", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);

		this.m_rtLeftInnerFrame = this.m_RectManager.RegisterRect("m_imgLeftInnerFrame", 0f, 0f, 0f, 0f);
		this.m_srtLeftInnerFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);

		this.m_rtRightFrame = this.m_RectManager.RegisterRect("m_imgRightFrame", 0f, 0f, 0f, 0f);
		this.m_srtRightFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window_small", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);

		this.m_rtRightInnerFrame = this.m_RectManager.RegisterRect("m_imgRightInnerFrame", 0f, 0f, 0f, 0f);
		this.m_srtRightInnerFrame = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);

		this.m_rtbtnTitleEquip = this.m_RectManager.RegisterRect("m_btnTitleEquip", 0f, 0f, 0f, 0f);

		this.m_rtbtnClose = this.m_RectManager.RegisterRect("m_btnClose", 0f, 0f, 0f, 0f);
		this.m_srtbtnClose = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement, "button_S", "button_S_effect", null);

		this.m_rtlabelCurrentTileStatic = this.m_RectManager.RegisterRect("m_labelCurrentTileStatic", 0f, 0f, 0f, 0f);
		this.m_rtlabelCurrentTile = this.m_RectManager.RegisterRect("m_labelCurrentTile", 0f, 0f, 0f, 0f);

		// Starts at 1, so the sprites loaded are misson_star1 through misson_star5, stored at the
		// same index as their difficulty.
		for (int i = 1; i < 6; i++)
		{
			this.m_rtDifficulty[i] = this.m_RectManager.RegisterRect("m_imgDifficulty_" + i.ToString(), 0f, 0f, 0f, 0f);
			this.m_srtDifficulty[i] = VALRERENAtlasManager.Instance.getVALRERENSprite("misson_star" + i.ToString(), VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);
		}

		this.m_rtlabelTitle = this.m_RectManager.RegisterRect("m_labelTitle", 0f, 0f, 0f, 0f);

		this.m_rtimgCurrAchieveBG = this.m_RectManager.RegisterRect("m_imgCurrAchieveBG", 0f, 0f, 0f, 0f);
		this.m_srtimgCurrAchieveBG = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);

		this.m_rtimgCurrAchieveBar = this.m_RectManager.RegisterRect("m_imgCurrAchieveBar", 0f, 0f, 0f, 0f);
		this.m_srtimgCurrAchieveBar = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);

		this.m_rtlabelCurrAchieveStatus = this.m_RectManager.RegisterRect("m_labelCurrAchieveStatus", 0f, 0f, 0f, 0f);

		this.m_rtimgCurrPoint = this.m_RectManager.RegisterRect("m_imgCurrPoint", 0f, 0f, 0f, 0f);
		this.m_srtimgCurrPoint = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_achievement_02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);

		this.m_rtlabelCurrPoint = this.m_RectManager.RegisterRect("m_labelCurrPoint", 0f, 0f, 0f, 0f);

		this.m_rtlabelDescStatic = this.m_RectManager.RegisterRect("m_labelDescStatic", 0f, 0f, 0f, 0f);

		this.m_rtlabelDesc = this.m_RectManager.RegisterRect("m_labelDesc", 0f, 0f, 0f, 0f);
		this.m_srtlabelDesc = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_achievement_02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);

		this.m_rtlabelRewardTitleStatic = this.m_RectManager.RegisterRect("m_labelRewardTitleStatic", 0f, 0f, 0f, 0f);
		this.m_rtlabelRewardTitle = this.m_RectManager.RegisterRect("m_labelRewardTitle", 0f, 0f, 0f, 0f);

		this.m_rtlabelTitledDateStatic = this.m_RectManager.RegisterRect("m_labelTitledDateStatic", 0f, 0f, 0f, 0f);
		this.m_rtlabelTitledDate = this.m_RectManager.RegisterRect("m_labelTitledDate", 0f, 0f, 0f, 0f);

		this.m_rtlabelTotalPointStatic = this.m_RectManager.RegisterRect("m_labelTotalPointStatic", 0f, 0f, 0f, 0f);
		this.m_rtlabelTotalPoint = this.m_RectManager.RegisterRect("m_labelTotalPoint", 0f, 0f, 0f, 0f);

		this.m_rtlabelTotalAchieveStatic = this.m_RectManager.RegisterRect("m_labelTotalAchieveStatic", 0f, 0f, 0f, 0f);

		this.m_rtimgTotalAchieveBG = this.m_RectManager.RegisterRect("m_imgTotalAchieveBG", 0f, 0f, 0f, 0f);
		this.m_srtimgTotalAchieveBG = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_02", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);
		this.m_rtimgTotalAchieveBar = this.m_RectManager.RegisterRect("m_imgTotalAchieveBar", 0f, 0f, 0f, 0f);
		this.m_srtimgTotalAchieveBar = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_01", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement);
		this.m_rtlabelTotalAchieveStatus = this.m_RectManager.RegisterRect("m_labelTotalAchieveStatus", 0f, 0f, 0f, 0f);

		this.m_rectScrollViewRect = this.m_RectManager.RegisterRect("m_rectScrollViewRect", 0f, 0f, 0f, 0f);
		this.m_rectScroll = this.m_RectManager.RegisterRect("m_rectScroll", 0f, 0f, 0f, 0f);

		this.m_imgCurrDifficulty = this.m_RectManager.RegisterRect("m_imgCurrDifficulty", 0f, 0f, 0f, 0f);

		// Three styles for list rows: not yet completed, selected, and completed. Selected
		// overrides the other two when a row is drawn.
		this.m_rtbtnList = this.m_RectManager.RegisterRect("m_btnList", 0f, 0f, 0f, 0f);
		this.m_sptbtnList = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement, "longbutton_ing", "longbutton_select", null);
		this.m_stybtnListSelected = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement, "longbutton_select", "longbutton_select", null);
		this.m_stybtnListDisable = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Achivement, "longbutton_finish", "longbutton_finish", null);
	}
	/// <summary>
	/// Empty hook with no work to do on hide.
	/// </summary>
	public void OnOnGUIHide()
	{
	}
	public void OnView()
	{
		// The frames are drawn first so that the title, labels and buttons drawn afterward appear
		// on top of them.
		this.m_srtLeftFrame.OnGUI(ref this.m_rtLeftFrame._rect, null);
		this.m_srtLeftInnerFrame.OnGUI(ref this.m_rtLeftInnerFrame._rect, null);
		this.m_srtRightFrame.OnGUI(ref this.m_rtRightFrame._rect, null);
		this.m_srtRightInnerFrame.OnGUI(ref this.m_rtRightInnerFrame._rect, null);
		this.m_srtWindowTitle.OnGUI(ref this.m_rtWindowTitle._rect, null);
		// Plays sound 1000 and only clears the parent's flag through OnClickClose, so this frame
		// still finishes drawing the rest of the window.
		if (FCGUIExtendStatic.Button(this.m_rtbtnClose._rect, this.m_srtbtnClose, StringData.LoginMain_20))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			this.OnClickClose();
		}
		GUI.Label(this.m_rtlabelCurrentTileStatic._rect, StringData.StringManager_8, GlobalData.GetGUIStyle(eGUIStyle.Text1));
		// Looks up the template for the title ID currently equipped on the brother, and draws
		// nothing when no template matches that ID.
		AchievementTemplate template = GlobalData.g_AchievementTemplateMgr.GetTemplate(SingleTon.Brother.m_BrotherInfo.m_wTitleID);
		if (template != null)
		{
			template.OnDrawTitle(this.m_rtlabelCurrentTile._rect, TextAnchor.MiddleLeft);
		}
		this.OnView_List();
		this.OnView_Data();
	}
	/// <summary>
	/// Draws only the rows near the scroll position, at most eight per pass, inside a scroll view
	/// sized for every template.
	/// </summary>
	private void OnView_List()
	{
		ArrayList list = GlobalData.g_AchievementTemplateMgr.GetList();
		// An empty template list draws nothing, leaving no selection, so OnView_Data also draws
		// nothing.
		if (list.Count == 0)
		{
			return;
		}
		// Each row is the button height plus a 5-pixel gap. For example, a 40-pixel button gives a
		// 45-pixel row.
		float rowHeight = this.m_rtbtnList._rect.height + 5f;
		Rect buttonRect = this.m_rtbtnList._rect;
		Rect viewRect = this.m_rectScrollViewRect.rect;
		if (viewRect.width == 0f)
		{
			viewRect.width = 100f;
		}
		if (viewRect.height == 0f)
		{
			viewRect.height = 100f;
		}
		// Replaces any height default with the full content height. For example, 20 templates at
		// 45 pixels give 900, which sets the scroll range.
		viewRect.height = rowHeight * (float)list.Count;
		Rect difficultyRect = this.m_rtDifficulty[1]._rect;
		this.m_ScrollPos = FCGUIExtendStatic.BeginScrollView(this.m_rectScroll.rect, this.m_ScrollPos, viewRect);
		// The index of the first visible row is the scroll offset divided by the row height,
		// truncated. For example, y = 100 with 45-pixel rows gives row 2.
		int firstRow = (int)(this.m_ScrollPos.y / rowHeight);
		int start = firstRow;
		if (start < 0)
		{
			start = 0;
		}
		// Draws at most eight rows from the first visible one, capped at the list size. For
		// example, first row 2 in a 20-item list draws rows 2 through 9.
		int end = firstRow * 1 + 8;
		if (end > list.Count)
		{
			end = list.Count;
		}
		// Shifts both rects down to where the first visible row sits in the scroll content. For
		// example, row 2 at 45 pixels moves them 90 pixels.
		buttonRect.y += rowHeight * (float)firstRow;
		difficultyRect.y += rowHeight * (float)firstRow;
		for (int i = start; i < end; i++)
		{
			AchievementTemplate achievementTemplate = (AchievementTemplate)list[i];
			if (achievementTemplate == null)
			{
				continue;
			}
			// With nothing selected, the first non-null row drawn becomes the selection and its
			// details are requested, so the panel fills without a click.
			if (this.m_pSelectedTemplate == null)
			{
				this.m_pSelectedTemplate = achievementTemplate;
				SingleTon.MyChar.SendCS_MY_ACHIEVEMENTDETAIL_REQ(this.m_pSelectedTemplate.m_wID);
			}
			bool isComplete = false;
			Achievement achievement = SingleTon.MyChar.m_AchievementList.GetAchievement(achievementTemplate.m_wID);
			if (achievement != null && achievement.m_bIsComplete == 1)
			{
				isComplete = true;
			}
			// The completed style replaces the normal one, and the selected style overrides both.
			VALRERENStyle style;
			if (isComplete)
			{
				style = this.m_stybtnListDisable;
			}
			else
			{
				style = this.m_sptbtnList;
			}
			if (this.m_pSelectedTemplate == achievementTemplate)
			{
				style = this.m_stybtnListSelected;
			}
			if (FCGUIExtendStatic.Button(buttonRect, style, achievementTemplate.m_szTitleName))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// Clicking the already selected row only plays the sound, so no duplicate detail
				// request is sent.
				if (this.m_pSelectedTemplate != achievementTemplate)
				{
					this.m_pSelectedTemplate = achievementTemplate;
					SingleTon.MyChar.SendCS_MY_ACHIEVEMENTDETAIL_REQ(this.m_pSelectedTemplate.m_wID);
				}
			}
			// Both rects advance together so that each difficulty star stays aligned with its
			// row's button.
			buttonRect.y += rowHeight;
			// The template's difficulty selects the star sprite, using the same index as the
			// sprites loaded in Init.
			FCGUIExtendStatic.DrawTexture(difficultyRect, this.m_srtDifficulty[(int)achievementTemplate.m_Difficulty]);
			difficultyRect.y += rowHeight;
		}
		FCGUIExtendStatic.EndScrollView();
	}
	public void OnDragScrollView()
	{
		// Dragging applies only while the parent is present and showing this popup, so the scroll
		// position does not change while the window is hidden.
		if (this.m_pParent != null && this.m_pParent.m_bShowAchievementPopUp)
		{
			GlobalData.OnDragList(this.m_rectScroll.rect, ref this.m_ScrollPos, false, 1);
		}
	}
	private void OnView_Data()
	{
		// Returns early while nothing is selected, for example before the list has drawn any rows.
		if (this.m_pSelectedTemplate == null)
		{
			return;
		}
		this.m_pSelectedTemplate.OnDrawTitle(this.m_rtlabelTitle._rect, TextAnchor.MiddleLeft);
		FCGUIExtendStatic.DrawTexture(this.m_rtimgCurrAchieveBG._rect, this.m_srtimgCurrAchieveBG);
		// Progress stays 0 when the player has no record for this achievement. The completion time
		// text is built only when the record is marked complete.
		ulong accumValue = 0uL;
		ulong completeValue = this.m_pSelectedTemplate.m_biCompleteValue;
		bool isComplete = false;
		Achievement achievement = SingleTon.MyChar.m_AchievementList.GetAchievement(this.m_pSelectedTemplate.m_wID);
		string completeDate = string.Empty;
		if (achievement != null)
		{
			accumValue = achievement.m_biAchievementAccumValue;
			if (achievement.m_bIsComplete == 1)
			{
				isComplete = true;
				// Joins the record's update time as year/month/day hour:minute:second without zero
				// padding, so single-digit parts print as one digit.
				completeDate = string.Concat(new string[]
				{
					achievement.m_dateUpdate.m_wYear.ToString(),
					"/",
					achievement.m_dateUpdate.m_wMonth.ToString(),
					"/",
					achievement.m_dateUpdate.m_wDay.ToString(),
					" ",
					achievement.m_dateUpdate.m_wHour.ToString(),
					":",
					achievement.m_dateUpdate.m_wMinute.ToString(),
					":",
					achievement.m_dateUpdate.m_wSecond.ToString()
				});
			}
		}
		// Caps the progress at the target, so the bar never exceeds its full width and the label
		// never shows more than target/target.
		if (accumValue > completeValue)
		{
			accumValue = completeValue;
		}
		// Scales the bar rect's width by the fraction completed. For example, 30 of 120 on a
		// 200-pixel bar gives a width of 50.
		float barWidth = (float)accumValue / (float)completeValue * this.m_rtimgCurrAchieveBar._rect.width;
		Rect barRect = this.m_rtimgCurrAchieveBar._rect;
		barRect.width = barWidth;
		FCGUIExtendStatic.DrawTexture(barRect, this.m_srtimgCurrAchieveBar);
		GUI.Label(this.m_rtlabelCurrAchieveStatus._rect, accumValue.ToString() + "/" + completeValue.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
		FCGUIExtendStatic.DrawTexture(this.m_rtimgCurrPoint._rect, this.m_srtimgCurrPoint);
		GUI.Label(this.m_rtlabelCurrPoint._rect, this.m_pSelectedTemplate.m_dwAchievementPoint.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1_Yellow));
		GUI.Label(this.m_rtlabelDescStatic._rect, StringData.StringManager_9, GlobalData.GetGUIStyle(eGUIStyle.Text1_Left));
		GUI.Label(this.m_rtlabelDesc._rect, this.m_pSelectedTemplate.m_szDescription, GlobalData.GetGUIStyle(eGUIStyle.Text1_Left));
		GUI.Label(this.m_rtlabelRewardTitleStatic._rect, StringData.StringManager_10, GlobalData.GetGUIStyle(eGUIStyle.Text1_Left));
		// The reward title is drawn with the same template's OnDrawTitle as the heading at the top
		// of the panel.
		this.m_pSelectedTemplate.OnDrawTitle(this.m_rtlabelRewardTitle._rect, TextAnchor.MiddleLeft);
		if (isComplete)
		{
			GUI.Label(this.m_rtlabelTitledDateStatic._rect, StringData.StringManager_11, GlobalData.GetGUIStyle(eGUIStyle.Text1));
			GUI.Label(this.m_rtlabelTitledDate._rect, completeDate, GlobalData.GetGUIStyle(eGUIStyle.Text1_Left));
		}
		// The equip button appears only for completed achievements. It shows the unequip label
		// when this template's ID is the equipped title, and both variants reuse the close button
		// style.
		if (isComplete)
		{
			if (SingleTon.Brother.m_BrotherInfo.m_wTitleID == this.m_pSelectedTemplate.m_wID)
			{
				if (FCGUIExtendStatic.Button(this.m_rtbtnTitleEquip._rect, this.m_srtbtnClose, StringData.StringManager_15))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					this.OnClickUnEquip();
				}
			}
			else if (FCGUIExtendStatic.Button(this.m_rtbtnTitleEquip._rect, this.m_srtbtnClose, StringData.StringManager_14))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				this.OnClickEquip();
			}
		}
		FCGUIExtendStatic.DrawTexture(this.m_imgCurrDifficulty._rect, this.m_srtDifficulty[(int)this.m_pSelectedTemplate.m_Difficulty]);
		GUI.Label(this.m_rtlabelTotalPointStatic._rect, StringData.StringManager_12, GlobalData.GetGUIStyle(eGUIStyle.Text1));
		// The record with ID 0 supplies the total points, and "0" is shown when that record is
		// absent.
		Achievement totalAchievement = SingleTon.MyChar.m_AchievementList.GetAchievement(0);
		if (totalAchievement != null)
		{
			GUI.Label(this.m_rtlabelTotalPoint._rect, totalAchievement.m_biAchievementAccumValue.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
		}
		else
		{
			GUI.Label(this.m_rtlabelTotalPoint._rect, "0", GlobalData.GetGUIStyle(eGUIStyle.Text1));
		}
		GUI.Label(this.m_rtlabelTotalAchieveStatic._rect, StringData.StringManager_13, GlobalData.GetGUIStyle(eGUIStyle.Text1));
		FCGUIExtendStatic.DrawTexture(this.m_rtimgTotalAchieveBG._rect, this.m_srtimgTotalAchieveBG);
		// The total bar uses the completed count over the template count. For example, 12 of 48 on
		// a 200-pixel bar gives a width of 50.
		int wCompleteCount = (int)SingleTon.MyChar.m_AchievementList.m_wCompleteCount;
		int count = GlobalData.g_AchievementTemplateMgr.GetCount();
		float totalBarWidth = (float)wCompleteCount / (float)count * this.m_rtimgTotalAchieveBar._rect.width;
		Rect totalBarRect = this.m_rtimgTotalAchieveBar._rect;
		totalBarRect.width = totalBarWidth;
		FCGUIExtendStatic.DrawTexture(totalBarRect, this.m_srtimgTotalAchieveBar);
		GUI.Label(this.m_rtlabelTotalAchieveStatus._rect, wCompleteCount.ToString() + "/" + count.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text1));
	}
	/// <summary>
	/// Reuses a GameObject named UIAchievement if one exists, otherwise creates it. Each call adds
	/// another RSGuiPopUp component to that object, set up with this window's owner and a height of
	/// 50.
	/// </summary>
	private void OnPopUpMsg(string strMsg)
	{
		GameObject gameObject = GameObject.Find("UIAchievement");
		if (gameObject == null)
		{
			gameObject = new GameObject("UIAchievement");
		}
		RSGuiPopUp popUp = gameObject.AddComponent<RSGuiPopUp>();
		popUp.SetUpInfo(3, this.m_pOwner, strMsg, true);
		popUp.SetHeight(50f);
	}
	/// <summary>
	/// Only clears the parent's flag, so the selection and scroll position remain for the next time
	/// the window opens.
	/// </summary>
	public void OnClickClose()
	{
		if (this.m_pParent != null)
		{
			this.m_pParent.m_bShowAchievementPopUp = false;
		}
	}
	/// <summary>
	/// Requests the selected template's ID as the new title, and does nothing when no template is
	/// selected.
	/// </summary>
	public void OnClickEquip()
	{
		if (this.m_pSelectedTemplate != null)
		{
			SingleTon.MyChar.SendCS_MY_UPDATETITLEINFO_REQ(this.m_pSelectedTemplate.m_wID);
		}
	}
	/// <summary>
	/// Sends title ID 0 in place of a template ID, and needs no selection.
	/// </summary>
	public void OnClickUnEquip()
	{
		SingleTon.MyChar.SendCS_MY_UPDATETITLEINFO_REQ(0);
	}
}
