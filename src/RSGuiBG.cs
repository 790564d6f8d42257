/*
 * Builds a GUI background element. The setup methods put a GUITexture on this object, move it to
 * the RSGUI layer, record an ID and owner, and fill the texture from a passed texture, from an
 * asset-bundle name, or from a sprite region copied out of its atlas. The name setter and the
 * sprite setter each remember their last input, so a repeated value returns without doing any
 * work. The sprite path ends in SetTexture(Texture), which keeps the current pixelInset across the
 * swap. A setup overload that adds the GUITexture must run before SetGuiColor or
 * SetTexture(string), because both use it without a null check.
 */
using UnityEngine;

public class RSGuiBG : FCRSUIBaseUI
{
	public RSGuiBG()
	{
	}
	
	public short	m_wID = 0;
	/// <summary>
	/// Set to 0 by the three setups that add a GUITexture, and to 1 by SetUpInfo(wID, pGameObject),
	/// which adds no component.
	/// </summary>
	public byte		m_bType = 0;
	public GameObject	m_pOwner = null;
	public GUITexture	m_pGUITexture = null;
	/// <summary>
	/// Name of the last texture requested through SetTexture(string); a call with the same name is
	/// skipped.
	/// </summary>
	public string		m_szTexture = null;
	/// <summary>
	/// Holds the pixels copied from the sprite's atlas by SetVALRERENTexture; once it is set, OnGUI
	/// also draws it.
	/// </summary>
	public Texture2D    m_customTexture = null;

	public VALRERENSprite	m_pSprite = null;
	
	public string			m_szText;
	public GUIText			m_pGuiText = null;
	
	
	public void SetUpInfo(short wID, GameObject pGameObject, Texture pTexture,Rect pRect)
	{
		m_wID = wID;
		m_pOwner = pGameObject;
		m_pGUITexture = gameObject.AddComponent<GUITexture>();
		gameObject.layer = LayerMask.NameToLayer("RSGUI");
		if(pTexture != null)
		{	
			m_pGUITexture.texture = pTexture;
		}	
		m_pGUITexture.pixelInset	= pRect;
		m_bType = 0;
	}
	
	/// <summary>
	/// The inset is applied only when a texture was actually assigned, so a failed load leaves the
	/// new GUITexture at its default inset.
	/// </summary>
	public void SetUpInfoszTexture(short wID, GameObject pGameObject, string szTexture,Rect pRect)
	{
		m_wID = wID;
		m_pOwner = pGameObject;
		m_pGUITexture = gameObject.AddComponent<GUITexture>();
		gameObject.layer = LayerMask.NameToLayer("RSGUI");

		SetTexture(szTexture);
		if(m_pGUITexture != null && m_pGUITexture.texture != null)
		{
			m_pGUITexture.pixelInset = pRect;
		}
		m_bType = 0;
	}
	
	public void SetUpInfoVALREREN(short wID, GameObject pGameObject, VALRERENSprite pVALRERENSprite,Rect pRect)
	{
		m_wID = wID;
		m_pOwner = pGameObject;
		m_pGUITexture = gameObject.AddComponent<GUITexture>();
		gameObject.layer = LayerMask.NameToLayer("RSGUI");

		SetVALRERENTexture(pVALRERENSprite);
		if(m_pGUITexture != null && m_pGUITexture.texture != null)
		{
			m_pGUITexture.pixelInset = pRect;
		}
		m_bType = 0;
	}
	
	public void SetUpInfo(short wID, GameObject pGameObject)
	{
		m_wID		= wID;
		m_bType		= 1;
		m_pOwner	= pGameObject;
	}
	
	public void SetGuiColor(Color pColor)
	{
		m_pGUITexture.color = pColor;
	}
	
	public void SetTexture(string szTexture)
	{
		if(szTexture != m_szTexture) 
		{
			Texture2D pTexture = AssetBundleModule.Load(szTexture, typeof(Texture2D)) as Texture2D;
			if(pTexture != null)
			{
				m_pGUITexture.texture = pTexture;
			}
			else
			{
				Debug.Log(StringData.GetStringData(StringData.RSGuiBG_0,szTexture.ToString()));
			}
			
			// The name is stored even when the load fails, so a later call with the same name
			// neither retries the load nor logs again.
			m_szTexture = szTexture;
		}
	}	// end void SetTexture(string szTexture)
	
