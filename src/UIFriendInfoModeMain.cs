/*
 * A controller for the screen shown while visiting a friend. The constructor creates two
 * RSGuiManagers and a UIViewOtherHome on the given GameObject, stores the friend, sets mode 0 and
 * builds the home button. m_bUIMode selects a sub-view; eFU_OtherHome is the one case handled, and
 * in that mode OnView, OnHide, OnUpdate and OnGUI forward to m_pOtherHome. The friend's brother
 * object is attached later through OnSetBrotherObject and then shown or hidden. The home-button id
 * range can be paused and resumed together.
 */
using System;
using UnityEngine;


public class UIFriendInfoModeMain
{

    public GameObject m_pGameObject;

    public RSGuiManager m_pRSGuiMgr;

    public Friend m_pFriend;								//친구정보

    public GameObject m_pBrotherObject;					//동생동물객체

    public RSGuiManager m_pRSGuiHomeButtonMgr;						//홈버튼 매니저 객체
    GameObject m_pRSGuiTextPrefab;

    public UIViewOtherHome m_pOtherHome;

    Texture m_pTopMenuBG;
    Texture m_pTextureButtonOut;
    Texture m_pTextureButtonIn;

    /// <summary>
    /// True only while the last object passed to OnSetBrotherObject was non-null. Show and hide
    /// return early while it is false.
    /// </summary>
    public bool m_flagLoadBrother;

    /// <summary>
    /// Holds an eFriendUI value as a byte. It starts at 0, which is eFU_OtherHome, so OnUpdate and
    /// OnGUI forward to m_pOtherHome even before OnView. UIViewOtherHome's own view flag keeps
    /// those calls idle until then.
    /// </summary>
    public byte m_bUIMode;
    public enum eFriendUI
    {
        eFU_OtherHome,
    };

    public UIFriendInfoModeMain(GameObject pGameObject, Friend pFriend)
    {
        m_pGameObject = pGameObject;
        m_pRSGuiMgr = new RSGuiManager(pGameObject);
        m_pRSGuiHomeButtonMgr = new RSGuiManager(pGameObject);

        m_pOtherHome = new UIViewOtherHome(pGameObject);

        m_pFriend = pFriend;

        m_bUIMode = 0;

        OnViewTopMenu();
        OnLoadFriendBrother();

    }

    public void OnSetBrotherObject(GameObject pBrotherObject)
    {
        m_pBrotherObject = pBrotherObject;
        if (m_pBrotherObject != null)
        {
            m_flagLoadBrother = true;
        }
        else
        {
            m_flagLoadBrother = false;
        }
    }

    public void OnView(byte bUIMode)
    {
        // OnHide switches on m_bUIMode rather than on its argument, so it must run before the
        // field is overwritten in order to hide the old mode. Calling OnView with the current mode
        // skips the hide and starts the view again.
        if (bUIMode != m_bUIMode)
        {
            OnHide(m_bUIMode);
        }
        m_bUIMode = bUIMode;

        switch (m_bUIMode)
        {
            case (byte)eFriendUI.eFU_OtherHome:
                m_pOtherHome.OnView(m_pFriend);
                break;

            default:
                break;
        }
    }

    public void OnHide(byte bUIMode)
    {
        switch (m_bUIMode)
        {
            case (byte)eFriendUI.eFU_OtherHome:
                m_pOtherHome.OnHide();
                break;

            default:
                break;
        }
    }

    public void OnUpdate(float fDelTime)
    {
        switch (m_bUIMode)
        {
            case (byte)eFriendUI.eFU_OtherHome:
                m_pOtherHome.OnUpdate(fDelTime);
                break;

            default:
                break;
        }
    }

    public void OnLateUpdate(float fDelTime)
    {

    }

    public void OnGUI()
    {
        if (!SingleTon.MyChar.CheckGUIVisible()) return;

        // Uses the same event filter as the popups: only repaint, mouse down, mouse up, key down
        // and layout events reach the sub-view.
        if (Event.current.type.Equals(EventType.Repaint) ||
            Event.current.type.Equals(EventType.MouseDown) ||
            Event.current.type.Equals(EventType.MouseUp) ||
            Event.current.type.Equals(EventType.KeyDown) ||
            Event.current.type.Equals(EventType.Layout))
        {
        }
        else
        {
            return;
        }

        switch (m_bUIMode)
        {
            case (byte)eFriendUI.eFU_OtherHome:
                m_pOtherHome.OnOnGUI();
                break;

            default:
                break;
        }
    }

