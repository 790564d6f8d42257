/*
 * Sets up and draws the brother companion's status screen and the player's inventory, using
 * Unity's immediate-mode GUI. OnStart resets popup flags and slide offsets, caches three
 * inventories from the player character, decides whether the brother's model is loaded, shown or
 * hidden, and then builds the item list. Each GUI pass goes through OnOnGUI. It draws either the
 * achievement popup alone, or the inventory and stat panels inside groups offset by
 * m_visibleRightSide and m_visibleLeftSide, followed by the angel/devil gauge and any open popups.
 * Buttons in OnViewAngelDevilGage only put m_eMoveVisivleUI into a sliding state;
 * UpdateStatInvenUI then moves both offsets each frame and sets a resting state once they arrive.
 */
using System;
using UnityEngine;
using System.Collections;


public partial class UIBrotherStatus 
{
    /// <summary>
    /// Must run before the first OnOnGUI. It clears every popup flag so no popup from an earlier
    /// visit reappears, and it fills the inventory references the drawing code reads.
    /// </summary>
    public void OnStart()
    {
        m_flagSubItemPopup      = false;
        m_flagPrayPopup         = false;

        m_flagPopup             = false;
        m_flagEnhancePopup      = false;
        m_flagEnhancePopup2     = false;
        // This is the resting state with the panels on screen. The offsets of 0 below match the
        // position UpdateStatInvenUI snaps to when sliding back in.
        m_eMoveVisivleUI        = eMoveVisivle.eMV_VisibleOn_None;

        m_visibleLeftSide.x     = 0f;
        m_visibleRightSide.x    = 0f;

        m_bExpandEnabled        = true;

        m_flagOnce              = false;
        m_flagRotate            = false;
        
        // These references are cached once here, and the panels read them instead of going back
        // through SingleTon.MyChar.
        m_pEquipInventory   = SingleTon.MyChar.m_InventoryMgr.m_pEquipInventory;
        m_pSackInventory    = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory;
        m_pWareHouseInventory = SingleTon.MyChar.m_InventoryMgr.m_pWareHouseInventory;


        // OnOnGUI copies this into GUI.enabled on every pass, so setting it true re-enables the
        // controls.
        GlobalData.g_flagGUIEnabled = true;

        OnClickElderTab();

        // This is set after the elder tab click, so TopTap1 is the starting top tab whatever that
        // click leaves behind.
        m_UIInvenTopTab     = eUITopTab.TopTap1;

        // On the brother tab with no brother model yet, a message naming the brother is shown and
        // the "LoadBrother" scene is loaded additively to create the model. If the model exists it
        // is shown, and any other tab hides it.
        if (UILeftTab == UISideTwoTab.Brother)
        {
            if (SingleTon.Brother.m_pBrotherObject == null)
            { 
            	SingleTon.Brother.m_flagEquipWeapon = true;
            	SingleTon.MyChar.OnPopupMessageCenter(StringData.GetStringData(
               		StringData.FriendInfoMain_0, SingleTon.Brother.m_BrotherInfo.m_szName.ToString()));

                // The flag is set on both branches, and before the load starts on this one.
                SingleTon.Brother.IsBrotherInInvenWindow = true;
                Application.LoadLevelAdditive("LoadBrother");
            }
            else
            {
                SingleTon.Brother.IsBrotherInInvenWindow = true;
                SingleTon.Brother.OnShowBrotherObject(true);
            }
        }
        else
        {
            SingleTon.Brother.OnHideBrotherObject();
            
        }

        // 튜토리얼
        if (SingleTon.MyChar.m_flagTutorialMode)
        {
            // Tutorial steps 4 and 5 force the brother tab and pick the top tab the step needs,
            // overriding TopTap1 set above. Other steps keep the normal start.
            switch (SingleTon.MyChar.TutorialStep)
            {
                case 4: // 친구 메인창
                    OnClickBrotherTab();
                    m_UIInvenTopTab = eUITopTab.TopTap2;
                    break;
                case 5: // 친구 강화창
                    OnClickBrotherTab();
                    m_UIInvenTopTab = eUITopTab.TopTap5;
                    break;
                default:
                    break;
            }
        }
        OnCheckNew();
        SetUpInfo();

        if (m_pEquipInventory != null)
        {
            // Marking the equip inventory dirty forces the check below to rebuild the list from
            // GetList instead of reusing the previous one.
            m_pEquipInventory.m_bIsDirty = true;
        }
        
        //left tab 위치 설정
        SetLeftTabPos();
        OnChaneEquip();

        System.Collections.ArrayList m_pEquipList = null;

        // The list is rebuilt when there is no cached copy or the inventory is dirty. The dirty
        // flag is then cleared so a later check can reuse m_pPreEquipInventory.
        if (m_pPreEquipInventory == null || m_pEquipInventory.m_bIsDirty)
        {
            m_pEquipList = m_pEquipInventory.GetList();
        
            // 인벤 업데이트 체크
            m_pPreEquipInventory = m_pEquipList;

            m_pEquipInventory.m_bIsDirty = false;
            
        }
        else
        {
            m_pEquipList = m_pPreEquipInventory;
        }

        OnSetInvenItemList();
        m_flagSelectItem = true;
    }

