/*
 * A confirmation popup whose OK answer acts on SingleTon.Brother's status, with its text from the
 * string table and its layout keyed by UIName. OK plays sound 1000 and then takes one of two
 * paths. If m_wStatus is nonzero, it sends the cancel-schedule request; otherwise it ends the
 * attacked check. It then makes the linked UIBrotherStatus visible again, if one was set, and
 * destroys the popup. Cancel plays the sound and destroys the popup without touching the brother's
 * state.
 */
using System;
using UnityEngine;

class BrotherAttackedUI : FCPopUpUI
{
    protected UIComponent m_img_frame;
    protected UIComponent m_txt_info;
    protected UIComponent m_btn_ok;
    protected UIComponent m_btn_cance;

    /// <summary>
    /// Optional link set through setUIBrotherStatus. When it is null, OK skips the visibility
    /// change.
    /// </summary>
    private UIBrotherStatus m_pUIBrotherStatus;

    protected override void Awake()
    {
        base.Awake();

        string szEffectHealingText = StringData.GetStringData(StringData.UIBrotherDisplay_36);

        m_img_frame = new UIComponent(UIName, "m_img_frame", UIComponent.UIType.RECT_TEXTURE, "UI/Mission/Frame_Popup_03" + StringData.GetSizeOfScreenAddTailName(), UIManager.CommonUIRectManager);
        m_txt_info = new UIComponent(UIName, "m_txt_info", szEffectHealingText, "Text1", UIManager.CommonUIRectManager);
        m_btn_ok = new UIComponent(UIName, "m_btn_ok", StringData.GetStringData(StringData.LoginMain_17), "Btn1", UIManager.CommonUIRectManager);
        m_btn_cance = new UIComponent(UIName, "m_btn_cance", StringData.GetStringData(StringData.UIBrotherDisplay_12), "Btn1", UIManager.CommonUIRectManager);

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


        GUI.enabled = true;
        // Uses the same depth as the other popups here; lower values draw on top.
        GUI.depth = -1101;
        //Background
        GUI.DrawTexture(m_img_frame.rect(), m_img_frame.texture());

        //설명 텍스트
        GUI.Label(m_txt_info.rect(), m_txt_info.str(), m_txt_info.style());




        //---------------
        //버튼 입력 처리
        //---------------

        //OK 버튼
        if (GUI.Button(m_btn_ok.rect(), m_btn_ok.str(), m_btn_ok.style()))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

            // A nonzero status takes the request path instead, so EndCheckBrotherAttacked is
            // called here only when the status is exactly 0.
            if (SingleTon.Brother.m_BrotherInfo.m_wStatus != 0)
            {
                SingleTon.MyChar.SendCS_MY_CANCELSCHEDULE_REQ();
            }
            else
            {
                SingleTon.MyChar.EndCheckBrotherAttacked();
            }

            if (m_pUIBrotherStatus != null)
            {
                m_pUIBrotherStatus.EMoveVisivleUI = UIBrotherStatus.eMoveVisivle.eMV_VisibleOn;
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
