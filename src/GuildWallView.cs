/*
 * Draws a guild wall panel with Unity's immediate-mode GUI: a title image, a framed area holding a
 * text field and send button, and a scrolling list of comments. Comments live in one ArrayList
 * that setCommentList fills sorted by descending ID and AddComment updates by pushing an entry to
 * the front. The constructor only stores the managers and owner name. OnStart must run before the
 * list is used, and initGUI before any drawing, because they create the list and load the sprites
 * and rects. OnFixedUpdate feeds drag input into the scroll position that OnOnGUINoGroup reads.
 * Sending text and fetching the list go through requests on SingleTon.MyChar.
 */
using System;
using System.Collections;
using UnityEngine;

internal class GuildWallView
{
	private RectManager m_RectManager;

	private RSGuiManager m_RSGuiMgr;

	/// <summary>
	/// Prefixed to every name registered with the RectManager, so views with different owner names
	/// register under different keys.
	/// </summary>
	private string _szOwnerName;

	private GameObject _objOwner;

	/// <summary>
	/// Null until Initialization or setCommentList runs. setCommentList keeps the caller's
	/// ArrayList itself, so sorting, AddComment and OnRelease all change that caller's list.
	/// </summary>
	private ArrayList _arCommentList;

	private VALRERENStyle _styBtnNoneSelected;

	private Rect Rect_IG_GuildWall_imgWnd_Title;

	private VALRERENSprite tex_IG_GuildWall_imgWnd_Title;

	private Rect Rect_IG_GuildWall_imgWnd_InnerFrame;

	/// <summary>
	/// Both scroll rects are registered with zero size in initGUI, so their real values come from
	/// the RectManager entry. This one is the content rect and the other is the visible viewport.
	/// </summary>
	private CRect _IG_GuildWallWallList_rectScrollViewRect;

	private CRect _IG_GuildWallWallList_rectScroll;

	/// <summary>
	/// Shared state: OnDragScrollView changes it by reference during fixed updates, and
	/// BeginScrollView reads and rewrites it each GUI pass.
	/// </summary>
	private Vector2 _IG_GuildWallWallList_rect_ScrollPos;

	/// <summary>
	/// Set to the comment whose row was last clicked.
	/// </summary>
	private GuildComment _IG_GuildWall_WallList_pSelectedTemplate;

	/// <summary>
	/// Template for the first row; its height plus 5 is the vertical pitch between rows.
	/// </summary>
	private Rect Rect_IG_GuildWall_WallList_btnList;

	private Rect Rect_IG_GuildWall_btnWallList_delcomment;

	private Rect Rect_IG_GuildWall_txtWallList_Date_splitbar;

	private Rect Rect_IG_GuildWall_txtWallList_Name_splitbar;

	private Rect Rect_IG_GuildWall_txtWallList_Text_splitbar;

	private Rect Rect_IG_GuildWall_txtWallList_Date;

	private Rect Rect_IG_GuildWall_txtWallList_Name;

	private Rect Rect_IG_GuildWall_txtWallList_Text;

	private Rect Rect_IG_GuildWall_edittxt_GuildWall_Input;

	private string _szInputWallText;

	private Rect Rect_IG_GuildWall_btn_WallList_Text;

	private VALRERENSprite m_pWhiteLine;

	private VALRERENSprite m_pWindow_Inbox;

	private VALRERENStyle Style_Button;

	public GuildWallView(RectManager RectManager, RSGuiManager RSGuiMgr, GameObject _objOwner, string szOwnerName = "")
	{
		InitWithInstance(RectManager, RSGuiMgr, _objOwner, szOwnerName);
	}

	public void InitWithInstance(RectManager RectManager, RSGuiManager RSGuiMgr, GameObject _objOwner, string szOwnerName)
	{
		_szOwnerName = szOwnerName;
		m_RectManager = RectManager;
		m_RSGuiMgr = RSGuiMgr;
	}