	/// <summary>
	/// UpdateStatInvenUI advances m_fAlertAttackAni, and this method cycles it from 0 to 1. Up to
	/// 0.5 the alert button uses m_styleAlertAttacked2 and above 0.5 it uses m_styleAlertAttacked1,
	/// so the alert blinks while the brother is under attack. Once the timer passes 1 it is reset
	/// to 0, in the same frame that still draws style 1.
	/// </summary>
	protected void OnViewAlertAttacked()
    {
        if (SingleTon.MyChar.m_flagBrotherAttacked)
        {
            if (m_fAlertAttackAni > 0.5f)
            {
                if (1f < m_fAlertAttackAni)
                    m_fAlertAttackAni = 0;

                if (FCGUIExtendStatic.Button(m_rectAlertAttacked.rect, m_styleAlertAttacked1))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                    // The attack window is a component on the common UI root and is added only
                    // when missing. Repeated clicks therefore reuse one instance, and the
                    // back-reference is set only when it is created.
                    BrotherAttackedUI ui = UIManager.CommonUIRectRoot.gameObject.GetComponent<BrotherAttackedUI>();

                    if (ui == null)
                    {
                        ui = UIManager.CommonUIRectRoot.gameObject.AddComponent<BrotherAttackedUI>();
                        ui.setUIBrotherStatus(this);
                    }
                }
            }
            else
            {
                if (FCGUIExtendStatic.Button(m_rectAlertAttacked.rect, m_styleAlertAttacked2))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                    BrotherAttackedUI ui = UIManager.CommonUIRectRoot.gameObject.GetComponent<BrotherAttackedUI>();

                    if (ui == null)
                    {
                        ui = UIManager.CommonUIRectRoot.gameObject.AddComponent<BrotherAttackedUI>();
                        ui.setUIBrotherStatus(this);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Plays a random greeting on the brother model when both the model and its animation exist.
    /// Random.Range with int arguments excludes the upper bound, so att is 0, 1 or 2. Only case 0
    /// also shows a chat line, taken from the template by the brother's angel/devil type.
    /// </summary>
    protected void HelloOppa()
    {
        if (SingleTon.Brother.m_pBrotherObject != null && SingleTon.Brother.m_pBrotherObject.m_pAnimation != null)
        {
            ushort att = (ushort)UnityEngine.Random.Range(0, 3);

            switch (att)
            {
                case 0:
                    SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_HEREIAM);

                    SingleTon.Brother.m_pBrotherObject.OnSelfChatting(GlobalData.g_SisterEmotionTalkTemplate.GetString(SingleTon.Brother.m_BrotherInfo.EADT, SisterEmotionTalkTemplate.eEmotionTalkType.HI));
                    break;

                case 1:
                    SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_WELCOME);
                    break;

                case 2:
                    SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion(eSisterAnimationKind.eSAK_EMOTION_BYEBYE);
                    break;

                default:
                    break;
            }
        }
            
    }

    /// <summary>
    /// Only on the brother tab, and only in the two resting states, this draws the slide and expand
    /// buttons. While sliding (eMV_VisibleOff or eMV_VisibleOn) none of these buttons appears. The
    /// gauge further down is drawn on every tab.
    /// </summary>
    protected void OnViewAngelDevilGage()
    {
        if (m_eUILeftTab == UISideTwoTab.Brother)
        {
            switch (m_eMoveVisivleUI)
            {
                // With the panels on screen, the hide button hides the top menu if it exists and
                // starts the slide-out by setting eMV_VisibleOff.
                case eMoveVisivle.eMV_VisibleOn_None:
                    if (FCGUIExtendStatic.Button(m_rectBtnVisibleOff.rect, m_GUIStyle4))
                    {
                        FCNGUIBase ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);

                        if (ui != null)
                        {
                            FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
                        }

                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                        EMoveVisivleUI = eMoveVisivle.eMV_VisibleOff;

                    }

                    // Here the expand toggle sits at the bottom rect. Turning expansion off also
                    // hides the top menu; turning it on does not.
                    if (CharacterExpandEnabled)
                    {
                        if (FCGUIExtendStatic.Button(m_rectCloseVisibleBottom.rect, m_styleExpandButton))
                        {
                            FCNGUIBase ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);

                            if (ui != null)
                            {
                                FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
                            }

                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                            CharacterExpandEnabled = false;
                        }
                    }
                    else
                    {
                        if (FCGUIExtendStatic.Button(m_rectCloseVisibleBottom.rect, m_styleReduceButton))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            CharacterExpandEnabled = true;
                        }
                    }
                    break;

                // With the panels slid away, the show button and the home button both create the
                // top menu if it is absent or show it otherwise. Both then start the slide back
                // with eMV_VisibleOn.
                case eMoveVisivle.eMV_VisibleOff_None:
                    if (FCGUIExtendStatic.Button(m_rectBtnVisibleOn.rect, m_GUIStyle3))
                    {
                        FCNGUIBase ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);

                        if (ui == null)
                        {
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
                        }
                        else
                        {
                            FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
                        }

                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                        EMoveVisivleUI = eMoveVisivle.eMV_VisibleOn;
                    }

