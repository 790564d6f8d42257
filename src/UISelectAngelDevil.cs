/*
 * Builds an angel-or-devil choice window from a prefab that is loaded once into a static field and
 * shared by all instances. UISelectAngelDevilUIData holds the prefab's sprites and buttons;
 * UISelectAngelDevil clones the prefab under a parent, wires the button clicks and keeps the
 * window hidden until PopUp. PopUp with eADT_None shows the choosing layout: OnClick_Angel and
 * OnClick_Devil record m_SelectType, OnClick_Select asks for confirmation, and OnClick_SelectOk
 * sends the choice and closes. Any other type shows the result layout, whose Ok button closes.
 * PopUp raises the character's NGUI count and OnClick_Close lowers it.
 */
using UnityEngine;

public class UISelectAngelDevilUIData : MonoBehaviour
{
	public UISprite m_imgTitle = null;
	public UISprite m_imgTitleSelected = null;
	
	public UISprite m_imgPleaseSelect = null;
	public UISprite m_imgLeftWing = null;
	public UISprite m_imgRightWing = null;
	public UISprite m_imgAngel = null;
	public UISprite m_imgDevil = null;
	public UISprite m_imgSelectedAngel = null;
	public UISprite m_imgSelectedDevil = null;
	public UISprite m_imgSelectComment = null;

	public UIImageButton m_btnAngel = null;
	public UIImageButton m_btnDevil = null;
	public UIImageButton m_btnOk = null;
	public UIImageButton m_btnSelecte = null;
	public UISprite m_imgBI;
}

public class UISelectAngelDevil : FCNGUIBase
{
	/// <summary>
	/// This field is shared by every instance. It is loaded on the first construction and cleared
	/// by Release, or by closing after a choice, so a later constructor loads it again.
	/// </summary>
	private static GameObject m_Prefab = null;
    private GameObject m_objRoot = null;
	
	public UISelectAngelDevilUIData m_uiData = null;

	public eAngelDevilType	m_SelectType;

	UIPopUpNew m_PopUp = null;

	public UISelectAngelDevil(GameObject objParent)
	{
        if(null == m_Prefab)
		{
			m_Prefab = AssetBundleModule.Load(
					"NGUI/ComponentPrefab/SelectAngelDevil",
					typeof(GameObject)) as GameObject;
			
			if ( null == m_Prefab ) {
				Debug.LogError ("NGUI/ComponentPrefab/SelectAngelDevil");
			}
		}
		
		Init(objParent);
	}
	
