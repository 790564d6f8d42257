/*
 * Shows a frames-per-second readout on the attached GUIText by averaging per-frame rates over each
 * m_fUpdateInterval seconds of game time, then restarting the window.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class RSFPS : MonoBehaviour
{
    public float m_fUpdateInterval = 1.0f;

    private float m_fAccum;          
    private float m_fFrames;          
    private float m_fTimeleft;

	// Use this for initialization
	void Start ()
	{
        if (!guiText)
        {
            enabled = false;
            return;
        }
        m_fTimeleft = m_fUpdateInterval;
	}

    void Update()
    {
        m_fTimeleft -= Time.deltaTime;
        // Averages per-frame rates rather than dividing frames by elapsed time; frames of 0.02 s
        // and 0.04 s give (50 + 25) / 2 = 37.5.
        m_fAccum += Time.timeScale / Time.deltaTime;
        ++m_fFrames;
        if (m_fTimeleft <= 0)
        {
            // display two fractional digits (ff.ff)
            guiText.text = "FPS:" + (m_fAccum / m_fFrames).ToString("f2");
            m_fTimeleft = m_fUpdateInterval;
            m_fAccum = 0.0f;
            m_fFrames = 0.0f;
        }
    }
}
