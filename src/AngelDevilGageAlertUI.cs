/*
 * A two-button confirmation popup drawn with Unity's immediate-mode GUI. Awake builds the frame,
 * text and button components from the common rect layout, and OnGUI draws them on each pass. OK
 * plays sound 1000, calls one of four mission actions on UIManager.m_UIMission chosen by m_nType,
 * and then destroys the popup. Cancel plays the same sound and only destroys it. The caller sets
 * m_szText and m_nType; because OnGUI reads m_szText directly, a value set after Awake still
 * appears.
 */
using System;
using UnityEngine;

class AngelDevilGageAlertUI : FCPopUpUI
{
    protected UIComponent m_img_frame;
    protected UIComponent m_txt_info;
    protected UIComponent m_btn_ok;
    protected UIComponent m_btn_cance;

    private UIBrotherStatus m_pUIBrotherStatus;



    public string m_szText;


    /// <summary>
    /// Chooses the OK action: 0 is persuade, 1 threat, 2 proc and 3 direct. Any other value makes
    /// OK close the popup without a mission call.
    /// </summary>
    public int m_nType;







    protected override void Awake()
    {
        base.Awake();

        m_img_frame = new UIComponent("ElderHealingUI", "m_img_frame", UIComponent.UIType.RECT_TEXTURE, "UI/Mission/Frame_Popup_03" + StringData.GetSizeOfScreenAddTailName(), UIManager.CommonUIRectManager);
        m_txt_info = new UIComponent("ElderHealingUI", "m_txt_info", m_szText, "Text1", UIManager.CommonUIRectManager);
        m_btn_ok = new UIComponent("ElderHealingUI", "m_btn_ok", StringData.GetStringData(StringData.LoginMain_17), "Btn1", UIManager.CommonUIRectManager);
        m_btn_cance = new UIComponent("ElderHealingUI", "m_btn_cance", StringData.GetStringData(StringData.UIBrotherDisplay_12), "Btn1", UIManager.CommonUIRectManager);

    }

    protected void OnGUI()
    {
        if (!SingleTon.MyChar.CheckGUIVisible()) return;

        // Only repaint, mouse down, mouse up, key down and layout events go through. Other events,
        // such as drag or scroll, return before anything is drawn.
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


        GUI.enabled = true;
        // A lower GUI.depth draws on top, so -1101 places this popup above OnGUI scripts that use
        // a greater depth.
        GUI.depth = -1101;
        //Background
        GUI.DrawTexture(m_img_frame.rect(), m_img_frame.texture());



        //설명 텍스트
        GUI.Label(m_txt_info.rect(), m_szText, m_txt_info.style());




        //---------------
        //버튼 입력 처리
        //---------------

        //OK 버튼
        if (GUI.Button(m_btn_ok.rect(), m_btn_ok.str(), m_btn_ok.style()))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

            UIMission pUIMission = UIManager.m_UIMission;
            // With no mission UI present, OK still plays the sound and closes the popup.
            if (pUIMission != null)
            {
                switch (m_nType)
                {
                    case 0:
                        pUIMission.OnClickMissionPersuade();
                        break;
                    case 1:
                        pUIMission.OnClickMissionThreat();
                        break;
                    case 2:
                        pUIMission.OnClickMissionProc();
                        break;
                    case 3:
                        pUIMission.OnClickMissionDirect();
                        break;
                }
            }


            //그 다음 삭제
            Destroy();
        }

        //Cancel 버튼
        if (GUI.Button(m_btn_cance.rect(), m_btn_cance.str(), m_btn_cance.style()))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

            //그 다음 삭제
            Destroy();
        }

        GUI.enabled = false;
    }

    public void setUIBrotherStatus(UIBrotherStatus pUI)
    {
        m_pUIBrotherStatus = pUI;
    }
}