	/// <summary>
	/// Needs a non-null list (OnStart or setCommentList first). It removes only the first entry
	/// with the same m_dwID, then inserts the new one at index 0. Example: IDs [9,7,3] plus a
	/// comment with ID 7 gives [7,9,3], so the front is the latest added, not the highest ID.
	/// </summary>
	public void AddComment(GuildComment refGuildComment)
	{
		// The count is read once; breaking right after RemoveAt keeps the loop from using the
		// stale count on the shorter list.
		for (int count = _arCommentList.Count, i = 0; i < count; i++)
		{
			GuildComment guildComment = (GuildComment)_arCommentList[i];
			if (guildComment.m_dwID == refGuildComment.m_dwID)
			{
                _arCommentList.RemoveAt(i);
				break;
			}
		}
		_arCommentList.Insert(0, refGuildComment);
	}

	public void setCommentList(ArrayList refGuildCommentList)
	{
		_arCommentList = refGuildCommentList;
		// Sorts in place, highest m_dwID first, so the newest IDs show at the top.
		_arCommentList.Sort(new CommentListComparer());
	}

	/// <summary>
	/// Example: owner name "Home" turns "_IG_GuildWallWallList_rectScroll" into
	/// "Home_IG_GuildWallWallList_rectScroll"; with the default empty owner the name is unchanged.
	/// </summary>
	protected string AddOwnerName(string szText)
	{
		return _szOwnerName + szText;
	}

