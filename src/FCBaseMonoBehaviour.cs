/*
 * Base component that routes Unity destruction through overridable Destroy methods, so subclasses
 * can run their cleanup whether they are destroyed by their own call or by Unity.
 */
using System;

using UnityEngine;

public class FCBaseMonoBehaviour : MonoBehaviour
{
    protected bool m_bFCBaseAlreadyDestroy;

    public FCBaseMonoBehaviour()
    {

    }

    protected virtual void Awake()
    {

    }

    protected virtual void Start()
    {

    }

    protected virtual void OnDestroy()
    {
        // The flag is set by both Destroy overloads, and it stops OnDestroy from running Destroy
        // again after an explicit call.
        if (Application.isPlaying && m_bFCBaseAlreadyDestroy == false)
        {
            Destroy();
        }
    }

    public virtual void Destroy()
    {
        m_bFCBaseAlreadyDestroy = true;
        Destroy(this);
    }

    protected virtual void Destroy(UnityEngine.Object obj)
    {
        m_bFCBaseAlreadyDestroy = true;
        UnityEngine.Object.Destroy(obj);
    }

    protected virtual void LateUpdate()
    {

    }

    protected virtual bool UpdatePossible()
    {
        return true;
    }
}
