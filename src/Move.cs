/*
 * Moves a value toward an end point one call at a time, with a growing step in one part of the
 * range and a shrinking step in the other. The caller seeds m_Acc and m_Dec and calls OnMove until
 * it returns true.
 */
using UnityEngine;

public class Move
{
    public float m_Acc ;
    public float m_Dec ;
    public bool m_flagMoving ;

    public Move()
    {
    }
    
    /// <summary>
    /// With dir -1 the value moves down to end; with 1 it moves up. first and second are ordered so
    /// that first &gt; second means end is not yet reached. Example: value 10, end 0, changePoint 5
    /// and dir -1 take the growing-step branch until value drops below 5.
    /// </summary>
    public bool OnMove(ref float value, float end, float acc, float dec, float changePoint, int dir)
    {
        float first;
        float second;
        if (dir == -1)
        {
            first = value;
            second = end;
        }else 
        {
            first = end;
            second = value;
        }

        if (first > second) //아직 출현지점에 도달하지 못했을 경우
        {
            if (first < changePoint || second > changePoint)		//초반부 && 마감
            {
                // The step shrinks by dec on each call but never goes below 0.001, so the value
                // still reaches end.
                m_Dec *= dec;
                if(m_Dec < 0.001f)
                {
                    m_Dec = 0.001f;
                }

                value = value + m_Dec * dir;
            }
            else
            {
                m_Acc *= acc;
                value = value + m_Acc *dir;
            }
            m_flagMoving = true;
            return false;
        }
        else if (first <= second) 
        {
            value = end;
            m_flagMoving = false;
            // Snaps value exactly onto end, so any overshoot from the last step is discarded.
            return true;
        }
        return false;
    }
}
