/*
 * Shows one atlas sprite, optionally drifts along one axis with a step that compounds each tick,
 * and destroys itself once its scaled elapsed time passes its lifetime. SetUp called before Start
 * supplies the settings; otherwise Start fills in defaults.
 */
using UnityEngine;

public class NumberCount : MonoBehaviour
{
    public VALRERENSprite m_CountTexture;
    public bool m_flagFadeOut;
    public float m_fLifeTime;
    public float m_fCurTime;
    public byte m_bMoveDir;
    public float m_fSpeed;
    public float m_fVSpeed;
    public Vector3 m_vDir;
    public bool m_flagBillboard;
    public bool m_flagLoad;

    /// <summary>
    /// Sets m_flagLoad so Start keeps these values instead of its defaults; the first step size is
    /// fixed at 0.1.
    /// </summary>
    public void SetUp(bool flagFadeOut,
                      float fLifeTime,
                      byte bMoveDir,
                      float fSpeed,
                      VALRERENSprite pCountTexture)
    {
        m_flagFadeOut = flagFadeOut;
        m_fLifeTime = fLifeTime;
        m_bMoveDir = bMoveDir;
        m_fSpeed = fSpeed;
        m_fVSpeed = 0.1f;

        m_flagBillboard = false;
        SetDir();
        m_CountTexture = pCountTexture;

        m_flagLoad = true;
    }
    /// <summary>
    /// Codes 0 to 4 map to none, up, down, left and right; any other code leaves m_vDir as it was.
    /// </summary>
    public void SetDir()
    {
        switch(m_bMoveDir)
	    {
		    case 0:
			    m_vDir = Vector3.zero;
			    break;
		    case 1:
			    m_vDir = Vector3.up;
			    break;
		    case 2:
			    m_vDir = Vector3.down;
			    break;
		    case 3:
			    m_vDir = Vector3.left;
			    break;
		    case 4:
			    m_vDir = Vector3.right;
			    break;
	    }
    }
    void Start()
    {
        m_fCurTime = 0.0f;
        if( m_flagBillboard)
        {
            transform.up = -Camera.mainCamera.transform.forward;
        }
        transform.Rotate(0,180,0);
        if( !m_flagLoad )
        {
            m_flagFadeOut = true;
            m_fLifeTime = 0.65f;
            m_bMoveDir = 1;
            m_fSpeed = 1.0f;
            m_fVSpeed = 0.015f;
            SetDir();
        }
        if (m_CountTexture != null)
            SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(gameObject.renderer, m_CountTexture);
    }

    void FixedUpdate()
    {
	    // Speed scales elapsed time, so a higher speed both shortens the life and speeds up the
	    // growth of the step below.
	    float fDeltaTime = m_fSpeed * Time.deltaTime;

	    m_fCurTime += fDeltaTime;
        if (m_fCurTime > m_fLifeTime)
        {
             Destroy(this.gameObject);
         }
         else {
         if (m_bMoveDir == 0) return;

	        // The step grows by its own fraction each tick: 0.015 with fDeltaTime 0.02 becomes
	        // 0.0153, then about 0.0156.
	        m_fVSpeed += (fDeltaTime * m_fVSpeed);
	        Vector3 vVec = m_vDir * m_fVSpeed;
            this.gameObject.transform.transform.position += vVec;
	    }
    }
}
