/*
 * An alarm banner that slides in from the left edge and slides back out after a touch. OnPopUp
 * must be called after the component is added: it builds the frame and starts the rect one
 * frame-width off screen. Until OnPopUp runs, m_Frame is null, so OnGUI destroys the popup.
 * FixedUpdate moves the rect. OnGUI sets m_bDestroy through OnClose, and once the slide-out passes
 * the left edge, m_bCanDestroy lets the next OnGUI destroy the popup.
 */
using UnityEngine;

class AttackedAlarmUI : FCPopUpUI
{
    protected UIComponent m_Frame = null;
    protected Rect m_Rect;

    protected bool m_bDestroy = false;
    protected bool m_bCanDestroy = false;

    protected bool m_bPopUpComplete = false;
    protected float m_fPopUpTime = 0.0f;

    protected override void Awake()
    {
        base.Awake();
    }

    public void OnPopUp()
    {
        m_Frame = new UIComponent("AttackedAlarmUI", "m_Frame_AttackedAlarmUI", UIComponent.UIType.RECT_TEXTURE, "UI/Main_UI/revenge_01", UIManager.CommonUIRectManager);

        if (m_Frame == null)
        {
            Destroy();
            return;
        }

        m_Rect = new Rect(-m_Frame.rect().width, m_Frame.rect().y, m_Frame.rect().width, m_Frame.rect().height);
        m_fPopUpTime = Time.time;
    }

    public void OnClose()
    {
        m_bDestroy = true;
    }

    public void FixedUpdate()
    {
        if (m_Frame == null)
            return;

        if (!m_bPopUpComplete)
        {
            // Each step sets x to minus x times deltaTime/0.5, so it flips sign and shrinks toward
            // 0. With width 200 and a 0.02 s step, x goes -200, 8, -0.32. After 1.2 s it is
            // snapped to 0.
            m_Rect.x = 0.0f - (m_Rect.x * Time.deltaTime / 0.5f);

            if (m_fPopUpTime + 1.2f < Time.time)
            {
                m_Rect.x = 0;
                m_bPopUpComplete = true;
            }
        }
        else
        {
            if (m_bDestroy)
            {
                // Starting from x 0 with width 200 and step 0.02, this gives -200 and then -208,
                // which passes the edge and sets m_bCanDestroy.
                m_Rect.x = -m_Frame.rect().width - (0.0f - (m_Rect.x * Time.deltaTime / 0.5f));
            }

            if (m_bDestroy == true)
            {
                if (m_Rect.x < -m_Frame.rect().width)
                {
                    m_bCanDestroy = true;
                }
            }
        }
    }

    protected void OnGUI()
    {
        if (!SingleTon.MyChar.CheckGUIVisible()) return;

        if (Event.current.type.Equals(EventType.Repaint) ||
            Event.current.type.Equals(EventType.MouseDown) ||
            Event.current.type.Equals(EventType.MouseUp) ||
            Event.current.type.Equals(EventType.KeyDown) ||
            Event.current.type.Equals(EventType.Layout))
        {
        }
        else
        {
            return;
        }

        if (m_Frame == null || m_bCanDestroy == true)
        {
            Destroy();
            return;
        }

        GUI.enabled = true;
        GUI.depth = -1101;

        //Background
        GUI.DrawTexture(m_Rect, m_Frame.texture());

        // Any active touch, or a left-button press anywhere on screen, starts the close. The
        // slide-out itself waits until the pop-up phase is complete.
        if (Input.touchCount != 0 || Input.GetKeyDown(KeyCode.Mouse0))
        {
            OnClose();
        }

        GUI.enabled = false;
    }
}
