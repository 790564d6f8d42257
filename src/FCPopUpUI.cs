/*
 * Popup base that keeps the other GUI disabled while the popup exists. Start and every LateUpdate
 * request OtherUIEnabled(false), and destruction requests OtherUIEnabled(true) before the
 * inherited unregister-and-destroy chain runs. The public Destroy() goes through Destroy(this), so
 * both an explicit destroy and OnDestroy pass through the re-enable step.
 */
using System;

using UnityEngine;

public class FCPopUpUI : FCBaseUI
{
    protected string m_szMyname;
    public string UIName
    {
        get
        {
            return m_szMyname;
        }
        set
        {
            m_szMyname = value;
        }
    }

    protected bool m_bOtherGUIEnabled = true;
    protected static bool m_bTopMenuTouchable = true;
    public static bool TopMenuTouchable
    {
        get
        {
            return m_bTopMenuTouchable;
        }
        set
        {
            m_bTopMenuTouchable = value;
        }
    }

    public FCPopUpUI()
    {

    }

    protected override void Awake()
    {
        base.Awake();

        // When no name was assigned before Awake, the component's ToString() text is used instead.
        if (m_szMyname == null)
        {
            UIName = this.ToString();
        }
    }

    protected override void Start()
    {
        base.Start();

        OtherUIEnabled(false);
    }

    protected override void LateUpdate()
    {
        OtherUIEnabled(false);
    }

    public override void Destroy()
    {
        Destroy(this);
    }

    protected override void Destroy(UnityEngine.Object obj)
    {
        OtherUIEnabled(true);

        base.Destroy(obj);
    }

    protected void OtherUIEnabled(bool bEnabled)
    {
        // m_bOtherGUIEnabled starts true, so the first disable call runs. The static touchable
        // flag is not changed here, so while it differs from bEnabled the body repeats on each
        // call.
        if (m_bOtherGUIEnabled != bEnabled || m_bTopMenuTouchable != bEnabled)
        {
            // Without the character's info screen nothing is toggled, and m_bOtherGUIEnabled is
            // left as it was.
            if (SingleTon.MyChar.m_pInfoMain != null)
            {
                InfoMain pInfoModeMain = SingleTon.MyChar.m_pInfoMain;
                if (pInfoModeMain != null && pInfoModeMain.m_pUI != null)
                {
                    UIInfoModeMain pUIInfoModeMain = pInfoModeMain.m_pUI;

                    if (bEnabled)
                    {
                        pUIInfoModeMain.m_pBrotherDisplay.OnRSGuiButtonResume(false);
                    }
                    else
                    {
                        pUIInfoModeMain.m_pBrotherDisplay.OnRSGuiButtonPause(false);
                    }
                }

                GUI.enabled = bEnabled;
                GlobalData.g_flagGUIEnabled = bEnabled;

                m_bOtherGUIEnabled = bEnabled;
            }
        }
    }

	protected void UpdateEnabled(bool bUpdate)
	{
		enabled = bUpdate;
		gameObject.SetActive(bUpdate);
	}
}
