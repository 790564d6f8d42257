/*
 * Shows a short-lived notice on its own GameObject in the RSGUI layer, either as a GUITexture
 * (m_bType 0) or as a GUIText. The object is destroyed once m_fLifeTime has passed. FixedUpdate
 * fades the texture's alpha and counts the elapsed time, and a notice with ID 3000 also sets the
 * map's battle result to 1 when it expires.
 */
using UnityEngine;

public class RSGuiNotice : MonoBehaviour 
{
	public short		m_wID;
	public byte 		m_bType;
	public GameObject 	m_pOwner;
	public GUITexture 	m_pGUITexture; 
	public string		m_szText;
	public GUIText 		m_pGuiText; 
	public float  		m_fCurTime;
	public float  		m_fLifeTime = 0.5f;

	public void SetUpInfo(short wID, GameObject pGameObject, Texture pTexture, Rect pRect, float fLifeTime)
	{
		m_wID  		 = wID;
		m_pOwner	 = pGameObject;
		m_pGUITexture= gameObject.AddComponent<GUITexture>();
		gameObject.layer = LayerMask.NameToLayer("RSGUI");
		m_pGUITexture.texture = pTexture;
		m_pGUITexture.pixelInset = pRect;
		m_bType		= 0;
		m_fLifeTime = fLifeTime;
	}
	
	public void SetUpInfo(short wID, GameObject pGameObject)
	{
		m_wID 		= wID;
		m_bType		= 1;
		m_pOwner 	= pGameObject;
	}
	
	/// <summary>
	/// Needs the texture overload of SetUpInfo first, because m_pGUITexture is assigned only there.
	/// </summary>
	public void SetGuiColor(Color pColor)
	{
		m_pGUITexture.color = pColor;
	}
	
	public void SetUpInfoText(string szText, GUIText pGuiText, Vector2 pOffset)
	{
		m_szText	= szText;
		m_pGuiText  = pGuiText;
		
		// A supplied GUIText is only stored; text, offset and layer are set only on one created
		// here.
		if(m_pGuiText == null)
		{
			m_pGuiText = gameObject.AddComponent<GUIText>();
			gameObject.layer = LayerMask.NameToLayer("RSGUI");
			m_pGuiText.text = m_szText;
			m_pGuiText.pixelOffset = pOffset;
		}
	}
	
	public void SetUpInfoText(string szText, GUIText pGuiText, Vector2 pOffset, TextAnchor pAnchor, Color pColor)
	{
		m_szText	= szText;
		m_pGuiText  = pGuiText;
		
		if(m_pGuiText == null)
		{
			m_pGuiText = gameObject.AddComponent<GUIText>();
			gameObject.layer = LayerMask.NameToLayer("RSGUI");
			m_pGuiText.text = m_szText;
			m_pGuiText.anchor = pAnchor;
			m_pGuiText.font = GlobalData.g_RSFont;
			m_pGuiText.material.color = pColor;
			m_pGuiText.pixelOffset = pOffset;
		}
	}
	
	void FixedUpdate()
	{	
		if(m_pGUITexture != null)
		{
			Color pColor = m_pGUITexture.color;
			// Alpha drops by 0.1 per second, so over the default 0.5 s lifetime it falls by only
			// 0.05.
			pColor.a -= 0.1f * Time.deltaTime;
			m_pGUITexture.color = pColor;
		}
		
		m_fCurTime += Time.deltaTime;
		if(m_fCurTime > m_fLifeTime)
		{
			if(m_wID == 3000)
			{
				GlobalData.g_Map.SetBattleResult(1);
			}
			
			Destroy(gameObject);
		}
	}
}
