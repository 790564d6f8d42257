/*
 * Shows the average frames per second on the attached GUIText, refreshed every m_fUpdateInterval
 * seconds.
 */
using UnityEngine;

[RequireComponent (typeof(GUIText))]
public class FPS : MonoBehaviour
{

	private	float		m_fAccum				= 0;
	private	float		m_fFrames 				= 0;
	private	float		m_fTimeleft 			= 0;
	
	public float 		m_fUpdateInterval 		= 2;

	void Start () {
		if(!guiText)
		{
			enabled = false;
			return;
		}
		m_fTimeleft = m_fUpdateInterval;
	}
	
	void Update () {

		m_fTimeleft -= Time.deltaTime;
		// Adds this frame's rate scaled by timeScale. Example: at 30 fps over 2 s, 60 frames add
		// 1800, which is shown as 30.00.
		m_fAccum += Time.timeScale/Time.deltaTime;
		++m_fFrames;
		if( m_fTimeleft <= 0.0 ) 
		{
			// display two fractional digits (f2 format)
			guiText.text = "FPS:" + (m_fAccum / m_fFrames).ToString("f2");
			m_fTimeleft = m_fUpdateInterval;
			m_fAccum = 0f;
			m_fFrames = 0f;
		}
	}
}