    public void OnLoadFriendBrother()
    {
        if (m_pBrotherObject != null)
        {
            return;
        }
    }

    public void OnShowFriendBrother()
    {
        if (!m_flagLoadBrother)
        {
            return;
        }
        // A brother object with a BrotherObject component is shown or hidden through that
        // component. Any other object is toggled by activating or deactivating its whole
        // hierarchy.
        BrotherObject temp = m_pBrotherObject.GetComponent<BrotherObject>();
        if (temp != null)
        {
            temp.setVisibleExistedBrother(true);
        }
        else
        {
            m_pBrotherObject.SetActiveRecursively(true);
        }
    }

    public void OnHideFriendBrother()
    {
        if (!m_flagLoadBrother)
        {
            return;
        }

        BrotherObject temp = m_pBrotherObject.GetComponent<BrotherObject>();
        if (temp != null)
        {
            temp.setVisibleExistedBrother(false);
        }
        else
        {
            m_pBrotherObject.SetActiveRecursively(false);
        }
    }

    public void OnViewTopMenu()		//마을 홈버튼 보여주기
    {
        // The button is built only once. When the manager already holds objects, they are shown
        // again and nothing new is created.
        if (m_pRSGuiHomeButtonMgr.GetCount() > 0)
        {
            m_pRSGuiHomeButtonMgr.OnShowAll();
            return;
        }

        GameObject pGui = null;
        pGui = m_pRSGuiHomeButtonMgr.CreateGuiObject((short)eGUI_ID.eGI_Button_Home, "HomeButton", new Vector3(0.0f, 0.0f, 0.0f));

        RSGuiButton pButton = pGui.AddComponent<RSGuiButton>();
        pButton.SetUpInfo((short)eGUI_ID.eGI_Button_Home, m_pGameObject, "OnComeBackHome", "OnComeBackHome", null);
        // A design-space rect at x 45, y 416, sized 63 by 63, converted by GlobalData to the
        // current screen.
        pButton.SetGuitextureSizeRect(GlobalData.CalScreenWidth(45.0f), GlobalData.CalScreenHeight(416.0f), GlobalData.CalScreenWidth(63.0f), GlobalData.CalScreenHeight(63.0f));
        Texture t = (Texture2D)AssetBundleModule.Load("UI/Main_UI/main_icon_home", typeof(Texture2D));
        Texture t2 = (Texture2D)AssetBundleModule.Load("UI/Main_UI/main_icon_home_effect", typeof(Texture2D));
        // The home icon is the first texture, and the effect icon fills the second and third
        // slots.
        pButton.SetTexture(t, t2, t2, null);
    }

    public void OnChangeTopMenuText()
    {
    }
    public void OnRSGuiButtonPause()
    {
        GameObject pGui = null;
        RSGuiButton pButton = null;
        // Walks every id from eGI_Button_Home to eGI_Button_Housing inclusive. Ids with no object
        // in the manager are skipped.
        for (short i = (short)eGUI_ID.eGI_Button_Home; i <= (short)eGUI_ID.eGI_Button_Housing; ++i)
        {
            pGui = m_pRSGuiHomeButtonMgr.GetRSGuiObject(i);
            if (pGui == null)
            {
                continue;
            }
            pButton = pGui.GetComponent<RSGuiButton>();
            pButton.SetPause(true);
        }
    }

    public void OnRSGuiButtonResume()
    {
        GameObject pGui = null;
        RSGuiButton pButton = null;
        for (short i = (short)eGUI_ID.eGI_Button_Home; i <= (short)eGUI_ID.eGI_Button_Housing; ++i)
        {
            pGui = m_pRSGuiHomeButtonMgr.GetRSGuiObject(i);
            if (pGui == null)
            {
                continue;
            }
            pButton = pGui.GetComponent<RSGuiButton>();
            pButton.SetPause(false);
        }
    }

}
