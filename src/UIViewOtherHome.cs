/*
 * A wrapper around the global UIManager.m_UIOtherHome. OnView creates and starts a fresh instance
 * for the friend, replacing any earlier one, and OnHide clears it. Update and GUI calls are
 * forwarded only while m_flagView is set, which keeps them off the null global after OnHide.
 */
using UnityEngine;

public class UIViewOtherHome
{
    public RSGuiManager m_pRSGuiMgr;

    private Friend m_pCurFriend;

    public byte m_bMode;

    private bool m_flagView;

    public UIViewOtherHome(GameObject pGameObject)
    {
        m_bMode = 10;
        m_pRSGuiMgr = new RSGuiManager(pGameObject);
    }

    public void OnView(Friend pCurFriend)
    {
        m_pCurFriend = pCurFriend;

        m_flagView = true;

        UIManager.m_UIOtherHome = new UIOtherHome();
        UIManager.m_UIOtherHome.OnStart(m_pCurFriend);
    }
    public void OnHide()
    {
        m_flagView = false;
        UIManager.m_UIOtherHome = null;
    }
    public void OnUpdate(float fDelTime)
    {
        if (m_flagView == false) return;
    
        UIManager.m_UIOtherHome.OnFixedUpdate();
    }

    public void OnOnGUI()
    {
        if (m_flagView == false) return;
        UIManager.m_UIOtherHome.OnOnGUI();
    }
}
