/*
 * Wraps the area-info UI. OnView builds a fresh UIAreaInfo on the player character's GameObject
 * and starts it. The update and GUI calls forward only while m_flagView is set, and OnHide
 * finalizes and drops the instance.
 */
using UnityEngine;

public class UIViewAreaInfo
{
    public RSGuiManager m_pRSGuiMgr;
    public byte m_bMode = (byte)eUIMM_Mode.NONE;

    private bool m_flagView;

    public UIViewAreaInfo(GameObject pGameObject)
    {
        m_bMode = (byte)eUIMM_Mode.NONE;
        m_flagView = false;

        m_pRSGuiMgr = new RSGuiManager(pGameObject);
    }

    public void OnView()
    {
        m_flagView = true;

        UIManager.m_UIAreaInfo = new UIAreaInfo(null,SingleTon.MyChar.gameObject);
        UIManager.m_UIAreaInfo.initGUI();
        UIManager.m_UIAreaInfo.OnStart();
    }

    public void OnHide()
    {
        m_flagView = false;

        // The null check lets OnHide run when no area-info UI was created; m_flagView is cleared
        // either way.
        if (UIManager.m_UIAreaInfo != null)
        {
            UIManager.m_UIAreaInfo.finalizeGUI();
        }
        UIManager.m_UIAreaInfo = null;
    }

    public void OnUpdate(float fDelTime)
    {
        if (false == m_flagView)
            return;
        UIManager.m_UIAreaInfo.OnUpdate(fDelTime);
    }

    public void OnFixedUpdate(float fDelTime)
    {
        if (false == m_flagView)
            return;
        UIManager.m_UIAreaInfo.OnFixedUpdate(fDelTime);
    }

    public void OnOnGUI()
    {
        if (false == m_flagView)
            return;
        UIManager.m_UIAreaInfo.OnOnGUI();
    }
}