	public void SetVALRERENTexture(VALRERENSprite pSprite)
	{
		if(m_pSprite == pSprite)
		{
			return;
		}
		
		// The sprite is cached before the null check, so passing null clears the cache but leaves
		// the current texture on screen.
		m_pSprite = pSprite;

		if (m_pSprite != null)
		{
			Texture texture = m_pSprite.Atlas.texture;
			Texture2D pTexture = texture as Texture2D;
			
			if (pTexture != null)
			{
				// Any exception in the copy below is caught and logged, and the GUITexture keeps
				// whatever texture it already had.
				try {
					UIAtlas.Sprite objSprite;
					objSprite = m_pSprite.Sprite;
					// Converts the sprite's coordinates into a pixel rectangle of the atlas
					// texture; the loops below copy exactly this area.
					Rect Recttmp = NGUIMath.ConvertToPixels(pSprite.RtCoords, pSprite.Atlas.texture.width, pSprite.Atlas.texture.height, false);
					
					Color32[] ReGetpixels = pTexture.GetPixels32();
					Debug.Log("test Atlas Color Pixel32 [" + "10" + "] = " + ReGetpixels[(int)10]);
					
					m_customTexture = new Texture2D((int)Recttmp.width, (int)Recttmp.height, TextureFormat.RGBA32, false);
					Debug.Log("Texture Created!");
					
					int TexturePixelCnt = (int)Recttmp.width * (int)Recttmp.height;
					Color32[] pixels_fixed = new Color32[TexturePixelCnt];
					
					int iCheckCase1 = (int)m_pSprite.Atlas.texture.width;
					int iCheckCase2 = (int)m_pSprite.Atlas.texture.height;
					
					int TempChkStartWidth = (int)Recttmp.xMin;
					int TempChkEndWidth   = TempChkStartWidth + (int)Recttmp.width;
					// Recttmp counts rows from the top; GetPixels32 counts them from the bottom.
					int TempChkStartHeight = iCheckCase2 - (int)Recttmp.yMax;
					// Example: a 256x256 atlas and a rect with xMin 16, yMax 36, width 8 and
					// height 4 copy rows 220 to 223 and columns 16 to 23, which is 32 pixels in
					// all.
					int TempChkEndHeight   = TempChkStartHeight + (int)Recttmp.height;
					
					int nStartX = (int)TempChkStartWidth;
				    int nEndX   = (int)TempChkEndWidth;
				    int nStartY = (int)TempChkStartHeight;
				    int nEndY   = (int)TempChkEndHeight;
				
					Debug.Log("nStartX : " + nStartX);
				    Debug.Log("nEndX : " + nEndX);
				    Debug.Log("nStartY : " + nStartY); 
				    Debug.Log("nEndY : " + nEndY);   
				    
					int iter_cnt = 0;
					// Rows are walked bottom-up and columns left to right, which fills
					// pixels_fixed in the order SetPixels32 expects. The atlas index is h times
					// the atlas width plus w, e.g. 220 * 256 + 16 = 56336 for the first pixel of
					// the example above.
					for(int h =  nStartY; h < nEndY;h++)
					{
						for(int w = nStartX; w < nEndX; w++)
						{
							int iSetposition = iter_cnt;
							int iTempposition = h * iCheckCase1 + w;
							
							int iTempStartingPoint = (h * iCheckCase1) + w;
							
							pixels_fixed[iSetposition] = ReGetpixels[iTempStartingPoint];
							
							Debug.Log("ori  [" + iTempposition + "]    : " + ReGetpixels[iTempposition]);
							Debug.Log("fixed[" + iter_cnt + "]    : " + pixels_fixed[iter_cnt]);
							
							iter_cnt++;
						}
					}
					Debug.Log("test Atlas Color pixels_fixed [" + "10" + "] = " + pixels_fixed[(int)10]);
					
					
					m_customTexture.SetPixels32(pixels_fixed);
					Debug.Log("Texture SetPixels!");
					
					m_customTexture.Apply(false);
					Debug.Log("Texture Apply!");

					// Goes through SetTexture(Texture) so the GUITexture's current pixelInset
					// survives the swap.
					SetTexture(m_customTexture);
					Debug.Log("SetTexture Call!");
				}
				catch(System.Exception e)
				{
					Debug.Log("SetTexture : " + e);
				}
			}
			else
			{
				Debug.Log(StringData.GetStringData(StringData.RSGuiBG_1));
			}
		}
	}	// end void SetVALRERENTexture(VALRERENSprite pSprite)
	
	/// <summary>
	/// Reads the inset before assigning the texture and writes it back afterwards, so placement
	/// does not change; a null texture is ignored.
	/// </summary>
	public void SetTexture(Texture pTexture)
	{
		Rect pRect = new Rect();
		if(m_pGUITexture != null)
		{
			pRect = m_pGUITexture.pixelInset;
		}
		
		if(pTexture != null)
		{
			m_pGUITexture.texture	= pTexture;
			m_pGUITexture.pixelInset = pRect;
			
		}
	}	// end void SetTexture(Texture pTexture)
	
	public void SetUpInfoText(string szText, GUIText pGuiText, Vector2 pOffset)
	{
		// A GUIText is added here, and given the text, offset and shared font, only when none is
		// passed; a passed GUIText is stored as it is and left untouched.
		m_szText	= szText;
		m_pGuiText	= pGuiText;

		// added for check no reference before
		if(m_pGuiText == null)
		{
			if (m_pGuiText == null)
			{
				m_pGuiText	= gameObject.AddComponent<GUIText>();
				gameObject.layer = LayerMask.NameToLayer("RSGUI");
			}
			
			m_pGuiText.text			= m_szText;
			m_pGuiText.pixelOffset	= pOffset;
			m_pGuiText.font			= GlobalData.g_RSFont;
		}
		
	}
	
	public void SetUpInfoText(string szText, GUIText pGuiText, Vector2 pOffset, TextAnchor pAnchor, Color pColor)
	{
		// As in the three-argument overload, anchor and colour are applied only to a GUIText
		// created here.
		m_szText	= szText;
		m_pGuiText	= pGuiText;

		// added for check no reference before
		if(m_pGuiText == null)
		{
			if (m_pGuiText == null)
			{
				m_pGuiText	= gameObject.AddComponent<GUIText>();
				gameObject.layer = LayerMask.NameToLayer("RSGUI");
			}
			
			m_pGuiText.text			= m_szText;
			m_pGuiText.anchor		= pAnchor;
			m_pGuiText.font			= GlobalData.g_RSFont;
	
			m_pGuiText.material.color = pColor;
	
			m_pGuiText.pixelOffset	= pOffset;
		}
		
	}
	
	protected override void UpdateCrect()
	{
		if(m_pGUITexture != null && bi != null)
			m_pGUITexture.pixelInset = bi.rect;
	}
	
	void OnGUI() {
        // Once a sprite has been copied, it is also drawn on every GUI pass in a fixed 100x100
        // rectangle at screen position 100,100.
        if (m_customTexture != null) {
            GUI.DrawTexture(new Rect(100, 100, 100, 100), m_customTexture);
        }
    }
}
