/*
 * Runs the community screen's popups: it slides three popup panels in and out, routes
 * drag-scrolling, fills in popup titles and recipients, draws the wall-permission popup, pads
 * short lists with blank rows and sends the chosen request. SetPopupType records m_bButtonType and
 * the recipient name, and OnSendBottonClick later reads the same m_eUIMode and m_bButtonType to
 * decide which request to send. Each popup has a flag and a status: 0 slides it in, 1 holds it
 * open, and 2 slides it out and then clears the flag. While a popup flag is set, g_flagGUIEnabled
 * stays false, and OnDragScroll uses that to scroll only the popup's item list.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class UICommunity
{
	/// <summary>
	/// Each call moves every active popup one step using Time.deltaTime, at a speed of
	/// CalScreenHeight(40) × 40 per second. The three blocks run independently, so more than one
	/// popup can animate in the same call.
	/// </summary>
	private void OnAnimationPopup()
	{
		if (m_flagFirstPopup)
		{
			// These run on every call while the popup is active, so the main GUI stays disabled
			// and the display stays paused for as long as the popup is open.
			GlobalData.g_flagGUIEnabled = false;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause();
			// Status 0 slides the panel down toward y = 0. The second check is not an else, so on
			// the step that reaches or passes 0 the panel is snapped to exactly 0 and moves to
			// status 1 in the same call.
			if (m_nPopupStatus1 == 0)
			{
				if (m_RectFirstPopupArea.y < (float)GlobalData.CalScreenHeight(0f))
				{
					m_RectFirstPopupArea.y += (float)GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40f;
				}
				if (m_RectFirstPopupArea.y >= (float)GlobalData.CalScreenHeight(0f))
				{
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause();
					m_RectFirstPopupArea.y = GlobalData.CalScreenHeight(0f);
					m_nPopupStatus1 = 1;
				}
			}
			// Status 2 is set elsewhere, for example by the OK button in OnViewSetWall for the
			// second popup. The panel rises until it reaches CalScreenHeight(-480). Then the flag
			// and status reset, the GUI is re-enabled and the display resumes, so the next call
			// skips this block.
			if (m_nPopupStatus1 == 2)
			{
				if (m_RectFirstPopupArea.y > (float)GlobalData.CalScreenHeight(-480f))
				{
					m_RectFirstPopupArea.y -= (float)GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40f;
				}
				else
				{
					m_RectFirstPopupArea.y = GlobalData.CalScreenHeight(-480f);
					m_flagFirstPopup = false;
					m_nPopupStatus1 = 0;
					GlobalData.g_flagGUIEnabled = true;
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume();
				}
			}
		}
		if (m_flagSecondPopup)
		{
			GlobalData.g_flagGUIEnabled = false;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause();
			if (m_nPopupStatus2 == 0)
			{
				if (m_RectSecondPopupArea.y < (float)GlobalData.CalScreenHeight(0f))
				{
					m_RectSecondPopupArea.y += (float)GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40f;
				}
				if (m_RectSecondPopupArea.y >= (float)GlobalData.CalScreenHeight(0f))
				{
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause();
					m_RectSecondPopupArea.y = GlobalData.CalScreenHeight(0f);
					m_nPopupStatus2 = 1;
				}
			}
			if (m_nPopupStatus2 == 2)
			{
				if (m_RectSecondPopupArea.y > (float)GlobalData.CalScreenHeight(-480f))
				{
					m_RectSecondPopupArea.y -= (float)GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40f;
				}
				else
				{
					m_RectSecondPopupArea.y = GlobalData.CalScreenHeight(-480f);
					m_flagSecondPopup = false;
					m_nPopupStatus2 = 0;
					SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume();
					GlobalData.g_flagGUIEnabled = true;
				}
			}
		}
		// The wanted popup is handled last, so returning here ends the method without affecting
		// the two popups above.
		if (!m_flagWantedPopup)
		{
			return;
		}
		GlobalData.g_flagGUIEnabled = false;
		SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonPause();
		if (m_nPopupStatus3 == 0)
		{
			if (m_RectWantedPopupArea.y < (float)GlobalData.CalScreenHeight(0f))
			{
				m_RectWantedPopupArea.y += (float)GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40f;
			}
			if (m_RectWantedPopupArea.y >= (float)GlobalData.CalScreenHeight(0f))
			{
				SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume();
				m_RectWantedPopupArea.y = GlobalData.CalScreenHeight(0f);
				m_nPopupStatus3 = 1;
			}
		}
		if (m_nPopupStatus3 == 2)
		{
			if (m_RectWantedPopupArea.y > (float)GlobalData.CalScreenHeight(-480f))
			{
				m_RectWantedPopupArea.y -= (float)GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40f;
				// Returning while the panel is still moving skips the closing steps below until it
				// has fully left the screen.
				return;
			}
			m_RectWantedPopupArea.y = GlobalData.CalScreenHeight(-480f);
			m_flagWantedPopup = false;
			m_nPopupStatus3 = 0;
			SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnRSGuiButtonResume();
			GlobalData.g_flagGUIEnabled = true;
		}
	}

	/// <summary>
	/// When a popup has disabled the GUI, only the second popup's item list can be dragged, and
	/// drags in other popups are ignored. Otherwise the list that scrolls depends on the current
	/// mode, and modes not listed have no drag scrolling.
	/// </summary>
	private void OnDragScroll()
	{
		if (!GlobalData.g_flagGUIEnabled)
		{
			if (m_flagSecondPopup)
			{
				GlobalData.OnDragList(m_RectItemPopupScroll, ref m_ItemPopupScrollPos, false, 1);
			}
			return;
		}
		switch (m_eUIMode)
		{
		case UICommunityMode.FRIEND:
		case UICommunityMode.HOSTILE:
		case UICommunityMode.HONOR:
			GlobalData.OnDragList(m_RectScroll, ref m_ScrollPos, false, 2);
			break;
		case UICommunityMode.WALL:
			GlobalData.OnDragList(m_RectWallListScroll, ref m_WallListScrollPos, false, 5);
			break;
		}
	}

	/// <summary>
	/// Gives each sack item a vertical offset 45 units below the previous one and sizes the popup
	/// scroll view to hold them all. For example, with 3 items the offsets are 0, 45 and 90, num
	/// ends at 135, and the view is CalScreenHeight(135) tall. With a null or empty sack the loop
	/// does not run, num stays 10, and the view is 10 units tall.
	/// </summary>
	private void OnSetInventoryItem()
	{
		ArrayList arrayList = ((SingleTon.MyChar.m_InventoryMgr.m_pSackInventory == null) ? new ArrayList() : SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList());
		float num = 10f;
		for (int i = 0; i < arrayList.Count; i++)
		{
			float num2 = (num = i * 45);
			((Item)arrayList[i]).SetItemPopupUIData(num2);
			num = num2 + 45f;
		}
		if (num > 0f)
		{
			m_RectItemPopupScrollView = new Rect(0f, 0f, GlobalData.CalScreenWidth(180f), GlobalData.CalScreenHeight(num));
		}
	}

	/// <summary>
	/// Clearing m_szRcvName first keeps a previous recipient from carrying over into the new popup.
	/// A button type a mode does not handle leaves m_szPopupTitle unchanged. HONOR mode sets only
	/// the recipient and keeps whatever title was set before.
	/// </summary>
	private void SetPopupType(byte bButtonType)
	{
		m_bButtonType = bButtonType;
		m_szRcvName = string.Empty;
		switch (m_eUIMode)
		{
		case UICommunityMode.FRIEND:
			switch (m_bButtonType)
			{
			case 4:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_69);
				break;
			case 1:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_70);
				if (m_pCurFriend != null)
				{
					m_szRcvName = m_pCurFriend.m_szName;
				}
				// For the post popup, the sack list is captured here so the popup can offer its
				// items as attachments.
				m_pPostItemList = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();
				break;
			case 2:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_47);
				if (m_pCurFriend != null)
				{
					m_szRcvName = m_pCurFriend.m_szName;
				}
				break;
			case 3:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_71);
				if (m_pCurFriend != null)
				{
					m_szRcvName = m_pCurFriend.m_szName;
				}
				break;
			}
			break;
		case UICommunityMode.HOSTILE:
			switch (m_bButtonType)
			{
			case 5:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_47);
				if (m_pCurHostile != null)
				{
					m_szRcvName = m_pCurHostile.m_szName;
				}
				break;
			case 4:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_19);
				break;
			case 0:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_72);
				if (m_pCurHostile != null)
				{
					m_szRcvName = m_pCurHostile.m_szName;
				}
				break;
			case 1:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_70);
				if (m_pCurHostile != null)
				{
					m_szRcvName = m_pCurHostile.m_szName;
				}
				m_pPostItemList = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetList();
				break;
			case 2:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_73);
				if (m_pCurHostile != null)
				{
					m_szRcvName = m_pCurHostile.m_szName;
				}
				break;
			case 3:
				m_szPopupTitle = StringData.GetStringData(StringData.Message_59);
				if (m_pCurHostile != null)
				{
					m_szRcvName = m_pCurHostile.m_szName;
				}
				break;
			}
			break;
		case UICommunityMode.HONOR:
			if (m_pCurUserInfo != null)
			{
				m_szRcvName = m_pCurUserInfo.m_szName;
			}
			break;
		case UICommunityMode.WALL:
			switch (m_bButtonType)
			{
			case 0:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_74);
				// Clearing the recipient label here leaves the label that OnViewSetWall draws
				// blank.
				m_szRecverTypeName = string.Empty;
				break;
			case 1:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_75);
				m_szRcvName = StringData.GetStringData(StringData.UICommunity_76);
				break;
			case 2:
				m_szPopupTitle = StringData.GetStringData(StringData.UICommunity_75);
				m_szRcvName = StringData.GetStringData(StringData.UICommunity_29);
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Draws the wall-permission popup. The three radio buttons set m_bWriteOption to 1, 2 or 9.
	/// </summary>
	private void OnViewSetWall()
	{
		FCGUIExtendStatic.DrawTexture(m_RectSendMsgPopup, m_TexPopup);
		FCGUIExtendStatic.DrawTexture(new Rect(GlobalData.CalScreenWidth(240f), GlobalData.CalScreenHeight(160f), GlobalData.CalScreenWidth(321f), GlobalData.CalScreenHeight(160f)), m_TexBlackFrame);
		Rect position = new Rect(GlobalData.CalScreenWidth(295f), GlobalData.CalScreenHeight(115f), GlobalData.CalScreenWidth(150f), GlobalData.CalScreenHeight(25f));
		GUI.Label(position, m_szPopupTitle, GlobalData.GetGUIStyle(eGUIStyle.Text40));
		GUI.Label(m_RectSecondPopupName, m_szRecverTypeName, GlobalData.GetGUIStyle(eGUIStyle.Text20));
		if (FCGUIExtendStatic.Button(m_RectSetWallAllBtn, m_RadioButtonStyle, null))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			m_bWriteOption = 1;
		}
		if (FCGUIExtendStatic.Button(m_RectSetWallFriendBtn, m_RadioButtonStyle, null))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			m_bWriteOption = 2;
		}
		if (FCGUIExtendStatic.Button(m_RectSetWallNotBtn, m_RadioButtonStyle, null))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			m_bWriteOption = 9;
		}
		GUI.Label(m_RectSetWallAllText, StringData.GetStringData(StringData.UICommunity_77), GlobalData.GetGUIStyle(eGUIStyle.Text3));
		GUI.Label(m_RectSetWallFriendText, StringData.GetStringData(StringData.UICommunity_78), GlobalData.GetGUIStyle(eGUIStyle.Text3));
		GUI.Label(m_RectSetWallNotText, StringData.GetStringData(StringData.UICommunity_79), GlobalData.GetGUIStyle(eGUIStyle.Text3));
		// The "on" texture is drawn after the buttons so it sits on top of the chosen one. Any
		// other option value shows no selection.
		switch (m_bWriteOption)
		{
		case 1:
			FCGUIExtendStatic.DrawTexture(m_RectSetWallAllBtn, m_TexRadioOn);
			break;
		case 2:
			FCGUIExtendStatic.DrawTexture(m_RectSetWallFriendBtn, m_TexRadioOn);
			break;
		case 9:
			FCGUIExtendStatic.DrawTexture(m_RectSetWallNotBtn, m_TexRadioOn);
			break;
		}
		// OK starts the second popup's slide-out by setting status 2. The option is sent to the
		// server only if it changed, and both option copies are updated so they stay in step.
		if (FCGUIExtendStatic.Button(m_RectSetWallOk, m_ButtonStyle, StringData.GetStringData(StringData.LoginMain_17)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			m_nPopupStatus2 = 2;
			if (SingleTon.MyChar.m_NewMyOption.m_bWrite != m_bWriteOption)
			{
				SingleTon.MyChar.m_NewMyOption.m_bWrite = m_bWriteOption;
				SingleTon.MyChar.m_MyOption.m_bWrite = m_bWriteOption;
				SingleTon.MyChar.OnSendUpdateNewOption();
			}
		}
	}

	/// <summary>
	/// Fills the rest of a list with invisible buttons so there are always at least 7 rows (3 on
	/// the wall), each 56 units tall and spaced 67 units apart. For example, 4 friends put blank
	/// rows at offsets 268, 335 and 402. A list already at the minimum draws nothing extra.
	/// </summary>
	private void OnViewEmptyList(ArrayList pList)
	{
		if (m_eUIMode != UICommunityMode.WALL)
		{
			float num = pList.Count * 67;
			Rect position = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(num), GlobalData.CalScreenWidth(669f), GlobalData.CalScreenHeight(56f));
			if (pList.Count < 7)
			{
				for (int i = 0; i < 7 - pList.Count; i++)
				{
					FCGUIExtendStatic.Button(position, m_AlphaStyle, null);
					num += 67f;
					position = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(num), GlobalData.CalScreenWidth(669f), GlobalData.CalScreenHeight(56f));
				}
			}
			return;
		}
		float num2 = pList.Count * 67;
		Rect position2 = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(num2), GlobalData.CalScreenWidth(669f), GlobalData.CalScreenHeight(56f));
		if (pList.Count < 3)
		{
			for (int j = 0; j < 3 - pList.Count; j++)
			{
				FCGUIExtendStatic.Button(position2, m_AlphaStyle, null);
				num2 += 67f;
				position2 = new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(num2), GlobalData.CalScreenWidth(669f), GlobalData.CalScreenHeight(56f));
			}
		}
	}

	/// <summary>
	/// Sets m_szMyComment to the title comment if one exists and to empty otherwise. If there is no
	/// comment manager, the current value is left unchanged.
	/// </summary>
	public void OnSetMyComment()
	{
		if (SingleTon.MyChar.m_CommentMgr != null)
		{
			m_szMyComment = string.Empty;
			if (SingleTon.MyChar.m_CommentMgr.m_flagTitleComment)
			{
				m_szMyComment = SingleTon.MyChar.m_CommentMgr.m_TitleComment.m_szMessage;
			}
		}
	}

	/// <summary>
	/// Sends the request for the popup that SetPopupType prepared, using the same mode and button
	/// type. If the target it needs is null, nothing is sent.
	/// </summary>
	public void OnSendBottonClick()
	{
		switch (m_eUIMode)
		{
		case UICommunityMode.FRIEND:
			switch (m_bButtonType)
			{
			case 4:
			{
				// A request to someone already in the friend list, matched by exact name, shows a
				// message and sends nothing. Otherwise the request goes out by name with object ID
				// 0.
				ArrayList list3 = SingleTon.MyChar.m_FriendMgr.GetList();
				for (int k = 0; k < list3.Count; k++)
				{
					Friend friend = (Friend)list3[k];
					if (friend.m_szName.Equals(m_szRcvName))
					{
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UICommunity_80));
						return;
					}
				}
				SingleTon.MyChar.OnSendRequestFriend(0u, m_szRcvName, m_szSendMessage);
				break;
			}
			case 1:
			{
				uint money = 0u;
				// Convert.ToUInt32 throws on text that is not a number, on negative values and on
				// values too large for a uint, and in those cases the post is dropped silently. A
				// null string converts to 0.
				try
				{
					money = Convert.ToUInt32(m_szItempopupMoney);
				}
				catch (Exception)
				{
					return;
				}
				// Holds up to three attached item IDs. Slots with no item stay 0.
				uint[] array = new uint[3];
				for (byte b = 0; b < m_pSlotItem.Count; b++)
				{
					array[b] = m_pSlotItem[b].m_dwID;
				}
				if (m_pCurFriend != null)
				{
					SingleTon.MyChar.OnSendPost(m_pCurFriend.m_dwObjectID, m_pCurFriend.m_szName, money, array, m_szSendMessage);
				}
				break;
			}
			case 3:
				if (m_pCurFriend != null)
				{
					_pCurrentFriend = m_pCurFriend;
					SingleTon.MyChar.OnSendRemoveFriend(_pCurrentFriend.m_dwObjectID);
				}
				break;
			case 2:
				if (m_pCurFriend != null)
				{
					SingleTon.MyChar.OnSendNewMessage(m_pCurFriend.m_dwObjectID, m_pCurFriend.m_szName, 1, 0u, m_szSendMessage);
				}
				break;
			}
			break;
		case UICommunityMode.HOSTILE:
			switch (m_bButtonType)
			{
			case 5:
				if (m_pCurHostile != null)
				{
					SingleTon.MyChar.OnSendNewMessage(m_pCurHostile.m_dwObjectID, m_pCurHostile.m_szName, 1, 0u, m_szSendMessage);
				}
				break;
			case 4:
				// Declares the target hostile by name only, with object ID 0.
				SingleTon.MyChar.OnSendMakeHostile(0u, m_szRcvName);
				break;
			case 1:
			{
				uint money2 = 0u;
				try
				{
					money2 = Convert.ToUInt32(m_szItempopupMoney);
				}
				catch (Exception)
				{
					return;
				}
				uint[] array2 = new uint[3];
				for (byte b2 = 0; b2 < m_pSlotItem.Count; b2++)
				{
					array2[b2] = m_pSlotItem[b2].m_dwID;
				}
				if (m_pCurHostile != null)
				{
					SingleTon.MyChar.OnSendPost(m_pCurHostile.m_dwObjectID, m_pCurHostile.m_szName, money2, array2, m_szSendMessage);
				}
				break;
			}
			case 2:
				if (m_pCurHostile != null)
				{
					uint reconcileMoney = 0u;
					// Invalid amount text cancels the request with the same parsing rules as the
					// post money.
					try
					{
						reconcileMoney = Convert.ToUInt32(m_szReconcileMoney);
					}
					catch (Exception)
					{
						return;
					}
					SingleTon.MyChar.SendCS_IF_REQUESTMAKEUP_REQ(m_pCurHostile.m_dwObjectID, reconcileMoney);
				}
				break;
			case 3:
				if (m_pCurHostile != null)
				{
					SingleTon.MyChar.OnSendRemoveHostile(m_pCurHostile.m_dwObjectID);
				}
				break;
			}
			break;
		case UICommunityMode.HONOR:
			if (m_bButtonType == 2 && m_pCurUserInfo != null)
			{
				// Unlike the friend and hostile cases, the honor list addresses the message by
				// account ID.
				SingleTon.MyChar.OnSendNewMessage(m_pCurUserInfo.m_dwAccountID, m_pCurUserInfo.m_szName, 1, 0u, m_szSendMessage);
			}
			break;
		case UICommunityMode.WALL:
			// Button 1 posts a comment on the player's own wall using the player's own object ID.
			// Button 0, the permission popup, sends nothing here because OnViewSetWall handles it.
			switch (m_bButtonType)
			{
			case 1:
				SingleTon.MyChar.OnSendMakeComment(0, SingleTon.MyChar.m_dwObjectID, 0u, m_szSendMessage);
				break;
			case 2:
				SingleTon.MyChar.SendCS_RL_ADDMYCOMMENT_REQ(m_szSendMessage);
				break;
			}
			break;
		}
	}
}
