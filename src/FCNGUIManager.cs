/*
 * Keeps one name-keyed registry of live FCNGUIBase screens and shows, hides or destroys them.
 * Screens enter the registry through ResistUI. Lookups by eUIType ask FCNGUIFactory for the object
 * name it recorded at creation. Most operations then key the registry by the screen's object name,
 * so they find an entry only when its key matches that name. Show and hide go to FCNGUITopMenu or
 * VALRERENSisterTalkUI when the screen carries one, and otherwise to the base SetActive.
 */
using System.Collections.Generic;

public class FCNGUIManager
{
    public enum eResistType
    {
        eRT_None = 0,
        eRT_Overwrite,
        eRT_AddForce,
    }
    public enum eLowQualityGridItemCreation
    {
        eLQGIC_SCHEDULE_EVENT  = 40,
        eLQGIC_MISSION_EVENT   = 40,
    }
    /// <summary>
    /// Marker that AddForce registration looks for when it gives a screen a numbered key.
    /// </summary>
    private const string m_szRenamedName = "_Renamed_";
    private SerializableDictionary<string, FCNGUIBase> m_pUIMap;
    /// <summary>
    /// Shared counter appended after the marker; it only grows, so each renamed key gets a new
    /// number.
    /// </summary>
    private static uint m_uIncreaseNum;

