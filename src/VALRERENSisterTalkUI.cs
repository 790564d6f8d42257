/*
 * Drives a dialogue panel that steps through a chain of talk templates, each giving a character
 * sprite on the left or right, a background, dialogue text, a next-button caption, skip/close
 * buttons and a bell effect. Templates are queued through NextTemplate; in shop mode LateUpdate
 * copies a differing NextTemplate into CurrentTemplate, whose setter redraws the widgets while
 * m_pCurrentTemplate still holds the previous template, so unchanged parts keep their tweens.
 * OnClick_Next and OnClick_Skip look up the following template by m_wNextTalkID, run the current
 * one's tap action and queue the next, or close when the chain ends. Closing clears both templates
 * and goes through Destroy, which restores other UI and the top menu.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/FCNGUI_CUSTOM/VALRERENSisterTalkUI")]
public class VALRERENSisterTalkUI : FCNGUIBase
{
    public UISprite sptLeftCharacter;       // Left Character Sprite
    public UISprite sptRightCharacter;		// Right Character Sprite
    public UISprite spBasicBackGround;      // Basic BackGround Sprite
    public UISprite spBackGround;           // BackGround Sprite
    public UILabel  lbDownText;             // Down Text
    public UILabel lbCountText;

    public UILabel lbNextButtonLabel;       // Next Button
    public GameObject objTextBackGround;    // Text BackGround
    public GameObject btnNext;              // Next Button
    public GameObject btnClose;				// Close Button
    public GameObject btnSkip;              // Skip Button
    /// <summary>
    /// When true, closing leaves other UI disabled because Destroy(Object) skips
    /// OtherUIEnabled(true); set by setTap1DoingPikka and cleared by setTap1DoingNothing.
    /// </summary>
    private bool m_bPikkaPauseAllButton = false;
    /// <summary>
    /// Set when Next opens the lucky card popup; Destroy() then skips restoring the top menu and
    /// resets the flag.
    /// </summary>
    private bool m_flagLuckyCard;
    public GameObject RingBell;             // Ring Bell
    /// <summary>
    /// When true, setDownText shows and plays the clear effect, and OnClick_Next does not report
    /// the talk-end clear at the end of the chain.
    /// </summary>
    private bool m_bClearEffect = false;
    public GameObject m_objClearEffect;
    

    /// <summary>
    /// One-shot text: setCountText shows it only if longer than two characters, then empties it so
    /// later templates do not repeat it.
    /// </summary>
    private string m_szCountMissionText;

    public bool ClearEffect
    {
        get { return m_bClearEffect; }
        set { m_bClearEffect = value; }
    }

    public string CountMissionText
    {
        get { return m_szCountMissionText; }
        set { m_szCountMissionText = value; }
    }

    private SisterImageTalkTemplate m_pNextTemplate = null;
    /// <summary>
    /// Queues a template for display. In shop mode the panel is activated and LateUpdate later
    /// copies the value into CurrentTemplate; outside shop mode the panel is deactivated and the
    /// setter returns at once.
    /// </summary>
    public SisterImageTalkTemplate NextTemplate
    {
        get { return m_pNextTemplate; }
        //Setter
        set
        {
            // A value equal to the queued or the shown template is not queued again; this branch
            // also hides the count label, which setCountText may show again on redraw.
            if (m_pNextTemplate != value && m_pCurrentTemplate != value)
            {
            	m_pNextTemplate = value;
                Debug.Log("GlobalData.gGameMode : "+GlobalData.gGameMode);
                if (GlobalData.gGameMode == (int)GameMode.GAME_MODE_SHOP)
                {
                	SetActive( true );
                }
                else
                {
                	SetActive( false );
                	return;
                }
                NGUITools.SetActive(lbCountText.gameObject, false);
            }
            else if (GlobalData.gGameMode == (int)GameMode.GAME_MODE_SHOP && !gameObject.active)
            {   
				if( value != null )
            	{
            		m_pCurrentTemplate = null;
            		CurrentTemplate = value;
            	}
            	else
            		OnClick_Close( null );
            }
            // Apart from the early return outside shop mode, any assignment that leaves nothing
            // queued closes the panel, assigning null included.
            if (NextTemplate == null)
            {
            	OnClick_Close( null );
            }
        }
    }

    // 현재 Template
    private SisterImageTalkTemplate m_pCurrentTemplate = null;
    /// <summary>
    /// Redraws the panel for a new template. The set* helpers compare against m_pCurrentTemplate,
    /// which still holds the old template until the end, to decide which widgets replay their
    /// tween; assigning m_pCurrentTemplate earlier would make every part look unchanged.
    /// </summary>
    public SisterImageTalkTemplate CurrentTemplate
    {
        get { return m_pCurrentTemplate; }
        set
        {
            if (m_pCurrentTemplate != value)
            {
				// SetActive(true) runs Init, which hides every widget, so the helpers below must
				// re-enable what this template needs.
				if (!gameObject.active)
				{
				    SetActive( true );
				}
				
                // m_bAlign 0 places the character on the left and 1 on the right; a null value, a
                // texture name of two characters or fewer, or any other alignment hides both
                // sprites.
                if (value != null && value.m_szCharTexture.Length > 2 && value.m_bAlign == 0)
                {
                    setLeftCharacter(value);
                }
                else if (value != null && value.m_szCharTexture.Length > 2 && value.m_bAlign == 1)
                {
                    setRightCharacter(value);
                }
                else
                {
                    setLeftCharacter(null);
                    setRightCharacter(null);
                }
                setBackGround(value);
                setDownText(value);
                setNextText(value);
                setSkipCloseButton(value);
                setEffectTap4DoSomething(value);

                // Dialogue text of "-" or empty hides the whole text area, including the
                // next-button label.
                if (lbDownText.text == "-" || lbDownText.text == string.Empty)
                {
                    NGUITools.SetActive(lbDownText.gameObject, false);
                    NGUITools.SetActive(lbNextButtonLabel.gameObject, false);
                    NGUITools.SetActive(lbDownText.gameObject, false);
                    NGUITools.SetActive(objTextBackGround, false);
                }
                else
                {
                    NGUITools.SetActive(lbDownText.gameObject, true);
                    NGUITools.SetActive(lbNextButtonLabel.gameObject, true);
                    NGUITools.SetActive(lbDownText.gameObject, true);
                    NGUITools.SetActive(objTextBackGround, true);
                }
                
                setCountText();
                
                m_pCurrentTemplate = value;
                // Assigning null closes the panel; so does assigning null when it is already null,
                // in the else branch below.
                if (m_pCurrentTemplate == null)
                {
                	OnClick_Close( null );
                }
            }
            else if (value == null)
            {
            	OnClick_Close( null );
            }
        }
    }

    // Awake
    protected override void Awake()
    {
        base.Awake();

        // The bell and the clear effect also advance the dialogue like the Next button; finalize
        // removes these same five handlers.
        UIEventListener.Get(btnNext.gameObject).onClick += OnClick_Next;
        UIEventListener.Get(btnSkip.gameObject).onClick += OnClick_Skip;
        UIEventListener.Get(btnClose.gameObject).onClick += OnClick_Close;
        UIEventListener.Get(RingBell).onClick += OnClick_Next;
        UIEventListener.Get(m_objClearEffect).onClick += OnClick_Next;

        DontDestroyOnLoad(this);
        // Every widget starts hidden until a template arrives.
        Init();
    }

    // Start
    protected override void Start()
    {
        base.Start();
        m_flagLuckyCard = false;
    }

    // LateUpdate
    protected override void LateUpdate()
    {
        base.LateUpdate();

        // The display change happens here: the NextTemplate setter only queues, and this copies
        // the queue into CurrentTemplate once per frame in shop mode.
        if (GlobalData.gGameMode == (int)GameMode.GAME_MODE_SHOP && CurrentTemplate != NextTemplate)
        {
            CurrentTemplate = NextTemplate;
        }

        // The top menu is hidden every frame while the panel is up; Destroy() shows or creates it
        // again.
        var uiTemp = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        if (uiTemp != null)
        {
            FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
    }


    #region Etc Function

    /// <summary>
    /// Init Function
    /// </summary>
    private void Init()
    {
        NGUITools.SetActive(sptLeftCharacter.gameObject, false);
        NGUITools.SetActive(sptRightCharacter.gameObject, false);
        NGUITools.SetActive(spBasicBackGround.gameObject, false);
        NGUITools.SetActive(spBackGround.gameObject, false);
        NGUITools.SetActive(lbDownText.gameObject, false);
        NGUITools.SetActive(lbNextButtonLabel.gameObject, false);
        NGUITools.SetActive(objTextBackGround, false);
        NGUITools.SetActive(lbCountText.gameObject, false);
        NGUITools.SetActive(btnNext.gameObject, false);
        NGUITools.SetActive(btnClose.gameObject, false);
        NGUITools.SetActive(btnSkip.gameObject, false);
        NGUITools.SetActive(RingBell, false);
        NGUITools.SetActive(m_objClearEffect, false);
    }

    /// <summary>
    /// Finalize
    /// </summary>
    private void finalize()
    {
        UIEventListener.Get(btnNext.gameObject).onClick -= OnClick_Next;
        UIEventListener.Get(btnSkip.gameObject).onClick -= OnClick_Skip;
        UIEventListener.Get(btnClose.gameObject).onClick -= OnClick_Close;
        UIEventListener.Get(RingBell).onClick -= OnClick_Next;
        UIEventListener.Get(m_objClearEffect).onClick -= OnClick_Next;
    }

    #endregion

    #region Button Function

    /// <summary>
    /// Next Button OnClick
    /// </summary>
    /// <param name="pObject">Target Object</param>
    public void OnClick_Next(GameObject pObject)
    {
        // With no current template a tap just closes the panel.
        if (m_pCurrentTemplate != null)
        {
            // When TutorialStep is 8 and m_bBeforeStep is 7, the tap opens view 3 and closes the
            // talk instead of advancing.
            if (SingleTon.MyChar.TutorialStep == 8 && SingleTon.MyChar.m_bBeforeStep == 7)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(3, false);
                OnClick_Close(null);
            }
            else
            {
                // 미션 완료를 하는 부분
                if (m_pCurrentTemplate.m_wClearedGuideMissionID != 0)
                {
                    SingleTon.MyChar.SendCS_IF_GUIDEMISSIONCOMPLETE_REQ(m_pCurrentTemplate.m_wClearedGuideMissionID);
                    // Zeroing the ID after sending means a repeated tap on the same template does
                    // not send the completion request again.
                    m_pCurrentTemplate.m_wClearedGuideMissionID = 0;
                }

                // The next template is looked up before the tap action runs and queued only after
                // it, so the action uses the template being left.
                ushort wNextTalkID = m_pCurrentTemplate.m_wNextTalkID;
                SisterImageTalkTemplate pNextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(wNextTalkID);

                if (m_pCurrentTemplate != null)
                {
                    // m_bAutoSomthing picks the tap action: 0 and unknown values restore the info
                    // screen, 1 highlights a button, 2 jumps to a view, 3 restores the screen and
                    // then opens a popup chosen by m_wTapData1.
                    switch (m_pCurrentTemplate.m_bAutoSomthing)
                    {
                        case 0: setTap1DoingNothing();
                            break;
                        case 1: setTap1DoingPikka(m_pCurrentTemplate);
                            break;
                        case 2: setTap1DoingMove(m_pCurrentTemplate);
                            break;
                        case 3: 
                            setTap1DoingNothing();

                            switch (m_pCurrentTemplate.m_wTapData1)
                            {
                                // Lucky Card
                                case 1:
                                    // Keeps Destroy() from showing the top menu while the lucky
                                    // card popup is open; the item shown is taken from
                                    // m_wOtherData1.
                                    m_flagLuckyCard = true;
                                    var camera = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
                                    var acLuckyCard = new UILuckyCard(camera.gameObject);
                                    acLuckyCard.setLuckCardStyle(UILuckyCardUIData.eLuckyCardStyle.eLC_LuckyCard_Begin);
                                    var itemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(m_wOtherData1);
                                    acLuckyCard.PopUp(itemTemplate);
                                    break;
                                // Angel Devil 지역 선택하도록 한다.
                                case 2:
                                    // Opens the angel/devil region popup; Destroy() looks its
                                    // object up by name and does not show the top menu while it
                                    // exists.
                                    var camera2 = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
                                    var acAngelDevil = new UISelectAngelDevil(camera2.gameObject);
                                    acAngelDevil.PopUp(eAngelDevilType.eADT_None);
                                    break;
                            }
                            break;
                        default:
                            setTap1DoingNothing();
                            break;
                    }
                }

                // 다음 GuideMission
                if (pNextTemplate != null)
                {
                    // Queued, not shown yet: LateUpdate redraws with it on the next frame.
                    NextTemplate = pNextTemplate;

                    if (m_pCurrentTemplate.m_wGuildMissionID != 0)
                    {
                        SingleTon.MyChar.m_pGuideMissionUpdater.wGuideMission = m_pCurrentTemplate.m_wGuildMissionID;
                    }
                }
                else
                {
                    GuideMissionUpdater gmUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
                    if (gmUpdater != null)
                    {
                        var curGuideMission = gmUpdater.CurrentGuideMission;

                        if (curGuideMission != null)
                        {
                            // At the end of a chain, a current guide mission with clear type 1000
                            // is marked cleared by talk end, unless ClearEffect was set for this
                            // talk.
                            if (curGuideMission.m_wMissionClearType == 1000 &&
                                ClearEffect == false)
                            {
                                gmUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_TalkEnd, 1);
                            }
                        }
                    }

                    if (m_pCurrentTemplate.m_wGuildMissionID != 0)
                    {
                        SingleTon.MyChar.m_pGuideMissionUpdater.wGuideMission = m_pCurrentTemplate.m_wGuildMissionID;
                    }

                    // Reset so the next chain starts without the clear effect.
                    ClearEffect = false;
                    OnClick_Close(null); // 완전히 SisterMemories 끝낸다.
                }
            }

            // Runs after both branches, including after a close, whenever the tutorial step is 8.
            if (SingleTon.MyChar.TutorialStep == 8)
            {
                SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(3, false);
            }
        }
        else
        {
            OnClick_Close(null);
        }
    }
    
    /// <summary>
    /// Item template ID used for the lucky card popup in OnClick_Next.
    /// </summary>
    public ushort m_wOtherData1;

    /// <summary>
    /// Skip Button OnClick
    /// </summary>
    /// <param name="pObject">Target Object</param>
    public void OnClick_Skip(GameObject pObject)
    {
        // Walks the chain past every template whose m_bSkipType is 1. Example: current points to A
        // (type 1), A to B (type 1), B to C (type 0); the loop stops at C and queues it. If a
        // lookup returns null before a non-skippable template is found, the panel closes.
        ushort wNextTalkID = m_pCurrentTemplate.m_wNextTalkID;
        SisterImageTalkTemplate pNextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(wNextTalkID);
        while (pNextTemplate != null && pNextTemplate.m_bSkipType == 1)
        {
            wNextTalkID = pNextTemplate.m_wNextTalkID;
            pNextTemplate = GlobalData.g_SisterImageTalkTemplateMgr.GetSisterMemoriesTalkTemplate(wNextTalkID);
        }

        if (pNextTemplate != null)
        {
            NextTemplate = pNextTemplate;
        }
        else
        {
            // SisterMemories 끝낸다.
            OnClick_Close(null);
        }
    }

    /// <summary>
    /// Close Button OnClick
    /// </summary>
    /// <param name="pObject">Target Object</param>
    public void OnClick_Close(GameObject pObject)
    {
        Debug.Log("OnClick_Close Call");
        // Both fields are cleared directly rather than through the setters, so this does not call
        // back into OnClick_Close.
        m_pCurrentTemplate = null;
        m_pNextTemplate = null;
        Destroy();
    }
    #endregion

    #region Set Other Data
    /// <summary>
    /// Shows the left sprite and then hides the right one through setRightCharacter(null); a null
    /// argument takes the hiding branch of each helper, so the mutual calls stop after one step.
    /// The tween resets only when there is no current template or its texture name differs.
    /// </summary>
    private void setLeftCharacter(SisterImageTalkTemplate pSisterImageTalk)
    {
        bool bNewTexture = false;

        if (pSisterImageTalk != null && m_pCurrentTemplate != null)
        {
            if (m_pCurrentTemplate.m_szCharTexture != pSisterImageTalk.m_szCharTexture)
            {
                bNewTexture = true;
            }
        }
        else
        {
            bNewTexture = true;
        }

        if (pSisterImageTalk != null &&
            pSisterImageTalk.m_szCharTexture.Length > 2)
        {
            ReplaceSprite(ref sptLeftCharacter,
                pSisterImageTalk.m_szCharTexture);
            if (bNewTexture == true)
            {
                Debug.Log(StringData.GetStringData(StringData.VALRERENSisterTalkUI_0));
                ResetTween(sptLeftCharacter.gameObject);
            }
            NGUITools.SetActive(sptLeftCharacter.gameObject, true);
            sptLeftCharacter.MakePixelPerfect();
            setRightCharacter(null);
        }
        else
        {
            NGUITools.SetActive(sptLeftCharacter.gameObject, false);
            ReplaceSprite(ref sptLeftCharacter, null);
        }
    }

    /// <summary>
    /// Mirror of setLeftCharacter for the right side; it hides the left sprite after showing its
    /// own.
    /// </summary>
    private void setRightCharacter(SisterImageTalkTemplate pSisterImageTalk)
    {
        bool bNewTexture = false;

        if (pSisterImageTalk != null && m_pCurrentTemplate != null)
        {
            if (m_pCurrentTemplate.m_szCharTexture != pSisterImageTalk.m_szCharTexture)
            {
                bNewTexture = true;
            }
        }
        else
        {
            bNewTexture = true;
        }

        if (pSisterImageTalk != null &&
            pSisterImageTalk.m_szCharTexture.Length > 2)
        {
            ReplaceSprite(ref sptRightCharacter,
                pSisterImageTalk.m_szCharTexture);
            if (bNewTexture == true)
            {
                ResetTween(sptRightCharacter.gameObject);
            }
            NGUITools.SetActive(sptRightCharacter.gameObject, true);
            sptRightCharacter.MakePixelPerfect();
            setLeftCharacter(null);
        }
        else
        {
            NGUITools.SetActive(sptRightCharacter.gameObject, false);
            ReplaceSprite(ref sptRightCharacter, null);
        }
    }

    /// <summary>
    /// A background texture name longer than two characters replaces the plain background sprite;
    /// otherwise the plain one is shown and the textured one cleared.
    /// </summary>
    private void setBackGround(SisterImageTalkTemplate pSisterImageTalk)
    {
        bool bNewTexture = false;

        if (pSisterImageTalk != null && m_pCurrentTemplate != null)
        {
            if (m_pCurrentTemplate.m_szBGTexture != pSisterImageTalk.m_szBGTexture)
            {
                bNewTexture = true;
            }
        }
        else
        {
            bNewTexture = true;
        }

        if (pSisterImageTalk != null && pSisterImageTalk.m_szBGTexture.Length > 2)
        {
            NGUITools.SetActive(spBackGround.gameObject, true);
            NGUITools.SetActive(spBasicBackGround.gameObject, false);
            ReplaceSprite(ref spBackGround, pSisterImageTalk.m_szBGTexture);
            if (bNewTexture == true)
            {
                ResetTween(spBackGround.gameObject);
            }
        }
        else
        {
            ReplaceSprite(ref spBackGround, null);
            NGUITools.SetActive(spBackGround.gameObject, false);
            NGUITools.SetActive(spBasicBackGround.gameObject, true);
        }
    }

    /// <summary>
    /// Non-empty text is shown and tweened only when it differs from the current template's text;
    /// the clear effect is switched here too, driven by ClearEffect rather than by the template.
    /// </summary>
    private void setDownText(SisterImageTalkTemplate pSisterImageTalk)
    {
        bool bNewTexture = false;

        if (pSisterImageTalk != null && m_pCurrentTemplate != null)
        {
            if (m_pCurrentTemplate.m_szTalkText != pSisterImageTalk.m_szTalkText)
            {
                bNewTexture = true;
            }
        }
        else
        {
            bNewTexture = true;
        }

        if (pSisterImageTalk != null)
        {
            if (pSisterImageTalk.m_szTalkText.Length > 0)
            {
                NGUITools.SetActive(lbDownText.gameObject, true);
                lbDownText.text = pSisterImageTalk.m_szTalkText;
                if (bNewTexture == true)
                {
                    ResetTween(lbDownText.gameObject);
                }
            }
            else
            {
                lbDownText.text = pSisterImageTalk.m_szTalkText;
                NGUITools.SetActive(lbDownText.gameObject, false);
            }

            if (ClearEffect == true)
            {
                NGUITools.SetActive(m_objClearEffect, true);
                
                var ClearEffx = m_objClearEffect.GetComponent<iTweenEvent>();
                if (ClearEffx != null)
                {
                    ClearEffx.Play();
                }
            }
            else
            {
                NGUITools.SetActive(m_objClearEffect, false);
            }
        }
        else
        {
            lbDownText.text = string.Empty;
            NGUITools.SetActive(lbDownText.gameObject, false);
        }
    }


    private void setCountText()
    {
        if (lbCountText != null)
        {
            // Example: "1/3" has three characters, so it is shown and then emptied; "ab" hides the
            // label.
            if (m_szCountMissionText != null && m_szCountMissionText.Length > 2)
            {
                NGUITools.SetActive(lbCountText.gameObject, true);
                lbCountText.text = m_szCountMissionText;
                m_szCountMissionText = string.Empty;
            }
            else
            {
                NGUITools.SetActive(lbCountText.gameObject, false);
            }
        }
    }


    /// <summary>
    /// An empty caption hides the Next button; with a null template this helper clears and hides
    /// the dialogue label instead of the button.
    /// </summary>
    private void setNextText(SisterImageTalkTemplate pSisterImageTalk)
    {
        bool bNewTexture = false;

        if (pSisterImageTalk != null && m_pCurrentTemplate != null)
        {
            if (m_pCurrentTemplate.m_szNextButton != pSisterImageTalk.m_szNextButton)
            {
                bNewTexture = true;
            }
        }
        else
        {
            bNewTexture = true;
        }

        if (pSisterImageTalk != null)
        {
            if (pSisterImageTalk.m_szNextButton.Length > 0)
            {
                NGUITools.SetActive(btnNext, true);
                lbNextButtonLabel.text = pSisterImageTalk.m_szNextButton;
                if (bNewTexture == true)
                {
                    ResetTween(btnNext);
                }
            }
            else
            {
                lbNextButtonLabel.text = pSisterImageTalk.m_szNextButton;
                NGUITools.SetActive(btnNext, false);
            }
        }
        else
        {
            lbDownText.text = string.Empty;
            NGUITools.SetActive(lbDownText.gameObject, false);
        }
    }

    private void setSkipCloseButton(SisterImageTalkTemplate pSisterImageTalk)
    {
        if (pSisterImageTalk != null)
        {
            // Skip type 0 hides both buttons, 1 shows only Skip, 2 shows only Close; other values
            // leave both as they were.
            switch (pSisterImageTalk.m_bSkipType)
            {
                case 0:
                    NGUITools.SetActive(btnClose, false);
                    NGUITools.SetActive(btnSkip, false);
                    break;
                case 2:
                    NGUITools.SetActive(btnClose, true);
                    NGUITools.SetActive(btnSkip, false);
                    break;
                case 1:
                    NGUITools.SetActive(btnClose, false);
                    NGUITools.SetActive(btnSkip, true);
                    break;
            }
        }
        else
        {
            NGUITools.SetActive(btnClose, false);
            NGUITools.SetActive(btnSkip, false);
        }
    }

    private void setEffectTap4DoSomething(SisterImageTalkTemplate pSisterImageTalk)
    {
        if (pSisterImageTalk != null)
        {
            // 0 hides the bell, 1 shows it and plays the mail sound, 2 only plays the silent
            // variant and leaves the bell as it was; other values change nothing.
            switch (pSisterImageTalk.m_wTapData4)
            {
                case 0: NGUITools.SetActive(RingBell, false); break;
                case 1: NGUITools.SetActive(RingBell, true); GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundType.FST_Inter_Pika_Mail);  break;
                case 2: GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eFXSoundType.FST_Inter_Pika_Mail_Silence);break;
            }
        }
    }

    /// <summary>
    /// Shows the info screen's top buttons, resumes the brother display buttons and clears
    /// m_bPikkaPauseAllButton so closing re-enables other UI. Each lookup is checked, so a missing
    /// "InfoModeUI" object or display is skipped.
    /// </summary>
    private void setTap1DoingNothing()
    {
        UIBrotherDisplay brotherDisplay = null;
        UIInfoModeMain infoModeMain = null;
        GameObject gtSsp = GameObject.Find("InfoModeUI");
        if (gtSsp != null)
        {
            InfoMain main = gtSsp.GetComponent<InfoMain>();

            if (main != null && main.m_pUI != null)
            {
                infoModeMain = main.m_pUI;
                if (infoModeMain.m_pBrotherDisplay != null)
                {
                    brotherDisplay = infoModeMain.m_pBrotherDisplay;
                }
                main.OnShowTopButton(true);
            }
        }

        if (brotherDisplay != null)
        {
            brotherDisplay.OnRSGuiButtonResume(false);
            brotherDisplay.OnRSGuiButtonNoEffect(false);
        }

        m_bPikkaPauseAllButton = false;
    }

    /// <summary>
    /// Hides the top buttons and highlights and enables display buttons chosen by m_wTapData1
    /// (cases 1 to 9, with case 5 setting two); other values clear the pause flag. The first
    /// argument picks the display slot, 0, 1 or 3 as written.
    /// </summary>
    private void setTap1DoingPikka(SisterImageTalkTemplate pSisterImageTalk)
    {
        if (pSisterImageTalk != null)
        {
            UIBrotherDisplay brotherDisplay = null;
            UIInfoModeMain infoModeMain = null;

            if (pSisterImageTalk.m_bAutoSomthing == 1)
            {
                GameObject gtSsp = GameObject.Find("InfoModeUI");
                if (gtSsp != null)
                {
                    InfoMain main = gtSsp.GetComponent<InfoMain>();

                    if (main != null && main.m_pUI != null)
                    {
                        infoModeMain = main.m_pUI;
                        if (infoModeMain.m_pBrotherDisplay != null)
                        {
                            brotherDisplay = infoModeMain.m_pBrotherDisplay;
                        }
                        main.OnShowTopButton(false);
                    }
                }

                m_bPikkaPauseAllButton = true;
                switch (pSisterImageTalk.m_wTapData1)
                {
                    // Serin Info
                    case 1:
						brotherDisplay.SetButtonEffect(0, SisterDisplayBtnState.eSD_GotoInfo_Serin, true);
						brotherDisplay.SetButtonEnabled(0, SisterDisplayBtnState.eSD_GotoInfo_Serin, true);
						break;
					case 2:
						brotherDisplay.SetButtonEffect(0, SisterDisplayBtnState.eSD_GotoList, true);
						brotherDisplay.SetButtonEnabled(0, SisterDisplayBtnState.eSD_GotoList, true);
						break;

                    case 3:
                        brotherDisplay.SetButtonEffect(1, SisterDisplayBtnState.eSD_GotoInfo_Aika, true);
                        brotherDisplay.SetButtonEnabled(1, SisterDisplayBtnState.eSD_GotoInfo_Aika, true);
                        break;
                    case 4:
                        brotherDisplay.SetButtonEffect(1, SisterDisplayBtnState.eSD_GotoInfo_Craftum, true);
                        brotherDisplay.SetButtonEnabled(1, SisterDisplayBtnState.eSD_GotoInfo_Craftum, true);
                        break;
                    case 5:
                        brotherDisplay.SetButtonEffect(1, SisterDisplayBtnState.eSD_GotoInfo_Books, true);
                        brotherDisplay.SetButtonEnabled(1, SisterDisplayBtnState.eSD_GotoInfo_Books, true);
                        brotherDisplay.SetButtonEffect(3, SisterDisplayBtnState.eSD_GotoInfo_Story, true);
                        brotherDisplay.SetButtonEnabled(3, SisterDisplayBtnState.eSD_GotoInfo_Story, true);
                        break;
                    case 6:
                        brotherDisplay.SetButtonEffect(1, SisterDisplayBtnState.eSD_GotoInfo_Level, true);
                        brotherDisplay.SetButtonEnabled(1, SisterDisplayBtnState.eSD_GotoInfo_Level, true);
                        break;

                    case 7:
                        brotherDisplay.SetButtonEffect(1, SisterDisplayBtnState.eSD_GotoInfo_MyRoom, true);
                        brotherDisplay.SetButtonEnabled(1, SisterDisplayBtnState.eSD_GotoInfo_MyRoom, true);
                        break;
                    case 8:
                        brotherDisplay.SetButtonEffect(1, SisterDisplayBtnState.eSD_GotoInfo_GList, true);
                        brotherDisplay.SetButtonEnabled(1, SisterDisplayBtnState.eSD_GotoInfo_GList, true);
                        break;
                    case 9:
                        brotherDisplay.SetButtonEffect(1, SisterDisplayBtnState.eSD_GotoInfo_Shop, true);
                        brotherDisplay.SetButtonEnabled(1, SisterDisplayBtnState.eSD_GotoInfo_Shop, true);
                        break;

                    default:
                        m_bPikkaPauseAllButton = false;
                        break;
                }
            }

            // The template is handed to the info screen only when that screen was found.
            if (infoModeMain != null)
            {
                infoModeMain.SisterImageTalkTemplateForMoveCheck = pSisterImageTalk;
            }
        }
    }

    /// <summary>
    /// Jumps to a view by m_wTapData1: 1→0, 2→6, 3→1, 4→2, 5→3, 6→4, 7→5, 8→7, 9→8; other values do
    /// nothing.
    /// </summary>
    private void setTap1DoingMove(SisterImageTalkTemplate pSisterImageTalk)
    {
        InfoMain infoMain = SingleTon.MyChar.m_pInfoMain;
        if (infoMain != null)
        {
            if (pSisterImageTalk != null)
            {
                switch (pSisterImageTalk.m_wTapData1)
                {
                    // Serin Info
                    case 1:
                        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(0, false);
                        break;
                    case 2:
                        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(6, false);
                        break;
                    case 3:
                        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(1, false);
                        break;
                    case 4:
                        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(2, false);
                        break;

                    // Aika Info
                    case 5:
                        // Mission mode comes from m_wTapData2 and revenge list mode from
                        // m_wTapData3 before view 3 opens; an existing mission UI is then switched
                        // to the survival view and its ranking list requested.
                        UIMission.m_UIMode = (UIMissionMode)pSisterImageTalk.m_wTapData2;
                        UIMission.m_UIRevengeListMode = (UIRevengeListMode)pSisterImageTalk.m_wTapData3;

                        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(3, false);

                        // Mission Mode
                        FCNGUIBase cTABTU = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
                        if (cTABTU != null)
                        {
                            FCNGUIMission cTFBM = cTABTU.GetComponent<FCNGUIMission>();
                            if (cTFBM != null)
                            {
                                cTFBM.ViewMission();
                                cTFBM.EVS = FCNGUIMission.eViewState.eVS_SURVIVAL;
                                SingleTon.MyChar.SendCS_IF_SURVIVALRANKLIST_REQ();
                                cTFBM.ViewSurvival();
                            }
                        }
                        break;

                    case 6:
                        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(4, false);
                        break;

                    // Gina Info
                    case 7:
                        // m_wTapData3 sets both the friend and the honor mode.
                        UICommunity.m_eUIMode = (UICommunityMode)pSisterImageTalk.m_wTapData2;
                        UICommunity.m_UIFriendMode = (UIFriendMode)pSisterImageTalk.m_wTapData3;
                        UICommunity.m_UIHonorMode = (UIHonorMode)pSisterImageTalk.m_wTapData3;

                        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(5, false);
                        break;

                    case 8:
                        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(7, false);
                        break;

                    case 9:
                        SingleTon.MyChar.m_pInfoMain.m_pUI.OnView(8, false);
                        break;
                }
            }
        }
    }

    private void setTap2Doing(SisterImageTalkTemplate pSisterImageTalk)
    { }

    private void setTap3Doing(SisterImageTalkTemplate pSisterImageTalk)
    { }
    #endregion

    #region FCNGUI virtual function

    /// <summary>
    /// Destroy(this.gameObject) resolves to the override below, which deactivates the panel and
    /// only truly destroys it when IsNewDeleteLoop is true. Then, unless a lucky card was opened,
    /// the top menu is created if missing, or shown when no angel/devil popup exists and no lucky
    /// card UI is active.
    /// </summary>
    public override void Destroy()
    {
        Destroy(this.gameObject);
        if (m_flagLuckyCard == false)
        {
            var uiTemp = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
            var objAngelDevilInstance = GameObject.Find("SelectAngelDevil(Clone)");

            var LuckyCardTemp = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_LuckyCard);

            // When IsNewDeleteLoop is true any lucky card UI is ignored, so the top menu is shown.
            if (StringData.IsNewDeleteLoop())
            {
                LuckyCardTemp = null;
            }

            if (uiTemp == null)
            {
                FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
            }
            else if (objAngelDevilInstance == null)
            {
                if (LuckyCardTemp == null)
                {
                    FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
                }
                else if (LuckyCardTemp != null && !(LuckyCardTemp.gameObject.active))
                {
                    FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
                }
            }
            else
            {
                Debug.Log(StringData.GetStringData(StringData.VALRERENSisterTalkUI_1));
            }
        }
        // Reset here so the next close restores the top menu normally.
        m_flagLuckyCard = false;
    }
    protected override void Destroy(UnityEngine.Object obj)
    {
        // While m_bPikkaPauseAllButton is set, other UI is left disabled on close.
        if (m_bPikkaPauseAllButton == false)
        {
            OtherUIEnabled(true);
        }
        NGUITools.SetActive(this.gameObject, false);
        // Decreases the shared NGUI count once, then records it as undone so a second close cannot
        // decrease it again.
        if (eNGUICount == eIncreaseNGUICount.eINC_Increased)
        {
            SingleTon.MyChar.DecreaseNGUICount();
            eNGUICount = eIncreaseNGUICount.eINC_None;
        }

        if (StringData.IsNewDeleteLoop())
        {
            FCNGUIManager.Instance.UnResistUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
            UnityEngine.Object.Destroy(obj);
        }
    }

    /// <summary>
    /// Every activation re-runs Init, hiding all widgets until the next template redraws them.
    /// </summary>
    public override void SetActive(bool bActive)
    {
        base.SetActive(bActive);

        if (bActive)
        {
            Init();
        }
    }
    #endregion
	
	void OnDisable()
	{
	}
	
	void OnEnable()
	{
	}
}