                    // This is the same toggle as above but at the top rect, and neither direction
                    // touches the top menu here.
                    if (CharacterExpandEnabled)
                    {
                        if (FCGUIExtendStatic.Button(m_rectCloseVisibleTop.rect, m_styleExpandButton))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            CharacterExpandEnabled = false;
                        }
                    }
                    else
                    {
                        if (FCGUIExtendStatic.Button(m_rectCloseVisibleTop.rect, m_styleReduceButton))
                        {
                            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
                            CharacterExpandEnabled = true;
                        }
                    }

                    if (FCGUIExtendStatic.Button(m_rectHomeTop.rect, m_styleHomeButton))
                    {
                        FCNGUIBase ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);

                        if (ui == null)
                        {
                            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
                        }
                        else
                        {
                            FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
                        }

                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                        EMoveVisivleUI = eMoveVisivle.eMV_VisibleOn;
                    }

                    // The small top icon follows the brother's type, and a type outside these
                    // three draws nothing.
                    switch (SingleTon.Brother.m_BrotherInfo.EADT)
                    {
                        case eAngelDevilType.eADT_None:
                            FCGUIExtendStatic.DrawTexture(m_rectTexTopAngelDevil.rect, m_imgTopAngelDevil);
                            break;

                        case eAngelDevilType.eADT_Angel:
                            FCGUIExtendStatic.DrawTexture(m_rectTexTopAngelDevil.rect, m_imgTopAngel);
                            break;

                        case eAngelDevilType.eADT_Devil:
                            FCGUIExtendStatic.DrawTexture(m_rectTexTopAngelDevil.rect, m_imgTopDevil);
                            break;
                    }
                    break;
            }
        }

        // Gauge values are the raw m_wAngel and m_wDevil halved with integer division, so 7 gives
        // 3.
        switch (SingleTon.Brother.m_BrotherInfo.EADT)
        {
            case eAngelDevilType.eADT_None:
                {
                    FCGUIExtendStatic.DrawTexture(m_rectTexAngelDevil.rect, m_imgAngelDevil);

                    int nAngel = SingleTon.Brother.m_BrotherInfo.m_wAngel / 2;
                    int nDevil = SingleTon.Brother.m_BrotherInfo.m_wDevil / 2;

                    FCGUIExtendStatic.DrawTexture(m_rectAngelGage.rect, m_imgGreenBar);

                    FCGUIExtendStatic.DrawTexture(m_rectDevilGage.rect, m_imgRedBar);



                    // The angel gauge gets a negative HeightPercent and the devil gauge a positive
                    // one. For m_wAngel 120 and m_wDevil 50, nAngel is 60 and nDevil is 25, giving
                    // -0.6 and 0.25.
                    m_rectAngelGage.HeightPercent = -nAngel / 100f;
                    m_rectDevilGage.HeightPercent = nDevil / 100f;

                    float fValueWidth = GlobalData.CalScreenWidth(18f);
                    float fValueHeight = GlobalData.CalScreenHeight(20f);
                    // Each value label is an 18 by 20 box scaled to the screen, placed at the
                    // bar's y plus height times HeightPercent. The devil label and the single-bar
                    // labels below are also raised by the label's height. With a height of 200,
                    // the angel label above sits at y - 120.
                    Rect rectAngelValue = new Rect(m_rectAngelGage.x, m_rectAngelGage.y + (m_rectAngelGage.height * m_rectAngelGage.HeightPercent), fValueWidth, fValueHeight);
                    Rect rectDevilValue = new Rect(m_rectDevilGage.x, m_rectDevilGage.y + (m_rectDevilGage.height * m_rectDevilGage.HeightPercent) - fValueHeight, fValueWidth, fValueHeight);

                    GUI.Label(rectAngelValue, nAngel.ToString(), GlobalData.GetGUIStyle(eGUIStyle.TEXT_PERCENT_CM));
                    GUI.Label(rectDevilValue, nDevil.ToString(), GlobalData.GetGUIStyle(eGUIStyle.TEXT_PERCENT_CM));
                }
                break;

            // An angel or devil brother gets one bar in m_rectAngelDevilFullGame, green for angel
            // and red for devil, with a positive HeightPercent. For example, m_wAngel 150 gives 75
            // and 0.75.
            case eAngelDevilType.eADT_Angel:
                {
                    FCGUIExtendStatic.DrawTexture(m_rectTexAngelDevil.rect, m_imgAngel);

                    int nAngel = SingleTon.Brother.m_BrotherInfo.m_wAngel / 2;

                    FCGUIExtendStatic.DrawTexture(m_rectAngelDevilFullGame.rect, m_imgGreenBar);

                    m_rectAngelDevilFullGame.HeightPercent = nAngel / 100f;

                    float fValueWidth = GlobalData.CalScreenWidth(18f);
                    float fValueHeight = GlobalData.CalScreenHeight(20f);
                    Rect rectAngelValue = new Rect(m_rectAngelDevilFullGame.x, m_rectAngelDevilFullGame.y 
                        + (m_rectAngelDevilFullGame.height * m_rectAngelDevilFullGame.HeightPercent) - fValueHeight, fValueWidth, fValueHeight);

                    GUI.Label(rectAngelValue, nAngel.ToString(), GlobalData.GetGUIStyle(eGUIStyle.TEXT_PERCENT_CM));
                }
                break;

            case eAngelDevilType.eADT_Devil:
                {
                    FCGUIExtendStatic.DrawTexture(m_rectTexAngelDevil.rect, m_imgDevil);

                    int nDevil = SingleTon.Brother.m_BrotherInfo.m_wDevil / 2;

                    FCGUIExtendStatic.DrawTexture(m_rectAngelDevilFullGame.rect, m_imgRedBar);

                    m_rectAngelDevilFullGame.HeightPercent = nDevil / 100f;

                    float fValueWidth = GlobalData.CalScreenWidth(18f);
                    float fValueHeight = GlobalData.CalScreenHeight(20f);
                    Rect rectDevilValue = new Rect(m_rectAngelDevilFullGame.x, m_rectAngelDevilFullGame.y 
                        + (m_rectAngelDevilFullGame.height * m_rectAngelDevilFullGame.HeightPercent) - fValueHeight, fValueWidth, fValueHeight);

                    GUI.Label(rectDevilValue, nDevil.ToString(), GlobalData.GetGUIStyle(eGUIStyle.TEXT_PERCENT_CM));
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Draw order matters in the immediate-mode GUI because later calls render over earlier ones.
    /// The popups drawn at the end therefore appear above the panels and the gauge.
    /// </summary>
    public void OnOnGUI()
    {
        // Keeps Unity's GUI.enabled matching the global flag, so clearing that flag elsewhere
        // disables every control drawn here.
        if (GlobalData.g_flagGUIEnabled != GUI.enabled)
        {
            GUI.enabled = GlobalData.g_flagGUIEnabled;
        }

        // While the achievement popup is open, it is created on first use and is the only thing
        // drawn; the early return skips the panels, gauge and other popups. When it is closed, its
        // selected template is cleared so the next opening starts with no selection.
        if (m_bShowAchievementPopUp)
        {           
            if (m_UIAchievement == null) 
            {
                m_UIAchievement = new UIAchievement(this, SingleTon.MyChar.gameObject);
            }

            m_UIAchievement.OnView();
            return;
        }
        else
        {
            if (m_UIAchievement != null)
                m_UIAchievement.m_pSelectedTemplate = null;
        }

        // The groups are offset by the slide positions, so changing m_visibleRightSide.x or
        // m_visibleLeftSide.x moves the whole panel.
        FCGUIExtendStatic.BeginGroup(m_visibleRightSide);
        {            
            OnViewInven();
        }
        FCGUIExtendStatic.EndGroup();

        FCGUIExtendStatic.BeginGroup(m_visibleLeftSide);
        {
            OnViewStat();
        }
        FCGUIExtendStatic.EndGroup();

        OnViewAngelDevilGage();
        
        // Each popup flag is checked on its own, so several popups can be drawn in one pass, in
        // this order.
        if (m_flagPopup == true)
        {
            OnViewInfoPopup();
        }
        if (m_flagPrayPopup)
        {
            OnViewPrayPopup();
        }

        if (m_flagEnhancePopup == true)
        {
            OnViewEnhancePopup();
        }

        if (m_flagEnhancePopup2)
        {
            OnViewEnhancePopup2();
        }
        if (m_flagSubItemPopup == true)
        {
            OnViewSubItemPopup();
        }

        // Called on every pass, with no flag check here.
        OnViewUseItemPopUp();
    }

    /// <summary>
    /// Called per frame with that frame's delta. The alert timer advances by Time.deltaTime rather
    /// than fDelta. The slide speed is 1500 scaled units per second, and the hidden rest offset is
    /// 500 scaled units.
    /// </summary>
    protected void UpdateStatInvenUI(float fDelta)
    {
		m_fAlertAttackAni += Time.deltaTime;
		    
        float fSlideRange = GlobalData.CalScreenWidth(1500);
        float fHalfRange = GlobalData.CalScreenWidth(500);
        switch (m_eMoveVisivleUI)
        {
            case eMoveVisivle.eMV_None:
                break;

            // When sliding out, the left panel moves left and the right panel moves right by
            // fDelta times the speed until both pass the limit. They then snap to -fHalfRange and
            // fHalfRange, and the state becomes eMV_VisibleOff_None. If CalScreenWidth returned
            // its input unchanged and fDelta were 0.02, each step would be 30, so the left offset
            // would reach -510 after 17 frames and snap on the next.
            case eMoveVisivle.eMV_VisibleOff:
                if (m_visibleLeftSide.x < GlobalData.CalScreenWidth(-(fHalfRange)) && m_visibleRightSide.x > GlobalData.CalScreenWidth(fHalfRange))
                {
                    m_visibleLeftSide.x = -(fHalfRange);
                    m_visibleRightSide.x = fHalfRange;

                    EMoveVisivleUI = eMoveVisivle.eMV_VisibleOff_None;
                }
                else
                {
                    m_visibleLeftSide.x -= fDelta * fSlideRange;
                    m_visibleRightSide.x += fDelta * fSlideRange;
                }
                break;

            // When sliding in, the offsets move back toward 0 until the left is above and the
            // right below CalScreenWidth(0). Both then snap to 0 and the state becomes
            // eMV_VisibleOn_None. Resting states are not handled in this switch, so they leave the
            // offsets unchanged.
            case eMoveVisivle.eMV_VisibleOn:
                if (m_visibleLeftSide.x > GlobalData.CalScreenWidth(0) && m_visibleRightSide.x < GlobalData.CalScreenWidth(0))
                {
                    m_visibleLeftSide.x = 0;
                    m_visibleRightSide.x = 0;

                    EMoveVisivleUI = eMoveVisivle.eMV_VisibleOn_None;
                }
                else
                {
                    m_visibleLeftSide.x += fDelta * fSlideRange;
                    m_visibleRightSide.x -= fDelta * fSlideRange;
                }
                break;
        }
    }
}
