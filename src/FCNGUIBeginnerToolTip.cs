/*
 * Shows a full-screen beginner tip image with a close button and a "don't show again" button,
 * drawn each frame through immediate-mode OnGUI. IsPossibleShow decides whether the tip may
 * appear, Awake loads the art and marks it visible, and OnClose undoes that state and destroys the
 * object. The opt-out is kept in PlayerPrefs under a key built from the user ID and world ID, so
 * it applies per account and world.
 */
using UnityEngine;

// 초보자 팁 페이지

class FCNGUIBeginnerToolTip : MonoBehaviour
{
    static bool m_bVisible = false;

    public static bool _visible
    {
        get { return m_bVisible; }
        set { m_bVisible = value; }
    }

    VALRERENComponent m_btClose;     // 닫기
    VALRERENComponent m_btDonSeeAnyMore;     // 다시는 보이지 않기

    Rect m_rtTexBackGround;      // 배경 이미지 크기
    Texture2D m_pTexBackGround = null;    // 배경 텍스처

    /// <summary>
    /// True only when the per-login flag is still set, the player has not opted out (saved value is
    /// not 1), the character level is below 10 and the tutorial step is at least 10.
    /// </summary>
    public static bool IsPossibleShow()
    {
        if (GlobalData.m_bLoginCheckBeginerToolTip == true &&
            getSavedValue() != 1 &&
            SingleTon.MyChar.m_ObjectInfo.m_wLevel < 10 &&
            SingleTon.MyChar.TutorialStep >= 10)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
        m_rtTexBackGround = new Rect(0f, 0f, GlobalData.CalScreenWidth(800f), GlobalData.CalScreenHeight(480f));
        m_pTexBackGround = (Texture2D)AssetBundleModule.Load("UI/BeginnerTip/tip1");

        m_btClose = new VALRERENComponent("FCNGUIBeginnerToolTip",
       "m_btClose",
       UIManager.CommonUIRectManager,
       VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Top_Mission_Schedule,
       "button_S",
       "button_S_effect");

        m_btDonSeeAnyMore = new VALRERENComponent("FCNGUIBeginnerToolTip",
       "m_btDonSeeAnyMore",
       UIManager.CommonUIRectManager,
       VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Ach_Are_Com_Cui_Mes_Sho_Bro_Opt,
       "Frame_marble_01",
       "Frame_marble_02");


        // Paired with DecreaseNGUICount in OnClose; clearing the login flag makes IsPossibleShow
        // return false for the rest of this login.
        SingleTon.MyChar.IncreaseNGUICount();
        _visible = true;
        GlobalData.m_bLoginCheckBeginerToolTip = false;
    }


    void OnGUI()
    {
        GUI.DrawTexture(m_rtTexBackGround, m_pTexBackGround);

        if (m_btClose.Button(StringData.GetStringData(StringData.LoginMain_20)))
        {
            OnClose();
        }
        if (m_btDonSeeAnyMore.Button(null))
        {
            OnDonSeeAnyMore();
        }

    }

    // LateUpdate
    void LateUpdate()
    {
        // Hides the top menu every frame while the tip is open; OnClose shows it again only in
        // shop mode.
        FCNGUIBase pFCNGUIUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        if (pFCNGUIUI != null)
        {
            FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
    }

    void Destroy()
    {

    }

    static private string getSavedKey()
    {
        var userId = gameplus.GetUserId();
        var userWorldId = GlobalData.g_bWorldID.ToString();
        var nSeper = "/";

        var strSavedKey = "FCNGUIBeginnerToolTip" + nSeper + userId + nSeper + userWorldId;

        return strSavedKey;
    }

    static public int getSavedValue()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a player who never opted out reads as
        // 0.
        var nSavedValue = PlayerPrefs.GetInt(getSavedKey());

        return nSavedValue;
    }

    static private void setSavedValue(int nValue)
    {
        var strSavedKey = getSavedKey();

        PlayerPrefs.SetInt(strSavedKey, nValue);
    }

    public void OnClose()
    {
        if (GlobalData.gGameMode == (int)GameMode.GAME_MODE_SHOP)
        {
            FCNGUIBase pFCNGUIUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
            if (pFCNGUIUI != null)
            {
                FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
            }
        }

        SingleTon.MyChar.DecreaseNGUICount();
        _visible = false;

        // Writes any opt-out set by OnDonSeeAnyMore to disk before the object is destroyed.
        PlayerPrefs.Save();

        Destroy(this.gameObject);
    }

    public void OnDonSeeAnyMore()
    {
        var nSavedValue = getSavedValue();
        // Only 0 becomes 1; any other stored value is left as it is.
        if (nSavedValue == 0)
        {
            setSavedValue(1);
        }

        OnClose();
    }
}
