/*
 * Drives the main-screen HUD around the brother character, using both retained GUI objects and
 * immediate-mode GUI. OnView builds textures, menus and status when the screen opens, and OnHide
 * hides the retained objects again. OnFixedUpdate runs each tick and updates shared fields such as
 * m_flagNotifyMark, m_flagNotifyMarkEffect and the schedule bar size. OnOnGUI reads those fields
 * to draw buttons and to open popups. Much of the branching depends on whether the brother's
 * m_wStatus equals eR_NormalMode.
 */
using UnityEngine;

public partial class UIBrotherDisplay
{
    #region Functions
    /// <summary>
    /// Resets the screen to its opening state, rebuilds the menu list, schedule status and brother
    /// display, then sends the positive-effect list request and refreshes the new-mark, status and
    /// result texts.
    /// </summary>
    public void OnView()
    {
        GlobalData.OnLoadEtcSound();

        GlobalData.g_flagGUIEnabled = true;

        // The exit texture is loaded again on every OnView and placed in a new GUIStyle, which
        // OnOnGUI uses as the exit button's only visual.
        m_TexExit = AssetBundleModule.Load("UI/Main_UI/main_button_exit", typeof(Texture2D)) as Texture2D;
        m_ExistStyle = new GUIStyle();
        m_ExistStyle.normal.background = m_TexExit;

        // The bound of 6 requires m_flagMenuIn and m_flagMenuOut to hold at least six entries;
        // every menu starts flagged as in and not out.
        for (int i = 0; i < 6; ++i)
        {
            m_flagMenuIn[i] = true;
            m_flagMenuOut[i] = false;
        }

        OnViewMenuList();
        OnShowScheduleStatus();
        OnViewBrotherStatus();

        // OnOnGUI sets this flag again only in the notify-mark branch that opens the talk popup.
        m_flagTalkMenu = false;

        SingleTon.MyChar.SendCS_IF_POSITIVEEFFECTLIST_REQ();

        OnCheckNew(false);
        OnStatusChange();
        OnChangeBrotherStatusText();
        OnChangeResultText();
    }

    /// <summary>
    /// Only hides the mission button, its new badge, the R button and the result GUIs, so
    /// OnViewMenuList can show the same objects again without creating them.
    /// </summary>
    public void OnHide()
    {
        m_pMenuListRSGuiMgr.OnHide((byte)eRSGui.eObjectName_HudButton);
        m_pMenuListRSGuiMgr.OnHide((byte)eRSGui.eObjectName_HudMissionNewBg);

        m_pButtonDownRsGuiMgr.OnHide((byte)eRSGui.eObjectName_HudBtnR);
        m_pResultRSGuiMgr.OnHideAll();
    }

    public void OnFixedUpdate(float fDelTime)
    {
        OnMiniNotice();

        // Holding A shows the moving mini notice and holding S hides it; A is tested first, so
        // holding both keys shows it.
        if (Input.GetKey(KeyCode.A))
        {
            OnShowMoveMiniNotice(StringData.GetStringData(StringData.UIBrotherDisplay_0), false);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            OnHideMoveMiniNotice();
        }

        // The mark is recomputed every tick and is on only while the brother is in normal mode and
        // at least one level-up or HP check flag is set.
        if ((SingleTon.MyChar.m_flagElderLevelUpCheck == true || SingleTon.MyChar.m_flagBrotherLevelUpCheck == true || SingleTon.MyChar.m_flagHpCheck == true || SingleTon.MyChar.m_flagBrotherHpCheck == true)
            && SingleTon.Brother.m_BrotherInfo.m_wStatus == (ushort)eRing.eR_NormalMode)
        {
            m_flagNotifyMark = true;
        }
        else
            m_flagNotifyMark = false;

        OnAnimationPopup();

        // Outside normal mode the bar follows m_nPercent: at 40 the width is CalScreenWidth(50)
        // and the UV width is 0.4, so the texture is cropped rather than squashed.
        if (SingleTon.Brother.m_BrotherInfo.m_wStatus != (ushort)eRing.eR_NormalMode)
        {
            m_RectScheduleBar.width = GlobalData.CalScreenWidth(m_nPercent / 100f * 125f);
            m_fScheduleBarWidth = m_nPercent / 100f;
        }

        // Blink timer: time accumulates up to 0.5 s, then resets and flips the effect flag, so
        // each mark texture shows for about half a second; the timer is not reset while the mark
        // is off.
        if (m_flagNotifyMark == true && SingleTon.Brother.m_BrotherInfo.m_wStatus == (ushort)eRing.eR_NormalMode)
        {
            if (m_fNotifyMarkEffect < 0.5f)
            {
                m_fNotifyMarkEffect += Time.deltaTime;
            }
            else
            {
                m_fNotifyMarkEffect = 0f;
                m_flagNotifyMarkEffect = !m_flagNotifyMarkEffect;
            }
        }

    }

