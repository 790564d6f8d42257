/*
 * Tap detection for one object through its BoxCollider. IsTouched refuses when
 * FCPopUpUI.TopMenuTouchable is off or when one of several field info screens is open. Otherwise
 * it casts a ray from the main camera through each released touch and tests it against
 * m_pBoxCollider. Accepted hits are spaced by the delay from SetDelay, and the time of the last
 * accepted hit is kept in m_fTime. PBoxCollider must be set, or no touch ever counts.
 */
using UnityEngine;

public class staticObjectPicking
{

    protected float m_fConstDelay;
    protected float m_fTime;

    private Bounds m_pBounds;
    private BoxCollider m_pBoxCollider;
    private GameObject m_pGameObject;

    public staticObjectPicking(GameObject pGameObject)
    {
        m_pGameObject = pGameObject;
    }

    public void SetDelay(float fDelay)
    {
        m_fConstDelay = fDelay;
    }

    public BoxCollider PBoxCollider
    {
        get { return m_pBoxCollider; }
        set
        {
            m_pBoxCollider = value;
        }
    }

    public Bounds PBounds
    {
        get { return m_pBounds; }
        set
        {
            m_pBounds = value;
        }
    }

    private bool getPickingPos(Vector2 vPosition, Bounds pBounds, ref float fTimeSaved)
    {

        Ray r = Camera.main.ScreenPointToRay(vPosition);


        bool a = false;


        // A saved time of 0 accepts the first hit. After that, a hit needs more than m_fConstDelay
        // seconds since the last one: with a delay of 0.5 and the last hit at 10.0, a tap at 10.3
        // is rejected and one at 10.6 is accepted.
        if (fTimeSaved == 0 || Time.time - fTimeSaved > m_fConstDelay)
        {
            RaycastHit hit = new RaycastHit();

            // BoxCollider.Raycast tests only this collider, within 100 units, so other objects in
            // front of it do not block the hit.
            if (m_pBoxCollider != null && m_pBoxCollider.Raycast(r, out hit, 100.0f))
            {
                fTimeSaved = Time.time;
                a = true;
            }
        }
        return a;
    }



    public bool IsTouched()
    {
        if (FCPopUpUI.TopMenuTouchable == false)
        {
            return false;
        }

        if (SingleTon.MyChar.m_pInfoMain != null && SingleTon.MyChar.m_pInfoMain.m_pUI != null)
        {
            if (SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode == UIFieldInfoModeMain.eField.eF_MonsterManual
                || SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode == UIFieldInfoModeMain.eField.eF_GachaInfoPopUpUI
                || SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode == UIFieldInfoModeMain.eField.eF_GiveItemViewOtherHome
                || SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode == UIFieldInfoModeMain.eField.eF_EquipInfo
                || SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode == UIFieldInfoModeMain.eField.eF_ItemInfo
                || SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode == UIFieldInfoModeMain.eField.eF_NavigationInfo
                || SingleTon.MyChar.m_pInfoMain.m_pUI.UIMode == UIFieldInfoModeMain.eField.eF_AchieveReward
                )
            {
                return false;
            }
        }


        bool a = false;

        // The delay timer starts from the last saved hit time, so the delay check in getPickingPos
        // carries over between calls.
        float f = m_fTime;
        if (Input.touchCount != 0 || Input.GetKeyDown(KeyCode.Mouse0))
        {
            int iCount = Input.touchCount;

            for (int i = 0; i < iCount; i++)
            {
                Touch t = Input.GetTouch(i);
                // Only touches that have just ended or been cancelled are tested. After the first
                // hit, the remaining touches skip the raycast.
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                {
                    if (!a)
                    {
                        a = getPickingPos(t.position, m_pBounds, ref f);
                    }
                }
            }
        }

        m_fTime = f;
        return a;
    }
}
