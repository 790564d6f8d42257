/*
 * Shows an options popup that slides in and has three tabs: sound, push message and optimization.
 * It is drawn with Unity's immediate-mode GUI. Awake loads the sprites and registers named rects.
 * Each OnGUI pass filters the event, moves the slide animation, draws the frame and the tab chosen
 * by m_bTagCount, then handles tab clicks and the OK button. The tab controls write GlobalData
 * flags and the quality option directly. The two volume levels stay in this object until OK copies
 * them and the flags, as numeric codes, into SingleTon.MyChar.m_NewMyOption and sends them. OK
 * also sets the popup status to 2, so OnAnimationPopup slides the area back up and calls Destroy.
 */
using System;
using UnityEngine;

public class OptionUI : FCPopUpUI
{
    /// <summary>
    /// GUI Texture
    /// </summary>
    private Rect     m_RectOptionPopupArea;
    /// <summary>
    /// Animation state read and written by OnAnimationPopup and OnGUI. 0 means sliding in, 1 means
    /// resting on screen and 2 means sliding out until Destroy is called. Because it starts at 0,
    /// the popup slides in as soon as it is first drawn.
    /// </summary>
    private int      m_nOptionPopupStatus;

    /// <summary>
    /// Window frame and inner box, each drawn once per pass from its Normal sprite before the tab
    /// contents, so the contents appear on top.
    /// </summary>
    private VALRERENComponent m_OptionPopup;
    private VALRERENComponent m_OptionPopupInner;

    /// <summary>
    /// Invisible click areas for the three tab headers. Each tab method draws the header images
    /// into these same rects, and OnGUI puts unstyled buttons over them.
    /// </summary>
    private CRect    m_RectTopSoundTap;
    private CRect    m_RectTopMessageTap;
    private CRect    m_RectOptimizationTap;

    private VALRERENStyle m_SoundTap;
    private VALRERENStyle m_MessageTap;
    private VALRERENStyle m_OptimizationTap;

    private VALRERENComponent m_OptionPopupOk;

    private VALRERENSprite m_TexSoundTap;
    private VALRERENSprite m_TexSoundTapEffect;
    private VALRERENSprite m_TexMessageTap;
    private VALRERENSprite m_TexMessageTapEffect;
    private VALRERENSprite m_TexOptimizationTap;
    private VALRERENSprite m_TexOptimizationTapEffect;

    /// <summary>
    /// Selected tab, holding an eOptionTag value cast to byte. It defaults to 0, which is the sound
    /// tab. Any other value makes the switch in OnGUI draw no tab contents, but the frame and
    /// buttons are still drawn.
    /// </summary>
    public Byte m_bTagCount;

    private VALRERENSprite m_TexOptionOnBtn;
    private VALRERENSprite m_TexOptionOffBtn;

    /// <summary>
    /// Sound
    /// </summary>
    /// 
    private VALRERENStyle m_styGUI;

    /// <summary>
    /// Working volume levels from 0 to m_bMaxVolumeCount. They are copied from GlobalData once,
    /// when the field initializers run. Only the arrow buttons change them, and only the OK button
    /// writes them back, into m_NewMyOption.
    /// </summary>
    public Byte m_bBGMVolume = GlobalData.g_bBgmVolume;
    public Byte m_bEffectVolume = GlobalData.g_bEffectVolume;
    /// <summary>
    /// BGMSound
    /// </summary>
    /// 
    private CRect    m_RectBGMSoundText;
    private CRect    m_RectEffectSoundText;

    private CRect    m_RectBGMVolumeDownArrow;
    private CRect    m_RectBGMVolumeUpArrow;

    private CRect    m_RectEffectVolumeDownArrow;
    private CRect    m_RectEffectVolumeUpArrow;

    private CRect    m_RectBGMVolumeStick;
    private CRect    m_RectEffectVolumeStick;

    private CRect    m_RectBGMVolumeBackground;
    private CRect    m_RectEffectVolumeBackground;

    private CRect    m_RectBGMBtn;
    private CRect    m_RectEffectBtn;

    private VALRERENStyle m_VolumeUpArrowOption;
    private VALRERENStyle m_VolumeDownArrowOption;


    private VALRERENSprite m_TexVolumeDownArrow;
    private VALRERENSprite m_TexVolumeDownArrow_effect;
    private VALRERENSprite m_TexVolumeUpArrow;
    private VALRERENSprite m_TexVolumeUpArrow_effect;
    private VALRERENSprite m_TexVolumeStick;
    private VALRERENSprite m_TexVolumeStickBackground;

    /// <summary>
    /// Number of volume steps. It bounds the up arrows and sets how many stick slots
    /// DrawVolumeStick lays out. It also scales the audio volume set on OK.
    /// </summary>
    public Byte m_bMaxVolumeCount = 10; // 10 == Max


