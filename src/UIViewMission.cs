/*
 * Wraps the mission UI. OnView creates a new UIMission, starts it and loads the brother's mission
 * list; per-frame and GUI calls forward only while shown.
 */
using UnityEngine;

public class UIViewMission
{
	public RSGuiManager m_pRSGuiMgr;
	public byte m_bMode = (byte)eUIMM_Mode.NONE;
	
	private bool m_flagView;

	public UIViewMission(GameObject pGameObject)
	{
		m_bMode = (byte)eUIMM_Mode.NONE;
		m_pRSGuiMgr = new RSGuiManager(pGameObject);
		m_flagView = false;
	}
	
	public void OnView()
	{
		m_flagView = true;
		
        UIManager.m_UIMission = new UIMission();
        UIManager.m_UIMission.initGUI();
        UIManager.m_UIMission.OnStart();
        SingleTon.Brother.OnViewMissionList();
	}

	public void OnHide()
	{
		m_flagView = false;

        // Hiding only drops the reference, with no finalize call; this wrapper's later calls
        // return on m_flagView before reaching the null.
        UIManager.m_UIMission = null;
	}

	public void OnUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;

        UIManager.m_UIMission.OnUpdate();
	}
	
	public void OnFixedUpdate(float fDelTime)
    {
        if(false == m_flagView)
			return;
        UIManager.m_UIMission.OnFixedUpdate();
	}
	
	public void OnOnGUI()
	{
		if(false == m_flagView)
			return;

        UIManager.m_UIMission.OnOnGUI();
	}
}
