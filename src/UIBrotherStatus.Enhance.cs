/*
 * Draws an item-enhancement popup and its follow-up progress/confirmation popup with Unity's
 * immediate-mode GUI, and sends item-use requests. Both views are redrawn every GUI pass and share
 * one selection state: the target item (m_pCurInvenItem), the enhancement material
 * (m_pCurEnhanceItem) and an optional sub item (m_pCurSubEnhanceItem). OnViewEnhancePopup
 * validates the selection and sets m_nEnhanceType plus the popup and process flags that
 * OnViewEnhancePopup2 reads. For type 0, OnViewEnhancePopup2 runs a timed clock animation and
 * sends the upgrade request once. SetEnhanceResult and SetEnhanceItem then supply the outcome that
 * the second popup shows.
 */
using UnityEngine;

public partial class UIBrotherStatus
{
	/// <summary>
	/// Called on every GUI pass. It uses the same Rect fields each time, so selections made by
	/// clicks only take effect on the next redraw.
	/// </summary>
	public void OnViewEnhancePopup()
	{
		// While any use-popup type is pending, every control drawn after this line is inactive, so
		// clicks cannot change the selection under that popup.
		if (this._UPT != UIBrotherStatus.eUsePopType.eUPT_NULL)
		{
			GUI.enabled = false;
		}
		else
		{
			GUI.enabled = true;
		}
		// Every later rect is relative to m_RectPopupArea until the EndGroup at the end of the
		// method. That EndGroup must stay paired with this call.
		FCGUIExtendStatic.BeginGroup(this.m_RectPopupArea);
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopup, this.m_TexEnhanceFrame);
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopupInner0.rect, this.m_TexEnhanceFrameInner);
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopupInner1.rect, this.m_TexEnhanceFrameInner);
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopupInner2.rect, this.m_TexEnhanceFrameInner);
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopupInner3.rect, this.m_TexEnhanceFrameInner);
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhanceTitle, this.m_TexEnhanceFrameText);
		// The material slot is a button only when a material is selected. Clicking it clears the
		// selection, and the label style then switches to the empty-slot style.
		if (this.m_pCurEnhanceItem != null)
		{
			if (this.m_pCurEnhanceItem.m_pItemTemplate.m_sptIconTexture == null)
			{
				this.m_pCurEnhanceItem.m_pItemTemplate.OnIconLoad(this.m_pCurEnhanceItem.m_pItemTemplate.m_szIconName);
			}
			// m_GUIStyle4 is shared with the sub-item slot, so its Normal texture is set again
			// just before each button uses it.
			this.m_GUIStyle4.Normal = this.m_pCurEnhanceItem.m_pItemTemplate.m_sptIconTexture;
			if (FCGUIExtendStatic.Button(this.m_RectEnhanceItem1, this.m_GUIStyle4, null))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				this.m_pCurEnhanceItem = null;
			}
			GUI.Label(this.m_RectEnhanceItem1Text, StringData.GetStringData(StringData.UIBrotherStatus_11), GlobalData.GetGUIStyle(eGUIStyle.Text8));
		}
		else
		{
			GUI.Label(this.m_RectEnhanceItem1Text, StringData.GetStringData(StringData.UIBrotherStatus_11), GlobalData.GetGUIStyle(eGUIStyle.Text50));
		}
		// The target item's icon is loaded lazily the first time it is missing, as with every icon
		// in this file.
		if (this.m_pCurInvenItem.m_pItemTemplate.m_sptIconTexture == null)
		{
			this.m_pCurInvenItem.m_pItemTemplate.OnIconLoad(this.m_pCurInvenItem.m_pItemTemplate.m_szIconName);
		}
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhanceItem2, this.m_pCurInvenItem.m_pItemTemplate.m_sptIconTexture);
		// The grade badge appears only for grades above zero. For example, grade 3 draws "+3".
		if (this.m_pCurInvenItem.m_nEnhanceGrade > 0)
		{
			GUI.Label(this.m_RectEnhanceItem2Grade, "+" + this.m_pCurInvenItem.m_nEnhanceGrade.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text36));
		}
		GUI.Label(this.m_RectEnhanceItem2Text, StringData.GetStringData(StringData.UIBrotherStatus_12), GlobalData.GetGUIStyle(eGUIStyle.Text1));
		if (this.m_pCurSubEnhanceItem != null)
		{
			if (this.m_pCurSubEnhanceItem.m_pItemTemplate.m_sptIconTexture == null)
			{
				this.m_pCurSubEnhanceItem.m_pItemTemplate.OnIconLoad(this.m_pCurSubEnhanceItem.m_pItemTemplate.m_szIconName);
			}
			this.m_GUIStyle4.Normal = this.m_pCurSubEnhanceItem.m_pItemTemplate.m_sptIconTexture;
			if (FCGUIExtendStatic.Button(this.m_RectEnhanceItem3, this.m_GUIStyle4, null))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				this.m_pCurSubEnhanceItem = null;
			}
			GUI.Label(this.m_RectEnhanceItem3Text, StringData.GetStringData(StringData.UIBrotherStatus_13), GlobalData.GetGUIStyle(eGUIStyle.Text8));
		}
		else
		{
			GUI.Label(this.m_RectEnhanceItem3Text, StringData.GetStringData(StringData.UIBrotherStatus_13), GlobalData.GetGUIStyle(eGUIStyle.Text33));
		}
		GUI.Label(this.m_RectEnhanceGoldText, StringData.GetStringData(StringData.UIBrotherStatus_14), GlobalData.GetGUIStyle(eGUIStyle.Text31));
		// The info text depends on the material. Reset and redistribution items each show a single
		// description. Any other material, or none, shows the four clauses about the target item.
		if (this.m_pCurInvenItem != null)
		{
			if (this.m_pCurEnhanceItem != null && this.m_pCurEnhanceItem.ESUP == Item.eSpecialUsedType.eSUT_Item_EnchantReset)
			{
				GUI.Label(this.m_txt_DownExpression.rect(), StringData.GetStringData(StringData.UIBrotherStatus_60), this.m_txt_DownExpression.style());
			}
			else if (this.m_pCurEnhanceItem != null && this.m_pCurEnhanceItem.ESUP == Item.eSpecialUsedType.eSUT_Item_RedistributionStat)
			{
				GUI.Label(this.m_txt_DownExpression.rect(), StringData.GetStringData(StringData.UIBrotherStatus_61), this.m_txt_DownExpression.style());
			}
			else
			{
				// The template type picks the clause text: 1, then 2/4/5, then 10/11. Other types
				// draw no first clause. The same three groups are used for the kind check when the
				// enhance button is pressed.
				if (this.m_pCurInvenItem.m_pItemTemplate.m_bType == 1)
				{
					GUI.Label(this.m_RectEnhanceInfoClause1, StringData.GetStringData(StringData.UIBrotherStatus_15), GlobalData.GetGUIStyle(eGUIStyle.Text23));
				}
				else if (this.m_pCurInvenItem.m_pItemTemplate.m_bType == 2 || this.m_pCurInvenItem.m_pItemTemplate.m_bType == 4 || this.m_pCurInvenItem.m_pItemTemplate.m_bType == 5)
				{
					GUI.Label(this.m_RectEnhanceInfoClause1, StringData.GetStringData(StringData.UIBrotherStatus_16), GlobalData.GetGUIStyle(eGUIStyle.Text23));
				}
				else if (this.m_pCurInvenItem.m_pItemTemplate.m_bType == 10 || this.m_pCurInvenItem.m_pItemTemplate.m_bType == 11)
				{
					GUI.Label(this.m_RectEnhanceInfoClause1, StringData.GetStringData(StringData.UIBrotherStatus_17), GlobalData.GetGUIStyle(eGUIStyle.Text23));
				}
				GUI.Label(this.m_RectEnhanceInfoContent1, StringData.GetStringData(StringData.UIBrotherStatus_18), GlobalData.GetGUIStyle(eGUIStyle.Text21));
				GUI.Label(this.m_RectEnhanceInfoClause2, StringData.GetStringData(StringData.UIBrotherStatus_19), GlobalData.GetGUIStyle(eGUIStyle.Text23));
				// The count text uses one style while enhancements remain and another once the
				// current count reaches the max. The enhance button refuses the equal case.
				if (this.m_pCurInvenItem.m_wEnhanceCurCount < this.m_pCurInvenItem.m_wEnhanceMaxCount)
				{
					GUI.Label(this.m_RectEnhanceInfoContent2, this.m_pCurInvenItem.m_szEnhanceCount, GlobalData.GetGUIStyle(eGUIStyle.Text49));
				}
				else
				{
					GUI.Label(this.m_RectEnhanceInfoContent2, this.m_pCurInvenItem.m_szEnhanceCount, GlobalData.GetGUIStyle(eGUIStyle.Text9));
				}
				GUI.Label(this.m_RectEnhanceInfoClause3, StringData.GetStringData(StringData.UIBrotherStatus_20), GlobalData.GetGUIStyle(eGUIStyle.Text23));
				// The sub-item line is drawn only for grades 1, 2 or 3. Any other grade leaves it
				// blank.
				if (this.m_pCurSubEnhanceItem != null)
				{
					if (this.m_pCurSubEnhanceItem.m_nGrade == 1)
					{
						GUI.Label(this.m_RectEnhanceInfoContent3, StringData.GetStringData(StringData.UIBrotherStatus_21), GlobalData.GetGUIStyle(eGUIStyle.Text49));
					}
					else if (this.m_pCurSubEnhanceItem.m_nGrade == 2)
					{
						GUI.Label(this.m_RectEnhanceInfoContent3, StringData.GetStringData(StringData.UIBrotherStatus_22), GlobalData.GetGUIStyle(eGUIStyle.Text4));
					}
					else if (this.m_pCurSubEnhanceItem.m_nGrade == 3)
					{
						GUI.Label(this.m_RectEnhanceInfoContent3, StringData.GetStringData(StringData.UIBrotherStatus_23), GlobalData.GetGUIStyle(eGUIStyle.Text42));
					}
				}
				GUI.Label(this.m_RectEnhanceInfoClause4, StringData.GetStringData(StringData.UIBrotherStatus_24), GlobalData.GetGUIStyle(eGUIStyle.Text23));
				// All four conditions must hold to show World_1. For example, level 30, grade 2
				// and type 1 qualifies. Level 30, grade 2 and type 10 falls to UIBrotherStatus_25.
				if (this.m_pCurInvenItem.m_pItemTemplate.m_wLevel >= 25 && this.m_pCurInvenItem.m_nEnhanceGrade >= 2 && this.m_pCurInvenItem.m_pItemTemplate.m_bType != 10 && this.m_pCurInvenItem.m_pItemTemplate.m_bType != 11)
				{
					GUI.Label(this.m_RectEnhanceInfoContent4, StringData.GetStringData(StringData.World_1), GlobalData.GetGUIStyle(eGUIStyle.Text49));
				}
				else
				{
					GUI.Label(this.m_RectEnhanceInfoContent4, StringData.GetStringData(StringData.UIBrotherStatus_25), GlobalData.GetGUIStyle(eGUIStyle.Text9));
				}
			}
		}
		// The enhance button checks in order: count exhausted, no material, material kind not
		// matching the target type, and grade 5. The first two stop the checks at once. The kind
		// and grade checks can each post a message on the same click.
		if (FCGUIExtendStatic.Button(this.m_RectEnhanceBtn1, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.CharacterObject_257)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			this.m_nEnhanceType = 0;
			if (this.m_pCurInvenItem.m_wEnhanceCurCount == this.m_pCurInvenItem.m_wEnhanceMaxCount)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherStatus_26));
			}
			else if (this.m_pCurEnhanceItem == null)
			{
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherStatus_27));
			}
			else
			{
				// flag stays true for target types outside 1, 2/4/5 and 10/11, because no kind
				// check applies to them.
				bool flag = true;
				if (this.m_pCurInvenItem.m_pItemTemplate.m_bType == 1)
				{
					if (this.m_pCurEnhanceItem.m_pItemTemplate.m_bKind != 1)
					{
						flag = false;
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherStatus_28));
					}
				}
				else if (this.m_pCurInvenItem.m_pItemTemplate.m_bType == 2 || this.m_pCurInvenItem.m_pItemTemplate.m_bType == 4 || this.m_pCurInvenItem.m_pItemTemplate.m_bType == 5)
				{
					if (this.m_pCurEnhanceItem.m_pItemTemplate.m_bKind != 2)
					{
						flag = false;
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherStatus_28));
					}
				}
				else if (this.m_pCurInvenItem.m_pItemTemplate.m_bType == 10 || this.m_pCurInvenItem.m_pItemTemplate.m_bType == 11)
				{
					if (this.m_pCurEnhanceItem.m_pItemTemplate.m_bKind != 3)
					{
						flag = false;
						SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherStatus_28));
					}
				}
				// Grade 5 is rejected whatever the kind check found, so a mismatched material on a
				// grade-5 target posts two messages.
				if (this.m_pCurInvenItem.m_nEnhanceGrade == 5)
				{
					flag = false;
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.UIBrotherStatus_29));
				}
				if (flag)
				{
					// A sub item whose m_bData[0] is 3 (the value that picks the purple name
					// style) first opens a confirmation use-popup instead of starting at once.
					if (this.m_pCurSubEnhanceItem != null && this.m_pCurSubEnhanceItem.m_bData[0] == 3)
					{
						this._UPT = UIBrotherStatus.eUsePopType.eUPT_ReallyEnchantPurpleSubItem;
					}
					else
					{
						// These four fields start the type-0 flow in OnViewEnhancePopup2.
						// m_flagEnhanceReq is cleared so exactly one upgrade request can be sent,
						// and m_flagProcess turns on the clock animation.
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1008);
						this.m_nPopupStatus = 2;
						this.m_flagEnhancePopup2 = true;
						this.m_flagEnhanceReq = false;
						this.m_flagProcess = true;
					}
				}
			}
		}
		// A redistribution material shows zero gold and a button that selects type 2. Otherwise
		// the target's cost is shown and the second button selects type 1 only for a reset
		// material.
		if (this.m_pCurEnhanceItem != null && this.m_pCurEnhanceItem.ESUP == Item.eSpecialUsedType.eSUT_Item_RedistributionStat)
		{
			if (FCGUIExtendStatic.Button(this.m_RectEnhanceBtn2, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_62)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// This repeats the outer test, so a click in the same pass that cleared the
				// material cannot select type 2.
				if (this.m_pCurEnhanceItem != null && this.m_pCurEnhanceItem.ESUP == Item.eSpecialUsedType.eSUT_Item_RedistributionStat)
				{
					this.m_flagEnhancePopup2 = true;
					this.m_flagEnhanceReq = false;
					this.m_nEnhanceType = 2;
					this.m_nPopupStatus = 2;
				}
			}
			GUI.Label(this.m_RectEnhanceGold, "0", GlobalData.GetGUIStyle(eGUIStyle.TextField2));
		}
		else
		{
			GUI.Label(this.m_RectEnhanceGold, GlobalData.CalGoldComma(this.m_pCurInvenItem.m_dwCost), GlobalData.GetGUIStyle(eGUIStyle.TextField2));
			if (FCGUIExtendStatic.Button(this.m_RectEnhanceBtn2, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherStatus_30)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// Pressing the second button without a reset material posts a message and leaves
				// all the flags unchanged.
				if (this.m_pCurEnhanceItem != null && this.m_pCurEnhanceItem.ESUP == Item.eSpecialUsedType.eSUT_Item_EnchantReset)
				{
					this.m_flagEnhancePopup2 = true;
					this.m_flagEnhanceReq = false;
					this.m_nEnhanceType = 1;
					this.m_nPopupStatus = 2;
				}
				else
				{
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_201));
				}
			}
		}
		// Sets m_nPopupStatus to 2, the same value set when an enhancement starts, and touches no
		// other field.
		if (FCGUIExtendStatic.Button(this.m_RectEnhanceBtn3, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			this.m_nPopupStatus = 2;
		}
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhanceItemFrame, this.m_TexEnhanceFrame);
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhanceItemFrameInner0.rect, this.m_TexEnhanceFrameInner);
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhanceItemFrameInner1.rect, this.m_TexEnhanceFrameInner);
		// The scroll position is fed back each pass so the list keeps its offset between redraws.
		this.m_EnhanceItemScrollPos = FCGUIExtendStatic.BeginScrollView(this.m_RectEnhanceItemScroll, this.m_EnhanceItemScrollPos, this.m_RectEnhanceItemScrollView);
		// The end index is clamped to the list size so the loop cannot index past the end after
		// items are removed. For example, an end of 12 with 9 items becomes 9.
		if (this.m_nEnhanceEndList > this.m_pEnhanceItemList.Count)
		{
			this.m_nEnhanceEndList = this.m_pEnhanceItemList.Count;
		}
		for (int i = this.m_nEnhanceStartList; i < this.m_nEnhanceEndList; i++)
		{
			Item item = (Item)this.m_pEnhanceItemList[i];
			if (FCGUIExtendStatic.Button(item.m_RectItemPopupList, this.m_styMenu1, null))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// Type-100, reset and redistribution items become the material directly. Any other
				// item only raises m_flagSubItemPopup, and the sub item is chosen from there.
				if (item.m_pItemTemplate.m_bType == 100 || item.ESUP == Item.eSpecialUsedType.eSUT_Item_EnchantReset || item.ESUP == Item.eSpecialUsedType.eSUT_Item_RedistributionStat)
				{
					this.m_pCurEnhanceItem = item;
				}
				else
				{
					this.m_flagSubItemPopup = true;
				}
				// m_nCurCnt is the list index of the last clicked row. The cursor is drawn on that
				// row only while a material or sub item is selected.
				this.m_nCurCnt = i;
			}
			if (this.m_pCurSubEnhanceItem != null || this.m_pCurEnhanceItem != null)
			{
				if (this.m_nCurCnt == i)
				{
					FCGUIExtendStatic.DrawTexture(item.m_RectItemPopupList, this.m_TexCursor);
				}
			}
			if (item.m_pItemTemplate.m_sptIconTexture == null)
			{
				item.m_pItemTemplate.OnIconLoad(item.m_pItemTemplate.m_szIconName);
			}
			FCGUIExtendStatic.DrawTexture(item.m_RectItemPopupIcon, item.m_pItemTemplate.m_sptIconTexture);
			GUI.Label(item.m_RectItemPopupLevel, "Lv." + item.m_pItemTemplate.m_wLevel.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text10));
			// An amount of 0 is shown as 1.
			ushort num = item.m_wAmount;
			if (num == 0)
			{
				num = 1;
			}
			GUI.Label(item.m_RectItemAmount, num.ToString(), GlobalData.GetGUIStyle(eGUIStyle.Text16));
			string text;
			// Grade is appended with no space. For example, name "X" with grade 3 shows "X+3", and
			// grade 0 shows just "X".
			if (item.m_nEnhanceGrade == 0)
			{
				text = item.m_szName;
			}
			else
			{
				text = item.m_szName + "+" + item.m_nEnhanceGrade;
			}
			// m_bData[0] values 1, 2 and 3 each pick their own name style. Any other value uses
			// the default style.
			if (item.m_bData[0] == 1)
			{
				GUI.Label(item.m_RectItemPopupName, text, GlobalData.GetGUIStyle(eGUIStyle.Text22));
			}
			else if (item.m_bData[0] == 2)
			{
				GUI.Label(item.m_RectItemPopupName, text, GlobalData.GetGUIStyle(eGUIStyle.TEXT_BLUE_ML));
			}
			else if (item.m_bData[0] == 3)
			{
				GUI.Label(item.m_RectItemPopupName, text, GlobalData.GetGUIStyle(eGUIStyle.TEXT_PURPLE_ML));
			}
			else
			{
				GUI.Label(item.m_RectItemPopupName, text, GlobalData.GetGUIStyle(eGUIStyle.Text7));
			}
		}
		FCGUIExtendStatic.EndScrollView();
		// The detail scroll view opens and closes only when a sub item exists, so its Begin and
		// End calls stay paired inside this branch.
		if (this.m_pCurSubEnhanceItem != null)
		{
			this.m_EnhanceInfoScrollPos = FCGUIExtendStatic.BeginScrollView(this.m_RectEnhanceInfoScroll, this.m_EnhanceInfoScrollPos, this.m_RectEnhanceInfoScrollView);
			// With a grade above zero, m_szEnhanceGrade is appended to the name. Both branches
			// pick the style by m_bData[0] in the same way.
			if (this.m_pCurSubEnhanceItem.m_nEnhanceGrade > 0)
			{
				if (this.m_pCurSubEnhanceItem.m_bData[0] == 1)
				{
					GUI.Label(this.m_RectEnhanceItemName, this.m_pCurSubEnhanceItem.m_szName + this.m_pCurSubEnhanceItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text21));
				}
				else if (this.m_pCurSubEnhanceItem.m_bData[0] == 2)
				{
					GUI.Label(this.m_RectEnhanceItemName, this.m_pCurSubEnhanceItem.m_szName + this.m_pCurSubEnhanceItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text4));
				}
				else if (this.m_pCurSubEnhanceItem.m_bData[0] == 3)
				{
					GUI.Label(this.m_RectEnhanceItemName, this.m_pCurSubEnhanceItem.m_szName + this.m_pCurSubEnhanceItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text42));
				}
				else
				{
					GUI.Label(this.m_RectEnhanceItemName, this.m_pCurSubEnhanceItem.m_szName + this.m_pCurSubEnhanceItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text20));
				}
			}
			else if (this.m_pCurSubEnhanceItem.m_bData[0] == 1)
			{
				GUI.Label(this.m_RectEnhanceItemName, this.m_pCurSubEnhanceItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
			}
			else if (this.m_pCurSubEnhanceItem.m_bData[0] == 2)
			{
				GUI.Label(this.m_RectEnhanceItemName, this.m_pCurSubEnhanceItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text4));
			}
			else if (this.m_pCurSubEnhanceItem.m_bData[0] == 3)
			{
				GUI.Label(this.m_RectEnhanceItemName, this.m_pCurSubEnhanceItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
			}
			else
			{
				GUI.Label(this.m_RectEnhanceItemName, this.m_pCurSubEnhanceItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text20));
			}
			// The leading newlines push the level and power text down inside their rects, below
			// the name lines drawn above them.
			GUI.Label(this.m_RectEnhanceItemLevel, "\nLv. " + this.m_pCurSubEnhanceItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
			GUI.Label(this.m_RectEnhanceItemStat1, "\n\n" + this.m_pCurSubEnhanceItem.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
			GUI.Label(this.m_RectEnhanceItemStat2, this.m_pCurSubEnhanceItem.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text4));
			FCGUIExtendStatic.EndScrollView();
		}
		// Closes the group opened at the start of the method. Any early return between the two
		// would unbalance the GUI group stack.
		FCGUIExtendStatic.EndGroup();
	}
	/// <summary>
	/// Stores the outcome, resets the timer and clears m_flagProcess. On the next draw,
	/// OnViewEnhancePopup2 leaves the clock animation and shows the success or failure view.
	/// </summary>
	public void SetEnhanceResult(bool flagResult)
	{
		this.m_flagEnhanceResult = flagResult;
		this.m_fBar = 0f;
		this.m_flagProcess = false;
	}
	/// <summary>
	/// Draws the second popup according to m_nEnhanceType: 0 for enhancement progress and result, 1
	/// to confirm a reset, 2 to confirm a stat redistribution. Each close button sets
	/// m_nPopupStatus2 to 2.
	/// </summary>
	private void OnViewEnhancePopup2()
	{
		if (this._UPT != UIBrotherStatus.eUsePopType.eUPT_NULL)
		{
			GUI.enabled = false;
		}
		else
		{
			GUI.enabled = true;
		}
		// The m_TexAlpha texture is drawn over the whole popup area before the group begins, so it
		// sits behind the popup.
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopup2Area, this.m_TexAlpha);
		FCGUIExtendStatic.BeginGroup(this.m_RectEnhancePopup2Area);
		FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopup2, this.m_TexPopup);
		FCGUIExtendStatic.DrawTexture(this.m_RectSubItemPopupInner.rect, this.m_TexInvenInfoFrame);
		if (this.m_nEnhanceType == 0)
		{
			FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopup2Title, this.m_TexEnhanceFrameText);
			// In the process phase the clock runs until m_fBar passes 6 seconds. Afterwards the
			// result view waits for the OK button.
			if (this.m_flagProcess)
			{
				// Once the timer passes 6 seconds, the request is sent with the item IDs and their
				// sack positions. The timer is then reset, so the clock keeps cycling until
				// SetEnhanceResult clears m_flagProcess.
				if (this.m_fBar > 6f)
				{
					if (this.m_pCurSubEnhanceItem != null)
					{
						byte itemPos = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetItemPos(this.m_pCurEnhanceItem.m_dwID);
						byte itemPos2 = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetItemPos(this.m_pCurSubEnhanceItem.m_dwID);
						// m_flagEnhanceReq stays true after the first send, so later 6-second
						// cycles never send the request again.
						if (!this.m_flagEnhanceReq)
						{
							SingleTon.MyChar.SendCS_IM_UPGRADEITEM_REQ(this.m_pCurInvenItem.m_dwID, this.m_pCurEnhanceItem.m_dwID, itemPos, this.m_pCurSubEnhanceItem.m_dwID, itemPos2);
							this.m_flagEnhanceReq = true;
						}
					}
					else
					{
						byte itemPos3 = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetItemPos(this.m_pCurEnhanceItem.m_dwID);
						if (!this.m_flagEnhanceReq)
						{
							// With no sub item, its ID and position are sent as zero.
							SingleTon.MyChar.SendCS_IM_UPGRADEITEM_REQ(this.m_pCurInvenItem.m_dwID, this.m_pCurEnhanceItem.m_dwID, itemPos3, 0u, 0);
							this.m_flagEnhanceReq = true;
						}
					}
					this.m_fBar = 0f;
				}
				else
				{
					// m_fDelay advances the frame every 0.2 s through indices 0 to 7, so
					// m_TexClockAni needs at least 8 textures. One full cycle takes 1.6 s.
					this.m_fBar += Time.deltaTime;
					this.m_fDelay += Time.deltaTime;
					if (this.m_fDelay > 0.2f)
					{
						this.m_fDelay = 0f;
						this.m_nAniNum++;
						if (this.m_nAniNum > 7)
						{
							this.m_nAniNum = 0;
						}
					}
					FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopup2ClockAni, this.m_TexClockAni[this.m_nAniNum]);
					FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopup2IngText, this.m_TexEnhance2Text);
				}
			}
			else
			{
				// On success the view shows the target's icon, name styled by m_bData[0], level,
				// power, and each stat gain that SetEnhanceItem stored.
				if (this.m_flagEnhanceResult)
				{
					if (this.m_pCurInvenItem.m_pItemTemplate.m_sptIconTexture == null)
					{
						this.m_pCurInvenItem.m_pItemTemplate.OnIconLoad(this.m_pCurInvenItem.m_pItemTemplate.m_szIconName);
					}
					FCGUIExtendStatic.DrawTexture(this.m_RectEnhancePopup2ItemIcon, this.m_pCurInvenItem.m_pItemTemplate.m_sptIconTexture);
					if (this.m_pCurInvenItem.m_bData[0] == 1)
					{
						GUI.Label(this.m_RectEnhancePopup2ItemInfo1, this.m_pCurInvenItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
					}
					else if (this.m_pCurInvenItem.m_bData[0] == 2)
					{
						GUI.Label(this.m_RectEnhancePopup2ItemInfo1, this.m_pCurInvenItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text4));
					}
					else if (this.m_pCurInvenItem.m_bData[0] == 3)
					{
						GUI.Label(this.m_RectEnhancePopup2ItemInfo1, this.m_pCurInvenItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
					}
					else
					{
						GUI.Label(this.m_RectEnhancePopup2ItemInfo1, this.m_pCurInvenItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					}
					GUI.Label(this.m_RectEnhancePopup2ItemInfo2, "Lv." + this.m_pCurInvenItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(this.m_RectEnhancePopup2ItemInfo3, this.m_pCurInvenItem.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					// Each result entry becomes "(+N)" on its own line. For example, a list
					// holding 20 gives "(+20)\n".
					string text = string.Empty;
					for (int i = 0; i < this.m_nEnhanceResultList.Count; i++)
					{
						string str = text;
						text = str + "(+" + this.m_nEnhanceResultList[i] + ")\n";
					}
					GUI.Label(this.m_RectEnhancePopup2ItemInfo4, text, GlobalData.GetGUIStyle(eGUIStyle.Text32));
					GUI.Label(this.m_RectEnhancePopup2ItemInfo5, StringData.GetStringData(StringData.UIBrotherStatus_31), GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(this.m_RectEnhancePopup2ItemInfo6, StringData.GetStringData(StringData.UIBrotherStatus_32), GlobalData.GetGUIStyle(eGUIStyle.Text21));
				}
				else
				{
					GUI.Label(this.m_RectEnhancePopup2FailText1, StringData.GetStringData(StringData.UIBrotherStatus_31), GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(this.m_RectEnhancePopup2FailText2, StringData.GetStringData(StringData.UIBrotherStatus_33), GlobalData.GetGUIStyle(eGUIStyle.Text9));
				}
				// OK only sets m_nPopupStatus2 to 2 and does not change the item selections.
				if (FCGUIExtendStatic.Button(this.m_RectEnhancePopup2Btn1, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					this.m_nPopupStatus2 = 2;
				}
			}
		}
		else if (this.m_nEnhanceType == 1)
		{
			GUI.Label(this.m_RectEnhancePopup2FailText1, StringData.GetStringData(StringData.UIBrotherStatus_34), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			if (FCGUIExtendStatic.Button(this.m_RectEnhancePopup2Btn2, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				// The reset request sends the target's ID and the reset item's ID together with
				// that item's position in the sack inventory.
				byte itemPos4 = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetItemPos(this.m_pCurEnhanceItem.m_dwID);
				SingleTon.MyChar.SendCS_IM_UPGRADEITEMRESET_REQ(this.m_pCurInvenItem.m_dwID, this.m_pCurEnhanceItem.m_dwID, itemPos4);
				this.m_nPopupStatus2 = 2;
			}
			if (FCGUIExtendStatic.Button(this.m_RectEnhancePopup2Btn3, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				this.m_nPopupStatus2 = 2;
			}
		}
		else if (this.m_nEnhanceType == 2)
		{
			GUI.Label(this.m_RectEnhancePopup2FailText1, StringData.GetStringData(StringData.UIBrotherStatus_63), GlobalData.GetGUIStyle(eGUIStyle.Text1));
			// Same layout as type 1, but the confirm button sends the stat-change request with the
			// redistribution item.
			if (FCGUIExtendStatic.Button(this.m_RectEnhancePopup2Btn2, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.LoginMain_17)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				byte itemPos5 = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetItemPos(this.m_pCurEnhanceItem.m_dwID);
				SingleTon.MyChar.SendCS_IM_ITEMSTATCHANGE_REQ(this.m_pCurInvenItem.m_dwID, this.m_pCurEnhanceItem.m_dwID, itemPos5);
				this.m_nPopupStatus2 = 2;
			}
			if (FCGUIExtendStatic.Button(this.m_RectEnhancePopup2Btn3, this._UseItemPopUp_type0_btn0, StringData.GetStringData(StringData.UIBrotherDisplay_12)))
			{
				GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
				this.m_nPopupStatus2 = 2;
			}
		}
		FCGUIExtendStatic.EndGroup();
	}
	/// <summary>
	/// Replaces the result list with a single gain: HP difference for accessory targets, otherwise
	/// the difference in the first data value. For example, HP 120 with a previous HP of 100 stores
	/// 20.
	/// </summary>
	public void SetEnhanceItem(Item pItem)
	{
		this.m_nEnhanceResultList.Clear();
		// The accessory test reads the current target item's template, not pItem.
		if (this.m_pCurInvenItem.m_pItemTemplate.IsAccessory())
		{
			this.m_nEnhanceResultList.Add((int)pItem.m_wHp - (int)pItem.m_wPrevHp);
		}
		else
		{
			this.m_nEnhanceResultList.Add((int)pItem.m_wData[0] - (int)pItem.m_wPrevData);
		}
	}
	/// <summary>
	/// Cash items are passed to OnUseCashItem. Other items are sent with a target: type 1 with the
	/// player's object ID by default, or type 2 with the brother's ID on the Brother tab.
	/// </summary>
	public void OnUseItem()
	{
		if (this.m_pCurInvenItem == null)
		{
			return;
		}
		if (this.m_pCurInvenItem.IsCashItem())
		{
			this.OnUseCashItem();
			return;
		}
		// An HP item aimed at a target already at full HP posts UIBrotherStatus_35 and sends
		// nothing.
		bool flag = this.m_pCurInvenItem.IsHpItem();
		// The item's position comes from this class's m_pSackInventory, and the same sack's ID is
		// sent with the request.
		byte itemPos = this.m_pSackInventory.GetItemPos(this.m_pCurInvenItem.m_dwID);
		byte bTargetType = 1;
		uint dwID = SingleTon.MyChar.m_dwObjectID;
		if (this.UILeftTab == UISideTwoTab.Brother)
		{
			bTargetType = 2;
			dwID = SingleTon.m_Brother.m_BrotherInfo.m_dwObjectID;
			if (flag && SingleTon.m_Brother.m_BrotherInfo.m_wHp == SingleTon.m_Brother.m_BrotherInfo.m_wHpMax)
			{
				string stringData = StringData.GetStringData(StringData.UIBrotherStatus_35);
				SingleTon.MyChar.OnPopupMessage(stringData);
				return;
			}
		}
		else if (flag && SingleTon.MyChar.m_ObjectInfo.m_wHp == SingleTon.MyChar.m_ObjectInfo.m_wHpMax)
		{
			string stringData2 = StringData.GetStringData(StringData.UIBrotherStatus_35);
			SingleTon.MyChar.OnPopupMessage(stringData2);
			return;
		}
		SingleTon.MyChar.SendCS_IM_USEITEM_REQ(this.m_pSackInventory.m_dwID, this.m_pCurInvenItem.m_dwID, itemPos, bTargetType, dwID);
	}
	/// <summary>
	/// Sends only the sack ID, the item ID and its position, with no target type or target ID. A
	/// missing target item does nothing.
	/// </summary>
	public void OnUseCashItem()
	{
		if (this.m_pCurInvenItem == null)
		{
			return;
		}
		byte itemPos = this.m_pSackInventory.GetItemPos(this.m_pCurInvenItem.m_dwID);
		SingleTon.MyChar.SendCS_IM_USECASHITEM_REQ(this.m_pSackInventory.m_dwID, this.m_pCurInvenItem.m_dwID, itemPos);
	}
}
