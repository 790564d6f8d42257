/*
 * An animated loading spinner kept as a single persistent instance referenced by
 * m_puniqueWaitViewCircle. The first ShowWaitViewPopUp creates its own GameObject, a 108-unit
 * square rect scaled by GlobalData, and an eight-frame style from the brother-status atlas. Later
 * calls just reactivate that object. DeleteWaitViewPopUp only deactivates it, and Awake keeps it
 * across scene loads, so the same instance is reused.
 */
using UnityEngine;


class FCWaitViewCircle : FCPopUpUI
{
    static public FCWaitViewCircle m_puniqueWaitViewCircle = null;

    public Rect m_RectPopup;

    public VALRERENStyle m_styButton;

    static public void ShowWaitViewPopUp()
    {
        FCWaitViewCircle temp = m_puniqueWaitViewCircle;
        // Unity's overloaded null check also treats a destroyed object as null, so a spinner
        // destroyed elsewhere is rebuilt here.
        if (temp == null)
        {
            string szTempName = "FCWaitViewCircle";

            GameObject go = new GameObject(szTempName);

            m_puniqueWaitViewCircle = go.gameObject.AddComponent<FCWaitViewCircle>();
            // Before scaling, x 346 plus half of 108 gives 400, and y 186 plus 54 gives 240. The
            // square's centre therefore sits at scaled (400, 240).
            m_puniqueWaitViewCircle.m_RectPopup = new Rect(GlobalData.CalScreenWidth(346.0f), GlobalData.CalScreenHeight(186.0f), GlobalData.CalScreenWidth(108.0f), GlobalData.CalScreenHeight(108.0f));

            m_puniqueWaitViewCircle.m_styButton = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, null, null, null);
            m_puniqueWaitViewCircle.m_styButton.setArNormal(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, new string[]{"loading_1",
                                                                                                            "loading_2",
                                                                                                            "loading_3",
                                                                                                            "loading_4",
                                                                                                            "loading_5",
                                                                                                            "loading_6",
                                                                                                            "loading_7",
                                                                                                            "loading_8",});
            m_puniqueWaitViewCircle.m_styButton._SPEED_CHANGE_TEXTURE = 0.1f;
        }
        else
        {
            temp.gameObject.SetActiveRecursively(true);
        }
    }


    static public void DeleteWaitViewPopUp()
    {
        FCWaitViewCircle temp = m_puniqueWaitViewCircle;
        if (temp != null)
        {
            temp.gameObject.SetActiveRecursively(false);
        }
    }

    void Awake()
    {
        GameObject.DontDestroyOnLoad(this);
    }

    void OnGUI()
    {
        // Draws the style's current Normal frame on each GUI event, with no depth or visibility
        // check.
        FCGUIExtendStatic.DrawTexture(m_RectPopup, m_styButton.Normal);
    }
}
