/*
 * Lazily created registry of live FCBaseUI components, keyed by identifiers from an increasing
 * counter. Components add themselves in Awake and remove themselves on destruction, while
 * RemoveFCUI and ClearAll destroy them from the manager side.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

internal class FCPopUpUIManager
{
    public SerializableDictionary<uint, FCBaseUI> _mpFCUI;
    private uint _uCreatedIncreaseNum = 0;
    
    private FCPopUpUIManager()
    {
        _mpFCUI = new SerializableDictionary<uint, FCBaseUI>();
    }

    static FCPopUpUIManager s_instance = null;
    public void ResistFCUI(FCBaseUI pFCBase)
    {
        // The pre-increment makes the first identifier 1, which keeps 0 free as the
        // not-yet-registered value that FCBaseUI checks.
        pFCBase.UniqueIdentifier = ++this._uCreatedIncreaseNum;

        _mpFCUI.Add(pFCBase.UniqueIdentifier, pFCBase);
    }

    public bool UnResistFCUI(FCBaseUI pFCBase)
    {
        uint identifyKey = pFCBase.UniqueIdentifier;
        if (_mpFCUI.ContainsKey(identifyKey) == false)
        {
            return false;
        }
        _mpFCUI.Remove(identifyKey);

        return true;
    }

    public bool RemoveFCUI(uint uUniqueIdentifier)
    {
        if (_mpFCUI.ContainsKey(uUniqueIdentifier) == false)
        {
            return false;
        }
        FCBaseUI pFCUI = _mpFCUI[uUniqueIdentifier];

        if (pFCUI != null)
        {
            pFCUI.Destroy();
        }

        _mpFCUI.Remove(uUniqueIdentifier);

        return true;
    }

    public void ClearAll()
    {
        foreach (KeyValuePair<uint, FCBaseUI> kvp in _mpFCUI)
        {
            FCBaseUI pFCBase = kvp.Value;

            if (pFCBase != null)
            {
                // Object.Destroy is called directly instead of the component's Destroy, so no
                // entry is removed from the dictionary while it is being enumerated. Each
                // component's later OnDestroy then finds its key already cleared.
                UnityEngine.Object.Destroy(pFCBase);
            }
        }
        

        _mpFCUI.Clear();
    }
    


    public static FCPopUpUIManager instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new FCPopUpUIManager();

            return s_instance;
        }
    }
}
