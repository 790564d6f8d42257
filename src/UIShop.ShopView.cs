/*
 * Draws one pass of the shop window and handles the presses made in it, through GUI calls that
 * both draw a control and report whether it was pressed. The work happens in three switches over
 * the shared left-tab field m_UILeftTab. The first switch changes the left tab, the second draws
 * and selects the top tabs for that left tab, and the third draws that tab's item grid, detail
 * panel, buy button and recharge button. A left-tab change updates m_UILeftTab before the later
 * switches read it, so the new tab is drawn in the same call. The individual tab's content is
 * delegated to a lazily built UIShopIndividual helper.
 */
using UnityEngine;
using System;

/// <summary>
/// Date		: 2008.07
/// File		: UIShop.cs
/// Desc		: 상점 UI
/// </summary>
public partial class UIShop
{
    #region Method
    /// <summary>
    /// Keeps nothing in locals between calls. Everything carried from one call to the next lives in
    /// fields such as m_UILeftTab, m_UIShopTopTab, m_ShopScrollPos, m_ShopInfoScrollPos,
    /// m_nShopPage and m_pCurShopItem, so a change to any of them shows on the following call.
    /// </summary>
    private void OnViewShop()
    {
        // The helper is built on the first call, with this shop and the player's game object, and
        // then reused. It has to exist before the switches below: entering the individual tab
        // writes its m_CurrentViewState, and every other content tab calls its OnOnGUIHide.
        if (m_UIShopIndividual == null)
        {
            m_UIShopIndividual = new UIShopIndividual(this, SingleTon.MyChar.gameObject);
        }

        // The frame is drawn before any tab, grid or label, so the later draws in this call are
        // placed over it.
        FCGUIExtendStatic.DrawTexture(m_RectShopFrame, m_TexFrame);

        // First switch: left-tab changes. Each case checks the buttons for the four tabs other
        // than the current one, so pressing the tab already shown does nothing here. Every change
        // plays the same sound, shows a tooltip for the new tab, sets a new scroll rect, zeroes
        // the scroll position, forces TopTap1, rebuilds the list and tab positions, and clears the
        // selection.
        switch (m_UILeftTab)
        {
            case eUILeftTab.GOLD:

                // Moving to the individual tab does more than the other changes. It also sends a
                // trade item search request and puts the helper into its buy view, and its scroll
                // area is 280 scaled units high instead of the 109 used by gold, cash, guild and
                // star.
                if (_Shop_btn_Individual.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_28));

                    // Rects are given in design units and scaled with CalScreenWidth and
                    // CalScreenHeight. The individual rect starts at x 73 and is 297 wide, which
                    // is two units further left and two wider than the gold, cash and star rects
                    // at x 75 with width 295.
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(73), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(297), GlobalData.CalScreenHeight(280));
                    m_ShopScrollPos = new Vector2(0, 0);
                    // The selection is cleared here, before the request is sent, and cleared again
                    // together with m_pCurItem after the list rebuild at the end of this block.
                    m_pCurShopItem = null;

                    m_UILeftTab = eUILeftTab.INDIVIDUAL;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    // The six arguments are the same in every place that enters the individual
                    // tab. The request goes out only on the press, not on later calls while the
                    // tab stays open.
                    SingleTon.MyChar.SendCS_EC_SEARCHTRADEITEM_REQ(1, 255, 255, 0, 255, 1);

                    // Entering the individual tab always lands on the buy view, whichever view the
                    // helper showed the last time this tab was open.
                    m_UIShopIndividual.m_CurrentViewState = UIShopIndividual.eShopIndividualState.BuyView;

                    // Both calls come after m_UILeftTab and m_UIShopTopTab are assigned, so they
                    // run with the new left tab and TopTap1 already in place.
                    SetShopItemList();
                    SetLeftTabPos();

