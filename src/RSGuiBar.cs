/*
 * Draws a fill bar as a GUITexture whose pixelInset is cut down from the full rect m_Rect by a
 * fraction. With m_flagLeft set, the left edge stays put and the width shrinks; otherwise x moves
 * right by the removed width so the right edge stays put. OnSetPercent(f) applies the new size at
 * once. With flagMove it stores the result in m_RectTarget, and FixedUpdate narrows the inset step
 * by step until it reaches that target. SetUpInfo must run first.
 */
using UnityEngine;

public class RSGuiBar : MonoBehaviour
{
	public short	m_wID = 0;
	public byte		m_bType = 0;
	public GameObject	m_pOwner = null;
	public GUITexture	m_pGUITexture = null;
	public float		m_fPercent = 1.0f;
	public Rect			m_Rect;
	public bool			m_flagLeft = false;
	
	public bool			m_flagBackMove = false;
	public Rect			m_RectTarget;
	float				m_fSpeed	= 2.0f;
	float				m_fVSpeed	= 1.0f;

	// Use this for initialization
	void Start () 
	{
	}
	
	public void SetUpInfo(short wID, GameObject pGameObject, Texture pTexture,Rect pRect, bool flagLeft)
	{
		m_wID = wID;
		m_pOwner = pGameObject;
		m_pGUITexture = gameObject.AddComponent<GUITexture>();
		gameObject.layer = LayerMask.NameToLayer("RSGUI");
		if(pTexture != null)
		{	
			m_pGUITexture.texture = pTexture;
		}	
		
		m_Rect = pRect;
		m_pGUITexture.pixelInset = m_Rect;;
		m_bType = 0;
		
		m_flagLeft = flagLeft;
	}
	
	void FixedUpdate()
	{
		// Speed grows every step: m_fVSpeed adds the step time, and m_fSpeed adds the step time
		// times m_fVSpeed. The inset only ever narrows, so a target wider than the next step snaps
		// into place at once.
		if(m_flagBackMove)
		{
			m_fVSpeed += Time.deltaTime;
			m_fSpeed += Time.deltaTime * m_fVSpeed;
			
			Rect pRect = new Rect(m_pGUITexture.pixelInset);
			if(m_flagLeft == true)
			{
				pRect.width -= m_fSpeed;	
				if(m_RectTarget.width > pRect.width)
				{
					m_flagBackMove = false;
					m_pGUITexture.pixelInset = m_RectTarget;
				}
				else
				{
					m_pGUITexture.pixelInset = pRect;
				}
			}
			else
			{
				pRect.width -= m_fSpeed;
				pRect.x += m_fSpeed;

				if(m_RectTarget.width > pRect.width)
				{
					m_flagBackMove = false;
					m_pGUITexture.pixelInset = m_RectTarget;
				}
				else
				{
					m_pGUITexture.pixelInset = pRect;
				}
				
			}
			
		}
	}
	
	public void OnSetPercent(float fPercent)
	{
		Rect pRect = new Rect(m_Rect);	
		if(m_flagLeft == true)
		{
			pRect.width = pRect.width * fPercent;
		}
		else
		{
			// Example: width 200 at x 10 with fPercent 0.25 removes 150, giving width 50 at x 160;
			// the right edge stays at 210.
			float fCalPer = pRect.width * (1.0f-fPercent);
			pRect.width -= fCalPer;
			pRect.x += fCalPer;
			
		}
		m_pGUITexture.pixelInset = pRect;
		m_fPercent = fPercent;	
	}
	
	public void OnSetPercent(float fPercent, bool flagMove)
	{
		m_RectTarget = new Rect(m_Rect);	
		if(m_flagLeft == true)
		{
			m_RectTarget.width = m_Rect.width * fPercent;
		}
		else
		{
			float fCalPer = m_Rect.width * (1.0f-fPercent);
			m_RectTarget.width -= fCalPer;
			m_RectTarget.x += fCalPer;
			
		}
		m_fPercent = fPercent;	

		m_flagBackMove = flagMove;
		m_fSpeed = 2.0f;
		m_fVSpeed = 2.5f;
	}
}
