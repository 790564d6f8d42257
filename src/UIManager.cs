using UnityEngine;

/// <summary>
/// What the screens share: the common rect layout (loaded from "TextData/RectManagerData - UIManager"),
/// the object that hosts the common popups, and the screen instances the views create.
/// </summary>
public static class UIManager
{
	private static GameObject	m_pCommonUIRectRoot;
	private static RectManager	m_pCommonUIRectManager;

	/// <summary>
	/// Set by OnInstall and cleared by OnDeleteAll; the info mode views do nothing while it is false.
	/// </summary>
	public static bool			UILoaded;

	public static UIAreaInfo		m_UIAreaInfo;
	public static UIBrotherStatus	m_UIBrotherStatus;
	public static UICommunity		m_UICommunity;
	public static UIGuild			m_UIGuild;
	public static UIMessage			m_UIMessage;
	public static UIMission			m_UIMission;
	public static UIOtherHome		m_UIOtherHome;
	public static UISchedule		m_UISchedule;
	public static UIShop			m_UIShop;

	/// <summary>
	/// The login and battle scenes use the root too, so it is made on first use and kept across scene
	/// loads until OnDeleteAll.
	/// </summary>
	public static GameObject CommonUIRectRoot
	{
		get
		{
			OnCreateCommonRect();
			return m_pCommonUIRectRoot;
		}
	}

	public static RectManager CommonUIRectManager
	{
		get
		{
			OnCreateCommonRect();
			return m_pCommonUIRectManager;
		}
	}

	private static void OnCreateCommonRect()
	{
		if (m_pCommonUIRectRoot != null)
			return;

		m_pCommonUIRectRoot = new GameObject("CommonUIRectRoot");
		Object.DontDestroyOnLoad(m_pCommonUIRectRoot);

		m_pCommonUIRectManager = new GameObject(typeof(UIManager).ToString()).AddComponent<RectManager>();
		m_pCommonUIRectManager.Init(m_pCommonUIRectRoot, false);
	}

	/// <summary>
	/// Runs once until the next OnDeleteAll. The status screen is made here because its view never
	/// creates it.
	/// </summary>
	public static void OnInstall()
	{
		if (UILoaded)
			return;

		OnCreateCommonRect();
		m_UIBrotherStatus = new UIBrotherStatus();
		UILoaded = true;
	}

	/// <summary>
	/// Closes the open screens and drops them with the common root and its popups, before a scene
	/// change.
	/// </summary>
	public static void OnDeleteAll()
	{
		if (m_UIAreaInfo != null)
			m_UIAreaInfo.finalizeGUI();
		if (m_UICommunity != null)
			m_UICommunity.finalizeGUI();
		if (m_UIGuild != null)
			m_UIGuild.finalizeGUI();
		if (m_UIMessage != null)
			m_UIMessage.fianlizeGUI();
		if (m_UIShop != null)
			m_UIShop.finalizeGUI();

		m_UIAreaInfo = null;
		m_UIBrotherStatus = null;
		m_UICommunity = null;
		m_UIGuild = null;
		m_UIMessage = null;
		m_UIMission = null;
		m_UIOtherHome = null;
		m_UISchedule = null;
		m_UIShop = null;

		if (m_pCommonUIRectRoot != null)
			Object.Destroy(m_pCommonUIRectRoot);
		m_pCommonUIRectRoot = null;
		m_pCommonUIRectManager = null;

		UILoaded = false;
	}
}