                    // With both selections cleared, the detail panel stays empty after the switch,
                    // because the third switch draws details only while m_pCurShopItem is set.
                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // The guild change uses a scroll rect at y 123, four design units above the y 127
                // of every other tab, with the individual tab's x 73 and width 297 but only 109
                // high. It sends nothing and leaves the helper's view state alone.
                if (_Shop_btn_GuildTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_32));
                    // These guild values reappear unchanged in each case that offers the guild
                    // button, so a layout change for guild has to be made in every copy.
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(73), GlobalData.CalScreenHeight(123), GlobalData.CalScreenWidth(297), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.GUILD;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // This button leads to the CASH left tab. Its tooltip comes from UIShop_29, and
                // the tab gets the same 75/127/295/109 rect as gold and star.
                if (_Shop_btn_NaramTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_29));

                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    // Selecting CASH resets the top tab to TopTap1, which the second switch then
                    // maps to the package style.
                    m_UILeftTab = eUILeftTab.CASH;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // The star change sets the same rect as gold and cash. The star header, with the
                // image and the player's count, is drawn in the third switch, not here.
                if (_Shop_btn_StarTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_42));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    // STAR has a single top tab, so the TopTap1 forced here is the only value the
                    // second switch highlights for it.
                    m_UILeftTab = eUILeftTab.STAR;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }

                // Every if in the case is checked in the same call. If more than one button
                // reported a press, their changes would be applied in the written order and the
                // last one would decide the tab.
                break;

            // With CASH current, the gold button appears among the choices and the cash button is
            // left out. The remaining blocks repeat the changes offered from the gold case.
            case eUILeftTab.CASH:

                // Moving to gold restores the standard rect: x 75, y 127, 295 wide and 109 high,
                // in scaled design units.
                if (_Shop_btn_Gold.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_27));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    // Gold lists start from TopTap1 again, which the second switch draws with the
                    // borrowed third select texture.
                    m_UILeftTab = eUILeftTab.GOLD;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Same as the individual change offered under gold, including the search request,
                // the BuyView reset and the double clearing of m_pCurShopItem.
                if (_Shop_btn_Individual.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_28));

                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(73), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(297), GlobalData.CalScreenHeight(280));
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_pCurShopItem = null;

                    m_UILeftTab = eUILeftTab.INDIVIDUAL;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SingleTon.MyChar.SendCS_EC_SEARCHTRADEITEM_REQ(1, 255, 255, 0, 255, 1);

                    m_UIShopIndividual.m_CurrentViewState = UIShopIndividual.eShopIndividualState.BuyView;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Same as the guild change under gold: rect at y 123 with no request sent.
                if (_Shop_btn_GuildTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_32));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(73), GlobalData.CalScreenHeight(123), GlobalData.CalScreenWidth(297), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.GUILD;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Same as the star change under gold.
                if (_Shop_btn_StarTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_42));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.STAR;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }

                break;

            // With the individual tab current, its own button is left out. Leaving it does not
            // reset the helper's view here; once another tab is current, the third switch calls
            // OnOnGUIHide on every draw.
            case eUILeftTab.INDIVIDUAL:

                // The change to gold from the individual tab returns to the 109-high rect, so the
                // taller trade rect does not carry over.
                if (_Shop_btn_Gold.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_27));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.GOLD;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Guild change, with the same values as in the gold and cash cases.
                if (_Shop_btn_GuildTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_32));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(73), GlobalData.CalScreenHeight(123), GlobalData.CalScreenWidth(297), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.GUILD;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Cash change, with the same values as in the gold case.
                if (_Shop_btn_NaramTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_29));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.CASH;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Star change, with the same values as in the other cases.
                if (_Shop_btn_StarTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_42));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.STAR;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                break;
            // With guild current, this case offers gold, individual, cash and star, in that order.
            case eUILeftTab.GUILD:

                // Each change from guild resets the top tab, so a guild TopTap2 or TopTap3
                // selection is not kept when the player comes back to guild later.
                if (_Shop_btn_Gold.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_27));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.GOLD;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Entering the individual tab from guild also sends the search request and resets
                // the helper to BuyView.
                if (_Shop_btn_Individual.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_28));

                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(73), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(297), GlobalData.CalScreenHeight(280));
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_pCurShopItem = null;

                    m_UILeftTab = eUILeftTab.INDIVIDUAL;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SingleTon.MyChar.SendCS_EC_SEARCHTRADEITEM_REQ(1, 255, 255, 0, 255, 1);

                    m_UIShopIndividual.m_CurrentViewState = UIShopIndividual.eShopIndividualState.BuyView;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Cash change, which selects the CASH tab and its package top tab.
                if (_Shop_btn_NaramTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_29));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.CASH;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Star change, sharing the gold rect.
                if (_Shop_btn_StarTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_42));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.STAR;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                break;

            // With star current, this case offers gold, individual, cash and guild. The order
            // differs from the other cases, but only one change is expected per press.
            case eUILeftTab.STAR:
                if (_Shop_btn_Gold.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_27));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.GOLD;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // The individual change from star, identical to the other copies.
                if (_Shop_btn_Individual.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_28));

                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(73), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(297), GlobalData.CalScreenHeight(280));
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_pCurShopItem = null;

                    m_UILeftTab = eUILeftTab.INDIVIDUAL;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SingleTon.MyChar.SendCS_EC_SEARCHTRADEITEM_REQ(1, 255, 255, 0, 255, 1);

                    m_UIShopIndividual.m_CurrentViewState = UIShopIndividual.eShopIndividualState.BuyView;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Cash change from star.
                if (_Shop_btn_NaramTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_29));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(127), GlobalData.CalScreenWidth(295), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.CASH;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }
                // Guild change from star, using the y 123 rect.
                if (_Shop_btn_GuildTap.Button())
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_32));
                    m_RectShopScroll = new Rect(GlobalData.CalScreenWidth(73), GlobalData.CalScreenHeight(123), GlobalData.CalScreenWidth(297), GlobalData.CalScreenHeight(109));
                    m_ShopScrollPos = new Vector2(0, 0);

                    m_UILeftTab = eUILeftTab.GUILD;
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    SetShopItemList();
                    SetLeftTabPos();

                    m_pCurShopItem = null;
                    m_pCurItem = null;
                }

                break;
        }

     	// Second switch: top tabs for the left tab now stored, which the first switch may have
     	// just changed. A press stores the tab, plays the sound and shows a tooltip. It then
     	// refreshes the content, through the helper for individual and through SetShopItemList
     	// otherwise, clears the selection, zeroes the scroll and sets m_nShopPage to 1.
     	switch (m_UILeftTab)
		{
            case eUILeftTab.GUILD:

                // The three or four top-tab rects are shared by every left tab, and only the
                // texture or style drawn in them changes. Guild draws its own textures here.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab1.rect, _TexTopTab1_GUILD))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_33));
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                // The second guild tab's tooltip comes from UIShop_34, and its press stores
                // TopTap2.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab2.rect, _TexTopTab2_GUILD))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_34));
                    m_UIShopTopTab = eUITopTab.TopTap2;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                // The third guild tab shows the literal tooltip text "GP" instead of a
                // string-table entry.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab3.rect, _TexTopTab3_GUILD))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp("GP");
                    m_UIShopTopTab = eUITopTab.TopTap3;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                // After the buttons, the stored tab is drawn once more with its highlight texture
                // over its button. A press made in this same call is therefore highlighted at
                // once.
                switch (m_UIShopTopTab)
                {
                    case eUITopTab.TopTap1:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab1.rect, m_TexTopSelectTab1_GUILD);
                        break;

                    case eUITopTab.TopTap2:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab2.rect, m_TexTopSelectTab2_GUILD);
                        break;

                    case eUITopTab.TopTap3:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab3.rect, m_TexTopSelectTab3_GUILD);
                        break;

                    // If the stored tab is one guild has no button for, such as TopTap4, it is
                    // reset to TopTap1 and the list is rebuilt without a sound. Because the reset
                    // makes TopTap1 current, this branch runs only once for such a value.
                    default:
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_33));
                        m_UIShopTopTab = eUITopTab.TopTap1;

                        if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                            m_UIShopIndividual.SelectTopTap();
                        else
                            SetShopItemList();

                        m_pCurShopItem = null;
                        m_ShopScrollPos = new Vector2(0, 0);
                        m_nShopPage = 1;
                        break;
                }
                break;
            // Individual has four top tabs drawn with the m_styShopTopTab styles and tooltips
            // StringManager_16 to 19. Since the left tab is INDIVIDUAL here, the refresh goes
            // through the helper's SelectTopTap.
            case eUILeftTab.INDIVIDUAL:

                if (FCGUIExtendStatic.Button(m_CRectShopTopTab1.rect, m_styShopTopTab1))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_16));
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                // Second individual top tab, stored as TopTap2 before SelectTopTap is called.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab2.rect, m_styShopTopTab2))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_17));
                    m_UIShopTopTab = eUITopTab.TopTap2;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                // Third individual top tab. The same style and tooltip are reused as the gold
                // tab's first top tab.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab3.rect, m_styShopTopTab3))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_18));
                    m_UIShopTopTab = eUITopTab.TopTap3;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }


                // Fourth individual top tab. Its style and tooltip are reused as the gold tab's
                // second top tab.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab4.rect, m_styShopTopTab4))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_19));
                    m_UIShopTopTab = eUITopTab.TopTap4;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                // This switch has no default, so a value outside the four draws no highlight and
                // is left unchanged.
                switch (m_UIShopTopTab)
                {

                    case eUITopTab.TopTap1:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab1.rect, m_TexTopSelectTab1);
                        break;

                    case eUITopTab.TopTap2:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab2.rect, m_TexTopSelectTab2);
                        break;

                    case eUITopTab.TopTap3:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab3.rect, m_TexTopSelectTab3);
                        break;

                    case eUITopTab.TopTap4:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab4.rect, m_TexTopSelectTab4);
                        break;
                }

                break;
            // Cash has four top tabs with the package, single, costume and etc styles. The
            // highlight for the stored one is the style's Hover texture rather than a separate
            // select texture.
            case eUILeftTab.CASH:

                if (FCGUIExtendStatic.Button(m_CRectShopTopTab1.rect, m_style_Naram_Package))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_43));
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                // Single tab, stored as TopTap2 with the UIShop_44 tooltip.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab2.rect, m_style_Naram_Single))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_44));
                    m_UIShopTopTab = eUITopTab.TopTap2;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                // Costume tab, stored as TopTap3 with the UIShop_45 tooltip.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab3.rect, m_style_Naram_Costume))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_45));
                    m_UIShopTopTab = eUITopTab.TopTap3;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }


                // Etc tab, stored as TopTap4 with the UIShop_46 tooltip.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab4.rect, m_style_Naram_Etc))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_46));
                    m_UIShopTopTab = eUITopTab.TopTap4;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                switch (m_UIShopTopTab)
                {

                    case eUITopTab.TopTap1:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab1.rect, m_style_Naram_Package.Hover);
                        break;

                    case eUITopTab.TopTap2:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab2.rect, m_style_Naram_Single.Hover);
                        break;

                    case eUITopTab.TopTap3:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab3.rect, m_style_Naram_Costume.Hover);
                        break;

                    case eUITopTab.TopTap4:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab4.rect, m_style_Naram_Etc.Hover);
                        break;

                    // Same fallback as guild: any other value returns to TopTap1 with the
                    // UIShop_43 tooltip and a list rebuild.
                    default:
                        UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_43));
                        m_UIShopTopTab = eUITopTab.TopTap1;

                        if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                            m_UIShopIndividual.SelectTopTap();
                        else
                            SetShopItemList();

                        m_pCurShopItem = null;
                        m_ShopScrollPos = new Vector2(0, 0);
                        m_nShopPage = 1;
                        break;
                }
                break;
            // Gold has two top tabs, and they borrow the individual tab's third and fourth styles
            // and tooltips. TopTap1 under gold therefore looks like individual's TopTap3 and draws
            // m_TexTopSelectTab3, and TopTap2 draws m_TexTopSelectTab4.
            case eUILeftTab.GOLD:
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab1.rect, m_styShopTopTab3))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_18));
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                // The second gold tab stores TopTap2 with the StringManager_19 tooltip.
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab2.rect, m_styShopTopTab4))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.StringManager_19));
                    m_UIShopTopTab = eUITopTab.TopTap2;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }

                switch (m_UIShopTopTab)
                {
                    case eUITopTab.TopTap1:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab1.rect, m_TexTopSelectTab3);
                        break;

                    case eUITopTab.TopTap2:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab2.rect, m_TexTopSelectTab4);
                        break;

                    // Gold has no buttons for TopTap3 or TopTap4. Those values still draw a
                    // highlight at the third and fourth rects, using the first and second select
                    // textures.
                    case eUITopTab.TopTap3:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab3.rect, m_TexTopSelectTab1);
                        break;

                    case eUITopTab.TopTap4:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab4.rect, m_TexTopSelectTab2);
                        break;
                }
                break;

            // Star has one top tab drawn with the lotto textures, and its tooltip comes from
            // UIShop_47.
            case eUILeftTab.STAR:
                if (FCGUIExtendStatic.Button(m_CRectShopTopTab1.rect, _TexTopTab1_LOTTO))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1005);
                    UIPopUpTooltip.OnTooltipPopUp(StringData.GetStringData(StringData.UIShop_47));
                    m_UIShopTopTab = eUITopTab.TopTap1;

                    if (m_UILeftTab == eUILeftTab.INDIVIDUAL)
                        m_UIShopIndividual.SelectTopTap();
                    else
                        SetShopItemList();

                    m_pCurShopItem = null;
                    m_ShopScrollPos = new Vector2(0, 0);
                    m_nShopPage = 1;
                }
                // Only TopTap1 is highlighted; any other value draws nothing and is kept.
                switch (m_UIShopTopTab)
                {
                    case eUITopTab.TopTap1:
                        FCGUIExtendStatic.DrawTexture(m_CRectShopTopTab1.rect, m_TexTopSelectTab1_LOTTO);
                        break;
                    default:

                        break;
                }
                break;
			default:
				break;
		}

		// Third switch: the content area for the current left tab. Each tab except individual
		// first hides the helper, then draws its own frame, grid, arrows, detail panel, buy button
		// and recharge button. Individual hands the whole area to the helper.
		switch (m_UILeftTab)
		{
			case eUILeftTab.GOLD:
                // Called on every draw of this tab, not just once after leaving the individual
                // tab.
                m_UIShopIndividual.OnOnGUIHide();

				FCGUIExtendStatic.DrawTexture(m_RectShopInfoFrame, m_TexInfoFrame);
				FCGUIExtendStatic.DrawTexture(_Shop_btn_Gold.rect(), m_TexLeftSelectTab_GENERAL);
				// BeginScrollView returns the position after any scrolling done in this call. It
				// is stored back so the arrow presses below and the next call build on it.
				m_ShopScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectShopScroll, m_ShopScrollPos, m_RectShopScrollView);
				
				// nEndListCount is declared in this section, and because switch sections share one
				// scope, the guild, cash and star sections reuse it after assigning it. The bound
				// is clamped to the slot count: with m_nStartList 0, m_nEndList 12 and 8 slots,
				// slots 0 to 7 are drawn.
				int nEndListCount = m_nEndList;
				if (nEndListCount > m_pShopEmptySlotList.Count)
					nEndListCount = m_pShopEmptySlotList.Count;

				for (int i = m_nStartList; i < nEndListCount; i++)
				{
					FCGUIExtendStatic.DrawTexture(m_pShopEmptySlotList[i], m_TexEmptySlot);
				}

				// The item bound is clamped on its own: with m_nEndList 12 and 5 items, items 0 to
				// 4 are drawn, while the slot loop above went up to its own count. If m_nStartList
				// is not below the clamped bound, nothing is drawn.
				nEndListCount = m_nEndList;
				if (nEndListCount > m_pShowShopItemList.Count)
					nEndListCount = m_pShowShopItemList.Count;

				for (int i = m_nStartList; i < nEndListCount; i++)
				{
                    // Icons load lazily. The first time an entry is drawn without a texture,
                    // OnIconLoad is called with the template's icon name, and the line below reads
                    // whatever texture that call left.
                    if (m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture == null)
                        m_pShowShopItemList[i].m_pItemTemplate.OnIconLoad(m_pShowShopItemList[i].m_pItemTemplate.m_szIconName);
				    
					// m_GUIStyle is one shared style whose Normal texture is swapped for each item
					// and later for each arrow. Each Button call therefore has to come directly
					// after its own assignment.
					m_GUIStyle.Normal = m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture;
					// A press makes this entry the selection and calls SetDisplyaItemInfo on its
					// template. The detail panel further down then reads that template in the same
					// call.
					if (FCGUIExtendStatic.Button(m_pShowShopItemList[i].m_RectIcon, m_GUIStyle))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						m_pCurShopItem = m_pShowShopItemList[i];
						m_pCurShopItem.m_pItemTemplate.SetDisplyaItemInfo();
					}

				    // Each entry shows its cost through CalGoldComma and its name shortened by
				    // GetShortString with a limit of 7.
				    GUI.Label(m_pShowShopItemList[i].m_RectCost, GlobalData.CalGoldComma(m_pShowShopItemList[i].m_dwCost), GlobalData.GetGUIStyle(eGUIStyle.Text38));
					string strTemp = StringData.GetShortString(m_pShowShopItemList[i].m_szName, 7);
					GUI.Label(m_pShowShopItemList[i].m_RectName, strTemp, GlobalData.GetGUIStyle(eGUIStyle.Text3));
					// The selection is matched by m_wRefID, not by reference, so every entry that
					// shares the selected ref ID gets the cursor. Gold draws the cursor after the
					// labels; the other tabs draw it before them.
					if (m_pCurShopItem != null
						&& m_pCurShopItem.m_wRefID == m_pShowShopItemList[i].m_wRefID)
					{
						FCGUIExtendStatic.DrawTexture(m_pShowShopItemList[i].m_RectIcon, m_TexItemInfoCursor);
					}
				}
				
				FCGUIExtendStatic.EndScrollView();

				// The arrows shift the horizontal scroll by 306 design units scaled by
				// CalScreenWidth. The changed value reaches the grid when BeginScrollView receives
				// it on the next call.
				m_GUIStyle.Normal = m_TexLeftArrow;
				if (FCGUIExtendStatic.Button(m_RectShopLeftArrow, m_GUIStyle))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_ShopScrollPos.x -= GlobalData.CalScreenWidth(306);
				}
				m_GUIStyle.Normal = m_TexRightArrow;
				if (FCGUIExtendStatic.Button(m_RectShopRightArrow, m_GUIStyle))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_ShopScrollPos.x += GlobalData.CalScreenWidth(306);
				}

				// The detail panel appears only while something is selected, and its scroll view
				// keeps a separate position in m_ShopInfoScrollPos.
				if (m_pCurShopItem != null)
				{
                    
					m_ShopInfoScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectShopInfoScroll, m_ShopInfoScrollPos, m_RectShopInfoScrollView);
                    // 스킬책과 라방명&BT명은 21사이즈. 캐릭터명은 42 사이즈.
                    if (m_pCurShopItem.GetItemType() == 120)
                    {
                        GUI.Label(m_RectShopItemName, m_pCurShopItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
                    }
                    else
                    {
                        GUI.Label(m_RectShopItemName, m_pCurShopItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
                    }

					// The price line depends on the template's m_bCostType: 1 formats with
					// UIShop_0, 2 appends " GP", 3 formats with UIShop_48, and any other value
					// falls through to UIShop_1. For a cost of 1500 with type 2, the label is
					// CalGoldComma(1500) followed by " GP".
					if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 1)
					{
						string gold; gold = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_0, gold.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 2)
					{
						string nGuildPoint; nGuildPoint = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();

						GUI.Label(m_RectShopItemMoney, nGuildPoint + " GP", GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 3)
					{
						string nExp; nExp = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_48, nExp.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else
					{
						string narem; narem = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost);
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_1, narem.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}

					// The class line uses the template's own style, while the other labels use
					// fixed styles from GlobalData.
					GUI.Label(m_RectShopItemClass, m_pCurShopItem.m_pItemTemplate.m_szClassString, m_pCurShopItem.m_pItemTemplate.m_ClassStyle);
					// The level text starts with a newline, so the number sits on the second line
					// of its rect.
					GUI.Label(m_RectShopItemLevel, "\nLv. " + m_pCurShopItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectShopItemStat1, m_pCurShopItem.m_pItemTemplate.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectShopItemStat2, m_pCurShopItem.m_pItemTemplate.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text4));
					FCGUIExtendStatic.EndScrollView();
				}

				// The buy press changes no item or currency here. It records sell type 1, raises
				// m_flagCheckPopup and sets m_nCheckType to 0, and those fields are all it leaves
				// behind.
				if (FCGUIExtendStatic.Button(m_RectShopBuyBtn, _NormalPopUp_btn0, StringData.GetStringData(StringData.UIShop_2)))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    // With nothing selected, the method returns at once, so the recharge button
                    // below is neither drawn nor checked in that call.
                    if (m_pCurShopItem == null)
						return;
					
					m_nSellType = 1;
					m_flagCheckPopup = true;
					m_nCheckType = 0;
				}

                // The recharge button is shown only when a version option object exists and that
                // object does not disable the cash recharge UI. A null g_VersionOption hides the
                // button.
                if (GlobalData.g_VersionOption != null && 
                    GlobalData.g_VersionOption.CheckOption(VersionOption.eOption.DISABLE_CASH_RECHARGEUI) == false)
                {
                    if (_Shop_btn_BuyNaram.Button())
                    {
                        // With in-app billing, the purchase component is added to the common UI
                        // root only if it is missing, and its product list is set only at that
                        // moment. Later presses find the existing component and do nothing.
                        if (GlobalData.IsHaveInAppBilling())
                        {
                            CAppPurchaseUI aATemp = UIManager.CommonUIRectRoot.gameObject.GetComponent<CAppPurchaseUI>();
                            if (aATemp == null)
                            {
                                aATemp = UIManager.CommonUIRectRoot.gameObject.AddComponent<CAppPurchaseUI>();
                                aATemp.setList(GlobalData.g_StoreProductMgr.GetList());
                            }
                        }
                        else
                        {
                            // Without in-app billing, the cash list pops up if that UI is already
                            // registered. Otherwise it is initialised on the 2D UI's child camera
                            // and popped up, but only when IsNewDeleteLoop returns true; when it
                            // returns false, the press has no effect.
                            var iCashItemListUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_CashItemList);

                            if (iCashItemListUI != null)
                            {
                                UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);
                            }
                            else
                            {
                                if (StringData.IsNewDeleteLoop())
                                {
                                    var camera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
                                    UICashItemList.Init(camera.gameObject);
                                    UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);
                                }
                            }
                        }
                    }                    
                }

				break;

			// The individual tab draws none of the shared grid, info frame or buy button here;
			// SelectLeftTab draws that tab's content.
			case eUILeftTab.INDIVIDUAL:
                m_UIShopIndividual.SelectLeftTab();
				break;

			// Guild content uses the same grid, arrows and detail panel as gold, with the guild
			// left-tab highlight. Its buy press picks the sell type from the top tab.
			case eUILeftTab.GUILD:
                m_UIShopIndividual.OnOnGUIHide();
				FCGUIExtendStatic.DrawTexture(_Shop_btn_GuildTap.rect(), m_TexLeftSelect_GUILD);
				FCGUIExtendStatic.DrawTexture(m_RectShopInfoFrame, m_TexInfoFrame);
				m_ShopScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectShopScroll, m_ShopScrollPos, m_RectShopScrollView);
				// The assignment here is what lets this section read nEndListCount, which is
				// declared back in the gold section.
				nEndListCount = m_nEndList;
				if (nEndListCount > m_pShopEmptySlotList.Count)
					nEndListCount = m_pShopEmptySlotList.Count;

				for (int i = m_nStartList; i < nEndListCount; i++)
				{
					FCGUIExtendStatic.DrawTexture(m_pShopEmptySlotList[i], m_TexEmptySlot);
				}

				nEndListCount = m_nEndList;
				if (nEndListCount > m_pShowShopItemList.Count)
					nEndListCount = m_pShowShopItemList.Count;

				// Guild item loop: icons load lazily and a press selects the entry, as under gold.
				for (int i = m_nStartList; i < nEndListCount; i++)
				{
                    if (m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture == null)
                        m_pShowShopItemList[i].m_pItemTemplate.OnIconLoad(m_pShowShopItemList[i].m_pItemTemplate.m_szIconName);
                    
					m_GUIStyle.Normal = m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture;
					if (FCGUIExtendStatic.Button(m_pShowShopItemList[i].m_RectIcon, m_GUIStyle))
					{
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						m_pCurShopItem = m_pShowShopItemList[i];
						m_pCurShopItem.m_pItemTemplate.SetDisplyaItemInfo();
					}

					// Guild draws the selection cursor before the cost and name labels, so the
					// labels end up on top of it.
					if (m_pCurShopItem != null
						&& m_pCurShopItem.m_wRefID == m_pShowShopItemList[i].m_wRefID)
					{
						FCGUIExtendStatic.DrawTexture(m_pShowShopItemList[i].m_RectIcon, m_TexItemInfoCursor);
					}

				    GUI.Label(m_pShowShopItemList[i].m_RectCost, GlobalData.CalGoldComma(m_pShowShopItemList[i].m_dwCost), GlobalData.GetGUIStyle(eGUIStyle.Text38));
					string strTemp = StringData.GetShortString(m_pShowShopItemList[i].m_szName, 7);
					GUI.Label(m_pShowShopItemList[i].m_RectName, strTemp, GlobalData.GetGUIStyle(eGUIStyle.Text3));
				}
				FCGUIExtendStatic.EndScrollView();

				m_GUIStyle.Normal = m_TexLeftArrow;
				if (FCGUIExtendStatic.Button(m_RectShopLeftArrow, m_GUIStyle))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_ShopScrollPos.x -= GlobalData.CalScreenWidth(306);
				}
				m_GUIStyle.Normal = m_TexRightArrow;
				if (FCGUIExtendStatic.Button(m_RectShopRightArrow, m_GUIStyle))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_ShopScrollPos.x += GlobalData.CalScreenWidth(306);
				}

				// The detail panel matches the gold one, including the four cost types.
				if (m_pCurShopItem != null)
				{
					m_ShopInfoScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectShopInfoScroll, m_ShopInfoScrollPos, m_RectShopInfoScrollView);
                    // 스킬책과 라방명&BT명은 21사이즈. 캐릭터명은 42 사이즈.
                    if (m_pCurShopItem.GetItemType() == 120)
                    {
                        GUI.Label(m_RectShopItemName, m_pCurShopItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
                    }
                    else
                    {
                        GUI.Label(m_RectShopItemName, m_pCurShopItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
                    }

					if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 1)
					{
						string gold; gold = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_0, gold.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 2)
					{
						string nGuildPoint; nGuildPoint = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();

						GUI.Label(m_RectShopItemMoney, nGuildPoint + " GP", GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 3)
					{
						string nExp; nExp = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_48, nExp.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else
					{
						string narem; narem = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost);
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_1, narem.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}

					GUI.Label(m_RectShopItemClass, m_pCurShopItem.m_pItemTemplate.m_szClassString, m_pCurShopItem.m_pItemTemplate.m_ClassStyle);
					GUI.Label(m_RectShopItemLevel, "\nLv. " + m_pCurShopItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectShopItemStat1, m_pCurShopItem.m_pItemTemplate.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectShopItemStat2, m_pCurShopItem.m_pItemTemplate.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text4));
					FCGUIExtendStatic.EndScrollView();
				}

				// Like gold, a press with no selection returns before the recharge button is
				// reached.
				if (FCGUIExtendStatic.Button(m_RectShopBuyBtn, _NormalPopUp_btn0, StringData.GetStringData(StringData.UIShop_2)))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    if (m_pCurShopItem == null)
						return;

					// Guild's sell type follows the stored top tab: TopTap1 gives 1, TopTap2 gives
					// 3 and TopTap3 gives 4.
					switch (m_UIShopTopTab)
					{
						case eUITopTab.TopTap1:
							m_nSellType = 1;
							break;

						case eUITopTab.TopTap2:
							m_nSellType = 3;
							break;

						case eUITopTab.TopTap3:
							m_nSellType = 4;
							break;
					}

					m_flagCheckPopup = true;
					m_nCheckType = 0;
				}

                // The recharge flow is the same as in the gold section.
                if (GlobalData.g_VersionOption != null &&
                    GlobalData.g_VersionOption.CheckOption(VersionOption.eOption.DISABLE_CASH_RECHARGEUI) == false)
                {
                    if (_Shop_btn_BuyNaram.Button())
                    {
                        if (GlobalData.IsHaveInAppBilling())
                        {
                            CAppPurchaseUI aATemp = UIManager.CommonUIRectRoot.gameObject.GetComponent<CAppPurchaseUI>();
                            if (aATemp == null)
                            {
                                aATemp = UIManager.CommonUIRectRoot.gameObject.AddComponent<CAppPurchaseUI>();
                                aATemp.setList(GlobalData.g_StoreProductMgr.GetList());
                            }
                        }
                        else
                        {
                            var iCashItemListUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_CashItemList);
                            if (iCashItemListUI != null)
                            {
                                UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);
                            }
                            else
                            {
                                if (StringData.IsNewDeleteLoop())
                                {
                                    var camera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
                                    UICashItemList.Init(camera.gameObject);
                                    UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);
                                }
                            }
                        }
                    }
                }

				break;

			// Cash content is laid out like gold, using the NARAM left-tab highlight.
			case eUILeftTab.CASH:
                m_UIShopIndividual.OnOnGUIHide();
				FCGUIExtendStatic.DrawTexture(_Shop_btn_NaramTap.rect(), m_TexLeftSelectTab_NARAM);
				FCGUIExtendStatic.DrawTexture(m_RectShopInfoFrame, m_TexInfoFrame);
				// The same shared scroll position carries over across left tabs, which is why each
				// change zeroes it in the first switch.
				m_ShopScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectShopScroll, m_ShopScrollPos, m_RectShopScrollView);
				
				nEndListCount = m_nEndList;
				if (nEndListCount > m_pShopEmptySlotList.Count)
					nEndListCount = m_pShopEmptySlotList.Count;

				for (int i = m_nStartList; i < nEndListCount; i++)
				{
					FCGUIExtendStatic.DrawTexture(m_pShopEmptySlotList[i], m_TexEmptySlot);
				}

				nEndListCount = m_nEndList;
				if (nEndListCount > m_pShowShopItemList.Count)
					nEndListCount = m_pShowShopItemList.Count;

				// Cash item loop, with the same lazy icon loading and selection by press.
				for (int i = m_nStartList; i < nEndListCount; i++)
				{
                    if (m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture == null)
                        m_pShowShopItemList[i].m_pItemTemplate.OnIconLoad(m_pShowShopItemList[i].m_pItemTemplate.m_szIconName);

                    if(m_GUIStyle == null)
                    {
                        Debug.Log(StringData.GetStringData(StringData.UIShop_49));
                    }
                    if (m_GUIStyle.Normal == null)
                    {
                        Debug.Log(StringData.GetStringData(StringData.UIShop_50));
                    }
					m_GUIStyle.Normal = m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture;
					if (FCGUIExtendStatic.Button(m_pShowShopItemList[i].m_RectIcon, m_GUIStyle))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						m_pCurShopItem = m_pShowShopItemList[i];
						m_pCurShopItem.m_pItemTemplate.SetDisplyaItemInfo();
					}

					if (m_pCurShopItem != null
						&& m_pCurShopItem.m_wRefID == m_pShowShopItemList[i].m_wRefID)
					{
                        FCGUIExtendStatic.DrawTexture(m_pShowShopItemList[i].m_RectIcon, m_TexItemInfoCursor);
					}

				    GUI.Label(m_pShowShopItemList[i].m_RectCost, GlobalData.CalGoldComma(m_pShowShopItemList[i].m_dwCost), GlobalData.GetGUIStyle(eGUIStyle.Text38));
					string strTemp = StringData.GetShortString(m_pShowShopItemList[i].m_szName, 7);
					GUI.Label(m_pShowShopItemList[i].m_RectName, strTemp, GlobalData.GetGUIStyle(eGUIStyle.Text3));
				}
				
				FCGUIExtendStatic.EndScrollView();

				// The arrows work as under gold, moving the stored scroll position by 306 scaled
				// units.
				m_GUIStyle.Normal = m_TexLeftArrow;
				if (FCGUIExtendStatic.Button(m_RectShopLeftArrow, m_GUIStyle))
				{
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_ShopScrollPos.x -= GlobalData.CalScreenWidth(306);
				}
				m_GUIStyle.Normal = m_TexRightArrow;
				if (FCGUIExtendStatic.Button(m_RectShopRightArrow, m_GUIStyle))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_ShopScrollPos.x += GlobalData.CalScreenWidth(306);
				}

				// Cash details use the same cost-type rules as the other tabs, so a cash entry
				// whose type is 1 still shows the UIShop_0 format.
				if (m_pCurShopItem != null)
				{
					m_ShopInfoScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectShopInfoScroll, m_ShopInfoScrollPos, m_RectShopInfoScrollView);
                    // 스킬책과 라방명&BT명은 21사이즈. 캐릭터명은 42 사이즈.
                    if (m_pCurShopItem.GetItemType() == 120)
                    {
                        GUI.Label(m_RectShopItemName, m_pCurShopItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
                    }
                    else
                    {
                        GUI.Label(m_RectShopItemName, m_pCurShopItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
                    }

					if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 1)
					{
						string gold; gold = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_0, gold.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 2)
					{
						string nGuildPoint; nGuildPoint = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();

						GUI.Label(m_RectShopItemMoney, nGuildPoint + " GP", GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 3)
					{
						string nExp; nExp = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_48, nExp.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else
					{
						string narem; narem = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost);
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_1, narem.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}

					GUI.Label(m_RectShopItemClass, m_pCurShopItem.m_pItemTemplate.m_szClassString, m_pCurShopItem.m_pItemTemplate.m_ClassStyle);
					GUI.Label(m_RectShopItemLevel, "\nLv. " + m_pCurShopItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectShopItemStat1, m_pCurShopItem.m_pItemTemplate.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectShopItemStat2, m_pCurShopItem.m_pItemTemplate.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text4));
					FCGUIExtendStatic.EndScrollView();
				}

				// Cash always records sell type 3 whatever top tab is stored, the same value guild
				// uses for TopTap2.
				if (FCGUIExtendStatic.Button(m_RectShopBuyBtn, _NormalPopUp_btn0, StringData.GetStringData(StringData.UIShop_2)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					if (m_pCurShopItem == null)
						return;

					m_nSellType = 3;
					m_flagCheckPopup = true;
					m_nCheckType = 0;
				}

                // Same recharge flow as gold and guild.
                if (GlobalData.g_VersionOption != null &&
                    GlobalData.g_VersionOption.CheckOption(VersionOption.eOption.DISABLE_CASH_RECHARGEUI) == false)
                {
                    
                    if (_Shop_btn_BuyNaram.Button())
                    {
                        if (GlobalData.IsHaveInAppBilling())
                        {
                            CAppPurchaseUI aATemp = UIManager.CommonUIRectRoot.gameObject.GetComponent<CAppPurchaseUI>();
                            if (aATemp == null)
                            {
                                aATemp = UIManager.CommonUIRectRoot.gameObject.AddComponent<CAppPurchaseUI>();
                                aATemp.setList(GlobalData.g_StoreProductMgr.GetList());
                            }
                        }
                        else
                        {
                            var iCashItemListUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_CashItemList);
                            if (iCashItemListUI != null)
                            {
                                UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);
                            }
                            else
                            {
                                if (StringData.IsNewDeleteLoop())
                                {
                                    var camera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
                                    UICashItemList.Init(camera.gameObject);
                                    UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);
                                }
                            }
                        }
                    }
				}

				break;

			// Star content adds a header above the grid: the star image, the UIShop_51 label and
			// the player's m_dwStar count, with both labels drawn in m_pCmpStarText's style.
			case eUILeftTab.STAR:
                m_UIShopIndividual.OnOnGUIHide();
                FCGUIExtendStatic.DrawTexture(_Shop_btn_StarTap.rect(), m_TexLeftSelect_STAR);
				FCGUIExtendStatic.DrawTexture(m_RectShopInfoFrame, m_TexInfoFrame);

                FCGUIExtendStatic.DrawTexture(m_pCmpStarImg.rect(), m_pCmpStarImg.Normal);

                GUI.Label(m_pCmpStarText.rect(), StringData.GetStringData(StringData.UIShop_51), m_pCmpStarText.style());

                // The count is read from the player object on every call, so a change shows on the
                // next draw without a refresh here.
                GUI.Label(m_pCmpStarCountText.rect(), GlobalData.CalGoldComma(SingleTon.MyChar.m_ObjectInfo.m_dwStar), m_pCmpStarText.style());

			    // The star grid reuses the shared scroll rect set when the star tab was chosen.
			    m_ShopScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectShopScroll, m_ShopScrollPos, m_RectShopScrollView);
				nEndListCount = m_nEndList;
				if (nEndListCount > m_pShopEmptySlotList.Count)
					nEndListCount = m_pShopEmptySlotList.Count;

				for (int i = m_nStartList; i < nEndListCount; i++)
				{
					FCGUIExtendStatic.DrawTexture(m_pShopEmptySlotList[i], m_TexEmptySlot);
				}

				nEndListCount = m_nEndList;
				if (nEndListCount > m_pShowShopItemList.Count)
					nEndListCount = m_pShowShopItemList.Count;

				// Star item loop: icons load lazily and a press selects the entry, as in the other
				// tabs.
				for (int i = m_nStartList; i < nEndListCount; i++)
				{
					if (m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture == null)
						m_pShowShopItemList[i].m_pItemTemplate.OnIconLoad(m_pShowShopItemList[i].m_pItemTemplate.m_szIconName);
					
					m_GUIStyle.Normal = m_pShowShopItemList[i].m_pItemTemplate.m_sptIconTexture;
					if (FCGUIExtendStatic.Button(m_pShowShopItemList[i].m_RectIcon, m_GUIStyle))
					{
						GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
						m_pCurShopItem = m_pShowShopItemList[i];
						m_pCurShopItem.m_pItemTemplate.SetDisplyaItemInfo();
					}

					if (m_pCurShopItem != null
						&& m_pCurShopItem.m_wRefID == m_pShowShopItemList[i].m_wRefID)
					{
						FCGUIExtendStatic.DrawTexture(m_pShowShopItemList[i].m_RectIcon, m_TexItemInfoCursor);
					}

				    GUI.Label(m_pShowShopItemList[i].m_RectCost, GlobalData.CalGoldComma(m_pShowShopItemList[i].m_dwCost), GlobalData.GetGUIStyle(eGUIStyle.Text38));
					string strTemp = StringData.GetShortString(m_pShowShopItemList[i].m_szName, 7);
					GUI.Label(m_pShowShopItemList[i].m_RectName, strTemp, GlobalData.GetGUIStyle(eGUIStyle.Text3));
				}
				FCGUIExtendStatic.EndScrollView();

				m_GUIStyle.Normal = m_TexLeftArrow;
				if (FCGUIExtendStatic.Button(m_RectShopLeftArrow, m_GUIStyle))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_ShopScrollPos.x -= GlobalData.CalScreenWidth(306);
				}
				
				m_GUIStyle.Normal = m_TexRightArrow;
				if (FCGUIExtendStatic.Button(m_RectShopRightArrow, m_GUIStyle))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
					m_ShopScrollPos.x += GlobalData.CalScreenWidth(306);
				}

				// The detail panel again follows m_bCostType, so the price label depends on the
				// template and not on being in the star tab.
				if (m_pCurShopItem != null)
				{
					m_ShopInfoScrollPos = FCGUIExtendStatic.BeginScrollView(m_RectShopInfoScroll, m_ShopInfoScrollPos, m_RectShopInfoScrollView);
                    // 스킬책과 라방명&BT명은 21사이즈. 캐릭터명은 42 사이즈.
                    if (m_pCurShopItem.GetItemType() == 120)
                    {
                        GUI.Label(m_RectShopItemName, m_pCurShopItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
                    }
                    else
                    {
                        GUI.Label(m_RectShopItemName, m_pCurShopItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
                    }

					if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 1)
					{
						string gold; gold = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_0, gold.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 2)
					{
						string nGuildPoint; nGuildPoint = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();

						GUI.Label(m_RectShopItemMoney, nGuildPoint + " GP", GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else if (m_pCurShopItem.m_pItemTemplate.m_bCostType == 3)
					{
						string nExp; nExp = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost).ToString();
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_48, nExp.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}
					else
					{
						string narem; narem = GlobalData.CalGoldComma(m_pCurShopItem.m_dwCost);
						GUI.Label(m_RectShopItemMoney, StringData.GetStringData(StringData.UIShop_1, narem.ToString()), GlobalData.GetGUIStyle(eGUIStyle.Text32));
					}

					GUI.Label(m_RectShopItemClass, m_pCurShopItem.m_pItemTemplate.m_szClassString, m_pCurShopItem.m_pItemTemplate.m_ClassStyle);
					GUI.Label(m_RectShopItemLevel, "\nLv. " + m_pCurShopItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectShopItemStat1, m_pCurShopItem.m_pItemTemplate.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
					GUI.Label(m_RectShopItemStat2, m_pCurShopItem.m_pItemTemplate.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text4));
					FCGUIExtendStatic.EndScrollView();
				}

				if (FCGUIExtendStatic.Button(m_RectShopBuyBtn, _NormalPopUp_btn0, StringData.GetStringData(StringData.UIShop_2)))
				{
					GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    if (m_pCurShopItem == null)
                    {
                        return;
                    }

					// Star has only TopTap1, which records sell type 5 before the popup flag is
					// raised.
					switch (m_UIShopTopTab)
					{
						case eUITopTab.TopTap1:
							m_nSellType = 5;
							break;
					}

					m_flagCheckPopup = true;
					m_nCheckType = 0;
				}

                // Same recharge flow as the other content tabs, shown under the same
                // version-option check.
                if (GlobalData.g_VersionOption != null &&
                    GlobalData.g_VersionOption.CheckOption(VersionOption.eOption.DISABLE_CASH_RECHARGEUI) == false)
                {
                    if (_Shop_btn_BuyNaram.Button())
                    {
                        if (GlobalData.IsHaveInAppBilling())
                        {
                            CAppPurchaseUI aATemp = UIManager.CommonUIRectRoot.gameObject.GetComponent<CAppPurchaseUI>();
                            if (aATemp == null)
                            {
                                aATemp = UIManager.CommonUIRectRoot.gameObject.AddComponent<CAppPurchaseUI>();
                                aATemp.setList(GlobalData.g_StoreProductMgr.GetList());
                            }
                        }
                        else
                        {
                            var iCashItemListUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_CashItemList);
                            if (iCashItemListUI != null)
                            {
                                UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);
                            }
                            else
                            {
                                if (StringData.IsNewDeleteLoop())
                                {
                                    var camera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
                                    UICashItemList.Init(camera.gameObject);
                                    UICashItemList.PopUp(UICashItemList.eType.NARAMLIST, 0, true);
                                }
                            }
                        }
                    }
                }
				break;
		}
    }
    #endregion
}
