/*
 * A tutorial popup that shows a framed message with one button that closes it. It also closes
 * itself as soon as the character leaves tutorial mode. Awake builds the frame, message and two
 * buttons. OnGUI draws the frame, the message and the m_btn_cance button, which carries the
 * LoginMain_17 label.
 */
using UnityEngine;

internal class TutorialNextPopup : FCPopUpUI
{
    protected UIComponent m_img_frame;                // 텍스쳐로 변경됨
    protected UIComponent m_txt_info;                 // MultiLang 버전 사용
    protected UIComponent m_btn_ok;                   // button Version 사용
    protected UIComponent m_btn_cance;                // button Version 사용

    protected override void Awake()
    {
        base.Awake();

        int iGap = SingleTon.MyChar.m_ObjectInfo.m_wHpMax - SingleTon.MyChar.m_ObjectInfo.m_wHp;

        string szMsg = StringData.GetStringData(StringData.TutorialNextPopup_0);
        m_img_frame = new UIComponent("ElderHealingUI", "m_img_frame", UIComponent.UIType.RECT_TEXTURE
                                 , "UI/Mission/Frame_Popup_03" + StringData.GetSizeOfScreenAddTailName(), UIManager.CommonUIRectManager);
        m_txt_info = new UIComponent("ElderHealingUI", "m_txt_info", szMsg
                                    ,"Text1" , UIManager.CommonUIRectManager);
        m_btn_ok = new UIComponent("ElderHealingUI", "m_btn_ok", StringData.GetStringData(StringData.TutorialNextPopup_1)
                                    , "Btn1", UIManager.CommonUIRectManager);
        m_btn_cance = new UIComponent("ElderHealingUI", "m_btn_cance", StringData.GetStringData(StringData.LoginMain_17)
                                    , "Btn1", UIManager.CommonUIRectManager);
    }

    protected void OnFixedUpdate()
    {

    }

    protected void OnGUI()
    {
        if (SingleTon.MyChar.CheckGUIVisible() == false) return;

        // This runs before the event-type filter, so leaving tutorial mode closes the popup on any
        // GUI event.
        if (SingleTon.MyChar.m_flagTutorialMode == false)
        {
            Destroy();
            return;
        }

        // Only repaint, layout, mouse down/up and key down events go on to draw, so the button
        // still gets its mouse events.
        if (Event.current.type.Equals(EventType.Repaint) == false && Event.current.type.Equals(EventType.Layout) == false &&
            Event.current.type.Equals(EventType.MouseDown) == false && Event.current.type.Equals(EventType.MouseUp) == false &&
            Event.current.type.Equals(EventType.KeyDown) == false) return;

        GUI.enabled = true;
        GUI.depth = -1101;

        // texture Version
        GUI.DrawTexture(m_img_frame.rect(),(Texture)m_img_frame.texture());
        GUI.Label (m_txt_info.rect(), m_txt_info.str(), m_txt_info.style());

        // The button plays a sound and closes the popup, with no other action.
        if( GUI.Button( m_btn_cance.rect(), m_btn_cance.str(), m_btn_cance.style() ) )
        {
			GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            Destroy();
        }

        GUI.enabled = false;
    }
}