	/// <param name="objParent">Object parent.</param>
	private void Init(GameObject objParent)
	{
		// Without a prefab or a parent no window is built, m_objRoot stays null, and PopUp then
		// only logs and returns.
		if(null == m_Prefab || null == objParent)
		{
			return ;
		}
		
		//already
		if(null != m_objRoot)
		{
			return ;
		}
		
		m_objRoot = NGUITools.AddChild(objParent, m_Prefab);
        m_uiData = m_objRoot.GetComponent<UISelectAngelDevilUIData>();
		
		// The listeners attach to buttons inside the fresh clone, so destroying m_objRoot takes
		// them with it.
		UIEventListener.Get(m_uiData.m_btnOk.gameObject).onClick += OnClick_Close;
		UIEventListener.Get(m_uiData.m_btnSelecte.gameObject).onClick += OnClick_Select;
		UIEventListener.Get(m_uiData.m_btnAngel.gameObject).onClick += OnClick_Angel;
		UIEventListener.Get(m_uiData.m_btnDevil.gameObject).onClick += OnClick_Devil;

		// The window is built hidden; PopUp activates it.
		NGUITools.SetActive(m_objRoot, false);
		// The top menu is hidden through the manager only when an object named "TopMenu(Clone)" is
		// found.
		GameObject TopMenu = GameObject.Find("TopMenu(Clone)");
		if(TopMenu != null)
			FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);

	}
	/// <summary>
	/// This runs every frame while the component lives, so both name lookups and the HideUI calls
	/// on a miss repeat each frame.
	/// </summary>
	protected override void LateUpdate()
	{
		base.LateUpdate();
		GameObject TopMenu = GameObject.Find("TopMenu(Clone)");
		if(TopMenu == null)
			FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);

		GameObject Mission = GameObject.Find("Mission(Clone)");
		if(Mission == null)
			FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_Mission);
	}
	
	public void PopUp(eAngelDevilType selectedType)
	{
		if(null == m_objRoot)
		{	
			Debug.Log("if (m_objRoot == null)");
			return ;
		}
		
		NGUITools.SetActive (m_objRoot, true);

		// With eADT_None, the title, the please-select text, the wings, the Angel and Devil
		// buttons and the select button show. With any other value, the selected title, the
		// comment, the BI image and the Ok button show instead.
		SetVisible(selectedType);

		if(selectedType != eAngelDevilType.eADT_None)
		{
			// The sound plays only when the window shows a choice already made.
			GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1023);
		}
		// This is paired with DecreaseNGUICount in OnClick_Close.
		SingleTon.MyChar.IncreaseNGUICount();
	}

	private void SetVisible(eAngelDevilType angelDeviType)
	{
		NGUITools.SetActive(m_uiData.m_imgTitle.gameObject, (angelDeviType == eAngelDevilType.eADT_None) ? true : false);
		NGUITools.SetActive(m_uiData.m_imgTitleSelected.gameObject, (angelDeviType != eAngelDevilType.eADT_None) ? true : false);
		
		NGUITools.SetActive(m_uiData.m_btnSelecte.gameObject, (angelDeviType == eAngelDevilType.eADT_None) ? true : false);
		NGUITools.SetActive(m_uiData.m_btnOk.gameObject, (angelDeviType != eAngelDevilType.eADT_None) ? true : false);

		NGUITools.SetActive(m_uiData.m_imgSelectComment.gameObject, (angelDeviType != eAngelDevilType.eADT_None) ? true : false);
		NGUITools.SetActive(m_uiData.m_imgPleaseSelect.gameObject, (angelDeviType == eAngelDevilType.eADT_None) ? true : false);
		NGUITools.SetActive(m_uiData.m_imgBI.gameObject, (angelDeviType != eAngelDevilType.eADT_None) ? true : false);
		NGUITools.SetActive(m_uiData.m_imgLeftWing.gameObject, (angelDeviType == eAngelDevilType.eADT_None) ? true : false);
		NGUITools.SetActive(m_uiData.m_imgRightWing.gameObject, (angelDeviType == eAngelDevilType.eADT_None) ? true : false);
		NGUITools.SetActive(m_uiData.m_btnAngel.gameObject, (angelDeviType == eAngelDevilType.eADT_None) ? true : false);
		NGUITools.SetActive(m_uiData.m_btnDevil.gameObject, (angelDeviType == eAngelDevilType.eADT_None) ? true : false);
		// The large angel and devil images start hidden in both layouts; only OnClick_Angel and
		// OnClick_Devil turn one of them on.
		NGUITools.SetActive(m_uiData.m_imgAngel.gameObject, false);
		NGUITools.SetActive(m_uiData.m_imgDevil.gameObject, false);

		// A value other than None, Angel or Devil leaves the two selected images in whatever state
		// they already had.
		if(angelDeviType == eAngelDevilType.eADT_None)
		{
			NGUITools.SetActive(m_uiData.m_imgSelectedAngel.gameObject, false);
			NGUITools.SetActive(m_uiData.m_imgSelectedDevil.gameObject, false);
		}
		else if(angelDeviType == eAngelDevilType.eADT_Angel)
		{
			NGUITools.SetActive(m_uiData.m_imgSelectedAngel.gameObject, true);
			NGUITools.SetActive(m_uiData.m_imgSelectedDevil.gameObject, false);
		}
		else if(angelDeviType == eAngelDevilType.eADT_Devil)
		{
			NGUITools.SetActive(m_uiData.m_imgSelectedAngel.gameObject, false);
			NGUITools.SetActive(m_uiData.m_imgSelectedDevil.gameObject, true);
		}
	}
	
	/// <summary>
	/// Destroys the data component and then the root, and drops the shared prefab so the next
	/// constructor reloads it. Unlike OnClick_Close, it leaves the top menu and the NGUI count
	/// alone.
	/// </summary>
	public void Release()
	{
		if(null != m_uiData)
		{
			UnityEngine.Object.Destroy(m_uiData);
			m_uiData = null;
		}

		if(null != m_objRoot)
		{
			Object.Destroy(m_objRoot);
			m_objRoot = null;
		}

		if(m_Prefab != null)
		{
			m_Prefab = null;
		}
	}

	public void OnClick_Close(GameObject go)
	{
		if(null != m_uiData)
		{
			UnityEngine.Object.Destroy(m_uiData);
			m_uiData = null;
		}

		if(null != m_objRoot)
		{
			Object.Destroy(m_objRoot);
			m_objRoot = null;
		}

		// The shared prefab is kept when nothing was chosen, so a window closed without a choice
		// can be rebuilt without loading it again.
		if (m_SelectType != eAngelDevilType.eADT_None && m_Prefab != null)
		{
			m_Prefab = null;
		}

		//탑메뉴 보이기
		FCNGUIBase ui = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
		// The top menu is created when the manager has none; otherwise it is shown.
		if(ui == null) {
			FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
		} else {
			FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
		}

		SingleTon.MyChar.DecreaseNGUICount();

		// A new tooltip object is created each time IsPossibleShow returns true.
		if(FCNGUIBeginnerToolTip.IsPossibleShow())
		{
			GameObject objLevelUp = new GameObject("FCNGUIBeginnerToolTip");
			objLevelUp.AddComponent<FCNGUIBeginnerToolTip>();
			
		}
	}

	public void OnClick_Select(GameObject go)
	{
		// Select does nothing until Angel or Devil has been clicked.
		if(m_SelectType == eAngelDevilType.eADT_None)
			return;

		// The confirmation popup goes under the first camera found among M_2DUI's children. Button
		// 2 confirms through OnClick_SelectOk, and button 3 closes only the popup.
		Camera cam = FCNGUIFactory.Instance.M_2DUI.GetComponentInChildren<Camera>();
		
		m_PopUp = new UIPopUpNew(cam.gameObject);
		m_PopUp.SetButton2(StringData.GetStringData(StringData.LoginMain_17), OnClick_SelectOk, null);
		m_PopUp.SetButton3(StringData.GetStringData(StringData.UIBrotherDisplay_12), m_PopUp.m_uiData.OnClick_PopUpNewUIClose, null);

		// Angel uses text _1 and any other choice uses text _2 as the message, both under title
		// _0.
		if(m_SelectType == eAngelDevilType.eADT_Angel)
			m_PopUp.PopUp(StringData.GetStringData(StringData.UISelectAngelDevilUIData_0), StringData.GetStringData(StringData.UISelectAngelDevilUIData_1), true);
		else
			m_PopUp.PopUp(StringData.GetStringData(StringData.UISelectAngelDevilUIData_0), StringData.GetStringData(StringData.UISelectAngelDevilUIData_2), true);
	}

	public void OnClick_SelectOk(GameObject go)
	{
		if(m_SelectType == eAngelDevilType.eADT_None)
			return;

		// The choice is sent as its enum value cast to a byte. The popup is closed first and then
		// this window.
		SingleTon.MyChar.SendCS_IF_SELECTANGELDEVIL_REQ((byte)m_SelectType);
		m_PopUp.m_uiData.OnClick_PopUpNewUIClose(null);
		OnClick_Close(null);
	}
	
	public void OnClick_Angel(GameObject go)
	{
		// A null sender is ignored, so OnClick_SelectOk's and OnClick_Close's null argument never
		// reaches here.
		if(null == go)
		{
			return ;
		}
		
		m_SelectType = eAngelDevilType.eADT_Angel;
		// Both buttons need a UIImageButtonSelected component. The chosen button keeps its hover
		// sprite and the other goes back to its normal sprite.
		m_uiData.m_btnAngel.gameObject.GetComponent<UIImageButtonSelected>().SetSelect(true);
		m_uiData.m_btnDevil.gameObject.GetComponent<UIImageButtonSelected>().SetSelect(false);

		NGUITools.SetActive(m_uiData.m_imgAngel.gameObject, true);
		NGUITools.SetActive(m_uiData.m_imgDevil.gameObject, false);
	}
	
	public void OnClick_Devil(GameObject go)
	{
		if(null == go)
		{
			return ;
		}

		m_SelectType = eAngelDevilType.eADT_Devil;
		m_uiData.m_btnAngel.gameObject.GetComponent<UIImageButtonSelected>().SetSelect(false);
		m_uiData.m_btnDevil.gameObject.GetComponent<UIImageButtonSelected>().SetSelect(true);

		NGUITools.SetActive(m_uiData.m_imgAngel.gameObject, false);
		NGUITools.SetActive(m_uiData.m_imgDevil.gameObject, true);
	}
}
