/*
 * Draws a full-screen texture whose alpha moves on each Fade call: type 0 lowers it from 1.5
 * toward 0, and type 1 raises it from 0 to 1. Fade uses GUI calls, so it must run inside OnGUI,
 * after Init.
 */
using UnityEngine;

public class FadeInOut
{
	public Texture2D m_FadeTexture;

	/// <summary>
	/// Static, so every FadeInOut instance shares one alpha, and Init on any instance resets it for
	/// all.
	/// </summary>
	private static float m_fAlpha=0;				// the texture's alpha value
	private float m_fFadeDir;	// the direction to fade: in = -1 or out = 1
	public int m_fDrawDepth =-1000;
	private int m_Fadetype;

	public void Init( int fadetype)
	{
		m_Fadetype = fadetype;

		GUI.depth = m_fDrawDepth;


		if (m_Fadetype == 0)
		{
			m_fFadeDir = -1;
			m_fAlpha = 1.5f;
		}
		else if (m_Fadetype == 1)
		{
			m_fFadeDir = 1;
			m_fAlpha = 0f;
		}

		m_FadeTexture = (Texture2D)AssetBundleModule.Load("UI/FadeInOut", typeof(Texture2D));
	}
	
	public float Fade(float spd)
	{
		// The limit is checked before stepping, so the last value returned can pass 0 or 1 by one
		// step.
		if (m_Fadetype == 0 && m_fAlpha <= 0)
		{
			return m_fAlpha;
		}
		else if (m_Fadetype == 1 && m_fAlpha >= 1)
		{
			return m_fAlpha;
		}


		m_fAlpha	+=	(m_fFadeDir * spd * Time.deltaTime);

		GUI.skin = null;
		Color temp = new Color(GUI.color.r, GUI.color.g, GUI.color.b, m_fAlpha);
		GUI.color = temp; 
		GUI.depth = m_fDrawDepth;
		GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height),m_FadeTexture);
	

		return m_fAlpha;
	}
}
