/*
 * Wraps the message UI. OnView creates a new UIMessage and starts it; the per-frame and GUI calls
 * forward while m_flagView is set. OnHide finalizes the instance through fianlizeGUI and clears
 * the shared reference.
 */
using UnityEngine;

public class UIViewMessage
{
	public RSGuiManager m_pRSGuiMgr;
	public byte m_bMode = (byte)eUIMM_Mode.NONE;
	
	private bool m_flagView;
	
	public UIViewMessage(GameObject pGameObject)
	{
		m_bMode = (byte)eUIMM_Mode.NONE;
		m_pRSGuiMgr = new RSGuiManager(pGameObject);
		m_flagView = false;
	}
	
	public void OnView()
	{
		m_flagView = true;
        UIManager.m_UIMessage = new UIMessage();
        UIManager.m_UIMessage.initGUI();
        UIManager.m_UIMessage.OnStart();
	}
	
	public void OnHide()
	{
		m_flagView = false;
        // The check lets OnHide run when no message UI exists.
        if (UIManager.m_UIMessage != null)
            UIManager.m_UIMessage.fianlizeGUI();
        UIManager.m_UIMessage = null;
	}
	
	public void OnUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;
        UIManager.m_UIMessage.OnUpdate();
	}

	public void OnFixedUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;
        UIManager.m_UIMessage.OnFixedUpdate();
	}

	public void OnOnGUI()
	{
		if(false == m_flagView)
			return;
        UIManager.m_UIMessage.OnOnGUI();
	}
}
