/*
 * Wraps the shop UI. OnView builds a fresh UIShop and starts it; per-frame and GUI calls forward
 * only while m_flagView is set, which starts false by default. OnHide finalizes the shop and
 * clears UIManager.m_UIShop.
 */
using UnityEngine;

public class UIViewShop
{
	public RSGuiManager m_pRSGuiMgr;
	public byte m_bMode = (byte)eUIMM_Mode.NONE;
	
	private bool m_flagView;
	
	public UIViewShop(GameObject pGameObject)
	{
		m_bMode = (byte)eUIMM_Mode.NONE;
		m_pRSGuiMgr = new RSGuiManager(pGameObject);
	}
	
	public void OnView()
	{
		m_flagView = true;
		
        UIManager.m_UIShop = new UIShop();
        UIManager.m_UIShop.initGUI();
        UIManager.m_UIShop.OnStart();
	}

	public void OnHide()
	{
		m_flagView = false;

        // A null shop is skipped, so OnHide can run without an earlier OnView.
        if (UIManager.m_UIShop != null)
            UIManager.m_UIShop.finalizeGUI();
        UIManager.m_UIShop = null;
	}

	public void OnUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;

        UIManager.m_UIShop.OnUpdate();
	}

	public void OnFixedUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;

        UIManager.m_UIShop.OnFixedUpdate();
	}

	public void OnOnGUI()
	{
		if(false == m_flagView)
			return;
        UIManager.m_UIShop.OnOnGUI();
	}
}
