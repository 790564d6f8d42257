/*
 * Drives a shared NGUI popup with a title, content text, up to three buttons and a close button.
 * The UIPopUpNew constructor gets the instance through FCNGUIFactory and FCNGUIManager, clears its
 * texts, hides it and counts it in the static m_nCount. Callers set buttons with SetButton1 to
 * SetButton3 and then call PopUp, which shows only the buttons that have text. The close button
 * and every wired button end in OnClick_PopUpNewUIClose, which lowers the count and hides the
 * popup.
 */
using UnityEngine;

public class UIPopUpNewUIData : FCNGUIBase
{
    public UILabel m_labelTitle;
    public UILabel m_labelContent;

    public UILabel m_btn1Text;
    public UILabel m_btn2Text;
    public UILabel m_btn3Text;

    public UIImageButton m_btn1;
    public UIImageButton m_btn2;
    public UIImageButton m_btn3;
    public UIImageButton m_btnClose;

    public UIPanel m_panel;

    protected override void Awake()
    {
        base.Awake();

        // Keeps the popup object alive across scene loads.
        DontDestroyOnLoad(this);
    }

    public void OnClick_PopUpNewUIClose(GameObject go)
    {
        // The count stops at zero even if this handler runs more times than popups were counted.
        if (UIPopUpNew.m_nCount != 0)
            UIPopUpNew.m_nCount--;

        if (gameObject.active)
        {
            SetActive(false);

            // A hidden popup is destroyed only when StringData.IsNewDeleteLoop() returns true;
            // otherwise the inactive instance stays for reuse.
            if (StringData.IsNewDeleteLoop())
            {
                GameObject.Destroy(gameObject);
            }
        }
    }
}

public class UIPopUpNew
{
    private static GameObject m_Prefab = null;

    public static uint m_nCount = 0;

    GameObject m_objRoot = null;
    public UIPopUpNewUIData m_uiData;

    public bool m_bNew;

    // 초기화
    public UIPopUpNew(GameObject objParent = null)
    {
        
        // CreateUI reports whether a new instance was made, and only then is the close handler
        // attached, so a reused instance does not get it twice.
        m_bNew = FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_PopUp);
        m_uiData = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_PopUp) as UIPopUpNewUIData;

        if (m_uiData != null)
        {
            m_objRoot = m_uiData.gameObject;

            if (m_bNew)
                UIEventListener.Get(m_uiData.m_btnClose.gameObject).onClick += m_uiData.OnClick_PopUpNewUIClose;

            // Counted once per constructor call that found the instance; the close handler
            // decrements it.
            m_nCount++;

            // Clearing every text resets a reused instance, and any button whose text stays empty
            // is then hidden by PopUp.
            m_uiData.m_labelTitle.text = string.Empty;
            m_uiData.m_labelContent.text = string.Empty;

            m_uiData.m_btn1Text.text = string.Empty;
            m_uiData.m_btn2Text.text = string.Empty;
            m_uiData.m_btn3Text.text = string.Empty;
            m_uiData.SetActive( false);
        }
        else
        {
            Debug.Log( StringData.GetStringData(StringData.UIPopUpNewUIData_0));
        }
    }

    #region SETTER
    /// <summary>
    /// Sets the first button's label. If a delegate is given, it replaces all click handlers with
    /// that delegate followed by the close handler, so the caller's code runs before the popup
    /// hides. Empty text returns with no change, and a null delegate keeps the handlers the button
    /// already had.
    /// </summary>
    public void SetButton1(string strButtonText, UIEventListener.VoidDelegate delegateClick, object parameter)
    {
        if ( m_objRoot == null ||
            m_uiData.m_btn1 == null ||
            m_uiData.m_btn1Text == null ||
            strButtonText.Length == 0)
        {
            return;
        }

        m_uiData.m_btn1Text.text = strButtonText;

        if (delegateClick != null)
        {
            // Clearing onClick first drops handlers left from earlier uses of this shared popup.
            UIEventListener.Get(m_uiData.m_btn1.gameObject).onClick = null;
            UIEventListener.Get(m_uiData.m_btn1.gameObject).onClick += delegateClick;
            UIEventListener.Get(m_uiData.m_btn1.gameObject).parameter = parameter;
            UIEventListener.Get(m_uiData.m_btn1.gameObject).onClick += m_uiData.OnClick_PopUpNewUIClose;
        }        
    }

    /// <summary>
    /// Same as SetButton1 for the second button, with parameter defaulting to null.
    /// </summary>
    public void SetButton2(string strButtonText, UIEventListener.VoidDelegate delegateClick, object parameter = null)
    {
        if (m_objRoot == null ||
            m_uiData.m_btn2 == null || 
            m_uiData.m_btn2Text == null ||
            strButtonText.Length == 0)
        {
            return;
        }

        m_uiData.m_btn2Text.text = strButtonText;

        if (delegateClick != null)
        {
            UIEventListener.Get(m_uiData.m_btn2.gameObject).onClick = null;
            UIEventListener.Get(m_uiData.m_btn2.gameObject).onClick += delegateClick;
            UIEventListener.Get(m_uiData.m_btn2.gameObject).parameter = parameter;
            UIEventListener.Get(m_uiData.m_btn2.gameObject).onClick += m_uiData.OnClick_PopUpNewUIClose;
        }
    }

    public void SetButton3(string strButtonText, UIEventListener.VoidDelegate delegateClick, object parameter = null)
    {
        if (m_objRoot == null ||
			m_uiData.m_btn3 == null ||
			m_uiData.m_btn3Text == null || 
			strButtonText.Length == 0)
        {
            return;
        }

        m_uiData.m_btn3Text.text = strButtonText;

        if (delegateClick != null)
        {
            UIEventListener.Get(m_uiData.m_btn3.gameObject).onClick = null;
            UIEventListener.Get(m_uiData.m_btn3.gameObject).onClick += delegateClick;
            UIEventListener.Get(m_uiData.m_btn3.gameObject).parameter = parameter;
            UIEventListener.Get(m_uiData.m_btn3.gameObject).onClick += m_uiData.OnClick_PopUpNewUIClose;
        }
    }

    //덮어씀
    public void PopUp(string strTitle, string strContent, bool bShowCloseBtn)
    {
        // Empty content returns without showing anything. Buttons must be set before this call
        // because their visibility is read here from their label texts.
        if (m_objRoot == null ||
            m_uiData.m_labelTitle == null || 
            m_uiData.m_labelContent == null || 
            strContent.Length == 0)
        {
            return;
        }

        m_uiData.m_labelTitle.text = strTitle;
        m_uiData.m_labelContent.text = strContent;

        if (!m_uiData.active)
            m_uiData.SetActive(true);

        NGUITools.SetActive(m_uiData.m_btnClose.gameObject, bShowCloseBtn);
        NGUITools.SetActive(m_uiData.m_btn1.gameObject, m_uiData.m_btn1Text.text.Length != 0);
        NGUITools.SetActive(m_uiData.m_btn2.gameObject, m_uiData.m_btn2Text.text.Length != 0);
        NGUITools.SetActive(m_uiData.m_btn3.gameObject, m_uiData.m_btn3Text.text.Length != 0);

        // Stopping running tweens first keeps repeated popups from stacking punch animations on
        // the panel.
        iTween.Stop(m_uiData.m_panel.gameObject);

        // A punch of (1, 1, 0) over one second bounces the panel's x and y scale.
        iTween.PunchScale(m_uiData.m_panel.gameObject, new Vector3(1, 1, 0), 1);
    }
    #endregion
}
