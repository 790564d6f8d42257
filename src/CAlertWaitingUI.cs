/*
 * A wait message kept to at most one instance on the GameObject of UIManager.CommonUIRectRoot.
 * StartAlert adds the component only when none is found there, and EndAlert destroys the one it
 * finds; both update the shared BExist flag. Awake builds the outer window, the inner box and the
 * waiting text from the brother-status atlas. OnGUI draws them at depth -10000 on every event,
 * with no visibility check or event filter.
 */
using UnityEngine;

class CAlertWaitingUI : FCPopUpUI
{
    /// <summary>
    /// Static flag shared by all callers. StartAlert and EndAlert write it, and the public BExist
    /// setter can also change it.
    /// </summary>
    static bool _bExist = false;

    #region GUI

    VALRERENComponent _AW_img_background;
    VALRERENComponent _AW_img_backgroundInner;
    VALRERENComponent _AW_txt_waiting;
    #endregion

    #region Get, Set
    static public bool BExist
    {
        get { return _bExist; }
        set { _bExist = value; }
    }
    #endregion

    #region Unity
    protected override void Awake()
    {
        base.Awake();

        _AW_img_background = new VALRERENComponent(UIName, "_AW_img_background", UIManager.CommonUIRectManager,
                                                VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "window_small", string.Empty);
        _AW_img_backgroundInner = new VALRERENComponent(UIName, "_AW_img_backgroundInner", UIManager.CommonUIRectManager,
                                                    VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "window_inbox", string.Empty);
        _AW_txt_waiting = new VALRERENComponent(UIName, "_UseItemPopUp_type0_txt_title", UIManager.CommonUIRectManager, eGUIStyle.Text3, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty);
        _AW_txt_waiting._szText = StringData.GetStringData(StringData.LoginMain_6);

    }

    protected void OnGUI()
    {
        GUI.enabled = true;
        GUI.depth = -10000;

        FCGUIExtendStatic.DrawTexture(_AW_img_background.rect(), _AW_img_background.Normal);
        FCGUIExtendStatic.DrawTexture(_AW_img_backgroundInner.rect(), _AW_img_backgroundInner.Normal);

        // The label is drawn between a paired BeginGroup and EndGroup on the outer background
        // rect.
        FCGUIExtendStatic.BeginGroup(_AW_img_background.rect());
        _AW_txt_waiting.Label(_AW_txt_waiting._szText);
        FCGUIExtendStatic.EndGroup();
        GUI.enabled = false;
    }
    #endregion

    #region static public function
    static public void StartAlert()
    {
        // A second StartAlert while one is shown does nothing, so this object holds only one
        // instance.
        CAlertWaitingUI temp = UIManager.CommonUIRectRoot.gameObject.GetComponent<CAlertWaitingUI>();
        if (temp == null)
        {
            UIManager.CommonUIRectRoot.gameObject.AddComponent<CAlertWaitingUI>();
            BExist = true;
            Debug.Log("StartAlert");
        }
    }

    static public void EndAlert()
    {
        CAlertWaitingUI temp = UIManager.CommonUIRectRoot.gameObject.GetComponent<CAlertWaitingUI>();
        if (temp != null)
        {
            temp.Destroy();
            BExist = false;
            Debug.Log("EndAlert");
        }
    }
    #endregion
}
