/*
 * A level-up notice for either the player's own character or the brother. It shows a frame image
 * chosen by angel/devil type, a message with the new level and an OK button. Awake builds the
 * background, the button style and two three-entry image path tables. OnPopUp must then build the
 * text, frame and button, or else OnGUI destroys the popup on its first handled event. OnGUI
 * closes the popup on the button, on a mouse release over the button, or on any touch or
 * left-mouse press.
 */
using UnityEngine;

// 레벨업을 알려준다.
internal class LevelUpUI : FCPopUpUI
{
    protected UIComponent   m_Frame;      
    protected UIComponent   m_Background;
    protected UIComponent   m_Text;
    protected UIComponent   m_btReview; 

    /// <summary>
    /// Indexed by bAngelDevilType in OnPopUp, so that value must be 0 to 2, or the array access
    /// throws IndexOutOfRangeException.
    /// </summary>
    protected string[]      m_imgPathElder;
    protected string[]      m_imgPathBrother;
    
    private bool bCheckClicked;


    VALRERENStyle _style;

    protected override void Awake()
    {
        base.Awake();
        m_Background = new UIComponent( "LevelUpUI", "m_Background", UIComponent.UIType.RECT_TEXTURE
                                      , "UI/Frame_Bg_alpha_3"
                                      , UIManager.CommonUIRectManager );
        // Index 2 holds the R image and indexes 0 and 1 hold the L image, each with the
        // screen-size suffix appended.
        m_imgPathElder = new string[3];
        m_imgPathBrother = new string[3];
        m_imgPathElder[0] = "UI/Main_UI/levelup_01_L" + StringData.GetSizeOfScreenAddTailName();
        m_imgPathElder[1] = "UI/Main_UI/levelup_01_L" + StringData.GetSizeOfScreenAddTailName();
        m_imgPathElder[2] = "UI/Main_UI/levelup_01_R" + StringData.GetSizeOfScreenAddTailName();
        m_imgPathBrother[0] = "UI/Main_UI/levelup_02_L" + StringData.GetSizeOfScreenAddTailName();
        m_imgPathBrother[1] = "UI/Main_UI/levelup_02_L" + StringData.GetSizeOfScreenAddTailName();
        m_imgPathBrother[2] = "UI/Main_UI/levelup_02_R" + StringData.GetSizeOfScreenAddTailName();

        _style =
        new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_CommonAtlas, "basic_button", "basic_button_effect" ,null);
    }

    /// <summary>
    /// A missing brother or brother info closes the popup, whichever object levelled up. Example:
    /// (LUO_MYCHAR, 10, 2) builds the LevelUpUI_1 text with "10" and the frame from
    /// m_imgPathElder[2].
    /// </summary>
    public void OnPopUp(byte bLevelUpObject, ushort wLevel, byte bAngelDevilType )
    {
        if (SingleTon.Brother == null || SingleTon.Brother.m_BrotherInfo == null)
        {
            Destroy();
            return;
        }

        // A brother level-up uses the brother image table and the LevelUpUI_0 text; the button is
        // built the same way in both branches.
        if (bLevelUpObject == (byte)LevelUpMgr.eLevelUpObject.LUO_BROTHER)
        {
            m_Text = new UIComponent( "LevelUpUI", "m_Text", StringData.GetStringData(StringData.LevelUpUI_0, wLevel.ToString())
                                    , "Text1" , UIManager.CommonUIRectManager);
            m_Frame = new UIComponent("LevelUpUI", "m_Frame", UIComponent.UIType.RECT_TEXTURE
                                     , m_imgPathBrother[bAngelDevilType],UIManager.CommonUIRectManager);
            m_btReview = new UIComponent("LevelUpUI", "m_btReview", UIComponent.UIType.RECT_STYLE
                                         , "Btn1",UIManager.CommonUIRectManager);

        }
        else if (bLevelUpObject == (byte)LevelUpMgr.eLevelUpObject.LUO_MYCHAR )
        {
            m_Text = new UIComponent( "LevelUpUI", "m_Text", StringData.GetStringData(StringData.LevelUpUI_1, wLevel.ToString())
                                    , "Text1" , UIManager.CommonUIRectManager);
            m_Frame = new UIComponent("LevelUpUI", "m_Frame", UIComponent.UIType.RECT_TEXTURE
                                     , m_imgPathElder[bAngelDevilType],UIManager.CommonUIRectManager);
            m_btReview = new UIComponent("LevelUpUI", "m_btReview", UIComponent.UIType.RECT_STYLE
                                         , "Btn1",UIManager.CommonUIRectManager);

        }
        else
        {
            // Any other object value closes the popup at once.
            Destroy();
            return;
        }
    }

    protected void OnGUI()
    {
        if (SingleTon.MyChar.CheckGUIVisible() == false) return;
        if (Event.current.type.Equals(EventType.Repaint) == false && Event.current.type.Equals(EventType.Layout) == false &&
            Event.current.type.Equals(EventType.MouseDown) == false && Event.current.type.Equals(EventType.MouseUp) == false &&
            Event.current.type.Equals(EventType.KeyDown) == false) return;

        // Guards against OnGUI running before OnPopUp built the components.
        if (m_Frame == null || m_Text == null)
        {
            Destroy();
            return;
        }

        GUI.enabled = true;
        GUI.depth = -1101;
        GUI.DrawTexture(m_Background.rect(), m_Background.texture() );
        Vector2 vPos;
        vPos.x = Input.mousePosition.x;
        // Input.mousePosition has its origin at the bottom left and GUI rects at the top left, so
        // y is flipped: mouse y 1000 on a 1080-high screen becomes 80.
        vPos.y = Screen.height - Input.mousePosition.y;
        // Closes on an OK click, or when a click is released over the button rect.
        if( FCGUIExtendStatic.Button(m_btReview.rect(), _style
                                     , StringData.GetStringData (StringData.LoginMain_17 )) 
                                     || (Event.current.type == EventType.MouseUp && m_btReview.rect().Contains (vPos)))
        {
            Destroy();
            return;
        }

        // This check runs before the frame and text are drawn, so on a closing event only the
        // background has been drawn.
        if (Input.touchCount != 0 || Input.GetKeyDown(KeyCode.Mouse0))
        {   
            Destroy();
            return;
        }
        GUI.DrawTexture(m_Frame.rect(),m_Frame.texture());
        GUI.Label(m_Text.rect(), m_Text.str(), m_Text.style());

        GUI.enabled = false;
    }

    private void OnUpdate()
    {
        if (Input.GetKeyUp(KeyCode.Mouse0) == true)
        {
            bCheckClicked = true;
        }
    }
}