    private VALRERENStyle _left;	
    private VALRERENStyle _right;

    /// <summary>
    /// Values stored in m_bTagCount through byte casts. The order matters, because each name's
    /// position is the byte stored.
    /// </summary>
    private enum eOptionTag
    {
        eOT_SOUNDTAG,
        eOT_MESSAGETAG,
        eOT_OPTIMIZATIONTAG
    }

    /// <summary>
    /// ShowPad
    /// </summary>
    /// 
    private CRect    m_RectOnText;
    private CRect    m_RectOffText;

    private CRect    m_RectOnBtn;
    private CRect    m_RectOffBtn;

    private VALRERENSprite m_TexOnBtn;
    private VALRERENSprite m_TexOffBtn;

    /// <summary>
    /// Optimization
    /// </summary>
    /// 
    private CRect    m_RectOptimizationText;
    private CRect    m_RectQualityOptionText;
    private CRect    m_RectQualityOptionText2;
    private CRect    m_RectOptimizationBtn;
    private CRect    m_RectQualityOptionBtn;

    /// <summary>
    /// base.Awake runs first, so the base popup has set itself up before InitGUI registers
    /// components and rects under UIName.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        InitGUI();
    }

    /// <summary>
    /// ImageLoad must run before any drawing, because the tab methods and DrawVolumeStick draw
    /// these sprite fields directly. Every rect is registered under UIName with its own field name
    /// as key and zero position and size passed in. The drawing methods read .rect, and
    /// DrawVolumeStick also writes _rect.
    /// </summary>
    private void InitGUI()
    {
        ImageLoad();

        // Popup area used as the GUI group, so all inner rects are relative to it. It starts at y
        // = CalScreenHeight(-480), the same value the slide-out stops at, and OnAnimationPopup
        // moves it down to CalScreenHeight(0).
        m_RectOptionPopupArea       = (Rect)new Rect(GlobalData.CalScreenWidth(0f), GlobalData.CalScreenHeight(-480f), GlobalData.CalScreenWidth(800f), GlobalData.CalScreenHeight(480f));

        /// <summary>
        /// Common
        /// </summary>
        /// 

        m_OptionPopup               = new VALRERENComponent(UIName, "m_OptionPopup", UIManager.CommonUIRectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option, "window_small");
        m_OptionPopupInner          = new VALRERENComponent(UIName, "m_OptionPopupInner", UIManager.CommonUIRectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option, "window_inbox");

        m_RectTopSoundTap           = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectTopSoundTap", 0, 0, 0, 0);
        m_RectTopMessageTap         = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectTopMessageTap", 0, 0, 0, 0); 
        m_RectOptimizationTap       = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectOptimizationTap", 0, 0, 0, 0); 

        // OK button component with a normal sprite and an effect sprite. It is passed whole to
        // FCGUIExtendStatic.Button, which draws it with the label text.
        m_OptionPopupOk             = new VALRERENComponent(UIName, "m_OptionPopupOk", UIManager.CommonUIRectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option, "button_S", "button_S_effect"); 

        /// <summary>
        /// Sound
        /// </summary>
        /// 

        m_styGUI                = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option); 
        // Button styles for the volume arrows, built from the same sprite names ImageLoad also
        // fetches as separate arrow sprites. The down arrows use _left and the up arrows use
        // _right.
        _left                   = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option, "movebutton_left", "movebutton_left_effect");
        _right                  = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option, "movebutton_right", "movebutton_right_effect"); 

        m_RectBGMSoundText          = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectBGMSoundText", 0, 0, 0, 0); 
        m_RectEffectSoundText       = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectEffectSoundText", 0, 0, 0, 0); 

        m_RectBGMVolumeDownArrow    = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectBGMVolumeDownArrow", 0, 0, 0, 0);
        m_RectBGMVolumeUpArrow      = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectBGMVolumeUpArrow", 0, 0, 0, 0); 

        m_RectEffectVolumeDownArrow = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectEffectVolumeDownArrow", 0, 0, 0, 0);
        m_RectEffectVolumeUpArrow   = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectEffectVolumeUpArrow", 0, 0, 0, 0); 

        m_RectBGMVolumeStick		= UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectBGMVolumeStick", 0, 0, 0, 0);
        m_RectEffectVolumeStick		= UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectEffectVolumeStick", 0, 0, 0, 0);

        m_RectBGMVolumeBackground   = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectBGMVolumeBackground", 0, 0, 0, 0);
        m_RectEffectVolumeBackground = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectEffectVolumeBackground", 0, 0, 0, 0);

        m_RectBGMBtn                = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectBGMBtn", 0, 0, 0, 0); 
        m_RectEffectBtn             = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectEffectBtn", 0, 0, 0, 0); 

        /// <summary>
        /// ShowPad
        /// </summary>
        /// 
        // Text
        m_RectOnText                = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectOnText", 0, 0, 0, 0); 
        m_RectOffText               = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectOffText", 0, 0, 0, 0);
        // Btn
        m_RectOnBtn                 = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectOnBtn", 0, 0, 0, 0);
        m_RectOffBtn                = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectOffBtn", 0, 0, 0, 0);

        /// <summary>
        /// Optimization
        /// </summary>
        /// 

        // Text
        m_RectOptimizationText      = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectOptimizationText", 0, 0, 0, 0);
        m_RectQualityOptionText     = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectQualityOptionText", 0, 0, 0, 0);
        m_RectQualityOptionText2    = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectQualityOptionText2", 0, 0, 0, 0);
        // Btn
        m_RectOptimizationBtn       = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectOptimizationBtn", 0, 0, 0, 0);
        m_RectQualityOptionBtn      = UIManager.CommonUIRectManager.RegisterRect(UIName, "m_RectQualityOptionBtn", 0, 0, 0, 0);
    }

    /// <summary>
    /// Fetches every sprite by name from the option atlas. Each tab header has a plain sprite and
    /// an _effect sprite, and the tab methods draw the _effect one for the selected tab. The on and
    /// off check sprites are fetched twice under different fields.
    /// </summary>
    protected void ImageLoad()
    {
        m_TexSoundTap               = VALRERENAtlasManager.Instance.getVALRERENSprite("option_top_sound", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexSoundTapEffect         = VALRERENAtlasManager.Instance.getVALRERENSprite("option_top_sound_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexMessageTap             = VALRERENAtlasManager.Instance.getVALRERENSprite("option_top_push", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexMessageTapEffect       = VALRERENAtlasManager.Instance.getVALRERENSprite("option_top_push_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexOptimizationTap        = VALRERENAtlasManager.Instance.getVALRERENSprite("option_top_optimize", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexOptimizationTapEffect  = VALRERENAtlasManager.Instance.getVALRERENSprite("option_top_optimize_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);

        /// <summary>
        /// ShowPad & Optimization button
        /// </summary>
        /// 
        m_TexOptionOnBtn            = VALRERENAtlasManager.Instance.getVALRERENSprite("login_id_check_yes", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexOptionOffBtn           = VALRERENAtlasManager.Instance.getVALRERENSprite("login_id_check", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);

        /// <summary>
        /// Sound
        /// </summary>
        /// 
        
        m_TexVolumeDownArrow_effect = VALRERENAtlasManager.Instance.getVALRERENSprite("movebutton_left_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexVolumeDownArrow        = VALRERENAtlasManager.Instance.getVALRERENSprite("movebutton_left", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexVolumeUpArrow_effect   = VALRERENAtlasManager.Instance.getVALRERENSprite("movebutton_right_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexVolumeUpArrow          = VALRERENAtlasManager.Instance.getVALRERENSprite("movebutton_right", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexVolumeStick            = VALRERENAtlasManager.Instance.getVALRERENSprite("button_S_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexVolumeStickBackground  = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Bg_alpha_2", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);


        m_TexOnBtn                  = VALRERENAtlasManager.Instance.getVALRERENSprite("login_id_check_yes", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
        m_TexOffBtn                 = VALRERENAtlasManager.Instance.getVALRERENSprite("login_id_check", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Option);
    }

    /// <summary>
    /// Runs once for every IMGUI event. Layout and input passes must reach the same GUI calls so
    /// the button state matches, which is why the whole body is skipped together when the character
    /// says the GUI is hidden.
    /// </summary>
    protected void OnGUI()
    {
        if (SingleTon.MyChar.CheckGUIVisible() == false)
        {
            return;
        }

        // Only layout, mouse down, mouse up, repaint and key down get through. Other events, such
        // as drag or scroll, return before anything is drawn or the animation moves.
        if ((Event.current.type.Equals(EventType.Layout) == false) &&
            (Event.current.type.Equals(EventType.MouseDown) == false) &&
            (Event.current.type.Equals(EventType.MouseUp) == false) &&
            (Event.current.type.Equals(EventType.repaint) == false) &&
            (Event.current.type.Equals(EventType.KeyDown) == false))
        {
            return;
        }

        // Turns GUI input on for this popup only. It is set back to false after EndGroup, so later
        // OnGUI code starts with controls disabled.
        GUI.enabled = true;
        // Every rect used below is relative to this group. Moving m_RectOptionPopupArea.y
        // therefore slides the whole popup as one piece.
        FCGUIExtendStatic.BeginGroup(m_RectOptionPopupArea);

        // The animation runs after BeginGroup has already used this pass's area. A change to y
        // shows on the next event pass.
        OnAnimationPopup();


        // Gives this script's OnGUI a low GUI.depth. Unity draws lower depths on top of other
        // scripts' GUI.
        GUI.depth = -2 * 551;
        FCGUIExtendStatic.DrawTexture(m_OptionPopup.rect(), m_OptionPopup.Normal);
        FCGUIExtendStatic.DrawTexture(m_OptionPopupInner.rect(), m_OptionPopupInner.Normal);
        // The tab contents are drawn before the header buttons are checked, so a header click
        // drawn this pass changes m_bTagCount and the new tab shows from the next pass on.
        switch (m_bTagCount)
        {
            case (byte)eOptionTag.eOT_SOUNDTAG:
                OnSoundTap();
                break;
            case (byte)eOptionTag.eOT_MESSAGETAG:
                OnMessageTap();
                break;
            case (byte)eOptionTag.eOT_OPTIMIZATIONTAG:
                OnOptimizationTap();
                break;
        }

        // Header buttons use GUIStyle.none, so they draw nothing and only catch clicks over the
        // header images the tab method drew. The same click sound plays in each case.
        if (GUI.Button(m_RectTopSoundTap.rect, string.Empty, GUIStyle.none))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            m_bTagCount = (byte)eOptionTag.eOT_SOUNDTAG;
        }

        if (GUI.Button(m_RectTopMessageTap.rect, string.Empty, GUIStyle.none))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            m_bTagCount = (byte)eOptionTag.eOT_MESSAGETAG;
        }

        if (GUI.Button(m_RectOptimizationTap.rect, string.Empty, GUIStyle.none))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            m_bTagCount = (byte)eOptionTag.eOT_OPTIMIZATIONTAG;
        }

        // Commits the popup. Each GlobalData flag is turned into the byte code m_NewMyOption
        // expects: push message and optimization use 1 for on and 9 for off, and the two sound
        // switches use 1 for on and 2 for off.
        if (FCGUIExtendStatic.Button(m_OptionPopupOk.rect(), m_OptionPopupOk, StringData.GetStringData(StringData.LoginMain_17)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

            if (GlobalData.g_flagPushMessage == true)
            {
                SingleTon.MyChar.m_NewMyOption.m_bPushMessage = 1;
            }
            else
            {
                SingleTon.MyChar.m_NewMyOption.m_bPushMessage = 9;
            }

            if (GlobalData.g_flagEnableBgmVolume == true)
            {
                SingleTon.MyChar.m_NewMyOption.m_bEnableBgmVolume = 1;
            }
            else
            {
                SingleTon.MyChar.m_NewMyOption.m_bEnableBgmVolume = 2;
            }

            if (GlobalData.g_flagEnableEffectVolume == true)
            {
                SingleTon.MyChar.m_NewMyOption.m_bEnableEffectVolume = 1;
            }
            else
            {
                SingleTon.MyChar.m_NewMyOption.m_bEnableEffectVolume = 2;
            }

            if (GlobalData.g_flagOptimization == true)
            {
                SingleTon.MyChar.m_NewMyOption.m_bOptimization = 1;
            }
            else
            {
                SingleTon.MyChar.m_NewMyOption.m_bOptimization = 9;
            }

            // The quality option is saved here and logged through a string template. The quality
            // button in the optimization tab only changes GlobalData.g_nQualityOption.
            GlobalData.SaveQualityOption(GlobalData.g_nQualityOption);
            Debug.Log(StringData.GetStringData(StringData.OptionUI_0, GlobalData.g_nQualityOption.ToString()));

            // The working volume levels are copied from this object, not from GlobalData.
            SingleTon.MyChar.m_NewMyOption.m_bBgmVolume = m_bBGMVolume;
            SingleTon.MyChar.m_NewMyOption.m_bEffectVolume = m_bEffectVolume;

            // Looks up the scene object named InfoModeUI and reads its audio component. Find gives
            // null when no such object exists.
            GameObject TempAudioGameObject = GameObject.Find("InfoModeUI");

            if (TempAudioGameObject.audio != null)
            {
                // Maps the step count to half of full volume. For example, 6 of 10 steps gives 0.5
                // × 6 / 10 = 0.3, and 10 steps gives 0.5. The enable flag for background music is
                // not checked here.
                TempAudioGameObject.audio.volume = 0.5f * ( (float)m_bBGMVolume / (float)m_bMaxVolumeCount);
            }

            // Status 2 starts the slide-out in OnAnimationPopup on the next pass, which calls
            // Destroy once the area is back at its start height.
            m_nOptionPopupStatus = 2;

            // Sent after all m_NewMyOption fields above are set, so the update carries this
            // commit's values.
            SingleTon.MyChar.OnSendUpdateNewOption();
        }
        FCGUIExtendStatic.EndGroup();
        GUI.enabled = false;

    }

    /// <summary>
    /// Draws the sound tab and handles its input. The header images mark the sound tab as selected,
    /// and then the same block runs twice, once for background music and once for effects: a label,
    /// an on/off check, down and up arrows, and the stick bar.
    /// </summary>
    protected void OnSoundTap()
    {
        FCGUIExtendStatic.DrawTexture(m_RectTopSoundTap.rect, m_TexSoundTapEffect);
        FCGUIExtendStatic.DrawTexture(m_RectTopMessageTap.rect, m_TexMessageTap);
        FCGUIExtendStatic.DrawTexture(m_RectOptimizationTap.rect, m_TexOptimizationTap);


        GUI.Label(m_RectBGMSoundText.rect, StringData.GetStringData(StringData.OptionUI_1),
                                           GlobalData.GetGUIStyle(eGUIStyle.Text1));

        // Flips the shared GlobalData flag at once. The check image below reads the flag after the
        // flip, so it already shows the new state in the same pass.
        if (GUI.Button(m_RectBGMBtn.rect, string.Empty, GUIStyle.none))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            GlobalData.g_flagEnableBgmVolume = !GlobalData.g_flagEnableBgmVolume;
        }

        if (GlobalData.g_flagEnableBgmVolume == true)
        {
            FCGUIExtendStatic.DrawTexture(m_RectBGMBtn.rect, m_TexOptionOnBtn);
        }
        else
        {
            FCGUIExtendStatic.DrawTexture(m_RectBGMBtn.rect, m_TexOptionOffBtn);
        } 

		// The arrows change the level whether or not the switch is on, stepping by 1 and stopping
		// at 0 or at m_bMaxVolumeCount. A click at 0 still plays the sound but changes nothing.
		if (FCGUIExtendStatic.Button(m_RectBGMVolumeDownArrow.rect, _left))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			if (m_bBGMVolume > 0)
			{
				m_bBGMVolume--;
			}
		}

        if (FCGUIExtendStatic.Button(m_RectBGMVolumeUpArrow.rect, _right))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            if (m_bBGMVolume < m_bMaxVolumeCount)
            {
                m_bBGMVolume++;
            }
        }


        // The draw order gives the on/off look. When on, the background is drawn first and the
        // sticks on top of it. When off, the sticks are drawn first and the background over them.
        // The background rect is set inside DrawVolumeStick, so the on branch draws it with the
        // rect from the previous call.
        if (GlobalData.g_flagEnableBgmVolume == true)
        {
            FCGUIExtendStatic.DrawTexture(m_RectBGMVolumeBackground.rect, m_TexVolumeStickBackground);
            DrawVolumeStick(m_RectBGMVolumeDownArrow, m_RectBGMVolumeUpArrow, m_RectBGMVolumeStick, m_RectBGMVolumeBackground, m_bBGMVolume);
        }
        else
        {
            DrawVolumeStick(m_RectBGMVolumeDownArrow, m_RectBGMVolumeUpArrow, m_RectBGMVolumeStick, m_RectBGMVolumeBackground, m_bBGMVolume);
            FCGUIExtendStatic.DrawTexture(m_RectBGMVolumeBackground.rect, m_TexVolumeStickBackground);
        }


		// Effect volume row. It matches the background music row above but uses
		// g_flagEnableEffectVolume, m_bEffectVolume and the effect rects.
		GUI.Label(m_RectEffectSoundText.rect, StringData.GetStringData(StringData.OptionUI_2),
			GlobalData.GetGUIStyle(eGUIStyle.Text1));

		if (GUI.Button(m_RectEffectBtn.rect, string.Empty, GUIStyle.none))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			GlobalData.g_flagEnableEffectVolume = !GlobalData.g_flagEnableEffectVolume;
		}

		if (GlobalData.g_flagEnableEffectVolume == true)
		{
			FCGUIExtendStatic.DrawTexture(m_RectEffectBtn.rect, m_TexOptionOnBtn);
		}
		else
		{
			FCGUIExtendStatic.DrawTexture(m_RectEffectBtn.rect, m_TexOptionOffBtn);
		} 

		if (FCGUIExtendStatic.Button(m_RectEffectVolumeDownArrow.rect, _left))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			if (m_bEffectVolume > 0)
			{
				m_bEffectVolume--;
			}
		}

		if (FCGUIExtendStatic.Button(m_RectEffectVolumeUpArrow.rect, _right))
		{
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
			if (m_bEffectVolume < m_bMaxVolumeCount)
			{
				m_bEffectVolume++;
			}
		}


		// Same draw order as the background music bar: the background sits behind the sticks when
		// on and over them when off.
		if (GlobalData.g_flagEnableEffectVolume == true)
        {
            FCGUIExtendStatic.DrawTexture(m_RectEffectVolumeBackground.rect, m_TexVolumeStickBackground);
            DrawVolumeStick(m_RectEffectVolumeDownArrow, m_RectEffectVolumeUpArrow, m_RectEffectVolumeStick, m_RectEffectVolumeBackground, m_bEffectVolume);
        }
        else
        {
            DrawVolumeStick(m_RectEffectVolumeDownArrow, m_RectEffectVolumeUpArrow, m_RectEffectVolumeStick, m_RectEffectVolumeBackground, m_bEffectVolume);
            FCGUIExtendStatic.DrawTexture(m_RectEffectVolumeBackground.rect, m_TexVolumeStickBackground);
        }
    }

    /// <summary>
    /// The message tab shows two check boxes that work as one radio choice over
    /// GlobalData.g_flagPushMessage. The header images mark this tab as selected.
    /// </summary>
    protected void OnMessageTap()
    {
        FCGUIExtendStatic.DrawTexture(m_RectTopSoundTap.rect, m_TexSoundTap);
        FCGUIExtendStatic.DrawTexture(m_RectTopMessageTap.rect, m_TexMessageTapEffect);
        FCGUIExtendStatic.DrawTexture(m_RectOptimizationTap.rect, m_TexOptimizationTap);


        GUI.Label(m_RectOnText.rect, "O   N", GlobalData.GetGUIStyle(eGUIStyle.Text1));

        // The ON button sets the flag and the OFF button clears it. Pressing the box that is
        // already checked leaves the state as it is.
        if (GUI.Button(m_RectOnBtn.rect, string.Empty, GUIStyle.none))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            GlobalData.g_flagPushMessage = true;
        }

        GUI.Label(m_RectOffText.rect, "O F F", GlobalData.GetGUIStyle(eGUIStyle.Text1));

        if (GUI.Button(m_RectOffBtn.rect, string.Empty, GUIStyle.none))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            GlobalData.g_flagPushMessage = false;
        }

        // Exactly one box shows the checked sprite: ON when the flag is true, OFF when it is
        // false. The sprites are drawn after the buttons, so a click shows up in the same pass.
        if (GlobalData.g_flagPushMessage == true)
        {
            FCGUIExtendStatic.DrawTexture(m_RectOnBtn.rect, m_TexOnBtn);
            FCGUIExtendStatic.DrawTexture(m_RectOffBtn.rect, m_TexOffBtn);
        }
        else
        {
            FCGUIExtendStatic.DrawTexture(m_RectOnBtn.rect, m_TexOffBtn);
            FCGUIExtendStatic.DrawTexture(m_RectOffBtn.rect, m_TexOnBtn);
        }
    }

    /// <summary>
    /// The optimization tab has an optimization check box that flips g_flagOptimization, and a
    /// quality check box that switches g_nQualityOption. Neither is saved until OK is pressed in
    /// OnGUI.
    /// </summary>
    protected void OnOptimizationTap()
    {
        FCGUIExtendStatic.DrawTexture(m_RectTopSoundTap.rect, m_TexSoundTap);
        FCGUIExtendStatic.DrawTexture(m_RectTopMessageTap.rect, m_TexMessageTap);
        FCGUIExtendStatic.DrawTexture(m_RectOptimizationTap.rect, m_TexOptimizationTapEffect);


        GUI.Label(m_RectOptimizationText.rect, StringData.GetStringData(StringData.OptionUI_3), GlobalData.GetGUIStyle(eGUIStyle.Text1));

        if (GUI.Button(m_RectOptimizationBtn.rect, string.Empty, GUIStyle.none))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            GlobalData.g_flagOptimization = !GlobalData.g_flagOptimization;
        }

        if (GlobalData.g_flagOptimization == true)
        {
            FCGUIExtendStatic.DrawTexture(m_RectOptimizationBtn.rect, m_TexOptionOnBtn);
        }
        else
        {
            FCGUIExtendStatic.DrawTexture(m_RectOptimizationBtn.rect, m_TexOptionOffBtn);
        }

        GUI.Label(m_RectQualityOptionText.rect, StringData.GetStringData(StringData.OptionUI_4), GlobalData.GetGUIStyle(eGUIStyle.Text1));

        // Switches between the two quality types. Any value other than QT_High, including one that
        // is neither type, becomes QT_High, so one press always leaves one of the two.
        if (GUI.Button(m_RectQualityOptionBtn.rect, string.Empty, GUIStyle.none))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            if (GlobalData.g_nQualityOption == (byte)GlobalData.QualityType.QT_High)
            {
                GlobalData.g_nQualityOption = (byte)GlobalData.QualityType.QT_Low;
            }
            else
            {
                GlobalData.g_nQualityOption = (byte)GlobalData.QualityType.QT_High;
            }

            Debug.Log("GlobalData.g_nQualityOption : " + GlobalData.g_nQualityOption);
        }

        // The box is checked when quality is QT_Low, so a checked box means lower quality, not
        // higher.
        if (GlobalData.g_nQualityOption == (byte)GlobalData.QualityType.QT_Low)
        {
            FCGUIExtendStatic.DrawTexture(m_RectQualityOptionBtn.rect, m_TexOptionOnBtn);
        }
        else
        {
            FCGUIExtendStatic.DrawTexture(m_RectQualityOptionBtn.rect, m_TexOptionOffBtn);
        }

        // A second text line under the quality option, drawn with the Text26 style rather than
        // Text1.
        GUI.Label(m_RectQualityOptionText2.rect, StringData.GetStringData(StringData.OptionUI_5) , GlobalData.GetGUIStyle(eGUIStyle.Text26));

    }

    /// <summary>
    /// 기타 함수 처리
    /// </summary>
    private void OnAnimationPopup()
    {
        // Slides the popup in. It moves y down by 40 × CalScreenHeight(40) per second, which at 60
        // frames per second is about two thirds of CalScreenHeight(40) per pass. When y reaches or
        // passes CalScreenHeight(0) it is snapped there and the status becomes 1, so the popup
        // stays still until OK sets 2.
        if (m_nOptionPopupStatus == 0)
        {
            if (m_RectOptionPopupArea.y < GlobalData.CalScreenHeight(0f))
            {
                m_RectOptionPopupArea.y += GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40f;
            }
            if (m_RectOptionPopupArea.y >= GlobalData.CalScreenHeight(0f))
            {
                m_RectOptionPopupArea.y = GlobalData.CalScreenHeight(0f);
                m_nOptionPopupStatus = 1;
            }
        }

        // Slides the popup out at the same speed. If a step lands exactly on
        // CalScreenHeight(-480), Destroy runs in that pass and the status stays 2. If a step goes
        // past it, the next pass snaps y back, sets the status to 0 and then calls Destroy.
        if (m_nOptionPopupStatus == 2)
        {
            if (m_RectOptionPopupArea.y > GlobalData.CalScreenHeight(-480f))
            {
                m_RectOptionPopupArea.y -= GlobalData.CalScreenHeight(40f) * Time.deltaTime * 40f;
            }
            else
            {
                m_RectOptionPopupArea.y = GlobalData.CalScreenHeight(-480f);
                m_nOptionPopupStatus = 0;
            }
            if (m_RectOptionPopupArea.y == GlobalData.CalScreenHeight(-480f))
            {
                Destroy();
            }
        }
    }

    /// <summary>
    /// Lays out and draws one volume bar between its two arrow rects. It writes the stick's and the
    /// background's _rect, so the caller's background rect only holds its size after this call. The
    /// stick x is set again on each call, so moving it in the loop has no lasting effect.
    /// </summary>
    private void DrawVolumeStick(  CRect VolumeDownArrow, CRect VolumeUpArrow, CRect VolumeStick, CRect VolumeStickBackGround ,Byte Volume)
    {

        // The track runs from 10 units right of the down arrow's right edge to 10 units left of
        // the up arrow. For example, a down arrow at x 100 and width 40 with an up arrow at x 450
        // gives a track from 150 to 440, 290 wide.
        float trushLeft = VolumeDownArrow.rect.x + VolumeDownArrow.rect.width + 10.0f;
        float trushRight = VolumeUpArrow.rect.x - 10.0f;

        float trushWidth = (trushRight - trushLeft);

        // Width of all sticks side by side. For example, sticks 20 wide with 10 steps take 200.
        float VolumeStickWidth = VolumeStick.rect.width * m_bMaxVolumeCount;


        // Space left over is split into m_bMaxVolumeCount + 1 equal gaps, so there is a gap before
        // the first stick and one after the last. For example, (290 − 200) / 11 ≈ 8.18. If the
        // sticks do not fit, the margin is 0 or less and nothing is drawn, including the − and +
        // labels.
        float VolumeStickMargin = (trushWidth - VolumeStickWidth) / (m_bMaxVolumeCount + 1);

        float trushHeightCenter = VolumeDownArrow.rect.y + VolumeDownArrow.rect.height / 2.0f;


        /// <summary>
        /// VolumeStick Show
        /// </summary>
        /// 
        if (VolumeStickMargin > 0.0f)
        {
            VolumeStick._rect.x = (float)(trushLeft + VolumeStickMargin);
            VolumeStick._rect.y = (float)(trushHeightCenter - VolumeStick.rect.height / 2.0f);

            // The background frames the full row of slots with a 3-unit border. For example, 200 +
            // 8.18 × 9 + 6 ≈ 279.6 wide, starting 3 units left of the first stick.
            VolumeStickBackGround._rect.x = VolumeStick.rect.x - 3;
            VolumeStickBackGround._rect.y = VolumeStick.rect.y - 3;
            VolumeStickBackGround._rect.width = VolumeStickWidth + VolumeStickMargin * (m_bMaxVolumeCount - 1) + 6;
            VolumeStickBackGround._rect.height = VolumeStick.rect.height + 6;

            // Draws one stick per volume step, from the left. Volume is a byte promoted to int, so
            // at 0 the bound is −1 and no sticks are drawn.
            for (int idx = 0; idx <= Volume - 1; idx++)
            {
                FCGUIExtendStatic.DrawTexture(VolumeStick.rect, m_TexVolumeStick);
                VolumeStick._rect.x += (VolumeStick.rect.width + VolumeStickMargin);
            }


            // The − and + labels use the arrow rects moved up by half the arrow height plus 5
            // units.
            Rect VolumeFrame = new Rect(VolumeDownArrow.rect.x, VolumeDownArrow.rect.y - VolumeDownArrow.rect.height / 2.0f - 5.0f,
                                                         VolumeDownArrow.rect.width, VolumeDownArrow.rect.height);
            GUI.Label(VolumeFrame, "-", GlobalData.GetGUIStyle(eGUIStyle.Text1));

            VolumeFrame = new Rect(VolumeUpArrow.rect.x, VolumeUpArrow.rect.y - VolumeUpArrow.rect.height / 2.0f - 5.0f,
                                                         VolumeUpArrow.rect.width, VolumeUpArrow.rect.height);
            GUI.Label(VolumeFrame, "+", GlobalData.GetGUIStyle(eGUIStyle.Text1));
        }

    }

    /// <summary>
    /// Caps both volume levels at 10 every frame. The cap is the literal 10, not m_bMaxVolumeCount,
    /// so if that field is set above 10, levels above 10 are pulled back.
    /// </summary>
    private void Update()
    {
        if (m_bBGMVolume > 10)
        {
            m_bBGMVolume = 10;
        }
        if (m_bEffectVolume > 10)
        {
            m_bEffectVolume = 10;
        }
    }


    /// <summary>
    /// Sets the GUI references held by this object to null. Volume levels, the selected tab, the
    /// popup status and the GlobalData flags are left unchanged.
    /// </summary>
    public void FinalizeGUI()
    {
        m_OptionPopup               = null;
        m_RectTopSoundTap           = null;
        m_RectTopMessageTap         = null;
        m_RectOptimizationTap       = null;
        m_SoundTap                  = null;
        m_MessageTap                = null;
        m_OptimizationTap           = null;
        m_OptionPopupOk             = null;
        m_TexSoundTap               = null;
        m_TexSoundTapEffect         = null;
        m_TexMessageTap             = null;
        m_TexMessageTapEffect       = null;
        m_TexOptimizationTap        = null;
        m_TexOptimizationTapEffect  = null;

        m_TexOptionOnBtn            = null;
        m_TexOptionOffBtn           = null;

        //Sound
        m_RectBGMSoundText          = null;
        m_RectEffectSoundText       = null;

        m_RectBGMVolumeDownArrow    = null;
        m_RectBGMVolumeUpArrow      = null;

        m_RectEffectVolumeDownArrow = null;
        m_RectEffectVolumeUpArrow   = null;

        m_RectBGMVolumeStick        = null;
        m_RectEffectVolumeStick     = null;

        m_RectBGMBtn                = null;
        m_RectEffectBtn             = null;


        m_VolumeUpArrowOption       = null;
        m_VolumeDownArrowOption     = null;

        m_TexVolumeDownArrow        = null;
        m_TexVolumeUpArrow          = null;
        m_TexVolumeStick            = null;

        //ShowPad
        m_RectOnText                = null; 
        m_RectOffText               = null;

        m_RectOnBtn                 = null; 
        m_RectOffBtn                = null;

        //Optimization
        m_RectOptimizationText      = null;
        m_RectOptimizationBtn       = null;

        m_TexOnBtn                  = null;
        m_TexOffBtn                 = null;

        m_RectBGMVolumeBackground   = null;
        m_RectEffectVolumeBackground= null;
        m_TexVolumeStickBackground  = null;
    }
}
