/*
 * Draws a guild ranking panel in two GUI passes: one for the title, inner frame, paging buttons
 * and page label, and one for a scrolling list of rank rows. The caller must run OnStart first,
 * which creates an empty list, sets page 1 and makes the row style. initGUI must also run before
 * drawing, to build the sprites, styles and rects. The rank list and current page come only from
 * setRankList and setNowPage; the paging buttons just send requests through SingleTon.MyChar and
 * never change the shown page themselves. OnFixedUpdate feeds drag input into the scroll position
 * that OnOnGUINoGroup reads, finalizeGUI drops the GUI resources and OnRelease empties the list.
 */
using System;
using System.Collections;
using UnityEngine;

internal class GuildRankView
	{
		private RectManager m_RectManager;

		private RSGuiManager m_RSGuiMgr;

		/// <summary>
		/// Prefix that AddOwnerName puts before every key registered with m_RectManager; the
		/// default empty string leaves the keys bare.
		/// </summary>
		private string _szOwnerName;

		/// <summary>
		/// Holds GuildRank entries, cast one per row while drawing. setRankList stores the caller's
		/// ArrayList reference itself, so both sides share one list object.
		/// </summary>
		private ArrayList _arRankList;

		/// <summary>
		/// Page shown in the label and used as the base for the arrow requests; the arrows keep
		/// their requests within 1..100.
		/// </summary>
		private byte _bNowPage;

		/// <summary>
		/// One style shared by every row button, so rows have no selected look.
		/// </summary>
		private VALRERENStyle _styBtnNoneSelected;

		private VALRERENSprite m_pWindow_Inbox;

		private VALRERENStyle m_pLeftArrow;

		private VALRERENStyle m_pRightArrow;

		private Rect Rect_IG_GuildRank_imgWnd_Title;

		private VALRERENSprite tex_IG_GuildRank_imgWnd_Title;

		private Rect Rect_IG_GuildRank_imgWnd_InnerFrame;

		/// <summary>
		/// Content rect of the scroll view. Only its width is used; the height is replaced each
		/// frame by the total height of the rows.
		/// </summary>
		private CRect _IG_GuildRankList_rectScrollViewRect;

		/// <summary>
		/// Visible viewport of the scroll view, used both for drawing and for drag input.
		/// </summary>
		private CRect _IG_GuildRankList_rectScroll;

		/// <summary>
		/// Scroll offset written by OnDragScrollView and by BeginScrollView, and read by
		/// OptimizeScrollList to pick the visible rows.
		/// </summary>
		private Vector2 _IG_GuildRankWallList_rect_ScrollPos;

		/// <summary>
		/// Row-relative template rects: each row copies them and shifts only their y, so their x
		/// and width set the columns.
		/// </summary>
		private Rect Rect_IG_GuildRank_WallList_btnList;

		private VALRERENSprite m_pWhiteLine;

		private Rect Rect_IG_GuildRank_txtWallList_Rank_splitbar;

		private Rect Rect_IG_GuildRank_txtWallList_Point_splitbar;

		private Rect Rect_IG_GuildRank_txtWallList_Name_splitbar;

		private Rect Rect_IG_GuildRank_txtWallList_Count_splitbar;

		private Rect Rect_IG_GuildRank_txtWallList_Rank;

		private Rect Rect_IG_GuildRank_txtWallList_Point;

		private Rect Rect_IG_GuildRank_txtWallList_Name;

		private Rect Rect_IG_GuildRank_txtWallList_Count;

		private Rect Rect_IG_GuildRank_btn_firstPage;

		private Rect Rect_IG_GuildRank_btn_myGuildRank;

		private Rect Rect_IG_GuildRank_btn_LeftPage;

		private Rect Rect_IG_GuildRank_btn_RightPage;

		private Rect Rect_IG_GuildRank_btn_PageLabel;

		private VALRERENStyle Style_Button;

		/// <summary>
		/// An omitted owner name means the registered keys are not prefixed.
		/// </summary>
		public GuildRankView(RectManager RectManager, RSGuiManager RSGuiMgr, string szOwnerName = "")
		{
			InitWithInstance(RectManager, RSGuiMgr, szOwnerName);
		}

		public void InitWithInstance(RectManager RectManager, RSGuiManager RSGuiMgr, string szOwnerName)
		{
			_szOwnerName = szOwnerName;
			m_RectManager = RectManager;
			m_RSGuiMgr = RSGuiMgr;
		}

		/// <summary>
		/// For example, owner "A" turns "_IG_GuildRankList_rectScroll" into
		/// "A_IG_GuildRankList_rectScroll", which keeps two owners' rects under separate keys.
		/// </summary>
		protected string AddOwnerName(string szText)
		{
			return _szOwnerName + szText;
		}

		public void setRankList(ArrayList refGuildCommentList)
		{
			_arRankList = refGuildCommentList;
		}

		/// <summary>
		/// No range check is done here; the label shows whatever byte is passed in.
		/// </summary>
		public void setNowPage(byte bNowPage)
		{
			_bNowPage = bNowPage;
		}

		/// <summary>
		/// Replaces any list given earlier by setRankList with a fresh empty one. It must run
		/// before OnOnGUINoGroup, which reads Count with no null check.
		/// </summary>
		protected void Initialization()
		{
			_arRankList = new ArrayList();
			_bNowPage = 1;
			_styBtnNoneSelected = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "Frame_Bg_alpha", "Frame_Bg_alpha");
		}

		/// <summary>
		/// Builds every sprite, style and rect the draw methods use. The layout numbers pass
		/// through GlobalData.CalScreenWidth/CalScreenHeight before they go into the Rects.
		/// </summary>
		public void initGUI()
		{
			m_pWindow_Inbox = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
			m_pLeftArrow = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "movebutton_left", "movebutton_left_effect");
			m_pRightArrow = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "movebutton_right", "movebutton_right_effect");
			Rect_IG_GuildRank_imgWnd_Title = new Rect((float)GlobalData.CalScreenWidth((float)20), (float)GlobalData.CalScreenHeight((float)12), (float)GlobalData.CalScreenWidth((float)89), (float)GlobalData.CalScreenHeight((float)27));
			tex_IG_GuildRank_imgWnd_Title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Guild Rank", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
			Rect_IG_GuildRank_imgWnd_InnerFrame = new Rect((float)GlobalData.CalScreenWidth((float)22), (float)GlobalData.CalScreenHeight(56.000004f), (float)GlobalData.CalScreenWidth((float)695), (float)GlobalData.CalScreenHeight((float)311));
			m_pWhiteLine = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_blackbox_line", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
			// Both scroll rects are registered with zero size; the size used later is whatever the
			// returned CRect's rect holds at draw time.
			_IG_GuildRankList_rectScrollViewRect = m_RectManager.RegisterRect(AddOwnerName("_IG_GuildRankList_rectScrollViewRect"), 0f, 0f, 0f, 0f);
			_IG_GuildRankList_rectScroll = m_RectManager.RegisterRect(AddOwnerName("_IG_GuildRankList_rectScroll"), 0f, 0f, 0f, 0f);
			Rect_IG_GuildRank_WallList_btnList = new Rect((float)GlobalData.CalScreenWidth((float)0), (float)GlobalData.CalScreenHeight(6.184949f), (float)GlobalData.CalScreenWidth((float)685), (float)GlobalData.CalScreenHeight((float)45));
			Rect_IG_GuildRank_txtWallList_Rank_splitbar = new Rect((float)GlobalData.CalScreenWidth(-4.899164f), (float)GlobalData.CalScreenHeight((float)0), (float)GlobalData.CalScreenWidth((float)1), (float)GlobalData.CalScreenHeight(54.000008f));
			Rect_IG_GuildRank_txtWallList_Point_splitbar = new Rect((float)GlobalData.CalScreenWidth(44.97072f), (float)GlobalData.CalScreenHeight((float)0), (float)GlobalData.CalScreenWidth((float)1), (float)GlobalData.CalScreenHeight(54.000008f));
			Rect_IG_GuildRank_txtWallList_Name_splitbar = new Rect((float)GlobalData.CalScreenWidth(122.24172f), (float)GlobalData.CalScreenHeight((float)0), (float)GlobalData.CalScreenWidth((float)1), (float)GlobalData.CalScreenHeight(54.000008f));
			Rect_IG_GuildRank_txtWallList_Count_splitbar = new Rect((float)GlobalData.CalScreenWidth(574.5996f), (float)GlobalData.CalScreenHeight((float)0), (float)GlobalData.CalScreenWidth((float)1), (float)GlobalData.CalScreenHeight(54.000008f));
			Rect_IG_GuildRank_txtWallList_Rank = new Rect((float)GlobalData.CalScreenWidth((float)0), (float)GlobalData.CalScreenHeight((float)9), (float)GlobalData.CalScreenWidth(37.40129f), (float)GlobalData.CalScreenHeight((float)40));
			Rect_IG_GuildRank_txtWallList_Point = new Rect((float)GlobalData.CalScreenWidth(18.16135f), (float)GlobalData.CalScreenHeight((float)9), (float)GlobalData.CalScreenWidth(97.41808f), (float)GlobalData.CalScreenHeight((float)40));
			Rect_IG_GuildRank_txtWallList_Name = new Rect((float)GlobalData.CalScreenWidth(136.7096f), (float)GlobalData.CalScreenHeight((float)9), (float)GlobalData.CalScreenWidth((float)300), (float)GlobalData.CalScreenHeight((float)40));
			Rect_IG_GuildRank_txtWallList_Count = new Rect((float)GlobalData.CalScreenWidth(564.0728f), (float)GlobalData.CalScreenHeight((float)9), (float)GlobalData.CalScreenWidth(111.9101f), (float)GlobalData.CalScreenHeight(39.975f));
			Rect_IG_GuildRank_btn_firstPage = new Rect((float)GlobalData.CalScreenWidth(33.96274f), (float)GlobalData.CalScreenHeight((float)369), (float)GlobalData.CalScreenWidth((float)100), (float)GlobalData.CalScreenHeight((float)45));
			Rect_IG_GuildRank_btn_myGuildRank = new Rect((float)GlobalData.CalScreenWidth(584.4074f), (float)GlobalData.CalScreenHeight((float)369), (float)GlobalData.CalScreenWidth((float)100), (float)GlobalData.CalScreenHeight((float)45));
			Rect_IG_GuildRank_btn_LeftPage = new Rect((float)GlobalData.CalScreenWidth(231.0842f), (float)GlobalData.CalScreenHeight((float)369), (float)GlobalData.CalScreenWidth((float)39), (float)GlobalData.CalScreenHeight((float)39));
			Rect_IG_GuildRank_btn_RightPage = new Rect((float)GlobalData.CalScreenWidth(442.3402f), (float)GlobalData.CalScreenHeight((float)369), (float)GlobalData.CalScreenWidth((float)39), (float)GlobalData.CalScreenHeight((float)39));
			Rect_IG_GuildRank_btn_PageLabel = new Rect((float)GlobalData.CalScreenWidth(327.6066f), (float)GlobalData.CalScreenHeight(370.1948f), (float)GlobalData.CalScreenWidth(43.31528f), (float)GlobalData.CalScreenHeight(39.82888f));
			Style_Button = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "button_S", "button_S_effect");
		}

		/// <summary>
		/// Only the sprites, styles and CRect references are cleared; the plain Rects and
		/// _styBtnNoneSelected stay. initGUI must run again before any further drawing or
		/// OnFixedUpdate, since OnDragScrollView reads _IG_GuildRankList_rectScroll.rect.
		/// </summary>
		public void finalizeGUI()
		{
			tex_IG_GuildRank_imgWnd_Title = null;
			m_pLeftArrow = null;
			m_pRightArrow = null;
			m_pWhiteLine = null;
			m_pWindow_Inbox = null;
			_IG_GuildRankList_rectScrollViewRect = null;
			_IG_GuildRankList_rectScroll = null;
			Style_Button = null;
		}

		/// <summary>
		/// Empty hook, reached through OnHide.
		/// </summary>
		public void GuildRank_OnOnGUIHide()
		{
		}

		public void GuildRank_OnUpdate(float fDelTime)
		{
		}

		public void GuildRank_OnFixedUpdate(float fDelTime)
		{
		}

		/// <summary>
		/// Each button sends a server request or does nothing; the page and list on screen change
		/// only when setNowPage and setRankList are called later.
		/// </summary>
		public void GuildRank_OnOnGUI()
		{
			FCGUIExtendStatic.DrawTexture(Rect_IG_GuildRank_imgWnd_Title, tex_IG_GuildRank_imgWnd_Title);
			FCGUIExtendStatic.DrawTexture(Rect_IG_GuildRank_imgWnd_InnerFrame, m_pWindow_Inbox);
			if (FCGUIExtendStatic.Button(Rect_IG_GuildRank_btn_firstPage, Style_Button, StringData.GetStringData(StringData.UICommunity_22)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				REQ_GUILDRANKLIST(1);
			}
			if (FCGUIExtendStatic.Button(Rect_IG_GuildRank_btn_myGuildRank, Style_Button, StringData.GetStringData(StringData.StringManager_40)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// Asks for the rank of the player's own guild, using the ID in
				// SingleTon.MyChar.m_MyGuild.
				REQ_GUILDMYGUILDRANK(SingleTon.MyChar.m_MyGuild.m_dwID);
			}
			if (FCGUIExtendStatic.Button(Rect_IG_GuildRank_btn_LeftPage, m_pLeftArrow, null))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// On page 1 the left arrow still plays the sound but sends no request.
				if (_bNowPage > 1)
				{
					REQ_GUILDRANKLIST((byte)(_bNowPage - 1));
				}
			}
			if (FCGUIExtendStatic.Button(Rect_IG_GuildRank_btn_RightPage, m_pRightArrow, null))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// The right arrow stops at page 100: on page 99 it requests 100, and on page 100
				// it sends nothing. The byte cast never wraps because the sum is at most 100.
				if (_bNowPage < 100)
				{
					REQ_GUILDRANKLIST((byte)(_bNowPage + 1));
				}
			}
			// The label is the current page over a fixed 100, for example "3/100".
			byte bMaxpageNum = 100;
			string szText = _bNowPage + "/" + bMaxpageNum;
			GUI.Label(Rect_IG_GuildRank_btn_PageLabel, szText, GlobalData.GetGUIStyle(eGUIStyle.Text7));
		}

		private void OnDragScrollView()
		{
			// Passes the scroll position by ref so GlobalData.OnDragList can move it; the next
			// list draw then reads the new value.
			GlobalData.OnDragList(_IG_GuildRankList_rectScroll.rect, ref _IG_GuildRankWallList_rect_ScrollPos, false, 0);
		}

		public void OnStart()
		{
			Initialization();
		}

		public void OnHide()
		{
			GuildRank_OnOnGUIHide();
		}

		public void OnUpdate(float fDelTime)
		{
			GuildRank_OnUpdate(fDelTime);
		}

		public void OnFixedUpdate(float fDelTime)
		{
			// The hook runs first, then drag handling updates the scroll position.
			GuildRank_OnFixedUpdate(fDelTime);
			OnDragScrollView();
		}

		public void OnOnGUI()
		{
			GuildRank_OnOnGUI();
		}

		/// <summary>
		/// Draws the rank rows inside a scroll view and only lays out the rows that
		/// OptimizeScrollList reports as visible. Nothing is drawn, not even the scroll view, when
		/// the list is empty.
		/// </summary>
		public void OnOnGUINoGroup()
		{
			ArrayList arGuildRankList = _arRankList;
			if (arGuildRankList.Count != 0)
			{
				// Row step is the row button height plus 5 of spacing. For example, a height of 45
				// gives a step of 50.
				float fListHeight = Rect_IG_GuildRank_WallList_btnList.height + 5f;
				Rect rtButtonRect = Rect_IG_GuildRank_WallList_btnList;
				Rect rtTextRect_Rank = Rect_IG_GuildRank_txtWallList_Rank;
				Rect rtTextRect_Point = Rect_IG_GuildRank_txtWallList_Point;
				Rect rtTextRect_Name = Rect_IG_GuildRank_txtWallList_Name;
				Rect rtTextRect_Count = Rect_IG_GuildRank_txtWallList_Count;
				Rect rtImage_Rank_splitbar = Rect_IG_GuildRank_txtWallList_Rank_splitbar;
				Rect rtImage_Point_splitbar = Rect_IG_GuildRank_txtWallList_Point_splitbar;
				Rect rtImage_Name_splitbar = Rect_IG_GuildRank_txtWallList_Name_splitbar;
				Rect rtImage_Count_Splitbar = Rect_IG_GuildRank_txtWallList_Count_splitbar;
				Rect rtScorllRect = _IG_GuildRankList_rectScrollViewRect.rect;
				// A zero-width content rect is widened to 100 before use.
				if (rtScorllRect.width == 0f)
				{
					rtScorllRect.width = 100f;
				}
				if (rtScorllRect.height == 0f)
				{
					rtScorllRect.height = 100f;
				}
				// Content height covers every row. With a step of 50 and 10 entries it is 500,
				// which sets how far the view can scroll.
				rtScorllRect.height = fListHeight * (float)arGuildRankList.Count;
				_IG_GuildRankWallList_rect_ScrollPos = FCGUIExtendStatic.BeginScrollView(_IG_GuildRankList_rectScroll.rect, _IG_GuildRankWallList_rect_ScrollPos, rtScorllRect);
				int nScrollMin = 0;
				int nScrollMax = 0;
				// Returns the index range [nScrollMin, nScrollMax) to draw and the y of the first
				// drawn row. That y is added to every template rect below, so rows hidden above
				// the viewport are skipped without leaving a gap.
				float fScrollYPos = StringManager.OptimizeScrollList(ref fListHeight, ref _IG_GuildRankWallList_rect_ScrollPos, arGuildRankList.Count, out nScrollMin, out nScrollMax, 7);
				rtButtonRect.y += fScrollYPos;
				rtTextRect_Rank.y += fScrollYPos;
				rtTextRect_Point.y += fScrollYPos;
				rtTextRect_Name.y += fScrollYPos;
				rtTextRect_Count.y += fScrollYPos;
				rtImage_Rank_splitbar.y += fScrollYPos;
				rtImage_Point_splitbar.y += fScrollYPos;
				rtImage_Name_splitbar.y += fScrollYPos;
				rtImage_Count_Splitbar.y += fScrollYPos;
				Rect tempRect;
				VALRERENStyle fcBtnStyle = _styBtnNoneSelected;
				for (int i = nScrollMin; i < nScrollMax; i++)
				{
					// A null entry is skipped without advancing the rects, so the next entry takes
					// its slot.
					GuildRank rkGuildRank = (GuildRank)arGuildRankList[i];
					if (rkGuildRank != null)
					{
						// The row button only plays a sound; clicking a row has no other effect
						// here.
						if (FCGUIExtendStatic.Button(rtButtonRect, fcBtnStyle, null))
						{
							GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						}
						string sTextRank = rkGuildRank.m_dwRank.ToString();
						string sTextPoint = rkGuildRank.m_dwGainScore.ToString();
						string sTextName = rkGuildRank.m_szName;
						string sTextCount = rkGuildRank.m_wMemberCount.ToString();
						string sMemberStr = StringData.GetStringData(StringData.StringManager_31);
						string sPeopleStr = StringData.GetStringData(StringData.StringManager_32);
						// Gives the member label, a space, the count and then the people label,
						// for example label + " 12" + label.
						sTextCount = sMemberStr + " " + sTextCount + sPeopleStr;
						string sPointStr = StringData.GetStringData(StringData.StringManager_36);
						GUI.Label(rtTextRect_Rank, sTextRank, GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));
						GUI.Label(rtTextRect_Point, sTextPoint + sPointStr, GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));
						GUI.Label(rtTextRect_Name, sTextName, GlobalData.GetGUIStyle(eGUIStyle.Text16));
						float fNameWidth = 0f;
						GUIStyle tempStyle;
						// Gives the drawn name's width and a style. The elder name in brackets is
						// then shifted right by that width so it follows the guild name.
						StringManager.getPositionLevel(ref sTextName, 0, ref fNameWidth, out tempStyle);
						tempRect = rtTextRect_Name;
						tempRect.x += fNameWidth;
						GUI.Label(tempRect, "[" + rkGuildRank.m_szElderName + "]", tempStyle);
						GUI.Label(rtTextRect_Count, sTextCount, GlobalData.GetGUIStyle(eGUIStyle.TEXT_WHITE_MR));
						FCGUIExtendStatic.DrawTexture(rtImage_Rank_splitbar, m_pWhiteLine);
						FCGUIExtendStatic.DrawTexture(rtImage_Point_splitbar, m_pWhiteLine);
						FCGUIExtendStatic.DrawTexture(rtImage_Name_splitbar, m_pWhiteLine);
						FCGUIExtendStatic.DrawTexture(rtImage_Count_Splitbar, m_pWhiteLine);
						// Moves every column down by one row step so the next entry draws below
						// this one.
						rtButtonRect.y += fListHeight;
						rtTextRect_Rank.y += fListHeight;
						rtTextRect_Point.y += fListHeight;
						rtTextRect_Name.y += fListHeight;
						rtTextRect_Count.y += fListHeight;
						rtImage_Rank_splitbar.y += fListHeight;
						rtImage_Point_splitbar.y += fListHeight;
						rtImage_Name_splitbar.y += fListHeight;
						rtImage_Count_Splitbar.y += fListHeight;
					}
				}
				FCGUIExtendStatic.EndScrollView();
			}
		}

		/// <summary>
		/// Clears the list in place. Because setRankList stored the caller's reference, the
		/// caller's list is emptied as well.
		/// </summary>
		public void OnRelease()
		{
			if (_arRankList != null)
			{
				_arRankList.Clear();
			}
		}

		/// <summary>
		/// Sends only the page request; the reply is not handled here and reaches this view through
		/// setRankList and setNowPage.
		/// </summary>
		private void REQ_GUILDRANKLIST(byte bPage)
		{
			SingleTon.MyChar.SendCS_IF_GUILDRANKLIST_REQ(bPage);
		}

		private void REQ_GUILDMYGUILDRANK(uint dwGuildID)
		{
			SingleTon.MyChar.SendCS_MY_MYGUILDRANK_REQ(dwGuildID);
		}
	}
