/*
 * Toggles the brother status screen held in UIManager.m_UIBrotherStatus, which this class starts
 * and forwards to but never creates, so that object must exist before OnView. The update and GUI
 * calls run only while m_flagView is set, and it starts false by default.
 */
using UnityEngine;

/**
  * 
  * @brief 동생 상태 UI 처리 클래스
  */
public class UIViewBrotherStatus
{	
    public RSGuiManager m_pRSGuiMgr;
    public byte m_bMode = (byte)eUIMM_Mode.NONE;
	
	private bool m_flagView;
	
	public UIViewBrotherStatus(GameObject pGameObject)
	{
		m_bMode = (byte)eUIMM_Mode.NONE;
		m_pRSGuiMgr = new RSGuiManager(pGameObject);
	}

	
	public void OnView()
	{
		m_flagView = true;
		
		UIManager.m_UIBrotherStatus.OnStart();
	}

	public void OnHide()
	{
		m_flagView = false;
		// Closing the screen also closes the achievement pop-up, if an achievement view exists.
		if(UIManager.m_UIBrotherStatus.m_UIAchievement != null)
		{
			UIManager.m_UIBrotherStatus.m_bShowAchievementPopUp = false;
		}
	}

	public void OnUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;

		UIManager.m_UIBrotherStatus.OnUpdate();
	}

	public void OnFixedUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;

        UIManager.m_UIBrotherStatus.OnFixedUpdate();
	}
	
	public void OnLateUpdate(float fDelTime)
	{
		if(false == m_flagView)
			return;
        UIManager.m_UIBrotherStatus.OnLateUpdate();
	}

	public void OnOnGUI()
	{
		if(false == m_flagView)
			return;
	
        UIManager.m_UIBrotherStatus.OnOnGUI();
	}
}
