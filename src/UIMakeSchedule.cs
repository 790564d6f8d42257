/*
 * Wraps the schedule UI. OnView creates UIManager.m_UISchedule and loads the brother's event and
 * schedule lists; the per-frame and GUI calls forward to it only while shown, and OnHide drops it.
 */
using UnityEngine;


public class UIMakeSchedule
{
	public RSGuiManager m_pRSGuiMgr;
	public byte m_bMode = (byte)eUIMM_Mode.NONE;
	
	private bool m_flagView;
	
	public UIMakeSchedule(GameObject pGameObject)
	{
		m_bMode = (byte)eUIMM_Mode.NONE;
		m_pRSGuiMgr = new RSGuiManager(pGameObject);
		m_flagView = false;
	}
	
	public void OnView()
	{
		m_flagView = true;

        UIManager.m_UISchedule = new UISchedule();
        UIManager.m_UISchedule.initGUI();
        UIManager.m_UISchedule.OnStart();
        SingleTon.Brother.OnViewEventList();
        SingleTon.Brother.OnViewScheduleList();
	}
	
	public void OnHide()
	{
		// A hide with no prior OnView, or a second hide, returns here and does not touch
		// m_UISchedule.
		if(false == m_flagView)
			return;
		m_flagView = false;

        // Hiding releases the schedule UI object built by OnView.
        UIManager.m_UISchedule.m_nCur = -1;
        UIManager.m_UISchedule = null;
	}
	
	public void OnFixedUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;
        UIManager.m_UISchedule.OnFixedUpdate();
	}
	
	public void OnLateUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;
        UIManager.m_UISchedule.OnLateUpdate();
	}
	
	public void OnOnGUI()
	{
		if(false == m_flagView)
			return;
        UIManager.m_UISchedule.OnOnGUI();
	}
}
