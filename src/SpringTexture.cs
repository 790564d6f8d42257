/*
 * Animates a GUI texture toward a destination with a spring-like overshoot. It moves along a
 * direction vector until it passes a target, then turns back and aims past the destination on the
 * other side by a margin scaled by m_fVar. The owner calls OnMove each frame with the elapsed time
 * and calls OnGuiDisplay from OnGUI to draw the texture at the current position.
 */
using UnityEngine;

public class SpringTexture
{
    public Texture2D m_Texture;
    public Vector2 m_vSrcPos;
    public Vector2 m_vTargetPos;
    public Vector2 m_vDesPos;
    public Vector2 m_vDir;
    public Vector2 m_vNor;
    public float m_fSpeed;
    public float m_fSrcSpeed;
    public float m_fLifeTime;
    public float m_fCurTime;
    public float m_fWidth;
    public float m_fHieght;
    public float m_fVar;

    /// <summary>
    /// The first target is measured from the start: with src (0,0), des (100,0) and fVar 1.2 it is
    /// (120,0), 20 past the destination.
    /// </summary>
    public SpringTexture(Texture2D pTexure, Vector2 vSrcPos, Vector2 vDesPos, float fLifeTime, float fSpeed, float fVar)
    {
        m_Texture = (Texture2D)pTexure;

        m_vSrcPos = vSrcPos;
        m_vDesPos = vDesPos;
        m_vDir = m_vDesPos - m_vSrcPos;
        m_vTargetPos = m_vSrcPos + m_vDir * fVar;
        m_vNor = m_vDir.normalized;

        m_fLifeTime = fLifeTime;
        m_fSpeed = fSpeed;
        m_fSrcSpeed = fSpeed;
        m_fCurTime = 0.0f;

        m_fWidth = GlobalData.CalScreenWidth(pTexure.width);
        m_fHieght = GlobalData.CalScreenHeight(pTexure.height);
    }
    /// <summary>
    /// For bDir 0 to 3 the texture starts 100 converted units above, below, left or right of the
    /// rect corner and ends at the corner. Other codes leave both points at zero. The first target
    /// overshoots the corner by fVar times the travel.
    /// </summary>
    public SpringTexture(Texture2D pTexure, Rect rect,float fLifeTime, float fSpeed, float fVar, byte bDir)
    {
        m_Texture = (Texture2D)pTexure;
        switch (bDir)
        {
            case 0:
                m_vSrcPos = new Vector2(rect.xMin, rect.yMin - GlobalData.CalScreenHeight(100.0f));
                m_vDesPos = new Vector2(rect.xMin, rect.yMin);
                break;
            case 1:
                m_vSrcPos = new Vector2(rect.xMin, rect.yMin + GlobalData.CalScreenHeight(100.0f));
                m_vDesPos = new Vector2(rect.xMin, rect.yMin);
                break;
            case 2:
                m_vSrcPos = new Vector2(rect.xMin - GlobalData.CalScreenWidth(100.0f), rect.yMin);
                m_vDesPos = new Vector2(rect.xMin, rect.yMin);
                break;
            case 3:
                m_vSrcPos = new Vector2(rect.xMin + GlobalData.CalScreenWidth(100.0f), rect.yMin);
                m_vDesPos = new Vector2(rect.xMin, rect.yMin);
                break;
        }
        m_vDir = m_vDesPos - m_vSrcPos;
        m_fVar = fVar;
        m_vTargetPos = m_vDesPos + m_vDir * m_fVar;
        m_vNor = m_vDir.normalized;

        m_fLifeTime = fLifeTime;
        m_fSpeed = fSpeed;
        m_fSrcSpeed = fSpeed;
        m_fCurTime = 0.0f;

        m_fWidth = GlobalData.CalScreenWidth(pTexure.width);
        m_fHieght = GlobalData.CalScreenHeight(pTexure.height);
    }

    public void OnMove(float fDeltaTime)
    {
        // Once time has run out the position snaps to the destination. The check comes before the
        // time update, so one more step runs after the limit is crossed.
        if( m_fLifeTime < m_fCurTime)
        {
            m_vSrcPos = m_vDesPos;
            return;
        }
        m_fCurTime += fDeltaTime;
        // m_vDir is not normalized, so at speed 1 one second covers the whole current travel
        // vector; speed then drops by one per second.
        m_vSrcPos += m_vDir * m_fSpeed * fDeltaTime;
        m_fSpeed -= fDeltaTime;

        Vector2 vNor = m_vTargetPos - m_vSrcPos;
        float fDot = m_vDir.x * vNor.x + m_vDir.y * vNor.y;
        // A negative dot product means the target is already behind. The new leg points from the
        // target back to the destination, and its target lies past the destination by m_fVar of
        // that leg: destination 300, target 320 and m_fVar 0.2 give direction -20 and a new target
        // of 296.
        if( fDot < 0)
        {
            m_vDir = m_vDesPos - m_vTargetPos;
            m_vNor = m_vDir.normalized;
            m_vTargetPos = m_vDesPos + m_vDir * m_fVar;
            // Speed restarts at half its first value, but only once it has gone negative.
            if( m_fSpeed < 0.0f)
            {
                m_fSpeed = m_fSrcSpeed / 2.0f;
            }
        }
    }
    public void OnGuiDisplay()
    {
        // The current position is the texture's top-left corner; the size is the converted texture
        // size.
        Rect rect = new Rect(m_vSrcPos.x, m_vSrcPos.y, m_fWidth, m_fHieght);
        GUI.DrawTexture(rect, m_Texture);
    }
}
