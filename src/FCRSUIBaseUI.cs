/*
 * Abstract UI base holding a CRect; SetGuitextureSizeCRect stores the rect and then has the
 * subclass apply it through UpdateCrect.
 */
using UnityEngine;

public abstract class FCRSUIBaseUI : FCBaseUI
{
    protected CRect bi;

    protected abstract void UpdateCrect();

    protected FCRSUIBaseUI()
    {

    }

    protected override void LateUpdate()
    {
        base.LateUpdate();
    }

    public virtual void SetGuitextureSizeCRect(CRect cRect)
    {
        bi = cRect;
        UpdateCrect();
    }
}
