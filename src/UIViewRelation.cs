/*
 * Wraps the community UI. OnView creates a new UICommunity and starts it; per-frame and GUI calls
 * forward only while m_flagView is set. OnHide finalizes the instance and clears
 * UIManager.m_UICommunity.
 */
using UnityEngine;

public class UIViewRelation
{
	public RSGuiManager m_pRSGuiMgr;
	public byte m_bMode = (byte)eUIMM_Mode.NONE;
	
	private bool m_flagView;
	
	public UIViewRelation(GameObject pGameObject)
	{
		m_bMode = (byte)eUIMM_Mode.NONE;
		m_pRSGuiMgr = new RSGuiManager(pGameObject);
		m_flagView = false;
	}
	
	public void OnView()
	{
		m_flagView = true;
		
        UIManager.m_UICommunity = new UICommunity();
        UIManager.m_UICommunity.initGUI();
        UIManager.m_UICommunity.OnStart();
	}

	public void OnHide()
	{
		m_flagView = false;

        // A missing instance is tolerated, so hiding before any OnView only clears the flag.
        if (UIManager.m_UICommunity != null)
            UIManager.m_UICommunity.finalizeGUI();
        UIManager.m_UICommunity = null;
	}

	public void OnUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;

        UIManager.m_UICommunity.OnUpdate();
	}

	public void OnFixedUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;

        UIManager.m_UICommunity.OnFixedUpdate();
	}

	public void OnOnGUI()
	{
		if(false == m_flagView)
			return;

        UIManager.m_UICommunity.OnOnGUI();
	}
}