    private FCNGUIManager()
    {
        m_pUIMap = new SerializableDictionary<string, FCNGUIBase>();
    }
    private static FCNGUIManager m_pInstance = null;
    public static FCNGUIManager Instance
    {
        get
        {
            if (null == m_pInstance)
            {
                m_pInstance = new FCNGUIManager();
            }

            return m_pInstance;
        }
    }
    // hook at InitNGUI and Create[UI]
    public string ResistUI(string szResistName, FCNGUIBase pUI, eResistType eRT = eResistType.eRT_None)
    {
        string szResistName_ret = string.Empty;
        bool containKey = m_pUIMap.ContainsKey(szResistName);
        switch (eRT)
        {
            case eResistType.eRT_Overwrite:
            {
                // Replaces any screen already stored under this key.
                m_pUIMap[szResistName] = pUI;
                szResistName_ret = szResistName;
                break;
            }
            case eResistType.eRT_AddForce:
            {
                szResistName_ret = szResistName;
                // LastIndexOf finds the last marker, so only the text after it is replaced.
                // Example: "Popup_Renamed_3" with the counter at 7 is stored as "Popup_Renamed_7",
                // and the counter becomes 8.
                int idxRenamed = szResistName.LastIndexOf(m_szRenamedName);
                if(-1 != idxRenamed)
                {
                    // is renamed. 
                    szResistName = szResistName.Substring(0, idxRenamed);
                    szResistName_ret = ResistUI(szResistName + m_szRenamedName + m_uIncreaseNum++, pUI, eResistType.eRT_Overwrite);
                }
                else
                {
                    // Without the marker the name is kept as given, and any existing entry is
                    // overwritten just as with eRT_Overwrite.
                    m_pUIMap[szResistName] = pUI;
                }
                return szResistName_ret;
            }
            default:
            {
                break;
            }
        }
        return szResistName_ret;
    }
    /// <summary>
    /// Removes the entry keyed by the screen's object name; the screen object itself is left
    /// untouched.
    /// </summary>
    public bool UnResistUI(FCNGUIFactory.eUIType eUI)
    {
        bool bResult = false;
        FCNGUIBase uiBase = getUI(eUI);
        if (uiBase != null)
        {
            bResult = UnResistUI(uiBase.name);
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }
    public bool UnResistUI(string szResistName)
    {
        bool bResult = false;
        bResult = m_pUIMap.Remove(szResistName);
        return bResult;
    }
    public bool RemoveUI(FCNGUIFactory.eUIType eUI)
    {
        bool bResult = false;
        FCNGUIBase uiBase = getUI(eUI);
        if (uiBase != null)
        {
            bResult = RemoveUI(uiBase.name);
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }
    /// <summary>
    /// Unregisters the entry and destroys a live screen; a null entry is only unregistered.
    /// </summary>
    public bool RemoveUI(string szResistName)
    {
        bool bResult = false;
        if (m_pUIMap.ContainsKey(szResistName))
        {
            FCNGUIBase uiBase = m_pUIMap[szResistName];
            if(uiBase != null)
            {
                UnResistUI(szResistName);
                uiBase.Destroy();
            }
            else
            {
                UnResistUI(szResistName);
                bResult = true;
            }
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }
    public void UnResistAll()
    {
        m_pUIMap.Clear();
    }
    /// <summary>
    /// Destroys each non-null screen and logs its name, then clears the whole map after the loop
    /// rather than removing entries inside it.
    /// </summary>
    public void RemoveAll()
    {
        foreach( KeyValuePair<string, FCNGUIBase> uiBase_iter in m_pUIMap )
        {
            FCNGUIBase uiBase = uiBase_iter.Value;
            if (uiBase != null)
            {
                UnityEngine.Debug.Log(StringData.GetStringData(StringData.FCNGUIManager_0, uiBase.name.ToString()));
                uiBase.Destroy();
            }
        }
        UnResistAll();
    }
    /// <summary>
    /// A null name, as for a type the factory has not created yet, yields null.
    /// </summary>
    public FCNGUIBase getUI(string szResistName)
    {
        if (szResistName != null &&
            m_pUIMap.ContainsKey(szResistName))
        {
            return m_pUIMap[szResistName];
        }
        return null;
    }
    public FCNGUIBase getUI(FCNGUIFactory.eUIType eUI)
    {
        string szResistedName = string.Empty;
        // The cash item list is looked up under a fixed key instead of the name the factory
        // recorded.
        if (eUI == FCNGUIFactory.eUIType.eUI_CashItemList)
        {
            szResistedName = "CashItemList(Clone)";
        }
        else
        {
            szResistedName = FCNGUIFactory.Instance.getResistedName(eUI);
        }
        return getUI(szResistedName);
    }
    public bool HideUI(string szResistName)
    {
        bool bResult = false;
        if (szResistName != null)
        {
            FCNGUIBase ui = getUI(szResistName);
            if (ui != null)
            {
                // The top menu is checked first, so an object carrying both components is handled
                // through FCNGUITopMenu.
                FCNGUITopMenu pMenu = ui.gameObject.GetComponent<FCNGUITopMenu>();
				VALRERENSisterTalkUI pSisterTalk = ui.gameObject.GetComponent<VALRERENSisterTalkUI>();
                if (pMenu != null)
                {
                    pMenu.SetActive(false);
                }
                else if (pSisterTalk != null)
				{
					pSisterTalk.SetActive(false);
                }
                else
                {
                    ui.SetActive(false);
                }

                // True whenever the screen was found, whichever SetActive ran.
                bResult = true;
            }
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }      
    public bool HideUI(FCNGUIFactory.eUIType eUI)
    {
        bool bResult = false;
        FCNGUIBase uiBase     = getUI(eUI);
        if (uiBase != null)
        {
            bResult = HideUI(uiBase.name);
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }
    public bool ShowUI(string szResistName)
    {
        bool bResult = false;
        if (szResistName != null)
        {
            FCNGUIBase uiBase = getUI(szResistName);
            if (uiBase != null && uiBase.gameObject != null)
            {
                FCNGUITopMenu pMenu = uiBase.gameObject.GetComponent<FCNGUITopMenu>();
				VALRERENSisterTalkUI pSisterTalk = uiBase.gameObject.GetComponent<VALRERENSisterTalkUI>();
                if (pMenu != null)
                {
                    pMenu.SetActive(true);
                }
                else if (pSisterTalk != null)
				{
					pSisterTalk.SetActive(true);
                }
                else
                {
                    uiBase.SetActive(true);
                }
                bResult = true;
            }

        }
        else
        {
            bResult = false;
        }
        return bResult;
    }        
    public bool ShowUI(FCNGUIFactory.eUIType eUI)
    {
        bool bResult = false;
        FCNGUIBase pUIBase = getUI(eUI);
        if(pUIBase != null)
        {
            bResult = ShowUI(pUIBase.name);

            // Only the top menu is reinitialised, and only after it was shown successfully.
            if (bResult &&
                eUI == FCNGUIFactory.eUIType.eUI_TopMenuUI)
            {
                // initialize some contents
                FCNGUITopMenu pTopMenu = pUIBase.gameObject.GetComponent<FCNGUITopMenu>();
                if (pTopMenu != null)
                {
                    pTopMenu.Init();
                }
                else
                {
                    UnityEngine.Debug.Log("pTopMenu = null");
                }
            }
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }
    /// <summary>
    /// Hides every registered screen except the one whose object name equals szResistName; with
    /// null, all are hidden. Each screen is hidden by its object name, so an entry stored under a
    /// different key is looked up by that name instead.
    /// </summary>
    public void HideAllUI(string szResistName = null)
    {
        foreach (KeyValuePair<string, FCNGUIBase> uiBase_iter in m_pUIMap)
        {
            FCNGUIBase uiBase = uiBase_iter.Value;

            // if szResistName was given, skip that one.
            if (szResistName != null &&
                uiBase.name == szResistName)
            {
                continue;
            }
            HideUI(uiBase.name);
        }
    }
    /// <summary>
    /// Hides everything except this type's screen. If the type has no registered screen, nothing is
    /// hidden at all.
    /// </summary>
    public void HideAllUI(FCNGUIFactory.eUIType eUI)
    {
        FCNGUIBase pUIBase = getUI(eUI);
        if (pUIBase != null)
        {
            HideAllUI(pUIBase.name);
        }
    }
    /// <summary>
    /// Mirror of HideAllUI: shows every registered screen except the named one.
    /// </summary>
    public void ShowAllUI(string szResistName = null)
    {
        foreach (KeyValuePair<string, FCNGUIBase> uiBase_iter in m_pUIMap)
        {
            FCNGUIBase uiBase = uiBase_iter.Value;

            // if szResistName was given, skip that one.
            if (szResistName != null &&
                uiBase.name == szResistName)
            {
                continue;
            }
            ShowUI(uiBase.name);
        }
    }
    /// <summary>
    /// If the type has no registered screen, nothing is shown.
    /// </summary>
    public void ShowAllUI(FCNGUIFactory.eUIType eUI)
    {
        FCNGUIBase pUIBase = getUI(eUI);
        if (pUIBase != null)
        {
            ShowAllUI(pUIBase.name);
        }
    }
}