    /// <summary>
    /// Runs once per GUI event; widgets drawn later in this method appear over earlier ones, so the
    /// popups near the end cover the HUD buttons.
    /// </summary>
    public void OnOnGUI()
    {
        // One global switch disables every widget drawn below it, including popup buttons.
        GUI.enabled = GlobalData.g_flagGUIEnabled;

        if (GUI.Button(m_RectExit, "", m_ExistStyle))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            m_flagExitPopup = true;
        }

        if (SingleTon.Brother.m_BrotherInfo.m_wStatus != (ushort)eRing.eR_NormalMode)
        {
            // The bar and its percent label are drawn only on Repaint events, so layout and input
            // events do not issue texture draws.
            if (Event.current.type == EventType.Repaint)
            {
                Graphics.DrawTexture(m_RectScheduleBar, m_TexScheduleBar, new Rect(0f, 0f, m_fScheduleBarWidth, 1f), 0, 0, 0, 0);
                GUI.Label(m_RectScheduleBarText, m_nPercent + "%", GlobalData.GetGUIStyle(eGUIStyle.Text1));
            }
        }

        if (m_flagNotifyMark == true)
        {
            if (m_flagNotifyMarkEffect == true)
            {
                GUI.DrawTexture(m_CRectNotifyMark.rect, m_TexNotifyMarkEffect);
            }
            else
            {
                GUI.DrawTexture(m_CRectNotifyMark.rect, m_TexNotifyMark);
            }

            // An unstyled button over the same rect makes the drawn mark clickable.
            if (GUI.Button(m_CRectNotifyMark.rect, ""))
            {       
                // A brother with zero HP always gets a single-button action popup, whatever the
                // check flags hold.
                if (SingleTon.Brother.m_BrotherInfo.m_wHp == 0)
                {
                    m_RectActionPopupBtn1 = new Rect(GlobalData.CalScreenWidth(350f), GlobalData.CalScreenHeight(220f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(42f));
                    m_flagActionPopup = true;
                }
                else if (SingleTon.Brother.m_BrotherInfo.m_wHp > 0)
                {
                    if (m_flagNotifyMark == true)
                    {
                        // Popup layout by flags: level-up only gives one button at y 220; exactly
                        // one HP flag without level-up gives one button; level-up with one HP
                        // flag, or both HP flags without level-up, gives two buttons at 180 and
                        // 250; level-up with both HP flags gives three buttons at 160, 210 and
                        // 260.
                        if ((SingleTon.MyChar.m_flagElderLevelUpCheck == true || SingleTon.MyChar.m_flagBrotherLevelUpCheck == true) && SingleTon.MyChar.m_flagHpCheck == false && SingleTon.MyChar.m_flagBrotherHpCheck == false)
                        {
                            m_RectActionPopupBtn1 = new Rect(GlobalData.CalScreenWidth(350f), GlobalData.CalScreenHeight(220f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(42f));
                            m_flagActionPopup = true;
                        }
                        else if (SingleTon.MyChar.m_flagElderLevelUpCheck == false && SingleTon.MyChar.m_flagBrotherLevelUpCheck == false && (SingleTon.MyChar.m_flagHpCheck ^ SingleTon.MyChar.m_flagBrotherHpCheck))
                        {
                            m_RectActionPopupBtn1 = new Rect(GlobalData.CalScreenWidth(350f), GlobalData.CalScreenHeight(220f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(42f));
                            m_flagActionPopup = true;
                        }
                        else if (((SingleTon.MyChar.m_flagElderLevelUpCheck || SingleTon.MyChar.m_flagBrotherLevelUpCheck) && (SingleTon.MyChar.m_flagHpCheck ^ SingleTon.MyChar.m_flagBrotherHpCheck))
                            || (SingleTon.MyChar.m_flagElderLevelUpCheck == false && SingleTon.MyChar.m_flagBrotherLevelUpCheck == false && SingleTon.MyChar.m_flagHpCheck && SingleTon.MyChar.m_flagBrotherHpCheck))
                        {
                            m_RectActionPopupBtn1 = new Rect(GlobalData.CalScreenWidth(350f), GlobalData.CalScreenHeight(180f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(42f));
                            m_RectActionPopupBtn2 = new Rect(GlobalData.CalScreenWidth(350f), GlobalData.CalScreenHeight(250f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(42f));
                            m_flagActionPopup = true;
                        }
                        else if ((SingleTon.MyChar.m_flagElderLevelUpCheck == true || SingleTon.MyChar.m_flagBrotherLevelUpCheck == true) && (SingleTon.MyChar.m_flagHpCheck == true && SingleTon.MyChar.m_flagBrotherHpCheck == true))
                        {
                            m_RectActionPopupBtn1 = new Rect(GlobalData.CalScreenWidth(350f), GlobalData.CalScreenHeight(160f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(42f));
                            m_RectActionPopupBtn2 = new Rect(GlobalData.CalScreenWidth(350f), GlobalData.CalScreenHeight(210f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(42f));
                            m_RectActionPopupBtn3 = new Rect(GlobalData.CalScreenWidth(350f), GlobalData.CalScreenHeight(260f), GlobalData.CalScreenWidth(100f), GlobalData.CalScreenHeight(42f));
                            m_flagActionPopup = true;

                        }

                    }
                    else
                    {
                        Debug.Log(StringData.GetStringData(StringData.UIBrotherDisplay_40));
                        m_nTalkPopupStatus = 0;
                        m_flagTalkPopup = true;
                        m_flagTalkMenu = true;
                    }
                }

            }
        }

        //공지사항이 떠져있으면 이벤트 배너 안그려주기.
        if (!GlobalData.g_NoticeMgr.m_flagNoticeShow)
            OnViewPositiveEffect();

        // Each popup is drawn only while its flag is set, and a button inside that popup is
        // expected to clear the flag again.
        if (m_flagExitPopup == true)
            OnViewExitPopup();

        if (m_flagActionPopup == true)
            OnViewActionPopup();

        if (m_flagAction2Popup == true)
            OnViewAction2Popup();

        // The notify view is drawn only while the brother is outside normal mode, the same
        // condition as the schedule bar.
        if (SingleTon.Brother.m_BrotherInfo.m_wStatus != (ushort)eRing.eR_NormalMode)
        {
            OnViewNotify();
        }

        if (m_flagLevelUpItemPopup == true)
            OnViewLevelUpItemPopup();

        // The null check on the updater comes before its state is read, so the button is skipped
        // in tutorial mode, when there is no updater, or when the state is None.
        if (!SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.m_pGuideMissionUpdater != null
                && SingleTon.MyChar.m_pGuideMissionUpdater.EGuideMissionState != GuideMissionUpdater.eGuideMissionState.eGMS_None)
        {
            // Swaps the style background every 0.5 s; any background other than the on texture
            // becomes the on texture at the next swap.
            if (m_fNotifyIconEffectTime4 < 0.5f)
            {
                m_fNotifyIconEffectTime4 += Time.deltaTime;
            }
            else
            {
                m_fNotifyIconEffectTime4 = 0f;

                if (m_GUIGuideMission.normal.background == m_TexGuideMissionOn)
                {
                    m_GUIGuideMission.normal.background = m_TexGuideMissionOff;
                }
                else
                {
                    m_GUIGuideMission.normal.background = m_TexGuideMissionOn;
                }
            }

            if (GUI.Button(m_CRectNotifyGuideMission.rect, "", m_GUIGuideMission))
            {
                GuideMissionUpdater guideMission = SingleTon.MyChar.m_pGuideMissionUpdater as GuideMissionUpdater;
                guideMission.OnClickGuideMissionButton();
            }
        }
        if (GUI.Button(m_RectOptionButton, "", m_OptionGUIStyle2))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            m_flagOptionPopup = true;
        }

        // A lower GUI.depth draws this script's GUI in front of other scripts' OnGUI output, so
        // the option popup and mini notice appear on top.
        GUI.depth = -100;
        if (m_flagOptionPopup == true)
            OnViewOptionPopup();

        if (m_flagMiniNotice == true)
            OnViewMiniNotice();
    }

    /// <summary>
    /// Draws each active positive effect as an icon button with a remaining-time label, plus a
    /// warning icon when little time is left.
    /// </summary>
    void OnViewPositiveEffect()
    {
        for (int i = 0; i < m_ListPositiveEffect.Count; ++i)
        {
            // One shared style is reused, with its Normal texture switched to each entry's icon
            // before that entry's button is drawn.
            m_pPositiveEffectStyle.Normal = m_ListPositiveEffect[i].m_PositiveTexIcon;

            // Only some types open the purchase list: type 12 opens it, type 31 returns without
            // it, and type 37 is the exception above 30 that still opens it.
            if (FCGUIExtendStatic.Button(m_ListPositiveEffect[i].m_RectIconDouble, m_pPositiveEffectStyle, null))
            {
                //지정된 버프 타입만 구매창 띄워줌(IAP 버프는 구매 불가)
                //긍정 효과 팝업의 디버프가 추가되면 조건식에 추가해줘야 함(37인덱스: 리프레쉬 대기시간 
                if (m_ListPositiveEffect[i].m_bPositiveType >= 30 && m_ListPositiveEffect[i].m_bPositiveType != 37)
                    return;

                FCNGUIBase pUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_CashItemList);
                // If the cash item list UI is already registered it pops up directly; otherwise it
                // is initialized on the 2D UI camera's object first, and only when IsNewDeleteLoop
                // returns true.
                if (pUI != null)
                {
                    UICashItemList.PopUp(UICashItemList.eType.BUFFLIST, m_ListPositiveEffect[i].m_bPositiveType);
                }
                else
                {
                    //에디트 모드에선 UI초기화가 안됨. 여기서 강제 초기화 필수!
                    if (StringData.IsNewDeleteLoop())
                    {
                        Camera camera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
                        UICashItemList.Init(camera.gameObject);
                        UICashItemList.PopUp(UICashItemList.eType.BUFFLIST, m_ListPositiveEffect[i].m_bPositiveType);
                    }
                }
            }

            GUI.Label(m_ListPositiveEffect[i].m_RectRemainTime, m_ListPositiveEffect[i].m_szRemainTime, GlobalData.GetGUIStyle(eGUIStyle.Text33));


            // The warning icon is drawn after the time label, over the icon rect, while fewer than
            // 30 seconds remain.
            if (m_ListPositiveEffect[i].m_dwRemainSecond < 30)
                GUI.DrawTexture(m_ListPositiveEffect[i].m_RectIcon, m_TextBuffRemainIcon);
        }
    }

    /// <summary>
    /// Shows the brother in normal mode when tutorial mode is off or at tutorial step 4 or later;
    /// in every other case the brother object is hidden.
    /// </summary>
    public void OnViewBrotherStatus()
    {
        if (SingleTon.Brother.m_BrotherInfo.m_wStatus == (ushort)eRing.eR_NormalMode && !SingleTon.MyChar.m_flagTutorialMode
            || SingleTon.Brother.m_BrotherInfo.m_wStatus == (ushort)eRing.eR_NormalMode && SingleTon.MyChar.m_flagTutorialMode && SingleTon.MyChar.TutorialStep >= 4)
        {
            SingleTon.Brother.IsBrotherInInvenWindow = false;
            // In equip mode the brother object already exists and is only shown; otherwise the
            // weapon flag is cleared, a centered message with the brother's name appears, and the
            // LoadBrother scene is loaded additively so the current scene stays loaded.
            if (SingleTon.Brother.m_bStatus == (ushort)eRing.eR_EquipMode)
            {
                SingleTon.Brother.OnShowBrotherObject(false);
            }
            else
            {
                SingleTon.Brother.m_flagEquipWeapon = false;
                SingleTon.MyChar.OnClosePopupMessage();
                SingleTon.MyChar.OnPopupMessageCenter(StringData.GetStringData(StringData.FriendInfoMain_0, SingleTon.Brother.m_BrotherInfo.m_szName.ToString()));

                Application.LoadLevelAdditive("LoadBrother");
            }
        }
        else
            SingleTon.Brother.OnHideBrotherObject();
    }

    /// <summary>
    /// Turns on top-menu touch in both the FCPopUpUI and FCNGUIBase systems.
    /// </summary>
    public void OnViewTopMenu()
    {
        FCPopUpUI.TopMenuTouchable = true;
        FCNGUIBase.TopMenuTouchable = true;
    }

	/// <summary>
	/// Refreshes the two name labels; each is null-checked, so this can be called before either
	/// label has been created.
	/// </summary>
	public void OnChangedName()
	{
		if(_pGuiTextElder != null)
			_pGuiTextElder.SetUpInfo((short)eObjectName.eObjectName_HudNumber, m_pGameObject, SingleTon.MyChar.m_ObjectInfo.m_szName.ToString(),null,TextAnchor.UpperCenter);
		
		if(_pGuiTextBrother != null)
			_pGuiTextBrother.SetUpInfo((short)eObjectName.eObjectName_ChatArea, m_pGameObject, SingleTon.Brother.m_BrotherInfo.m_szName,null,TextAnchor.UpperCenter);
	}

    public void OnViewTopButton()
    {
    }

    /// <summary>
    /// The first call finds the manager empty and creates the mission button and its badge; later
    /// calls only show the existing objects again.
    /// </summary>
    public void OnViewMenuList()
    {
        if (m_pMenuListRSGuiMgr.GetCount() > 0)
        {
            m_pMenuListRSGuiMgr.OnShowAll();

            // The R button's state is reset to 0 before it is shown again.
            GameObject HudBtnR = m_pButtonDownRsGuiMgr.GetRSGuiObject((byte)eRSGui.eObjectName_HudBtnR);

            if (HudBtnR != null)
            {
                RSGuiButton HudBtnR_Button = HudBtnR.GetComponent<RSGuiButton>();
                HudBtnR_Button.m_nState = 0;
            }

            m_pButtonDownRsGuiMgr.OnShowAll();
            // OnShowAll also shows the new badge, so it is hidden again at once and OnCheckNew
            // decides its visibility.
            m_pMenuListRSGuiMgr.OnHide((byte)eRSGui.eObjectName_HudMissionNewBg);

            OnCheckNew(false);
        }
        else
        {
            GameObject HudButton = m_pMenuListRSGuiMgr.CreateGuiObject((byte)eRSGui.eObjectName_HudButton, "RightButtonEvent", new Vector3(0f, 0f, 1f));
            RSGuiButton HudButtonB = HudButton.AddComponent<RSGuiButton>();

            HudButtonB.SetUpInfo((byte)eRSGui.eObjectName_HudButton, m_pGameObject, "OnBrotherDisplayMouseUpEvent", "OnBrotherDisplayMouseUpEvent", null);
            // Position and size are given in scaled screen units: a 218 x 64 button at (540, 340).
            HudButtonB.SetGuitextureSizeRect(GlobalData.CalScreenWidth(540), GlobalData.CalScreenHeight(340), GlobalData.CalScreenWidth(218), GlobalData.CalScreenHeight(64));

            m_pTextureButtonOut = AssetBundleModule.Load("UI/Main_UI/main_button_mission", typeof(Texture2D)) as Texture2D;
            m_pTextureButtonIn = AssetBundleModule.Load("UI/Main_UI/main_button_mission_effect", typeof(Texture2D)) as Texture2D;
            // The out texture is the normal look, and the in texture is used for both of the other
            // states.
            HudButtonB.SetTexture(m_pTextureButtonOut, m_pTextureButtonIn, m_pTextureButtonIn, null);

            GameObject HudBtnBadgeBg = m_pMenuListRSGuiMgr.CreateGuiObject((byte)eRSGui.eObjectName_HudMissionNewBg, "RightMissionBtnNewBg", new Vector3(0f, 0f, 3f));
            RSGuiBG btnNewBg = HudBtnBadgeBg.AddComponent<RSGuiBG>();

            Texture2D m_BtnNewBg = AssetBundleModule.Load("UI/main_button_new_s", typeof(Texture2D)) as Texture2D;
            btnNewBg.SetUpInfo((short)0, m_pGameObject, m_BtnNewBg, new Rect(GlobalData.CalScreenWidth(547), GlobalData.CalScreenHeight(370), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37)));

            // The badge starts hidden, as on the reshow path, until OnCheckNew decides whether it
            // should appear.
            m_pMenuListRSGuiMgr.OnHide((byte)eRSGui.eObjectName_HudMissionNewBg);

            OnCheckNew(false);
        }
    }

    /// <summary>
    /// Does nothing unless UIModeMemoriedScene is 0; otherwise swaps the schedule frame background
    /// to match the brother's angel/devil type.
    /// </summary>
    public void OnViewChangedFrame()
    {
        if (SingleTon.MyChar.UIModeMemoriedScene != 0)
            return;
        if (m_pResultRSGuiMgr != null)
        {
            GameObject FrameTophere = m_pResultRSGuiMgr.GetRSGuiObject((byte)eRSGui.eObjectName_FrameTophere);
            if (FrameTophere != null)
            {
                RSGuiBG GuiBG = FrameTophere.GetComponent<RSGuiBG>();
                if (GuiBG != null)
                {
                    // None, Angel and Devil load frames 01, 02 and 03; any other type leaves the
                    // current texture in place.
                    switch (SingleTon.Brother.m_BrotherInfo.EADT)
                    {
                        case eAngelDevilType.eADT_None:
                            {
                                // The screen-size tail name is appended so that a texture for the
                                // current screen size is loaded.
                                Texture2D FrameBackground = AssetBundleModule.Load("UI/Main_UI/Frame_Schedule_01" + StringData.GetSizeOfScreenAddTailName()) as Texture2D;
                                GuiBG.SetTexture(FrameBackground);
                            } break;

                        case eAngelDevilType.eADT_Angel:
                            {
                                Texture2D FrameBackground = AssetBundleModule.Load("UI/Main_UI/Frame_Schedule_02" + StringData.GetSizeOfScreenAddTailName()) as Texture2D;
                                GuiBG.SetTexture(FrameBackground);
                            } break;

                        case eAngelDevilType.eADT_Devil:
                            {
                                Texture2D FrameBackground = AssetBundleModule.Load("UI/Main_UI/Frame_Schedule_03" + StringData.GetSizeOfScreenAddTailName()) as Texture2D;
                                GuiBG.SetTexture(FrameBackground);
                            } break;
                    }
                }
            }
        }
    }

    #endregion
}
