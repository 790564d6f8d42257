/*
 * UI component that registers itself with the FCPopUpUIManager singleton in Awake and receives a
 * numeric identifier from it. It unregisters itself in both Destroy overloads before the base
 * destruction runs. The visible property forwards to the overridable Show and Hide hooks.
 */
using System;

using UnityEngine;

public class FCBaseUI : FCBaseMonoBehaviour
{
    private uint _uUniqueIdentifier = 0;
    public uint UniqueIdentifier
    {
        get
        {
            return _uUniqueIdentifier;
        }

        set
        {
            // The identifier is write-once: the first nonzero value stays and later assignments
            // are ignored, so the key the manager stored keeps matching this component.
            if (_uUniqueIdentifier == 0)
            {
                _uUniqueIdentifier = value;
            }
        }
    }


    public FCBaseUI()
    {
        
    }

    protected override void Awake()
    {
        base.Awake();

        FCPopUpUIManager singletons = FCPopUpUIManager.instance;
        if (singletons != null)
        {
            singletons.ResistFCUI(this);
        }
    }

    protected override void Start()
    {
        base.Start();
    }
    
    public override void Destroy()
    {
        FCPopUpUIManager singletons = FCPopUpUIManager.instance;
        if (singletons != null)
        {
            singletons.UnResistFCUI(this);
        }

        base.Destroy();
    }

    protected override void Destroy(UnityEngine.Object obj)
    {
        FCPopUpUIManager singletons = FCPopUpUIManager.instance;
        if (singletons != null)
        {
            singletons.UnResistFCUI(this);
        }

        base.Destroy(obj);
    }

    protected bool m_bVisible = true;
    protected virtual void Show()
    {

    }
    
    protected virtual void Hide()
    {

    }

    public bool visible
    {
        set
        {
            // Show or Hide is called on every assignment, even when the value has not changed.
            m_bVisible = value;

            if(m_bVisible)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }

        get
        {
            return m_bVisible;
        }
    }
}