	protected void Initialization()
	{
		_arCommentList = new ArrayList();
		_szInputWallText = string.Empty;
		_styBtnNoneSelected = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "Frame_Bg_alpha", "Frame_Bg_alpha", null);
	}

	/// <summary>
	/// All sizes are reference values scaled through CalScreenWidth and CalScreenHeight. The text
	/// field, send button and row rects are placed relative to the inner frame or scroll content,
	/// not the screen.
	/// </summary>
	public void initGUI()
	{
		m_pWindow_Inbox = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
		m_pWhiteLine = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_blackbox_line", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
		Style_Button = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild, "button_S", "button_S_effect", null);
		Rect_IG_GuildWall_imgWnd_Title = new Rect(GlobalData.CalScreenWidth(20f), GlobalData.CalScreenHeight(12f), GlobalData.CalScreenWidth(89f), GlobalData.CalScreenHeight(27f));
		tex_IG_GuildWall_imgWnd_Title = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Guild Wall", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Guild);
		Rect_IG_GuildWall_imgWnd_InnerFrame = new Rect(GlobalData.CalScreenWidth(22f), GlobalData.CalScreenHeight(56.000004f), GlobalData.CalScreenWidth(695f), GlobalData.CalScreenHeight(311f));
		_IG_GuildWallWallList_rectScrollViewRect = m_RectManager.RegisterRect(AddOwnerName("_IG_GuildWallWallList_rectScrollViewRect"), 0f, 0f, 0f, 0f);
		_IG_GuildWallWallList_rectScroll = m_RectManager.RegisterRect(AddOwnerName("_IG_GuildWallWallList_rectScroll"), 0f, 0f, 0f, 0f);
		Rect_IG_GuildWall_WallList_btnList = new Rect(GlobalData.CalScreenWidth(10.476022f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(685f), GlobalData.CalScreenHeight(45f));
		Rect_IG_GuildWall_txtWallList_Date = new Rect(GlobalData.CalScreenWidth(4.6519575f), GlobalData.CalScreenHeight(5.699112f), GlobalData.CalScreenWidth(93.71614f), GlobalData.CalScreenHeight(33.333332f));
		Rect_IG_GuildWall_txtWallList_Name = new Rect(GlobalData.CalScreenWidth(104.79004f), GlobalData.CalScreenHeight(7.078942f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(33.333332f));
		Rect_IG_GuildWall_txtWallList_Text = new Rect(GlobalData.CalScreenWidth(222.02206f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(462.79504f), GlobalData.CalScreenHeight(50f));
		Rect_IG_GuildWall_txtWallList_Date_splitbar = new Rect(GlobalData.CalScreenWidth(101.00351f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(50f));
		Rect_IG_GuildWall_txtWallList_Name_splitbar = new Rect(GlobalData.CalScreenWidth(213.01929f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(50f));
		Rect_IG_GuildWall_txtWallList_Text_splitbar = new Rect(GlobalData.CalScreenWidth(718.10443f), GlobalData.CalScreenHeight(0f), GlobalData.CalScreenWidth(1f), GlobalData.CalScreenHeight(50f));
		Rect_IG_GuildWall_btnWallList_delcomment = new Rect(GlobalData.CalScreenWidth(695.6085f), GlobalData.CalScreenHeight(17.517162f), GlobalData.CalScreenWidth(80.368706f), GlobalData.CalScreenHeight(36.515076f));
		Rect_IG_GuildWall_edittxt_GuildWall_Input = new Rect(GlobalData.CalScreenWidth(11.735515f), GlobalData.CalScreenHeight(266.28458f), GlobalData.CalScreenWidth(531.0221f), GlobalData.CalScreenHeight(38.31222f));
		Rect_IG_GuildWall_btn_WallList_Text = new Rect(GlobalData.CalScreenWidth(553.7342f), GlobalData.CalScreenHeight(263.3873f), GlobalData.CalScreenWidth(133.11148f), GlobalData.CalScreenHeight(45.04296f));
	}

	/// <summary>
	/// After this the sprites, style and scroll rects are null, so initGUI must run again before
	/// OnOnGUINoGroup draws.
	/// </summary>
	public void finalizeGUI()
	{
		m_pWhiteLine = null;
		m_pWindow_Inbox = null;
		Style_Button = null;
		_IG_GuildWallWallList_rectScrollViewRect = null;
		_IG_GuildWallWallList_rectScroll = null;
	}

	public void GuildWall_OnOnGUIHide()
	{
		
	}

	public void GuildWall_OnUpdate(float fDelTime)
	{
		
	}

	public void GuildWall_OnFixedUpdate(float fDelTime)
	{
		
	}

	public void GuildWall_OnOnGUI()
	{
		FCGUIExtendStatic.DrawTexture(Rect_IG_GuildWall_imgWnd_Title, tex_IG_GuildWall_imgWnd_Title);
		FCGUIExtendStatic.DrawTexture(Rect_IG_GuildWall_imgWnd_InnerFrame, m_pWindow_Inbox);
		// Everything drawn until EndGroup is positioned relative to the inner frame's top-left
		// corner.
		FCGUIExtendStatic.BeginGroup(Rect_IG_GuildWall_imgWnd_InnerFrame);
		// PC uses the default text field style; other platforms use the TextField2 style. Typing
		// is capped at 29 characters either way.
		if (GlobalData.g_SystemInfo.IsPcFlatform())
		{
			_szInputWallText = GUI.TextField(Rect_IG_GuildWall_edittxt_GuildWall_Input, _szInputWallText, 29);
		}
		else
		{
			_szInputWallText = GUI.TextField(Rect_IG_GuildWall_edittxt_GuildWall_Input, _szInputWallText, 29, GlobalData.GetGUIStyle(eGUIStyle.TextField2));
		}
		if (FCGUIExtendStatic.Button(Rect_IG_GuildWall_btn_WallList_Text, Style_Button, StringData.GetStringData(StringData.UICommunity_30)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			string text = _szInputWallText;
			int length = text.Length;
			// Empty text shows one popup message and text over 50 characters shows another;
			// neither sends anything or clears the field.
			if (length == 0)
			{
				string stringData = StringData.GetStringData(StringData.UIOtherHome_5);
				SingleTon.MyChar.OnPopupMessage(stringData);
			}
			else if (length > 50)
			{
				string stringData2 = StringData.GetStringData(StringData.UIOtherHome_6);
				SingleTon.MyChar.OnPopupMessage(stringData2);
			}
			else
			{
				REQ_ADDGUILDCOMMENT(text);
				// The field is cleared as soon as the request is sent; the comment list is not
				// changed here.
				_szInputWallText = string.Empty;
			}
		}
		FCGUIExtendStatic.EndGroup();
	}

	protected void REQ_ADDGUILDCOMMENT(string szMessage)
	{
		SingleTon.MyChar.SendCS_RL_ADDGUILDCOMMENT_REQ(szMessage);
	}

	protected void REQ_GUILDCOMMENTLIST(byte bPage)
	{
		SingleTon.MyChar.SendCS_RL_GUILDCOMMENTLIST_REQ(bPage);
	}

	private void OnDragScrollView()
	{
		// The scroll viewport is relative to the inner frame group, so the frame's x and y are
		// added. For example, a viewport x of 10 inside a frame at x 22 is tested at 32.
		GlobalData.OnDragList(new Rect(_IG_GuildWallWallList_rectScroll.rect.x + Rect_IG_GuildWall_imgWnd_InnerFrame.x, _IG_GuildWallWallList_rectScroll.rect.y + Rect_IG_GuildWall_imgWnd_InnerFrame.y, _IG_GuildWallWallList_rectScroll.rect.width, _IG_GuildWallWallList_rectScroll.rect.height), ref _IG_GuildWallWallList_rect_ScrollPos, false, 0);
	}

	public void OnStart()
	{
		Initialization();
	}

	public void OnHide()
	{
		GuildWall_OnOnGUIHide();
		// Asks for page 1 only when the list exists but is empty; a null list (before OnStart)
		// sends no request.
		if (_arCommentList != null && _arCommentList.Count == 0)
		{
			REQ_GUILDCOMMENTLIST(1);
		}
	}

	public void OnUpdate(float fDelTime)
	{
		GuildWall_OnUpdate(fDelTime);
	}

	public void OnFixedUpdate(float fDelTime)
	{
		GuildWall_OnFixedUpdate(fDelTime);
		// Drag handling runs every fixed step, after the per-frame hook.
		OnDragScrollView();
	}

	public void OnOnGUI()
	{
		GuildWall_OnOnGUI();
	}

	/// <summary>
	/// Reads Count with no null check, so OnStart or setCommentList must have run first.
	/// </summary>
	public void OnOnGUINoGroup()
	{
		ArrayList arrayList = _arCommentList;
		int count = arrayList.Count;
		if (count != 0)
		{
			// Row pitch. Example: a scaled row height of 45 gives 50 per row, and 10 comments give
			// a content height of 500.
			float num = Rect_IG_GuildWall_WallList_btnList.height + 5f;
			Rect rect = Rect_IG_GuildWall_WallList_btnList;
			Rect rect2 = Rect_IG_GuildWall_txtWallList_Date;
			Rect rect3 = Rect_IG_GuildWall_txtWallList_Name;
			Rect rect4 = Rect_IG_GuildWall_txtWallList_Text;
			Rect rect5 = Rect_IG_GuildWall_txtWallList_Date_splitbar;
			Rect rect6 = Rect_IG_GuildWall_txtWallList_Name_splitbar;
			Rect rect7 = Rect_IG_GuildWall_txtWallList_Text_splitbar;
			Rect rect8 = Rect_IG_GuildWall_btnWallList_delcomment;
			Rect rect9 = _IG_GuildWallWallList_rectScrollViewRect.rect;
			// Falls back to a width of 100 when the registered content rect has no width. The
			// height is always replaced by pitch times count just after.
			if (rect9.width == 0f)
			{
				rect9.width = 100f;
			}
			if (rect9.height == 0f)
			{
				rect9.height = 100f;
			}
			rect9.height = num * (float)count;
			_IG_GuildWallWallList_rect_ScrollPos = FCGUIExtendStatic.BeginScrollView(_IG_GuildWallWallList_rectScroll.rect, _IG_GuildWallWallList_rect_ScrollPos, rect9);
			int startIndex = 0;
			int endIndex = 0;
			// Only the rows from startIndex up to, but not including, endIndex are drawn. The
			// returned offset shifts every row rect down so the first drawn row sits at its place
			// in the content.
			float num2 = StringManager.OptimizeScrollList(ref num, ref _IG_GuildWallWallList_rect_ScrollPos, count, out startIndex, out endIndex, 7);
			rect.y += num2;
			rect2.y += num2;
			rect3.y += num2;
			rect4.y += num2;
			rect5.y += num2;
			rect6.y += num2;
			rect7.y += num2;
			rect8.y += num2;
			VALRERENStyle style_Button_Alpha = _styBtnNoneSelected;
			// Each row reuses the same rect copies, moved down by one pitch at the end of the loop
			// body.
			for (int i = startIndex; i < endIndex; i++)
			{
				GuildComment guildComment = (GuildComment)arrayList[i];
				// The continue skips the y advance too, so the next comment is drawn in the slot
				// this entry would have used.
				if (guildComment == null)
				{
					continue;
				}
				// A button covering the whole row is drawn before the labels, so they appear on
				// top of it; clicking it selects the comment.
				if (FCGUIExtendStatic.Button(rect, style_Button_Alpha, null))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					_IG_GuildWall_WallList_pSelectedTemplate = guildComment;
				}
				RSTime createTime = guildComment.m_CreateTime;
				// Numbers are not zero-padded, so a month of 3 prints as "3". The time goes on a
				// second line of the same label.
				string text = $"{createTime.m_wYear}-{createTime.m_wMonth}-{createTime.m_wDay}";
				string text2 = $"\n{createTime.m_wHour}:{createTime.m_wMinute}:{createTime.m_wSecond}";
				string szWriterName = guildComment.m_szWriterName;
				string szMessage = guildComment.m_szMessage;
				// The player's own comments use the Text33 style; everyone else's use Text1.
				if (guildComment.m_dwWriterID == SingleTon.MyChar.m_dwObjectID)
				{
					GUIStyle gUIStyle = GlobalData.GetGUIStyle(eGUIStyle.Text33);
					GUI.Label(rect2, text + text2, gUIStyle);
					GUI.Label(rect3, szWriterName, gUIStyle);
					GUI.Label(rect4, szMessage, gUIStyle);
				}
				else
				{
					GUI.Label(rect2, text + text2, GlobalData.GetGUIStyle(eGUIStyle.Text1));
					GUI.Label(rect3, szWriterName, GlobalData.GetGUIStyle(eGUIStyle.Text1));
					GUI.Label(rect4, szMessage, GlobalData.GetGUIStyle(eGUIStyle.Text1));
				}
				FCGUIExtendStatic.DrawTexture(rect5, m_pWhiteLine);
				FCGUIExtendStatic.DrawTexture(rect6, m_pWhiteLine);
				FCGUIExtendStatic.DrawTexture(rect7, m_pWhiteLine);
				if (FCGUIExtendStatic.Button(rect8, Style_Button, null))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					if (_IG_GuildWall_WallList_pSelectedTemplate != null)
					{
					}
				}
				rect.y += num;
				rect2.y += num;
				rect3.y += num;
				rect4.y += num;
				rect5.y += num;
				rect6.y += num;
				rect7.y += num;
				rect8.y += num;
			}
			FCGUIExtendStatic.EndScrollView();
		}
	}

	public void OnRelease()
	{
		if (_arCommentList != null)
		{
			// If the list came from setCommentList, this empties the caller's ArrayList as well.
			_arCommentList.Clear();
		}
	}
    /// <summary>
    /// Orders comments by descending m_dwID by negating the ascending comparison. Example: IDs 3,
    /// 9, 7 sort to 9, 7, 3. If either side is null, the pair is reported as equal.
    /// </summary>
    public class CommentListComparer : IComparer
    {
        #region IComparer Member
        public CommentListComparer()
        {
        }

        int IComparer.Compare(object x, object y)
        {
            GuildComment t1, t2;
            t1 = (GuildComment)x; t2 = (GuildComment)y;
            if (t1 != null && t2 != null)
            {
                return -t1.m_dwID.CompareTo(t2.m_dwID);
            }
            return 0;
        }
        #endregion
    }
}
