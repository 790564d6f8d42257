/*
 * Draws a sort-and-filter popup for the shop list and rebuilds that list from its choices. It also
 * routes drag scrolling to the shop's scroll areas, works out which row indices are visible, and
 * opens or closes an animated item-info popup on hover or touch. OnViewLineUpPopup only writes
 * m_nLineUpType, m_flagElderUseable and m_flagBrotherUseable, and OnSetLineUpItem reads them when
 * it rebuilds m_pShowShopItemList. MoveItemInfoPopup sets the item-info flags from pointer input.
 * OnAnimationItemInfoPopup then grows or shrinks m_RectItemInfoArea, and OnViewItemInfoPopup draws
 * inside that rect.
 */
using UnityEngine;
public partial class UIShop
{
	/// <summary>
	/// Immediate-mode GUI that runs on every OnGUI pass. It forces GUI.enabled on so these controls
	/// respond even if the caller disabled the GUI. Clicks change the fields at once, so the OK and
	/// No buttons both only set m_nPopupStatus2 to 2 and neither one restores earlier choices.
	/// </summary>
	public void OnViewLineUpPopup() {
		GUI.enabled = true;
		FCGUIExtendStatic.BeginGroup(this.m_RectLineUpPopupArea);
		FCGUIExtendStatic.DrawTexture(this.m_RectLineUpPopup,this.m_TexPopup);
		FCGUIExtendStatic.DrawTexture(this.m_RectLineUpPopupTitle,this.m_TexLineUpPopupTitle);
		GUI.Label(this.m_RectLineUpPopupHighCostText,StringData.GetStringData(StringData.UIShop_21),GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.Label(this.m_RectLineUpPopupLowCostText,StringData.GetStringData(StringData.UIShop_22),GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.Label(this.m_RectLineUpPopupHighLevelText,StringData.GetStringData(StringData.UIShop_23),GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.Label(this.m_RectLineUpPopupLowLevelText,StringData.GetStringData(StringData.UIShop_24),GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.Label(this.m_RectLineUpPopupElderUsableText,StringData.GetStringData(StringData.UIShop_25),GlobalData.GetGUIStyle(eGUIStyle.Text20));
		GUI.Label(this.m_RectLineUpPopupBrotherUsableText,StringData.GetStringData(StringData.UIShop_26),GlobalData.GetGUIStyle(eGUIStyle.Text20));
		// Every button is drawn with the "off" texture, and the selected marks are laid over them
		// by the DrawTexture calls further down. Those calls must come after the buttons to appear
		// on top.
		this.m_GUIStyle1.Normal = this.m_TexRadioBoxOff;
		this.m_GUIStyle2.Normal = this.m_TexCheckBoxOff;
		if(FCGUIExtendStatic.Button(this.m_RectLineUpPopupHighCost,this.m_GUIStyle1,null)==true) {
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			this.m_nLineUpType = 0;
		}
		if(FCGUIExtendStatic.Button(this.m_RectLineUpPopupLowCost,this.m_GUIStyle1,null)==true) {
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			this.m_nLineUpType = 1;
		}
		if(FCGUIExtendStatic.Button(this.m_RectLineUpPopupHighLevel,this.m_GUIStyle1,null)==true) {
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			this.m_nLineUpType = 2;
		}
		if(FCGUIExtendStatic.Button(this.m_RectLineUpPopupLowLevel,this.m_GUIStyle1,null)==true) {
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			this.m_nLineUpType = 3;
		}
		if(FCGUIExtendStatic.Button(this.m_RectLineUpPopupElderUsable,this.m_GUIStyle2,null)==true) {
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			if(this.m_flagElderUseable==true)
				this.m_flagElderUseable = false;
			else
				this.m_flagElderUseable = true;
		}
		if(FCGUIExtendStatic.Button(this.m_RectLineUpPopupBrotherUsable,this.m_GUIStyle2,null)==true) {
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			if(this.m_flagBrotherUseable==true)
				this.m_flagBrotherUseable = false;
			else
				this.m_flagBrotherUseable = true;
		}
		// Only values 0 to 3 draw a radio mark. Any other value leaves all four options unmarked.
		switch(this.m_nLineUpType)
		{
			case 0:
				FCGUIExtendStatic.DrawTexture(this.m_RectLineUpPopupHighCost,this.m_TexRadioBoxOn);
				break;
			case 1:
				FCGUIExtendStatic.DrawTexture(this.m_RectLineUpPopupLowCost,this.m_TexRadioBoxOn);
				break;
			case 2:
				FCGUIExtendStatic.DrawTexture(this.m_RectLineUpPopupHighLevel,this.m_TexRadioBoxOn);
				break;
			case 3:
				FCGUIExtendStatic.DrawTexture(this.m_RectLineUpPopupLowLevel,this.m_TexRadioBoxOn);
				break;
		}
		if(this.m_flagElderUseable==true) {
			FCGUIExtendStatic.DrawTexture(this.m_RectLineUpPopupElderUsable,this.m_TexCheckBoxOn);
		}
		if(this.m_flagBrotherUseable==true) {
			FCGUIExtendStatic.DrawTexture(this.m_RectLineUpPopupBrotherUsable,this.m_TexCheckBoxOn);
		}
		if(FCGUIExtendStatic.Button(this.m_RectLineUpPopupOkBtn,this._NormalPopUp_btn0,StringData.GetStringData(StringData.LoginMain_17))) {
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			this.m_nPopupStatus2 = 2;
		}
		if(FCGUIExtendStatic.Button(this.m_RectLineUpPopupNoBtn,this._NormalPopUp_btn0,StringData.GetStringData(StringData.UIBrotherDisplay_12))) {
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			this.m_nPopupStatus2 = 2;
		}
		FCGUIExtendStatic.EndGroup();
	}
	/// <summary>
	/// Rebuilds the visible list from SetShopItemList, then orders it by cost, applies the level
	/// filters, and lays out rows. Type 0 and type 1 orders are exact opposites. Types 2 and 3 have
	/// no branch here, so the list keeps the order SetShopItemList produced.
	/// </summary>
	private void OnSetLineUpItem() {
		this.SetShopItemList();
		// Items are grouped by cost in this dictionary. GetList returns an ArrayList whose entries
		// are cast to List<Item>, one per key, and each group can hold several items with equal
		// cost.
		MultiSortedDictionary<int,Item> tempMSDList = new MultiSortedDictionary<int,Item>();
		if(this.m_nLineUpType==0) {
			int i;
			for(i = 0;i<this.m_pShowShopItemList.Count;i++) {
				tempMSDList.Add((int)this.m_pShowShopItemList[i].m_dwCost,this.m_pShowShopItemList[i]);
			}
			System.Collections.ArrayList list = tempMSDList.GetList();
			this.m_pShowShopItemList.Clear();
			for(i = 0;i<list.Count;i++) {
				int j;
				for(j = 0;j<((System.Collections.Generic.List<Item>)list[i]).Count;j++) {
					Item pItem = ((System.Collections.Generic.List<Item>)list[i])[j];
					// Inserting each item at index 0 reverses the order GetList yields, including
					// the order within each cost group. Branch 1 below appends instead, which
					// keeps that order.
					this.m_pShowShopItemList.Insert(0,pItem);
				}
			}
		}
		else if(this.m_nLineUpType==1) {
			int n;
			for(n = 0;n<this.m_pShowShopItemList.Count;n++) {
				tempMSDList.Add((int)this.m_pShowShopItemList[n].m_dwCost,this.m_pShowShopItemList[n]);
			}
			System.Collections.ArrayList list2 = tempMSDList.GetList();
			this.m_pShowShopItemList.Clear();
			for(n = 0;n<list2.Count;n++) {
				int num;
				for(num = 0;num<((System.Collections.Generic.List<Item>)list2[n]).Count;num++) {
					Item pItem2 = ((System.Collections.Generic.List<Item>)list2[n])[num];
					this.m_pShowShopItemList.Add(pItem2);
				}
			}
		}
		System.Collections.Generic.List<Item> pUpdateList = new System.Collections.Generic.List<Item>();
		// Keeps only items whose template level is at or below the player character's level. At
		// character level 20, a level 25 item is dropped and a level 20 item is kept.
		if(this.m_flagElderUseable==true) {
			pUpdateList.Clear();
			int k;
			for(k = 0;k<this.m_pShowShopItemList.Count;k++) {
				if(SingleTon.MyChar.m_ObjectInfo.m_wLevel>=this.m_pShowShopItemList[k].m_pItemTemplate.m_wLevel) {
					pUpdateList.Add(this.m_pShowShopItemList[k]);
				}
			}
			this.m_pShowShopItemList.Clear();
			for(k = 0;k<pUpdateList.Count;k++) {
				this.m_pShowShopItemList.Add(pUpdateList[k]);
			}
		}
		// Runs after the elder filter on the already-filtered list, so with both boxes checked an
		// item must pass both level checks.
		if(this.m_flagBrotherUseable==true) {
			pUpdateList.Clear();
			int n2;
			for(n2 = 0;n2<this.m_pShowShopItemList.Count;n2++) {
				if(SingleTon.Brother.m_BrotherInfo.m_wLevel>=this.m_pShowShopItemList[n2].m_pItemTemplate.m_wLevel) {
					pUpdateList.Add(this.m_pShowShopItemList[n2]);
				}
			}
			this.m_pShowShopItemList = pUpdateList;
		}
		// Row offsets rise by 84 per item, giving 0, 84 and 168 for three items. The final num2 of
		// 252 becomes the scroll content height, and an empty list gives a height of 0.
		float num2 = 0f;
		int n3;
		for(n3 = 0;n3<this.m_pShowShopItemList.Count;n3++) {
			this.m_pShowShopItemList[n3].SetShopIndividualUIData(num2);
			num2 += 84f;
		}
		this.m_RectShopScrollView = new Rect((float)GlobalData.CalScreenWidth(0f),(float)GlobalData.CalScreenHeight(0f),(float)GlobalData.CalScreenWidth(284f),(float)GlobalData.CalScreenHeight(num2));
	}
	/// <summary>
	/// Feeds drag input to each scroll area, passing a distinct index 0 to 4 per area. On the
	/// INDIVIDUAL tab, the shop list takes no drag while the my-item popup is open, and only that
	/// popup's own scroll (index 4) is dragged instead.
	/// </summary>
	private void OnDragScroll() {
		if(this.m_UILeftTab!=eUILeftTab.INDIVIDUAL) {
			GlobalData.OnDragList(this.m_RectShopScroll,ref this.m_ShopScrollPos,true,0);
		}
		else if(this.m_flagMyItemPopup==false) {
			GlobalData.OnDragList(this.m_RectShopScroll,ref this.m_ShopScrollPos,false,0);
		}
		GlobalData.OnDragList(this.m_RectInvenScroll,ref this.m_InvenScrollPos,true,1);
		// Both info scroll areas are draggable only while an inventory item is selected.
		if(this.m_pCurInvenItem!=null) {
			GlobalData.OnDragList(this.m_RectShopInfoScroll,ref this.m_ShopInfoScrollPos,false,2);
		}
		if(this.m_pCurInvenItem!=null) {
			GlobalData.OnDragList(this.m_RectInvenInfoScroll,ref this.m_InvenInfoScrollPos,false,3);
		}
		if(this.m_flagMyItemPopup==true) {
			GlobalData.OnDragList(this.m_RectMyItemPopupScroll,ref this.m_PosMyItemPopupScroll,false,4);
		}
	}
	/// <summary>
	/// Turns a scroll position into a visible index window. num is the scroll offset divided by the
	/// scaled row size, truncated. Example with a 1:1 scale, vecPos.y 420 and fValue 84: num is 5,
	/// so nV1=2 gives start 3, and nV2=1 with nV3=6 gives end 11. Only the start is clamped at 0,
	/// and the end is not limited to any list length.
	/// </summary>
	public void SetShowList(ref int nStartList,ref int nEndList,Vector2 vecPos,int nV1,int nV2,int nV3,float fValue,bool flagHeight = false) {
		int num;
		if(flagHeight==true) {
			num = (int)(vecPos.y/(float)GlobalData.CalScreenHeight(fValue));
		}
		else {
			num = (int)(vecPos.x/(float)GlobalData.CalScreenWidth(fValue));
		}
		nStartList = num-nV1;
		if(nStartList<0) {
			nStartList = 0;
		}
		nEndList = num*nV2+nV3;
	}
	/// <summary>
	/// Loads the popup background and builds rects relative to the popup group, not the screen.
	/// Name and Level share one rect, so the level and power labels prepend newlines to sit on
	/// lower lines within it.
	/// </summary>
	private void SetItemInfoPopup() {
		this.m_TexItemInfoPopup = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Bg_alpha", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Shop);
		this.m_RectItemInfoBg = new Rect((float)GlobalData.CalScreenWidth(0f),(float)GlobalData.CalScreenHeight(0f),(float)GlobalData.CalScreenWidth(240f),(float)GlobalData.CalScreenHeight(160f));
		this.m_RectItemInfoName = new Rect((float)GlobalData.CalScreenWidth(10f),(float)GlobalData.CalScreenHeight(10f),(float)GlobalData.CalScreenWidth(160f),(float)GlobalData.CalScreenHeight(50f));
		this.m_RectItemInfoLevel = new Rect((float)GlobalData.CalScreenWidth(10f),(float)GlobalData.CalScreenHeight(10f),(float)GlobalData.CalScreenWidth(160f),(float)GlobalData.CalScreenHeight(50f));
		this.m_RectItemInfoClass = new Rect((float)GlobalData.CalScreenWidth(50f),(float)GlobalData.CalScreenHeight(10f),(float)GlobalData.CalScreenWidth(160f),(float)GlobalData.CalScreenHeight(50f));
		this.m_RectItemInfoStat1 = new Rect((float)GlobalData.CalScreenWidth(10f),(float)GlobalData.CalScreenHeight(10f),(float)GlobalData.CalScreenWidth(260f),(float)GlobalData.CalScreenHeight(50f));
		this.m_RectItemInfoStat2 = new Rect((float)GlobalData.CalScreenWidth(130f),(float)GlobalData.CalScreenHeight(10f),(float)GlobalData.CalScreenWidth(160f),(float)GlobalData.CalScreenHeight(50f));
	}
	/// <summary>
	/// Draws inside m_RectItemInfoArea, whose size OnAnimationItemInfoPopup changes frame by frame.
	/// m_bData[0] picks the name style for values 1, 2 and 3, with Text20 for anything else. Items
	/// with an enhance grade above 0 have m_szEnhanceGrade appended to the name.
	/// </summary>
	private void OnViewItemInfoPopup() {
		FCGUIExtendStatic.BeginGroup(this.m_RectItemInfoArea);
		FCGUIExtendStatic.DrawTexture(this.m_RectItemInfoBg,this.m_TexItemInfoPopup);
		if(this.m_pCurItem!=null) {
			if(this.m_pCurItem.m_nEnhanceGrade > 0)
			{
				if (this.m_pCurItem.m_bData[0] == 1)
				{
					GUI.Label(this.m_RectItemInfoName, this.m_pCurItem.m_szName + this.m_pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text21));
				}
				else if (this.m_pCurItem.m_bData[0] == 2)
				{
					GUI.Label(this.m_RectItemInfoName, this.m_pCurItem.m_szName + this.m_pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text4));
				}
				else if (this.m_pCurItem.m_bData[0] == 3)
				{
					GUI.Label(this.m_RectItemInfoName, this.m_pCurItem.m_szName + this.m_pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text42));	
				}
				else
				{
					GUI.Label(this.m_RectItemInfoName, this.m_pCurItem.m_szName + this.m_pCurItem.m_szEnhanceGrade, GlobalData.GetGUIStyle(eGUIStyle.Text20));		
				}
			}
			else
			{
				if (this.m_pCurItem.m_bData[0] == 1)
				{
					GUI.Label(this.m_RectItemInfoName, this.m_pCurItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
				}
				else if (this.m_pCurItem.m_bData[0] == 2)
				{
					GUI.Label(this.m_RectItemInfoName, this.m_pCurItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text4));
				}
				else if (this.m_pCurItem.m_bData[0] == 3)
				{
					GUI.Label(this.m_RectItemInfoName, this.m_pCurItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));	
				}
				else
				{
					GUI.Label(this.m_RectItemInfoName, this.m_pCurItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text20));	
				}
			}
			GUI.Label(this.m_RectItemInfoClass,this.m_pCurItem.m_pItemTemplate.m_szClassString,this.m_pCurItem.m_pItemTemplate.m_ClassStyle);
			GUI.Label(this.m_RectItemInfoLevel,"\nLv. "+this.m_pCurItem.m_pItemTemplate.m_wLevel,GlobalData.GetGUIStyle(eGUIStyle.Text20));
			GUI.Label(this.m_RectItemInfoStat1,"\n\n\n"+this.m_pCurItem.m_szItemPowerInfo,GlobalData.GetGUIStyle(eGUIStyle.Text20));
			GUI.Label(this.m_RectItemInfoStat2,this.m_pCurItem.m_szItemStatInfo,GlobalData.GetGUIStyle(eGUIStyle.Text4));
			// The slot text block is drawn only when MakeSlotItemInfo reports success for the
			// current item.
			bool flag = this.m_pShopIndividualPopUpSlotTextUI.MakeSlotItemInfo(this.m_pCurItem);
			if(flag==true) {
				this.m_pShopIndividualPopUpSlotTextUI.OnOnGUI();
			}
		}
		FCGUIExtendStatic.EndGroup();
	}
	/// <summary>
	/// Call once per frame. Every step is scaled by Time.deltaTime*40, so speed does not depend on
	/// frame rate. At a scale of 1 the width grows 960 units per second and reaches 240 in about
	/// 0.25 s.
	/// </summary>
	private void OnAnimationItemInfoPopup() {
		if(this.m_flagItemInfoPopupAni1==true) {
			// Once the width reaches full size, all four values snap to their targets so any
			// overshoot from the last step is removed. The per-step ratios 3:8:24:16 reach offset
			// 30 and -80 and size 240 by 160 at the same moment, starting from the zero-size rect
			// at m_nStartX and m_nStartY.
			if((float)this.m_RectItemInfoArea.width>=(float)GlobalData.CalScreenWidth(240f)) {
				this.m_RectItemInfoArea.x = (float)GlobalData.CalScreenWidth(30f)+this.m_nStartX;
				this.m_RectItemInfoArea.y = (float)GlobalData.CalScreenHeight(-80f)+this.m_nStartY;
				this.m_RectItemInfoArea.width = (float)GlobalData.CalScreenWidth(240f);
				this.m_RectItemInfoArea.height = (float)GlobalData.CalScreenHeight(160f);
				this.m_flagItemInfoPopupAni1 = false;
			}
			else {
				this.m_RectItemInfoArea.x = this.m_RectItemInfoArea.x+GlobalData.CalScreenWidth(3f)*Time.deltaTime*40f;
				this.m_RectItemInfoArea.y = this.m_RectItemInfoArea.y-GlobalData.CalScreenHeight(8f)*Time.deltaTime*40f;
				this.m_RectItemInfoArea.width = this.m_RectItemInfoArea.width+GlobalData.CalScreenWidth(24f)*Time.deltaTime*40f;
				this.m_RectItemInfoArea.height = this.m_RectItemInfoArea.height+GlobalData.CalScreenHeight(16f)*Time.deltaTime*40f;
			}
		}
		// Shrinks at the same rates in reverse. When the width reaches 0 it resets to the start
		// point with zero size and clears m_flagItemInfoPopup, which ends the popup.
		if(this.m_flagItemInfoPopupAni2==true) {
			if((float)this.m_RectItemInfoArea.width>GlobalData.CalScreenWidth(0f)) {
				this.m_RectItemInfoArea.x = this.m_RectItemInfoArea.x-GlobalData.CalScreenWidth(3f)*Time.deltaTime*40f;
				this.m_RectItemInfoArea.y = this.m_RectItemInfoArea.y+GlobalData.CalScreenHeight(8f)*Time.deltaTime*40f;
				this.m_RectItemInfoArea.width = this.m_RectItemInfoArea.width-GlobalData.CalScreenWidth(24f)*Time.deltaTime*40f;
				this.m_RectItemInfoArea.height = this.m_RectItemInfoArea.height-GlobalData.CalScreenHeight(16f)*Time.deltaTime*40f;
			}
			else {
				this.m_RectItemInfoArea.x = this.m_nStartX;
				this.m_RectItemInfoArea.y = this.m_nStartY;
				this.m_RectItemInfoArea.width = (float)GlobalData.CalScreenWidth(0f);
				this.m_RectItemInfoArea.height = (float)GlobalData.CalScreenHeight(0f);
				this.m_flagItemInfoPopupAni2 = false;
				this.m_flagItemInfoPopup = false;
			}
		}
	}
	/// <summary>
	/// RectItem is in scroll-content coordinates. Adding the scroll rect origin and subtracting the
	/// scroll offset moves it to screen space. Because it is a struct parameter, the caller's rect
	/// is left unchanged.
	/// </summary>
	public void MoveItemInfoPopup(Rect RectItem) {
		RectItem.x = RectItem.x+this.m_RectShopScroll.x;
		RectItem.y = RectItem.y+this.m_RectShopScroll.y;
		RectItem.y = RectItem.y-this.m_ShopScrollPos.y;
		// Input positions start at the bottom-left while GUI rects start at the top-left, so y is
		// flipped with Screen.height. The pointer must be over both the item and the visible
		// scroll area, which skips rows scrolled out of view.
		if(GlobalData.g_SystemInfo.IsPcFlatform()==true) {
			if(RectItem.Contains(new Vector3(Input.mousePosition.x,Screen.height-Input.mousePosition.y,0f))==true && this.m_RectShopScroll.Contains(new Vector3(Input.mousePosition.x,Screen.height-Input.mousePosition.y,0f))==true) {
				this.m_flagItemInfoPopup = true;
				// ClickOnce1 makes opening start only once per hover, and it also cancels any
				// shrink still running. ClickOnce2 does the same for closing, so the two animation
				// flags are never both started by this method.
				if(this.m_flagItemInfoPopupClickOnce1==false) {
					this.m_flagItemInfoPopupAni1 = true;
					this.m_flagItemInfoPopupClickOnce1 = true;
					this.m_flagItemInfoPopupClickOnce2 = false;
					this.m_flagItemInfoPopupAni2 = false;
				}
			}
			else if(this.m_flagItemInfoPopupClickOnce1==true && this.m_flagItemInfoPopupClickOnce2==false) {
				this.m_flagItemInfoPopupClickOnce2 = true;
				this.m_flagItemInfoPopupAni2 = true;
				this.m_flagItemInfoPopupAni1 = false;
				this.m_flagItemInfoPopupClickOnce1 = false;
			}
		}
		else if(Input.touchCount>0) {
			if(RectItem.Contains(new Vector3(Input.GetTouch(0).position.x,Screen.height-Input.GetTouch(0).position.y,0f))==true && this.m_RectShopScroll.Contains(new Vector3(Input.GetTouch(0).position.x,Screen.height-Input.GetTouch(0).position.y,0f))==true) {
				this.m_flagItemInfoPopup = true;
				if(this.m_flagItemInfoPopupClickOnce1==false) {
					this.m_flagItemInfoPopupAni1 = true;
					this.m_flagItemInfoPopupClickOnce1 = true;
					this.m_flagItemInfoPopupClickOnce2 = false;
					this.m_flagItemInfoPopupAni2 = false;
				}
			}
		}
		else if(Input.touchCount==0 && this.m_flagItemInfoPopupClickOnce1==true && this.m_flagItemInfoPopupClickOnce2==false) {
			this.m_flagItemInfoPopupClickOnce2 = true;
			this.m_flagItemInfoPopupAni2 = true;
			this.m_flagItemInfoPopupAni1 = false;
			this.m_flagItemInfoPopupClickOnce1 = false;
		}
	}
	/// <summary>
	/// Only stores the popup type for later use.
	/// </summary>
	public void setPopUpType(eShopPopUp eSPU)
	{
		this._eSPU = eSPU;
	}
	public enum eShopPopUp
	{
		eSPU_None,
		eSPU_NotEnoughNaramChargeNaram
	}
}
