/*
 * Wraps the guild UI. OnView reuses UIManager.m_UIGuild or creates it, copies GlobalData.BInGuild
 * set by UIInfoModeMain.OnViewFirstCall, then initializes and starts it; per-frame calls forward
 * only while shown.
 */
using UnityEngine;

public class UIViewGuild
{
	public RSGuiManager m_pRSGuiMgr;
	public byte m_bMode = (byte)eUIMM_Mode.NONE;
	
	private bool m_flagView;
	
	public UIViewGuild(GameObject pGameObject)
	{
		m_bMode = (byte)eUIMM_Mode.NONE;
		m_flagView = false;

		m_pRSGuiMgr = new RSGuiManager(pGameObject);
	}
	
	public void OnView()
	{
		m_flagView = true;
        if (UIManager.m_UIGuild == null)
            UIManager.m_UIGuild = new UIGuild(null, SingleTon.MyChar.gameObject);
        UIManager.m_UIGuild.BInGuild = GlobalData.BInGuild;
        UIManager.m_UIGuild.initGUI();
        UIManager.m_UIGuild.OnStart();
	}

	public void OnHide()
	{
		m_flagView = false;
        // OnHide has no null check, so m_UIGuild must have been created by an earlier OnView; the
        // instance is kept for reuse.
        UIManager.m_UIGuild.OnOnGUIHide();
        UIManager.m_UIGuild.finalizeGUI();
	}

	public void OnUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;

        UIManager.m_UIGuild.OnUpdate(fDelTime);
	}

	public void OnFixedUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;

        UIManager.m_UIGuild.OnFixedUpdate(fDelTime);
	}

	public void OnOnGUI()
	{
		if(false == m_flagView)
			return;

        UIManager.m_UIGuild.OnOnGUI();
	}
}
